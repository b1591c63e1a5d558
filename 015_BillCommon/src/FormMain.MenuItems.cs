/*
 * Menu handlers for the main form, each of which creates a dialog form and shows it modally, plus
 * private properties over backing fields. The main form waits on each dialog until it closes. The
 * repeat-calculation handler differs from the others. It hands the form's usingPbxAll value to its
 * dialog and attaches formPBX_SetStartStopEvent before showing it. That lets the dialog raise
 * start/stop requests back into the main form while it is open. The properties at the end only
 * pass values to and from their double-underscore fields.
 */
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.Models.CustomModel;
using PBXCommon;
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ProgramUtil;
using ContextMenuStripNew;
using System.Data.SqlClient;
using GS.LogLib;
using UDPBase;
using MainControlTOP;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using Newtonsoft.Json;
using System.Linq.Expressions;



namespace BillCommon
{
    public partial class FormMain : Form
    {
        private void tsmiWarning_Click()
        {
            BillCommon.SystemSet.FormWarning WarningForm = new BillCommon.SystemSet.FormWarning();
            // ShowDialog runs the dialog modally, so execution stays on this line until the user
            // closes it; every other form-opening handler below follows the same
            // create-then-ShowDialog pattern.
            WarningForm.ShowDialog();
        }

        private void tsmiPhoneInfo_Click()
        {
            BillCommon.SystemSet.FormTelephoneArea TelephoneAreaForm = new BillCommon.SystemSet.FormTelephoneArea();
            TelephoneAreaForm.ShowDialog();
        }

        private void tsmiMobileInfo_Click()
        {
            BillCommon.SystemSet.FormMobilArea MobilAreaForm = new BillCommon.SystemSet.FormMobilArea();
            MobilAreaForm.ShowDialog();
        }

        private void tsmiAdmin_Click()
        {
            BillCommon.SystemSet.FormAdmin AdminForm = new BillCommon.SystemSet.FormAdmin();
            AdminForm.ShowDialog();
        }

        private void tsmiCommunicationCompany_Click()
        {
            BillCommon.ChargeManage.FormCommunicationCompany ComForm = new BillCommon.ChargeManage.FormCommunicationCompany();
            ComForm.ShowDialog();
        }

        private void tsmiIntegration_Click(Object sender, EventArgs e)
        {
        }

        private void tsmiRepeatCalculate_Click()
        {
            // The dialog receives usingPbxAll through its constructor, so it works with whatever
            // value the main form holds at the moment the menu item is chosen.
            FormRepeatCalculate CodeForm = new FormRepeatCalculate(usingPbxAll);
            // The subscription must come before ShowDialog: ShowDialog blocks until the dialog
            // closes, so a handler attached afterwards would miss every start/stop event the
            // dialog raises while open.
            CodeForm.SetStartStopEvent += new Action<bool, bool>(formPBX_SetStartStopEvent);
           
            // After this returns the dialog has closed, but the subscription added above is not
            // removed here.
            CodeForm.ShowDialog();
        }

        private void tsmiRecord_Click(Object sender, EventArgs e)
        {
            
        }
        
        private void 联系我们ToolStripMenuItem_Click(Object sender, EventArgs e)
        {
        }

        private void 在线更新ToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            BillCommon.About.FormUpdateOnline frmOnlineUp = new BillCommon.About.FormUpdateOnline();
            frmOnlineUp.ShowDialog();
        }

        private void 版本信息ToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            FormAbouts abouts = new FormAbouts();
            abouts.ShowDialog();
        }
        private void tsmiFlowChart_Click(Object sender, EventArgs e)
        {
            FormFlowChart abouts = new FormFlowChart();
            abouts.ShowDialog();
        }
        private void 数据库维护ToolStripMenuItem_Click()
        {
            BillCommon.SystemSet.FormDataBaseSet frmDataBaseSet = new BillCommon.SystemSet.FormDataBaseSet();
            frmDataBaseSet.ShowDialog();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FormAdvice CodeForm = new FormAdvice();
            CodeForm.ShowDialog();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            BillCommon.SystemSet.FormMessageBaseUpdate MessageBaseUpdateForm = new BillCommon.SystemSet.FormMessageBaseUpdate();
            MessageBaseUpdateForm.ShowDialog();
        }

        private void toolStripMenuItem2_Click()
        {
            BillCommon.SystemSet.FormChargeMenu ComForm = new BillCommon.SystemSet.FormChargeMenu();
            ComForm.ShowDialog();
        }


        private void 语言设置ToolStripMenuItem_Click()
        {
            BillCommon.SystemSet.FormSetLanguage setL = new BillCommon.SystemSet.FormSetLanguage();
            setL.ShowDialog();
        }
        /// <summary>
        /// Plain pass-through property: the getter returns the last value assigned through the
        /// setter (or directly to _MACAddress), with no validation or conversion.
        /// </summary>
        private string MACAddress
        {
            get { return _MACAddress; }
            set { _MACAddress = value; }
        }
        /// <summary>
        /// Same pass-through pattern as MACAddress; reads and writes go straight to __isInit.
        /// </summary>
        private bool _isInit
        {
            get { return __isInit; }
            set { __isInit = value; }
        }
        /// <summary>
        /// Wraps __isMeeting with no side effects on get or set.
        /// </summary>
        private bool _isMeeting
        {
            get { return __isMeeting; }
            set { __isMeeting = value; }
        }
        /// <summary>
        /// Holds a single string in __OMSendIPOrPort; nothing in this property parses or checks it.
        /// </summary>
        private string _OMSendIPOrPort
        {
            get { return __OMSendIPOrPort; }
            set { __OMSendIPOrPort = value; }
        }
    }
}
