/*
 * Declares a Windows Forms settings form with two constructors and the fields it depends on. Both
 * constructors build the controls and then apply CommMethod.TabStop to the form's top-level
 * control collection, and the string overload also disables radioButton2 when it receives "文件".
 * Four read-only properties load arrow images from files under the application's Resources folder,
 * each read creating a new Bitmap. Per-instance business objects, a save-type string and a public
 * delegate field sit beside a long list of control fields for tab pages, group boxes, grids and
 * their columns.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;

namespace BillCommon
{
    public partial class FormIntegrationField : Form
    {
        /// <summary>
        /// Used when the caller has no output kind to pass, so every control keeps the enabled
        /// state it was built with.
        /// </summary>
        public FormIntegrationField()
        {
            InitializeComponent();
            // The call needs InitializeComponent to have run first: a new Form has an empty
            // Controls collection, so calling TabStop earlier would hand it no controls.
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.TabStop(this.Controls);
        }
        /// <summary>
        /// Same setup as the parameterless constructor, with one extra switch on strOutput that may
        /// leave a radio button unusable.
        /// </summary>
        public FormIntegrationField(string strOutput)
        {
            InitializeComponent();

            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.TabStop(this.Controls);
            // This is an exact, case-sensitive ordinal comparison, and a null strOutput is simply
            // unequal rather than an error. For example, "文件 " with a trailing space leaves
            // radioButton2 enabled.
            if (strOutput == "文件")
            {
                // radioButton2 is declared without an initializer, so this line depends on
                // InitializeComponent having assigned it; otherwise it throws
                // NullReferenceException. Only Enabled changes, so the button stays visible and
                // keeps whatever Checked value it already had.
                this.radioButton2.Enabled = false;
            }
        }
        //UP GRAY
        Bitmap UpImg
        {
            // Every get constructs a fresh Bitmap from _upEnable rather than caching one, so each
            // read reopens the file and returns a separate GDI+ object the caller owns and should
            // dispose. A missing or unreadable file makes the get throw.
            get
            {
                return new Bitmap(_upEnable);
            }
        }

        Bitmap UpGrayImg
        {
            // Same pattern as UpImg but reads _upUnEnable; two reads give two distinct Bitmap
            // instances, never a shared one.
            get
            {
                return new Bitmap(_upUnEnable);
            }
        }

        Bitmap DownImg
        {
            // Loads _downEnable anew on each read; the returned Bitmap holds the image file open
            // for as long as it lives, so undisposed copies keep the file locked.
            get
            {
                return new Bitmap(_downEnable);
            }
        }

        Bitmap DownGrayImg
        {
            // Loads _downUnEnable anew on each read, with the same ownership and failure rules as
            // the other three image properties.
            get
            {
                return new Bitmap(_downUnEnable);
            }
        }

        /// <summary>
        /// Application.StartupPath has no trailing separator, so the leading "/" is what joins it
        /// to "Resources"; Windows accepts the mixed separators. Field initializers run before any
        /// constructor body, so these paths are set before the image properties can be read.
        /// </summary>
        private string _upEnable = Application.StartupPath + "/Resources/上移.png";
        private string _upUnEnable = Application.StartupPath + "/Resources/上移_灰.png";
        private string _downEnable = Application.StartupPath + "/Resources/下移.png";
        private string _downUnEnable = Application.StartupPath + "/Resources/下移_灰.png";

        /// <summary>
        /// These three objects are created by field initializers, so every form instance gets its
        /// own separate model and manager objects rather than sharing them across forms.
        /// </summary>
        TELSALIA.BillCommon.Models.DataModel.Outputintegration outputintegration = new TELSALIA.BillCommon.Models.DataModel.Outputintegration();
        TELSALIA.BillCommon.BusinessLogic.BLL.AppConfigManager appConfigManager = new TELSALIA.BillCommon.BusinessLogic.BLL.AppConfigManager();
        TELSALIA.BillCommon.BusinessLogic.BLL.OutputintegrationManager outputintegrationManager = new TELSALIA.BillCommon.BusinessLogic.BLL.OutputintegrationManager();
        /// <summary>
        /// Every new form starts with the literal "话单输出" here; neither constructor changes it.
        /// </summary>
        private string saveType = "话单输出";
        /// <summary>
        /// A public field rather than an event, so it is null until outside code assigns it, and
        /// any assignment replaces whatever delegate was there before.
        /// </summary>
        public InitOutputParam_NEW InitOutputParamEvent;

        /// <summary>
        /// Starts as null; neither constructor assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The control fields from here to the end have no initializers and stay null until
        /// InitializeComponent assigns them, so no member may touch them before that call.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvFile;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbCoding;
        private System.Windows.Forms.RadioButton rbChin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbCodingD;
        private System.Windows.Forms.RadioButton rbChinD;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLength;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtStartChar;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCompart;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbNEI;
        private System.Windows.Forms.CheckBox cbIn;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.DataGridView dgvCallType;
        /// <summary>
        /// These column fields use their non-Latin identifiers as they stand, and any code
        /// referring to them must use the same identifiers.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 系统名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 编码标识;
        private System.Windows.Forms.DataGridViewTextBoxColumn 中文标识;
        private System.Windows.Forms.DataGridView dgvDirection;
        /// <summary>
        /// Six columns declared in the order check box, two text columns, combo box, then two image
        /// columns; unlike the later sets, this one has only two text columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn check1;
        private System.Windows.Forms.DataGridViewTextBoxColumn filename;
        private System.Windows.Forms.DataGridViewTextBoxColumn filelength;
        private System.Windows.Forms.DataGridViewComboBoxColumn filemode;
        private System.Windows.Forms.DataGridViewImageColumn ImageUp;
        private System.Windows.Forms.DataGridViewImageColumn ImageDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpRecordOut;
        private System.Windows.Forms.TabPage tpInOut;
        private System.Windows.Forms.ComboBox cbFileCoding;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.TabPage tpWake;
        private System.Windows.Forms.TabPage tpFTMNB;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridView dgvParameterLanguage;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView dgvParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn Parameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn JGBMZ;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox txtGrade;
        private System.Windows.Forms.CheckBox cbGrade;
        private System.Windows.Forms.DataGridView dgvGrade;
        /// <summary>
        /// A set of eight columns: one check box column, four text columns, one combo box column
        /// and an Up/Down pair of image columns. Seven sets in this class follow this shape: those
        /// ending in Grade, in InOut, in FT, in FTMNB, in WakeIn, in WakeOut and in Exchange.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkGrade;
        private System.Windows.Forms.DataGridViewTextBoxColumn numGrade;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReceiveNameGrade;
        private System.Windows.Forms.DataGridViewTextBoxColumn parameterGrade;
        private System.Windows.Forms.DataGridViewTextBoxColumn BitWideGrade;
        private System.Windows.Forms.DataGridViewComboBoxColumn FillModeGrade;
        private System.Windows.Forms.DataGridViewImageColumn UpGrade;
        private System.Windows.Forms.DataGridViewImageColumn DownGrade;
        /// <summary>
        /// From here on, fields come in runs of a group box, a text box, a check box and a grid, as
        /// with groupBox7, txtInOut, cbInOut and dgvInOut; the same pattern repeats for the other
        /// grids declared below.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox txtInOut;
        private System.Windows.Forms.CheckBox cbInOut;
        private System.Windows.Forms.DataGridView dgvInOut;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkInOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn numInOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReceiveNameInOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn parameterInOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn BitWideInOut;
        private System.Windows.Forms.DataGridViewComboBoxColumn FillModeInOut;
        private System.Windows.Forms.DataGridViewImageColumn UpInOut;
        private System.Windows.Forms.DataGridViewImageColumn DownInOut;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox txtWakeOut;
        private System.Windows.Forms.CheckBox cbWakeOut;
        private System.Windows.Forms.DataGridView dgvWakeOut;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox txtWakeIn;
        private System.Windows.Forms.CheckBox cbWakeIn;
        private System.Windows.Forms.DataGridView dgvWakeIn;
        private System.Windows.Forms.DataGridView dgvRoomState;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.TextBox txtFTMNB;
        private System.Windows.Forms.CheckBox cbFTMNB;
        private System.Windows.Forms.DataGridView dgvFTMNB;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox txtFT;
        private System.Windows.Forms.CheckBox cbFT;
        private System.Windows.Forms.DataGridView dgvFT;
        /// <summary>
        /// Three text-box columns with generated numeric names; their declaration order (1, 3, 2)
        /// does not follow their numbering.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.CheckBox cbISINTERNAL;
        private System.Windows.Forms.DataGridViewTextBoxColumn RoomStateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn JGBMZ_M;
        private System.Windows.Forms.DataGridViewTextBoxColumn PBXBMZ;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbEqualBind;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNumPrefix;
        private System.Windows.Forms.TabPage tpExchange;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.TextBox txtExchange;
        private System.Windows.Forms.CheckBox cbExchange;
        private System.Windows.Forms.DataGridView dgvExchange;
        private System.Windows.Forms.Button btnOtherNumberTable;
        /// <summary>
        /// The numbered check box and combo box columns here pair with UpFT and DownFT into one
        /// eight-column set, so editing one column's type breaks the shared shape described above.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private System.Windows.Forms.DataGridViewImageColumn UpFT;
        private System.Windows.Forms.DataGridViewImageColumn DownFT;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private System.Windows.Forms.DataGridViewImageColumn UpFTMNB;
        private System.Windows.Forms.DataGridViewImageColumn DownFTMNB;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.DataGridViewImageColumn UpWakeIn;
        private System.Windows.Forms.DataGridViewImageColumn DownWakeIn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewImageColumn UpWakeOut;
        private System.Windows.Forms.DataGridViewImageColumn DownWakeOut;
        /// <summary>
        /// The last eight-column set ends with UpExchange and DownExchange; its numbered text
        /// columns skip from 14 to 23, so the numbers say nothing about position.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
        private System.Windows.Forms.DataGridViewImageColumn UpExchange;
        private System.Windows.Forms.DataGridViewImageColumn DownExchange;
    }
}
