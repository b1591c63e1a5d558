/*
 * Checks that the two top menu controls raise their enum value when a button is clicked, and fill
 * their context menu in the language that LanguageType sets. Menus are opened by clicking a button
 * while the control sits in a visible form, and the labels are read from the control's cms menu.
 */
using System.Linq;
using System.Windows.Forms;
using MainControlTOP;
using TELSALIA.BillCommon.Models.CustomModel.Enums;
using Xunit;

namespace BackEnd.Tests
{
    public class MenuControlTests
    {
        static string[] OpenMenu(UserControl control, string button)
        {
            // The control must be in a shown form for the click to open the menu. The menu is
            // closed and the form disposed before the labels are returned, so every call starts
            // with a closed menu.
            using (var form = new Form())
            {
                form.Controls.Add(control);
                form.Show();
                ControlTests.Field<Button>(control, button).PerformClick();
                var menu = ControlTests.Field<ContextMenuStrip>(control, "cms");
                var labels = menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                menu.Close();
                return labels;
            }
        }

        [Fact]
        public void UserControlJF_raises_its_values_and_builds_menus_in_the_chosen_language()
        {
            // An empty LanguageType gives simplified-character labels, "繁体" the traditional ones
            // and "英文" the English ones, as the three menus below show.
            var jf = new UserControlJF { LanguageType = "" };
            JFENUM? raised = null;
            jf.eventFrom += v => raised = v;
            ControlTests.Field<Button>(jf, "btnHFZD").PerformClick();
            Assert.Equal(JFENUM.话费账单, raised);
            Assert.Equal(new[] { "电话号码变换", "话单过滤" }, OpenMenu(jf, "btnCDRCL"));
            Assert.Equal(new[] { "電話號碼變換", "話單過濾" }, OpenMenu(new UserControlJF { LanguageType = "繁体" }, "btnCDRCL"));
            Assert.Equal(new[] { "Phone Number Conversion", "CDR Filter" }, OpenMenu(new UserControlJF { LanguageType = "英文" }, "btnCDRCL"));
            var system = new UserControlJF { LanguageType = "" };
            system.eventFrom += v => raised = v;
            Assert.Equal("语言设置", OpenMenu(system, "btnXTCS").Last());
            // The language item is the fifth and last item of the system menu, and clicking it
            // raises 语言设置 through eventFrom.
            ControlTests.Field<ContextMenuStrip>(system, "cms").Items[4].PerformClick();
            Assert.Equal(JFENUM.语言设置, raised);
        }

        [Fact]
        public void UserControlJG_raises_its_values_and_builds_menus_in_the_chosen_language()
        {
            var jg = new UserControlJG { LanguageType = "" };
            JDTXZJJENUM? raised = null;
            jg.eventFrom += v => raised = v;
            ControlTests.Field<Button>(jg, "btnYW").PerformClick();
            Assert.Equal(JDTXZJJENUM.业务参数, raised);
            // UserControlJG's btnXT menu holds four items in both the traditional and the English
            // labels.
            Assert.Equal(new[] { "管理員信息", "固話信息庫", "手機信息庫", "數據庫維護" }, OpenMenu(new UserControlJG { LanguageType = "繁体" }, "btnXT"));
            Assert.Equal(new[] { "Administrators", "Fixed-line Numbers", "Mobile Numbers", "Database Maintenance" }, OpenMenu(new UserControlJG { LanguageType = "英文" }, "btnXT"));
        }
    }
}
