/*
 * Lets the user pick one of four ways to locate a piece of text and keeps that choice as one
 * encoded string in LocationStr. The combo box shows the matching panel. Every value or text
 * change in the panels calls SaveLocationStr, which rebuilds the string from the controls and
 * records any problem in ErrorStr. Setting LocationStr works the other way, parsing the string
 * back into the controls. SysSplitStr separates the fields in both directions, so it must be set
 * before LocationStr is assigned or read.
 */
using System;
using System.Windows.Forms;

namespace ControlLocationMode
{
    public partial class ControlLocationMode : UserControl
    {
        /// <summary>
        /// Separator placed between the fields of the encoded string and used to split it again
        /// when parsing; it stays empty until a caller sets it.
        /// </summary>
        string sysSplitStr = string.Empty;

        /// <summary>
        /// 系统分隔符
        /// </summary>
        public string SysSplitStr
        {
            get { return sysSplitStr; }
            set { sysSplitStr = value; }
        }
        /// <summary>
        /// Holds only the message from the last failing check in the most recent SaveLocationStr
        /// run; an empty string means no check failed.
        /// </summary>
        string errorStr = string.Empty;

        /// <summary>
        /// 如果设置有错误则返回错误
        /// </summary>
        public string ErrorStr
        {
            get { return errorStr; }
            set { errorStr = value; }
        }
        string locationStr = string.Empty;

        /// <summary>
        /// The encoded form is a mode tag followed by that mode's fields. With separator "|",
        /// absolute start 3 and length 2 give "AL|3|2".
        /// </summary>
        public string LocationStr
        {
            get { return locationStr; }
            set 
            {
                locationStr = value;
                if (locationStr == "" || locationStr == null)
                {
                    // Index 0 is the no-location entry. When the index actually changes, the
                    // selection handler clears locationStr and hides all panels.
                    cboLocationType.SelectedIndex = 0;
                    return;
                }
                string[] str = locationStr.Split(new string[] { sysSplitStr }, StringSplitOptions.None);
                // The mode is selected first so the right panel shows before its fields are
                // filled. Each field assignment then raises a change event that runs
                // SaveLocationStr, so when the case finishes, locationStr has been rebuilt from
                // the controls. A tag other than AL, OL or OT matches no case and leaves both the
                // controls and the stored string as they are.
                switch (str[0])
                {
                    case "AL":                        
                        //绝对定位
                        cboLocationType.SelectedIndex = 1;
                        nudABLocation.Value = Convert.ToInt32(str[1]);
                        nudABLength.Value = Convert.ToInt32(str[2]);
                        break;
                    case "OL":
                        //相对位置
                        cboLocationType.SelectedIndex = 2;
                        nudOLCount.Value = Convert.ToInt32(str[1]);
                        txtOLTag.Text = str[2];
                        nudOLLoction.Value = Convert.ToInt32(str[3]);
                        nudOLLength.Value = Convert.ToInt32(str[4]);                       
                         break;
                    case "OT":
                        //相对符号
                        cboLocationType.SelectedIndex = 3;
                        nudOTCount.Value = Convert.ToInt32(str[1]);
                        txtOTTag.Text = str[2];
                        nudOTEndCount.Value = Convert.ToInt32(str[3]);
                        txtOTEndTag.Text = str[4];   
                         break;
                }
            }
        }
     

        public ControlLocationMode()
        {
            InitializeComponent();
           
        }

        private void numLocation_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks decimal-separator keys so only whole numbers can be typed into the numeric
            // boxes.
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                e.Handled = true;
            }
        }

        private void cboLocationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Modes are recognised by the displayed item text, so these literals must match the
            // combo box items exactly.
            if (cboLocationType.Text == "无定位")
            {
                locationStr = "";
                pnlAbsolute.Visible = false;
                pnlOppositeLocation.Visible = false;
                pnlOppositeTag.Visible = false;
            }            
            if (cboLocationType.Text == "绝对定位")
            {
                pnlAbsolute.Visible = true;
                pnlOppositeLocation.Visible = false;
                pnlOppositeTag.Visible = false;
            }
            if (cboLocationType.Text == "相对位置")
            {
                pnlAbsolute.Visible = false;
                pnlOppositeLocation.Visible = true;
                pnlOppositeTag.Visible = false;
            }
            if (cboLocationType.Text == "相对符号")
            {
                pnlAbsolute.Visible = false;
                pnlOppositeLocation.Visible = false;
                pnlOppositeTag.Visible = true;                
            }
            SaveLocationStr();
        }

        private void SaveLocationStr()
        {
            // The checks run in order and each one overwrites errorStr, so when several fail only
            // the last message remains. The string is still built when an error is set.
            // No-location mode writes nothing here, because the selection handler clears
            // locationStr for it.
            errorStr = "";
            if (cboLocationType.Text == "绝对定位")
            {               
                    locationStr = "AL" + sysSplitStr + nudABLocation.Value.ToString() + sysSplitStr + nudABLength.Value.ToString() ;                              
            }
            if (cboLocationType.Text == "相对位置")
            {
                if(txtOLTag.Text == "")
                {
                    errorStr = "定位符号没有填写！";
                }
                // The designer range for this box is -99 to 999, so zero is the only in-range
                // value that is rejected.
                if(nudOLLoction.Value == 0)
                {
                    errorStr = "定位起始位置不能为0，可以是正数或负数！";
                }
                locationStr = "OL" + sysSplitStr + nudOLCount.Value.ToString() + sysSplitStr + txtOLTag.Text + sysSplitStr + nudOLLoction.Value.ToString() + sysSplitStr + nudOLLength.Value.ToString();
            }
            if (cboLocationType.Text == "相对符号")
            {
                if (txtOTTag.Text == "")
                {
                    errorStr = "定位符号没有填写！";
                }
                // When the start and end tags are the same, the end occurrence must come after the
                // start one. With both tags "," and a start of 1, an end of 1 is an error and an
                // end of 2 is accepted.
                if(txtOTEndTag.Text == txtOTTag.Text)
                {
                    if(nudOTEndCount.Value <= nudOTCount.Value)
                    {
                        errorStr = "当符号相同时，结束符号位置必须大于开始符号位置！";
                    }
                }
                locationStr = "OT" + sysSplitStr + nudOTCount.Value.ToString() + sysSplitStr + txtOTTag.Text + sysSplitStr + nudOTEndCount.Value.ToString() + sysSplitStr + txtOTEndTag.Text;
            }
        }

        /// <summary>
        /// Every numeric box in all panels uses this handler, hidden ones included, but only the
        /// selected mode's fields are written into the string.
        /// </summary>
        private void allValueChanged(object sender, EventArgs e)
        {
            SaveLocationStr();
        }

        private void allTextChanged(object sender, EventArgs e)
        {
            SaveLocationStr();
        }
    }
}
