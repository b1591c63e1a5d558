/*
 * Settings panel holding one folder path: the constructor shows slot 0 of the given array, and
 * GetCurrentConfig writes the trimmed text back into that array, creating a one-slot array when
 * none was given.
 */
using System.Windows.Forms;

namespace TXTFileMethod
{
    public partial class FormConfig : Form
    {
        private string[] paramArray;

        public FormConfig(string[] paramArray)
        {
            InitializeComponent();
            if (paramArray == null || paramArray.Length < 1)
            {
                return;
            }
            this.paramArray = paramArray;
            txtFolder.Text = paramArray[0];
        }

        public string[] GetCurrentConfig()
        {
            if (paramArray == null || paramArray.Length < 1)
            {
                paramArray = new string[1];
            }
            // 写回调用者传入的数组
            paramArray[0] = txtFolder.Text.Trim();
            return paramArray;
        }
    }
}
