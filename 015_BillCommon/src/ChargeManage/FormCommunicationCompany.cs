/*
 * Edits telephone operators and their time-based rate entries in a Windows Forms window. On load
 * it reads the local area number from configuration, fetches every operator whose IsDefault is 0
 * and lists each one as a tree node, then selects the first. The date, week and holiday buttons
 * each open a modal dialog whose getFavorableEvent calls back into form_getFavorableEvent. That
 * callback numbers new entries, replaces an edited one at FavorableIndex, and rebinds the grid for
 * the entry's type. OperatorFavorables, FavorableIndex and _operatorIndex are form-level state
 * that these handlers read and write between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.DirectoryServices;

using Newtonsoft.Json.Linq;

using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.Models.DataModel;
using PBXCommon;

namespace BillCommon.ChargeManage
{
    public partial class FormCommunicationCompany : Form
    {

        #region 业务处理对象
        /// <summary>
        /// One manager object per business entity is created with each form instance, so two open
        /// windows do not share these objects.
        /// </summary>
        OperatorManager operatorManager = new OperatorManager();
        OperatorfavorableManager operatorfavorableManager = new OperatorfavorableManager();
        ChargeschemeManager chargeschemeManager = new ChargeschemeManager();
        ChargefavorableManager chargefavorableManager = new ChargefavorableManager();
        ChargecontainareaManager chargecontainareaManager = new ChargecontainareaManager();
        TelephoneareaManager telephoneareaManager = new TelephoneareaManager();
        /// <summary>
        /// In-memory list of every rate entry of all three types; each grid shows a filtered copy
        /// of it, so this list, not the grids, is the source the callback numbers and updates.
        /// </summary>
        List<Operatorfavorable> OperatorFavorables = new List<Operatorfavorable>();
        /// <summary>
        /// Starts at 0 and is not assigned anywhere in the code here.
        /// </summary>
        private int OperatorID = 0;
        /// <summary>
        /// Empty until Load fills it from the "LocalAreaNum" configuration key.
        /// </summary>
        string LocalAreaNum = "";
        #endregion
        #region 业务参数
        /// <summary>
        /// Replaced on each Load with the operators whose IsDefault is 0; the same list is handed
        /// to the add-operator dialog.
        /// </summary>
        List<Operator> Operators = new List<Operator>();
        TrunkManager trunkManager = new TrunkManager();
        /// <summary>
        /// Holds a fresh instance for the parameterless constructor and is replaced by the caller's
        /// object in the other constructor.
        /// </summary>
        UsingPbxAllInfo UsingPbxAll = new UsingPbxAllInfo();


        /// <summary>
        /// Starts at 0 and is not changed by the handlers shown here.
        /// </summary>
        int OperatorFavorableID = 0;
        /// <summary>
        /// Position in OperatorFavorables that the callback overwrites when it gets an entry whose
        /// ID is not 0, so it must point at that entry before such an edit returns.
        /// </summary>
        int FavorableIndex = 0;
        int ChargeSchemeIndex = 0;
        /// <summary>
        /// Set to -1 by the add-operator button before its dialog opens.
        /// </summary>
        int _operatorIndex = 0;

        /// <summary>
        /// Starts empty and no handler here adds to it.
        /// </summary>
        List<Operator> DeleteOperator = new List<Operator>();
        AppConfigManager appConfigManager = new AppConfigManager();
        /// <summary>
        /// Full path of GridViewField.xml in the program's start-up folder, built once per instance
        /// from Application.StartupPath.
        /// </summary>
        string xmlPath = Application.StartupPath + "\\GridViewField.xml";
        #endregion
        /// <summary>
        /// Plain constructor: builds the controls and binds the query text boxes, but keeps the
        /// default title, position, control box and hidden up/down menu items.
        /// </summary>
        public FormCommunicationCompany()
        {
            InitializeComponent();

            // BindText is called on seven query boxes; txtQueryLOCALCALLIN and
            // txtQueryINTERIORWIRING are not in this list in either constructor.
            txtQueryINTERNAL.BindText();
            txtQueryGAT.BindText();
            txtQueryINTERNATIONAL.BindText();
            txtQueryIP.BindText();
            txtQuerySIGNAL.BindText();
            txtQueryDIAL.BindText();
            txtQueryLOCALOTHER.BindText();
        }

        /// <summary>
        /// Constructor used with PBX data: it does the same control set-up as the plain one, then
        /// changes how the window looks and stores the caller's UsingPbxAllInfo.
        /// </summary>
        public FormCommunicationCompany(UsingPbxAllInfo usingPbxAll)
        {
            InitializeComponent();

            txtQueryINTERNAL.BindText();
            txtQueryGAT.BindText();
            txtQueryINTERNATIONAL.BindText();
            txtQueryIP.BindText();
            txtQuerySIGNAL.BindText();
            txtQueryDIAL.BindText();
            txtQueryLOCALOTHER.BindText();
            // The down and up menu items are shown only when the form is built through this
            // constructor.
            tsmiDown.Visible = true;
            tsmiUP.Visible = true;
            UsingPbxAll = usingPbxAll;
            // With no control box the title bar has no close, minimise or maximise buttons.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            // The title comes from CommMethod.GetGuide with step 2 and the given caption text.
            this.Text = CommMethod.GetGuide(2, "运营商设置");
        }

        /// <summary>
        /// Load handler: reads configuration, reloads the operator list from the manager and
        /// rebuilds the tree from scratch.
        /// </summary>
        private void FormCommunicationCompany_Load(object sender, EventArgs e)
        {
            // Read here rather than in a constructor, so the value is taken when the window loads.
            LocalAreaNum = CommMethod.GetConfigValue("LocalAreaNum");
            // Clearing first means the tree ends up holding only the operators from the query
            // below, even if this handler runs again.
            if (tvCompany.Nodes != null) tvCompany.Nodes.Clear();
            // The filter string IsDefault=0 is passed to the manager as it stands.
            Operators = operatorManager.GetModelList("IsDefault=0");
            foreach (Operator o in Operators)
            {
                TreeNode tn = new TreeNode();
                // Node text joins area code, area name and operator name with hyphens, for example
                // 020-AreaX-OperatorY.
                tn.Text = string.Format("{0}-{1}-{2}", o.AreaCode, o.AreaName, o.OperatorName);
                // The node's Name carries the operator ID as text, so code that finds the operator
                // for a node has to parse it back to an int.
                tn.Name = o.OperatorID.ToString();
                tvCompany.Nodes.Add(tn);
            }
            // When the query returns no operators the tree stays empty and nothing is selected.
            if (tvCompany.Nodes != null && tvCompany.Nodes.Count > 0 && tvCompany.Nodes[0] != null)//默认选择第一个运营商 
                tvCompany.SelectedNode = tvCompany.Nodes[0];

        }

        /// <summary>
        /// Returns an empty string on every call; no check is made before returning.
        /// </summary>
        private string ValidateLocalArea()
        {
            string result = "";

            return result;
        }

        /// <summary>
        /// Opens the add-operator dialog modally, handing it the current operator list and
        /// listening for the operator it reports back.
        /// </summary>
        private void tsbAddCompay_Click(object sender, EventArgs e)
        {
            // Reset before the dialog opens, so the index holds -1 while the dialog and its
            // callback run.
            _operatorIndex = -1;
            FormAddCompany form = new FormAddCompany(Operators);
            // The handler is attached before ShowDialog, because ShowDialog blocks until the
            // dialog closes and any event it raises must already have a listener.
            form.getOperatorModelEvent += form_getOperatorModelEvent;
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the date-range dialog; its result comes back through the shared
        /// form_getFavorableEvent callback.
        /// </summary>
        private void btnAddDate_Click(object sender, EventArgs e)
        {
            FormAddDateFavorable_City form = new FormAddDateFavorable_City();
            // The date, week and holiday dialogs all use this same handler, which sorts the
            // returned entry by its FavorableType.
            form.getFavorableEvent += form_getFavorableEvent;
            form.ShowDialog();
        }

        /// <summary>
        /// Adds or replaces one rate entry in OperatorFavorables and refreshes the matching grid; a
        /// null argument does nothing.
        /// </summary>
        private void form_getFavorableEvent(Operatorfavorable obj)
        {
            if (obj != null)
            {
                // An ID of 0 marks a new entry; any other ID is treated as an edit of the entry at
                // FavorableIndex.
                if (obj.OperatorFavorableID == 0)
                {
                    int id = 0;
                    // With an empty list id stays 0 and the first new entry gets ID 1.
                    if (OperatorFavorables != null && OperatorFavorables.Count > 0)
                    {
                        // The new ID comes from the last entry in the list, not the largest one:
                        // with IDs 3, 7, 5 in that order the next entry gets 6.
                        id = OperatorFavorables[OperatorFavorables.Count - 1].OperatorFavorableID;
                    }
                    id += 1;
                    // The ID is written into the caller's object before it is stored, so the
                    // dialog's object and the list entry are the same instance.
                    obj.OperatorFavorableID = id;
                    OperatorFavorables.Add(obj);
                }
                else
                {
                    // The entry's own ID is not used to find it; the list slot is chosen only by
                    // FavorableIndex, and an index outside the list throws
                    // ArgumentOutOfRangeException.
                    OperatorFavorables[FavorableIndex] = obj;
                }

                // Only the grid for the returned entry's type is rebound, so the other two grids
                // keep what they showed before.
                if (obj.FavorableType == 0)
                {
                    // FindAll builds a new list on each call, so the grid is bound to a snapshot
                    // and later changes to OperatorFavorables do not show until it is rebound
                    // again.
                    dgvDateFavorable.DataSource = OperatorFavorables.FindAll(o => o.FavorableType == 0);
                }
                else if (obj.FavorableType == 1)
                {
                    dgvWeekFavorable.DataSource = OperatorFavorables.FindAll(o => o.FavorableType == 1);
                }
                else
                {
                    // Every type other than 0 or 1 reaches this branch, which rebinds the holiday
                    // grid with the type 2 entries only.
                    dgvHolidayFavorable.DataSource = OperatorFavorables.FindAll(o => o.FavorableType == 2);
                }
            }
        }

        /// <summary>
        /// Opens the weekly dialog; it uses the same callback as the date dialog and is told apart
        /// only by the FavorableType it returns.
        /// </summary>
        private void btnAddWeek_Click(object sender, EventArgs e)
        {
            FormAddWeekendFavorable_City form = new FormAddWeekendFavorable_City();
            form.getFavorableEvent += form_getFavorableEvent;
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the holiday dialog, which also reports back through form_getFavorableEvent.
        /// </summary>
        private void btnAddHoliday_Click(object sender, EventArgs e)
        {
            FormAddHolidayFavorable_City form = new FormAddHolidayFavorable_City();
            form.getFavorableEvent += form_getFavorableEvent;
            form.ShowDialog();
        }

        #region 控件
        /// <summary>
        /// Control fields for the designer-built layout: an operator tree on one side and nested
        /// tabs on the other holding rate text boxes and one grid per call category, each with its
        /// own add, delete, select-all, invert and query buttons.
        /// </summary>
        private ToolStrip toolStrip1;
        private ToolStripButton tsbAddCompay;
        private ToolStripButton tsbSave;
        private TreeView tvCompany;
        private TabControl tabCompany;
        private TabPage tabPage1;
        private TabControl tabControl3;
        private TabPage tabPage11;
        private Button btnDeleteDate;
        private Button btnAddDate;
        private TabPage tabPage12;
        private TabPage tabPage13;
        private TabControl tabControl2;
        private TabPage tabPage9;
        private TextBox txtCallOutAfterRate;
        private Label label5;
        private TextBox txtCallOutAfterDuration;
        private Label label4;
        private TextBox txtCallOutStartRate;
        private Label label3;
        private TextBox txtCallOutStartDuration;
        private Label label2;
        private TabPage tabPage10;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private TabPage tabPage8;
        /// <summary>
        /// Grids for the three kinds of rate entry; form_getFavorableEvent sets their DataSource
        /// directly to filtered copies of OperatorFavorables.
        /// </summary>
        private DataGridView dgvDateFavorable;
        private Button btnDeleteWeek;
        private Button btnAddWeek;
        private DataGridView dgvHolidayFavorable;
        private Button btnDeleteHoliday;
        private Button btnAddHoliday;
        /// <summary>
        /// Each call-category grid below follows one pattern: a check-box column, then rate and
        /// interval columns, then OperatorID and ChargeSchemeID columns.
        /// </summary>
        private DataGridView dgvINTERNAL;
        private Button btnReverseChooseINTERNAL;
        private Button btnAllChooseINTERNAL;
        private Button btnDeleteINTERNAL;
        private Button btnAddINTERNAL;
        private Button btnQueryINTERNAL;
        private Button btnQueryGAT;
        private DataGridView dgvGAT;
        private Button btnReverseChooseGAT;
        private Button btnAllChooseGAT;
        private Button btnDeleteGAT;
        private Button btnAddGAT;
        private Button btnQueryINTERNATIONAL;
        private DataGridView dgvINTERNATIONAL;
        private Button btnReverseChooseINTERNATIONAL;
        private Button btnAllChooseINTERNATIONAL;
        private Button btnDeleteINTERNATIONAL;
        private Button btnAddINTERNATIONAL;
        private Button btnQueryIP;
        private DataGridView dgvIP;
        private Button btnReverseChooseIP;
        private Button btnAllChooseIP;
        private Button btnDeleteIP;
        private Button btnAddIP;
        private Button btnQuerySIGNAL;
        private DataGridView dgvSIGNAL;
        private Button btnReverseChooseSIGNAL;
        private Button btnAllChooseSIGNAL;
        private Button btnDeleteSIGNAL;
        private Button btnAddSIGNAL;
        private Button btnQueryDIAL;
        private DataGridView dgvDIAL;
        private Button btnReverseChooseDIAL;
        private Button btnAllChooseDIAL;
        private Button btnDeleteDIAL;
        private Button btnQueryLOCALOTHER;
        private DataGridView dgvLOCALOTHER;
        private Button btnReverseChooseLOCALOTHER;
        private Button btnAllChooseLOCALOTHER;
        private Button btnDeleteLOCALOTHER;
        private Button btnAddLOCALOTHER;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private GroupBox groupBox2;
        private TextBox txtCallInStartDuration;
        private TextBox txtCallInAfterRate;
        private Label label10;
        private Label label11;
        private Label label12;
        private TextBox txtCallInAfterDuration;
        private TextBox txtCallInStartRate;
        private Label label13;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private TextBox txtMobileCallInStartDuration;
        private TextBox txtMobileCallInAfterRate;
        private Label label6;
        private Label label7;
        private Label label8;
        private TextBox txtMobileCallInAfterDuration;
        private TextBox txtMobileCallInStartRate;
        private Label label9;
        private GroupBox groupBox4;
        private TextBox txtMobileCallOutStartDuration;
        private TextBox txtMobileCallOutAfterRate;
        private Label label14;
        private Label label15;
        private Label label16;
        private TextBox txtMobileCallOutAfterDuration;
        private TextBox txtMobileCallOutStartRate;
        private Label label17;
        private DataGridView dgvWeekFavorable;
        private CheckBox chkTel;
        private CheckBox chkMobile;
        /// <summary>
        /// Query text boxes of the custom txtControl type; the constructors call BindText on seven
        /// of them.
        /// </summary>
        private txtControl.txtControl txtQueryINTERNAL;
        private txtControl.txtControl txtQueryGAT;
        private txtControl.txtControl txtQueryINTERNATIONAL;
        private txtControl.txtControl txtQueryIP;
        private txtControl.txtControl txtQuerySIGNAL;
        private txtControl.txtControl txtQueryDIAL;
        private txtControl.txtControl txtQueryLOCALOTHER;
        private Button btnAddDIAL;
        /// <summary>
        /// Columns of the date grid; the week and holiday grids have matching sets, and the holiday
        /// set adds start and end time columns.
        /// </summary>
        private DataGridViewCheckBoxColumn Check_Date;
        private DataGridViewTextBoxColumn StartDate_Date;
        private DataGridViewTextBoxColumn EndDate_Date;
        private DataGridViewTextBoxColumn CallOutStartRate_Date;
        private DataGridViewTextBoxColumn CallOutAfterRate_Date;
        private DataGridViewTextBoxColumn CallInStartRate_Date;
        private DataGridViewTextBoxColumn CallInAfterRate_Date;
        private DataGridViewTextBoxColumn IsCallIn_Date;
        private DataGridViewTextBoxColumn OperatorFavorableID_Date;
        private DataGridViewTextBoxColumn OperatorID_Date;
        private DataGridViewTextBoxColumn FavorableType_Date;
        private DataGridViewCheckBoxColumn Check_Week;
        private DataGridViewTextBoxColumn StartDate_Week;
        private DataGridViewTextBoxColumn EndDate_Week;
        private DataGridViewTextBoxColumn CallOutStartRate_Week;
        private DataGridViewTextBoxColumn CallOutAfterRate_Week;
        private DataGridViewTextBoxColumn CallInStartRate_Week;
        private DataGridViewTextBoxColumn CallInAfterRate_Week;
        private DataGridViewTextBoxColumn IsCallIn_Week;
        private DataGridViewTextBoxColumn OperatorFavorableID_Week;
        private DataGridViewTextBoxColumn OperatorID_Week;
        private DataGridViewTextBoxColumn FavorableType_Week;
        private DataGridViewCheckBoxColumn Check_Holiday;
        private DataGridViewTextBoxColumn StartDate_Holiday;
        private DataGridViewTextBoxColumn StartTime_Holiday;
        private DataGridViewTextBoxColumn EndDate_Holiday;
        private DataGridViewTextBoxColumn EndTime_Holiday;
        private DataGridViewTextBoxColumn CallOutStartRate_Holiday;
        private DataGridViewTextBoxColumn CallOutAfterRate_Holiday;
        private DataGridViewTextBoxColumn CallInStartRate_Holiday;
        private DataGridViewTextBoxColumn CallInAfterRate_Holiday;
        private DataGridViewTextBoxColumn IsCallIn_Holiday;
        private DataGridViewTextBoxColumn OperatorFavorableID_Holiday;
        private DataGridViewTextBoxColumn OperatorID_Holiday;
        private DataGridViewTextBoxColumn FavorableType_Holiday;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private DataGridViewTextBoxColumn CallDirection_INTERNAL;
        private DataGridViewTextBoxColumn Area_INTERNAL;
        /// <summary>
        /// Each call-category grid declares two image columns and one text column with
        /// IsAddLocalCharge in their names.
        /// </summary>
        private DataGridViewImageColumn IsAddLocalChargeINTERNAL;
        private DataGridViewImageColumn IsAddLocalChargeINTERNAL_YES;
        private DataGridViewTextBoxColumn StartDuration_INTERNAL;
        private DataGridViewTextBoxColumn StartInterval_INTERNAL;
        private DataGridViewTextBoxColumn StartRate_INTERNAL;
        private DataGridViewTextBoxColumn AfterInterval_INTERNAL;
        private DataGridViewTextBoxColumn AfterRate_INTERNAL;
        private DataGridViewTextBoxColumn Remark_INTERNAL;
        private DataGridViewTextBoxColumn OperatorID_INTERNAL;
        private DataGridViewTextBoxColumn ChargeSchemeID_INTERNAL;
        private DataGridViewTextBoxColumn HeadCode_INTERNAL;
        private DataGridViewTextBoxColumn TargetNum_INTERNAL;
        private DataGridViewTextBoxColumn TelephoneTrafficType_INTERNAL;
        private DataGridViewTextBoxColumn IsAddLocalCharge_INTERNAL;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
        private DataGridViewTextBoxColumn CallDirection_GAT;
        private DataGridViewTextBoxColumn Area_GAT;
        private DataGridViewImageColumn IsAddLocalChargeGAT;
        private DataGridViewImageColumn IsAddLocalChargeGAT_YES;
        private DataGridViewTextBoxColumn StartDuration_GAT;
        private DataGridViewTextBoxColumn StartInterval_GAT;
        private DataGridViewTextBoxColumn StartRate_GAT;
        private DataGridViewTextBoxColumn AfterInterval_GAT;
        private DataGridViewTextBoxColumn AfterRate_GAT;
        private DataGridViewTextBoxColumn Remark_GAT;
        private DataGridViewTextBoxColumn OperatorID_GAT;
        private DataGridViewTextBoxColumn ChargeSchemeID_GAT;
        private DataGridViewTextBoxColumn IsAddLocalCharge_GAT;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn5;
        private DataGridViewTextBoxColumn CallDirection_INTERNATIONAL;
        private DataGridViewTextBoxColumn Area_INTERNATIONAL;
        private DataGridViewImageColumn IsAddLocalChargeINTERNATIONAL;
        private DataGridViewImageColumn IsAddLocalChargeINTERNATIONAL_YES;
        private DataGridViewTextBoxColumn StartDuration_INTERNATIONAL;
        private DataGridViewTextBoxColumn StartInterval_INTERNATIONAL;
        private DataGridViewTextBoxColumn StartRate_INTERNATIONAL;
        private DataGridViewTextBoxColumn AfterInterval_INTERNATIONAL;
        private DataGridViewTextBoxColumn AfterRate_INTERNATIONAL;
        private DataGridViewTextBoxColumn Remark_INTERNATIONAL;
        private DataGridViewTextBoxColumn OperatorID_INTERNATIONAL;
        private DataGridViewTextBoxColumn ChargeSchemeID_INTERNATIONAL;
        private DataGridViewTextBoxColumn IsAddLocalCharge_INTERNATIONAL;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn6;
        private DataGridViewTextBoxColumn HeadCode_IP;
        private DataGridViewTextBoxColumn Area_IP;
        private DataGridViewImageColumn IsAddLocalChargeIP;
        private DataGridViewImageColumn IsAddLocalChargeIP_YES;
        private DataGridViewTextBoxColumn StartDuration_IP;
        private DataGridViewTextBoxColumn StartInterval_IP;
        private DataGridViewTextBoxColumn StartRate_IP;
        private DataGridViewTextBoxColumn AfterInterval_IP;
        private DataGridViewTextBoxColumn AfterRate_IP;
        private DataGridViewTextBoxColumn Remark_IP;
        private DataGridViewTextBoxColumn OperatorID_IP;
        private DataGridViewTextBoxColumn ChargeSchemeID_IP;
        private DataGridViewTextBoxColumn IsAddLocalCharge_IP;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn7;
        private DataGridViewTextBoxColumn HeadCode_SIGNAL;
        private DataGridViewImageColumn IsAddLocalChargeSIGNAL;
        private DataGridViewImageColumn IsAddLocalChargeSIGNAL_YES;
        private DataGridViewTextBoxColumn StartDuration_SIGNAL;
        private DataGridViewTextBoxColumn StartInterval_SIGNAL;
        private DataGridViewTextBoxColumn StartRate_SIGNAL;
        private DataGridViewTextBoxColumn AfterInterval_SIGNAL;
        private DataGridViewTextBoxColumn AfterRate_SIGNAL;
        private DataGridViewTextBoxColumn Remark_SIGNAL;
        private DataGridViewTextBoxColumn OperatorID_SIGNAL;
        private DataGridViewTextBoxColumn ChargeSchemeID_SIGNAL;
        private DataGridViewTextBoxColumn IsAddLocalCharge_SIGNAL;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn8;
        private DataGridViewTextBoxColumn HeadCode_DIAL;
        private DataGridViewImageColumn IsAddLocalChargeDIAL;
        private DataGridViewImageColumn IsAddLocalChargeDIAL_YES;
        private DataGridViewTextBoxColumn StartDuration_DIAL;
        private DataGridViewTextBoxColumn StartInterval_DIAL;
        private DataGridViewTextBoxColumn StartRate_DIAL;
        private DataGridViewTextBoxColumn AfterInterval_DIAL;
        private DataGridViewTextBoxColumn AfterRate_DIAL;
        private DataGridViewTextBoxColumn Remark_DIAL;
        private DataGridViewTextBoxColumn OperatorID_DIAL;
        private DataGridViewTextBoxColumn ChargeSchemeID_DIAL;
        private DataGridViewTextBoxColumn IsAddLocalCharge_DIAL;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn9;
        private DataGridViewTextBoxColumn HeadCode_LOCALOTHER;
        private DataGridViewImageColumn IsAddLocalChargeLOCALOTHER;
        private DataGridViewImageColumn IsAddLocalChargeLOCALOTHER_YES;
        private DataGridViewTextBoxColumn StartDuration_LOCALOTHER;
        private DataGridViewTextBoxColumn StartInterval_LOCALOTHER;
        private DataGridViewTextBoxColumn StartRate_LOCALOTHER;
        private DataGridViewTextBoxColumn AfterInterval_LOCALOTHER;
        private DataGridViewTextBoxColumn AfterRate_LOCALOTHER;
        private DataGridViewTextBoxColumn Remark_LOCALOTHER;
        private DataGridViewTextBoxColumn OperatorID_LOCALOTHER;
        private DataGridViewTextBoxColumn ChargeSchemeID_LOCALOTHER;
        private DataGridViewTextBoxColumn IsAddLocalCharge_LOCALOTHER;
        /// <summary>
        /// Tab for the LOCALCALLIN category, which has a TargetNum column in place of HeadCode.
        /// </summary>
        private TabPage tabPage14;
        private Button btnQueryLOCALCALLIN;
        private txtControl.txtControl txtQueryLOCALCALLIN;
        private DataGridView dgvLOCALCALLIN;
        private Button btnReverseChooseLOCALCALLIN;
        private Button btnAllChooseLOCALCALLIN;
        private Button btnDeleteLOCALCALLIN;
        private Button btnAddLOCALCALLIN;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn TargetNum_LOCALCALLIN;
        private DataGridViewImageColumn IsAddLocalChargeLOCALCALLIN;
        private DataGridViewImageColumn IsAddLocalChargeLOCALCALLIN_YES;
        private DataGridViewTextBoxColumn StartDuration_LOCALCALLIN;
        private DataGridViewTextBoxColumn StartInterval_LOCALCALLIN;
        private DataGridViewTextBoxColumn StartRate_LOCALCALLIN;
        private DataGridViewTextBoxColumn AfterInterval_LOCALCALLIN;
        private DataGridViewTextBoxColumn AfterRate_LOCALCALLIN;
        private DataGridViewTextBoxColumn Remark_LOCALCALLIN;
        private DataGridViewTextBoxColumn OperatorID_LOCALCALLIN;
        private DataGridViewTextBoxColumn ChargeSchemeID_LOCALCALLIN;
        private DataGridViewTextBoxColumn IsAddLocalCharge_LOCALCALLIN;
        /// <summary>
        /// Menu items shown only by the constructor that takes UsingPbxAllInfo.
        /// </summary>
        private ToolStripMenuItem tsmiUP;
        private ToolStripMenuItem tsmiDown;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Tab for the INTERIORWIRING category, whose grid adds TargetNum, Area, AreaName and
        /// TelephoneTrafficType columns.
        /// </summary>
        private TabPage tabPage15;
        private DataGridView dgvINTERIORWIRING;
        private Button btnDeleteINTERIORWIRING;
        private Button btnAddINTERIORWIRING;
        private txtControl.txtControl txtQueryINTERIORWIRING;
        private Button btnQueryINTERIORWIRING;
        private Button btnReverseChooseINTERIORWIRING;
        private Button btnAllChooseINTERIORWIRING;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private DataGridViewTextBoxColumn HeadCode_INTERIORWIRING;
        private DataGridViewTextBoxColumn TargetNum;
        private DataGridViewTextBoxColumn Area;
        private DataGridViewTextBoxColumn AreaName;
        private DataGridViewTextBoxColumn TelephoneTrafficType;
        private DataGridViewTextBoxColumn StartDuration_INTERIORWIRING;
        private DataGridViewTextBoxColumn StartInterval_INTERIORWIRING;
        private DataGridViewTextBoxColumn StartRate_INTERIORWIRING;
        private DataGridViewTextBoxColumn AfterInterval_INTERIORWIRING;
        private DataGridViewTextBoxColumn AfterRate_INTERIORWIRING;
        private DataGridViewTextBoxColumn Remark_INTERIORWIRING;
        private DataGridViewTextBoxColumn OperatorID_INTERIORWIRING;
        private DataGridViewTextBoxColumn ChargeSchemeID_INTERIORWIRING;
        private DataGridViewTextBoxColumn IsAddLocalCharge_INTERIORWIRING;
        private Button button1;
        /// <summary>
        /// Designer container for components; it is null until the designer code creates it.
        /// </summary>
        private IContainer components = null;
        #endregion
    }
}
