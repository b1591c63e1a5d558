/*
 * Declares three delegate signatures for handing settings to the integration form, plus two static
 * fields shared by every instance of it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using UDPBase;
using ContextMenuStripNew;
using TabControlEx;
using TELSALIA.BillCommon.Models.DataModel;

namespace BillCommon
{
    public partial class FormIntegration : System.Windows.Forms.Form
    {
        public delegate void SetRecordUDPParam(bool recordChecked, string localRecordIP, int localRemotePort, string remoteRecordIP, int remoteRecordPort);
        public delegate void SetPMSParam(bool enablePMS, string pmsPath, string pmsName, string pmsRecord, string pmsExtName);
        /// <summary>
        /// The three enable flags pair by position with the three lists, in the order file, UDP,
        /// COM.
        /// </summary>
        public delegate void InitOutputParam_NEW(bool EnableFile, bool EnableUDP, bool EnableCOM, List<Outputintegration> OutputFileList_New, List<Outputintegration> OutputUDPList_New, List<Outputintegration> OutputCOMList_New);

        public static string StartChar = "";
        /// <summary>
        /// Created once with the class, so every form instance shares this same object.
        /// </summary>
        public static Outputintegration outputintegration = new Outputintegration();
    }
}
