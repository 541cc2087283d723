/*
 * Shows a paged list of document codes and descriptions from the SQLite table NomDocuments, with
 * filtering, deleting, picking a code into a calling grid, and importing rows from Excel to write
 * back to the table. setNav enables the navigator, runs find (a filtered count and then one page
 * query) and binds a PageOffsetList built from the total and the page size. The binding source's
 * current item is cast to int and used as the row offset for both the page query and the
 * row-header numbers, and each CurrentChanged reloads through find. An Excel import arrives
 * through setExcelProps and processSheet, which switch the navigator off and bind the parsed rows
 * directly. The two context-menu commands then write the grid's rows to the table, and every
 * database call opens its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalteNor.auxl;
using ZalteNor.interfaces;
using ZalteNor.model;
using static ZalteNor.Util;

namespace ZalteNor.noms {
    public partial class NomDocuments : Form, IExcelProps {
        /// <summary>
        /// Path of the last Excel file picked in TsmiLoadFromFile_Click, passed on to the
        /// ExcelProperties dialog.
        /// </summary>
        private string filePath = string.Empty;
        private const string NOM_NAME = "Номенклатура Видове документи";
        /// <summary>
        /// Every database method opens a fresh connection with this string, a relative file name.
        /// </summary>
        private const string dataSource = "Data Source=as.db";
        /// <summary>
        /// Rows per page in getOffset's LIMIT, page size for PageOffsetList, and batch size in
        /// calculateStartEndPos when a table has fewer than 1000 rows.
        /// </summary>
        private const int pageSize = 100;
        private int totalRecords;
        /// <summary>
        /// Rows per multi-row INSERT in insertAll, reset by calculateStartEndPos on every call.
        /// </summary>
        private int bulk = 1000;
        /// <summary>
        /// Set only by the cell constructor; while null, double-clicking a row does nothing.
        /// </summary>
        private readonly DataGridView parentGrid;
        private int parentGridRow;
        /// <summary>
        /// Batch boundaries written by calculateStartEndPos and read by insertAll; lastNum - 1 is
        /// the number of batches.
        /// </summary>
        private int lastNum = 2;
        private List<int> listNumbers;

        public NomDocuments() {

            using (new WaitCursor()) {

                InitializeComponent();

                Icon = Properties.Resources.saft;

                // With auto-generation off, the grid shows only the three columns from
                // setGridColumns, each fed from the Documents property named in its
                // DataPropertyName.
                dgv.AutoGenerateColumns = false;
                dgv.AllowUserToAddRows = false;
                // Columns must exist before setNav binds the first page, because later code finds
                // cells by these column names.
                setGridColumns();

                Stopwatch sw = new Stopwatch();
                sw.Start();
                setNav();
                sw.Stop();

                // The load time covers setNav, which is the first count and page query.
                toolStripStatusLabel1.Text = string.Format("Време(зареждане): {0} ms", sw.ElapsedMilliseconds);
            }

        }

        /// <summary>
        /// Chains to the default constructor, so the first page is already loaded when the calling
        /// cell's grid and row are stored; a null cell leaves plain browse mode.
        /// </summary>
        public NomDocuments(DataGridViewCell cell) : this() {
            using (new WaitCursor()) {
                if (cell != null) {
                    parentGrid = cell.DataGridView;
                    parentGridRow = cell.RowIndex;
                    StartPosition = FormStartPosition.CenterParent;
                }
            }
        }

        private void BindingNavigatorAddNewItemClick(object sender, EventArgs e) {

            // Show new ID item ////////////////////////////////////////////////
            NomDocumentsNew frmNew = new NomDocumentsNew(this);
            frmNew.ShowDialog();
        }

        /// <summary>
        /// Deletes the current row by its hidden id, reloads the page, logs the deletion and
        /// reports how many rows went.
        /// </summary>
        private void BindingNavigatorDeleteItemClick(object sender, EventArgs e) {
            if (dgv.CurrentCell == null) return;
            if (dgv.CurrentCell.RowIndex < 0) return;
            int dgvRow = dgv.CurrentCell.RowIndex;

            int id = -1;
            // A value that is not an integer ends the handler with no message.
            if (!int.TryParse(dgv.Rows[dgvRow].Cells["id"].Value.ToString(), out id)) return;

            using (new WaitCursor()) {

                // The code is read before find rebinds the grid, because after the reload the same
                // row index may hold another record.
                string delCode = dgv.Rows[dgvRow].Cells["Code"].Value.ToString();

                try {
                    using (SQLiteConnection pConnection = new SQLiteConnection(dataSource)) {
                        pConnection.Open();
                        using (SQLiteCommand pCommand = new SQLiteCommand("DELETE FROM NomDocuments WHERE id = @id", pConnection)) {
                            pCommand.Parameters.AddWithValue("@id", id);
                            int rec = pCommand.ExecuteNonQuery();

                            // Zero means no row had that id, so nothing is reloaded, logged or
                            // reported.
                            if (rec > 0) {
                                find();

                                string descr = string.Format("Изтрит документ с id = {0}, код = {1}", id, delCode);
                                intoLog(descr);

                                if (rec == 1)
                                    descr = rec.ToString() + " ред беше изтрит!";
                                else
                                    descr = rec.ToString() + " реда бяха изтрити!";
                                MessageBox.Show(descr);
                            }
                        }
                    }
                } catch (SQLiteException ex) {
                    string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                    MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        }

        /// <summary>
        /// Moving the navigator to another page changes the current item, and find reruns the count
        /// and the page query with that offset.
        /// </summary>
        private void BindingElementsCurrentChanged(object sender, EventArgs e) {
            find();
        }

        private void BtnFindClick(object sender, EventArgs e) {
            // setNav rather than find, so the page list is rebuilt from the new filtered count; a
            // filter that leaves 30 of 250 rows yields PageOffsetList(30, 100).
            setNav();
        }

        private void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {

            // A double-click on a column header has RowIndex -1 and is ignored.
            if (e.RowIndex > -1 && parentGrid != null) {
                // Copies the picked Code into column index 8 of the row the form was opened from,
                // then closes.
                parentGrid.Rows[parentGridRow].Cells[8].Value = dgv.Rows[e.RowIndex].Cells["Code"].Value;

                Close();
            }
        }

        /// <summary>
        /// Paints a row number in each row header that continues across pages: for example, offset
        /// 200 and row index 2 give "203".
        /// </summary>
        private void DgvRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {

            var grid = sender as DataGridView;
            int offset = 0;
            if (bindingElements.Current != null)
                offset = (int)bindingElements.Current;

            var rowIdx = (e.RowIndex + 1 + offset).ToString();

            var centerFormat = new StringFormat() {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            Size size = TextRenderer.MeasureText(rowIdx, Font);
            // The header only grows, to the text width plus 40 pixels, and is never narrowed for
            // shorter numbers.
            if (grid.RowHeadersWidth < size.Width + 40) {
                grid.RowHeadersWidth = size.Width + 40;
            }

            var headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);

            e.Graphics.DrawString(rowIdx, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
        }

        private void TsmiDelAndInsertAllToDBClick(object sender, EventArgs e) {
            Application.DoEvents();
            // A database page that holds fewer rows than the table would replace them all.
            if (bindingNav.Enabled && dgv.Rows.Count < getCount())
                return;

            using (new WaitCursor()) {
                // deleteAll returns true on failure, and then nothing is inserted; otherwise the
                // grid's rows, turned into a DataTable, are inserted.
                if (deleteAll()) return;
                insertAll(ZalteNor.Util.getDataTableFromGrid(dgv));
            }
        }

        /// <summary>
        /// Adds only the grid rows whose Code is not yet in the table, one statement per row.
        /// </summary>
        private void TsmiInsertIfNotExistsToDBClick(object sender, EventArgs e) {

            Application.DoEvents();

            using (new WaitCursor()) {
                insertAllVerify(ZalteNor.Util.getDataTableFromGrid(dgv));
            }


        }

        private void TsmiLoadFromFile_Click(object sender, EventArgs e) {
            Application.DoEvents();

            string ext = string.Empty;

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "XLSX files|*.xlsx|XLS files|*.xls";
            openFileDialog1.Title = "Избор на файл за импорт на данни";
            openFileDialog1.CheckFileExists = true;

            // The filter offers only Excel files, and CheckFileExists makes the dialog reject
            // names of files that do not exist.
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {

                filePath = openFileDialog1.FileName;
                ext = System.IO.Path.GetExtension(filePath);

                // A file name with no extension ends the handler silently.
                if (string.IsNullOrWhiteSpace(ext))
                    return;

                if (ext.ToLower().Equals(".xls") || ext.ToLower().Equals(".xlsx")) {
                    try {

                        using (new WaitCursor()) {

                            // The dialog gets this form as its IExcelProps target, with the file
                            // path, the grid columns and the name "Документи".
                            ExcelProperties excelWithData = new ExcelProperties(this, filePath, dgv.Columns, "Документи");
                            excelWithData.ShowDialog();
                        }

                    } catch (Exception ex) {

                        string message = string.Format("Възникна грешка в параметрите за Excel: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                        MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                } else {
                    MessageBox.Show("Моля, изберете Excel или Текстов файл.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        }

        private void TxtFindKeyDown(object sender, KeyEventArgs e) {
            // Enter in the filter box does the same as the Find button.
            if (e.KeyCode == Keys.Return) {

                using (new WaitCursor()) {
                    setNav();
                }

            }
        }

        /// <summary>
        /// Splits the table's rows into insert batches. 80 rows give bulk 100, list [0] and lastNum
        /// 2, so there is one batch of 0..80. 250 rows give [0,100,200,250] and lastNum 4, so there
        /// are three batches. 1500 rows give bulk 1000, [0,1000,1500] and lastNum 3.
        /// </summary>
        private void calculateStartEndPos(DataTable dt) {

            if (dt.Rows.Count < 1000)
                bulk = pageSize;
            else
                bulk = 1000;

            listNumbers = new List<int>();

            int startPos = 0;

            listNumbers.Add(startPos);

            // Exactly bulk rows is not more than bulk, so 100 rows stay one batch with list [0].
            if (dt.Rows.Count > bulk) {

                while (startPos < dt.Rows.Count) {
                    startPos = startPos + bulk;
                    if (startPos > dt.Rows.Count)
                        startPos = dt.Rows.Count;
                    listNumbers.Add(startPos);
                }

            }


            if (listNumbers.Count > 1) {
                lastNum = listNumbers.Count;
            } else {
                // Two is kept for a single boundary so that insertAll's loop, which runs while i <
                // lastNum - 1, still makes one pass.
                lastNum = 2;
            }

        }

        /// <summary>
        /// Follows execNoSQL's convention: true means the delete failed, after it has been logged
        /// and shown.
        /// </summary>
        private bool deleteAll() {
            if (execNoSQL("DELETE FROM NomDocuments")) {
                intoLog("Изтриване Документи... Възникна Грешка!");
                MessageBox.Show("Възникна грешка при изтриването на документи!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            intoLog("Изтриване Документи");
            return false;
        }

        /// <summary>
        /// Reads id, Code and Descr by position, so the SELECT's column order must stay id, Code,
        /// Descr; an empty result binds an empty list, which clears the grid.
        /// </summary>
        private void execSQL(DbCommand command) {

            using (DbDataReader reader = command.ExecuteReader()) {
                List<Documents> items = new List<Documents>();

                if (reader.HasRows) {

                    while (reader.Read()) {
                        Documents info = new Documents();
                        info.id = reader.GetInt32(0);
                        info.Code = reader.GetString(1);
                        info.Descr = reader.GetString(2);
                        items.Add(info);
                    }

                }

                dgv.DataSource = items;

            }

        }

        /// <summary>
        /// Returns false on success and true on a SQLiteException, so callers read true as failure;
        /// the error itself is not shown here, and callers report it.
        /// </summary>
        private bool execNoSQL(string sql, Dictionary<string, object> parameters = null) {
            int count;

            try {
                using (SQLiteConnection pConnection = new SQLiteConnection(dataSource)) {
                    pConnection.Open();
                    using (SQLiteCommand pCommand = new SQLiteCommand(sql, pConnection)) {
                        if (parameters != null) {
                            foreach (KeyValuePair<string, object> parameter in parameters)
                                pCommand.Parameters.AddWithValue(parameter.Key, parameter.Value);
                        }
                        count = pCommand.ExecuteNonQuery();
                    }
                }

                return false;
            } catch (SQLiteException ex) {
                string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
            }

            return true;
        }

        public void find() {
            // The count runs first so that totalRecords is current when getOffset writes the
            // title.
            totalRecords = getCount(txtFind.Text.Trim());
            getOffset(txtFind.Text.Trim());

            // The title shows the rows on this page against all matching rows, and the untrimmed
            // filter text is added when one is set.
            Text = "Номенклатура Видове документи" + " (" + dgv.Rows.Count.ToString() + " / " + totalRecords.ToString() + ")";

            if (!txtFind.Text.Trim().Equals(""))
                Text = Text + " - Филтър: " + txtFind.Text;
        }

        /// <summary>
        /// Counts rows whose Code or Descr contains the filter text; an empty filter counts the
        /// whole table, and an error shows a message and returns 0.
        /// </summary>
        private int getCount(string filter = "") {

            string SQLCOUNT = "SELECT COUNT(*) FROM NomDocuments";

            if (!string.IsNullOrEmpty(filter)) {
                SQLCOUNT += " WHERE (Code LIKE @filter\tOR  Descr LIKE @filter)";
            }

            try {
                using (SQLiteConnection pConnection = new SQLiteConnection(dataSource)) {
                    pConnection.Open();
                    using (SQLiteCommand pCommand = new SQLiteCommand(SQLCOUNT, pConnection)) {
                        if (!string.IsNullOrEmpty(filter))
                            pCommand.Parameters.AddWithValue("@filter", "%" + filter + "%");

                        Object result1 = pCommand.ExecuteScalar();

                        int count = 0;
                        int.TryParse(result1.ToString(), out count);
                        return count;
                    }
                }
            } catch (SQLiteException ex) {
                string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return 0;
        }

        /// <summary>
        /// Loads one page ordered by id, so the offsets stay stable between calls; with a current
        /// item of 200 it fetches rows 201 to 300 of the matching set.
        /// </summary>
        private void getOffset(string filter = "") {

            string where = "";
            if (!string.IsNullOrEmpty(filter)) {
                where = " WHERE Code LIKE @filter\tOR  Descr LIKE @filter";
            }

            string SQLWITH = "SELECT id, Code, Descr FROM NomDocuments " + where + " ORDER BY id LIMIT @limit OFFSET @offset;";

            try {
                using (SQLiteConnection pConnection = new SQLiteConnection(dataSource)) {
                    pConnection.Open();
                    using (SQLiteCommand pCommand4 = new SQLiteCommand(SQLWITH, pConnection)) {
                        if (!string.IsNullOrEmpty(filter))
                            pCommand4.Parameters.AddWithValue("@filter", "%" + filter + "%");

                        pCommand4.Parameters.AddWithValue("@limit", pageSize);
                        int offset = 0;
                        if (bindingElements.Current != null)
                            offset = (int)bindingElements.Current;

                        pCommand4.Parameters.AddWithValue("@offset", offset);
                        execSQL(pCommand4);

                    }
                }
            } catch (SQLiteException ex) {
                string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Uses the totalRecords that find computed just before, so calling this method alone
            // can show a stale total.
            Text = "Номенклатура Видове документи" + " (" + dgv.Rows.Count.ToString() + " / " + totalRecords.ToString() + ")";

        }

        /// <summary>
        /// Sends one multi-row INSERT per batch with values written into the SQL text; Code has
        /// each quote doubled and Descr has its quotes removed. The first failing batch stops the
        /// loop and shows its SQL, and earlier batches stay written.
        /// </summary>
        private void insertAll(DataTable dt) {

            Stopwatch sw = new Stopwatch();
            sw.Start();

            calculateStartEndPos(dt);

            for (int i = 0; i < lastNum - 1; i++) {

                int startPos = listNumbers[i];
                int endPos = dt.Rows.Count;

                // With a single batch the end stays at the row count; otherwise it is the next
                // boundary.
                if (lastNum > 2)
                    endPos = listNumbers[i + 1];

                bool exec = false;
                bool break_loop = false;

                string sql = "INSERT INTO NomDocuments(Code, Descr) VALUES";

                for (int r = startPos; r < endPos; r++) {

                    if (r > startPos) sql += ",";

                    sql += string.Format("('{0}', '{1}')", dt.Rows[r]["Code"].ToString().Replace("'", "''"), dt.Rows[r]["Descr"].ToString().Replace("'", ""));

                    exec = true;
                }

                // A batch with no rows, as from an empty table, sends no statement and counts as
                // success.
                if (exec) break_loop = execNoSQL(sql);

                if (break_loop) {
                    intoLog("Вмъкване документи... Възникна Грешка!");
                    MessageBox.Show("Възникна грешка при вмъкването на документи!" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            sw.Stop();

            toolStripStatusLabel1.Text = string.Format("Време(вмъкване): {0}", sw.Elapsed);

            intoLog("Вмъкване документи");

            // Reloading through setNav brings the navigator back after an import had switched it
            // off.
            setNav();
            Application.DoEvents();
            MessageBox.Show("Всички документи бяха вмъкнати успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Writes a Log row with FirmID 0, empty period and type and the local time as text;
        /// execNoSQL's result is dropped, so a failed log entry goes unnoticed.
        /// </summary>
        private void intoLog(string descr) {
            string log = "INSERT INTO Log(FirmID, Period, Type, Descr, dt) VALUES(0, @period, @type, @descr, @dt)";
            execNoSQL(log, new Dictionary<string, object> {
                { "@period", "" },
                { "@type", "" },
                { "@descr", descr },
                { "@dt", DateTime.Now.ToString() }
            });
        }

        /// <summary>
        /// Rows whose code is found are skipped; the others are inserted with parameters, Code as
        /// is and Descr with quotes removed. The first failed insert stops the loop, and rows
        /// inserted before it stay.
        /// </summary>
        public void insertAllVerify(DataTable dt) {

            Stopwatch sw = new Stopwatch();
            sw.Start();

            for (int r = 0; r < dt.Rows.Count; r++) {

                if (isRecordExists(dt.Rows[r])) {

                } else {

                    string sql = "INSERT INTO NomDocuments(Code, Descr) VALUES";

                    sql += "(@code, @descr)";

                    bool break_loop = execNoSQL(sql, new Dictionary<string, object> {
                        { "@code", dt.Rows[r]["Code"].ToString() },
                        { "@descr", dt.Rows[r]["Descr"].ToString().Replace("'", "") }
                    });

                    if (break_loop) {
                        intoLog("Вмъкване документи... Възникна Грешка!");
                        MessageBox.Show("Възникна грешка при вмъкването на документи!\n\n" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                }

            }

            sw.Stop();

            toolStripStatusLabel1.Text = string.Format("Време: {0}", sw.Elapsed);

            intoLog("Вмъкване документи");

            setNav();
            Application.DoEvents();
            MessageBox.Show("Всички документи бяха обработени успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Uses the value at position 1 of the row as the code, which matches Code only when column
        /// 1 of the table holds it; a null value becomes an empty string.
        /// </summary>
        private bool isRecordExists(DataRow lineArray) {

            int r = 1;
            string code = null;

            List<string> scriptArray = new List<string> {
                "SELECT COUNT(*) FROM NomDocuments"
            };

            // A row with one column or none gets no WHERE, so the whole table is counted and any
            // existing row means "exists".
            if (lineArray.ItemArray.Count() > r) {
                code = lineArray[r++]?.ToString() ?? "";
                scriptArray.Add(" WHERE Code = @code");
            }


            string SQLCOUNT = string.Join("", scriptArray.ToArray());

            try {
                using (SQLiteConnection pConnection = new SQLiteConnection(dataSource)) {
                    pConnection.Open();
                    using (SQLiteCommand pCommand = new SQLiteCommand(SQLCOUNT, pConnection)) {
                        if (code != null)
                            pCommand.Parameters.AddWithValue("@code", code);

                        Object result1 = pCommand.ExecuteScalar();

                        int count = 0;
                        int.TryParse(result1.ToString(), out count);
                        if (count > 0) {
                            return true;
                        }

                    }
                }
            } catch (SQLiteException ex) {
                string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached when no row matches or after an error, so a failed query makes the caller
            // insert.
            return false;
        }

        /// <summary>
        /// startRow is 1-based: 3 skips two rows and starts at the third, and 0 makes Skip(-1),
        /// which skips nothing. Entries of retArr are column names: entry 0 fills Code and entry 1
        /// fills Descr, and any later entries are ignored by the switch.
        /// </summary>
        private void processSheet(DataTable fileTable, IList<string> retArr, int startRow = 0) {

            Stopwatch sw = new Stopwatch();
            sw.Start();

            IEnumerable<DataRow> collection;
            if (startRow < 0)
                collection = fileTable.AsEnumerable();
            else
                collection = fileTable.AsEnumerable().Skip(startRow - 1);

            List<Documents> documents = new List<Documents>();

            foreach (DataRow row in collection) {

                int i = 0;

                Documents item = new Documents();

                bool hasCode = false;

                for (int r = 0; r < retArr.Count(); r++) {
                    // Util.xlsColNameToNum's result minus one is used as the zero-based cell
                    // index.
                    i = Util.xlsColNameToNum(retArr[r]) - 1;
                    if (i < 0) continue;     // a field without a column letter stays empty

                    // A blank code cell ends work on that row. hasCode is set only when a code
                    // was read, so such rows are not added.
                    if (r == 0 && row.ItemArray.Count() > i && string.IsNullOrWhiteSpace(row[i].ToString().Trim()))
                        break;

                    // A column beyond the row's width leaves that field unset instead of failing.
                    if (row.ItemArray.Count() > i) {

                        switch (r) {
                            case 0: item.Code = row[i].ToString(); hasCode = true; break;
                            case 1: item.Descr = row[i].ToString(); break;
                        }

                    }
                }

                if (hasCode)
                    documents.Add(item);
            }

            // Switching the navigator off matters later: TsmiDelAndInsertAllToDBClick compares the
            // grid's rows with the table count only while it is enabled.
            stopNav();
            dgv.DataSource = documents;
            Application.DoEvents();

            sw.Stop();
            toolStripStatusLabel1.Text = string.Format("Време(excel): {0} ms", sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Public IExcelProps entry: it does nothing for a null column list, a null sheet or a
        /// start row below 1.
        /// </summary>
        public void setExcelProps(DataTable sheet, int startRow, string[] retArr) {
            if (retArr == null)
                return;

            using (new WaitCursor()) {
                if (sheet != null && startRow > 0) {

                    processSheet(sheet, retArr, startRow);

                    // Both numbers are the grid's row count, since the imported rows are not
                    // paged.
                    Text = "Номенклатура Видове документи" + " (" + dgv.Rows.Count.ToString() + " / " + dgv.Rows.Count.ToString() + ") - Заредени от Excel-ски файл";
                }

            }

        }

        /// <summary>
        /// The column names id, Code and Descr are the keys used to find cells in delete,
        /// double-click and the row-to-table conversion, and DataPropertyName binds each column to
        /// a Documents property.
        /// </summary>
        private void setGridColumns() {

            DataGridViewTextBoxColumn colid = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colDescr = new DataGridViewTextBoxColumn();

            colid.HeaderText = "id";
            colid.Name = "id";
            colid.DataPropertyName = "id";
            colid.Visible = false;

            colCode.HeaderText = "Код";
            colCode.Name = "Code";
            colCode.DataPropertyName = "Code";
            colCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            colCode.Resizable = DataGridViewTriState.True;

            colDescr.HeaderText = "Описание";
            colDescr.Name = "Descr";
            colDescr.DataPropertyName = "Descr";
            colDescr.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDescr.Resizable = DataGridViewTriState.True;

            dgv.Columns.AddRange(colid, colCode, colDescr);
        }

        /// <summary>
        /// find runs with the old page position, and then a new PageOffsetList for the fresh
        /// totalRecords replaces the navigator's entries.
        /// </summary>
        private void setNav() {
            using (new WaitCursor()) {

                bindingNav.Enabled = true;
                bindingNav.BindingSource = bindingElements;

                find();

                bindingElements.DataSource = new PageOffsetList(totalRecords, pageSize);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Binds a page list for zero records, so the navigator has no pages while the grid shows
        /// imported rows.
        /// </summary>
        private void stopNav() {
            using (new WaitCursor()) {

                bindingNav.Enabled = false;
                bindingElements.DataSource = new PageOffsetList(0, pageSize);

            }
        }
    }
}
