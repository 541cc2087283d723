/*
 * Shows one firm's products from the NomProducts table of the SQLite file as.db, up to 100 rows
 * per page, and lets the user search, delete, add, pick a row for a calling grid, import rows from
 * an Excel sheet and write the grid back to the table. Paging runs through bindingElements, whose
 * current item is cast to an int and used as the row offset; each change of it calls find, which
 * recounts the matching rows with getCount and loads that page through getOffset and execSQL. An
 * import replaces the grid's data source and calls stopNav, so tax arrays then sit in each Tax
 * cell's Tag instead of listTaxArr. Writing back goes through insertAll, which deletes the firm's
 * rows and then inserts in batches, or through insertAllVerify, which inserts row by row and skips
 * product codes already stored; both build SQL text for execNoSQL, which returns true on failure.
 * Each delete and insert is recorded in the Log table through intoLog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZalteNor.auxl;
using ZalteNor.model;
using BG.SAFT.Schema.XSD;
using ExcelDataReader;
using Products = ZalteNor.model.Products;

namespace ZalteNor.noms {

    /// <summary>
    /// Implements IExcelProps so that the Excel column dialog, which receives this form, can pass a
    /// sheet back through setExcelProps.
    /// </summary>
    public class NomProducts : Form, interfaces.IExcelProps {
        const string NOM_NAME = "Номенклатура Продукти";
        /// <summary>
        /// The file name is relative, so the database that opens depends on the process's working
        /// directory.
        /// </summary>
        const string dataSource = @"Data Source=as.db";
        /// <summary>
        /// The same value also sets the LIMIT in getOffset, the step given to PageOffsetList and
        /// the insert batch size that insertAll uses for tables under 1,000 rows.
        /// </summary>
        const int pageSize = 100;         // брой редове на страница при пагинацията

        /// <summary>
        /// Batch boundaries written by calculateStartEndPos and read by insertAll: the first entry
        /// is 0 and each later one is the end index of a batch.
        /// </summary>
        List<int> listNumbers;
        /// <summary>
        /// Holds one single-element tax array for each row of the current database page, at the
        /// same index as the grid row. execSQL rebuilds it on each load that returns rows, and a
        /// double-click uses it when the Tax cell has no Tag.
        /// </summary>
        List<ProductsProductTax[]> listTaxArr;

        /// <summary>
        /// Number of matching records for the current filter, set by find and used for the title
        /// and for the size of the page list.
        /// </summary>
        int totalRecords;

        /// <summary>
        /// Set only in picker mode; when it is null, a double-click copies nothing and the form
        /// stays open.
        /// </summary>
        DataGridView parentGrid;
        int parentGridRow;

        DataGridView dgv;
        BindingSource bindingElements;
        BindingNavigator bindingNav;
        ToolStripButton bindingNavigatorAddNewItem;
        ToolStripLabel bindingNavigatorCountItem;
        ToolStripButton bindingNavigatorDeleteItem;
        ToolStripButton bindingNavigatorMoveFirstItem;
        ToolStripButton bindingNavigatorMovePreviousItem;
        ToolStripSeparator bindingNavigatorSeparator;
        ToolStripTextBox bindingNavigatorPositionItem;
        ToolStripSeparator bindingNavigatorSeparator1;
        ToolStripButton bindingNavigatorMoveNextItem;
        ToolStripButton bindingNavigatorMoveLastItem;
        ToolStripSeparator bindingNavigatorSeparator2;
        Button btnFind;
        TextBox txtFind;
        ContextMenuStrip cnxmPopup;
        ToolStripMenuItem tsmiLoadFromFile;
        StatusStrip statusStrip1;
        ToolStripStatusLabel toolStripStatusLabel1;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem tsmiDelAndInsertAllToDB;
        ToolStripMenuItem tsmiInsertIfNotExistsToDB;

        /// <summary>
        /// Every query, insert, delete and log line is limited to this firm; it is set once in the
        /// constructor.
        /// </summary>
        int firmID = -1;
        string filePath = string.Empty;
        /// <summary>
        /// When true, setGridColumns hides five optional columns. setExcelProps then assigns Excel
        /// columns only to the columns that remain visible.
        /// </summary>
        bool hideOptional = false;
        /// <summary>
        /// Rows per INSERT statement, chosen again by calculateStartEndPos for each table.
        /// </summary>
        int bulk = 1_000;
        /// <summary>
        /// One more than the number of batches; insertAll loops lastNum - 1 times.
        /// </summary>
        int lastNum = 2;

        System.ComponentModel.IContainer components = null;

        #region Constructor
        /// <summary>
        /// The two flags are stored before setGridColumns runs, because that method reads
        /// hideOptional to decide which columns to hide. The first page then loads through setNav,
        /// and the time that step takes is shown in the status bar.
        /// </summary>
        public NomProducts(int firmID, bool hideOptional) {
            using (var wait = new WaitCursor()) {
                InitializeComponent();
                Icon = Properties.Resources.saft;

                this.firmID = firmID;
                this.hideOptional = hideOptional;

                // Without this, binding a List<Products> could add extra columns for its
                // properties. With it, only the columns built in setGridColumns appear, each
                // filled through its DataPropertyName.
                dgv.AutoGenerateColumns = false;
                // Rows come only from binding, so dgv.Rows.Count equals the number of bound
                // records. The title and the partial-page guard in TsmiDelAndInsertAllToDBClick
                // both rely on that count.
                dgv.AllowUserToAddRows = false;
                setGridColumns();           // на всеки стартиране се изрисуват колоните

                var sw = new Stopwatch();
                sw.Start();                     // стартиране на StopWatch за отчитане на времето за извличане на информация от Базата данни
                setNav();
                sw.Stop();                      // спиране на StopWatch за отчитане на времето за извличане на информация от Базата данни

                toolStripStatusLabel1.Text = string.Format("Време(зареждане): {0} ms", sw.ElapsedMilliseconds);

                StartPosition = FormStartPosition.CenterParent;

            }
        }

        /// <summary>
        /// Picker mode: the chained constructor has already built the grid and loaded the first
        /// page. This one then keeps the calling cell's grid and row so that a double-click can
        /// fill that row; a null cell leaves the form in plain browse mode.
        /// </summary>
        public NomProducts(int firmID, bool hideOptional, DataGridViewCell cell) : this(firmID, hideOptional) {
            using (var wait = new WaitCursor()) {
                if (cell != null) {
                    parentGrid = cell.DataGridView;
                    parentGridRow = cell.RowIndex;
                    StartPosition = FormStartPosition.CenterParent;
                }
            }
        }
        #endregion

        #region DataGridView, Navigation events
        /// <summary>
        /// Opens the new-product dialog modally with this form and the firm id; this handler does
        /// not reload the grid itself.
        /// </summary>
        void BindingNavigatorAddNewItemClick(object sender, EventArgs e) {
            new NomProductsNew(this, firmID).ShowDialog();      // модален диалог за вмъкване на нов продукт
        }

        /// <summary>
        /// Deletes the record behind the current grid row, found through the hidden id column and
        /// limited to this firm. With no current cell, or an id whose text does not parse as an
        /// integer, nothing happens.
        /// </summary>
        void BindingNavigatorDeleteItemClick(object sender, EventArgs e) {
            if (dgv.CurrentCell == null) return;
            if (dgv.CurrentCell.RowIndex < 0) return;
            int rowIdx = dgv.CurrentCell.RowIndex;
            int id = -1;
            if (!int.TryParse(dgv.Rows[rowIdx].Cells["id"].Value.ToString(), out id)) return;

            using (var wait = new WaitCursor()) {
                // The product code is read before the delete so that the log line can still name
                // it after find refreshes the grid.
                string prodCode = dgv.Rows[rowIdx].Cells["ProductCode"].Value.ToString();
                try {
                    using (var sqlite = new SQLiteConnection(dataSource)) {
                        sqlite.Open();

                        using (var cmd = new SQLiteCommand("DELETE FROM NomProducts WHERE FirmID = @firmID AND id = @id", sqlite)) {
                            cmd.Parameters.AddWithValue("@firmID", firmID);
                            cmd.Parameters.AddWithValue("@id", id);

                            // Only a positive affected count refreshes the grid, logs and informs
                            // the user; deleting an id that no longer exists changes nothing
                            // silently.
                            int affected = cmd.ExecuteNonQuery();
                            if (affected > 0) {
                                find();     // рефрешване на актуалния брой записи

                                var descr = string.Format("Изтрит продукт с id = {0}, код = {1}, фирма = {2}", id, prodCode, firmID);
                                intoLog(descr);
                                // Picks singular or plural wording: 1 gives "1 ред беше изтрит!",
                                // and 3 gives "3 реда бяха изтрити!".
                                if (affected == 1) descr = affected.ToString() + " ред беше изтрит!"; else descr = affected.ToString() + " реда бяха изтрити!";
                                MessageBox.Show(descr);
                            }
                        }
                    }
                }
                catch (SQLiteException ex) {
                    // Database errors are shown to the user with the inner exception; the grid is
                    // not refreshed in that case.
                    string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                    MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Raised when the navigator moves to another entry of the page list. find then takes the
        /// new offset from bindingElements.Current and reloads both the total and that page.
        /// </summary>
        void BindingElementsCurrentChanged(object sender, EventArgs e) {
            find();
        }

        /// <summary>
        /// Rebuilds the navigation through setNav rather than calling find alone, so the page list
        /// matches the count for the new filter.
        /// </summary>
        void BtnFindClick(object sender, EventArgs e) {
                setNav();
        }

        void DgvCellContentClick(object sender, DataGridViewCellEventArgs e) {
            // Only the Tax button column reacts. The tax editor opens modally for that cell at the
            // position from Util.getCellXY, prepared for this firm through setTaxTypeCode.
            if (e.ColumnIndex == dgv.Columns["Tax"].Index) {
                var gridForm = new GridViewForm(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(dgv, e.RowIndex, e.ColumnIndex), firmID);
                gridForm.setTaxTypeCode();

                gridForm.ShowDialog();
            }
        }

        void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            // двоен клик на клетка в grid-a с данните, като се игнорират клеткте от заглавния ред
            if (e.RowIndex > -1 && parentGrid != null) {
                // The loop starts at 1 to skip the hidden id column and writes to index i - 1. The
                // parent grid must therefore hold this grid's columns in the same order, without
                // id; for example, ProductCode at index 1 here lands in the parent's column 0.
                for (int i = 1; i < dgv.Rows[e.RowIndex].Cells.Count; i++) {
                    parentGrid.Rows[parentGridRow].Cells[i - 1].Value = dgv.Rows[e.RowIndex].Cells[i].Value;
                }
                // The taxes go in the Tag: an imported or edited row holds them there, a database page in listTaxArr.
                parentGrid.Rows[parentGridRow].Cells[dgv.Columns["Tax"].Index - 1].Tag = dgv.Rows[e.RowIndex].Cells["Tax"].Tag ?? (bindingNav.Enabled ? listTaxArr[e.RowIndex] : null);

                // Closing the form ends the pick once the parent row has its values and taxes.
                Close();
            }
        }

        /// <summary>
        /// Numbers rows across pages by adding the page offset. For example, with offset 200, the
        /// fifth visible row (RowIndex 4) shows 205. The header widens to the text width plus 40
        /// pixels and never shrinks back.
        /// </summary>
        void DgvRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            // изчертаване номерацията на редовете
            DataGridView grid = sender as DataGridView;
            int currentPosition = 0;
            // With no current item the offset is 0, so the numbering starts at 1.
            if (bindingElements.Current != null) currentPosition = (int)bindingElements.Current;
            string text = (e.RowIndex + 1 + currentPosition).ToString();

            var format = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            // изчисляване размерите на текстовото поле за изчертаване на номерацията
            var size = TextRenderer.MeasureText(text, Font);
            if (grid.RowHeadersWidth < size.Width + 40) {
                grid.RowHeadersWidth = size.Width + 40;
            }

            var rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(text, Font, SystemBrushes.ControlText, rect, format);
        }
        #endregion

        /// <summary>
        /// Replaces all of the firm's stored products with the rows in the grid.
        /// </summary>
        void TsmiDelAndInsertAllToDBClick(object sender, EventArgs e) {
            Application.DoEvents();             // отстранете блокирането след прекъсване
            // A database page that holds fewer rows than the table would replace them all.
            if (bindingNav.Enabled && dgv.Rows.Count < getCount())
                return;

            using (WaitCursor wait = new WaitCursor()) {
                // deleteAll returns true on failure, so a failed delete stops the work before any
                // insert runs.
                if (deleteAll()) return;                            // първо изтрива съдържанието на таблицата NomProducts
                DataTable dt = Util.getDataTableFromGrid(dgv);      // след това връща таблица от данни за да използва insertAll-a за всеки един ред
                // insertAll reloads the grid from the database through setNav when it succeeds, so
                // imported rows are then replaced by the first stored page.
                insertAll(dt);
            }
        }

        /// <summary>
        /// Adds only the grid rows whose product code is not yet stored for the firm. This path
        /// needs no partial-page guard because nothing is deleted first.
        /// </summary>
        void TsmiInsertIfNotExistsToDBClick(object sender, EventArgs e) {
            Application.DoEvents();             // отстранете блокирането след прекъсване

            using (WaitCursor wait = new WaitCursor()) {
                insertAllVerify(Util.getDataTableFromGrid(dgv));
            }
        }

        /// <summary>
        /// Lets the user choose an .xls or .xlsx file and opens the column-mapping dialog for it;
        /// the chosen path is kept in filePath.
        /// </summary>
        void TsmiLoadFromFile_Click(object sender, EventArgs e) {
            Application.DoEvents();             // отстранете блокирането след прекъсване

            string ext = string.Empty;
            // зарежда данни от файл
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "XLSX files|*.xlsx|XLS files|*.xls";
            fileDialog.Title = "Избор на файл за импорт на данни";
            fileDialog.CheckFileExists = true;

            if (fileDialog.ShowDialog() == DialogResult.OK) {

                filePath = fileDialog.FileName;
                ext = Path.GetExtension(filePath);
                // A file name without an extension stops here without a message.
                if (string.IsNullOrWhiteSpace(ext)) return;

                // The extension is compared in lower case, so "Book.XLSX" is accepted as well.
                if (ext.ToLower().Equals(".xls") || ext.ToLower().Equals(".xlsx")) {
                    try {
                        using (var wait = new WaitCursor()) {
                            // The dialog gets this form as its IExcelProps, the grid's columns and
                            // the sheet label "Продукти". Rows reach the grid only through
                            // setExcelProps, and any exception raised while the dialog runs is
                            // shown by the catch below.
                            new ExcelProperties(this, filePath, dgv.Columns, "Продукти").ShowDialog();
                        }
                    }
                    catch (Exception ex) {
                        string message = string.Format("Възникна грешка в параметрите за Excel: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                        MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else {
                    MessageBox.Show("Моля, изберете Excel-ски или Текстов файл.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
        }

        /// <summary>
        /// Pressing Enter in the search box does the same as the Find button.
        /// </summary>
        void TxtFindKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                using (var wait = new WaitCursor()) {
                    setNav();
                }
            }
        }

        #region Methods
        /// <summary>
        /// Splits dt into insert batches. Example: 2,500 rows gives bulk 1,000, listNumbers [0,
        /// 1000, 2000, 2500] and lastNum 4, so there are three batches. Example: 500 rows gives
        /// bulk 100, boundaries 0, 100, …, 500 and lastNum 6. Example: 50 or 0 rows leaves only [0]
        /// with lastNum 2, so there is one batch.
        /// </summary>
        void calculateStartEndPos(DataTable dt) {
            // Tables under 1,000 rows use pageSize (100) rows per statement; larger tables use
            // 1,000.
            bulk = dt.Rows.Count < 1_000 ? pageSize : 1_000;

            listNumbers = new List<int>();
            int end = 0;
            int start = 0;
            listNumbers.Add(start);

            if (dt.Rows.Count > bulk) {
                while (end < dt.Rows.Count) {
                    end += bulk;
                    // The last boundary is clamped to the row count, so the final batch may be
                    // shorter, such as 2000 to 2500.
                    if (end > dt.Rows.Count) end = dt.Rows.Count;
                    listNumbers.Add(end);
                }
            }

            if (listNumbers.Count > 1) {
                // When there are no boundaries beyond 0, lastNum stays 2. insertAll then runs once
                // and uses dt.Rows.Count as the end.
                lastNum = listNumbers.Count;
            } else {
                lastNum = 2;
            }
        }

        /// <summary>
        /// Returns true on failure, following execNoSQL's convention. firmID is an int, so it is
        /// placed into the SQL text directly.
        /// </summary>
        bool deleteAll() {
            if (execNoSQL($"DELETE FROM NomProducts WHERE FirmID = {firmID}")) {
                intoLog("Изтриване продукти... Възникна Грешка!");
                MessageBox.Show("Възникна грешка при изтриването на продуктите!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            intoLog("Изтриване продукти за фирма " + firmID);
            return false;
        }

        /// <summary>
        /// Reads the result by column position, so the table's columns must stay in this order: id,
        /// FirmID, ProductCode, … Tax. Each row becomes a Products item and also gets a matching
        /// tax array in listTaxArr.
        /// </summary>
        void execSQL(DbCommand command) {
            using (var reader = command.ExecuteReader()) {
                var list = new List<Products>();       // Колекция Продукти
                if (reader.HasRows) {
                    // The list is recreated only when the query returns rows.
                    listTaxArr = new List<ProductsProductTax[]>();

                    while (reader.Read()) {     // запълваме го с данни
                        Products line = new Products();
                        line.id = reader.GetInt32(0);
                        line.FirmID = reader.GetInt32(1);
                        line.ProductCode = reader.GetString(2);
                        line.GoodsServicesID = reader.GetString(3);
                        line.ProductGroup = reader.GetString(4);
                        line.Description = reader.GetString(5);
                        line.ProductCommodityCode = reader.GetString(6);
                        line.ProductNumberCode = reader.GetString(7);
                        line.ValuationMethod = reader.GetString(8);
                        line.UOMBase = reader.GetString(9);
                        line.UOMStandard = reader.GetString(10);
                        line.UOMToUOMBaseConversionFactor = reader.GetString(11);
                        line.Tax = reader.GetString(12);

                        // заявка за данъци
                        var taxArr = new List<ProductsProductTax>();
                        var tax = new ProductsProductTax();
                        taxArr.Add(tax);
                        // The tax object is added before its codes are set; the list holds the
                        // same instance, so it sees the values assigned below.
                        listTaxArr.Add(taxArr.ToArray());

                        // Default codes used when the stored Tax is empty, too short or does not
                        // start with three digits.
                        tax.TaxType = "000";
                        tax.TaxCode = "000000";

                        if (!string.IsNullOrWhiteSpace(line.Tax)) {
                            // A value longer than three characters whose first three characters
                            // parse as an integer sets both codes. For example, "1001234" gives
                            // TaxType "100" and TaxCode "1001234", while "0201234" gives TaxType
                            // "20" because parsing drops the leading zero.
                            if (line.Tax.Length > 3) {
                                if (int.TryParse(line.Tax.Substring(0, 3), out int type)) {
                                    tax.TaxType = type.ToString();
                                    tax.TaxCode = line.Tax;
                                }
                            }
                        }

                        list.Add(line);
                    }
                }

                // Binding even an empty list clears the rows of an earlier page or import.
                dgv.DataSource = list;
            }
        }

        /// <summary>
        /// Runs one statement on a new connection and returns false on success and true on an
        /// SQLiteException. The error text is not shown, so each caller reports the failure itself.
        /// </summary>
        bool execNoSQL(string sql) {
            int ret = 0;

            try {
                using (var sqlite = new SQLiteConnection(dataSource)) {
                    sqlite.Open();

                    using (SQLiteCommand command = new SQLiteCommand(sql, sqlite)) {
                        ret = command.ExecuteNonQuery();
                    }
                }
                return false;
            }
            catch (SQLiteException ex) {
                string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
            }
            return true;
        }

        /// <summary>
        /// Връща общият брой на редовете в DataGridView-to и ги отпечатва на главния Form-as
        /// </summary>
        public void find() {
            // Reads the filter from txtFind each time, so the count and the page use the same
            // trimmed text. getOffset takes the offset from bindingElements.Current.
            totalRecords = getCount(txtFind.Text.Trim());

            getOffset(txtFind.Text.Trim());
            
            // The title shows the rows on this page over the total that match, for example "(100 /
            // 245)", followed by the filter when there is one.
            Text = NOM_NAME + " (" + dgv.Rows.Count + " / " + totalRecords + ")";
            if (!txtFind.Text.Trim().Equals("")) Text += " - Филтър: " + txtFind.Text;
        }

        /// <summary>
        /// Взима всички записи фирмата от таблицата и ги предава за показване в DataGridView-a
        /// </summary>
        void getAll() {
            // Loads all of the firm's rows in one query with no LIMIT, through the same execSQL
            // mapping used for pages.
            try {
                using (var sqlite = new SQLiteConnection(dataSource)) {
                    sqlite.Open();

                    // селектиране на продуктите на фирмата
                    using (var command = new SQLiteCommand("SELECT * FROM NomProducts WHERE FirmID = @firmID", sqlite)) {
                        command.Parameters.AddWithValue("@firmID", firmID);

                        execSQL(command);       // изпълнение на SQLite заявката
                    }
                }
            }
            catch (SQLiteException ex) {
                string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // totalRecords is not recounted here, so the title shows the last count that find
            // stored.
            Text = NOM_NAME + " (" + dgv.Rows.Count + " / " + totalRecords + ")";
        }

        /// <summary>
        /// Връща броя на всички редове от таблицата въз основа на филтрирането
        /// </summary>
        /// <param name="filter">Търсещ низ - текст ако има такъв</param>
        /// <returns>Броят на записите</returns>
        int getCount(string filter = "") {
            // These filter conditions must stay the same as the ones in getOffset; otherwise the
            // total and the pages would disagree.
            string sql = "SELECT COUNT(*) FROM NomProducts WHERE FirmID = @firmID";
            if (!string.IsNullOrEmpty(filter)) {
                sql += " AND (ProductCode LIKE @filter" +
                       "\tOR  GoodsServicesID LIKE @filter" +
                       "  OR  ProductGroup LIKE @filter" +
                       "  OR  Description LIKE @filter" +
                       "  OR  ProductCommodityCode LIKE @filter" +
                       "  OR  ProductNumberCode LIKE @filter" +
                       "  OR  ValuationMethod LIKE @filter" +
                       "  OR  UOMBase LIKE @filter" +
                       "  OR  UOMStandard LIKE @filter" +
                       "  OR  UOMToUOMBaseConversionFactor LIKE @filter" +
                       "  OR  Tax LIKE @filter)";
            }

            try {
                using (var sqlite = new SQLiteConnection(dataSource)) {
                    sqlite.Open();

                    using (var command = new SQLiteCommand(sql, sqlite)) {
                        command.Parameters.AddWithValue("@firmID", firmID);
                        // The filter is wrapped in % on both sides, so "ab" matches any column
                        // that contains "ab". Any % or _ typed by the user still works as a LIKE
                        // wildcard.
                        if (!string.IsNullOrEmpty(filter)) command.Parameters.AddWithValue("@filter", "%" + filter + "%");

                        var val = command.ExecuteScalar();                          // изпълнение и връщане на първоначалната стойност от база данни
                        int count = 0;
                        // COUNT(*) always returns a value, and it is read through its text.
                        int.TryParse(val.ToString(), out count);
                        return count;                                         // връщане на общия брой
                    }
                }
            }
            catch (SQLiteException ex) {
                string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // After an error the method returns 0, so the title and the page list then show no
            // records.
            return 0;
        }
      
        /// <summary>
        /// Взима записите от таблицата с нужната OFFSET и LIMIT стойности
        /// </summary>
        /// <param name="filter">Търсещ низ - текст ако има такъв</param>
        void getOffset(string filter = "") {
            // Loads one page: up to pageSize rows of the firm that match the filter, starting at
            // the offset held by the navigator.
            string where = "", sql;
            if (!string.IsNullOrEmpty(filter)) {
                where = " AND (ProductCode LIKE @filter" +
                        "\tOR  GoodsServicesID LIKE @filter" +
                        "  OR  ProductGroup LIKE @filter" +
                        "  OR  Description LIKE @filter" +
                        "  OR  ProductCommodityCode LIKE @filter" +
                        "  OR  ProductNumberCode LIKE @filter" +
                        "  OR  ValuationMethod LIKE @filter" +
                        "  OR  UOMBase LIKE @filter" +
                        "  OR  UOMStandard LIKE @filter" +
                        "  OR  UOMToUOMBaseConversionFactor LIKE @filter" +
                        "  OR  Tax LIKE @filter)";
            }

            // Ordering by id keeps pages stable, so consecutive offsets neither repeat nor skip
            // rows.
            sql = @"SELECT *
                    FROM NomProducts 
                    WHERE FirmID = @firmID" + where + @" ORDER BY id 
                    LIMIT @limit OFFSET @offset;
                  ";

            try {
                using (var sqlite = new SQLiteConnection(dataSource)) {
                    sqlite.Open();

                    using (var command = new SQLiteCommand(sql, sqlite)) {
                        command.Parameters.AddWithValue("@firmID", firmID);
                        if (!string.IsNullOrEmpty(filter)) command.Parameters.AddWithValue("@filter", "%" + filter + "%");
                        command.Parameters.AddWithValue("@limit", pageSize);
                        int currentPosition = 0;
                        // While navigation is stopped or not yet bound, Current is null and the
                        // query starts at offset 0.
                        if (bindingElements.Current != null) currentPosition = (int)bindingElements.Current;
                        command.Parameters.AddWithValue("@offset", currentPosition);

                        execSQL(command);       // изпълнение на SQLite заявката
                    }
                }
            }
            catch (SQLiteException ex) {
                string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Uses the totalRecords value that find computed just before calling this method.
            Text = NOM_NAME + " (" + dgv.Rows.Count + " / " + totalRecords + ")";
        }

        /// <summary>
        /// Вмъкване редовете в NomProducts от подадената табица с данни - изтрива всички преди това
        /// </summary>
        /// <param name="dt"></param>
        void insertAll(DataTable dt) {
            // Inserts every row of dt in batches, each batch as one multi-row INSERT. dt row i is
            // paired with grid row i to read the Tax Tag, so dt must follow the grid's row order.
            var sw = new Stopwatch();
            sw.Start();                     // стартиране на StopWatch за отчитане на времето за извличане на информация от Базата данни

            calculateStartEndPos(dt);
            
            for (int no = 0; no < lastNum - 1; no++) {

                int start = listNumbers[no];
                int end = dt.Rows.Count;
                // With a single batch (lastNum 2), the end is the row count; otherwise it is the
                // next stored boundary.
                if (lastNum > 2) end = listNumbers[no + 1];
                bool addComma = false;
                bool err = false;

                string sql = "INSERT INTO NomProducts(FirmID, ProductCode, GoodsServicesID, ProductGroup, Description, ProductCommodityCode, ProductNumberCode, ValuationMethod, UOMBase, UOMStandard, UOMToUOMBaseConversionFactor, Tax) VALUES";
                for (int i = start; i < end; i++) {
                    // Places a comma between value tuples, but not before the first tuple of a
                    // batch.
                    if (i > start) sql += ",";

                    string tax = dt.Rows[i]["Tax"].ToString();
                    // A Tag set by import or by the tax editor takes precedence over the Tax text,
                    // and the first TaxCode in the array is stored.
                    if (dgv.Rows[i].Cells["Tax"].Tag != null) tax = ((ProductsProductTax[]) dgv.Rows[i].Cells["Tax"].Tag)[0].TaxCode;

                    // String values lose every apostrophe, so "O'Neil" is stored as "ONeil".
                    // firmID goes in without quotes.
                    sql += string.Format("({0}, '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{11}')", 
                                            firmID, 
                                            dt.Rows[i]["ProductCode"].ToString().Replace("'", ""),
                                            dt.Rows[i]["GoodsServicesID"].ToString().Replace("'", ""),
                                            dt.Rows[i]["ProductGroup"].ToString().Replace("'", ""),
                                            dt.Rows[i]["Description"].ToString().Replace("'", ""),
                                            dt.Rows[i]["ProductCommodityCode"].ToString().Replace("'", ""),
                                            dt.Rows[i]["ProductNumberCode"].ToString().Replace("'", ""),
                                            dt.Rows[i]["ValuationMethod"].ToString().Replace("'", ""),
                                            dt.Rows[i]["UOMBase"].ToString().Replace("'", ""),
                                            dt.Rows[i]["UOMStandard"].ToString().Replace("'", ""),
                                            dt.Rows[i]["UOMToUOMBaseConversionFactor"].ToString().Replace("'", ""),
                                            (tax ?? "").Replace("'", "")
                                        );
                    // Despite its name, addComma only marks that the batch has at least one tuple;
                    // an empty table therefore skips the statement.
                    addComma = true;
                }

                if (addComma) err = execNoSQL(sql);

                // A failed batch stops the run and shows the SQL. Batches that already ran stay in
                // the table, because each statement runs on its own connection.
                if (err) {
                    intoLog("Вмъкване продукти... Възникна Грешка!");
                    MessageBox.Show("Възникна грешка при вмъкването на продуктите!" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

            }
            sw.Stop();                      // спиране на StopWatch за отчитане на времето
            toolStripStatusLabel1.Text = string.Format("Време(вмъкване): {0}", sw.Elapsed);

            intoLog("Вмъкване продукти за фирма " + firmID);
            // Reloads the stored data through setNav, which turns navigation back on after an
            // import.
            setNav();

            Application.DoEvents();
            MessageBox.Show("Всички продукти бяха вмъкнати успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Вмъкване редовете в NomProducts от подадената табица с данни - актуализира само редовете, които ги няма
        /// </summary>
        /// <param name="dt"></param>
        public void insertAllVerify(DataTable dt) {
            // Inserts each row of dt on its own, but only when isRecordExists finds no product
            // with that code for the firm. This method is public so that other forms can hand it a
            // table of their own.
            var sw = new Stopwatch();
            sw.Start();                     // стартиране на StopWatch за отчитане на времето за извличане на информация от Базата данни
            bool gridTable = dt.Columns.Contains("Tax");     // the new-product dialog's table has no Tax, and its rows are not the grid's

            for (int i = 0; i < dt.Rows.Count; i++) {
                if (!isRecordExists(dt.Rows[i])) {

                    string sql = "INSERT INTO NomProducts(FirmID, ProductCode, GoodsServicesID, ProductGroup, Description, ProductCommodityCode, ProductNumberCode, ValuationMethod, UOMBase, UOMStandard, UOMToUOMBaseConversionFactor, Tax) VALUES";

                    string tax = gridTable ? dt.Rows[i]["Tax"].ToString() : "";
                    // The Tag is read only for a grid table and only while i is within the grid's
                    // rows.
                    if (gridTable && i < dgv.Rows.Count && dgv.Rows[i].Cells["Tax"].Tag != null) tax = ((ProductsProductTax[])dgv.Rows[i].Cells["Tax"].Tag)[0].TaxCode;
                    sql += string.Format("({0}, '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{11}')",
                                            firmID,
                                            dt.Rows[i]["ProductCode"].ToString().Replace("'", ""),
                                            dt.Rows[i]["GoodsServicesID"].ToString().Replace("'", ""),
                                            dt.Rows[i]["ProductGroup"].ToString().Replace("'", ""),
                                            dt.Rows[i]["Description"].ToString().Replace("'", ""),
                                            dt.Rows[i]["ProductCommodityCode"].ToString().Replace("'", ""),
                                            dt.Rows[i]["ProductNumberCode"].ToString().Replace("'", ""),
                                            dt.Rows[i]["ValuationMethod"].ToString().Replace("'", ""),
                                            dt.Rows[i]["UOMBase"].ToString().Replace("'", ""),
                                            dt.Rows[i]["UOMStandard"].ToString().Replace("'", ""),
                                            dt.Rows[i]["UOMToUOMBaseConversionFactor"].ToString().Replace("'", ""),
                                            (tax ?? "").Replace("'", "")
                                        );

                    // Each insert is a separate statement. A failure stops the loop, and the rows
                    // already added stay in the table.
                    bool err = execNoSQL(sql);

                    if (err) {
                        intoLog("Вмъкване продукти... Възникна Грешка!");
                        MessageBox.Show("Възникна грешка при вмъкването на продуктите!\n\n" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                } 
            }

            sw.Stop();                      // спиране на StopWatch за отчитане на времето за извличане на информация от Базата данни
            toolStripStatusLabel1.Text = string.Format("Време: {0}", sw.Elapsed);

            intoLog("Вмъкване продукти за фирма " + firmID);
            // Reloads the stored data, as insertAll does, so the grid shows the table after the
            // additions.
            setNav();

            Application.DoEvents();
            MessageBox.Show("Всички продукти бяха обработени успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        void intoLog(string descr) {
            // Period and Type are written as empty strings. Apostrophes in descr are doubled, so
            // they are kept rather than stripped, and the time is written as the current culture's
            // text for DateTime.Now.
            string sql = string.Format("INSERT INTO Log(FirmID, Period, Type, Descr, dt) " +
                                       "VALUES({0},'{1}','{2}','{3}','{4}')", firmID, "", "", (descr ?? "").Replace("'", "''"), DateTime.Now);

            // The result is ignored, so a failed log write never stops the action being logged.
            execNoSQL(sql);
        }

        /// <summary>
        /// Counts the firm's products whose code equals the value at index 1 of the row and returns
        /// true when any exist; an error is shown and counts as not existing.
        /// </summary>
        bool isRecordExists(DataRow lineArray) {
            // проверка за уникалността на записите - ако го има ги игнорира
            int i = 1;
            string productCode = null;
            var sqlArr = new List<string>();
            sqlArr.Add("SELECT COUNT(*) FROM NomProducts WHERE FirmID = " + firmID);
            // A row with only one column adds no code condition. Then any stored product of the
            // firm makes the method return true.
            if (lineArray.ItemArray.Count() > i) {
                sqlArr.Add(" AND ProductCode = @productCode");
                productCode = (lineArray[i++]?.ToString() ?? "").Replace("'", "");     // stored without apostrophes
            }
            string sql = string.Join("", sqlArr.ToArray());

            try {
                using (var sqlite = new SQLiteConnection(dataSource)) {
                    sqlite.Open();

                    using (var command = new SQLiteCommand(sql, sqlite)) {
                        // The code is passed as a parameter, with apostrophes already stripped to
                        // match how the insert methods store it.
                        if (productCode != null) command.Parameters.AddWithValue("@productCode", productCode);

                        var val = command.ExecuteScalar();                          // изпълнение и връщане на първоначалната стойност от база данни
                        int count = 0;
                        int.TryParse(val.ToString(), out count);
                        if (count > 0) {
                            return true;
                        }
                    }
                }
            }
            catch (SQLiteException ex) {
                string message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return false;
        }

        /// <summary>
        /// Turns the sheet rows into Products, using retArr as the Excel column name for each
        /// field. Index 0 is ProductCode, index 10 is Tax, and the rest follow the grid's column
        /// order. The result is then bound to the grid with navigation stopped.
        /// </summary>
        void processSheet(DataTable fileTable, IList<string> retArr, int startRow = 0) {

            var sw = new Stopwatch();
            sw.Start();                     // стартиране на StopWatch за отчитане на времето за извличане на информация от Базата данни

            IEnumerable<DataRow> sheetCollection;
            // startRow counts from 1. For example, startRow 3 skips two rows, while a negative
            // value keeps all rows; Skip treats -1 (from startRow 0) as 0.
            if (startRow < 0)
                sheetCollection = fileTable.AsEnumerable();
            else
                sheetCollection = fileTable.AsEnumerable().Skip(startRow - 1);

            var list = new List<Products>();

            // копира данните до списък с продукти
            foreach (DataRow row in sheetCollection) { // Loop over the rows.
                int idx = 0;

                Products line = new Products();
                bool addLine = false;
                // The position i in retArr chooses the field in the switch below, so the order of
                // retArr must match the grid's columns after id.
                for (int i = 0; i < retArr.Count(); i++) {
                    idx = Util.xlsColNameToNum(retArr[i]) - 1;
                    if (idx < 0) continue;     // няма въведена стойност във всяка една клетка

                    // A blank ProductCode cell ends the work on this row before addLine is set, so
                    // the row is dropped. A row without a ProductCode mapping is never added
                    // either.
                    if (i == 0 && row.ItemArray.Count() > idx && string.IsNullOrWhiteSpace(row[idx].ToString().Trim())) {
                        break;
                    }
                    if (row.ItemArray.Count() > idx) {
                        switch (i) {
                            case 0:
                                line.ProductCode = row[idx].ToString();
                                addLine = true;
                                break;
                            case 1: line.GoodsServicesID = row[idx].ToString(); break;
                            case 2: line.ProductGroup = row[idx].ToString(); break;
                            case 3: line.Description = row[idx].ToString(); break;
                            case 4: line.ProductCommodityCode = row[idx].ToString(); break;
                            case 5: line.ProductNumberCode = row[idx].ToString(); break;
                            case 6: line.ValuationMethod = row[idx].ToString(); break;
                            case 7: line.UOMBase = row[idx].ToString(); break;
                            case 8: line.UOMStandard = row[idx].ToString(); break;
                            case 9: line.UOMToUOMBaseConversionFactor = row[idx].ToString(); break;
                            case 10: line.Tax = row[idx].ToString(); break;
                        }
                    }
                }
                // Only rows that got a ProductCode reach the grid.
                if (addLine)
                    list.Add(line);
            }

            // Disables the navigator first, so the double-click and delete-all paths treat the
            // grid as imported data rather than as a database page.
            stopNav();

            dgv.DataSource = list;          // за да не пресъздава дадения grid

            // зареждане на данъчни стойности за Exel файлове
            if (dgv.Rows.Count > 0) {
                // Turns each non-empty Tax text into a one-element tax array, using the same
                // parsing rule as execSQL.
                for (int i = 0; i < dgv.Rows.Count; i++) {
                    var taxCell = dgv.Rows[i].Cells["Tax"];
                    if (taxCell.Value != null && !string.IsNullOrWhiteSpace(taxCell.Value.ToString())) {
                        // заявка за данъци
                        var taxArr = new List<ProductsProductTax>();
                        var tax = new ProductsProductTax();
                        taxArr.Add(tax);

                        tax.TaxType = "000";
                        tax.TaxCode = "000000";

                        string value = taxCell.Value.ToString();

                        if (value.Length > 3) {
                            if (int.TryParse(value.Substring(0, 3), out int type)) {
                                tax.TaxType = type.ToString();
                                tax.TaxCode = value;
                            }
                        }

                        // The array is kept in the Tag for insertAll and for the double-click, and
                        // the visible value becomes the number of taxes, which is "1" here.
                        taxCell.Tag = taxArr.ToArray();
                        taxCell.Value = taxArr.Count.ToString();
                    }
                }
            }

            Application.DoEvents();

            sw.Stop();                      // спиране на StopWatch за отчитане на времето за извличане на информация от Базата данни
            toolStripStatusLabel1.Text = string.Format("Време(excel): {0} ms", sw.ElapsedMilliseconds);

        }

        /// <summary>
        /// След дадени параметри извиква обработката данните от Excel table
        /// </summary>
        /// <param name="sheet">Таблица от данни от Excel файл</param>
        /// <param name="startRow">Първи ред от Excel файловете</param>
        /// <param name="retArr">Масив от стойности определящи кои колони от Excel файла с каква стойност да се изтеглят</param>
        public void setExcelProps(DataTable sheet, int startRow, string[] retArr) {
            // Builds the column mapping and loads the sheet only when a sheet is given and
            // startRow is at least 1; a null retArr returns at once.
            if (retArr == null) return;
            using (var wait = new WaitCursor()) {
                if (sheet != null && startRow > 0) {
                    // Has one slot for each grid column except id, so slot i - 1 lines up with the
                    // field index used in processSheet.
                    string[] colArr = new string[dgv.Columns.Count - 1];
                    int no = 0;
                    for (int i = 1; i < dgv.Columns.Count; i++) {
                        // Entries of retArr fill only the visible columns, in order, and hidden
                        // columns keep a null slot. With hideOptional, the first entry goes to
                        // ProductCode and the second to Description.
                        if (dgv.Columns[i].Visible) {
                            if (no < retArr.Length) {
                                colArr[i - 1] = retArr[no++];
                            }
                        }
                    }
                    processSheet(sheet, colArr, startRow);

                    // Imported rows have no total in the database, so the title shows the row
                    // count twice.
                    Text = NOM_NAME + " (" + dgv.Rows.Count + " / " + dgv.Rows.Count + ") - Заредени от Excel-ски файл";
                }
            }
        }

        /// <summary>
        /// Builds the grid's columns in a fixed order. The hidden id column comes first, and the
        /// others follow the Products fields. execSQL's positions, processSheet's field indexes,
        /// setExcelProps' slots and the double-click copy all depend on this order.
        /// </summary>
        void setGridColumns() {
            DataGridViewTextBoxColumn idColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ProductCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn GoodsServicesID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ProductGroup = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Description = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ProductCommodityCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ProductNumberCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ValuationMethod = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn UOMBase = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn UOMStandard = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn UOMToUOMBaseConversionFactor = new DataGridViewTextBoxColumn();
            // Tax is a button column; clicking it opens the tax editor in DgvCellContentClick.
            DataGridViewButtonColumn Tax = new DataGridViewButtonColumn();

            // 
            // idColumn
            // 
            idColumn.HeaderText = "id";
            idColumn.Name = "id";
            idColumn.DataPropertyName = "id";
            idColumn.Visible = false;
            // 
            // ProductCode
            // 
            ProductCode.HeaderText = "Код";
            ProductCode.Name = "ProductCode";
            ProductCode.DataPropertyName = "ProductCode";
            ProductCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ProductCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // GoodsServicesID
            // 
            GoodsServicesID.HeaderText = "*Продукт/Услуга";
            GoodsServicesID.Name = "GoodsServicesID";
            GoodsServicesID.DataPropertyName = "GoodsServicesID";
            GoodsServicesID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            GoodsServicesID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ProductGroup
            // 
            ProductGroup.HeaderText = "*Група";
            ProductGroup.Name = "ProductGroup";
            ProductGroup.DataPropertyName = "ProductGroup";
            ProductGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ProductGroup.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Description
            // 
            Description.HeaderText = "Описание";
            Description.Name = "Description";
            Description.DataPropertyName = "Description";
            Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            Description.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ProductCommodityCode
            // 
            ProductCommodityCode.HeaderText = "Код по NC8_TARIC";
            ProductCommodityCode.Name = "ProductCommodityCode";
            ProductCommodityCode.DataPropertyName = "ProductCommodityCode";
            ProductCommodityCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ProductCommodityCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ProductNumberCode
            // 
            ProductNumberCode.HeaderText = "*EAN / баркод / код етикет";
            ProductNumberCode.Name = "ProductNumberCode";
            ProductNumberCode.DataPropertyName = "ProductNumberCode";
            ProductNumberCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ProductNumberCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ValuationMethod
            // 
            ValuationMethod.HeaderText = "*Метод за оценка";
            ValuationMethod.Name = "ValuationMethod";
            ValuationMethod.DataPropertyName = "ValuationMethod";
            ValuationMethod.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ValuationMethod.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // UOMBase
            // 
            UOMBase.HeaderText = "Основна мерна единица";
            UOMBase.Name = "UOMBase";
            UOMBase.DataPropertyName = "UOMBase";
            UOMBase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            UOMBase.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // UOMStandard
            // 
            UOMStandard.HeaderText = "Стандартна мерна единица";
            UOMStandard.Name = "UOMStandard";
            UOMStandard.DataPropertyName = "UOMStandard";
            UOMStandard.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            UOMStandard.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // UOMToUOMBaseConversionFactor
            // 
            UOMToUOMBaseConversionFactor.HeaderText = "Коеф. на преобразуване мерни единици";
            UOMToUOMBaseConversionFactor.Name = "UOMToUOMBaseConversionFactor";
            UOMToUOMBaseConversionFactor.DataPropertyName = "UOMToUOMBaseConversionFactor";
            UOMToUOMBaseConversionFactor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            UOMToUOMBaseConversionFactor.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Tax
            // 
            Tax.HeaderText = "*Данъци";
            Tax.Name = "Tax";
            Tax.DataPropertyName = "Tax";
            Tax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            Tax.Resizable = System.Windows.Forms.DataGridViewTriState.True;

            dgv.Columns.AddRange(new DataGridViewColumn[] {
                                    idColumn,
                                    ProductCode,
                                    GoodsServicesID,
                                    ProductGroup,
                                    Description,
                                    ProductCommodityCode,
                                    ProductNumberCode,
                                    ValuationMethod,
                                    UOMBase,
                                    UOMStandard,
                                    UOMToUOMBaseConversionFactor,
                                    Tax
                                });

            // The columns are hidden only after they are added, and each keeps its slot in
            // setExcelProps as null.
            if (hideOptional) {
                GoodsServicesID.Visible = false;
                ProductGroup.Visible = false;
                ProductNumberCode.Visible = false;
                ValuationMethod.Visible = false;
                Tax.Visible = false;
            }
        }

        /// <summary>
        /// Задава BindingNavigator-a на формата
        /// </summary>
        void setNav() {
            // Turns navigation back on, counts and loads the first page through find, and then
            // builds the page list from the new totalRecords.
            using (var wait = new WaitCursor()) {
                bindingNav.Enabled = true;
                bindingNavigatorAddNewItem.Enabled = true;
                bindingNavigatorDeleteItem.Enabled = true;

                bindingNav.BindingSource = bindingElements;     // на всеки стартиране зарежда BindingSource-a
                find();             // актуализиране броя на записите в title-a на формата
                // задаване на страници с редове от dgv
                bindingElements.DataSource = new PageOffsetList(totalRecords, pageSize);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Used while the grid shows imported rows: the navigator is disabled and gets an empty
        /// page list, so it no longer drives database paging.
        /// </summary>
        void stopNav() {
            using (var wait = new WaitCursor()) {
                bindingNav.Enabled = false;
                bindingElements.DataSource = new PageOffsetList(0, pageSize);
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Releases the components container, which owns the context menu, binding source and
        /// navigator, before the form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The navigator's built-in AddNewItem and DeleteItem are set to null, so
        /// its add and delete buttons run only the handlers in this form, while the move buttons
        /// step through bindingElements' page list.
        /// </summary>
        void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NomProducts));
            dgv = new DataGridView();
            cnxmPopup = new ContextMenuStrip(components);
            tsmiLoadFromFile = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            tsmiDelAndInsertAllToDB = new ToolStripMenuItem();
            tsmiInsertIfNotExistsToDB = new ToolStripMenuItem();
            bindingElements = new BindingSource(components);
            bindingNav = new BindingNavigator(components);
            bindingNavigatorCountItem = new ToolStripLabel();
            bindingNavigatorMoveFirstItem = new ToolStripButton();
            bindingNavigatorMovePreviousItem = new ToolStripButton();
            bindingNavigatorSeparator = new ToolStripSeparator();
            bindingNavigatorPositionItem = new ToolStripTextBox();
            bindingNavigatorSeparator1 = new ToolStripSeparator();
            bindingNavigatorMoveNextItem = new ToolStripButton();
            bindingNavigatorMoveLastItem = new ToolStripButton();
            bindingNavigatorSeparator2 = new ToolStripSeparator();
            bindingNavigatorAddNewItem = new ToolStripButton();
            bindingNavigatorDeleteItem = new ToolStripButton();
            btnFind = new Button();
            txtFind = new TextBox();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(dgv)).BeginInit();
            cnxmPopup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bindingElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingNav)).BeginInit();
            bindingNav.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // dgv
            // 
            dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgv.BackgroundColor = SystemColors.Window;
            dgv.BorderStyle = BorderStyle.Fixed3D;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.ContextMenuStrip = cnxmPopup;
            dgv.Location = new Point(0, 28);
            dgv.Name = "dgv";
            dgv.Size = new Size(434, 184);
            dgv.TabIndex = 1;
            dgv.CellContentClick += new DataGridViewCellEventHandler(DgvCellContentClick);
            dgv.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(DgvCellMouseDoubleClick);
            dgv.RowPostPaint += new DataGridViewRowPostPaintEventHandler(DgvRowPostPaint);
            // 
            // cnxmPopup
            // 
            cnxmPopup.Items.AddRange(new ToolStripItem[] {
                                    tsmiLoadFromFile,
                                    toolStripSeparator1,
                                    tsmiDelAndInsertAllToDB,
                                    tsmiInsertIfNotExistsToDB});
            cnxmPopup.Name = "cnxPopup";
            cnxmPopup.Size = new Size(187, 76);
            // 
            // tsmiLoadFromFile
            // 
            tsmiLoadFromFile.Name = "tsmiLoadFromFile";
            tsmiLoadFromFile.Size = new Size(186, 22);
            tsmiLoadFromFile.Text = "Зареди от файл";
            tsmiLoadFromFile.Click += new EventHandler(TsmiLoadFromFile_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(183, 6);
            // 
            // tsmiDelAndInsertAllToDB
            // 
            tsmiDelAndInsertAllToDB.Name = "tsmiDelAndInsertAllToDB";
            tsmiDelAndInsertAllToDB.Size = new Size(186, 22);
            tsmiDelAndInsertAllToDB.Text = "Вмъкни всички в БД";
            tsmiDelAndInsertAllToDB.Click += new EventHandler(TsmiDelAndInsertAllToDBClick);
            // 
            // tsmiInsertIfNotExistsToDB
            // 
            tsmiInsertIfNotExistsToDB.Name = "tsmiInsertIfNotExistsToDB";
            tsmiInsertIfNotExistsToDB.Size = new Size(186, 22);
            tsmiInsertIfNotExistsToDB.Text = "Добави към БД";
            tsmiInsertIfNotExistsToDB.Click += new EventHandler(TsmiInsertIfNotExistsToDBClick);
            // 
            // bindingElements
            // 
            bindingElements.CurrentChanged += new EventHandler(BindingElementsCurrentChanged);
            // 
            // bindingNav
            // 
            bindingNav.AddNewItem = null;
            bindingNav.CountItem = bindingNavigatorCountItem;
            bindingNav.DeleteItem = null;
            bindingNav.Items.AddRange(new ToolStripItem[] {
                                    bindingNavigatorMoveFirstItem,
                                    bindingNavigatorMovePreviousItem,
                                    bindingNavigatorSeparator,
                                    bindingNavigatorPositionItem,
                                    bindingNavigatorCountItem,
                                    bindingNavigatorSeparator1,
                                    bindingNavigatorMoveNextItem,
                                    bindingNavigatorMoveLastItem,
                                    bindingNavigatorSeparator2,
                                    bindingNavigatorAddNewItem,
                                    bindingNavigatorDeleteItem});
            bindingNav.Location = new Point(0, 0);
            bindingNav.MoveFirstItem = bindingNavigatorMoveFirstItem;
            bindingNav.MoveLastItem = bindingNavigatorMoveLastItem;
            bindingNav.MoveNextItem = bindingNavigatorMoveNextItem;
            bindingNav.MovePreviousItem = bindingNavigatorMovePreviousItem;
            bindingNav.Name = "bindingNav";
            bindingNav.PositionItem = bindingNavigatorPositionItem;
            bindingNav.Size = new Size(434, 25);
            bindingNav.TabIndex = 0;
            bindingNav.Text = "bindingNavigator1";
            // 
            // bindingNavigatorCountItem
            // 
            bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            bindingNavigatorCountItem.Size = new Size(35, 22);
            bindingNavigatorCountItem.Text = "of {0}";
            bindingNavigatorCountItem.ToolTipText = "Total number of items";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            bindingNavigatorMoveFirstItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveFirstItem.Image = ((Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveFirstItem.Size = new Size(23, 22);
            bindingNavigatorMoveFirstItem.Text = "Move first";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            bindingNavigatorMovePreviousItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorMovePreviousItem.Image = ((Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMovePreviousItem.Size = new Size(23, 22);
            bindingNavigatorMovePreviousItem.Text = "Move previous";
            // 
            // bindingNavigatorSeparator
            // 
            bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            bindingNavigatorSeparator.Size = new Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            bindingNavigatorPositionItem.AccessibleName = "Position";
            bindingNavigatorPositionItem.AutoSize = false;
            bindingNavigatorPositionItem.Font = new Font("Segoe UI", 9F);
            bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            bindingNavigatorPositionItem.Size = new Size(50, 23);
            bindingNavigatorPositionItem.Text = "0";
            bindingNavigatorPositionItem.ToolTipText = "Current position";
            // 
            // bindingNavigatorSeparator1
            // 
            bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            bindingNavigatorSeparator1.Size = new Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            bindingNavigatorMoveNextItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveNextItem.Image = ((Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveNextItem.Size = new Size(23, 22);
            bindingNavigatorMoveNextItem.Text = "Move next";
            // 
            // bindingNavigatorMoveLastItem
            // 
            bindingNavigatorMoveLastItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveLastItem.Image = ((Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveLastItem.Size = new Size(23, 22);
            bindingNavigatorMoveLastItem.Text = "Move last";
            // 
            // bindingNavigatorSeparator2
            // 
            bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            bindingNavigatorSeparator2.Size = new Size(6, 25);
            // 
            // bindingNavigatorAddNewItem
            // 
            bindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorAddNewItem.Image = ((Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
            bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorAddNewItem.Size = new Size(23, 22);
            bindingNavigatorAddNewItem.Text = "Add new";
            bindingNavigatorAddNewItem.Click += new EventHandler(BindingNavigatorAddNewItemClick);
            // 
            // bindingNavigatorDeleteItem
            // 
            bindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorDeleteItem.Image = ((Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
            bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorDeleteItem.Size = new Size(23, 22);
            bindingNavigatorDeleteItem.Text = "Delete";
            bindingNavigatorDeleteItem.Click += new EventHandler(BindingNavigatorDeleteItemClick);
            // 
            // btnFind
            // 
            btnFind.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnFind.Location = new Point(350, 229);
            btnFind.Name = "btnFind";
            btnFind.Size = new Size(75, 23);
            btnFind.TabIndex = 3;
            btnFind.Text = "Търси";
            btnFind.UseVisualStyleBackColor = true;
            btnFind.Click += new EventHandler(BtnFindClick);
            // 
            // txtFind
            // 
            txtFind.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtFind.Location = new Point(10, 232);
            txtFind.Name = "txtFind";
            txtFind.Size = new Size(329, 20);
            txtFind.TabIndex = 2;
            txtFind.KeyDown += new KeyEventHandler(TxtFindKeyDown);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] {
                                    toolStripStatusLabel1});
            statusStrip1.Location = new Point(0, 270);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(434, 22);
            statusStrip1.TabIndex = 4;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(0, 17);
            // 
            // NomProducts
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(434, 292);
            Controls.Add(statusStrip1);
            Controls.Add(txtFind);
            Controls.Add(btnFind);
            Controls.Add(bindingNav);
            Controls.Add(dgv);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "NomProducts";
            StartPosition = FormStartPosition.CenterParent;
            Text = NOM_NAME;
            ((System.ComponentModel.ISupportInitialize)(dgv)).EndInit();
            cnxmPopup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(bindingElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingNav)).EndInit();
            bindingNav.ResumeLayout(false);
            bindingNav.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

    }

}
