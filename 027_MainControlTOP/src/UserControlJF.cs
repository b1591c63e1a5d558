/*
 * A top-bar user control that turns button clicks and pop-up menu picks into JFENUM values raised
 * through eventFrom, leaving all real work to the subscriber. Single-action buttons raise their
 * value at once. The five group buttons (btnCDRCL, btnZZ, btnXTCS, btnCX, btnBB) first build a
 * fresh ContextMenuStrip, converting each label to the language chosen by LanguageType, and each
 * menu item raises one value. The host must attach a handler to eventFrom before the first click,
 * and should set LanguageType first so the menus come out in the right language.
 */
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.CustomModel.Enums;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MainControlTOP
{
    public partial class UserControlJF : UserControl
    {
        /// <summary>
        /// Backing field for LanguageType. It starts empty, so neither the "繁体" nor the "英文" check
        /// matches, and every menu shows its labels exactly as written in the code.
        /// </summary>
        string languageType = "";

        /// <summary>
        /// Holds the most recently built pop-up menu. Each group-button click replaces it with a
        /// new ContextMenuStrip, so only the last menu shown is referenced from here.
        /// </summary>
        ContextMenuStrip cms;

        /// <summary>
        /// Read by every menu-building click to pick the label language by substring. A value
        /// containing "繁体" selects the traditional conversion; otherwise a value containing "英文"
        /// selects English; anything else leaves the labels unchanged. A null value makes those
        /// Contains calls throw when a group button is clicked.
        /// </summary>
        public string LanguageType
        {
            get { return languageType; }
            set { languageType = value; }    
        }

        /// <summary>
        /// InitializeComponent builds the designer layout and wires each button's Click to a
        /// handler below. btnZF is wired to 运营商设置ToolStripMenuItem_Click, not to btnZF_Click.
        /// </summary>
        public UserControlJF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The control's only output. Every leaf handler invokes it with one JFENUM value, and the
        /// subscriber decides what to open. It is invoked directly with no null check, so a click
        /// with no handler attached throws NullReferenceException.
        /// </summary>
        public event Action<TELSALIA.BillCommon.Models.CustomModel.Enums.JFENUM> eventFrom;//声明事件events
        /// <summary>
        /// A single-action button: it raises its value immediately and shows no menu. btnZJ, btnFJ,
        /// btnHFZD, btnYWYJ, btnADJC and btnTFJKZ follow the same pattern.
        /// </summary>
        private void btncdr_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.CDR连接);
        }

        private void btnZJ_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.中继信息);
        }

        private void btnFJ_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.分机信息);
        }

        /// <summary>
        /// Opens a two-item menu for the CDR group. The first label, 电话号码变换, raises 去电号码过滤, so the
        /// visible text and the enum name differ. Labels are converted before the items are created
        /// because each item takes its text from the Add call.
        /// </summary>
        private void btnCDRCL_Click(object sender, EventArgs e)
        {
            string str1 = "电话号码变换";
            string str2 = "话单过滤";
            // The "繁体" test runs first, so a LanguageType containing both markers gets traditional
            // labels. Each label is passed to CommMethod.ChineseConverter_Method on its own, with
            // the target language as the second argument.
            if (this.LanguageType.Contains("繁体"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.繁体);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.繁体);

            }
            else if (this.LanguageType.Contains("英文"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.英文);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.英文);

            }
            // The menu is rebuilt on every click rather than cached. A change to LanguageType
            // therefore shows up the next time the button is pressed.
            cms = new ContextMenuStrip();
            cms.Items.Add(str1, null, 去电号码过滤ToolStripMenuItem_Click);
            cms.Items.Add(str2, null, 话单过滤ToolStripMenuItem_Click);
            cms.ForeColor = Color.FromArgb(0, 21, 110);
            // PointToClient turns the screen cursor position into coordinates relative to the
            // clicked button, so the menu opens at the pointer and drops below and to the right.
            // The cast relies on sender being the Button whose Click is wired to this handler.
            cms.Show(sender as Button, (sender as Button).PointToClient(Cursor.Position), ToolStripDropDownDirection.BelowRight); 
        }

        /// <summary>
        /// Target of the first btnCDRCL menu item; it is reached only through that menu.
        /// </summary>
        private void 去电号码过滤ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //去电过滤
            eventFrom(JFENUM.去电号码过滤);
        }

        private void 话单过滤ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //话单过滤
            eventFrom(JFENUM.话单过滤);
        }

        /// <summary>
        /// Opens the organization menu with four items in a fixed order: department, employee,
        /// post-paid employee and prepaid employee. Conversion and placement work the same way as
        /// in btnCDRCL_Click.
        /// </summary>
        private void btnZZ_Click(object sender, EventArgs e)
        {
            string str1 = "部门信息";
            string str2 = "员工信息";
            string str3 = "后付费员工";
            string str4 = "预付费员工";
            if (this.LanguageType.Contains("繁体"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.繁体);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.繁体);
                str3 = CommMethod.ChineseConverter_Method(str3, LanguageTypeENUM.繁体);
                str4 = CommMethod.ChineseConverter_Method(str4, LanguageTypeENUM.繁体);

            }
            else if (this.LanguageType.Contains("英文"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.英文);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.英文);
                str3 = CommMethod.ChineseConverter_Method(str3, LanguageTypeENUM.英文);
                str4 = CommMethod.ChineseConverter_Method(str4, LanguageTypeENUM.英文);

            }
            // Each item is bound to its handler at creation. Reordering the Add calls changes the
            // menu order but not which value each label raises.
            cms = new ContextMenuStrip();
            cms.Items.Add(str1, null, 部门信息ToolStripMenuItem_Click);
            cms.Items.Add(str2, null, 员工信息ToolStripMenuItem_Click);
            cms.Items.Add(str3, null, 后付费员工ToolStripMenuItem_Click);
            cms.Items.Add(str4, null, 预付费员工ToolStripMenuItem_Click);
           
            cms.ForeColor = Color.FromArgb(0, 21, 110);
            cms.Show(sender as Button, (sender as Button).PointToClient(Cursor.Position), ToolStripDropDownDirection.BelowRight);
        }

        /// <summary>
        /// Leaf handlers for the btnZZ menu, each raising the value that matches its item.
        /// </summary>
        private void 部门信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.部门信息);
        }

        private void 员工信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.员工信息);
        }

        private void 后付费员工ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.后付费员工);
        }

        private void 预付费员工ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.预付费员工);
        }

        

        private void btnZF_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Wired in the designer to btnZF's Click. It raises 运营商设置 directly and shows no menu, even
        /// though its name follows the menu-item pattern.
        /// </summary>
        private void 运营商设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.运营商设置);
        }

        private void 话费重算ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.话费重算);
        }

        private void btnHFZD_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.话费账单);
        }

        private void btnYWYJ_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.业务预警);
        }

        private void btnADJC_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.AD集成);
        }

        /// <summary>
        /// btnWXJC starts with Visible = false in the designer layout, so this handler runs only
        /// after the button has been made visible.
        /// </summary>
        private void btnWXJC_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.微信集成);
        }

        private void btnLYJC_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.系统设置);
        }

        private void btnTFJKZ_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.停复机控制);
        }

        private void btnTYFX_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.话费统计分析);
        }

        /// <summary>
        /// Opens the system-settings menu with five items. 语言设置 is the last item; the host may
        /// respond by changing LanguageType, which only affects menus built afterwards.
        /// </summary>
        private void btnXTCS_Click(object sender, EventArgs e)
        {
            string str1 = "管理员信息";
            string str2 = "固话信息库";
            string str3 = "手机信息库";
            string str4 = "数据库维护";
            string str5 = "语言设置";
            if (this.LanguageType.Contains("繁体"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.繁体);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.繁体);
                str3 = CommMethod.ChineseConverter_Method(str3, LanguageTypeENUM.繁体);
                str4 = CommMethod.ChineseConverter_Method(str4, LanguageTypeENUM.繁体);
                str5 = CommMethod.ChineseConverter_Method(str5, LanguageTypeENUM.繁体);

            }
            else if (this.LanguageType.Contains("英文"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.英文);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.英文);
                str3 = CommMethod.ChineseConverter_Method(str3, LanguageTypeENUM.英文);
                str4 = CommMethod.ChineseConverter_Method(str4, LanguageTypeENUM.英文);
                str5 = CommMethod.ChineseConverter_Method(str5, LanguageTypeENUM.英文);

            }
            // Item order here sets the on-screen order; each label keeps the handler it was added
            // with, whatever language it is shown in.
            cms = new ContextMenuStrip();
            cms.Items.Add(str1, null, 管理员信息ToolStripMenuItem_Click);
            cms.Items.Add(str2, null, 固话信息库ToolStripMenuItem_Click);
            cms.Items.Add(str3, null, 手机信息库ToolStripMenuItem_Click);
            cms.Items.Add(str4, null, 数据库维护ToolStripMenuItem_Click);
            cms.Items.Add(str5, null, 语言设置ToolStripMenuItem_Click);
            cms.ForeColor = Color.FromArgb(0, 21, 110);
            cms.Show(sender as Button, (sender as Button).PointToClient(Cursor.Position), ToolStripDropDownDirection.BelowRight);
        }

        /// <summary>
        /// Leaf handlers for the btnXTCS menu; the five items map to 管理员信息, 固话信息库, 手机信息库, 数据库维护 and
        /// 语言设置.
        /// </summary>
        private void 管理员信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.管理员信息);
        }

        private void 打印设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.打印设置);
        }

        private void 固话信息库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.固话信息库);
        }

        private void 手机信息库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.手机信息库);
        }

        private void 数据库维护ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.数据库维护);
        }

        private void 语言设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.语言设置);
        }

        /// <summary>
        /// Opens the query-records menu with four items. btnCX starts hidden in the designer
        /// layout, so this menu is reachable only once the button is shown.
        /// </summary>
        private void btnCX_Click(object sender, EventArgs e)
        {
            string str1 = "通话记录";
            string str2 = "通话费用预警记录";
            string str3 = "异常预警记录";
            string str4 = "操作记录";
            if (this.LanguageType.Contains("繁体"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.繁体);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.繁体);
                str3 = CommMethod.ChineseConverter_Method(str3, LanguageTypeENUM.繁体);
                str4 = CommMethod.ChineseConverter_Method(str4, LanguageTypeENUM.繁体);

            }
            else if (this.LanguageType.Contains("英文"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.英文);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.英文);
                str3 = CommMethod.ChineseConverter_Method(str3, LanguageTypeENUM.英文);
                str4 = CommMethod.ChineseConverter_Method(str4, LanguageTypeENUM.英文);

            }
            cms = new ContextMenuStrip();
            cms.Items.Add(str1, null, 通话记录ToolStripMenuItem_Click);
            cms.Items.Add(str2, null, 通话费用预警记录ToolStripMenuItem_Click);
            // The item labelled 异常预警记录 raises 接收异常预警记录, so its label and its enum name differ.
            cms.Items.Add(str3, null, 接收异常预警记录ToolStripMenuItem_Click);
            cms.Items.Add(str4, null, 操作记录ToolStripMenuItem_Click);
            cms.ForeColor = Color.FromArgb(0, 21, 110);
            cms.Show(sender as Button, (sender as Button).PointToClient(Cursor.Position), ToolStripDropDownDirection.BelowRight);
        }

        /// <summary>
        /// Leaf handlers for the btnCX menu items, each raising the value named in its own handler.
        /// </summary>
        private void 通话记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.通话记录);
        }

        private void 默认部门通话记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.默认部门通话记录);
        }

        private void 未知区域通话记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.未知区域通话记录);
        }

        private void 通话费用预警记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.通话费用预警记录);
        }

        private void 接收异常预警记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.接收异常预警记录);
        }

        private void 操作记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.操作记录);
        }

        /// <summary>
        /// Opens the report menu with thirteen items: five employee statistics, five department
        /// statistics, then call-direction, region and 随身密码 statistics. The variable numbering
        /// skips values (no str6, str7, str13 to str16 or str18); menu order comes only from the
        /// sequence of Add calls. btnBB also starts hidden in the designer layout.
        /// </summary>
        private void btnBB_Click(object sender, EventArgs e)
        {
            string str1 = "员工话务数量统计";
            string str2 = "员工话务时长统计";
            string str3 = "员工话务费用统计";
            string str4 = "员工话务时段统计";
            string str5 = "员工话务排行";
            string str8 = "部门话务数量统计";
            string str9 = "部门话务时长统计";
            string str10 = "部门话务费用统计";
            string str11 = "部门话务时段统计";
            string str12 = "部门话务排行";
            string str17 = "来去电话务统计";
            string str19 = "区域话务统计";
            string str20 = "随身密码话务统计";
            // Thirteen separate conversions run in whichever branch matches; when neither marker
            // is present, all thirteen labels stay as written.
            if (this.LanguageType.Contains("繁体"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.繁体);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.繁体);
                str3 = CommMethod.ChineseConverter_Method(str3, LanguageTypeENUM.繁体);
                str4 = CommMethod.ChineseConverter_Method(str4, LanguageTypeENUM.繁体);
                str5 = CommMethod.ChineseConverter_Method(str5, LanguageTypeENUM.繁体);
                str8 = CommMethod.ChineseConverter_Method(str8, LanguageTypeENUM.繁体);
                str9 = CommMethod.ChineseConverter_Method(str9, LanguageTypeENUM.繁体);
                str10 = CommMethod.ChineseConverter_Method(str10, LanguageTypeENUM.繁体);
                str11 = CommMethod.ChineseConverter_Method(str11, LanguageTypeENUM.繁体);
                str12 = CommMethod.ChineseConverter_Method(str12, LanguageTypeENUM.繁体);
                str17 = CommMethod.ChineseConverter_Method(str17, LanguageTypeENUM.繁体);
                str19 = CommMethod.ChineseConverter_Method(str19, LanguageTypeENUM.繁体);
                str20 = CommMethod.ChineseConverter_Method(str20, LanguageTypeENUM.繁体);

            }
            else if (this.LanguageType.Contains("英文"))
            {
                str1 = CommMethod.ChineseConverter_Method(str1, LanguageTypeENUM.英文);
                str2 = CommMethod.ChineseConverter_Method(str2, LanguageTypeENUM.英文);
                str3 = CommMethod.ChineseConverter_Method(str3, LanguageTypeENUM.英文);
                str4 = CommMethod.ChineseConverter_Method(str4, LanguageTypeENUM.英文);
                str5 = CommMethod.ChineseConverter_Method(str5, LanguageTypeENUM.英文);
                str8 = CommMethod.ChineseConverter_Method(str8, LanguageTypeENUM.英文);
                str9 = CommMethod.ChineseConverter_Method(str9, LanguageTypeENUM.英文);
                str10 = CommMethod.ChineseConverter_Method(str10, LanguageTypeENUM.英文);
                str11 = CommMethod.ChineseConverter_Method(str11, LanguageTypeENUM.英文);
                str12 = CommMethod.ChineseConverter_Method(str12, LanguageTypeENUM.英文);
                str17 = CommMethod.ChineseConverter_Method(str17, LanguageTypeENUM.英文);
                str19 = CommMethod.ChineseConverter_Method(str19, LanguageTypeENUM.英文);
                str20 = CommMethod.ChineseConverter_Method(str20, LanguageTypeENUM.英文);

            }
            cms = new ContextMenuStrip();
            cms.Items.Add(str1, null, 员工话务数量统计ToolStripMenuItem_Click);
            cms.Items.Add(str2, null, 员工话务时长统计ToolStripMenuItem_Click);
            cms.Items.Add(str3, null, 员工话务费用统计ToolStripMenuItem_Click);
            cms.Items.Add(str4, null, 员工话务时段统计ToolStripMenuItem_Click);
            cms.Items.Add(str5, null, 员工话务排行ToolStripMenuItem_Click);
            cms.Items.Add(str8, null, 部门话务数量统计ToolStripMenuItem_Click);
            cms.Items.Add(str9, null, 部门话务时长统计ToolStripMenuItem_Click);
            cms.Items.Add(str10, null, 部门话务费用统计ToolStripMenuItem_Click);
            cms.Items.Add(str11, null, 部门话务时段统计ToolStripMenuItem_Click);
            cms.Items.Add(str12, null, 部门话务排行ToolStripMenuItem_Click);
            // The label 来去电话务统计 is bound to 去电号码话务统计ToolStripMenuItem_Click, so choosing it raises
            // 去电号码话务统计.
            cms.Items.Add(str17, null, 去电号码话务统计ToolStripMenuItem_Click);
            cms.Items.Add(str19, null, 区域话务统计ToolStripMenuItem_Click);
            cms.Items.Add(str20, null, 随身密码话务统计ToolStripMenuItem_Click);
            cms.ForeColor = Color.FromArgb(0, 21, 110);
            cms.Show(sender as Button, (sender as Button).PointToClient(Cursor.Position), ToolStripDropDownDirection.BelowRight);
        }

        /// <summary>
        /// Leaf handlers for the btnBB report menu; each raises the JFENUM value named in its own
        /// handler.
        /// </summary>
        private void 员工话务数量统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.员工话务数量统计);
        }

        private void 员工话务时长统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.员工话务时长统计);
        }

        private void 员工话务费用统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.员工话务费用统计);
        }

        private void 员工话务时段统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.员工话务时段统计);
        }

        private void 员工话务排行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.员工话务排行);
        }

        private void 员工单通话务时长统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.员工单通话务时长统计);
        }

        private void 员工单通话务费用统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.员工单通话务费用统计); 
        }

        private void 部门话务数量统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.部门话务数量统计);
        }

        private void 部门话务时长统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.部门话务时长统计);
        }

        private void 部门话务费用统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.部门话务费用统计);
        }

        private void 部门话务时段统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.部门话务时段统计);
        }

        private void 部门话务排行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.部门话务排行);
        }

        private void 部门单通话务时长统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.部门单通话务时长统计);
        }

        private void 部门单通话务费用统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.部门单通话务费用统计);
        }

        private void 话务类型环比统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.话务类型环比统计);
        }

        private void 话务类型同比统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.话务类型同比统计);
        }

        /// <summary>
        /// Reached from the thirteenth-but-two report item, whose label is 来去电话务统计 rather than the
        /// name of this handler.
        /// </summary>
        private void 去电号码话务统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.去电号码话务统计);
        }

        private void 来电号码话务统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.来电号码话务统计);
        }

        private void 区域话务统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.区域话务统计);
        }

        private void 随身密码话务统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JFENUM.随身密码话务统计);
        }
    }
}
