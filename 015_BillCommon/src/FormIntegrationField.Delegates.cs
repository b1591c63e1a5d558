/*
 * Nests a delegate type in the form for callbacks that take a list of output records.
 */
using PublicAccount;
using System.Collections.Generic;
using System.Windows.Forms;
using TELSALIA.BillCommon.Models.DataModel;

namespace BillCommon

{
    public partial class FormIntegrationField : Form
    {
        /// <summary>
        /// Outside this class the type is named FormIntegrationField.InitOutputParam_NEW, and its
        /// handlers return nothing.
        /// </summary>
        public delegate void InitOutputParam_NEW(List<Outputintegration> Outputintegrations);
    }
}
