/*
 * Handles clicks on six grids that share one column layout: column 0 is read through
 * EditedFormattedValue, column 1 holds a running position, columns 2 to 5 hold values, column 4 is
 * kept as an int or blank, and columns 6 and 7 hold the up and down arrow images. Each handler
 * first rewrites column 4, then exchanges the clicked row with its neighbour when an arrow column
 * was hit, renumbers column 1, and finally passes the grid to EnableHandle to reset the end
 * arrows. The handlers keep no state of their own; besides the grids they touch only the four
 * arrow images that EnableHandle writes. The rest of the file locks or unlocks the prefix box from
 * the matching mode and opens the other-number table window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BillCommon
{
    public partial class FormIntegrationField : Form
    {
        #region 相关方法
        /// <summary>
        /// Up/down handler for dgvInOut. Clicking the UpInOut or DownInOut cell swaps the clicked
        /// row with its neighbour, renumbers column 1 from 1 and then repaints the end arrows. The
        /// other grid handlers below follow the same steps, each with its own column names.
        /// </summary>
        private void dgvInOut_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // e.RowIndex and e.ColumnIndex give the cell under the click; the arrow columns are
            // recognised further down by column name, not by these index values.
            int rowIndex = e.RowIndex;
            // Header clicks arrive with RowIndex or ColumnIndex -1 and are ignored. Column 4 is rewritten on
            // every click, even when the click is on neither arrow.
            if (this.dgvInOut != null)
            {
                if (rowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // Every row's column 4 is rewritten before any move: text that parses as an
                    // int is stored as that int, and anything else as an empty string. The arrow
                    // moves below then carry this value along.
                    foreach (DataGridViewRow dr in this.dgvInOut.Rows)
                    {
                        int a = 0;
                        // Int32.TryParse with its default settings allows surrounding spaces and a
                        // leading sign, so " 12 " becomes 12 and "-3" becomes -3, while "1.5",
                        // "abc" and a number past the int range such as "3000000000" fail and
                        // leave an empty string.
                        if (Int32.TryParse(dr.Cells[4].Value.ToString(), out a))
                        {
                            // The cell now holds a boxed int instead of the text it had, so "007"
                            // is stored as 7 and shows as 7.
                            dr.Cells[4].Value = a;
                        }
                        else
                        {
                            // Empty cell text also fails to parse and is stored as "", so a blank
                            // stays blank.
                            dr.Cells[4].Value = "";
                        }
                    }
                    //上移
                    if (this.dgvInOut.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "UpInOut")
                    {
                        int i = rowIndex;
                        // Row 0 has no row above it, so an up click there moves nothing; i cannot
                        // be negative here because of the check on rowIndex.
                        if (i > 0)
                        {
                            // drw1 and drw2 are references to live rows, not copies. The upper
                            // row's values are saved into locals before its cells are overwritten,
                            // or they would be lost.
                            DataGridViewRow drw1 = this.dgvInOut.Rows[i];
                            DataGridViewRow drw2 = this.dgvInOut.Rows[i - 1];
                            // Column 0 is read through EditedFormattedValue, so an edit still
                            // pending in that cell moves with its row instead of being dropped.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            // Column 1 is not saved, because the renumbering below overwrites it
                            // in every row.
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            // Column 4 is saved as text, so the clicked row gets it back as a
                            // string such as "7" while the other row of the pair keeps an int; the
                            // rewrite on the next click turns both into ints again.
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            // Copies every cell of the clicked row, including the number in column
                            // 1 and both arrow images, into the row above. The clicked row then
                            // gets the saved values back.
                            for (int k = 0; k < drw2.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    // drw1 is row i, which this loop only reads, so its values are
                                    // still the originals when they are copied into row i - 1.
                                    this.dgvInOut.Rows[i - 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvInOut.Rows[i - 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            // The clicked row receives the column 0 text saved from the row above;
                            // without the save made before the loop, it would get its own value
                            // back from the row it was just copied into.
                            this.dgvInOut.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            // Renumbers the whole grid, not just the two rows, so column 1 always
                            // reads 1..Count top to bottom whatever numbers were copied. For
                            // example, moving the row numbered 3 up leaves rows numbered 1, 2, 3
                            // with the contents of rows 2 and 3 exchanged.
                            for (int j = 0; j < this.dgvInOut.Rows.Count; j++)
                            {
                                this.dgvInOut.Rows[j].Cells[1].Value = j + 1;
                            }
                            // Columns 2 to 5 are restored after the renumbering; the two steps
                            // touch different columns, so doing them in the other order would
                            // leave the same rows.
                            this.dgvInOut.Rows[i].Cells[2].Value = str2;
                            this.dgvInOut.Rows[i].Cells[3].Value = str3;
                            this.dgvInOut.Rows[i].Cells[4].Value = str4;
                            this.dgvInOut.Rows[i].Cells[5].Value = str5;
                            // The arrow images travel with the row here. EnableHandle afterwards
                            // corrects any that ended up at the wrong end.
                            this.dgvInOut.Rows[i].Cells[6].Value = img1;
                            this.dgvInOut.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    else if (this.dgvInOut.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "DownInOut")//下移
                    {
                        int i = rowIndex;
                        // The last row has no row below it, so a down click there does nothing
                        // except the column 4 rewrite and the arrow repaint.
                        if (i != this.dgvInOut.Rows.Count - 1 && i >= 0)
                        {
                            DataGridViewRow drw1 = this.dgvInOut.Rows[i];
                            DataGridViewRow drw2 = this.dgvInOut.Rows[i + 1];
                            // Down example with rows A, B, C: a down click on A (i = 0) saves B,
                            // copies A into row 1 and writes B's saved values into row 0, giving
                            // B, A, C.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            // Mirror of the up move: the clicked row's cells go into the row
                            // below, and the saved cells of the row below come back into the
                            // clicked row.
                            for (int k = 0; k < drw1.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    this.dgvInOut.Rows[i + 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvInOut.Rows[i + 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            this.dgvInOut.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvInOut.Rows.Count; j++)
                            {
                                // After the example move above, column 1 reads 1, 2, 3 again, even
                                // though A's row had carried its number 1 into row 1.
                                this.dgvInOut.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvInOut.Rows[i].Cells[2].Value = str2;
                            this.dgvInOut.Rows[i].Cells[3].Value = str3;
                            this.dgvInOut.Rows[i].Cells[4].Value = str4;
                            this.dgvInOut.Rows[i].Cells[5].Value = str5;
                            this.dgvInOut.Rows[i].Cells[6].Value = img1;
                            this.dgvInOut.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    // Runs after any click on a data row, even when no move happened, so the end
                    // arrows are always refreshed.
                    EnableHandle(this.dgvInOut);
                }
            }
        }
        /// <summary>
        /// Repaints the arrow pictures in the four cells that can hold the wrong one after a move:
        /// the up arrow (column 6) of rows 0 and 1 and the down arrow (column 7) of the last two
        /// rows. A move swaps the images along with the rows, so only rows at an end can carry a
        /// grey arrow into the middle or a live arrow onto an end. Example with 5 rows: row 0 up is
        /// grey, row 1 up is live, row 4 down is grey, row 3 down is live.
        /// </summary>
        private void EnableHandle(DataGridView dgv)
        {
            // With 0 or 1 rows there is no second row to index, so nothing is repainted.
            if (dgv.Rows.Count < 2)
            {
                return;
            }
            // Example with rows A, B, C when A moves down: row 1 receives A's grey up arrow and
            // row 0 receives B's live one, so this line and the next put both right.
            dgv.Rows[1].Cells[6].Value = UpImg;//上移
            // Row 0 is set after row 1. With exactly 2 rows, every cell this method touches is
            // then written once.
            dgv.Rows[0].Cells[6].Value = UpGrayImg;

            // With 2 rows, Count - 1 is 1 and Count - 2 is 0, so row 1's down arrow is grey and
            // row 0's is live, the same two rows the up arrows used.
            dgv.Rows[dgv.Rows.Count - 1].Cells[7].Value = DownGrayImg;//下移
            dgv.Rows[dgv.Rows.Count - 2].Cells[7].Value = DownImg;

        }
        /// <summary>
        /// Same up/down handling as dgvInOut, for dgvGrade with the UpGrade and DownGrade columns.
        /// </summary>
        private void dgvGrade_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The column indexes used below match dgvInOut's and are written into this handler
            // itself, so changing dgvGrade's column order means changing the numbers here.
            int rowIndex = e.RowIndex;
            if (this.dgvGrade != null)
            {
                if (rowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // Example of the rewrite: column 4 texts "5", " 8", "x" and "" become 5, 8, ""
                    // and "", so every row leaves this loop holding an int or an empty string.
                    foreach (DataGridViewRow dr in this.dgvGrade.Rows)
                    {
                        int a = 0;
                        if (Int32.TryParse(dr.Cells[4].Value.ToString(), out a))
                        {
                            dr.Cells[4].Value = a;
                        }
                        else
                        {
                            dr.Cells[4].Value = "";
                        }
                    }
                    //上移
                    if (this.dgvGrade.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "UpGrade")
                    {
                        // Up example in a four-row grid: UpGrade on row 3 exchanges rows 2 and 3,
                        // and rows 0 and 1 change only through the renumber, which leaves them
                        // numbered 1 and 2.
                        int i = rowIndex;
                        // The check keeps Rows[i - 1] inside the grid.
                        if (i > 0)
                        {
                            DataGridViewRow drw1 = this.dgvGrade.Rows[i];
                            DataGridViewRow drw2 = this.dgvGrade.Rows[i - 1];
                            // Saved before the loop overwrites row i - 1, because drw2 is the live
                            // row.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            // The copy runs to drw2.Cells.Count, the number of columns, so every
                            // column of the clicked row lands in row i - 1, not only the ones
                            // saved above.
                            for (int k = 0; k < drw2.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    this.dgvGrade.Rows[i - 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvGrade.Rows[i - 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            // Uses the column 0 text saved from row i - 1 before the loop replaced
                            // it; this is what makes column 0 an exchange rather than a duplicate.
                            this.dgvGrade.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvGrade.Rows.Count; j++)
                            {
                                // Renumbering after the copy resets column 1, which the loop
                                // copied across from the other row.
                                this.dgvGrade.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvGrade.Rows[i].Cells[2].Value = str2;
                            this.dgvGrade.Rows[i].Cells[3].Value = str3;
                            this.dgvGrade.Rows[i].Cells[4].Value = str4;
                            // The saved int comes back as text here, for example 8 becomes "8".
                            this.dgvGrade.Rows[i].Cells[5].Value = str5;
                            this.dgvGrade.Rows[i].Cells[6].Value = img1;
                            this.dgvGrade.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    else if (this.dgvGrade.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "DownGrade")//下移
                    {
                        int i = rowIndex;
                        // Down example in a four-row grid: DownGrade on row 1 exchanges rows 1 and
                        // 2, while on row 3, the last, nothing moves.
                        if (i != this.dgvGrade.Rows.Count - 1 && i >= 0)
                        {
                            DataGridViewRow drw1 = this.dgvGrade.Rows[i];
                            DataGridViewRow drw2 = this.dgvGrade.Rows[i + 1];
                            // Saved before the loop overwrites row i + 1.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            for (int k = 0; k < drw1.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    // Once this loop ends, both rows hold the clicked row's
                                    // values; the saved locals are then the only copy of the row
                                    // below until they are written back.
                                    this.dgvGrade.Rows[i + 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvGrade.Rows[i + 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            this.dgvGrade.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvGrade.Rows.Count; j++)
                            {
                                // Position numbers are always rebuilt from the row order, so after
                                // the exchange the row at index i shows i + 1.
                                this.dgvGrade.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvGrade.Rows[i].Cells[2].Value = str2;
                            this.dgvGrade.Rows[i].Cells[3].Value = str3;
                            this.dgvGrade.Rows[i].Cells[4].Value = str4;
                            this.dgvGrade.Rows[i].Cells[5].Value = str5;
                            this.dgvGrade.Rows[i].Cells[6].Value = img1;
                            this.dgvGrade.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    // EnableHandle takes the grid as a parameter, so one method serves all six
                    // grids; it reads only the row count and writes only columns 6 and 7.
                    EnableHandle(this.dgvGrade);
                }
            }
        }
        /// <summary>
        /// Same up/down handling, for dgvWakeIn with the UpWakeIn and DownWakeIn columns.
        /// </summary>
        private void dgvWakeIn_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            if (this.dgvWakeIn != null)
            {
                // Both indexes must be 0 or more, so a click on a row header, a column header or
                // the corner cell does nothing here.
                if (rowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // The rewrite covers all rows before any move, so both rows of the pair start
                    // the exchange with column 4 already an int or empty.
                    foreach (DataGridViewRow dr in this.dgvWakeIn.Rows)
                    {
                        int a = 0;
                        // The edge of the int range decides: "2147483647" is kept as that int,
                        // while "2147483648" is one past it and becomes an empty string.
                        if (Int32.TryParse(dr.Cells[4].Value.ToString(), out a))
                        {
                            dr.Cells[4].Value = a;
                        }
                        else
                        {
                            dr.Cells[4].Value = "";
                        }
                    }
                    //上移
                    if (this.dgvWakeIn.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "UpWakeIn")
                    {
                        int i = rowIndex;
                        // With i = 0 the upper row would be Rows[-1], so the move is skipped.
                        if (i > 0)
                        {
                            DataGridViewRow drw1 = this.dgvWakeIn.Rows[i];
                            DataGridViewRow drw2 = this.dgvWakeIn.Rows[i - 1];
                            // Saved before the loop overwrites row i - 1.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            // str1 holds row i - 1's column 0 as shown at the moment of the click,
                            // so the clicked row receives exactly that text.
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            for (int k = 0; k < drw2.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    this.dgvWakeIn.Rows[i - 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvWakeIn.Rows[i - 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            this.dgvWakeIn.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvWakeIn.Rows.Count; j++)
                            {
                                this.dgvWakeIn.Rows[j].Cells[1].Value = j + 1;
                            }
                            // Column 1 is not among the restored cells, so the number written by
                            // the renumber stays in row i.
                            this.dgvWakeIn.Rows[i].Cells[2].Value = str2;
                            this.dgvWakeIn.Rows[i].Cells[3].Value = str3;
                            this.dgvWakeIn.Rows[i].Cells[4].Value = str4;
                            this.dgvWakeIn.Rows[i].Cells[5].Value = str5;
                            this.dgvWakeIn.Rows[i].Cells[6].Value = img1;
                            this.dgvWakeIn.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    else if (this.dgvWakeIn.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "DownWakeIn")//下移
                    {
                        int i = rowIndex;
                        // In a grid with one row, i and Count - 1 are both 0, so neither arrow
                        // moves anything there.
                        if (i != this.dgvWakeIn.Rows.Count - 1 && i >= 0)
                        {
                            DataGridViewRow drw1 = this.dgvWakeIn.Rows[i];
                            DataGridViewRow drw2 = this.dgvWakeIn.Rows[i + 1];
                            // Saved before the loop overwrites row i + 1.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            for (int k = 0; k < drw1.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    this.dgvWakeIn.Rows[i + 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvWakeIn.Rows[i + 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            // Middle-row example in a five-row grid, DownWakeIn on row 2: row 3
                            // gets row 2's values, row 2 gets row 3's saved ones, and rows 0, 1
                            // and 4 keep their contents.
                            this.dgvWakeIn.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvWakeIn.Rows.Count; j++)
                            {
                                this.dgvWakeIn.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvWakeIn.Rows[i].Cells[2].Value = str2;
                            this.dgvWakeIn.Rows[i].Cells[3].Value = str3;
                            this.dgvWakeIn.Rows[i].Cells[4].Value = str4;
                            this.dgvWakeIn.Rows[i].Cells[5].Value = str5;
                            this.dgvWakeIn.Rows[i].Cells[6].Value = img1;
                            this.dgvWakeIn.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    EnableHandle(this.dgvWakeIn);
                }
            }
        }
        /// <summary>
        /// Same up/down handling for dgvWakeOut, but attached as CellContentClick. It fires only
        /// when the cell's content is clicked, not anywhere in the cell.
        /// </summary>
        private void dgvWakeOut_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            if (this.dgvWakeOut != null)
            {
                if (rowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    foreach (DataGridViewRow dr in this.dgvWakeOut.Rows)
                    {
                        int a = 0;
                        // A value with a decimal point, such as "3.0", does not parse as an int
                        // and is blanked.
                        if (Int32.TryParse(dr.Cells[4].Value.ToString(), out a))
                        {
                            dr.Cells[4].Value = a;
                        }
                        else
                        {
                            dr.Cells[4].Value = "";
                        }
                    }
                    //上移
                    if (this.dgvWakeOut.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "UpWakeOut")
                    {
                        // i is the clicked row; the up move needs row i - 1 and the down move row
                        // i + 1 to exist, and each branch checks its own bound.
                        int i = rowIndex;
                        if (i > 0)
                        {
                            DataGridViewRow drw1 = this.dgvWakeOut.Rows[i];
                            DataGridViewRow drw2 = this.dgvWakeOut.Rows[i - 1];
                            // Saved before the loop overwrites row i - 1.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            // This loop copies column 4 of the clicked row as the int the rewrite
                            // just stored, so row i - 1 ends with an int there.
                            for (int k = 0; k < drw2.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    this.dgvWakeOut.Rows[i - 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvWakeOut.Rows[i - 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            this.dgvWakeOut.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvWakeOut.Rows.Count; j++)
                            {
                                this.dgvWakeOut.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvWakeOut.Rows[i].Cells[2].Value = str2;
                            this.dgvWakeOut.Rows[i].Cells[3].Value = str3;
                            this.dgvWakeOut.Rows[i].Cells[4].Value = str4;
                            // Column 5 is restored as text too, whatever type it held before the
                            // move.
                            this.dgvWakeOut.Rows[i].Cells[5].Value = str5;
                            this.dgvWakeOut.Rows[i].Cells[6].Value = img1;
                            this.dgvWakeOut.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    else if (this.dgvWakeOut.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "DownWakeOut")//下移
                    {
                        int i = rowIndex;
                        // The bound uses Rows.Count at click time; a move neither adds nor removes
                        // rows, so the count is the same when EnableHandle runs.
                        if (i != this.dgvWakeOut.Rows.Count - 1 && i >= 0)
                        {
                            DataGridViewRow drw1 = this.dgvWakeOut.Rows[i];
                            DataGridViewRow drw2 = this.dgvWakeOut.Rows[i + 1];
                            // Saved before the loop overwrites row i + 1.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            for (int k = 0; k < drw1.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    this.dgvWakeOut.Rows[i + 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvWakeOut.Rows[i + 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            this.dgvWakeOut.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvWakeOut.Rows.Count; j++)
                            {
                                // In a two-row grid a down click on row 0 exchanges the only two
                                // rows, and this renumber writes 1 and 2.
                                this.dgvWakeOut.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvWakeOut.Rows[i].Cells[2].Value = str2;
                            this.dgvWakeOut.Rows[i].Cells[3].Value = str3;
                            this.dgvWakeOut.Rows[i].Cells[4].Value = str4;
                            this.dgvWakeOut.Rows[i].Cells[5].Value = str5;
                            this.dgvWakeOut.Rows[i].Cells[6].Value = img1;
                            this.dgvWakeOut.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    // EnableHandle runs only after a click on a cell's content, so a click
                    // elsewhere in a cell leaves the arrows as they were.
                    EnableHandle(this.dgvWakeOut);
                }
            }
        }
        /// <summary>
        /// Same up/down handling, for dgvFT with the UpFT and DownFT columns.
        /// </summary>
        private void dgvFT_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            if (this.dgvFT != null)
            {
                if (rowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    foreach (DataGridViewRow dr in this.dgvFT.Rows)
                    {
                        int a = 0;
                        // TryParse reads with the current culture and integer style, so digits
                        // with group separators such as "1,000" fail and become an empty string.
                        if (Int32.TryParse(dr.Cells[4].Value.ToString(), out a))
                        {
                            dr.Cells[4].Value = a;
                        }
                        else
                        {
                            dr.Cells[4].Value = "";
                        }
                    }
                    //上移
                    if (this.dgvFT.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "UpFT")
                    {
                        int i = rowIndex;
                        // Up example in a three-row grid: UpFT on row 1 exchanges rows 0 and 1,
                        // and EnableHandle then puts the grey up arrow back onto the new row 0.
                        if (i > 0)
                        {
                            DataGridViewRow drw1 = this.dgvFT.Rows[i];
                            DataGridViewRow drw2 = this.dgvFT.Rows[i - 1];
                            // Saved before the loop overwrites row i - 1.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            // Column 0 is the only cell read through EditedFormattedValue; columns
                            // 2 to 5 come from the committed Value, so an edit still open in one
                            // of those cells is not what gets saved.
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            for (int k = 0; k < drw2.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    this.dgvFT.Rows[i - 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvFT.Rows[i - 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            this.dgvFT.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvFT.Rows.Count; j++)
                            {
                                // The renumber loops over every row, so each arrow click does work
                                // in proportion to the row count, not just for the two rows
                                // exchanged.
                                this.dgvFT.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvFT.Rows[i].Cells[2].Value = str2;
                            this.dgvFT.Rows[i].Cells[3].Value = str3;
                            this.dgvFT.Rows[i].Cells[4].Value = str4;
                            this.dgvFT.Rows[i].Cells[5].Value = str5;
                            this.dgvFT.Rows[i].Cells[6].Value = img1;
                            this.dgvFT.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    else if (this.dgvFT.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "DownFT")//下移
                    {
                        int i = rowIndex;
                        // Down example in a three-row grid: DownFT on row 1 exchanges rows 1 and
                        // 2, and the row now last gets the grey down arrow from EnableHandle.
                        if (i != this.dgvFT.Rows.Count - 1 && i >= 0)
                        {
                            DataGridViewRow drw1 = this.dgvFT.Rows[i];
                            DataGridViewRow drw2 = this.dgvFT.Rows[i + 1];
                            // Saved before the loop overwrites row i + 1.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            // The loop bound is the clicked row's cell count, equal to the row
                            // below's because all rows of one grid share the same columns.
                            for (int k = 0; k < drw1.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    this.dgvFT.Rows[i + 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvFT.Rows[i + 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            // Row i's column 0 changes only after the loop has already copied its
                            // old value into row i + 1.
                            this.dgvFT.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvFT.Rows.Count; j++)
                            {
                                this.dgvFT.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvFT.Rows[i].Cells[2].Value = str2;
                            this.dgvFT.Rows[i].Cells[3].Value = str3;
                            this.dgvFT.Rows[i].Cells[4].Value = str4;
                            this.dgvFT.Rows[i].Cells[5].Value = str5;
                            this.dgvFT.Rows[i].Cells[6].Value = img1;
                            this.dgvFT.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    // Called once per click after the optional move, so the arrows match the final
                    // row order of this click.
                    EnableHandle(this.dgvFT);
                }
            }
        }
        /// <summary>
        /// Same up/down handling, for dgvFTMNB with the UpFTMNB and DownFTMNB columns.
        /// </summary>
        private void dgvFTMNB_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // This handler repeats the dgvInOut steps with its own grid and column names, so a
            // change to the move steps applies only to dgvFTMNB unless it is made in the other
            // handlers too.
            int rowIndex = e.RowIndex;
            if (this.dgvFTMNB != null)
            {
                if (rowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    foreach (DataGridViewRow dr in this.dgvFTMNB.Rows)
                    {
                        int a = 0;
                        // Any text that is not a whole number in the int range, such as "12a", is
                        // replaced by an empty string here and is not brought back by a later
                        // move.
                        if (Int32.TryParse(dr.Cells[4].Value.ToString(), out a))
                        {
                            dr.Cells[4].Value = a;
                        }
                        else
                        {
                            dr.Cells[4].Value = "";
                        }
                    }
                    //上移
                    if (this.dgvFTMNB.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "UpFTMNB")
                    {
                        int i = rowIndex;
                        // Moving the second row up makes it the first row: EnableHandle then greys
                        // its live up arrow and makes live the old first row's grey arrow, which
                        // is now in row 1.
                        if (i > 0)
                        {
                            DataGridViewRow drw1 = this.dgvFTMNB.Rows[i];
                            DataGridViewRow drw2 = this.dgvFTMNB.Rows[i - 1];
                            // Saved before the loop overwrites row i - 1.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            for (int k = 0; k < drw2.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    // Row i - 1's column 0 takes the clicked row's shown value
                                    // before row i's column 0 is replaced with the saved one.
                                    this.dgvFTMNB.Rows[i - 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvFTMNB.Rows[i - 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            this.dgvFTMNB.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvFTMNB.Rows.Count; j++)
                            {
                                // Row indexes start at 0 and position numbers at 1, hence j + 1.
                                this.dgvFTMNB.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvFTMNB.Rows[i].Cells[2].Value = str2;
                            this.dgvFTMNB.Rows[i].Cells[3].Value = str3;
                            this.dgvFTMNB.Rows[i].Cells[4].Value = str4;
                            // Row i gets back column 0 and columns 2 to 7; together with the
                            // renumbered column 1, that covers all eight columns these steps use.
                            this.dgvFTMNB.Rows[i].Cells[5].Value = str5;
                            this.dgvFTMNB.Rows[i].Cells[6].Value = img1;
                            this.dgvFTMNB.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    else if (this.dgvFTMNB.Rows[rowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "DownFTMNB")//下移
                    {
                        int i = rowIndex;
                        // Moving the second-to-last row down makes it last: EnableHandle greys its
                        // live down arrow and makes live the old last row's grey arrow, which is
                        // now one row above.
                        if (i != this.dgvFTMNB.Rows.Count - 1 && i >= 0)
                        {
                            DataGridViewRow drw1 = this.dgvFTMNB.Rows[i];
                            DataGridViewRow drw2 = this.dgvFTMNB.Rows[i + 1];
                            // Saved before the loop overwrites row i + 1.
                            string str1 = drw2.Cells[0].EditedFormattedValue.ToString();
                            string str2 = drw2.Cells[2].Value.ToString();
                            string str3 = drw2.Cells[3].Value.ToString();
                            string str4 = drw2.Cells[4].Value.ToString();
                            string str5 = drw2.Cells[5].Value.ToString();
                            Bitmap img1 = (Bitmap)drw2.Cells[6].Value;
                            Bitmap img2 = (Bitmap)drw2.Cells[7].Value;
                            for (int k = 0; k < drw1.Cells.Count; k++)
                            {
                                if (k == 0)
                                {

                                    this.dgvFTMNB.Rows[i + 1].Cells[k].Value = drw1.Cells[0].EditedFormattedValue;
                                }
                                else
                                    this.dgvFTMNB.Rows[i + 1].Cells[k].Value = drw1.Cells[k].Value;
                            }
                            this.dgvFTMNB.Rows[i].Cells[0].Value = str1; //交换两行中的订阅号码
                            for (int j = 0; j < this.dgvFTMNB.Rows.Count; j++)
                            {
                                this.dgvFTMNB.Rows[j].Cells[1].Value = j + 1;
                            }
                            this.dgvFTMNB.Rows[i].Cells[2].Value = str2;
                            this.dgvFTMNB.Rows[i].Cells[3].Value = str3;
                            this.dgvFTMNB.Rows[i].Cells[4].Value = str4;
                            this.dgvFTMNB.Rows[i].Cells[5].Value = str5;
                            this.dgvFTMNB.Rows[i].Cells[6].Value = img1;
                            this.dgvFTMNB.Rows[i].Cells[7].Value = img2;
                        }
                    }
                    // After this call the first row's up arrow and the last row's down arrow are
                    // always grey, whichever row moved, as long as the grid has two or more rows.
                    EnableHandle(this.dgvFTMNB);
                }
            }
        }
        /// <summary>
        /// The prefix box is editable only when the chosen matching mode's text contains "去" or
        /// "加". Any other mode clears the box and locks it.
        /// </summary>
        private void cbEqualBind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Contains is an exact, case-sensitive match on the displayed text, so a mode whose
            // text holds either character anywhere enables the box.
            if (cbEqualBind.Text.Contains("去"))
            {
                // Enabling leaves any text already in the box, so a prefix typed under one such
                // mode stays when switching to the other.
                txtNumPrefix.Enabled = true;
            }
            else if (cbEqualBind.Text.Contains("加"))
            {
                // Gives the same result as the branch above; a text holding both characters takes
                // the first branch.
                txtNumPrefix.Enabled = true;
            }
            else
            {
                // The text is cleared before the box is disabled, so a prefix typed under an
                // earlier mode never stays behind while the box is locked.
                txtNumPrefix.Text = "";
                txtNumPrefix.Enabled = false;
            }
        }
        /// <summary>
        /// Each window is created without an owner and its reference is dropped at the end of this
        /// method, so this form keeps no hold on the windows it opens.
        /// </summary>
        private void btnOtherNumberTable_Click(object sender, EventArgs e)
        {
            // Opens a new, non-modal window on every click, so several can be open at once and
            // this form stays usable.
            FormOtherNumberTable fom = new FormOtherNumberTable();
            // Show returns at once, unlike ShowDialog, and no result from the new window is read
            // here.
            fom.Show();
        }
        #endregion

    }
}
