/*
 * Wraps the WinForms message box so that warnings share one caption, button and icon; the full
 * type name avoids clashing with this class's own name.
 */
using System.Windows.Forms;

namespace ProgramUtil
{
    /// <summary>
    /// 统一的提示框
    /// </summary>
    public static class MessageBox
    {
        /// <summary>
        /// 显示警告提示
        /// </summary>
        public static void ShowWaringMessages(string message)
        {
            System.Windows.Forms.MessageBox.Show(message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
