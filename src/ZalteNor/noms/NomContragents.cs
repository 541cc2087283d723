/*
 * Windows form that lists, searches, imports and saves the partner records of one firm, held in
 * the SQLite table NomContragents. Viewing is paged: the binding source's current item is read as
 * a row offset, and each change of it runs find, which counts the matching rows with getCount and
 * loads one page of up to 100 through getOffset, execSQL and fillGrid. An Excel sheet can instead
 * be read into the grid through the ExcelProperties dialog, setExcelProps and processSheet, which
 * first turns paging off with stopNav. The context menu then either wipes the firm's rows and
 * inserts the grid in transactional chunks, or adds only rows whose registration number and name
 * are not yet stored. Opened with a parent grid cell, the form also works as a picker that copies
 * the double-clicked partner back into that cell's row.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZalteNor.auxl;
using ZalteNor.interfaces;
using ZalteNor.model;
using BG.SAFT.Schema.XSD;

#endregion

namespace ZalteNor.noms
{
    /// <summary>
    /// Implements IExcelProps so the import dialog can be handed this form and reach setExcelProps;
    /// every database method here opens its own SQLite connection for the length of one call
    /// instead of holding one open.
    /// </summary>
    public class NomContragents : Form, IExcelProps
    {
        /// <summary>
        /// Base window title; execSQL and processSheet rebuild the title from it together with row
        /// counts, and find may append the search text.
        /// </summary>
        private const string NOM_NAME = "Номенклатура Контрагенти";
        /// <summary>
        /// Connection string shared by every query here; the relative file name is resolved against
        /// the process's current directory.
        /// </summary>
        private const string dataSource = "Data Source=as.db";
        /// <summary>
        /// Rows per page, used as the LIMIT in getOffset and as the page size of PageOffsetList;
        /// calculateStartEndPos also uses it as the chunk size when fewer than 1000 rows are
        /// inserted.
        /// </summary>
        private const int pageSize = 100;
        /// <summary>
        /// Number of rows matching the current filter, set by find; setNav needs it to size the
        /// page list, and execSQL shows it in the title after the page's own count.
        /// </summary>
        private int totalRecords;
        /// <summary>
        /// Firm that every query, insert, delete and log entry is limited to; the constructor
        /// overwrites the -1 default.
        /// </summary>
        private int firmID = -1;
        /// <summary>
        /// Set only by the constructor that takes a cell; when not null, double-clicking a row
        /// copies that partner into this grid and closes the form.
        /// </summary>
        private DataGridView parentGrid;
        /// <summary>
        /// Row of parentGrid that receives the picked partner.
        /// </summary>
        private int parentGridRow;
        /// <summary>
        /// Path of the last Excel file chosen in TsmiLoadFromFile_Click, passed on to
        /// ExcelProperties.
        /// </summary>
        private string filePath = string.Empty;
        /// <summary>
        /// Separates several entries inside one Excel cell, such as addresses, contacts, tax
        /// numbers or bank accounts; for example "Sofia;BG|Varna;BG" holds two addresses.
        /// </summary>
        private const Char SEP_ROWS = '|';
        /// <summary>
        /// Separates the parts of one entry inside a cell, such as City;Country or
        /// FirstName;LastName;OtherTitles.
        /// </summary>
        private const Char SEP_ELEMENTS = ';';
        /// <summary>
        /// When true, setGridColumns hides five optional columns, which also changes which Excel
        /// letters land on which fields in setExcelProps; the flag is passed on to GridViewForm as
        /// well.
        /// </summary>
        private bool hideOptional = false;
        /// <summary>
        /// Chunk boundaries built by calculateStartEndPos: each pair of neighbours is a start row
        /// (inclusive) and end row (exclusive) for one insertRows transaction.
        /// </summary>
        private List<int> listNumbers;
        /// <summary>
        /// Chunk size for insertAll, recomputed by calculateStartEndPos as 100 when the table has
        /// fewer than 1000 rows and 1000 otherwise.
        /// </summary>
        private int bulk = 1000;
        /// <summary>
        /// Count of entries in listNumbers, or 2 when it holds only the start 0; insertAll runs
        /// lastNum - 1 chunks.
        /// </summary>
        private int lastNum = 2;

        /// <summary>
        /// Owns the designer components and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its DataSource is a PageOffsetList and its current item is cast to int and used as the
        /// row offset, both by getOffset for the query and by DgvRowPostPaint for row numbers; a
        /// change of the current item reloads the page.
        /// </summary>
        private BindingSource bindingElements;
        private BindingNavigator bindingNav;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private ToolStripButton bindingNavigatorAddNewItem;
        private ToolStripButton bindingNavigatorDeleteItem;
        /// <summary>
        /// Context menu of the grid, holding the load-from-file, replace-all and add-missing
        /// actions.
        /// </summary>
        private ContextMenuStrip cnxmPopup;
        private ToolStripMenuItem tsmiLoadFromFile;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiDelAndInsertAllToDB;
        private ToolStripMenuItem tsmiInsertIfNotExistsToDB;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private TextBox txtFind;
        private Button btnFind;
        /// <summary>
        /// Columns are built in code by setGridColumns; DgvCellContentClick and setExcelProps both
        /// depend on their order.
        /// </summary>
        private DataGridView dgv;
        
        /// <summary>
        /// Builds the columns before setNav so that fillGrid can address cells by name during the
        /// first load; the status bar then shows how many milliseconds that first load took.
        /// </summary>
        public NomContragents(int firmID, bool hideOptional)
        {
            using (new WaitCursor())
            {
                InitializeComponent();
                Icon = Properties.Resources.saft;
                StartPosition = FormStartPosition.CenterParent;
                
                this.firmID = firmID;
                this.hideOptional = hideOptional;
                
                // Without AutoGenerateColumns off, binding a data source would add columns beyond
                // the hand-built ones; with AllowUserToAddRows off, dgv.Rows.Count holds only real
                // rows, which the save handlers and the title counts rely on.
                dgv.AutoGenerateColumns = false;
                dgv.AllowUserToAddRows = false;
                setGridColumns();

                Stopwatch sw = new Stopwatch();
                sw.Start();
                setNav();  // find() -> getOffset()
                sw.Stop();

                toolStripStatusLabel1.Text = string.Format("Време(зареждане): {0} ms", sw.ElapsedMilliseconds);

                StartPosition = FormStartPosition.CenterParent;
            }
        }
        
        /// <summary>
        /// Picker variant: the chained constructor has already loaded the first page, then the
        /// cell's grid and row index are kept so DgvCellMouseDoubleClick can write back into them.
        /// A null cell leaves parentGrid null and the form behaves like the plain one.
        /// </summary>
        public NomContragents(int firmID, bool hideOptional, DataGridViewCell cell) : this(firmID, hideOptional)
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
        /// Opens NomContragentsNew modally with this form and the firm; this handler itself does
        /// not reload the grid afterwards.
        /// </summary>
        private void BindingNavigatorAddNewItemClick(object sender, EventArgs e)
        {
            new NomContragentsNew(this, firmID).ShowDialog();
        }
        
        /// <summary>
        /// Deletes the partner in the current row by its database id, limited to this firm, after
        /// checking that a row is selected.
        /// </summary>
        private void BindingNavigatorDeleteItemClick(object sender, EventArgs e)
        {
            if(dgv.CurrentCell == null) return;
            if(dgv.CurrentCell.RowIndex < 0) return;
            
            int rowIndex = (int) dgv.CurrentCell.RowIndex;
            int id = -1;
            
            // The id cell is the hidden first column that fillGrid fills from the table's id; a
            // value that does not parse as an int ends the handler without any query.
            if(!int.TryParse(dgv.Rows[rowIndex].Cells["id"].Value.ToString(), out id)) return;
            
            using (new WaitCursor())
            {
                // ID2 is read before the delete only so it can go into the log entry.
                var id2 = dgv.Rows[rowIndex].Cells["ID2"].Value.ToString();
                
                try
                {
                    using(var conn = new SQLiteConnection(dataSource))
                    {
                        conn.Open();
                        using(var command = new SQLiteCommand("DELETE FROM NomContragents WHERE FirmID = @firmID AND id = @id", conn))
                        {
                            command.Parameters.AddWithValue("@firmID", firmID);
                            command.Parameters.AddWithValue("@id", id);
                            
                            var res = command.ExecuteNonQuery();
                            // res is the number of deleted rows; zero, for a row that is already
                            // gone, shows nothing and leaves the grid as it is.
                            if (res > 0)
                            {
                                // find reloads the same page offset, so the deleted row disappears
                                // and the title counts update.
                                find();

                                var desc = string.Format("Изтрит контрагент с id = {0}, ID2 = {1}, фирма = {2}", id, id2, firmID);
                                this.intoLog(desc);

                                // Picks singular wording for exactly one row and plural wording
                                // for any other count, e.g. res 2.
                                if (res == 1) desc = res.ToString() + " ред беше изтрит!";
                                else desc = res.ToString() + " реда бяха изтрити!";
                                
                                MessageBox.Show(desc);
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    string sMessage = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                    MessageBox.Show(sMessage, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Raised when the navigator moves to another page; find clears the grid and reloads it
        /// with the new offset.
        /// </summary>
        private void BindingContragentsCurrentChanged(object sender, EventArgs e)
        {
            find();
        }
        
        /// <summary>
        /// setNav recounts with the search text and rebuilds the page list, so the number of pages
        /// matches the filtered result.
        /// </summary>
        private void BtnFindClick(object sender, EventArgs e)
        {
            setNav();
        }
        
        /// <summary>
        /// Column indexes 4 to 7 are Address, Contact, TaxRegistration and BankAccount in the order
        /// setGridColumns adds them, so moving a column there would open the wrong editor. Each
        /// case opens GridViewForm on the clicked cell at the point Util.getCellXY gives, and the
        /// set…Arr call chooses which structure it edits; clicks on other columns do nothing.
        /// </summary>
        private void DgvCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            GridViewForm f;
            
            switch (e.ColumnIndex)
            {
                case 4:
                    f = new GridViewForm(hideOptional, dgv.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(dgv, e.RowIndex, e.ColumnIndex), firmID);
                    f.setAddressStructureArr();
                    f.ShowDialog();
                    break;
                    
                case 5:
                    f = new GridViewForm(hideOptional, dgv.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(dgv, e.RowIndex, e.ColumnIndex), firmID);
                    f.setContactInformationStructureArr();
                    f.ShowDialog();
                    break;
                    
                case 6:
                    f = new GridViewForm(hideOptional, dgv.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(dgv, e.RowIndex, e.ColumnIndex), firmID);
                    f.setTaxIDStructureArr();
                    f.ShowDialog();
                    break;
                    
                case 7:
                    f = new GridViewForm(hideOptional, dgv.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(dgv, e.RowIndex, e.ColumnIndex), firmID);
                    f.setBankAccountStructureArr();
                    f.ShowDialog();
                    break;
            }
        }
        
        /// <summary>
        /// In picker mode, copies the chosen partner into parentGrid: column 0 gets the structure's
        /// Item as value and the structure itself as Tag, column 1 gets its RegistrationNumber. The
        /// structure is the Tag fillGrid put on the id cell, so only rows loaded from the database
        /// carry one; for other rows the form just closes. Header clicks, with RowIndex -1, are
        /// ignored.
        /// </summary>
        private void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && parentGrid != null)
            {
                if (dgv.Rows[e.RowIndex].Cells["id"].Tag != null)
                {
                    parentGrid.Rows[parentGridRow].Cells[0].Value = ((CompanyStructure) dgv.Rows[e.RowIndex].Cells["id"].Tag).Item;
                    parentGrid.Rows[parentGridRow].Cells[0].Tag = (CompanyStructure) dgv.Rows[e.RowIndex].Cells["id"].Tag;
                    parentGrid.Rows[parentGridRow].Cells[1].Value = ((CompanyStructure) dgv.Rows[e.RowIndex].Cells["id"].Tag).RegistrationNumber;
                }
                Close();
            }
        }

        /// <summary>
        /// Draws a running number in each row header from the page offset plus the row index plus
        /// one, e.g. offset 200 and row 0 show 201, so numbers continue across pages.
        /// </summary>
        private void DgvRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            int s = 0;
            if (bindingElements.Current != null) s = (int) (bindingElements.Current);

            string rowNumber = (e.RowIndex + 1 + s).ToString();
            StringFormat stringFormat = new StringFormat {Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center};
            Size size = TextRenderer.MeasureText(rowNumber, this.Font);
            // The header widens to the text width plus 40 pixels whenever a number no longer fits,
            // and never narrows again.
            if (dgv.RowHeadersWidth < size.Width + 40)
            {
                dgv.RowHeadersWidth = size.Width + 40;
            }

            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, dgv.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowNumber, this.Font, SystemBrushes.ControlText, headerBounds, stringFormat);
        }
        
        /// <summary>
        /// Replace-all save: removes every partner of this firm, then inserts each non-empty grid
        /// row. Because the source is the grid, it suits rows loaded from Excel, where navigation
        /// is off, or a page that holds the whole table.
        /// </summary>
        private void TsmiDelAndInsertAllToDBClick(object sender, EventArgs e)
        {
            // Lets the menu close and the form repaint before the work starts.
            Application.DoEvents();
            // A database page that holds fewer rows than the table would replace them all.
            if (bindingNav.Enabled && dgv.Rows.Count < getCount())
                return;
            // An empty grid stops here, before anything is deleted.
            if (dgv.Rows.Count < 1) return;

            bool typeToID = false;
            var log = new List<string>();

            // Yes makes Util.setTypeToContragentID rewrite each RegistrationNumber; a number that
            // comes back equal to its trimmed form counts as not resolved and is listed at the
            // end.
            if(DialogResult.Yes == MessageBox.Show("Да се добави ли тип преди ИД?", "Добавяне тип", 
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question)) typeToID = true;
            
            using (new WaitCursor())
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                // deleteAll returns true on failure after showing the error, so nothing is
                // inserted on top of a failed delete; if the insert fails later, the old rows are
                // already gone.
                if (deleteAll()) return;

                DataTable dt = new Contragents().exportEmptyTable();
                for (var i = 0; i < dgv.Rows.Count; i++)
                {
                    // Rows that Util.isGridRowEmpty reports as empty are left out, so blank grid
                    // lines do not become records.
                    if (!Util.isGridRowEmpty(dgv, i))
                    {
                        // Util.fillStruct turns the grid row into a Contragents, and fillRow
                        // writes it into a row of the table from exportEmptyTable, so the columns
                        // match the names insertRows reads.
                        Contragents c = Util.fillStruct(dgv.Rows[i]);

                        if (typeToID)
                        {
                            var rn = c.RegistrationNumber.Trim();
                            c.RegistrationNumber = Util.setTypeToContragentID(c.RegistrationNumber);
                            if (rn.Equals(c.RegistrationNumber)) log.Add(rn);
                        }

                        DataRow row = dt.NewRow();
                        row = c.fillRow(row);
                        dt.Rows.Add(row);
                    }
                }
                
                // insertAll shows its own success or error message and calls setNav itself; the
                // setNav here reloads once more afterwards.
                insertAll(dt);
                setNav();
                
                sw.Stop();
                toolStripStatusLabel1.Text = string.Format("Време: {0} ms", sw.ElapsedMilliseconds);
                
                Application.DoEvents();
                
                // Fifty or more unresolved numbers give one short warning instead of the full
                // list.
                if (log.Count >= 50) MessageBox.Show("Над 50 ИД-та не можаха да бъдат определени по тип!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else if(log.Count > 0) MessageBox.Show("Следните ИД-та не можаха да бъдат определени по тип:\n" + string.Join("\n", log.ToArray()), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// Adds only partners that isRecordExists does not find, reading the grid's rows.
        /// </summary>
        private void TsmiInsertIfNotExistsToDBClick(object sender, EventArgs e)
        {
            Application.DoEvents();
            // Unlike the replace-all path, there is no check against the table count and no
            // empty-row filter: every grid row becomes a record and is checked for existence.
            if (dgv.Rows.Count < 1) return;

            bool typeToID = false;
            var log = new List<string>();

            if(DialogResult.Yes == MessageBox.Show("Да се добави ли тип преди ИД?", "Добавяне тип", 
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question)) typeToID = true;
            
            using (new WaitCursor())
            {
                DataTable dt = new Contragents().exportEmptyTable();
                
                foreach (DataGridViewRow ct in dgv.Rows)
                {
                    var c = Util.fillStruct(ct);
                    
                    if (typeToID)
                    {
                        var rn = c.RegistrationNumber.Trim();
                        c.RegistrationNumber = Util.setTypeToContragentID(c.RegistrationNumber);
                        if (rn.Equals(c.RegistrationNumber)) log.Add(rn);
                    }
                    
                    dt.Rows.Add(c.fillRow(dt.NewRow()));
                }

                // insertAllVerify checks and inserts row by row, each in its own transaction, and
                // stops at the first failed insert; rows already added stay in the table.
                insertAllVerify(dt);
                setNav();
            }
            
            Application.DoEvents();
            
            if (log.Count >= 50) MessageBox.Show("Над 50 ИД-та не можаха да бъдат определени по тип!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if(log.Count > 0) MessageBox.Show("Следните ИД-та не можаха да бъдат определени по тип:\n" + string.Join("\n", log.ToArray()), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        
        /// <summary>
        /// Lets the user pick an .xlsx or .xls file and opens ExcelProperties on it with this form,
        /// the grid's columns and the sheet name; reading the sheet into the grid goes through
        /// setExcelProps, not through this handler.
        /// </summary>
        private void TsmiLoadFromFile_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            string sFileExt = string.Empty;
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = "XLSX files|*.xlsx|XLS files|*.xls";
            od.Title = "Избор на файл за импорт на данни";
            od.CheckFileExists = true;

            if (od.ShowDialog() == DialogResult.OK)
            {
                filePath = od.FileName;
                sFileExt = Path.GetExtension(filePath);
                if (string.IsNullOrWhiteSpace(sFileExt)) return;
                
                // The extension is compared in lower case, so a name such as DATA.XLSX is accepted
                // too.
                if (sFileExt.ToLower().Equals(".xls") || sFileExt.ToLower().Equals(".xlsx"))
                {
                    try
                    {
                        using (new WaitCursor())
                        {
                            new ExcelProperties(this, this.filePath, this.dgv.Columns, "Контрагенти").ShowDialog();
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from building or showing the Excel dialog ends up here and
                        // is shown with its inner exception.
                        string sMessage = string.Format("Възникна грешка в параметрите за Excel: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                        MessageBox.Show(sMessage, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Моля, изберете Excel или Текстов файл.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Enter in the search box does the same as the search button, under a wait cursor.
        /// </summary>
        private void TxtFindKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                using (new WaitCursor())
                {
                    setNav();
                }
            }
        }

        /// <summary>
        /// Splits dt into insert chunks. Example: 2500 rows give bulk 1000, listNumbers [0, 1000,
        /// 2000, 2500] and lastNum 4, so insertAll runs rows 0–999, 1000–1999 and 2000–2499; 500
        /// rows give bulk 100, boundaries every 100 up to 500 and lastNum 6.
        /// </summary>
        private void calculateStartEndPos(DataTable dt)
        {
            bulk = dt.Rows.Count < 1000 ? pageSize : 1000;
            listNumbers = new List<int>();

            int start = 0;
            listNumbers.Add(0);

            // With rows up to one chunk, e.g. exactly 1000 or just 80, the list stays [0] and
            // lastNum is 2, so insertAll makes a single pass over all rows.
            if (dt.Rows.Count > bulk)
            {
                while (start < dt.Rows.Count)
                {
                    start = start + bulk;
                    // The last boundary is clamped to the row count, which also ends the loop.
                    if (start > dt.Rows.Count) start = dt.Rows.Count;
                    listNumbers.Add(start);
                }
            }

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
        /// Removes every partner of this firm and logs it; there is no confirmation here. Returns
        /// true, after showing the error, when the delete failed.
        /// </summary>
        private bool deleteAll()
        {
            // firmID is an int and is written straight into the statement text; execNoSQL returns
            // true on failure, hence the test below reads as the error case.
            string sql = string.Format("DELETE FROM NomContragents WHERE FirmID = {0}", firmID);
            if (this.execNoSQL(sql))
            {
                this.intoLog("Изтриване контрагенти... Възникна Грешка!");
                MessageBox.Show("Възникна грешка при изтриването на контрагентите!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            this.intoLog("Изтриване контрагенти");
            return false;
        }
        
        /// <summary>
        /// Reads the rows of getOffset's query into the grid. The ordinals 0 to 6 follow the SELECT
        /// column order there, so both must change together; the grid is cleared first, even when
        /// no row comes back.
        /// </summary>
        private void execSQL(System.Data.Common.DbCommand command)
        {
            int count = 0;

            using (var reader = command.ExecuteReader())
            {
                var poList = new List<ContragentsExt>();
                dgv.Rows.Clear();

                if(reader.HasRows)
                {
                    while(reader.Read())
                    {
                        count++;
                        Contragents o = new Contragents();
                        
                        o.id = reader.GetInt32(0);
                        o.FirmID = reader.GetInt32(1);
                        o.RegistrationNumber = reader.GetString(2);
                        o.Name = reader.GetString(3);
                        o.ID2 = reader.GetString(4);
                        o.type = reader.GetInt32(5);
                        o.CompanyStructure = reader.GetString(6);
                        
                        // The CompanyStructure column holds XML with a CompanyStructure root;
                        // XmlToAF turns it into the schema object that fillGrid keeps as the id
                        // cell's Tag for picker mode.
                        var xdoc = System.Xml.Linq.XDocument.Parse(o.CompanyStructure);
                        var csEl = xdoc.Element("CompanyStructure");
                        var cs = new XmlToAF().loadXmlCompanyStructure(csEl);

                        // ContragentsExt, built from the record, supplies the further fields that
                        // fillGrid shows, such as addresses, contacts and the related-party
                        // values.
                        var ctgO = new ContragentsExt(o);
                        fillGrid(ctgO, cs);
                    }
                }
            }
            
            // The title shows the rows on this page over all matching rows, e.g. (100 / 2350);
            // find appends the filter after this.
            this.Text = NOM_NAME + " (" + count.ToString() + " / " + totalRecords.ToString() + ")";
        }
        
        /// <summary>
        /// Runs one statement without parameters on its own connection. It returns true when SQLite
        /// throws and false on success, so callers treat true as the error case.
        /// </summary>
        private bool execNoSQL(string sql)
        {
            try
            {
                using(var conn = new SQLiteConnection(dataSource))
                {
                    conn.Open();
                    using(var command = new SQLiteCommand(sql, conn))
                    {
                        int result = command.ExecuteNonQuery();
                    }
                }
            }
            catch (SQLiteException ex)
            {
                string sMessage = String.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Adds one grid row for a stored partner. Each structured column shows only a short text
        /// from its first entry, while its Tag keeps the whole array, which GridViewForm receives
        /// through the cell.
        /// </summary>
        private void fillGrid(ContragentsExt ct, BG.SAFT.Schema.XSD.CompanyStructure cs)
        {
            var rowIndex = dgv.Rows.Add();
            var row = dgv.Rows[rowIndex];
            row.Cells["id"].Value = ct.id;
            row.Cells["id"].Tag = cs;
            row.Cells["RegistrationNumber"].Value = ct.RegistrationNumber;
            row.Cells["Name"].Value = ct.Name;
            row.Cells["NameLatin"].Value = ct.NameLatin;
            
            // The address is shown only when the first entry has a City; otherwise both Value and
            // Tag stay empty.
            if (ct.Address != null && ct.Address[0].City != null)
            {
                row.Cells["Address"].Tag = ct.Address;
                row.Cells["Address"].Value = ct.Address[0].City;    
            }
            
            if (ct.Contact != null && ct.Contact[0] != null)
            {
                row.Cells["Contact"].Tag = ct.Contact;
                row.Cells["Contact"].Value = ct.Contact[0].ContactPerson.LastName;    
            }
            
            if (ct.TaxRegistration != null && ct.TaxRegistration[0] != null)
            {
                row.Cells["TaxRegistration"].Tag = ct.TaxRegistration;
                row.Cells["TaxRegistration"].Value = ct.TaxRegistration[0].TaxRegistrationNumber;    
            }
            
            if (ct.BankAccount != null && ct.BankAccount[0] != null)
            {
                row.Cells["BankAccount"].Tag = ct.BankAccount;
                // Shows the first item of the first bank account; rows imported by processSheet
                // store the IBAN there.
                row.Cells["BankAccount"].Value = ct.BankAccount[0].Items[0];    
            }
            
            row.Cells["RelatedParty"].Value = ct.RelatedParty;
            row.Cells["RelatedPartyStartDate"].Value = ct.RelatedPartyStartDate;
            row.Cells["RelatedPartyEndDate"].Value = ct.RelatedPartyEndDate;
            row.Cells["ID2"].Value = ct.ID2;
            
            row.Cells["Customer"].Value = ct.Customer;
            row.Cells["Supplier"].Value = ct.Supplier;
        }
        
        /// <summary>
        /// Public reload: counts the matching rows first, then loads the page at the binding
        /// source's current offset. The filter suffix does not pile up across calls because execSQL
        /// has just rebuilt the title.
        /// </summary>
        public void find()
        {
            totalRecords = getCount(txtFind.Text.Trim());   // то получава общия брой записи по подадения филтър
            getOffset(txtFind.Text.Trim());                 // то задейства пейджването върху резултатите  
            if(!txtFind.Text.Trim().Equals(""))this.Text = this.Text + " - Филтър: " + txtFind.Text;  
        }
        
        // вземане броя на записите      totalRecords
        private int getCount(string filter = "")
        {
            // Without a filter this counts all rows of the firm; TsmiDelAndInsertAllToDBClick
            // calls it that way to compare against the grid.
            var sql = "SELECT COUNT(*) FROM NomContragents WHERE FirmID = @firmID";
            
            if (!string.IsNullOrEmpty(filter))
            {
                // The filter is a substring LIKE over five columns, including the stored XML text,
                // so a city or contact name inside it also matches; SQLite's LIKE ignores case
                // only for ASCII letters, so Cyrillic searches are case-sensitive.
                sql += " AND (RegistrationNumber LIKE @filter\tOR  Name LIKE @filter  OR  ID2 LIKE @filter  OR  type LIKE @filter  OR  CompanyStructure LIKE @filter)";
            }
            
            try
            {
                using(var conn = new System.Data.SQLite.SQLiteConnection(dataSource))
                {
                    conn.Open();
                    using(var command = new System.Data.SQLite.SQLiteCommand(sql, conn))
                    {
                        command.Parameters.AddWithValue("@firmID", firmID);
                        if (!string.IsNullOrEmpty(filter)) command.Parameters.AddWithValue("@filter", "%" + filter + "%");
                        var obj = command.ExecuteScalar();
                        int count = 0;
                        // TryParse leaves 0 when the scalar is not a number, and a failed query
                        // returns 0 after showing the error.
                        Int32.TryParse(obj.ToString(), out count);
                        
                        return count;
                    }
                }
            }
            catch (SQLiteException ex)
            {
                string sMessage = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(sMessage, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            return 0;
        }
        // задава LIMIT и OFSSET за пейджване на резултатите
        private void getOffset(string filter = "")
        {
            var sql = "";
            
            if (!string.IsNullOrEmpty(filter))
            {
                // Same filter as getCount, so the page contents and the total used for paging
                // agree.
                sql = " AND (RegistrationNumber LIKE @filter\tOR  Name LIKE @filter  OR  ID2 LIKE @filter  OR  type LIKE @filter  OR  CompanyStructure LIKE @filter)";
            }
            
            var sql2 = "SELECT id, FirmID, RegistrationNumber, Name, ID2, type, CompanyStructure " +
                       " FROM NomContragents " +
                       " WHERE FirmID = @firmID" + sql +
                       " ORDER BY id LIMIT @limit OFFSET @offset;";

            try
            {
                using(var conn = new System.Data.SQLite.SQLiteConnection(dataSource))
                {
                    conn.Open();
                    using(var command = new System.Data.SQLite.SQLiteCommand(sql2, conn))
                    {
                        command.Parameters.AddWithValue("@firmID", firmID);
                        if (!string.IsNullOrEmpty(filter)) command.Parameters.AddWithValue("@filter", "%" + filter + "%");
                        command.Parameters.AddWithValue("@limit", pageSize);
                        
                        int offset = 0;
                        // Current is null before any page list is bound, as during the first load
                        // from the constructor, so the offset starts at 0.
                        if (bindingElements.Current != null) offset = (int) (bindingElements.Current);
                        
                        command.Parameters.AddWithValue("@offset", offset);
                        execSQL(command);
                    }
                }
            }
            catch (SQLiteException ex)
            {
                string sMessage = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(sMessage, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Inserts dt in the chunks computed by calculateStartEndPos, each in its own transaction,
        /// then logs, reloads and reports the elapsed time.
        /// </summary>
        private void insertAll(DataTable dt)
        {
            Application.DoEvents();
            Stopwatch sw = new Stopwatch();
            sw.Start();
            calculateStartEndPos(dt);

            // прави се толкова пъти колкото е LastNum - 1
            for (int i = 0; i < lastNum - 1; i++)
            {
                // взема се текущата начална позиция
                int rowIndex = listNumbers[i];
                // With a single chunk (lastNum 2) the end is the full row count.
                int endIter = dt.Rows.Count;

                // ако съществуват повече от 1 цикли, то взема следващата позиция
                if (lastNum > 2) endIter = listNumbers[i + 1];

                bool isError = false;
                string sql = "INSERT INTO NomContragents(FirmID, RegistrationNumber, Name, ID2, type, CompanyStructure) VALUES(@firmID, @registrationNumber, @name, @id2, @type, @companyStructure)";

                // от текущата начална позиция до следващия цикъл, се обхождат всички записи 
                if (endIter > rowIndex) isError = insertRows(sql, dt, rowIndex, endIter);

                // The first failing chunk reports and returns; earlier chunks are already
                // committed, and there is no reload or success message.
                if (isError)
                {
                    this.intoLog("Вмъкване контрагенти... Възникна Грешка!");
                    MessageBox.Show("Възникна грешка при вмъкването на контрагентите!" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            sw.Stop();

            this.toolStripStatusLabel1.Text = string.Format("Време(вмъкване): {0}", sw.Elapsed);
            this.intoLog("Вмъкване контрагенти за фирма " + this.firmID); 
            this.setNav();
            Application.DoEvents();
            MessageBox.Show("Всички контрагенти бяха вмъкнати успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        
        public void insertAllVerify(DataTable dt)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // A row whose registration number and name are already stored is skipped.
                // Duplicates inside dt add only the first copy, because it is committed before the
                // next copy is checked.
                if(isRecordExists(dt.Rows[j])) continue;
                
                string sql = "INSERT INTO NomContragents(FirmID, RegistrationNumber, Name, ID2, type, CompanyStructure) VALUES(@firmID, @registrationNumber, @name, @id2, @type, @companyStructure)";

                // Inserts just row j, in its own transaction.
                bool isError = insertRows(sql, dt, j, j + 1);

                if (isError)
                {
                    this.intoLog("Вмъкване контрагенти... Възникна Грешка!");
                    MessageBox.Show("Възникна грешка при вмъкването на контрагентите!\n\n" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            sw.Stop();

            this.toolStripStatusLabel1.Text = string.Format("Време: {0}", sw.Elapsed);
            this.intoLog("Вмъкване контрагенти за фирма " + this.firmID); 
            this.setNav();
            Application.DoEvents();
            MessageBox.Show("Всички контрагенти бяха обработени успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        
        /// <summary>
        /// Inserts rows start to end-1 of dt in one transaction and returns true on
        /// SQLiteException, false on success. When an exception leaves the block before Commit,
        /// disposing the transaction rolls the range back.
        /// </summary>
        private bool insertRows(string sql, DataTable dt, int start, int end)
        {
            try
            {
                using (var conn = new SQLiteConnection(dataSource))
                {
                    conn.Open();
                    using (var transaction = conn.BeginTransaction())
                    using (var command = new SQLiteCommand(sql, conn, transaction))
                    {
                        for (int j = start; j < end; j++)
                        {
                            // One command is reused, so its parameters are cleared and added again
                            // for each row.
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@firmID", firmID);
                            command.Parameters.AddWithValue("@registrationNumber", dt.Rows[j]["RegistrationNumber"].ToString());
                            // Apostrophes are removed from Name and ID2 before storing;
                            // isRecordExists strips them from the name as well, so the two keep
                            // matching.
                            command.Parameters.AddWithValue("@name", dt.Rows[j]["Name"].ToString().Replace("'", ""));
                            command.Parameters.AddWithValue("@id2", dt.Rows[j]["ID2"].ToString().Replace("'", ""));
                            command.Parameters.AddWithValue("@type", dt.Rows[j]["type"]);
                            command.Parameters.AddWithValue("@companyStructure", dt.Rows[j]["CompanyStructure"].ToString());
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (SQLiteException)
            {
                return true;
            }

            return false;
        }
        
        private void intoLog(string descr)
        {
            // Writes one Log row with the firm, empty Period and Type, the text with apostrophes
            // doubled so it stays inside the SQL literal, and the current time formatted by the
            // current culture; the result of execNoSQL is not checked.
            var zap = String.Format("INSERT INTO Log(FirmID, Period, Type, Descr, dt) VALUES({0},'{1}','{2}','{3}','{4}')", firmID, "", "", (descr ?? string.Empty).Replace("'", "''"), DateTime.Now);
            execNoSQL(zap);
        }
        
        /// <summary>
        /// Asks whether this firm already has a partner with the row's registration number and
        /// name, reading the row by position: index 1 is the registration number and index 2 the
        /// name, or index 3 when index 2 is blank. Example: values "123", "" and "X" at indexes 1
        /// to 3 give RegistrationNumber = '123' AND Name = 'X'. A failed query shows an error and
        /// returns false.
        /// </summary>
        private bool isRecordExists(DataRow lineArray)
        {
            int startIndex = 1;                                     //  RegistrationNumber            
            List<string> sqlArr = new List<string>();
            string cName = "";
            
            sqlArr.Add("SELECT COUNT(*) FROM NomContragents WHERE FirmID = " + firmID);
            
            if (lineArray.ItemArray.Count() > startIndex)
            {
                // Apostrophes are doubled so the number stays a single SQL literal.
                sqlArr.Add(" AND RegistrationNumber = '" + Convert.ToString(lineArray[startIndex++]).Replace("'", "''") + "'");
            }
            
            if (lineArray.ItemArray.Count() > startIndex)
            {
                if (!string.IsNullOrWhiteSpace(lineArray[startIndex].ToString()))
                {
                    cName = lineArray[startIndex].ToString();
                }
                else
                {
                    startIndex++;
                    if (!string.IsNullOrWhiteSpace(lineArray[startIndex].ToString()))
                        cName = lineArray[startIndex].ToString();
                }

                // When both name candidates are blank, cName stays empty and the query compares
                // Name with an empty string.
                sqlArr.Add(" AND Name = '" + cName.Replace("'", "") + "'");     // stored without apostrophes
            }
            
            var sql = string.Join("", sqlArr.ToArray());
            
            try
            {
                using(var conn = new SQLiteConnection(dataSource))
                {
                    conn.Open();
                    using(var command = new SQLiteCommand(sql, conn))
                    {
                        var obj = command.ExecuteScalar();
                        int count = 0;
                        Int32.TryParse(obj.ToString(), out count);
                        if (count > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                string sMessage = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                MessageBox.Show(sMessage, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            return false;
        }
        
        /// <summary>
        /// Replaces the grid with rows from the sheet. retArr[j] holds the Excel column letter for
        /// field j, in the grid's column order after id: 0 RegistrationNumber, 1 Name, 2 NameLatin,
        /// 3 Address, 4 Contact, 5 TaxRegistration, 6 BankAccount, 7 RelatedParty, 8 and 9 the
        /// dates, 10 ID2, 11 Customer, 12 Supplier.
        /// </summary>
        private void processSheet(DataTable fileTable, IList<string> retArr, int startRow = 0)
        {
            // Paging is turned off first, so a page change cannot run find, which would clear the
            // imported rows; the disabled navigator also lets the replace-all save pass its count
            // check.
            stopNav();
            dgv.DataSource = null;
            dgv.Rows.Clear();
            
            Application.DoEvents();
            
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // startRow counts from 1: 1 keeps every row and 3 skips the first two; a negative
            // value reads all rows.
            var rows = startRow < 0 ? fileTable.AsEnumerable() : fileTable.AsEnumerable().Skip(startRow - 1);

            foreach (DataRow row in rows)
            {
                int clmNum = 0;
                var rowIndex = dgv.Rows.Add();
                var newRow = dgv.Rows[rowIndex];

                for (int j = 0; j < retArr.Count(); j++)
                {
                    // The number from Util.xlsColNameToNum is reduced by one to index into the
                    // DataRow's columns.
                    clmNum = Util.xlsColNameToNum(retArr[j]) - 1;

                    // A column without a letter, or one beyond the row's width, is skipped, and that field stays
                    // empty.
                    if (clmNum >= 0 && row.ItemArray.Count() > clmNum)
                    {
                        // A blank registration number removes the new row and ends its loop,
                        // discarding fields already set; this test applies only to field 0.
                        if(row[clmNum] == null || (j == 0 && string.IsNullOrWhiteSpace(row[clmNum].ToString().Trim())))
                        {
                            dgv.Rows.Remove(newRow);
                            break;
                        }
                        // A failure in one field shows the cell value and column index, then the
                        // loop goes on with the next field.
                        try
                        {
                            switch (j)
                            {
                                case 0: newRow.Cells["RegistrationNumber"].Value = row[clmNum].ToString(); break;
                                case 1: newRow.Cells["Name"].Value = row[clmNum].ToString(); break;
                                case 2: newRow.Cells["NameLatin"].Value = row[clmNum].ToString(); break;
                                // Each entry is City;Country and any further parts are ignored.
                                // Even an empty entry, as from a trailing '|', yields a part ""
                                // and so an address with an empty City.
                                case 3:
                                    var ctgADs = new List<BG.SAFT.Schema.XSD.AddressStructure>();
                                    var AGetRow = row[clmNum].ToString().Split(SEP_ROWS);
                                    for (int AGR = 0; AGR < AGetRow.Length; AGR++)
                                    {
                                        var ctgAD = new BG.SAFT.Schema.XSD.AddressStructure();
                                        var ctgADElLine = new string[] { };
                                        ctgADElLine = AGetRow[AGR].Split(SEP_ELEMENTS);
                                        bool exists = false;

                                        for (int addressPartIndex = 0; addressPartIndex < ctgADElLine.Length; addressPartIndex++)
                                        {
                                            switch(addressPartIndex)
                                            {
                                                case 0: 
                                                    ctgAD.City = ctgADElLine[addressPartIndex];
                                                    exists = true;
                                                    break;
                                                    
                                                case 1:
                                                    ctgAD.Country = ctgADElLine[addressPartIndex];
                                                    exists = true;
                                                    break;
                                            }
                                        }

                                        if (exists) ctgADs.Add(ctgAD);
                                    }

                                    if(ctgADs.Count > 0)
                                    {
                                        newRow.Cells["Address"].Tag = ctgADs.ToArray();
                                        newRow.Cells["Address"].Value = ((BG.SAFT.Schema.XSD.AddressStructure[]) newRow.Cells["Address"].Tag)[0].City;    
                                    }
                                    
                                    break;
                                    
                                // Each entry is FirstName;LastName;OtherTitles, and the grid shows
                                // the first contact's last name.
                                case 4:
                                    var ctgCIs = new List<BG.SAFT.Schema.XSD.ContactInformationStructure>();
                                    var CGetRow = row[clmNum].ToString().Split(SEP_ROWS);
                                    for (int CGR = 0; CGR < CGetRow.Length; CGR++)
                                    {
                                        var ctgCI = new BG.SAFT.Schema.XSD.ContactInformationStructure();
                                        var ctgCP = new BG.SAFT.Schema.XSD.PersonNameStructure();
                                        var ctgCPElLine = new string[]{};
                                        ctgCPElLine = CGetRow[CGR].Split(SEP_ELEMENTS);
                                        bool exists = false;

                                        for (int contactPartIndex = 0; contactPartIndex < ctgCPElLine.Length; contactPartIndex++)
                                        {
                                            switch(contactPartIndex)
                                            {
                                                case 0: 
                                                    ctgCP.FirstName = ctgCPElLine[contactPartIndex];
                                                    exists = true;
                                                    break;
                                                    
                                                case 1: 
                                                    ctgCP.LastName = ctgCPElLine[contactPartIndex];
                                                    exists = true;
                                                    break;
                                                    
                                                case 2: 
                                                    ctgCP.OtherTitles = new string[]{ctgCPElLine[contactPartIndex]};
                                                    exists = true;
                                                    break;
                                            }
                                        }

                                        if (exists) {
                                            ctgCI.ContactPerson = ctgCP;
                                            ctgCIs.Add(ctgCI);    
                                        }
                                    }

                                    if(ctgCIs.Count > 0)
                                    {
                                        newRow.Cells["Contact"].Tag = ctgCIs.ToArray();
                                        newRow.Cells["Contact"].Value = ((BG.SAFT.Schema.XSD.ContactInformationStructure[]) newRow.Cells["Contact"].Tag)[0].ContactPerson.LastName;    
                                    }
                                    
                                    break;
                                    
                                // Every '|' entry is one tax number, and blank entries are
                                // dropped.
                                case 5:
                                    var ctgTIs = new List<BG.SAFT.Schema.XSD.TaxIDStructure>();
                                    var TGetRow = row[clmNum].ToString().Split(SEP_ROWS);
                                    for (int TGR = 0; TGR < TGetRow.Length; TGR++)
                                    {
                                        var ctgTI = new BG.SAFT.Schema.XSD.TaxIDStructure();
                                        ctgTI.TaxRegistrationNumber = TGetRow[TGR];
                                        if (!string.IsNullOrWhiteSpace(ctgTI.TaxRegistrationNumber)) ctgTIs.Add(ctgTI);
                                    }

                                    if(ctgTIs.Count > 0)
                                    {
                                        newRow.Cells["TaxRegistration"].Tag = ctgTIs.ToArray();
                                        newRow.Cells["TaxRegistration"].Value = ((BG.SAFT.Schema.XSD.TaxIDStructure[]) newRow.Cells["TaxRegistration"].Tag)[0].TaxRegistrationNumber;    
                                    }
                                    
                                    break;
                                    
                                // Every '|' entry is stored as an IBANNumber choice, and blank
                                // entries are dropped.
                                case 6:
                                    var ctgBAs = new List<BG.SAFT.Schema.XSD.BankAccountStructure>();
                                    var BGetRow = row[clmNum].ToString().Split(SEP_ROWS);
                                    for (int BGR = 0; BGR < BGetRow.Length; BGR++)
                                    {
                                        var ctgBA = new BG.SAFT.Schema.XSD.BankAccountStructure();
                                        ctgBA.ItemsElementName = new ItemsChoiceType[]{ItemsChoiceType.IBANNumber};
                                        ctgBA.Items = new string[]{BGetRow[BGR]};
                                        if (!string.IsNullOrWhiteSpace(ctgBA.Items[0].ToString())) ctgBAs.Add(ctgBA);
                                    }

                                    if(ctgBAs.Count > 0)
                                    {
                                        newRow.Cells["BankAccount"].Tag = ctgBAs.ToArray();
                                        newRow.Cells["BankAccount"].Value = ((BG.SAFT.Schema.XSD.BankAccountStructure[]) newRow.Cells["BankAccount"].Tag)[0].Items[0];    
                                    }

                                    break;
                                    
                                // Only Y or N in any case is kept, matching the two items of the
                                // combo column; any other value leaves the cell empty.
                                case 7:
                                    string ctgRP = row[clmNum].ToString().ToUpper();
                                    if (ctgRP.Equals("Y") || ctgRP.Equals("N"))
                                    {
                                        newRow.Cells["RelatedParty"].Value = ctgRP;    
                                    }
                                    
                                    break;
                                    
                                // Parsed with the current culture and stored as yyyy-MM-dd text;
                                // text that does not parse leaves the cell empty.
                                case 8: 
                                    DateTime DT1;
                                    if (DateTime.TryParse(row[clmNum].ToString(), out DT1))
                                    {
                                        newRow.Cells["RelatedPartyStartDate"].Value = DT1.ToString("yyyy-MM-dd");    
                                    }
                                    
                                    break;
                                    
                                case 9:
                                    if (DateTime.TryParse(row[clmNum].ToString(), out DT1))
                                    {
                                        newRow.Cells["RelatedPartyEndDate"].Value = DT1.ToString("yyyy-MM-dd");    
                                    }
                                    
                                    break;
                                    
                                case 10: 
                                    newRow.Cells["ID2"].Value = row[clmNum].ToString(); 
                                    break;
                                    
                                // Only 1 or Y in any case gives true; anything else, such as
                                // "yes", gives false.
                                case 11:
                                    newRow.Cells["Customer"].Value = false;
                                    string ctgC = row[clmNum].ToString().ToUpper();
                                    if (ctgC.Equals("1") || ctgC.Equals("Y"))
                                    {
                                        newRow.Cells["Customer"].Value = true;    
                                    }
                                    
                                    break;
                                    
                                case 12:
                                    newRow.Cells["Supplier"].Value = false;
                                    string ctgS = row[clmNum].ToString().ToUpper();
                                    if (ctgS.Equals("1") || ctgS.Equals("Y"))
                                    {
                                        newRow.Cells["Supplier"].Value = true;    
                                    }
                                    
                                    break;
                            }
                        }
                        catch(Exception ex)
                        {
                            string sMessage =   string.Format("Възникна грешка при обработката на Excel-ския файл:\n ред: {0}\n колона: {1}\n\n{2}\n{3}", row[clmNum], clmNum, ex.Message, ex.InnerException);
                            MessageBox.Show(sMessage, "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            
            sw.Stop();
            toolStripStatusLabel1.Text = string.Format("Време(excel): {0} ms", sw.ElapsedMilliseconds);
            
            // There is no database total for imported rows, so both numbers are the grid's row
            // count.
            this.Text = NOM_NAME + " (" + dgv.Rows.Count + " / " + dgv.Rows.Count + ") - Заредени от Excel-ски файл";
            
            Application.DoEvents();
        }
        
        /// <summary>
        /// Receives the sheet, its first data row and one column letter per visible grid column;
        /// null letters, a null sheet or a start row below 1 change nothing.
        /// </summary>
        public void setExcelProps(DataTable productSheet, int startRow, string[] retArr)
        {
            if (retArr == null) return;

            if (productSheet != null && startRow > 0)
            {
                // retArr holds a letter for each visible column; processSheet reads them by the
                // position of their column, so hidden columns get no letter.
                string[] colArr = new string[dgv.Columns.Count - 1];
                // Example with hideOptional on: eight columns are visible, so letters A to H go to
                // colArr[0..3], colArr[7] and colArr[10..12], while the entries for the hidden
                // fields stay null.
                int no = 0;
                for (int i = 1; i < dgv.Columns.Count; i++)
                    if (dgv.Columns[i].Visible && no < retArr.Length) colArr[i - 1] = retArr[no++];
                processSheet(productSheet, colArr, startRow);
            }
        }
        
        /// <summary>
        /// Creates the fourteen grid columns; the order passed to AddRange fixes the indexes other
        /// methods use, and every column except id has sorting turned off.
        /// </summary>
        private void setGridColumns()
        {
            DataGridViewTextBoxColumn id = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ID2 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn RegistrationNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn NameLatin = new DataGridViewTextBoxColumn();
            DataGridViewCheckBoxColumn Customer = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxColumn Supplier = new DataGridViewCheckBoxColumn();
            DataGridViewButtonColumn Address = new DataGridViewButtonColumn();
            DataGridViewButtonColumn Contact = new DataGridViewButtonColumn();
            DataGridViewButtonColumn TaxRegistration = new DataGridViewButtonColumn();
            DataGridViewButtonColumn BankAccount = new DataGridViewButtonColumn();
            DataGridViewComboBoxColumn RelatedParty = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn RelatedPartyStartDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn RelatedPartyEndDate = new DataGridViewTextBoxColumn();
            
            id.HeaderText = "id";
            id.Name = "id";
            id.DataPropertyName = "id";
            id.Visible = false;

            ID2.HeaderText = "ID2";
            ID2.Name = "ID2";
            ID2.DataPropertyName = "ID2";
            ID2.SortMode = DataGridViewColumnSortMode.NotSortable;
            ID2.Resizable = DataGridViewTriState.True;
            
            RegistrationNumber.HeaderText = "Уникален ИД на компанията";
            RegistrationNumber.Name = "RegistrationNumber";
            RegistrationNumber.DataPropertyName = "RegistrationNumber";
            RegistrationNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            RegistrationNumber.Resizable = DataGridViewTriState.True;

            Name.HeaderText = "Име";
            Name.Name = "Name";
            Name.DataPropertyName = "Name";
            Name.SortMode = DataGridViewColumnSortMode.NotSortable;
            Name.Resizable = DataGridViewTriState.True;

            NameLatin.HeaderText = "*Име(латиница)";
            NameLatin.Name = "NameLatin";
            NameLatin.DataPropertyName = "NameLatin";
            NameLatin.SortMode = DataGridViewColumnSortMode.NotSortable;
            NameLatin.Resizable = DataGridViewTriState.True;

            Customer.HeaderText = "Клиент";
            Customer.Name = "Customer";
            Customer.DataPropertyName = "Customer";
            Customer.SortMode = DataGridViewColumnSortMode.NotSortable;
            Customer.Resizable = DataGridViewTriState.True;

            Supplier.HeaderText = "Доставчик";
            Supplier.Name = "Supplier";
            Supplier.DataPropertyName = "Supplier";
            Supplier.SortMode = DataGridViewColumnSortMode.NotSortable;
            Supplier.Resizable = DataGridViewTriState.True;

            Address.HeaderText = "Адрес";
            Address.Name = "Address";
            Address.DataPropertyName = "Address";
            Address.SortMode = DataGridViewColumnSortMode.NotSortable;
            Address.Resizable = DataGridViewTriState.True;

            Contact.HeaderText = "*Контакти";
            Contact.Name = "Contact";
            Contact.DataPropertyName = "Contact";
            Contact.SortMode = DataGridViewColumnSortMode.NotSortable;
            Contact.Resizable = DataGridViewTriState.True;

            TaxRegistration.HeaderText = "*Данъчна регистрация";
            TaxRegistration.Name = "TaxRegistration";
            TaxRegistration.DataPropertyName = "TaxRegistration";
            TaxRegistration.SortMode = DataGridViewColumnSortMode.NotSortable;
            TaxRegistration.Resizable = DataGridViewTriState.True;

            BankAccount.HeaderText = "*Банкови с-ки";
            BankAccount.Name = "BankAccount";
            BankAccount.DataPropertyName = "BankAccount";
            BankAccount.SortMode = DataGridViewColumnSortMode.NotSortable;
            BankAccount.Resizable = DataGridViewTriState.True;

            RelatedParty.HeaderText = "Свързано лице";
            RelatedParty.Name = "RelatedParty";
            // Only N and Y are valid items, which is why processSheet accepts nothing else for
            // this column.
            RelatedParty.Items.AddRange(new string[]{"N", "Y"});
            RelatedParty.DataPropertyName = "RelatedParty";
            RelatedParty.SortMode = DataGridViewColumnSortMode.NotSortable;
            RelatedParty.Resizable = DataGridViewTriState.True;

            RelatedPartyStartDate.HeaderText = "*Свързано лице нач. дата";
            RelatedPartyStartDate.Name = "RelatedPartyStartDate";
            RelatedPartyStartDate.DataPropertyName = "RelatedPartyStartDate";
            RelatedPartyStartDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            RelatedPartyStartDate.Resizable = DataGridViewTriState.True;

            RelatedPartyEndDate.HeaderText = "*Свързано лице крайна дата";
            RelatedPartyEndDate.Name = "RelatedPartyEndDate";
            RelatedPartyEndDate.DataPropertyName = "RelatedPartyEndDate";
            RelatedPartyEndDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            RelatedPartyEndDate.Resizable = DataGridViewTriState.True;

            // Index 0 is id, 1 to 3 the numbers and names, 4 to 7 the structured button columns,
            // then the related-party fields, ID2, Customer and Supplier; DgvCellContentClick and
            // setExcelProps depend on this order.
            dgv.Columns.AddRange(new DataGridViewColumn[] {id, RegistrationNumber, Name, NameLatin, Address, Contact, TaxRegistration, BankAccount, RelatedParty, RelatedPartyStartDate, RelatedPartyEndDate, ID2, Customer, Supplier});

            // Hidden columns stay in the grid, so column indexes do not change; only the letter
            // mapping in setExcelProps skips them.
            if (hideOptional)
            {
                Contact.Visible = false;
                TaxRegistration.Visible = false;
                BankAccount.Visible = false;
                RelatedPartyStartDate.Visible = false;
                RelatedPartyEndDate.Visible = false;
            }
        }
        
        /// <summary>
        /// Re-enables the navigator and its add and delete buttons, which stopNav turned off, runs
        /// find to get totalRecords, and then binds a new PageOffsetList sized from that count; the
        /// list must be built after find so it sees the fresh total.
        /// </summary>
        private void setNav()
        {
            using (new WaitCursor())
            {
                bindingNav.Enabled = true;
                bindingNavigatorAddNewItem.Enabled = true;
                bindingNavigatorDeleteItem.Enabled = true;
                bindingNav.BindingSource = bindingElements;
                
                find();
                bindingElements.DataSource = new PageOffsetList(totalRecords, pageSize);
                
                Application.DoEvents();
            }
        }
        
        /// <summary>
        /// Disables the navigator and binds a page list for zero records while the grid shows
        /// imported rows.
        /// </summary>
        private void stopNav()
        {
            using (new WaitCursor())
            {
                bindingNav.Enabled = false;
                bindingElements.DataSource = new PageOffsetList(0, pageSize);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Disposes the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls and wires the page change, search, menu and grid
        /// events. The navigator's built-in AddNewItem and DeleteItem are set to null, so the add
        /// and delete buttons run only this form's click handlers instead of adding or removing
        /// items of the binding source.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NomContragents));
            this.bindingElements = new BindingSource(this.components);
            this.bindingNav = new BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new ToolStripButton();
            this.bindingNavigatorSeparator = new ToolStripSeparator();
            this.bindingNavigatorPositionItem = new ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new ToolStripButton();
            this.bindingNavigatorMoveLastItem = new ToolStripButton();
            this.bindingNavigatorSeparator2 = new ToolStripSeparator();
            this.bindingNavigatorAddNewItem = new ToolStripButton();
            this.bindingNavigatorDeleteItem = new ToolStripButton();
            this.cnxmPopup = new ContextMenuStrip(this.components);
            this.tsmiLoadFromFile = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsmiDelAndInsertAllToDB = new ToolStripMenuItem();
            this.tsmiInsertIfNotExistsToDB = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.txtFind = new TextBox();
            this.btnFind = new Button();
            this.dgv = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.bindingElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNav)).BeginInit();
            this.bindingNav.SuspendLayout();
            this.cnxmPopup.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingElements
            // 
            this.bindingElements.CurrentChanged += new EventHandler(this.BindingContragentsCurrentChanged);
            // 
            // bindingNav
            // 
            this.bindingNav.AddNewItem = null;
            this.bindingNav.CountItem = this.bindingNavigatorCountItem;
            this.bindingNav.DeleteItem = null;
            this.bindingNav.Items.AddRange(new ToolStripItem[] {
                this.bindingNavigatorMoveFirstItem,
                this.bindingNavigatorMovePreviousItem,
                this.bindingNavigatorSeparator,
                this.bindingNavigatorPositionItem,
                this.bindingNavigatorCountItem,
                this.bindingNavigatorSeparator1,
                this.bindingNavigatorMoveNextItem,
                this.bindingNavigatorMoveLastItem,
                this.bindingNavigatorSeparator2,
                this.bindingNavigatorAddNewItem,
                this.bindingNavigatorDeleteItem});
            this.bindingNav.Location = new Point(0, 0);
            this.bindingNav.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNav.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bindingNav.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNav.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNav.Name = "bindingNav";
            this.bindingNav.PositionItem = this.bindingNavigatorPositionItem;
            this.bindingNav.Size = new Size(434, 25);
            this.bindingNav.TabIndex = 0;
            this.bindingNav.Text = "bindingNavigator1";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new Size(35, 22);
            this.bindingNavigatorCountItem.Text = "of {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Move first";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Move previous";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Font = new Font("Segoe UI", 9F);
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new Size(50, 23);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Current position";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Move next";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Move last";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new Size(6, 25);
            // 
            // bindingNavigatorAddNewItem
            // 
            this.bindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorAddNewItem.Image = ((Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorAddNewItem.Size = new Size(23, 22);
            this.bindingNavigatorAddNewItem.Text = "Add new";
            this.bindingNavigatorAddNewItem.Click += new EventHandler(this.BindingNavigatorAddNewItemClick);
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Image = ((Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorDeleteItem.Size = new Size(23, 22);
            this.bindingNavigatorDeleteItem.Text = "Delete";
            this.bindingNavigatorDeleteItem.Click += new EventHandler(this.BindingNavigatorDeleteItemClick);
            // 
            // cnxmPopup
            // 
            this.cnxmPopup.Items.AddRange(new ToolStripItem[] {
                this.tsmiLoadFromFile,
                this.toolStripSeparator1,
                this.tsmiDelAndInsertAllToDB,
                this.tsmiInsertIfNotExistsToDB});
            this.cnxmPopup.Name = "cnxPopup";
            this.cnxmPopup.Size = new Size(187, 76);
            // 
            // tsmiLoadFromFile
            // 
            this.tsmiLoadFromFile.Name = "tsmiLoadFromFile";
            this.tsmiLoadFromFile.Size = new Size(186, 22);
            this.tsmiLoadFromFile.Text = "Зареди от файл";
            this.tsmiLoadFromFile.Click += new EventHandler(this.TsmiLoadFromFile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(183, 6);
            // 
            // tsmiDelAndInsertAllToDB
            // 
            this.tsmiDelAndInsertAllToDB.Name = "tsmiDelAndInsertAllToDB";
            this.tsmiDelAndInsertAllToDB.Size = new Size(186, 22);
            this.tsmiDelAndInsertAllToDB.Text = "Вмъкни всички в БД";
            this.tsmiDelAndInsertAllToDB.Click += new EventHandler(this.TsmiDelAndInsertAllToDBClick);
            // 
            // tsmiInsertIfNotExistsToDB
            // 
            this.tsmiInsertIfNotExistsToDB.Name = "tsmiInsertIfNotExistsToDB";
            this.tsmiInsertIfNotExistsToDB.Size = new Size(186, 22);
            this.tsmiInsertIfNotExistsToDB.Text = "Добави към БД";
            this.tsmiInsertIfNotExistsToDB.Click += new EventHandler(this.TsmiInsertIfNotExistsToDBClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1});
            this.statusStrip1.Location = new Point(0, 270);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(434, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0, 17);
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtFind.Location = new Point(10, 232);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new Size(329, 20);
            this.txtFind.TabIndex = 2;
            this.txtFind.KeyDown += new KeyEventHandler(this.TxtFindKeyDown);
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnFind.Location = new Point(350, 229);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new Size(75, 23);
            this.btnFind.TabIndex = 3;
            this.btnFind.Text = "Търси";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new EventHandler(this.BtnFindClick);
            // 
            // dgv
            // 
            this.dgv.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgv.BackgroundColor = SystemColors.Window;
            this.dgv.BorderStyle = BorderStyle.Fixed3D;
            this.dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ContextMenuStrip = this.cnxmPopup;
            this.dgv.Location = new Point(0, 28);
            this.dgv.Name = "dgv";
            this.dgv.Size = new Size(434, 184);
            this.dgv.TabIndex = 1;
            this.dgv.CellContentClick += new DataGridViewCellEventHandler(this.DgvCellContentClick);
            this.dgv.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.DgvCellMouseDoubleClick);
            this.dgv.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.DgvRowPostPaint);
            // 
            // NomContragents
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(434, 292);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.bindingNav);
            this.Controls.Add(this.statusStrip1);
            this.Name = "NomContragents";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = NOM_NAME;
            ((System.ComponentModel.ISupportInitialize)(this.bindingElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNav)).EndInit();
            this.bindingNav.ResumeLayout(false);
            this.bindingNav.PerformLayout();
            this.cnxmPopup.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
