/*
 * Serves as a top toolbar whose buttons tell a host which screen to open by raising eventFrom with
 * a JDTXZJJENUM value. Some buttons raise the event directly. Others (CDR处理, 组织架构, 系统参数, 查询记录,
 * 报表统计) build a fresh ContextMenuStrip into the shared cms field and pop it up through ShowMenu,
 * and the chosen item raises the event. Menu captions start as simplified Chinese.
 * CommMethod.ChineseConverter_Method converts them when LanguageType contains 繁体 or 英文.
 * LanguageType must be set and a handler attached to eventFrom before the first click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel.Enums;

namespace MainControlTOP
{
    public partial class UserControlJG : UserControl
    {
        /// <summary>
        /// Backing text for LanguageType, tested only with Contains; any value lacking 繁体 and 英文
        /// leaves captions in simplified Chinese.
        /// </summary>
        private string languageType;
        /// <summary>
        /// Holds the menu most recently built by a button handler; each menu click replaces it, and
        /// ShowMenu reads it, so it must be assigned before ShowMenu runs.
        /// </summary>
        private ContextMenuStrip cms;

        /// <summary>
        /// The control's only output. Handlers invoke it without a null check, so a subscriber must
        /// be attached before any button or menu item is clicked, or a NullReferenceException
        /// follows.
        /// </summary>
        public event Action<JDTXZJJENUM> eventFrom;

        /// <summary>
        /// Read by every menu-building handler through Contains, so it must be non-null before such
        /// a button is clicked.
        /// </summary>
        public string LanguageType
        {
            get { return languageType; }
            set { languageType = value; }
        }

        /// <summary>
        /// Builds only the designer layout; LanguageType stays null and eventFrom has no subscriber
        /// until the host sets them.
        /// </summary>
        public UserControlJG()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects sender to be a Button. It converts the screen cursor position into the button's
        /// client coordinates and opens cms there. Example: a button whose screen origin is
        /// (100,50) with the cursor at (130,70) gives (30,20), so the menu opens below-right of the
        /// pointer.
        /// </summary>
        private void ShowMenu(object sender)
        {
            Button button = sender as Button;
            // Set on every call because cms is a new strip each time and does not keep an earlier
            // colour.
            cms.ForeColor = Color.FromArgb(0, 21, 110);
            cms.Show(button, button.PointToClient(Cursor.Position), ToolStripDropDownDirection.BelowRight);
        }

        private void btncdr_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.CDR连接);
        }

        private void btnPMSI_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.PMSI连接);
        }

        private void btnZJ_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.中继信息);
        }

        private void btnFJ_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.分机信息);
        }

        /// <summary>
        /// The 繁体 test runs first, so a LanguageType containing both 繁体 and 英文 gets traditional
        /// captions.
        /// </summary>
        private void btnCDRCL_Click(object sender, EventArgs e)
        {
            string a = "电话号码变换";
            string b = "话单过滤";
            if (LanguageType.Contains("繁体"))
            {
                a = CommMethod.ChineseConverter_Method(a, LanguageTypeENUM.繁体);
                b = CommMethod.ChineseConverter_Method(b, LanguageTypeENUM.繁体);
            }
            else if (LanguageType.Contains("英文"))
            {
                a = CommMethod.ChineseConverter_Method(a, LanguageTypeENUM.英文);
                b = CommMethod.ChineseConverter_Method(b, LanguageTypeENUM.英文);
            }
            // A new strip is built on each click, so captions follow the current LanguageType
            // rather than the value at first use.
            cms = new ContextMenuStrip();
            cms.Items.Add(a, null, 去电号码过滤ToolStripMenuItem_Click);
            cms.Items.Add(b, null, 话单过滤ToolStripMenuItem_Click);
            ShowMenu(sender);
        }

        /// <summary>
        /// Bound to the first item of the CDR处理 menu and reports 电话号码变换.
        /// </summary>
        private void 去电号码过滤ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.电话号码变换);
        }

        /// <summary>
        /// Bound to the second item of the CDR处理 menu.
        /// </summary>
        private void 话单过滤ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.话单过滤);
        }

        /// <summary>
        /// The 网关 and 酒管 pairs share captions and icons, so only the raised value tells them apart.
        /// </summary>
        private void btnTXW_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.网关通讯连接);
        }

        private void btnJKW_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.网关接口参数);
        }

        private void btnTXJ_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.酒管通讯连接);
        }

        private void btnJKJ_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.酒管接口参数);
        }

        /// <summary>
        /// Here cms is created before the captions are translated; the order has no effect because
        /// nothing reads cms until ShowMenu.
        /// </summary>
        private void btnZZ_Click(object sender, EventArgs e)
        {
            cms = new ContextMenuStrip();
            string a = "部门信息";
            string b = "员工信息";
            if (LanguageType.Contains("繁体"))
            {
                a = CommMethod.ChineseConverter_Method(a, LanguageTypeENUM.繁体);
                b = CommMethod.ChineseConverter_Method(b, LanguageTypeENUM.繁体);
            }
            else if (LanguageType.Contains("英文"))
            {
                a = CommMethod.ChineseConverter_Method(a, LanguageTypeENUM.英文);
                b = CommMethod.ChineseConverter_Method(b, LanguageTypeENUM.英文);
            }
            cms.Items.Add(a, null, 部门信息ToolStripMenuItem_Click);
            cms.Items.Add(b, null, 员工信息ToolStripMenuItem_Click);
            ShowMenu(sender);
        }

        private void 部门信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.部门信息);
        }

        private void 员工信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.员工信息);
        }

        /// <summary>
        /// Wired straight to btnZF's Click in the designer, so it raises 运营商设置 without any menu.
        /// </summary>
        private void 运营商设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.运营商设置);
        }

        private void btnYW_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.业务参数);
        }

        /// <summary>
        /// Builds a four-item menu whose items map one-to-one, in order, onto the handlers below.
        /// </summary>
        private void btnXT_Click(object sender, EventArgs e)
        {
            string a = "管理员信息";
            string b = "固话信息库";
            string c = "手机信息库";
            string d = "数据库维护";
            if (LanguageType.Contains("繁体"))
            {
                a = CommMethod.ChineseConverter_Method(a, LanguageTypeENUM.繁体);
                b = CommMethod.ChineseConverter_Method(b, LanguageTypeENUM.繁体);
                c = CommMethod.ChineseConverter_Method(c, LanguageTypeENUM.繁体);
                d = CommMethod.ChineseConverter_Method(d, LanguageTypeENUM.繁体);
            }
            else if (LanguageType.Contains("英文"))
            {
                a = CommMethod.ChineseConverter_Method(a, LanguageTypeENUM.英文);
                b = CommMethod.ChineseConverter_Method(b, LanguageTypeENUM.英文);
                c = CommMethod.ChineseConverter_Method(c, LanguageTypeENUM.英文);
                d = CommMethod.ChineseConverter_Method(d, LanguageTypeENUM.英文);
            }
            cms = new ContextMenuStrip();
            cms.Items.Add(a, null, 管理员信息ToolStripMenuItem_Click);
            cms.Items.Add(b, null, 固话信息库ToolStripMenuItem_Click);
            cms.Items.Add(c, null, 手机信息库ToolStripMenuItem_Click);
            cms.Items.Add(d, null, 数据库维护ToolStripMenuItem_Click);
            ShowMenu(sender);
        }

        private void 管理员信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.管理员信息);
        }

        private void 固话信息库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.固话信息库);
        }

        private void 手机信息库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.手机信息库);
        }

        private void 数据库维护ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.数据库维护);
        }

        /// <summary>
        /// The designer hides btnCX, so this menu appears only if the host makes the button
        /// visible.
        /// </summary>
        private void btnCX_Click(object sender, EventArgs e)
        {
            string a = "通话记录";
            string b = "操作记录";
            if (LanguageType.Contains("繁体"))
            {
                a = CommMethod.ChineseConverter_Method(a, LanguageTypeENUM.繁体);
                b = CommMethod.ChineseConverter_Method(b, LanguageTypeENUM.繁体);
            }
            else if (LanguageType.Contains("英文"))
            {
                a = CommMethod.ChineseConverter_Method(a, LanguageTypeENUM.英文);
                b = CommMethod.ChineseConverter_Method(b, LanguageTypeENUM.英文);
            }
            cms = new ContextMenuStrip();
            cms.Items.Add(a, null, 通话记录ToolStripMenuItem_Click);
            cms.Items.Add(b, null, 操作记录ToolStripMenuItem_Click);
            ShowMenu(sender);
        }

        private void 通话记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.通话记录);
        }

        private void 操作记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.操作记录);
        }

        /// <summary>
        /// The designer hides btnBB, so this menu appears only if the host makes the button
        /// visible.
        /// </summary>
        private void btnBB_Click(object sender, EventArgs e)
        {
            // Thirteen captions, kept parallel to handlers: index i of one pairs with index i of
            // the other, so both arrays must change together in length and order.
            string[] texts =
            {
                "员工话务数量统计", "员工话务时长统计", "员工话务费用统计", "员工话务时段统计", "员工话务排行",
                "部门话务数量统计", "部门话务时长统计", "部门话务费用统计", "部门话务时段统计", "部门话务排行",
                "来去电话务统计", "区域话务统计", "随身密码话务统计"
            };
            // Example pairing: index 10 joins caption 来去电话务统计 with
            // 去电号码话务统计ToolStripMenuItem_Click, which raises 去电号码话务统计.
            EventHandler[] handlers =
            {
                员工话务数量统计ToolStripMenuItem_Click, 员工话务时长统计ToolStripMenuItem_Click,
                员工话务费用统计ToolStripMenuItem_Click, 员工话务时段统计ToolStripMenuItem_Click,
                员工话务排行ToolStripMenuItem_Click, 部门话务数量统计ToolStripMenuItem_Click,
                部门话务时长统计ToolStripMenuItem_Click, 部门话务费用统计ToolStripMenuItem_Click,
                部门话务时段统计ToolStripMenuItem_Click, 部门话务排行ToolStripMenuItem_Click,
                去电号码话务统计ToolStripMenuItem_Click, 区域话务统计ToolStripMenuItem_Click,
                随身密码话务统计ToolStripMenuItem_Click
            };
            // Converts each caption in place; the language test is repeated per element but gives
            // the same branch every time.
            for (int i = 0; i < texts.Length; i++)
            {
                if (LanguageType.Contains("繁体"))
                {
                    texts[i] = CommMethod.ChineseConverter_Method(texts[i], LanguageTypeENUM.繁体);
                }
                else if (LanguageType.Contains("英文"))
                {
                    texts[i] = CommMethod.ChineseConverter_Method(texts[i], LanguageTypeENUM.英文);
                }
            }
            cms = new ContextMenuStrip();
            // Indexes handlers with the caption count, so a handlers array shorter than texts
            // would throw IndexOutOfRangeException here.
            for (int i = 0; i < texts.Length; i++)
            {
                cms.Items.Add(texts[i], null, handlers[i]);
            }
            ShowMenu(sender);
        }

        private void 员工话务数量统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.员工话务数量统计);
        }

        private void 员工话务时长统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.员工话务时长统计);
        }

        private void 员工话务费用统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.员工话务费用统计);
        }

        private void 员工话务时段统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.员工话务时段统计);
        }

        private void 员工话务排行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.员工话务排行);
        }

        private void 部门话务数量统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.部门话务数量统计);
        }

        private void 部门话务时长统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.部门话务时长统计);
        }

        private void 部门话务费用统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.部门话务费用统计);
        }

        private void 部门话务时段统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.部门话务时段统计);
        }

        private void 部门话务排行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.部门话务排行);
        }

        private void 去电号码话务统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.去电号码话务统计);
        }

        private void 区域话务统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.区域话务统计);
        }

        private void 随身密码话务统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.随身密码话务统计);
        }

        /// <summary>
        /// Raised directly from btnFZP, with no menu.
        /// </summary>
        private void btnFZP_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.防诈骗);
        }

        /// <summary>
        /// Raised directly from btnFSR, with no menu.
        /// </summary>
        private void btnFSR_Click(object sender, EventArgs e)
        {
            eventFrom(JDTXZJJENUM.防骚扰);
        }
    }
}
