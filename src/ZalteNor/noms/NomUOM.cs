/*
 * Shows and edits the units of measure of one firm, which are kept in the NomUom table of a local
 * SQLite file, and imports them from Excel sheets. Normally the grid shows one page of up to 100
 * rows: setNav counts the matching rows through find, and getOffset then pages with LIMIT/OFFSET,
 * using the integer Current of the bindingElements source as the offset. Loading a file works
 * differently: the grid is bound to the parsed sheet rows and paging is switched off. The two
 * import menu items then write whatever the grid holds, either replacing the firm's rows inside
 * one shared transaction or adding only rows whose code is not yet stored. The form can also act
 * as a picker that copies the double-clicked code and description back into a row of the caller's
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalteNor.auxl;
using ZalteNor.interfaces;
using ZalteNor.model;
using Microsoft.Win32;

namespace ZalteNor.noms
{
    ///<summary>
    ///Форма за НОМЕНКЛАТУРА МЕРНИ ЕДИНИЦИ
    ///</summary>
    public partial class NomUOM : Form, IExcelProps
    {
        const string NOM_NAME = "Номенклатура Мерни Единици";
        /// <summary>
        /// Each method opens its own short-lived connection with this string, except execNoSQL
        /// while the transaction field is set.
        /// </summary>
        const string dataSource = "Data Source=as.db";
        /// <summary>
        /// Rows per page in the grid and the LIMIT used by getOffset. calculateStartEndPos also
        /// uses it as the chunk size for imports of fewer than 1000 rows.
        /// </summary>
        const int pageSize = 100;
        /// <summary>
        /// Count of rows matching the current filter. find sets it, setNav uses it to size the page
        /// list, and the window title shows it.
        /// </summary>
        int totalRecords = 0;
        int firmID = -1;
        /// <summary>
        /// Grid and row that receive a picked unit. Only the constructor that takes a cell sets
        /// them, and while parentGrid is null a double-click does nothing.
        /// </summary>
        private DataGridView parentGrid;
        private int parentGridRow = 0;
        /// <summary>
        /// Chunk boundaries built by calculateStartEndPos. insertAll inserts the rows from one
        /// entry up to, but not including, the next.
        /// </summary>
        private List<int> listNumbers;
        private string filePath = string.Empty;
        /// <summary>
        /// Chunk size, reset by calculateStartEndPos to 1000 or pageSize before each bulk insert.
        /// </summary>
        private int bulk = 1000;
        /// <summary>
        /// Number of entries in listNumbers, or 2 when the list holds only the start entry.
        /// insertAll runs lastNum - 1 chunks, so it always runs at least one.
        /// </summary>
        int lastNum = 2;
        /// <summary>
        /// Set only inside TsmiDelAndInsertAllToDBClick. While it is set, execNoSQL runs every
        /// statement on this transaction's connection, log entries included.
        /// </summary>
        private SQLiteTransaction transaction;

        /// <summary>
        /// The columns are built before setNav because the grid does not generate columns, and the
        /// delete and picker code look cells up by these column names. The status bar shows how
        /// long the first page took to count and load.
        /// </summary>
        public NomUOM(int firmID)
        {
            using (new WaitCursor())
            {
                InitializeComponent();

                this.Icon = Properties.Resources.saft;

                this.firmID = firmID;
                dgv.AutoGenerateColumns = false;
                //не позволява добавяне на нов ред в gridview
                dgv.AllowUserToAddRows = false;
                setGridColumns();

                var watchAndCount = new Stopwatch();

                watchAndCount.Start();

                // зарежда номенклатурите страница по страница
                setNav();

                watchAndCount.Stop();

                //show the elapsed time
                this.toolStripStatusLabel1.Text = string.Format("Време(зареждане): {0} ms", watchAndCount.ElapsedMilliseconds);
                StartPosition = FormStartPosition.CenterParent;
            }
        }

        /// <summary>
        /// Picker mode. After the base constructor has loaded the first page, this remembers which
        /// row of the caller's grid should receive the chosen unit. A null cell leaves the form in
        /// plain browse mode.
        /// </summary>
        public NomUOM(int firmID, DataGridViewCell cell) : this(firmID)
        {
            using (new WaitCursor())
            {
                if (cell != null)
                {
                    parentGrid = cell.DataGridView;
                    parentGridRow = cell.RowIndex;
                    StartPosition = FormStartPosition.CenterParent;
                }
            }
        }

        /// <summary>
        /// добавя нов запис в Номенклатура Мерни Единици.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BindingNavigatorAddNewItemClick(object sender, EventArgs e)
        {
            // Opens the entry form modally and passes this form to it.
            new NomUOMNew(this).ShowDialog();
        }

        /// <summary>
        /// трие запис от Номенклатура Мерни Единици.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BindingNavigatorDeleteItemClick(object sender, EventArgs e)
        {
            // A selected row is needed, and its hidden id cell must parse as an integer; otherwise
            // nothing is deleted.
            if (dgv.CurrentCell == null) return;

            int row = dgv.CurrentCell.RowIndex;

            if (row < 0) return;

            int id = -1;

            if (!int.TryParse(dgv.Rows[row].Cells["id"].Value.ToString(), out id)) return;

            using (new WaitCursor())
            {
                // The code is read before the delete so it can still be written to the log
                // afterwards.
                var desc = dgv.Rows[row].Cells["Code"].Value.ToString();

                try
                {
                    using (var db = new SQLiteConnection(dataSource))
                    {
                        db.Open();

                        // The delete matches both firm and id, so only a row belonging to this
                        // firm can be removed.
                        using (var command = new SQLiteCommand("DELETE FROM NomUOM WHERE FirmID = @firmID AND id = @id", db))
                        {
                            //MAIN
                            command.Parameters.AddWithValue("@firmID", firmID);
                            command.Parameters.AddWithValue("@id", id);

                            int trans = command.ExecuteNonQuery();

                            // Zero affected rows means nothing matched; in that case there is no
                            // refresh, log entry or message.
                            if (trans > 0)
                            {
                                // find reloads the page at the current offset and recounts, so the
                                // grid and the title totals reflect the removal before the message
                                // appears.
                                this.find();
                                var descr = string.Format("Изтрита мерна единица с id = {0}, код = {1}, фирма = {2}",
                                    id, desc, firmID);

                                this.intoLog(descr);

                                if (trans == 1)
                                    descr = trans + " ред беше изтрит!";
                                else
                                    descr = trans + " реда бяха изтрити!";

                                MessageBox.Show(descr);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    var message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                    MessageBox.Show(message, "Грешка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// ако има промяна в Bindings Source прави търсене в БД.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BindingElementsCurrentChanged(object sender, EventArgs e)
        {
            // Moving to another page offset reloads that page and recounts the matching rows.
            find();
        }

        /// <summary>
        /// търси в БД.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnFindClick(object sender, EventArgs e)
        {
            // зарежда номенклатурите страница по страница
            setNav();
        }

        /// <summary>
        /// при двойно щракване от мишката обработва реда.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Acts only in picker mode and only on a data row, because a header double-click gives
            // RowIndex -1. It writes Code and Descr into the caller's UomUnitOfMeasure and
            // UomDescription cells and then closes the form.
            if (e.RowIndex > -1 && parentGrid != null)
            {
                //мерни единици
                parentGrid.Rows[parentGridRow].Cells["UomUnitOfMeasure"].Value = dgv.Rows[e.RowIndex].Cells["Code"].Value;
                parentGrid.Rows[parentGridRow].Cells["UomDescription"].Value = dgv.Rows[e.RowIndex].Cells["Descr"].Value;
                this.Close();
            }
        }

        /// <summary>
        /// номерира записите в gridview
        /// обработка на гридовете, които са с page offset
        /// => изчисляват с оглед изместването.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Row numbers continue across pages. With a page offset of 200, the fifth row (index
            // 4) is labelled 205.
            var grid = sender as DataGridView;
            int positionOffset = 0;

            if (bindingElements.Current != null)
                positionOffset = (int)bindingElements.Current;

            string rowNo = (e.RowIndex + 1 + positionOffset).ToString();

            StringFormat sf = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            Size sz = TextRenderer.MeasureText(rowNo, this.Font);

            // The header only ever widens, to the text width plus 40 pixels, so longer numbers on
            // later pages are not clipped. It is never narrowed back.
            if (grid.RowHeadersWidth < (sz.Width + 40))
            {
                grid.RowHeadersWidth = sz.Width + 40;
            }

            // The number is centred in this row's header area.
            Rectangle r = new Rectangle(e.RowBounds.Left, e.RowBounds.Top,
                grid.RowHeadersWidth, e.RowBounds.Height);

            e.Graphics.DrawString(rowNo, this.Font,
                SystemBrushes.ControlText, r, sf);
        }

        /// <summary>
        /// изтрива всички Мерни единици и вмъква всички Мерни единици нови от excel, държи се като стойност по подразбиране.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsmiDelAndInsertAllToDBClick(object sender, EventArgs e)
        {
            // Lets the closed menu repaint before the long-running work starts.
            Application.DoEvents();
            // A database page that holds fewer rows than the table would replace them all.
            if (bindingNav.Enabled && dgv.Rows.Count < getCount())
                return;
            using (new WaitCursor())
            {
                using (var db = new SQLiteConnection(dataSource))
                {
                    db.Open();

                    // Every statement issued through execNoSQL below, log entries included, runs
                    // in this one transaction. If deleteAll or insertAll returns without
                    // committing, disposing the transaction rolls the delete back.
                    using (transaction = db.BeginTransaction())
                    {
                        try
                        {
                            // deleteAll returns true on failure, and in that case nothing is
                            // inserted.
                            if (deleteAll()) return;
                            // Inserts the grid's current contents, which after a file load are the
                            // sheet rows. insertAll commits the transaction when all chunks
                            // succeed.
                            insertAll(Util.getDataTableFromGrid(dgv));
                        }
                        finally
                        {
                            // Cleared whether or not insertAll committed, so later execNoSQL calls
                            // open their own connections again.
                            transaction = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// вмъква Мерни единици от excel, ако не съществуват в БД.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsmiInsertIfNotExistsToDBClick(object sender, EventArgs e)
        {
            // Each missing row is inserted on its own, with no shared transaction, so rows written
            // before a failure stay in the database.
            Application.DoEvents();
            using (new WaitCursor())
            {
                insertAllVerify(Util.getDataTableFromGrid(dgv));
            }
        }

        /// <summary>
        /// зарежда от файл.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsmiLoadFromFile_Click(object sender, EventArgs e)
        {
            Application.DoEvents();

            string extension = string.Empty;

            // Only .xls and .xlsx files are offered, and the extension is checked again in lower
            // case after the choice.
            OpenFileDialog doaOpen = new OpenFileDialog
            {
                Filter = "XLSX files|*.xlsx|XLS files|*.xls",
                Title = "Избор на файл за импорт на данни",
                CheckFileExists = true
            };

            if (doaOpen.ShowDialog() == DialogResult.OK)
            {
                filePath = doaOpen.FileName;

                extension = Path.GetExtension(filePath);

                if (string.IsNullOrWhiteSpace(extension))
                    return;

                if (extension.ToLower().Equals(".xls") || extension.ToLower().Equals(".xlsx"))
                {
                    try
                    {
                        using (new WaitCursor())
                        {
                            // Passes this form, which implements IExcelProps through
                            // setExcelProps, to the sheet options dialog together with the grid's
                            // columns.
                            new ExcelProperties(this, filePath, dgv.Columns, "Мерни единици").ShowDialog();
                        }
                    }
                    catch (Exception ex)
                    {
                        var message = string.Format("Възникна грешка в параметрите за Excel: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                        MessageBox.Show(message, "Грешка",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Моля, изберете Excel-ски или Текстов файл.", "Внимание",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// при търсене използва интер.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtFindKeyDown(object sender, KeyEventArgs e)
        {
            // Enter rebuilds the paging for the typed filter, the same way the find button does.
            if (e.KeyCode == Keys.Enter)
            {
                using (new WaitCursor())
                {
                    // зарежда номенклатурите страница по страница
                    setNav();
                }
            }
        }

        /// <summary>
        /// изчислява с колко да се мести броячът
        /// и създава лист с числата.
        /// </summary>
        private void calculateStartEndPos(DataTable dt)
        {
            // The chunk size is 1000 for tables of 1000 rows or more and pageSize (100) below
            // that.
            bulk = dt.Rows.Count < 1000 ? pageSize : 1000;

            listNumbers = new List<int>();

            int s = 0;
            listNumbers.Add(s);

            // ако редовете в таблицата са повече от 1000
            // нарязва я на парчета от по 1000
            if (dt.Rows.Count > bulk)
            {
                while (s < dt.Rows.Count)
                {
                    s += bulk;

                    // Clamps the last boundary so the final chunk ends exactly at the row count.
                    if (s > dt.Rows.Count) s = dt.Rows.Count;

                    listNumbers.Add(s);
                }
            }

            // With only the start entry, lastNum is 2, so insertAll runs exactly one chunk that
            // ends at dt.Rows.Count.
            if (listNumbers.Count > 1)
            {
                lastNum = listNumbers.Count;
            }
            else
            {
                lastNum = 2;
            }
        }

        /// <summary>
        /// изтрива всички позиции във фирмата.
        /// </summary>
        private bool deleteAll()
        {
            // execNoSQL returns true on error. This method follows the same convention: it returns
            // true on failure, after logging and showing the error, and false once every unit of
            // the firm has been deleted.
            if (execNoSQL(string.Format("DELETE FROM NomUom WHERE FirmID = {0}", firmID)))
            {
                intoLog("Изтриване мерни единици... Възникна Грешка!");
                MessageBox.Show("Възникна грешка при изтриването на мерни единици!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            intoLog("Изтриване мерни единици за фирма " + firmID);
            return false;
        }

        /// <summary>
        /// изпълнява зададена заявка.
        /// </summary>
        /// <param name="command">database commmand</param>
        private void execSQL(DbCommand command)
        {
            // Columns are read by position, so the query must select id, FirmID, Code, Descr,
            // firmCode and ratio in this order. An empty result still binds an empty list, which
            // clears the grid.
            using (DbDataReader reader = command.ExecuteReader())
            {
                var result = new List<UOM>();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var element = new UOM
                        {
                            id = reader.GetInt32(0),
                            FirmID = reader.GetInt32(1),
                            Code = reader.GetString(2),
                            Descr = reader.GetString(3),
                            firmCode = reader.GetString(4),
                            ratio = reader.GetString(5)
                        };
                        result.Add(element);
                    }
                }
                dgv.DataSource = result;
            }
        }

        /// <summary>
        /// изпълнява зададена заявка
        /// без result set.
        /// </summary>
        /// <param name="sql">SQL заявка</param>
        /// <param name="parameters">параметри на заявката</param>
        private bool execNoSQL(string sql, params SQLiteParameter[] parameters)
        {
            // Returns true when a SQLiteException occurred and false on success, so callers treat
            // true as the error case. The affected row count is not passed back.
            int result;
            bool hasError;

            try
            {
                // While the delete-and-insert transaction is open, statements use its connection
                // and join it. Otherwise each call opens and closes its own connection.
                if (transaction != null)
                {
                    using (var command = new SQLiteCommand(sql, transaction.Connection, transaction))
                    {
                        command.Parameters.AddRange(parameters);
                        result = command.ExecuteNonQuery();
                    }
                }
                else
                using (var db = new SQLiteConnection(dataSource))
                {
                    db.Open();

                    using (var command = new SQLiteCommand(sql, db))
                    {
                        command.Parameters.AddRange(parameters);
                        result = command.ExecuteNonQuery();
                    }
                }
                hasError = false;
            }
            catch (SQLiteException ex)
            {
                var message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                hasError = true;
            }

            return hasError;
        }

        /// <summary>
        /// търсене по зададен текст.
        /// </summary>
        public void find()
        {
            // Counts first so that totalRecords is current, then loads the page at the binding
            // source's current offset using the same trimmed filter.
            totalRecords = getCount(txtFind.Text.Trim());
            getOffset(txtFind.Text.Trim());
            // The title shows the rows on this page over all matching rows, e.g. (100 / 345), and
            // appends the filter text when one is set. This replaces the title that getOffset just
            // set.
            this.Text = "Номенклатура Мерни Единици (" + dgv.Rows.Count + " / " + totalRecords + ")";

            if (!txtFind.Text.Trim().Equals(""))
                this.Text = this.Text + " - Филтър: " + txtFind.Text;
        }

        /// <summary>
        /// изчислява общия брой записи, които отговарят на критерия за търсене.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private int getCount(string filter = "")
        {
            // The filter is wrapped in % on both sides, so it matches any part of Code, Descr or
            // firmCode. An empty filter counts every row of the firm.
            var sql = "SELECT COUNT(*) FROM NomUom WHERE FirmID = @firmID";

            if (!string.IsNullOrEmpty(filter))
            {
                sql += " AND (Code LIKE @filter\tOR  Descr LIKE @filter  OR  firmCode LIKE @filter)";
            }

            try
            {
                using (var db = new SQLiteConnection(dataSource))
                {
                    db.Open();

                    using (var command = new SQLiteCommand(sql, db))
                    {
                        //PARAMETERS
                        command.Parameters.AddWithValue("@firmID", firmID);

                        if (!string.IsNullOrEmpty(filter))
                            command.Parameters.AddWithValue("@filter", "%" + filter + "%");

                        var count = command.ExecuteScalar();
                        int total = 0;
                        // A count that cannot be parsed gives 0, as does an SQLite error after it
                        // has been shown.
                        int.TryParse(count.ToString(), out total);

                        return total;
                    }
                }
            }
            catch (SQLiteException ex)
            {
                var message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// зарежда мерните единици ред след ред, страница по страница.
        /// </summary>
        /// <param name="filter"></param>
        private void getOffset(string filter = "")
        {
            //при зареждането на нова страница
            string frg = "";

            // Uses the same filter clause as getCount, so the page list sized from the count
            // matches the rows paged here.
            if (!string.IsNullOrEmpty(filter))
            {
                frg = " AND (Code LIKE @filter\tOR  Descr LIKE @filter  OR  firmCode LIKE @filter)";
            }

            //MAIN
            var sql = @"SELECT id, FirmID, Code, Descr, firmCode, ratio FROM NomUom " +
           " WHERE FirmID = @firmID" + frg + " ORDER BY id LIMIT @limit OFFSET @offset;";

            try
            {
                using (var db = new SQLiteConnection(dataSource))
                {
                    db.Open();

                    using (var command = new SQLiteCommand(sql, db))
                    {
                        //PARAMETERS
                        command.Parameters.AddWithValue("@firmID", firmID);
                        command.Parameters.AddWithValue("@limit", pageSize);

                        if (!string.IsNullOrEmpty(filter))
                            command.Parameters.AddWithValue("@filter", "%" + filter + "%");

                        int s = 0;

                        // Current is the offset of the selected page. When there is no current
                        // item, the first page is loaded.
                        if (bindingElements.Current != null)
                            s = (int)bindingElements.Current;

                        command.Parameters.AddWithValue("@offset", s);

                        this.execSQL(command);
                    }
                }
            }
            catch (SQLiteException ex)
            {
                var message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.Text = "Номенклатура Мерни Единици (" + dgv.Rows.Count + " / " + totalRecords + ")";
        }

        /// <summary>
        /// вмъква всички Мерни единици от excel, държи се като стойност по подразбиране.
        /// </summary>
        private void insertAll(DataTable dt)
        {
            // Inserts the table in chunks, one multi-row INSERT per chunk. For 2500 rows that is
            // three statements covering rows 0–999, 1000–1999 and 2000–2499.
            var watchAndCount = new Stopwatch();

            watchAndCount.Start();

            calculateStartEndPos(dt);

            for (int i=0; i< lastNum - 1; i++)
            {
                int k = listNumbers[i];
                int n = dt.Rows.Count;

                // With a single chunk, the end is the whole row count.
                if (lastNum > 2)
                    n = listNumbers[i+1];


                bool hasText = false;
                bool result = false;
                string sql =
          "INSERT INTO NomUom(FirmID, Code, Descr, firmCode, ratio) VALUES";

                for (int j = k; j < n; j++)
                {
                    if (j > k)
                        sql += ",";


                    // Apostrophes are removed from Code and Descr but doubled in firmCode and
                    // ratio, which keeps them as literal characters inside the quoted SQL strings.
                    // isRecordExists strips codes the same way so that comparisons match.
                    sql +=
                 string.Format("({0}, '{1}', '{2}', '{3}', '{4}')",
                firmID, dt.Rows[j]["Code"].ToString().Replace("'", ""), dt.Rows[j]["Descr"].ToString().Replace("'", ""),
                         dt.Rows[j]["firmCode"].ToString().Replace("'", "''"), dt.Rows[j]["ratio"].ToString().Replace("'", "''"));

                    hasText = true;
                }


                // An empty chunk sends nothing and counts as success, so an empty table still
                // reaches the commit.
                if (hasText)
                    result = execNoSQL(sql);

                // At the first failing chunk the method stops and shows the full SQL, and the
                // commit below is skipped.
                if ((result == true))
                {
                    intoLog("Вмъкване мерни единици... Възникна Грешка!");

                    MessageBox.Show("Възникна грешка при вмъкването на мерни единици!"
                    + sql, "Грешка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Commits only when called inside the delete-and-insert transaction, so the delete and
            // all the chunks become visible together.
            if (transaction != null)
            {
                transaction.Commit();
                transaction = null;
            }

            //stop the timer
            watchAndCount.Stop();
            toolStripStatusLabel1.Text = string.Format("Време(вмъкване): {0}",
                watchAndCount.Elapsed);
            // After the commit the field is null, so this summary log entry goes through its own
            // connection. setNav then shows stored rows again instead of file rows.
            intoLog("Вмъкване мерни единици за фирма " + firmID);
            // зарежда Мерни единици страница по страница
            setNav();
            Application.DoEvents();
            MessageBox.Show("Всички мерни единици бяха вмъкнати успешно!", "Информация",
            MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// вмъкване в лог.
        /// </summary>
        private void intoLog(string descr)
        {
            // Only the description is passed as a parameter. Period and Type are stored as empty
            // strings, and the time as DateTime.Now formatted by the current culture. A failed log
            // insert is ignored.
            string sql =
                string.Format(
                "INSERT INTO Log(FirmID, Period, " +
                "Type, Descr, dt) VALUES({0},'{1}','{2}',@descr,'{3}')",
                firmID, "", "", DateTime.Now);

            execNoSQL(sql, new SQLiteParameter("@descr", descr));
        }

        /// <summary>
        /// инсърт в Мерни единици ако не съществува абсолютно същия запис..
        /// </summary>
        /// <param name="dt"></param>
        public void insertAllVerify(DataTable dt)
        {
            // Checks and inserts one row at a time. Rows whose code already exists for the firm
            // are skipped; the rest are inserted with the same apostrophe handling as insertAll.
            var watchAndCount = new Stopwatch();

            watchAndCount.Start();

            for (int i=0; i< dt.Rows.Count; i++)
            {
                if (isRecordExists(dt.Rows[i]))
                    continue;

                var sql = "INSERT INTO NomUom(FirmID, Code, Descr, firmCode, ratio) VALUES";


                //Id and FirmID will be ignored

                sql +=
                    string.Format("({0}, '{1}', '{2}', '{3}', '{4}')",
                    firmID, dt.Rows[i]["Code"].ToString().Replace("'", ""), dt.Rows[i]["Descr"].ToString().Replace("'", ""),
                             dt.Rows[i]["firmCode"].ToString().Replace("'", "''"), dt.Rows[i]["ratio"].ToString().Replace("'", "''"));


                var result = execNoSQL(sql);

                // Stops at the first failure. Rows inserted before it are kept, and the summary
                // log entry and reload are skipped.
                if (result == true)
                {
                    intoLog("Вмъкване мерни единици... Възникна Грешка!");

                    MessageBox.Show("Възникна грешка при вмъкването на мерни единици!\n\n"
                   + sql, "Грешка",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);

                   return;
                }
            }

            //stop the timer
            watchAndCount.Stop();
            toolStripStatusLabel1.Text = string.Format("Време: {0}",
                watchAndCount.Elapsed);
            intoLog("Вмъкване мерни единици за фирма " + firmID);
            // зарежда Мерни единици страница по страница
            setNav();
            Application.DoEvents();
            MessageBox.Show("Всички мерни единици бяха обработени успешно!", "Информация",
            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// проверява дали запис със същите данни
        /// не съществува.
        /// </summary>
        /// <param name="lineArray">масив от данни</param>
        /// <returns></returns>
        private bool isRecordExists(DataRow lineArray)
        {
            // Only FirmID and the row's item at index 1, compared as Code, are matched; Descr,
            // firmCode and ratio are not compared. If the row has one item or fewer, no code
            // condition is added, and any existing row of the firm counts as a match.
            int i = 1;
            string code = null;

            var sql = new List<string>();
            sql.Add("SELECT COUNT(*) FROM NomUom WHERE FirmID = " + firmID);

            if (lineArray.ItemArray.Count() > i)
            {
                code = (lineArray[i++]?.ToString() ?? "").Replace("'", "");     // stored without apostrophes
                sql.Add(" AND Code = @code");
            }

            string complexSQL = string.Join("", sql.ToArray());

            try
            {
                using (var db = new SQLiteConnection(dataSource))
                {
                    db.Open();

                    using (var command = new SQLiteCommand(complexSQL, db))
                    {
                        if (code != null)
                            command.Parameters.AddWithValue("@code", code);

                        var count = command.ExecuteScalar();
                        int total = 0;
                        int.TryParse(count.ToString(), out total);

                        if (total > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                var message = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(message, "Грешка",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        /// <summary>
        /// обработва файл с данни.
        /// </summary>
        /// <param name="fileTable">таблица с данни</param>
        /// <param name="retArr">масив с данни</param>
        /// <param name="startRow">начален ред</param>
        private void processSheet(DataTable fileTable, IList<string> retArr, int startRow = 0)
        {
            var watchAndCount = new Stopwatch();

            watchAndCount.Start();

            IEnumerable<DataRow> rows;

            // startRow is 1-based, so startRow 3 skips the first two sheet rows. A negative value
            // keeps all rows.
            if (startRow < 0)
                rows = fileTable.AsEnumerable();
            else
                rows = fileTable.AsEnumerable().Skip(startRow - 1);

            var data = new List<UOM>();

            foreach (DataRow row in rows)
            {
                int k = 0;

                var v = new UOM();

                bool isCodeOk = false;

                for (int i = 0; i < retArr.Count(); i++)
                {
                    // retArr holds one column reference per field, in the order Code, Descr,
                    // firmCode, ratio. The converted value minus one is used as the zero-based
                    // index into the row.
                    k = Util.xlsColNameToNum(retArr[i]) - 1;
                    if (k < 0) continue;     // a field without a column letter stays empty

                    // A blank Code cell ends the field loop early and leaves isCodeOk false, so
                    // the row is dropped.
                    if (i == 0 && row.ItemArray.Count() > k && string.IsNullOrWhiteSpace(row[k].ToString().Trim()))
                    {
                        break;
                    }

                    if (row.ItemArray.Count() > k)
                    {
                        switch (i)
                        {
                            case 0:
                                v.Code = row[k].ToString();
                                isCodeOk = true;
                                break;

                            case 1:
                                v.Descr = row[k].ToString();
                                break;

                            case 2:
                                v.firmCode = row[k].ToString();
                                break;

                            case 3:
                                v.ratio = row[k].ToString();
                                break;
                        }
                    }
                }

                // A row is kept only if its Code column lies within the row and is not blank. Rows
                // that lack it are dropped, as are all rows when the Code reference converts below
                // 1.
                if (isCodeOk)
                    data.Add(v);
            }
            // Paging is switched off and the grid is bound to the parsed rows, which are not saved
            // yet. The two import menu items write them, and a later setNav replaces them with
            // stored rows.
            stopNav();
            dgv.DataSource = data;
            Application.DoEvents();

            //stop the timer
            watchAndCount.Stop();
            toolStripStatusLabel1.Text = string.Format("Време(excel): {0} ms",
                watchAndCount.ElapsedMilliseconds);
        }

        /// <summary>
        /// реализация на контрака
        /// сетва стойности към формата от друга форма - excel.
        /// </summary>
        /// <param name="sheet"></param>
        public void setExcelProps(DataTable sheet, int startRow, string[] retArr)
        {
            // Nothing happens without column references, without a sheet, or when the start row is
            // below 1.
            if (retArr == null)
                return; //няма инф


            using (new WaitCursor())
            {
                if (sheet != null && startRow > 0)
                {
                    processSheet(sheet, retArr, startRow);
                    // There is no stored total for file rows, so the loaded row count appears on
                    // both sides of the slash.
                    this.Text = "Номенклатура Мерни Единици (" + dgv.Rows.Count +
                        " / " + dgv.Rows.Count + ") - Заредени от Excel-ски файл";
                }
            }
        }


        /// <summary>
        /// задаване на колони за изобразяване данните.
        /// </summary>
        private void setGridColumns()
        {
            // Each column's DataPropertyName binds it to the UOM property of the same name. Its
            // Name is what the delete and picker code use to find cells. The id column is hidden
            // but still needed for deleting.
            var id = new DataGridViewTextBoxColumn();
            var Code = new DataGridViewTextBoxColumn();
            var Descr = new DataGridViewTextBoxColumn();
            var firmCode = new DataGridViewTextBoxColumn();
            var ratio = new DataGridViewTextBoxColumn();

            id.HeaderText = "id";
            id.Name = "id";
            id.DataPropertyName = "id";
            id.Visible = false;
            Code.HeaderText = "Код";
            Code.Name = "Code";
            Code.DataPropertyName = "Code";
            Code.SortMode = DataGridViewColumnSortMode.NotSortable;
            Code.Resizable = DataGridViewTriState.True;
            Descr.HeaderText = "Описание";
            Descr.Name = "Descr";
            Descr.DataPropertyName = "Descr";
            Descr.SortMode = DataGridViewColumnSortMode.NotSortable;
            Descr.Resizable = DataGridViewTriState.True;
            firmCode.HeaderText = "Код на фирмата";
            firmCode.Name = "firmCode";
            firmCode.DataPropertyName = "firmCode";
            firmCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            firmCode.Resizable = DataGridViewTriState.True;
            ratio.HeaderText = "Коеф. на преобразуване мерни единици";
            ratio.Name = "ratio";
            ratio.DataPropertyName = "ratio";
            ratio.SortMode = DataGridViewColumnSortMode.NotSortable;
            ratio.Resizable = DataGridViewTriState.True;

            dgv.Columns.AddRange(new DataGridViewColumn[] { id, Code, Descr, firmCode, ratio });
        }

        /// <summary>
        /// задава първоначални настройки на bindingSource и bindingNavigator.
        /// </summary>
        private void setNav()
        {
            // Re-enables the navigator that stopNav disables after a file load. find runs before
            // the page list is built because PageOffsetList needs the fresh totalRecords.
            using (new WaitCursor())
            {
                // 1 bindingNav
                bindingNav.Enabled = true;
                bindingNavigatorAddNewItem.Enabled = true;
                bindingNavigatorDeleteItem.Enabled = true;

                // 2 bindingElements
                bindingNav.BindingSource = bindingElements;

                find();

                bindingElements.DataSource = new PageOffsetList(totalRecords, pageSize);
                Application.DoEvents();
            }
        }

        private void stopNav()
        {
            // A disabled navigator marks the grid as holding file rows, which lets
            // TsmiDelAndInsertAllToDBClick skip its page-size guard. A page list for zero records
            // leaves no pages to move to.
            using (new WaitCursor())
            {
                bindingNav.Enabled = false;
                // 2 bindingElements
                bindingElements.DataSource = new PageOffsetList(0, pageSize);
            }
        }
    }
}
