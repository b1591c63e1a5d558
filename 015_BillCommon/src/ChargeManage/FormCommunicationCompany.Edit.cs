/*
 * Runs the editing side of a carrier-maintenance form. Selecting a carrier in tvCompany loads its
 * rates into text boxes, its discounts into three grids and its charge schemes into nine grids.
 * Double-clicking a row or pressing an add button opens a modal child dialog, and that dialog's
 * event hands the edited object back to a callback here. Before each dialog opens, an index field
 * (FavorableIndex, ChargeSchemeIndex or _operatorIndex) records which list element the callback
 * should replace. OperatorFavorables and Chargeschemes are the selected carrier's own lists, so
 * edits made through them change the entries in Operators, and tsbSave_Click later writes the
 * whole Operators list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;

namespace BillCommon.ChargeManage
{
    public partial class FormCommunicationCompany : Form
    {
        #region "时段优惠"

        /// <summary>
        /// Opens the date discount dialog for the double-clicked row. A click in column 0 or on the
        /// header row (RowIndex -1) does nothing. The row is rebuilt from cells with the "Date"
        /// suffix and typed 0. FavorableIndex is set to the entity's position in OperatorFavorables
        /// for the callback to use.
        /// </summary>
        private void dgvDateFavorable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;

            Operatorfavorable operatorfavorable = GetOperatorfavorable(dgvDateFavorable, "Date");
            operatorfavorable.FavorableType = 0;
            if (operatorfavorable != null)
            {
                int i = 0;
                // The scan has no break, so when several entries share the ID the last one's
                // position wins. When none matches, FavorableIndex keeps the value it had before
                // this click.
                foreach (var item in OperatorFavorables)
                {
                    if (item.OperatorFavorableID == operatorfavorable.OperatorFavorableID)
                    {
                        FavorableIndex = i;
                    }
                    i++;
                }
            }
            // ShowDialog blocks until the dialog closes, so the handler is attached first; an
            // event raised while the dialog is open then reaches form_getFavorableEvent.
            FormAddDateFavorable_City child = new FormAddDateFavorable_City(operatorfavorable);
            child.getFavorableEvent += new Action<Operatorfavorable>(form_getFavorableEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Same flow as the date grid, but for the week grid: cells with the "Week" suffix,
        /// FavorableType 1 and the weekend dialog.
        /// </summary>
        private void dgvWeekFavorable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;

            Operatorfavorable operatorfavorable = GetOperatorfavorable(dgvWeekFavorable, "Week");
            operatorfavorable.FavorableType = 1;
            if (operatorfavorable != null)
            {
                int i = 0;
                foreach (var item in OperatorFavorables)
                {
                    if (item.OperatorFavorableID == operatorfavorable.OperatorFavorableID)
                    {
                        FavorableIndex = i;
                    }
                    i++;
                }
            }
            FormAddWeekendFavorable_City child = new FormAddWeekendFavorable_City(operatorfavorable);
            child.getFavorableEvent += new Action<Operatorfavorable>(form_getFavorableEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Same flow for holiday discounts: cells with the "Holiday" suffix and type 2. This grid
        /// also keeps time-of-day columns, which are folded into the start and end values before
        /// the dialog opens.
        /// </summary>
        private void dgvHolidayFavorable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;

            Operatorfavorable operatorfavorable = GetOperatorfavorable(dgvHolidayFavorable, "Holiday");
            operatorfavorable.FavorableType = 2;
            // When both the date and the time cell are non-blank, they are joined as "date time"
            // and parsed. The result overrides the date-only StartDate that GetOperatorfavorable
            // read. If either cell is blank, that earlier value stays. Convert.ToDateTime throws
            // FormatException when the joined text is not a date.
            if (dgvHolidayFavorable.CurrentRow.Cells["StartDate_Holiday"].Value.ToString().Trim().Length > 0 && dgvHolidayFavorable.CurrentRow.Cells["StartTime_Holiday"].Value.ToString().Trim().Length > 0)
            {
                operatorfavorable.StartDate = Convert.ToDateTime(string.Format("{0} {1}", dgvHolidayFavorable.CurrentRow.Cells["StartDate_Holiday"].Value, dgvHolidayFavorable.CurrentRow.Cells["StartTime_Holiday"].Value));
            }
            // The end value is handled the same way from EndDate_Holiday and EndTime_Holiday,
            // independently of the start, so one can be combined and the other not.
            if (dgvHolidayFavorable.CurrentRow.Cells["EndDate_Holiday"].Value.ToString().Trim().Length > 0 && dgvHolidayFavorable.CurrentRow.Cells["EndTime_Holiday"].Value.ToString().Trim().Length > 0)
            {
                operatorfavorable.EndDate = Convert.ToDateTime(string.Format("{0} {1}", dgvHolidayFavorable.CurrentRow.Cells["EndDate_Holiday"].Value, dgvHolidayFavorable.CurrentRow.Cells["EndTime_Holiday"].Value));
            }
            if (operatorfavorable != null)
            {
                int i = 0;
                foreach (var item in OperatorFavorables)
                {
                    if (item.OperatorFavorableID == operatorfavorable.OperatorFavorableID)
                    {
                        FavorableIndex = i;
                    }
                    i++;
                }
            }

            FormAddHolidayFavorable_City child = new FormAddHolidayFavorable_City(operatorfavorable);
            child.getFavorableEvent += new Action<Operatorfavorable>(form_getFavorableEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// 获取时段优惠方案实体
        /// </summary>
        private Operatorfavorable GetOperatorfavorable(DataGridView dgv, string strType)
        {
            // Builds a new entity from the grid's current row. Each column is read by the name
            // "<Field>_" + strType, so all three discount grids share this reader; for example
            // strType "Week" reads CallOutStartRate_Week. Each field uses TryParse, so blank or
            // non-numeric text leaves that property at its default and does not throw. A cell
            // whose Value is null still throws at ToString.
            Operatorfavorable operatorfavorable = new Operatorfavorable();
            // id, dt and money are reused across fields. A failed parse resets them, but that
            // value is never assigned, so one field's value cannot carry into another.
            int id = 0;
            if (int.TryParse(dgv.CurrentRow.Cells["OperatorFavorableID_" + strType].Value.ToString(), out id))
            {
                operatorfavorable.OperatorFavorableID = id;
            }
            if (int.TryParse(dgv.CurrentRow.Cells["OperatorID_" + strType].Value.ToString(), out id))
            {
                operatorfavorable.OperatorID = id;
            }
            DateTime dt;
            if (DateTime.TryParse(dgv.CurrentRow.Cells["StartDate_" + strType].Value.ToString(), out dt))
            {
                operatorfavorable.StartDate = dt;
            }
            if (DateTime.TryParse(dgv.CurrentRow.Cells["EndDate_" + strType].Value.ToString(), out dt))
            {
                operatorfavorable.EndDate = dt;
            }
            decimal money;
            // Rates parse with decimal.TryParse under the current culture; text "0.15" becomes
            // 0.15m.
            if (decimal.TryParse(dgv.CurrentRow.Cells["CallOutStartRate_" + strType].Value.ToString(), out money))
            {
                operatorfavorable.CallOutStartRate = money;
            }
            if (decimal.TryParse(dgv.CurrentRow.Cells["CallOutAfterRate_" + strType].Value.ToString(), out money))
            {
                operatorfavorable.CallOutAfterRate = money;
            }
            if (decimal.TryParse(dgv.CurrentRow.Cells["CallInStartRate_" + strType].Value.ToString(), out money))
            {
                operatorfavorable.CallInStartRate = money;
            }
            if (decimal.TryParse(dgv.CurrentRow.Cells["CallInAfterRate_" + strType].Value.ToString(), out money))
            {
                operatorfavorable.CallInAfterRate = money;
            }
            if (int.TryParse(dgv.CurrentRow.Cells["IsCallIn_" + strType].Value.ToString(), out id))
            {
                operatorfavorable.IsCallIn = id;
            }
            return operatorfavorable;
        }
        #endregion

        #region "资费方案"

        /// <summary>
        /// Returns the text before the first '-' of the selected tree node. A node shown as "A-B-C"
        /// gives "A", and text without '-' gives "". With no node selected, SelectedNode is null
        /// and reading Text throws.
        /// </summary>
        private string getAreaCode()
        {
            string tnName = tvCompany.SelectedNode.Text;
            string strAreaCode = "";
            if (tnName.Contains("-"))
            {
                string[] arr = tnName.Split(new char[] { '-' });
                strAreaCode = arr[0];
            }
            return strAreaCode;
        }
        /// <summary>
        /// Opens a blank scheme dialog with the area code and traffic type 0. The callback treats a
        /// returned scheme with ChargeSchemeID 0 as new and appends it.
        /// </summary>
        private void btnAddINTERNAL_Click(object sender, EventArgs e)
        {
            FormAddChargeScheme child = new FormAddChargeScheme(this.getAreaCode(), 0);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }
        /// <summary>
        /// Receives a scheme from any scheme dialog, stores it in Chargeschemes and rebinds only
        /// the grid for its TelephoneTrafficType. A null argument is ignored.
        /// </summary>
        private void form_getChargeSchemeEvent(Chargescheme obj)
        {
            if (obj != null)
            {
                // A new scheme gets the last element's ID plus one. IDs 1, 2, 4 give 5, and an
                // empty list gives 1. The value comes from the last element, not the largest.
                if (obj.ChargeSchemeID == 0)
                {
                    int id = 0;
                    // The null check only guards the count. The Add below needs a list, which
                    // tvCompany_AfterSelect supplies by creating an empty one when the carrier has
                    // none.
                    if (Chargeschemes != null && Chargeschemes.Count > 0)
                    {
                        id = Chargeschemes[Chargeschemes.Count - 1].ChargeSchemeID;
                    }
                    id++;
                    obj.ChargeSchemeID = id;
                    Chargeschemes.Add(obj);
                }
                else
                {
                    // Edits replace the element at ChargeSchemeIndex, which GetChargescheme set
                    // when the row was double-clicked. If that lookup found nothing, the index is
                    // -1 and this assignment throws ArgumentOutOfRangeException.
                    Chargeschemes[ChargeSchemeIndex] = obj;
                }
                // Types 0 to 8 each map to one grid, and any other value rebinds nothing. FindAll
                // returns a new list, so assigning it as DataSource makes the grid show the
                // change. AutoGenerateColumns false keeps only the grid's defined columns.
                if (obj.TelephoneTrafficType == 0)
                {
                    dgvINTERNAL.AutoGenerateColumns = false;
                    dgvINTERNAL.DataSource = Chargeschemes.FindAll(
                        delegate(Chargescheme c)
                        {
                            return c.TelephoneTrafficType == 0;
                        });
                }
                else if (obj.TelephoneTrafficType == 1)
                {
                    dgvGAT.AutoGenerateColumns = false;
                    dgvGAT.DataSource = Chargeschemes.FindAll(
                        delegate(Chargescheme c)
                        {
                            return c.TelephoneTrafficType == 1;
                        });
                }
                else if (obj.TelephoneTrafficType == 2)
                {
                    dgvINTERNATIONAL.AutoGenerateColumns = false;
                    dgvINTERNATIONAL.DataSource = Chargeschemes.FindAll(
                       delegate(Chargescheme c)
                       {
                           return c.TelephoneTrafficType == 2;
                       });
                }
                else if (obj.TelephoneTrafficType == 3)
                {
                    dgvIP.AutoGenerateColumns = false;
                    dgvIP.DataSource = Chargeschemes.FindAll(
                         delegate(Chargescheme c)
                         {
                             return c.TelephoneTrafficType == 3;
                         });
                }
                else if (obj.TelephoneTrafficType == 4)
                {
                    dgvSIGNAL.AutoGenerateColumns = false;
                    dgvSIGNAL.DataSource = Chargeschemes.FindAll(
                       delegate(Chargescheme c)
                       {
                           return c.TelephoneTrafficType == 4;
                       });
                }
                else if (obj.TelephoneTrafficType == 5)
                {
                    dgvDIAL.AutoGenerateColumns = false;
                    dgvDIAL.DataSource = Chargeschemes.FindAll(
                        delegate(Chargescheme c)
                        {
                            return c.TelephoneTrafficType == 5;
                        });
                }
                else if (obj.TelephoneTrafficType == 6)
                {
                    dgvLOCALOTHER.AutoGenerateColumns = false;
                    dgvLOCALOTHER.DataSource = Chargeschemes.FindAll(
                        delegate(Chargescheme c)
                        {
                            return c.TelephoneTrafficType == 6;
                        });
                }
                else if (obj.TelephoneTrafficType == 7)
                {
                    dgvLOCALCALLIN.AutoGenerateColumns = false;
                    dgvLOCALCALLIN.DataSource = Chargeschemes.FindAll(
                        delegate (Chargescheme c)
                        {
                            return c.TelephoneTrafficType == 7;
                        });
                }
                else if (obj.TelephoneTrafficType == 8)
                {
                    dgvINTERIORWIRING.AutoGenerateColumns = false;
                    dgvINTERIORWIRING.DataSource = Chargeschemes.FindAll(
                        delegate (Chargescheme c)
                        {
                            return c.TelephoneTrafficType == 8;
                        });
                }
            }
        }
        /// <summary>
        /// Same as the INTERNAL add, but traffic type 1 for the GAT grid.
        /// </summary>
        private void btnAddGAT_Click(object sender, EventArgs e)
        {
            FormAddChargeScheme child = new FormAddChargeScheme(this.getAreaCode(), 1);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Traffic type 2, the INTERNATIONAL grid.
        /// </summary>
        private void btnAddINTERNATIONAL_Click(object sender, EventArgs e)
        {
            FormAddChargeScheme child = new FormAddChargeScheme(this.getAreaCode(), 2);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Types 3 to 6 use FormAddIPChargeScheme, which takes only the traffic type and no area
        /// code. Nothing in this file opens an add dialog for types 7 and 8.
        /// </summary>
        private void btnAddIP_Click(object sender, EventArgs e)
        {
            FormAddIPChargeScheme child = new FormAddIPChargeScheme(3);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Traffic type 4, the SIGNAL grid.
        /// </summary>
        private void btnAddSIGNAL_Click(object sender, EventArgs e)
        {
            FormAddIPChargeScheme child = new FormAddIPChargeScheme(4);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Traffic type 5, the DIAL grid.
        /// </summary>
        private void btnAddDIAL_Click(object sender, EventArgs e)
        {
            FormAddIPChargeScheme child = new FormAddIPChargeScheme(5);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Traffic type 6, the LOCALOTHER grid.
        /// </summary>
        private void btnAddLOCALOTHER_Click(object sender, EventArgs e)
        {
            FormAddIPChargeScheme child = new FormAddIPChargeScheme(6);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Edits an existing scheme. GetChargescheme finds the scheme and sets ChargeSchemeIndex,
        /// the index the callback uses to replace it. The scheme and its traffic type go to the
        /// dialog. Column 0 and header clicks are ignored.
        /// </summary>
        private void dgvINTERNAL_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;
            // The "INTERNAL" suffix must match the grid's column names; GetChargescheme reads the
            // cell ChargeSchemeID_INTERNAL.
            Chargescheme chargescheme = GetChargescheme(dgvINTERNAL, "INTERNAL");
            FormAddChargeScheme child = new FormAddChargeScheme(this.getAreaCode(), 0, chargescheme);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Same edit flow for GAT rows, traffic type 1.
        /// </summary>
        private void dgvGAT_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;
            Chargescheme chargescheme = GetChargescheme(dgvGAT, "GAT");
            FormAddChargeScheme child = new FormAddChargeScheme(this.getAreaCode(), 1, chargescheme);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Same edit flow for INTERNATIONAL rows, traffic type 2.
        /// </summary>
        private void dgvINTERNATIONAL_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;
            Chargescheme chargescheme = GetChargescheme(dgvINTERNATIONAL, "INTERNATIONAL");
            FormAddChargeScheme child = new FormAddChargeScheme(this.getAreaCode(), 2, chargescheme);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Types 3 to 6 are edited in FormAddIPChargeScheme, which is given the traffic type and
        /// the scheme but no area code.
        /// </summary>
        private void dgvIP_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;
            Chargescheme chargescheme = GetChargescheme(dgvIP, "IP");
            FormAddIPChargeScheme child = new FormAddIPChargeScheme(3, chargescheme);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Same IP-style edit flow for SIGNAL rows, type 4.
        /// </summary>
        private void dgvSIGNAL_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;
            Chargescheme chargescheme = GetChargescheme(dgvSIGNAL, "SIGNAL");
            FormAddIPChargeScheme child = new FormAddIPChargeScheme(4, chargescheme);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Same IP-style edit flow for DIAL rows, type 5.
        /// </summary>
        private void dgvDIAL_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;
            Chargescheme chargescheme = GetChargescheme(dgvDIAL, "DIAL");
            FormAddIPChargeScheme child = new FormAddIPChargeScheme(5, chargescheme);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Same IP-style edit flow for LOCALOTHER rows, type 6.
        /// </summary>
        private void dgvLOCALOTHER_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.RowIndex == -1)
                return;
            Chargescheme chargescheme = GetChargescheme(dgvLOCALOTHER, "LOCALOTHER");
            FormAddIPChargeScheme child = new FormAddIPChargeScheme(6, chargescheme);
            child.getChargeSchemeEvent += new Action<Chargescheme>(form_getChargeSchemeEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Looks up the scheme whose ID appears in the current row's "ChargeSchemeID_" + strType
        /// cell and records its position in ChargeSchemeIndex. If the text does not parse, id stays
        /// 0 and the lookup looks for ID 0.
        /// </summary>
        private Chargescheme GetChargescheme(DataGridView dgv, string strType)
        {
            int id = 0;
            string cellName = "ChargeSchemeID_" + strType;
            // The if body is empty; the call is there only for TryParse's out value.
            if (dgv.CurrentRow.Cells[cellName] != null && int.TryParse(dgv.CurrentRow.Cells[cellName].Value.ToString(), out id))
            {
            }
            // Find returns the first element with a matching ID, or null. With no match,
            // IndexOf(null) gives -1 unless the list holds a null entry.
            Chargescheme chargescheme = Chargeschemes.Find(
                   delegate(Chargescheme c)
                   {
                       return c.ChargeSchemeID == id;
                   });
            ChargeSchemeIndex = Chargeschemes.IndexOf(chargescheme);
            return chargescheme;
        }

        #endregion

        #region "公司维护"

        /// <summary>
        /// Opens the company dialog for the selected tree node. The area code and operator name are
        /// taken from the node text "AreaCode-AreaName-OperatorName".
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string tnName = tvCompany.SelectedNode.Text;
            string AreaCode = "";
            string OperatorName = "";
            if (tnName.Contains("-"))
            {
                string[] arr = tnName.Split(new char[] { '-' });
                AreaCode = arr[0];
                // The last '-'-separated part is the operator name, so an area name with '-' still
                // matches.
                OperatorName = arr[arr.Length - 1];
            }
            // When no carrier matches, _operator is null and _operatorIndex becomes -1. The
            // callback then appends the dialog's result as a new carrier. The full Operators list
            // is passed to the dialog too.
            Operator _operator = Operators.Find(
                delegate(Operator o)
                {
                    return o.AreaCode == AreaCode && o.OperatorName == OperatorName;
                });
            _operatorIndex = Operators.IndexOf(_operator);
            FormAddCompany child = new FormAddCompany(_operator, Operators);
            child.getOperatorModelEvent += new Action<Operator>(form_getOperatorModelEvent);
            child.ShowDialog();
        }

        /// <summary>
        /// Stores a carrier returned by FormAddCompany. A non-negative _operatorIndex replaces that
        /// entry; otherwise the carrier is appended.
        /// </summary>
        private void form_getOperatorModelEvent(Operator obj)
        {
            // After a replacement, every node is rebuilt from Operators because the edited
            // carrier's text may have changed. An append only adds one node at the end.
            if (_operatorIndex >= 0)
            {
                Operators[_operatorIndex] = obj;
                tvCompany.Nodes.Clear();
                foreach (var item in Operators)
                {
                    TreeNode node = new TreeNode();
                    // The format "{0}-{1}-{2}" is the layout that getAreaCode,
                    // toolStripMenuItem1_Click and tvCompany_AfterSelect split on '-'. Area code
                    // A, area B and operator C give "A-B-C".
                    node.Text = string.Format("{0}-{1}-{2}", item.AreaCode, item.AreaName, item.OperatorName);
                    tvCompany.Nodes.Add(node);
                }
            }
            else
            {
                Operators.Add(obj);
                TreeNode node = new TreeNode();
                node.Text = string.Format("{0}-{1}-{2}", obj.AreaCode, obj.AreaName, obj.OperatorName);
                tvCompany.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Enables the four fixed-line call-in duration and rate boxes only while chkTel is
        /// checked. loadBindData sets Checked from IsFixPhoneCallIn, and that raises this handler
        /// whenever the value changes.
        /// </summary>
        private void chkTel_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTel.Checked)
            {
                txtCallInStartDuration.Enabled = true;
                txtCallInStartRate.Enabled = true;
                txtCallInAfterDuration.Enabled = true;
                txtCallInAfterRate.Enabled = true;
            }
            else
            {
                txtCallInStartDuration.Enabled = false;
                txtCallInStartRate.Enabled = false;
                txtCallInAfterDuration.Enabled = false;
                txtCallInAfterRate.Enabled = false;
            }

        }

        /// <summary>
        /// Same rule for the four mobile call-in boxes, driven by chkMobile and IsMobileCallIn.
        /// </summary>
        private void chkMobile_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMobile.Checked)
            {
                txtMobileCallInStartDuration.Enabled = true;
                txtMobileCallInStartRate.Enabled = true;
                txtMobileCallInAfterDuration.Enabled = true;
                txtMobileCallInAfterRate.Enabled = true;
            }
            else
            {
                txtMobileCallInStartDuration.Enabled = false;
                txtMobileCallInStartRate.Enabled = false;
                txtMobileCallInAfterDuration.Enabled = false;
                txtMobileCallInAfterRate.Enabled = false;
            }
        }

        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Loads the selected carrier into the form. Its rates go to the text boxes, its discounts
        /// to three grids by FavorableType 0, 1 and 2, and its charge schemes to nine grids by
        /// TelephoneTrafficType 0 to 8.
        /// </summary>
        private void tvCompany_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tvCompany.SelectedNode != null)
            {
                string tnName = tvCompany.SelectedNode.Text;
                string[] arr = tnName.Split(new char[] { '-' });
                // Text is used only when it splits into at least three parts; the last part is the
                // operator name, so an area name that contains '-' still matches.
                if (arr.Length >= 3)
                {
                    string strAreaCode =arr[0];
                    string strOperatorName=arr[arr.Length - 1];
                    // The carrier is matched on area code and operator name together; the area
                    // name from the middle of the text is not compared.
                    Operator _operator = Operators.Find(
                       delegate(Operator o)
                       {
                           return o.AreaCode == strAreaCode && o.OperatorName == strOperatorName;
                       });
                    // loadBindData does nothing for null, so when no carrier matches, the text
                    // boxes keep the values of the carrier shown before.
                    loadBindData(_operator);
                    if (_operator != null)
                    {
                        // A carrier with no discount list gets an empty one. The field then refers
                        // to the carrier's own list, so entries added later through
                        // OperatorFavorables are saved with that carrier.
                        if (_operator.OperatorFavorables == null)
                            _operator.OperatorFavorables = new List<Operatorfavorable>();
                        OperatorFavorables = _operator.OperatorFavorables;
                        if (OperatorFavorables != null)
                        {
                            // Each grid gets a new filtered list. Edits therefore go through the
                            // dialogs and the shared list, and appear only after a rebind.
                            dgvDateFavorable.DataSource = OperatorFavorables.FindAll(
                             delegate(Operatorfavorable o)
                             {
                                 return o.FavorableType == 0;
                             });
                            dgvWeekFavorable.DataSource = OperatorFavorables.FindAll(
                             delegate(Operatorfavorable o)
                             {
                                 return o.FavorableType == 1;
                             });
                            dgvHolidayFavorable.DataSource = OperatorFavorables.FindAll(
                             delegate(Operatorfavorable o)
                             {
                                 return o.FavorableType == 2;
                             });
                        }


                        // When the carrier has no scheme list, it is given an empty one so the
                        // grids are cleared of the previous carrier's rows.
                        if (_operator.ChargeSchemes == null)
                            _operator.ChargeSchemes = new List<Chargescheme>();
                        Chargeschemes = _operator.ChargeSchemes;
                        if (Chargeschemes != null)
                        {
                            // AutoGenerateColumns is switched off before binding so only the
                            // defined columns appear. GetChargescheme reads cells by names such as
                            // ChargeSchemeID_IP, so those columns must exist in each grid.
                            dgvINTERNAL.AutoGenerateColumns = false;
                            dgvGAT.AutoGenerateColumns = false;
                            dgvINTERNATIONAL.AutoGenerateColumns = false;
                            dgvIP.AutoGenerateColumns = false;
                            dgvSIGNAL.AutoGenerateColumns = false;
                            dgvDIAL.AutoGenerateColumns = false;
                            dgvLOCALOTHER.AutoGenerateColumns = false;
                            dgvLOCALCALLIN.AutoGenerateColumns = false;
                            dgvINTERIORWIRING.AutoGenerateColumns = false;
                            dgvINTERNAL.DataSource = Chargeschemes.FindAll(
                                delegate(Chargescheme c)
                                {
                                    return c.TelephoneTrafficType == 0;
                                });
                            dgvGAT.DataSource = Chargeschemes.FindAll(
                                delegate(Chargescheme c)
                                {
                                    return c.TelephoneTrafficType == 1;
                                });
                            dgvINTERNATIONAL.DataSource = Chargeschemes.FindAll(
                                delegate(Chargescheme c)
                                {
                                    return c.TelephoneTrafficType == 2;
                                });
                            dgvIP.DataSource = Chargeschemes.FindAll(
                                delegate(Chargescheme c)
                                {
                                    return c.TelephoneTrafficType == 3;
                                });
                            dgvSIGNAL.DataSource = Chargeschemes.FindAll(
                                delegate(Chargescheme c)
                                {
                                    return c.TelephoneTrafficType == 4;
                                });
                            dgvDIAL.DataSource = Chargeschemes.FindAll(
                                delegate(Chargescheme c)
                                {
                                    return c.TelephoneTrafficType == 5;
                                });
                            dgvLOCALOTHER.DataSource = Chargeschemes.FindAll(
                                delegate(Chargescheme c)
                                {
                                    return c.TelephoneTrafficType == 6;
                                });
                            dgvLOCALCALLIN.DataSource = Chargeschemes.FindAll(
                               delegate (Chargescheme c)
                               {
                                   return c.TelephoneTrafficType == 7;
                               });
                            dgvINTERIORWIRING.DataSource = Chargeschemes.FindAll(
                               delegate (Chargescheme c)
                               {
                                   return c.TelephoneTrafficType == 8;
                               });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies a carrier's call-out, call-in, mobile call-in and mobile call-out settings into
        /// the text boxes, and sets the two call-in check boxes. It also records the carrier's ID
        /// in OperatorID. A null carrier leaves everything unchanged.
        /// </summary>
        private void loadBindData(Operator _operator)
        {
            if (_operator != null)
            {
                OperatorID = _operator.OperatorID;
                //基本修改
                txtCallOutStartDuration.Text = _operator.CallOutStartDuration.ToString();
                // The format "#0.000" keeps at least one integer digit and exactly three decimals:
                // 0.05 shows as "0.050" and 12.3456 as "12.346". Durations use plain ToString.
                txtCallOutStartRate.Text = _operator.CallOutStartRate.ToString("#0.000");
                txtCallOutAfterDuration.Text = _operator.CallOutAfterDuration.ToString();
                txtCallOutAfterRate.Text = _operator.CallOutAfterRate.ToString("#0.000");
                //基本修改
                txtCallInStartDuration.Text = _operator.CallInStartDuration.ToString();
                txtCallInStartRate.Text = _operator.CallInStartRate.ToString("#0.000");
                txtCallInAfterDuration.Text = _operator.CallInAfterDuration.ToString();
                txtCallInAfterRate.Text = _operator.CallInAfterRate.ToString("#0.000");

                txtMobileCallInStartDuration.Text = _operator.MobileCallInStartDuration.ToString();
                txtMobileCallInStartRate.Text = _operator.MobileCallInStartRate.ToString("#0.000");
                txtMobileCallInAfterDuration.Text = _operator.MobileCallInAfterDuration.ToString();
                txtMobileCallInAfterRate.Text = _operator.MobileCallInAfterRate.ToString("#0.000");

                txtMobileCallOutStartDuration.Text = _operator.MobileCallOutStartDuration.ToString();
                txtMobileCallOutStartRate.Text = _operator.MobileCallOutStartRate.ToString("#0.000");
                txtMobileCallOutAfterDuration.Text = _operator.MobileCallOutAfterDuration.ToString();
                txtMobileCallOutAfterRate.Text = _operator.MobileCallOutAfterRate.ToString("#0.000");

                // Only the value 1 checks a box, and any other value unchecks it. Changing Checked
                // runs the matching CheckedChanged handler, which enables or disables the call-in
                // boxes.
                chkTel.Checked = (_operator.IsFixPhoneCallIn == 1 ? true : false);
                chkMobile.Checked = (_operator.IsMobileCallIn == 1 ? true : false);
            }
        }

        /// <summary>
        /// Saves all carriers, then deletes those listed in DeleteOperator, stores the local area
        /// name and writes an operation log. Only a zero result from AddOperator counts as success.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            // SetOperators is called before Operators is handed to AddOperator.
            this.SetOperators();
            string strErr = "";
            // AddOperator gets the whole Operators list. Any non-zero result shows only a failure
            // message; strErr is not displayed.
            if (operatorManager.AddOperator(Operators, out strErr) == 0)
            {
                StringBuilder sb = new StringBuilder();
                // Builds a comma-separated ID list of removed carriers, skipping ID 0. IDs 4 and 9
                // give "4,9,". The trailing comma is then removed, producing the condition
                // "OperatorID in (4,9)".
                foreach (var item in DeleteOperator)
                {
                    if (item.OperatorID != 0)
                        sb.AppendFormat("{0},",item.OperatorID);
                }
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                    // The result and error text of Delete are not checked, so success is reported
                    // even if the deletion fails.
                    operatorManager.Delete(string.Format("OperatorID in ({0})", sb.ToString()), out strErr);
                }
                // The list is replaced after each successful save, so the same carriers are not
                // deleted again on the next save.
                DeleteOperator = new List<Operator>();

                #region "保存后操作"
                // The first carrier's area code is looked up as the local area. Its area name is
                // written to the config item "LocalAreaName"; without a match, nothing is written.
                if (Operators != null && Operators.Count > 0)
                {
                    //获取本地区号
                    Telephonearea telephonearea = telephoneareaManager.GetModelByAreaCode(Operators[0].AreaCode);
                    if (telephonearea != null)
                    {
                        AppConfig config = new AppConfig();
                        config.ItemKey = "LocalAreaName";
                        config.ItemValue = telephonearea.AreaName;
                        appConfigManager.Update(config, out strErr);
                    }
                }
                // Records the save under the logged-in user's login and real name, with the action
                // type 修改.
                OperaterecordlogManager plm = new OperaterecordlogManager();
                plm.AddMethod(FormMain.strLoginName, FormMain.strTrueName, "保存运营商", Enums.JFENUM.修改);
                #endregion
                MessageClass.ShowMessages("保存成功");
                
            }
            else
            {
                MessageClass.ShowMessages("保存失败");
            }
        }
    }
}
