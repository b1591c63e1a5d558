/*
 * Edits connection settings held in a string array in the order address, port, message length, end
 * string, user name, password, connect string. The constructor copies the array into the text
 * boxes and keeps a reference to it, and GetCurrentConfig writes the edited values back into that
 * same array, so the caller's array changes in place.
 */
using System;
using System.Windows.Forms;
using SpecialText;

namespace TcpClientOCXMethod
{
    public partial class FormConfig : Form
    {
        private string[] paramArray = null;

        public FormConfig(string[] paramArray)
            : base()
        {
            InitializeComponent();
            // If the array is null or its port entry is empty, the boxes keep their designer
            // defaults and paramArray stays null, so GetCurrentConfig returns null. Otherwise the
            // array needs at least seven entries.
            if (paramArray == null)
            {
                return;
            }
            if (paramArray[1].Length <= 0)
            {
                return;
            }
            this.paramArray = paramArray;

            txtTCPIP.Text = paramArray[0];
            txtTCPPort.Text = paramArray[1];
            txtMessageLength.Text = paramArray[2];
            txtEndString.Text = paramArray[3];
            txtTCPUser.Text = paramArray[4];
            txtTCPPwd.Text = paramArray[5];
            txtTCPConnectString.Text = paramArray[6];
        }

        public string[] GetCurrentConfig()
        {
            if (paramArray == null)
                return null;
            paramArray[0] = this.txtTCPIP.Text.Trim();
            paramArray[1] = this.txtTCPPort.Text.Trim();
            paramArray[2] = this.txtMessageLength.Text.Trim();
            // The end string is the only value stored untrimmed, so any spaces typed in it are
            // kept.
            paramArray[3] = this.txtEndString.Text;
            paramArray[4] = this.txtTCPUser.Text.Trim();
            paramArray[5] = this.txtTCPPwd.Text.Trim();
            paramArray[6] = this.txtTCPConnectString.Text.Trim();
            return paramArray;
        }
    }
}
