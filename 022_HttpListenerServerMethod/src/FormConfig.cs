/*
 * Settings panel for the HTTP listener: the constructor copies a six-slot parameter array into the
 * text boxes and check box, and GetCurrentConfig writes the edited values back into that same
 * array.
 */
using System.Windows.Forms;

namespace HttpListenerServerMethod
{
    public partial class FormConfig : Form
    {
        private string[] paramArray;

        /// <summary>
        /// 参数：0回调地址（监听前缀），1 UC主机，2保留，3用户名，4密码，5模式（"UC"时登录UC的接口）
        /// </summary>
        public FormConfig(string[] paramArray)
        {
            InitializeComponent();
            // A null or short array leaves every field empty and paramArray null.
            if (paramArray == null || paramArray.Length < 6)
            {
                return;
            }
            this.paramArray = paramArray;
            txtUrl.Text = paramArray[0];
            txtHost.Text = paramArray[1];
            txtUserName.Text = paramArray[3];
            txtPassWord.Text = paramArray[4];
            chkUC.Checked = paramArray[5] == "UC";
        }

        public string[] GetCurrentConfig()
        {
            if (paramArray == null || paramArray.Length < 6)
            {
                paramArray = new string[6];
            }
            // 写回调用者传入的数组，保留项原样保留
            paramArray[0] = txtUrl.Text.Trim();
            paramArray[1] = txtHost.Text.Trim();
            paramArray[3] = txtUserName.Text.Trim();
            paramArray[4] = txtPassWord.Text.Trim();
            // Slot 5 becomes "UC" or an empty string; slot 2 is never written, so a freshly
            // created array leaves it null.
            paramArray[5] = chkUC.Checked ? "UC" : "";
            return paramArray;
        }
    }
}
