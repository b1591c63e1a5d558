/*
 * Defines the fault that a WCF service operation returns when it cannot reach or talk to a unit.
 * The fault carries the failing operation, a category code and the text of the underlying
 * exception, all serialized under one fault namespace.
 */
using System.Runtime.Serialization;

namespace IPOConfigService.Service.FaultContracts
{
    [DataContract(Namespace = "http://schemas.galdevia.com/ipoffice/fault/2007/01")]
    public enum FaultCode
    {
        /// <summary>
        /// Every enum value is marked EnumMember because a data-contract enum can only serialize
        /// the values that carry this attribute.
        /// </summary>
        [EnumMember]
        GENERAL_ERROR,
        [EnumMember]
        SOCKET_ERROR,
        [EnumMember]
        IPADDRESS_FORMAT,
        [EnumMember]
        ADDRESS_UNREACHABLE,
        [EnumMember]
        SECURE_SESSION_FAILED,
        [EnumMember]
        INVALID_PARAMETER
    }
    [DataContract(Namespace = "http://schemas.galdevia.com/ipoffice/fault/2007/01")]
    public class ConnectivityFault
    {
        private string _operation;
        private FaultCode _problemType;
        private string _innerExceptionMessage;

        /// <summary>
        /// Chains to the full constructor, so a fault built with no arguments reports GENERAL_ERROR
        /// with empty strings instead of nulls.
        /// </summary>
        public ConnectivityFault() : this(string.Empty, FaultCode.GENERAL_ERROR, string.Empty)
        {
        }
        /// <summary>
        /// Stores the three arguments as given, with no checks, so null strings stay null on the
        /// wire.
        /// </summary>
        public ConnectivityFault(string opperation,FaultCode problemType, string innerException)
        {
            _operation = opperation;
            _problemType = problemType;
            _innerExceptionMessage = innerException;
        }
        [DataMember]
        public string Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }
        [DataMember]
        public FaultCode ProblemType
        {
            get { return _problemType; }
            set { _problemType = value; }
        }
        [DataMember]
        public string InnerExceptionMessage
        {
            get { return _innerExceptionMessage; }
            set { _innerExceptionMessage = value; }
        }
    }
}
