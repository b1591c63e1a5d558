/*
 * These handlers cover the operator and charge-scheme editing form: deleting selected favorable
 * periods, charge schemes and operators, searching schemes, drawing status images in grids, and
 * opening the related PBX and department forms. They work on the in-memory lists Operators,
 * OperatorFavorables, Chargeschemes and DeleteOperator, which are shared with the rest of the
 * partial class. After each change, the affected grid is rebound to a fresh filtered copy of its
 * list. The tree node text "AreaCode-AreaName-OperatorName" is the key that links the selected
 * tree node back to an entry in Operators. SetOperators writes the edit boxes back into that
 * entry.
 */
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.DataModel;
using Newtonsoft.Json;
using PBXCommon;
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BillCommon.ChargeManage
{
    public partial class FormCommunicationCompany : Form
    {
        #region 公共方法

        /// <summary>
        /// Copies the rate and duration text boxes and the two check boxes into the Operator
        /// matching the selected tree node, then attaches the form's current favorable and
        /// charge-scheme lists to it.
        /// </summary>
        private void SetOperators()
        {
            // With no node selected there is no operator to update, so nothing is written.
            if (tvCompany.SelectedNode == null) return;
            string strName = tvCompany.SelectedNode.Text;
            // Text without a '-' leaves both keys empty, which normally matches no operator and
            // skips the update.
            string AreaCode = "";
            string OperatorName = "";
            if (strName.Contains("-"))
            {
                string[] colls = strName.Split('-');
                AreaCode = colls[0];
                // The last part is taken as the operator name, so an area name that itself
                // contains '-' still matches.
                OperatorName = colls[colls.Length - 1];

            }
            Operator op = Operators.Find(o => o.AreaCode == AreaCode && o.OperatorName == OperatorName);
            // The writes below run only when the operator is found in Operators; otherwise the
            // text box values are dropped.
            int index = Operators.IndexOf(op);
            if (index != -1)
            {
                int iValue = 0;
                decimal dValue = 0.0m;
                // A text box that fails to parse keeps the operator's previous value. For example,
                // "30" sets 30, while "" or "abc" leaves the old number. The decimal parses follow
                // the current culture's number format.
                if (int.TryParse(txtCallOutStartDuration.Text, out iValue)) Operators[index].CallOutStartDuration = iValue;
                if (decimal.TryParse(txtCallOutStartRate.Text, out dValue)) Operators[index].CallOutStartRate = dValue;
                if (int.TryParse(txtCallOutAfterDuration.Text, out iValue)) Operators[index].CallOutAfterDuration = iValue;
                if (decimal.TryParse(txtCallOutAfterRate.Text, out dValue)) Operators[index].CallOutAfterRate = dValue;
                if (int.TryParse(txtCallInStartDuration.Text, out iValue)) Operators[index].CallInStartDuration = iValue;
                if (decimal.TryParse(txtCallInStartRate.Text, out dValue)) Operators[index].CallInStartRate = dValue;
                if (int.TryParse(txtCallInAfterDuration.Text, out iValue)) Operators[index].CallInAfterDuration = iValue;
                if (decimal.TryParse(txtCallInAfterRate.Text, out dValue)) Operators[index].CallInAfterRate = dValue;
                // Check boxes always overwrite the flag, stored as 1 when ticked and 0 when not.
                Operators[index].IsFixPhoneCallIn = chkTel.Checked ? 1 : 0;

                if (int.TryParse(txtMobileCallOutStartDuration.Text, out iValue)) Operators[index].MobileCallOutStartDuration = iValue;
                if (decimal.TryParse(txtMobileCallOutStartRate.Text, out dValue)) Operators[index].MobileCallOutStartRate = dValue;
                if (int.TryParse(txtMobileCallOutAfterDuration.Text, out iValue)) Operators[index].MobileCallOutAfterDuration = iValue;
                if (decimal.TryParse(txtMobileCallOutAfterRate.Text, out dValue)) Operators[index].MobileCallOutAfterRate = dValue;
                if (int.TryParse(txtMobileCallInStartDuration.Text, out iValue)) Operators[index].MobileCallInStartDuration = iValue;
                if (decimal.TryParse(txtMobileCallInStartRate.Text, out dValue)) Operators[index].MobileCallInStartRate = dValue;
                if (int.TryParse(txtMobileCallInAfterDuration.Text, out iValue)) Operators[index].MobileCallInAfterDuration = iValue;
                if (decimal.TryParse(txtMobileCallInAfterRate.Text, out dValue)) Operators[index].MobileCallInAfterRate = dValue;
                Operators[index].IsMobileCallIn = chkMobile.Checked ? 1 : 0;

                // The operator takes the lists currently held by the form, so the favorables and
                // schemes edited on screen become the selected operator's.
                Operators[index].OperatorFavorables = OperatorFavorables;
                Operators[index].ChargeSchemes = Chargeschemes;
            }
        }

        #region 优惠时段
        /// <summary>
        /// 删除日期优惠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteDate_Click(object sender, EventArgs e)
        {
            // The third argument is the FavorableType used to refill the grid: 0 date, 1 week, 2
            // holiday.
            DeleteFavorable(dgvDateFavorable, "Date", 0);
        }

        /// <summary>
        /// 删除星期优惠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteWeek_Click(object sender, EventArgs e)
        {
            DeleteFavorable(dgvWeekFavorable, "Week", 1);
        }

        /// <summary>
        /// 删除假日优惠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteHoliday_Click(object sender, EventArgs e)
        {
            DeleteFavorable(dgvHolidayFavorable, "Holiday", 2);
        }

        /// <summary>
        /// 批量删除优惠
        /// </summary>
        /// <param name="dgv">DataGridView</param>
        /// <param name="strType">类型</param>
        /// <param name="index">优惠时段</param>
        private void DeleteFavorable(DataGridView dgv, string strType, int index)
        {
            // Collects the IDs of every ticked row into a comma-terminated string, removes the
            // matching entries from OperatorFavorables, then rebinds the grid to the remaining
            // entries of this favorable type.
            StringBuilder sbRoomIdx = new StringBuilder();
            foreach (DataGridViewRow dr in dgv.Rows)
            {
                // EditedFormattedValue also sees a check box the user has just ticked but not yet
                // committed, so the row in edit still counts. Its text is "True" when ticked.
                string flag = dr.Cells[0].EditedFormattedValue.ToString(); ;
                if (flag == "True")
                {
                    // The ID is read from the column named "OperatorID_" plus the type suffix,
                    // e.g. "OperatorID_Week" for the week grid.
                    sbRoomIdx.AppendFormat("{0},", dr.Cells["OperatorID_" + strType].Value.ToString());
                }
            }
            // Every ID is followed by a comma, so the split ends with an empty element. For
            // example, "5,9," gives "5", "9", "". The length check below skips that empty element.
            string[] strCol = sbRoomIdx.ToString().Split(',');
            foreach (string str in strCol)
            {
                if (str.Trim().Length > 0)
                {
                    // The first entry whose OperatorID equals the row's value is removed; each
                    // ticked row removes one entry.
                    Operatorfavorable Operatorfavorable = OperatorFavorables.Find(o => o.OperatorID == Convert.ToInt32(str));
                    int iIndex = OperatorFavorables.IndexOf(Operatorfavorable);
                    OperatorFavorables.RemoveAt(iIndex);
                }
            }
            // FindAll returns a new list, so assigning it makes the grid rebind and show only the
            // survivors of this type.
            dgv.DataSource = OperatorFavorables.FindAll(o => o.FavorableType == index);
        }

        #endregion

        #region 计费方案

        #region Button按钮事件

        /// <summary>
        /// 删除内线主叫
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteINTERNAL_Click(object sender, EventArgs e)
        {
            // The third argument is the TelephoneTrafficType of the grid: 0 internal, 1 call-in
            // transfer, 2 international, 3 IP, 4 service set, 5 data set, 6 local other. 7 and 8
            // are used further down.
            DeleteChargeScheme(dgvINTERNAL, "INTERNAL", 0);
        }

        /// <summary>
        /// 删除呼入局转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteGAT_Click(object sender, EventArgs e)
        {
            DeleteChargeScheme(dgvGAT, "GAT", 1);
        }

        /// <summary>
        /// 删除国际长途
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteINTERNATIONAL_Click(object sender, EventArgs e)
        {
            DeleteChargeScheme(dgvINTERNATIONAL, "INTERNATIONAL", 2);
        }

        /// <summary>
        /// 删除IP计费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteIP_Click(object sender, EventArgs e)
        {
            DeleteChargeScheme(dgvIP, "IP", 3);
        }

        /// <summary>
        /// 删除服务集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteSIGNAL_Click(object sender, EventArgs e)
        {
            DeleteChargeScheme(dgvSIGNAL, "SIGNAL", 4);
        }

        /// <summary>
        /// 删除数据集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteDIAL_Click(object sender, EventArgs e)
        {
            DeleteChargeScheme(dgvDIAL, "DIAL", 5);
        }

        /// <summary>
        /// 删除本地其它
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteLOCALOTHER_Click(object sender, EventArgs e)
        {
            DeleteChargeScheme(dgvLOCALOTHER, "LOCALOTHER", 6);
        }


        /// <summary>
        /// Works the same way as DeleteFavorable, but for charge schemes. The IDs of ticked rows
        /// come from the "ChargeSchemeID_" plus suffix column, each matching scheme is removed from
        /// Chargeschemes, and the grid is refilled with the schemes of the given traffic type.
        /// </summary>
        private void DeleteChargeScheme(DataGridView dgv, string strType, int index)
        {
            StringBuilder sbRoomIdx = new StringBuilder();
            foreach (DataGridViewRow dr in dgv.Rows)
            {
                // Column 0 is the tick column; the uncommitted edited value is read so a
                // just-ticked box counts.
                string flag = dr.Cells[0].EditedFormattedValue.ToString(); ;
                if (flag == "True")
                {
                    sbRoomIdx.AppendFormat("{0},", dr.Cells["ChargeSchemeID_" + strType].Value.ToString());
                }
            }
            // The trailing comma leaves an empty last element, which the length check below skips.
            string[] strCol = sbRoomIdx.ToString().Split(',');
            foreach (string str in strCol)
            {
                if (str.Trim().Length > 0)
                {
                    // The first scheme with that ChargeSchemeID is removed, one per ticked row.
                    Chargescheme Chargescheme = Chargeschemes.Find(c => c.ChargeSchemeID == Convert.ToInt32(str));
                    int iIndex = Chargeschemes.IndexOf(Chargescheme);
                    Chargeschemes.RemoveAt(iIndex);
                }
            }
            // A fresh filtered list forces the grid to rebind to the remaining schemes of this
            // traffic type.
            dgv.DataSource = Chargeschemes.FindAll(c => c.TelephoneTrafficType == index);
        }

        #endregion

        #endregion

        #region 右键

        /// <summary>
        /// 删除运营商
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Nothing is removed unless the user answers Yes.
            if (MessageClass.Confrim("是否确认删除", "提示", MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // The selected node comes from tvCompany_MouseClick, which selects the node under
                // the cursor before this menu item can be clicked.
                string strName = tvCompany.SelectedNode.Text;
                string AreaCode = "";
                string OperatorName = "";
                if (strName.Contains("-"))
                {
                    string[] colls = strName.Split('-');
                    AreaCode = colls[0];
                    // Parses the "AreaCode-AreaName-OperatorName" text, taking the last part as the
                    // operator name so an area name with '-' still matches. The selected
                    // node is set by the right-click handler before this menu opens.
                    OperatorName = colls[colls.Length - 1];
                }
                Operator op = Operators.Find(o => o.AreaCode == AreaCode && o.OperatorName == OperatorName);
                // Asks the trunk table for rows with this OperatorID. For example, operator 12
                // builds the filter "OperatorID='12'". Any bound trunk blocks the delete and
                // leaves all lists untouched.
                if (trunkManager.GetModelList(string.Format("OperatorID='{0}'", op.OperatorID)).Count > 0)
                {
                    MessageClass.ShowErrorMessages("已绑定中继信息不能删除");
                    return;
                }
                // The operator is recorded in DeleteOperator before it leaves Operators, so the
                // removal is kept in a list the rest of the form can act on.
                DeleteOperator.Add(op);
                int index = Operators.IndexOf(op);
                Operators.RemoveAt(index);

                // The tree is rebuilt from the remaining operators in the same
                // "AreaCode-AreaName-OperatorName" form that the parsing above expects. This also
                // clears the current selection.
                tvCompany.Nodes.Clear();
                foreach (Operator o in Operators)
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = string.Format("{0}-{1}-{2}", o.AreaCode, o.AreaName, o.OperatorName);
                    tvCompany.Nodes.Add(tn);
                }

            }
        }

        #endregion

        #region txt事件

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryINTERNAL_Click(object sender, EventArgs e)
        {
            // Each query button passes its grid, its traffic type and the text of its own search
            // box.
            query(dgvINTERNAL, 0, txtQueryINTERNAL.GetTxtValue());
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryGAT_Click(object sender, EventArgs e)
        {
            query(dgvGAT, 1, txtQueryGAT.GetTxtValue());
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryINTERNATIONAL_Click(object sender, EventArgs e)
        {
            query(dgvINTERNATIONAL, 2, txtQueryINTERNATIONAL.GetTxtValue());
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryIP_Click(object sender, EventArgs e)
        {
            query(dgvIP, 3, txtQueryIP.GetTxtValue());
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuerySIGNAL_Click(object sender, EventArgs e)
        {
            query(dgvSIGNAL, 4, txtQuerySIGNAL.GetTxtValue());
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryDIAL_Click(object sender, EventArgs e)
        {
            query(dgvDIAL, 5, txtQueryDIAL.GetTxtValue());
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryLOCALOTHER_Click(object sender, EventArgs e)
        {
            query(dgvLOCALOTHER, 6, txtQueryLOCALOTHER.GetTxtValue());
        }

        /// <summary>
        /// Filters Chargeschemes to one traffic type by a substring search over that type's visible
        /// fields and binds the result to the grid. The placeholder prompt text shows the whole
        /// type instead.
        /// </summary>
        private void query(DataGridView dgv, int TelephoneTrafficType, string strQuery)
        {
            // The search box holds its prompt text while empty, so that text means "no filter" and
            // jumps to the else branch.
            if (strQuery != "请输入查询条件")
            {
                // A blank or whitespace-only query, or a null list, leaves the grid's current
                // contents unchanged.
                if (Chargeschemes != null && strQuery.Trim().Length > 0)
                {
                    // Types 0 to 2 are searched on Area and CallDirection plus the shared rate and
                    // duration fields.
                    if (TelephoneTrafficType <= 2)
                    {
                        dgv.DataSource = Chargeschemes.FindAll(delegate (Chargescheme c)
                        {
                            // Numbers are compared through ToString, so a query of "5" matches
                            // StartDuration 15 as well as a rate of 0.5. String Contains is
                            // case-sensitive. The type check keeps matches from other tabs out of
                            // this grid.
                            return
                             (c.AfterInterval.ToString().Contains(strQuery) ||
                            c.AfterRate.ToString().Contains(strQuery) ||
                            c.Area.Contains(strQuery) ||
                            c.CallDirection.Contains(strQuery) ||
                            c.Remark.Contains(strQuery) ||
                            c.StartDuration.ToString().Contains(strQuery) ||
                            c.StartInterval.ToString().Contains(strQuery) ||
                            c.StartRate.ToString().Contains(strQuery)) && c.TelephoneTrafficType == TelephoneTrafficType;
                        }
                        );
                    }
                    else if (TelephoneTrafficType == 3)
                    {
                        // Type 3 searches HeadCode as well as Area.
                        dgv.DataSource = Chargeschemes.FindAll(delegate (Chargescheme c)
                        {
                            return
                             (c.AfterInterval.ToString().Contains(strQuery) ||
                            c.AfterRate.ToString().Contains(strQuery) ||
                            c.Area.Contains(strQuery) ||
                            c.HeadCode.Contains(strQuery) ||
                            c.Remark.Contains(strQuery) ||
                            c.StartDuration.ToString().Contains(strQuery) ||
                            c.StartInterval.ToString().Contains(strQuery) ||
                            c.StartRate.ToString().Contains(strQuery)) && c.TelephoneTrafficType == TelephoneTrafficType;
                        }
                      );
                    }
                    else if (TelephoneTrafficType == 7)
                    {
                        // Type 7, the local call-in tab, searches TargetNum instead of an area or
                        // head code.
                        dgv.DataSource = Chargeschemes.FindAll(delegate (Chargescheme c)
                        {
                            return
                             (c.AfterInterval.ToString().Contains(strQuery) ||
                            c.AfterRate.ToString().Contains(strQuery) ||
                            c.TargetNum.Contains(strQuery) ||
                            c.Remark.Contains(strQuery) ||
                            c.StartDuration.ToString().Contains(strQuery) ||
                            c.StartInterval.ToString().Contains(strQuery) ||
                            c.StartRate.ToString().Contains(strQuery)) && c.TelephoneTrafficType == TelephoneTrafficType;
                        }
                      );
                    }
                    else
                    {
                        // The remaining types, 4, 5, 6 and 8, search HeadCode with the shared
                        // fields.
                        dgv.DataSource = Chargeschemes.FindAll(delegate (Chargescheme c)
                        {
                            return
                             (c.AfterInterval.ToString().Contains(strQuery) ||
                            c.AfterRate.ToString().Contains(strQuery) ||
                            c.HeadCode.Contains(strQuery) ||
                            c.Remark.Contains(strQuery) ||
                            c.StartDuration.ToString().Contains(strQuery) ||
                            c.StartInterval.ToString().Contains(strQuery) ||
                            c.StartRate.ToString().Contains(strQuery)) && c.TelephoneTrafficType == TelephoneTrafficType;
                        }
                      );
                    }
                }
            }
            else
            {
                // Columns are laid out by the designer, so auto-generation is turned off before
                // rebinding the full list for this type.
                dgv.AutoGenerateColumns = false;
                dgv.DataSource = Chargeschemes.FindAll(c => c.TelephoneTrafficType == TelephoneTrafficType);
            }
        }




        #endregion

        #region dgv画表格



        /// <summary>
        /// For the display column, reads the hidden IsAddLocalCharge_INTERNAL value of the same
        /// row. When it is "1", the cell shows the image held by IsAddLocalChargeINTERNAL_YES.
        /// </summary>
        private void dgvINTERNAL_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvINTERNAL.Columns[e.ColumnIndex].Name.Equals("IsAddLocalChargeINTERNAL"))
            {
                string jsStatus = dgvINTERNAL.Rows[e.RowIndex].Cells["IsAddLocalCharge_INTERNAL"].Value.ToString();
                // Any value other than "1" leaves the cell's formatted value unchanged.
                if (jsStatus.Equals("1"))
                {
                    Image jsStatusImg = IsAddLocalChargeINTERNAL_YES.Image;
                    e.Value = jsStatusImg;
                }
            }
        }

        private void ImageFormat(DataGridView dgv, DataGridViewCellFormattingEventArgs e)
        {

        }

        /// <summary>
        /// 呼入局转加收市话费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGAT_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same swap as the internal grid, using the GAT column and its YES image.
            if (dgvGAT.Columns[e.ColumnIndex].Name.Equals("IsAddLocalChargeGAT"))
            {
                string jsStatus = dgvGAT.Rows[e.RowIndex].Cells["IsAddLocalCharge_GAT"].Value.ToString();
                if (jsStatus.Equals("1"))
                {
                    Image jsStatusImg = IsAddLocalChargeGAT_YES.Image;
                    e.Value = jsStatusImg;
                }
            }
        }

        /// <summary>
        /// 国际长途
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvINTERNATIONAL_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same swap for the international grid.
            if (dgvINTERNATIONAL.Columns[e.ColumnIndex].Name.Equals("IsAddLocalChargeINTERNATIONAL"))
            {
                string jsStatus = dgvINTERNATIONAL.Rows[e.RowIndex].Cells["IsAddLocalCharge_INTERNATIONAL"].Value.ToString();
                if (jsStatus.Equals("1"))
                {
                    Image jsStatusImg = IsAddLocalChargeINTERNATIONAL_YES.Image;
                    e.Value = jsStatusImg;
                }
            }
        }


        /// <summary>
        /// IP计费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvIP_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same swap for the IP grid.
            if (dgvIP.Columns[e.ColumnIndex].Name.Equals("IsAddLocalChargeIP"))
            {
                string jsStatus = dgvIP.Rows[e.RowIndex].Cells["IsAddLocalCharge_IP"].Value.ToString();
                if (jsStatus.Equals("1"))
                {
                    Image jsStatusImg = IsAddLocalChargeIP_YES.Image;
                    e.Value = jsStatusImg;
                }
            }
        }

        /// <summary>
        /// 服务集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSIGNAL_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same swap for the service-set grid.
            if (dgvSIGNAL.Columns[e.ColumnIndex].Name.Equals("IsAddLocalChargeSIGNAL"))
            {
                string jsStatus = dgvSIGNAL.Rows[e.RowIndex].Cells["IsAddLocalCharge_SIGNAL"].Value.ToString();
                if (jsStatus.Equals("1"))
                {
                    Image jsStatusImg = IsAddLocalChargeSIGNAL_YES.Image;
                    e.Value = jsStatusImg;
                }
            }
        }

        /// <summary>
        /// 数据集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvDIAL_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same swap for the data-set grid.
            if (dgvDIAL.Columns[e.ColumnIndex].Name.Equals("IsAddLocalChargeDIAL"))
            {
                string jsStatus = dgvDIAL.Rows[e.RowIndex].Cells["IsAddLocalCharge_DIAL"].Value.ToString();
                if (jsStatus.Equals("1"))
                {
                    Image jsStatusImg = IsAddLocalChargeDIAL_YES.Image;
                    e.Value = jsStatusImg;
                }
            }
        }

        /// <summary>
        /// 本地其它
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLOCALOTHER_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same swap for the local-other grid.
            if (dgvLOCALOTHER.Columns[e.ColumnIndex].Name.Equals("IsAddLocalChargeLOCALOTHER"))
            {
                string jsStatus = dgvLOCALOTHER.Rows[e.RowIndex].Cells["IsAddLocalCharge_LOCALOTHER"].Value.ToString();
                if (jsStatus.Equals("1"))
                {
                    Image jsStatusImg = IsAddLocalChargeLOCALOTHER_YES.Image;
                    e.Value = jsStatusImg;
                }
            }
        }

        private void btnAddLOCALCALLIN_Click(object sender, EventArgs e)
        {
            // Opens the local call-in add dialog with traffic type 7. The handler is subscribed
            // before ShowDialog because ShowDialog blocks until the dialog closes, and a scheme
            // raised during it would otherwise be missed.
            FormAddCALLINChargeScheme newFormAddChargeScheme = new FormAddCALLINChargeScheme(7);
            newFormAddChargeScheme.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            newFormAddChargeScheme.ShowDialog();
        }

        private void btnDeleteLOCALCALLIN_Click(object sender, EventArgs e)
        {

            // Type 7 makes the grid refill with local call-in schemes only.
            DeleteChargeScheme(dgvLOCALCALLIN, "LOCALCALLIN", 7);
        }

        private void dgvLOCALCALLIN_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the tick column and row -1 is the header, so neither opens the editor.
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
            {
                return;
            }
            else
            {
                // The scheme for the clicked row is passed to the dialog, which opens in edit mode
                // for type 7. The result returns through the same event handler used for adding.
                Chargescheme item = GetChargescheme(dgvLOCALCALLIN, "LOCALCALLIN");
                FormAddCALLINChargeScheme newFormAddChargeScheme = new FormAddCALLINChargeScheme(7, item);
                newFormAddChargeScheme.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
                newFormAddChargeScheme.ShowDialog();
            }
        }

        private void dgvLOCALCALLIN_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvLOCALCALLIN.Columns[e.ColumnIndex].Name.Equals("IsAddLocalChargeLOCALCALLIN"))
            {
                // Same image swap as the other grids, for the local call-in column.
                string jsStatus = dgvLOCALCALLIN.Rows[e.RowIndex].Cells["IsAddLocalCharge_LOCALCALLIN"].Value.ToString();
                if (jsStatus.Equals("1"))
                {
                    Image jsStatusImg = IsAddLocalChargeLOCALCALLIN_YES.Image;
                    e.Value = jsStatusImg;
                }
            }
        }


        private void tsmiUP_Click(object sender, EventArgs e)
        {
            // This form is hidden, not closed, while the PBX form runs modally.
            this.Hide();
            // FormPBX receives UsingPbxAll only when the usingpbx table has at least one row;
            // otherwise it gets null.
            if (new UsingpbxManager().GetModelList("").Count > 0)
            {
                FormPBX form = new FormPBX(UsingPbxAll, true);
                form.ShowDialog();
            }
            else
            {
                FormPBX form = new FormPBX(null, true);
                form.ShowDialog();
            }


        }

        private void tsmiDown_Click(object sender, EventArgs e)
        {
            this.Hide();
            // This form is hidden while the department form runs modally with UsingPbxAll.
            FormDepartment form = new FormDepartment(UsingPbxAll);
            form.ShowDialog();
        }

        private void tvCompany_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click over a node opens the menu; clicks on empty tree space do
            // nothing.
            if (e.Button == MouseButtons.Right)
            {
                TreeNode trNode = tvCompany.GetNodeAt(e.X, e.Y);
                if (trNode != null)
                {
                    contextMenuStrip1.Show(tvCompany, e.X, e.Y);
                    // ContextMenuStrip.Show returns at once, so the node is selected before any
                    // menu item can be clicked. The delete handler reads SelectedNode and depends
                    // on this.
                    tvCompany.SelectedNode = trNode;
                }
            }

        }

        private void btnQueryLOCALCALLIN_Click(object sender, EventArgs e)
        {
            // Type 7 routes the search to the TargetNum branch of query.
            query(dgvLOCALCALLIN, 7, txtQueryLOCALCALLIN.GetTxtValue());
        }

        private void btnAddINTERIORWIRING_Click(object sender, EventArgs e)
        {
            // Opens the interior-wiring add dialog with traffic type 8, subscribing before the
            // modal ShowDialog.
            FormAddINTERIORChargeScheme newFormAddChargeScheme = new FormAddINTERIORChargeScheme(8);
            newFormAddChargeScheme.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            newFormAddChargeScheme.ShowDialog();
        }

        private void btnDeleteINTERIORWIRING_Click(object sender, EventArgs e)
        {
            // Type 8 refills the grid with interior-wiring schemes only.
            DeleteChargeScheme(dgvINTERIORWIRING, "INTERIORWIRING", 8);

        }

        private void dgvINTERIORWIRING_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Reads the row's Remark, which can pack several values separated by '&'. Each display
            // column shows one segment. For "note&A1&Name&3", Remark shows "note", Area "A1",
            // AreaName "Name" and TelephoneTrafficType "3".
            string remark = dgvINTERIORWIRING.Rows[e.RowIndex].Cells["Remark_INTERIORWIRING"].Value.ToString();
            if (dgvINTERIORWIRING.Columns[e.ColumnIndex].Name.Equals("Remark_INTERIORWIRING"))
            {
                if (remark.Contains("&"))
                {
                    // Only the text before the first '&' is shown as the remark.
                    e.Value = remark.Substring(0, remark.IndexOf('&'));
                }
            }

            if (dgvINTERIORWIRING.Columns[e.ColumnIndex].Name.Equals("Area"))
            {
                if (remark.Contains("&"))
                {
                    string[] MValue = remark.Split('&');
                    // Segment 1 is shown only when it exists, so a remark like "note&" with
                    // nothing after it still gives an empty second segment and is shown.
                    if (MValue.Length >= 2)
                    {
                        e.Value = MValue[1];

                    }
                }
            }
            if (dgvINTERIORWIRING.Columns[e.ColumnIndex].Name.Equals("AreaName"))
            {
                if (remark.Contains("&"))
                {
                    string[] MValue = remark.Split('&');
                    // At least three segments are needed before segment 2 is shown as the area
                    // name.
                    if (MValue.Length >= 3)
                    {
                        e.Value = MValue[2];

                    }
                }
            }
            if (dgvINTERIORWIRING.Columns[e.ColumnIndex].Name.Equals("TelephoneTrafficType"))
            {
                if (remark.Contains("&"))
                {
                    string[] MValue = remark.Split('&');
                    // At least four segments are needed before segment 3 replaces the traffic-type
                    // cell.
                    if (MValue.Length >= 4)
                    {
                        e.Value = MValue[3];

                    }
                }
            }
        }

        private void dgvINTERIORWIRING_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The tick column and header row are ignored, as in the local call-in grid.
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
            {
                return;
            }
            else
            {
                // The clicked row's scheme opens in the type 8 dialog for editing, with results
                // returned through form_getChargeSchemeEvent.
                Chargescheme item = GetChargescheme(dgvINTERIORWIRING, "INTERIORWIRING");
                FormAddINTERIORChargeScheme newFormAddChargeScheme = new FormAddINTERIORChargeScheme(8, item);
                newFormAddChargeScheme.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
                newFormAddChargeScheme.ShowDialog();
            }
        }

        private void btnQueryINTERIORWIRING_Click(object sender, EventArgs e)
        {
            // Type 8 falls into the final branch of query, searching HeadCode with the shared
            // fields.
            query(dgvINTERIORWIRING, 8, txtQueryINTERIORWIRING.GetTxtValue());
        }
        #endregion

        #endregion

    }

}
