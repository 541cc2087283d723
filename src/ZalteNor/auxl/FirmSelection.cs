/*
 * Lists every entry returned by the main form's database handler as a grid row, lets the user set
 * a file type, a period and an optional past period per row, and then passes the current row's
 * choices to the MainForm. The constructor builds the rows and fills each row's past-period list
 * from the database. The cell events commit file-type picks at once and redo the dates, and they
 * lay a date picker over the date cells. setFirm checks the current row, writes its values into
 * the MainForm and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Data;

namespace ZalteNor.auxl{
    public partial class FirmSelection : Form{
        private MainForm mf = null;
        /// <summary>
        /// Maps the text shown in the FirmName column to an id; setFirm looks the id up by that
        /// cell text, so the key and the cell text must match exactly.
        /// </summary>
        private Dictionary<string, int> firmsMap = null;
        /// <summary>
        /// A row recorded by grid_CellEndEdit and used once by grid_SelectionChanged to bring the
        /// current cell back to it; -1 means nothing is pending.
        /// </summary>
        private int prevRowIndex = -1;
        public FirmSelection(MainForm mf){
            InitializeComponent();
            this.mf = mf;
            firmsMap = mf.getDbHandler().getFirms();
            // The default period is the whole previous month; AddMonths(-1) on the first of the
            // month carries a January back into December of the previous year.
            DateTime pes = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            pes = pes.AddMonths(-1);
            DateTime pee = new DateTime(pes.Year, pes.Month, DateTime.DaysInMonth(pes.Year, pes.Month));
            // Only the first character of each option is used; it is lowercased into the file type
            // code in grid_CellEndEdit and setFirm.
            string[] tfVars = new string[] { "M - Месечен", "A - Годишен", "D - При поискване" };
            grid.Rows.Clear();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToResizeColumns = true;
            grid.AllowUserToResizeRows = true;
            foreach(KeyValuePair<string, int> kvp in firmsMap){
                int rowIndex = grid.Rows.Add();
                DataGridViewRow row = grid.Rows[rowIndex];
                row.Cells["FirmName"].Value = kvp.Key;
                ((DataGridViewComboBoxCell)row.Cells["FileType"]).Items.AddRange(tfVars);
                row.Cells["FileType"].Value = "M - Месечен";
                row.Cells["PeriodStart"].Value = pes;
                row.Cells["PeriodEnd"].Value = pee;
                ((DataGridViewComboBoxCell)row.Cells["OldPeriod"]).Items.Add("");
                DataTable op = mf.getDbHandler().getOldPeriods(firmsMap[kvp.Key]);
                for(int i = 0; i < op.Rows.Count; i++){
                    // Items take the form "type -> period -> id"; setFirm splits on "->" and reads
                    // parts 1 and 2, so the two must stay in step.
                    string opStr = string.Format("{0} -> {1} -> {2}", op.Rows[i]["type"], op.Rows[i]["period"], op.Rows[i]["id"]);
                    ((DataGridViewComboBoxCell)row.Cells["OldPeriod"]).Items.Add(opStr);
                }
            }
        }
        void BtnCloseClick(object sender, EventArgs e){
            this.Close();
        }
        void BtnOKClick(object sender, EventArgs e){
            setFirm();
        }
        void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e){
            /// do not allow to edit firm name
            if(e.ColumnIndex == 0)
                e.Cancel = true;
        }
        void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e){
            // Any edit outside the last row sets a pending return, so the next selection change
            // puts the current cell back on the edited row.
            if(e.RowIndex != grid.Rows.Count - 1)
                prevRowIndex = e.RowIndex;
            if(e.ColumnIndex == 1 && e.RowIndex > -1){
                DateTime now = DateTime.Today;
                // "a" gives the whole current year, and "m" gives the previous month. "d" matches
                // no case and leaves the dates unchanged. The values are written as yyyy-MM-dd
                // strings, whereas the constructor stored DateTime values; setFirm parses both
                // with TryParse.
                switch(grid.Rows[e.RowIndex].Cells["FileType"].Value.ToString().Substring(0, 1).ToLower()){
                    case "a":
                        grid.Rows[e.RowIndex].Cells["PeriodStart"].Value = (new DateTime(now.Year, 1, 1)).ToString("yyyy-MM-dd");
                        grid.Rows[e.RowIndex].Cells["PeriodEnd"].Value = (new DateTime(now.Year, 12, 31)).ToString("yyyy-MM-dd");
                    break;
                    case "m":
                        now = now.AddMonths(-1);
                        DateTime tempStart = new DateTime(now.Year, now.Month, 1);
                        DateTime tempEnd = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month));
                        grid.Rows[e.RowIndex].Cells["PeriodStart"].Value = (tempStart).ToString("yyyy-MM-dd");
                        grid.Rows[e.RowIndex].Cells["PeriodEnd"].Value = (tempEnd).ToString("yyyy-MM-dd");
                    break;
                }
            }
        }
        void grid_CellClick(object sender, DataGridViewCellEventArgs e){
            // Columns 2 and 3 are PeriodStart and PeriodEnd; only cells holding a parsable date
            // get a picker over them, in place of the previous one.
            if((e.ColumnIndex == 2 || e.ColumnIndex == 3) && e.RowIndex > -1){
                if(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null){
                    string currentVal = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    DateTime dt;
                    bool parsed = DateTime.TryParse(currentVal, out dt);
                    if(parsed){
                        // The old picker is disposed and a fresh one is added to the grid, so the
                        // CloseUp and TextChanged handlers below are attached only once to each
                        // picker.
                        oDateTimePicker.Dispose();
                        oDateTimePicker = new DateTimePicker();
                        grid.Controls.Add(oDateTimePicker);
                        oDateTimePicker.Format = DateTimePickerFormat.Custom;
                        oDateTimePicker.CustomFormat = "yyyy-MM-dd";
                        oDateTimePicker.Value = new DateTime(dt.Year, dt.Month, dt.Day);
                        // The clipped display rectangle is in grid coordinates, which fits because
                        // the picker's parent is the grid.
                        Rectangle rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                        oDateTimePicker.Size = new Size(rect.Width, rect.Height);
                        oDateTimePicker.Location = new Point(rect.X, rect.Y);
                        oDateTimePicker.CloseUp += new EventHandler(oDateTimePicker_CloseUp);
                        oDateTimePicker.TextChanged += new EventHandler(dateTimePicker_OnTextChange);
                        oDateTimePicker.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// A double-click on the name column works the same as OK.
        /// </summary>
        void grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e){
            if(e.ColumnIndex == 0)
                setFirm();
        }
        /// <summary>
        /// A combo-box pick would otherwise stay uncommitted until the cell is left; committing now
        /// raises CellEndEdit, so the dates change as soon as a file type is chosen.
        /// </summary>
        void grid_CurrentCellDirtyStateChanged(object sender, EventArgs e){
            if(grid.CurrentCell.ColumnIndex == 1 && grid.CurrentCell.RowIndex > -1){
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                grid.EndEdit();
            }
        }
        void grid_SelectionChanged(object sender, EventArgs e){
            if(prevRowIndex > -1){
                // The current column is kept and only the row is moved back; prevRowIndex is
                // cleared, so this happens once per edit.
                grid.CurrentCell = grid.Rows[prevRowIndex].Cells[grid.CurrentCell.ColumnIndex];
                prevRowIndex = -1;
            }
        }
        /// <summary>
        /// Each text change copies the picker's yyyy-MM-dd text into the current cell, which is the
        /// date cell that was clicked.
        /// </summary>
        void dateTimePicker_OnTextChange(object sender, EventArgs e){
            // Assign the text of the DateTimePicker 
            // to the CurrentCell Value as user selects a date
            grid.CurrentCell.Value = oDateTimePicker.Text.ToString();
        }
        /// <summary>
        /// The picker is only hidden here; the next date-cell click disposes it.
        /// </summary>
        void oDateTimePicker_CloseUp(object sender, EventArgs e){
            oDateTimePicker.Visible = false;
        }
        /// <summary>
        /// Checks are made in order: a row is selected, a file type is set, the start date parses,
        /// then the end date parses. A failed date moves the current cell to that date and leaves
        /// the dialog open.
        /// </summary>
        private void setFirm(){
            if(grid.CurrentRow == null || grid.CurrentRow.Index < 0 || grid.CurrentCell.ColumnIndex < 0)
                MessageBox.Show("Не е избрана фирма!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else if(grid.Rows[grid.CurrentRow.Index].Cells["FileType"].Value == null)
                MessageBox.Show("Не е избран тип на файла!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else{
                DateTime pes;
                bool pesParsed = DateTime.TryParse(grid.Rows[grid.CurrentRow.Index].Cells["PeriodStart"].Value.ToString(), out pes);
                if(pesParsed == false){
                    MessageBox.Show("Некоректна начална дата!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    grid.CurrentCell = grid.Rows[grid.CurrentRow.Index].Cells["PeriodStart"];
                }else{
                    DateTime pee;
                    bool peeParsed = DateTime.TryParse(grid.Rows[grid.CurrentRow.Index].Cells["PeriodEnd"].Value.ToString(), out pee);
                    if(peeParsed == false){
                        MessageBox.Show("Некоректна крайна дата!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        grid.CurrentCell = grid.Rows[grid.CurrentRow.Index].Cells["PeriodEnd"];
                    }else{
                        using(new WaitCursor()){
                            // 19.0317 вече са 2 данните за фирма
                            mf.FirmID = firmsMap[grid.Rows[grid.CurrentRow.Index].Cells["FirmName"].Value.ToString()];
                            // The text is split on '/': "Alpha/123" gives FirmName "Alpha" and
                            // FirmRegNumber "123".
                            string[] tmpFirm = grid.Rows[grid.CurrentRow.Index].Cells["FirmName"].Value.ToString().Split('/');
                            mf.FirmName = tmpFirm[0];
                            mf.FirmRegNumber = tmpFirm[1];
                            mf.FileType = grid.Rows[grid.CurrentRow.Index].Cells["FileType"].Value.ToString().Substring(0, 1).ToLower();
                            object oldPeriod = grid.Rows[grid.CurrentRow.Index].Cells["OldPeriod"].Value;
                            if(oldPeriod != null && oldPeriod.ToString().Length > 0){
                                string[] temp = {"->"};
                                // "M -> P -> 17" splits into "M ", " P " and " 17"; the period is
                                // trimmed to "P", and int.TryParse allows the spaces, so the id is
                                // 17. If parsing fails, opID becomes 0, not -1.
                                string[] tmpOldPeriod = oldPeriod.ToString().Split(temp, System.StringSplitOptions.None);
                                mf.Period = tmpOldPeriod[1].Trim();
                                int opID = -1;
                                int.TryParse(tmpOldPeriod[2], out opID);
                                mf.OldPeriodID = opID;
                            }else{
                                // With no past period, Period becomes the two dates as dd.MM.yyyy
                                // joined by " - ", and OldPeriodID -1 marks a new period.
                                mf.Period = pes.ToString("dd.MM.yyyy") + " - " + pee.ToString("dd.MM.yyyy");
                                mf.OldPeriodID = -1;
                            }
                            // The header is refreshed and saving is enabled only after every
                            // MainForm field above has been set.
                            mf.setFormHeader();
                            mf.allowSavingXMLtoFile(true);
                        }
                        this.Close();
                    }
                }
            }
        }
    }
}
