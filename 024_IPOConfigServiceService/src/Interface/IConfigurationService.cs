/*
 * Declares the WCF service contract for reading and writing a unit's configuration, and for
 * connecting to a unit to fetch its details. Each operation lists the faults it may return:
 * ConnectivityFault for all of them, and DataValidationFault for the get and set calls. The
 * overloads that take IPOType get distinct wire names, because WCF requires each operation name in
 * a contract to be unique.
 */
using System.ServiceModel;
using IPOConfigService.Service.FaultContracts;

namespace IPOConfigService.Service.Interface
{
    [ServiceContract(Namespace = "http://galdevia.com/ipoffice/config/2007/01", Name = "IPOConfigService")]
    public interface IConfigurationService
    {
        /// <summary>
        /// Returns the unit's configuration as a string. The call reaches the unit through the
        /// given address and port and signs in with the account credentials.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DataValidationFault))]
        [FaultContract(typeof(ConnectivityFault))]
        string GetUnitConfiguration(string unitIPAddress, int portNumber, string accountName, string accountPassword);
        /// <summary>
        /// The order of the attributes has no effect; the contract is the same either way.
        /// </summary>
        [FaultContract(typeof(ConnectivityFault))]
        [OperationContract]
        [FaultContract(typeof(DataValidationFault))]
        string SetUnitConfiguration(string unitIPAddress, int portNumber, string accountName, string accountPassword, string configurationData, bool batchTransaction);
        /// <summary>
        /// Clients call this operation as ConnectAndGetUnitDetails. It declares only
        /// ConnectivityFault, so DataValidationFault is not part of its contract.
        /// </summary>
        [FaultContract(typeof(ConnectivityFault))]
        [OperationContract(Name = "ConnectAndGetUnitDetails")]
        string GetUnitDetails(string unitIPAddress);

        /// <summary>
        /// This overload needs its own Name. Without it, the operation would clash with the first
        /// GetUnitConfiguration, and the service would fail to load.
        /// </summary>
        [FaultContract(typeof(DataValidationFault))]
        [FaultContract(typeof(ConnectivityFault))]
        [OperationContract(Name = "GetSEUnitConfiguration")]
        string GetUnitConfiguration(string unitIPAddress, int portNumber, string accountName, string accountPassword, string IPOType);

        /// <summary>
        /// This is renamed for the same reason as the overloaded get. Clients reach it as
        /// SetSEUnitConfiguration.
        /// </summary>
        [FaultContract(typeof(ConnectivityFault))]
        [OperationContract(Name = "SetSEUnitConfiguration")]
        [FaultContract(typeof(DataValidationFault))]
        string SetUnitConfiguration(string unitIPAddress, int portNumber, string accountName, string accountPassword, string configurationData, bool batchTransaction, string IPOType);
    }

}
