/*
 * Defines the fault that reports the outcome of validating configuration data. It carries a count
 * of critical errors, a count of warnings and a text of results, and renames each member on the
 * wire.
 */
using System.Runtime.Serialization;

namespace IPOConfigService.Service.FaultContracts
{
    [DataContract(Namespace = "http://schemas.galdevia.com/ipoffice/fault/2007/01")]
    public class DataValidationFault
    {
        private int _critical;
        private int _warnings;
        private string _validationResults;
        /// <summary>
        /// The default is zero critical errors, zero warnings and an empty results text.
        /// </summary>
        public DataValidationFault() : this(0,0,string.Empty)
        {
        }
        public DataValidationFault(int critical, int warnings, string validationResults)
        {
            _critical = critical;
            _warnings = warnings;
            _validationResults = validationResults;
        }

        /// <summary>
        /// Clients see the Name value, not the property name, so changing the Name breaks existing
        /// clients while renaming the property does not.
        /// </summary>
        [DataMember(Name="ValidationWarnings")]
        public int Warnings
        {
            get { return _warnings; }
            set { _warnings = value; }
        }

        [DataMember(Name = "ValidationCriticalErrors")]
        public int Critical
        {
            get { return _critical; }
            set { _critical = value; }
        }

        [DataMember(Name="ValidationResults")]
        public string ValidationResults
        {
            get { return _validationResults; }
            set { _validationResults = value; }
        }
    }
}
