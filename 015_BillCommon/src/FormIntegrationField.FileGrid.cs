/*
 * Drives the field-layout grid and the two translation grids of the integration-field form. Each
 * dgvFile row holds a check cell (0), a field name (1), a length (2), a fill mode (3) and up/down
 * arrow images (4 and 5). Cell clicks normalise every length, swap a row with its neighbour and
 * then repaint the edge arrows. Checking rows or editing cells recomputes the summed length of
 * checked rows into txtLength. The call-direction and call-type tables pair display values with
 * codes, and their radio buttons choose which of the two columns is editable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;

namespace BillCommon
{
    public partial class FormIntegrationField : Form
    {
        /// <summary>
        /// 获取个数
        /// </summary>
        /// <param name="OutputString"></param>
        /// <returns></returns>
        private string GetStringLength(string OutputString)
        {
            // Counts how many comma-separated items contain "T" and returns the count as a string;
            // an empty input gives "0". For example ",T1,F2,T3" becomes "T1,F2,T3" after the first
            // character is dropped, keeps "T1,T3" and returns "2".
            if (OutputString.Length > 0)
            {
                //去掉第一个逗号
                string[] strlist = OutputString.Substring(1, OutputString.Length - 1).Split(',');

                StringBuilder sb = new StringBuilder();
                foreach (string item in strlist)
                {
                    if (item.Contains("T"))
                    {
                        sb.AppendFormat("{0},", item);
                    }
                }
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);

                    // The trailing comma was removed just above, so splitting the kept items
                    // yields exactly one entry per item that contained "T".
                    return sb.ToString().Split(',').Length.ToString();
                }
                else
                {
                    return "0";
                }
            }
            else
                return "0";
        }

        /// <summary>
        /// 给表格赋值
        /// </summary>
        /// <returns></returns>
        private DataTable GetData()
        {
            // Builds the initial field-layout rows: one per name below, each with an empty length
            // and the fill mode "不补位".
            DataTable dt = new DataTable();
            dt.Columns.Add("filename");  //字段名
            dt.Columns.Add("filelength"); //字段长度
            dt.Columns.Add("filemode");  //补位方式

            // The order of this array is the default row order of the grid; users reorder it with
            // the up/down arrows.
            string[] fieldname = new string[] { "分机号码", "员工姓名", "部门名称", "通话日期", "开始时间", "结束时间", "通话时长", "中继名称", "通话方向", "电话号码", "所属地区", "所属地名", 
                "话务类型", "话费", "主叫号码", "被叫号码"};


            foreach (var item in fieldname)
            {
                DataRow dr = dt.NewRow();
                dr["filelength"] = "";
                dr["filename"] = item;
                dr["filemode"] = "不补位";

                dt.Rows.Add(dr);
            }


            return dt;
        }

        private void dgvFile_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowindex = e.RowIndex;  //行索引
            // Header-row and header-column clicks arrive with negative indexes and are ignored.
            if (dgvFile == null || rowindex < 0 || e.ColumnIndex < 0)
                return;

            // On every click, each row's length cell is first cleaned: an integer text is stored
            // back as an int, and anything else becomes empty.
            foreach (DataGridViewRow item in dgvFile.Rows)
            {
                int i = 0;
                if (int.TryParse(item.Cells[2].Value.ToString(), out i))
                {
                    item.Cells[2].Value = i;
                }
                else
                {
                    item.Cells[2].Value = "";
                }

                // Rows whose fill mode is "不补位" have no length, so the length is cleared and
                // locked; any other mode unlocks it.
                if (item.Cells[3].Value.ToString().Trim() == "不补位")
                {
                    item.Cells[2].Value = "";
                    item.Cells[2].ReadOnly = true;
                }
                else
                {
                    item.Cells[2].ReadOnly = false;
                }


            }

            // The move works by swapping cell contents with the neighbouring row, not by moving
            // the DataGridViewRow objects. The top row cannot move up.
            if (dgvFile.Rows[rowindex].Cells[e.ColumnIndex].OwningColumn.Name == "ImageUp")  //如果是向上选项
            {
                if (rowindex > 0)
                {
                    //上移
                    DataGridViewRow td = dgvFile.Rows[rowindex];  //当前行
                    DataGridViewRow mu = dgvFile.Rows[rowindex - 1];  //移动行
                    // EditedFormattedValue is read for the check cell so that a check change not
                    // yet committed to Value also moves with the row.
                    string c0 = mu.Cells[0].EditedFormattedValue.ToString();
                    string c1 = mu.Cells[1].Value.ToString();
                    string c2 = mu.Cells[2].Value.ToString();
                    string c3 = mu.Cells[3].Value.ToString();
                    Bitmap c4 = (Bitmap)mu.Cells[4].Value;
                    Bitmap c5 = (Bitmap)mu.Cells[5].Value;

                    // First the current row is copied over the row above, then the saved values of
                    // that row are written back into the current row, which completes the swap.
                    for (int i = 0; i < mu.Cells.Count; i++)
                    {
                        if (i == 0)
                        {
                            dgvFile.Rows[rowindex - 1].Cells[i].Value = td.Cells[0].EditedFormattedValue;
                        }
                        else
                        {
                            dgvFile.Rows[rowindex - 1].Cells[i].Value = td.Cells[i].Value;
                        }
                    }
                    // Only six cells are restored, so this swap assumes the grid has exactly these
                    // six columns.
                    dgvFile.Rows[rowindex].Cells[0].Value = c0;
                    dgvFile.Rows[rowindex].Cells[1].Value = c1;
                    dgvFile.Rows[rowindex].Cells[2].Value = c2;
                    dgvFile.Rows[rowindex].Cells[3].Value = c3;
                    dgvFile.Rows[rowindex].Cells[4].Value = c4;
                    dgvFile.Rows[rowindex].Cells[5].Value = c5;
                   
                }
                
            }
            else if (dgvFile.Rows[rowindex].Cells[e.ColumnIndex].OwningColumn.Name == "ImageDown")  //如果是向下选项
            {
                int rindex = rowindex;
                // The last row cannot move down. Otherwise the swap mirrors the move-up branch,
                // but with the row below.
                if (rindex != dgvFile.Rows.Count - 1 && rindex >= 0)
                { 
                    //下移
                    DataGridViewRow td = dgvFile.Rows[rindex];  //当前行
                    DataGridViewRow md = dgvFile.Rows[rindex+1];  //移动行
                    string c0 = md.Cells[0].EditedFormattedValue.ToString();
                    string c1 = md.Cells[1].Value.ToString();
                    string c2 = md.Cells[2].Value.ToString();
                    string c3 = md.Cells[3].Value.ToString();
                    Bitmap c4 = (Bitmap)md.Cells[4].Value;
                    Bitmap c5 = (Bitmap)md.Cells[5].Value;
                    // Like the move-up swap, the current row is copied down and the saved next-row
                    // values are then written back into the current row.
                    for (int i = 0; i < td.Cells.Count; i++)
                    {
                        if (i == 0)
                        {
                            dgvFile.Rows[rindex + 1].Cells[i].Value = td.Cells[0].EditedFormattedValue;
                        }
                        else
                        {
                            dgvFile.Rows[rindex + 1].Cells[i].Value = td.Cells[i].Value;
                        }
                    }
                    dgvFile.Rows[rindex].Cells[0].Value = c0;
                    dgvFile.Rows[rindex].Cells[1].Value = c1;
                    dgvFile.Rows[rindex].Cells[2].Value = c2;
                    dgvFile.Rows[rindex].Cells[3].Value = c3;
                    dgvFile.Rows[rindex].Cells[4].Value = c4;
                    dgvFile.Rows[rindex].Cells[5].Value = c5;
                   
                }
               
            }
            // The arrow images travel with the swapped rows, so the edge rows must be repainted
            // after every click.
            EnableHandle();
           
        }

        /// <summary>
        /// 重置上下移动样式
        /// </summary>
        private void EnableHandle()
        {
            // Only rows 0, 1, last-1 and last are reset, which is enough because a swap in the
            // middle exchanges two normal arrows. This needs at least two rows. For example, after
            // row 1 moves up, the grey up arrow lands on row 1, and these lines put it back on row
            // 0.
            dgvFile.Rows[1].Cells[4].Value = UpImg;
            dgvFile.Rows[0].Cells[4].Value = UpGrayImg;
            // The last row gets the grey down arrow and the one above it gets the normal arrow,
            // undoing a swap that involved the last row.
            dgvFile.Rows[dgvFile.Rows.Count - 1].Cells[5].Value = DownGrayImg;
            dgvFile.Rows[dgvFile.Rows.Count - 2].Cells[5].Value = DownImg;
        }

        private void dgvFile_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowindex = e.RowIndex;  //行索引
            // Only clicks in the column named check1 change the selection and refresh the total
            // length.
            if (rowindex >= 0 && dgvFile.Rows[rowindex].Cells[e.ColumnIndex].OwningColumn.Name == "check1")
            {
                txtLength.Text = GetDataGridViewStrLength_Cells(dgvFile, rowindex).ToString();
            }
        }

        /// <summary>
        /// 获取选中的宽度
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        private int GetDataGridViewStrLength_Cells(DataGridView dgv, int rowindex)
        {
            int length = 0;
            int i = 0;
            // The check cell is flipped by writing the opposite of its edited value. The loop
            // below then sums the lengths from the edited values.
            string selected = dgv.Rows[rowindex].Cells[0].EditedFormattedValue.ToString();
            if (selected == "False")
            {
                dgv.Rows[rowindex].Cells[0].Value = "True";
            }
            else
            {
                dgv.Rows[rowindex].Cells[0].Value = "False";
            }


            // Sums the integer lengths of all checked rows; unparsable or empty lengths count as
            // zero. For example, checked rows with 10, 5 and "" give 15.
            foreach (DataGridViewRow item in dgv.Rows)
            {
                string str = item.Cells[0].EditedFormattedValue.ToString();
                if (str == "True")
                {
                    if (int.TryParse(item.Cells[2].Value.ToString(), out i))
                    {
                        length += i;
                    }
                }
            }

            return length;
        }

        /// <summary>
        /// 获取选中的宽度
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        private int GetDataGridViewStrLength(DataGridView dgv)
        {
           
            int length =0;
            int i = 0;
           
            // Same sum as above but without toggling any check cell, for use after an edit has
            // already been committed.
            foreach (DataGridViewRow item in dgv.Rows)
            {
                string str = item.Cells[0].EditedFormattedValue.ToString();
                if (str == "True")
                {
                    if (int.TryParse(item.Cells[2].Value.ToString(), out i))
                    {
                        length += i;
                    }
                }
            }

            return length;
        }

        

        private void dgvFile_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Recomputes the total after any cell edit, so a changed length of a checked row shows
            // immediately.
            txtLength.Text = GetDataGridViewStrLength(dgvFile).ToString();
        }

        private void rbCoding_CheckedChanged(object sender, EventArgs e)
        {
            // The event fires both when the button becomes checked and when it becomes unchecked,
            // and this handler applies coding mode to dgvCallType in both cases.
            DealDataGridView(false, true, "话务类型");
        }

        private void rbChin_CheckedChanged(object sender, EventArgs e)
        {
            DealDataGridView(true, false, "话务类型");
        }

        /// <summary>
        /// 源于转译的数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetData(string strtype)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("systemname");  
            dt.Columns.Add("chinese");
            dt.Columns.Add("coding");

            string[] valuelist = new string[] { };
            string[] codinglist = new string[] {};

            // Any type other than these two leaves both arrays empty and returns a table with
            // columns but no rows.
            if (strtype == "通话方向")
            {
                // Setting Checked raises the radio buttons' CheckedChanged handlers when the state
                // changes, so building the table also puts the matching grid into coding mode.
                rbCodingD.Checked = true;
                rbChinD.Checked = false;

                valuelist = new string[] { "来电", "去电", "内线" };
                codinglist = new string[] { "IN", "OUT", "INNER" };
            }
            else if (strtype == "话务类型")
            {
                rbCoding.Checked = true;
                rbChin.Checked = false;

                valuelist = new string[] {"市话","国内长途", "港澳台长途", "国际长途", "IP长途", "本地声讯台",
                "本地拨号上网","本地400/800", "其它","内线"};
                codinglist = new string[] { "00", "01", "02","03", "04", "05","06","07","08","09"};
            }
          
            // valuelist and codinglist are parallel arrays: the index i pairs each value with its
            // code, so both arrays must have the same length. For example, "去电" gets "OUT" and
            // "国际长途" gets "03".
            int i = 0;
            foreach (var item in valuelist)
            {
                DataRow dr = dt.NewRow();
                dr["systemname"] = item;
                dr["chinese"] = item;
                // systemname and chinese both start as the same value; the chinese column is the
                // one the user may later edit.
                dr["coding"] = codinglist[i];

                i++;
                dt.Rows.Add(dr);
            }

            return dt;
        }

        private void DealDataGridView(bool isChin, bool isCoding, string strType)
        {
            // isChin wins if both flags are true, and nothing changes if both are false. Chinese
            // mode locks and greys the code column (2) and unlocks the chinese column (1); coding
            // mode does the reverse.
            if (isChin)
            {
                if (strType == "通话方向")
                {
                    foreach (DataGridViewRow item in dgvDirection.Rows)
                    {
                        item.Cells[2].ReadOnly = true;
                        item.Cells[1].ReadOnly = false;

                        item.Cells[2].Style.BackColor = Color.LightGray;
                        item.Cells[1].Style.BackColor = Color.White;

                    }
                }
                else
                {
                    // Any strType other than "通话方向" is applied to dgvCallType.
                    foreach (DataGridViewRow item in dgvCallType.Rows)
                    {
                        item.Cells[2].ReadOnly = true;
                        item.Cells[1].ReadOnly = false;

                        item.Cells[2].Style.BackColor = Color.LightGray;
                        item.Cells[1].Style.BackColor = Color.White;
                    }
                }
            }
            else if (isCoding)
            {
                if (strType == "通话方向")
                {
                    foreach (DataGridViewRow item in dgvDirection.Rows)
                    {
                        item.Cells[1].ReadOnly = true;
                        item.Cells[2].ReadOnly = false;
                        item.Cells[1].Style.BackColor = Color.LightGray;
                        item.Cells[2].Style.BackColor = Color.White;
                    }
                }
                else
                {
                    foreach (DataGridViewRow item in dgvCallType.Rows)
                    {
                        item.Cells[1].ReadOnly = true;
                        item.Cells[2].ReadOnly = false;
                        item.Cells[1].Style.BackColor = Color.LightGray;
                        item.Cells[2].Style.BackColor = Color.White;
                    }
                }

            }
        }

        private void rbCodingD_CheckedChanged(object sender, EventArgs e)
        {
            DealDataGridView(false, true, "通话方向");
        }

        private void rbChinD_CheckedChanged(object sender, EventArgs e)
        {
            DealDataGridView(true, false, "通话方向");
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck of radioButton1 and always enables the three group
            // boxes and cbISINTERNAL.
            groupBox1.Enabled = true;
            groupBox2.Enabled = true;
            groupBox3.Enabled = true;
            cbISINTERNAL.Enabled = true;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck of radioButton2 and always disables the same controls
            // that radioButton1's handler enables.
            groupBox1.Enabled = false;
            groupBox2.Enabled = false;
            groupBox3.Enabled = false;
            cbISINTERNAL.Enabled = false;
        }

    }
}
