/*
 * Shows and edits a six-entry database connection setting: type, address, name, user name,
 * password and port, in that order. The array given to the constructor fills the fields and is
 * kept, and GetCurrentConfig later writes the edited values back into that same array, so the
 * caller's array changes too.
 */
using System.Windows.Forms;

namespace DataPBXMethod
{
    public partial class FormConfig : Form
    {
        private string[] paramArray;
        public FormConfig()
        {
            InitializeComponent();
        }

        public FormConfig(string[] paramArray)
        {
            InitializeComponent();
            // Arrays with fewer than six entries are ignored, which leaves the fields blank and
            // nothing stored.
            if (paramArray != null && paramArray.Length > 5)
            {
                this.paramArray = paramArray;
                // The field panel is shown only when a database type is given.
                if (paramArray[0] != null && paramArray[0].Length > 0)
                {
                    this.panel1.Visible = true;
                }
                this.cbDataBaseType.Text = paramArray[0];
                this.txtDataBaseAddress.Text = paramArray[1];
                this.txtDataBaseName.Text = paramArray[2];
                this.txtUserName.Text = paramArray[3];
                this.txtPassWord.Text = paramArray[4];
                int port;
                // A port such as "3306" sets the box, while text that is not an integer leaves it
                // at 0.
                if (int.TryParse(paramArray[5], out port))
                {
                    nuPort.Value = port;
                }

            }
        }

        public string[] GetCurrentConfig()
        {
            // Without all six stored entries, three blank entries are returned.
            if (paramArray == null || paramArray.Length <= 5)
            {
                if (paramArray == null) paramArray = new string[3];
                paramArray[0] = "";
                paramArray[1] = "";
                paramArray[2] = "";
                return paramArray;
            }
            // Writes into the stored array in place, in the same order the constructor read it.
            paramArray[0] = this.cbDataBaseType.Text;
            paramArray[1] = this.txtDataBaseAddress.Text;
            paramArray[2] = this.txtDataBaseName.Text;
            paramArray[3] = this.txtUserName.Text;
            paramArray[4] = this.txtPassWord.Text;
            paramArray[5] = this.nuPort.Value.ToString();
            return paramArray;
        }

    }
}
