/*
 * Shows the NomAccNRA table of the local SQLite file as.db in a grid, 100 rows per page, and lets
 * the user filter, delete, pick or import rows, then write imported Excel rows back to the table.
 * Paging runs through bindingElements: setNav first counts the matching rows, then binds a
 * PageOffsetList whose current item, cast to int, is both the OFFSET that getOffset queries and
 * the base that DgvRowPostPaint adds to row numbers. Each change of that current item reruns find,
 * which recounts, reloads the page and retitles the form. An Excel import goes through the
 * ExcelProperties dialog and setExcelProps; processSheet then turns paging off and binds the
 * parsed rows, and one of the two context-menu actions copies the grid into the table.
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
using System.Windows.Forms;

using ZalteNor.auxl;
using ZalteNor.Properties;
using ZalteNor.interfaces;
using ZalteNor.model;

namespace ZalteNor.noms
{
	/// <summary>
	/// Implements IExcelProps; its public setExcelProps is the member that receives a sheet, a
	/// start row and the column letters.
	/// </summary>
	public class NomAccNRA : Form, IExcelProps
	{
		private const string NOM_NAME = "Номенклатура Сметки НАП";
		/// <summary>
		/// A relative path, so SQLite resolves as.db against the process's current directory; every
		/// method opens and closes its own connection with this string.
		/// </summary>
		private const string dataSource = "Data Source=as.db";
		/// <summary>
		/// Rows per page for getOffset's LIMIT and the PageOffsetList step; insertAll also uses it
		/// as the batch size for tables under 1000 rows.
		/// </summary>
		private const int pageSize = 100;
		/// <summary>
		/// Row count for the current filter, set by find and read by setNav to size the
		/// PageOffsetList.
		/// </summary>
		private int totalRecords = 0;
		/// <summary>
		/// Set only by the cell constructor; while parentGrid is null, a double-click copies
		/// nothing.
		/// </summary>
		private DataGridView parentGrid = null;
		private int parentGridRow = -1;
		private string filePath = string.Empty;
		/// <summary>
		/// Batch boundaries from calculateStartEndPos, read by insertAll together with bulk and
		/// lastNum; they hold only for the table passed to the last call.
		/// </summary>
		private List<int>listNumbers;
		private int bulk = 1000;
		/// <summary>
		/// Number of entries in listNumbers, or 2 when the list holds only the start 0; insertAll
		/// runs lastNum - 1 batches.
		/// </summary>
		private int lastNum = 2;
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
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ContextMenuStrip cnxmPopup;
		private ToolStripMenuItem tsmiLoadFromFile;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem tsmiDelAndInsertAllToDB;
		private ToolStripMenuItem tsmiInsertIfNotExistsToDB;
		/// <summary>
		/// Holds the PageOffsetList; its Current is the page offset, and its CurrentChanged event
		/// reloads the page.
		/// </summary>
		private BindingSource bindingElements;
		private TextBox txtFind;
		private Button btnFind;
		private DataGridView dgv;
		private System.ComponentModel.IContainer components = null;
				
		public NomAccNRA()
		{
            using (new WaitCursor())
			{
				InitializeComponent();
                this.Icon = Resources.saft;
				// With AutoGenerateColumns off, only the four columns from setGridColumns appear,
				// bound to AccNRA fields by DataPropertyName.
				this.dgv.AutoGenerateColumns = false;
				this.dgv.AllowUserToAddRows = false;
				setGridColumns();
				// Times the first count and page load done by setNav, and shows the result in the
				// status bar.
				Stopwatch sw = new Stopwatch();
				sw.Start();
				setNav();
				sw.Stop();
				this.toolStripStatusLabel1.Text = string.Format("Време(зареждане): {0} ms", sw.ElapsedMilliseconds);
				this.StartPosition = FormStartPosition.CenterParent;
			}
		}

		/// <summary>
		/// Picker mode: remembers the caller's grid and row so DgvCellMouseDoubleClick can write
		/// the chosen account back; a null cell leaves it like the plain constructor.
		/// </summary>
		public NomAccNRA(DataGridViewCell cell) : this()
		{
			using (new WaitCursor())
			{
				if (cell != null)
				{
					parentGrid = cell.DataGridView;
					parentGridRow = cell.RowIndex;
					this.StartPosition = FormStartPosition.CenterParent;
				}
			}
		}

		/// <summary>
		/// Добавяне на ред
		/// </summary>
		void BindingNavigatorAddNewItemClick(object sender, EventArgs e)
		{
            // The new-row form gets this form as its argument; find is public, so anything holding
            // the form can refresh the page.
            new NomAccNRANew(this).ShowDialog();
        }
		
		/// <summary>
		/// Изтриване на ред.
		/// </summary>
		void BindingNavigatorDeleteItemClick(object sender, EventArgs e)
		{
            // The id comes from the hidden id column; a row whose id does not parse as an int is
            // not deleted.
            if (dgv.CurrentCell == null) return;
			if (dgv.CurrentCell.RowIndex < 0) return;
			int rowIdx = dgv.CurrentCell.RowIndex;
			int id = -1;
			if (!int.TryParse(dgv.Rows[rowIdx].Cells["id"].Value.ToString(), out id))
				return;

			using (new WaitCursor())
			{
				string acc = dgv.Rows[rowIdx].Cells["Acc"].Value.ToString();
				try
				{
					using (SQLiteConnection sqlite_conn = new SQLiteConnection(dataSource))
					{
						sqlite_conn.Open();
						using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM NomAccNRA WHERE id = @id", sqlite_conn))
						{
							cmd.Parameters.AddWithValue("@id", id);
							int ret = cmd.ExecuteNonQuery();
							// Only when a row was removed: the page is reloaded through find, the
							// Acc is logged and the count is shown; zero affected rows shows
							// nothing.
							if (ret > 0)
							{
								find();
								string descr = string.Format("Изтрита с-ка НАП с id = {0}, код = {1}", id, acc);
								intoLog(descr);
                                if (ret == 1)
                                    descr = ret.ToString() + " ред беше изтрит!";
                                else
                                    descr = ret.ToString() + " реда бяха изтрити!";
                                MessageBox.Show(descr);
							}
						}
					}
				}
				catch (SQLiteException ex)
				{
					// SQLite errors end in a message box, and the grid stays as it was.
					string msg = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
					MessageBox.Show(msg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
				
		/// <summary>
		/// Търсене по филтър при промяна на записа.
		/// </summary>
		void BindingAccNRACurrentChanged(object sender, EventArgs e)
		{
			// Fires when the navigator moves to another page offset, and can fire when setNav or
			// stopNav assigns a new list.
			find();
		}
		
		/// <summary>
		/// Търсене по филтър при натискане на бутона за търсене.
		/// </summary>
		void BtnFindClick(object sender, EventArgs e)
		{
			// Unlike find, setNav also rebuilds the PageOffsetList, so the page count follows the
			// new filter.
			setNav();
		}
		
		/// <summary>
		/// Поставяне на данните от избраната сметка в грида и затваряне на прозореца.
		/// </summary>
		void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// RowIndex -1 is the header row. Cells 1, 2 and 3 are Acc, AccName and AccountType, in
			// the order setGridColumns adds them after the hidden id at 0.
			if (e.RowIndex > -1 && parentGrid != null)
			{
				parentGrid.Rows[parentGridRow].Cells["AccNRA"].Value = dgv.Rows[e.RowIndex].Cells[1].Value;
				parentGrid.Rows[parentGridRow].Cells["NameAccNRA"].Value = dgv.Rows[e.RowIndex].Cells[2].Value;
				parentGrid.Rows[parentGridRow].Cells["AccTypeMapped"].Value = dgv.Rows[e.RowIndex].Cells[3].Value;
                this.Close();
			}
		}
		
		/// <summary>
		/// Номериране на редовете.
		/// </summary>
		void DgvRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			DataGridView grid = sender as DataGridView;

			// Adds the page offset so numbering continues across pages: with offset 200, row index
			// 4 is drawn as 205.
			int pageOffset = 0;
			if (this.bindingElements.Current != null)
				pageOffset = (int)this.bindingElements.Current;

			string RowNumber = (e.RowIndex + 1 + pageOffset).ToString();
			StringFormat centerFormat = new StringFormat()
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};
			Size headerTextSize = TextRenderer.MeasureText(RowNumber, this.Font);
			// The header width only grows, to the text width plus 40 pixels, so longer numbers on
			// later pages fit and the width never shrinks back.
			if (grid.RowHeadersWidth < (headerTextSize.Width + 40))
			{
				grid.RowHeadersWidth = headerTextSize.Width + 40;
			}

			Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
			e.Graphics.DrawString(RowNumber, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
		}

		/// <summary>
		/// Изтриване и добавяне на всички сметки от грида
		/// </summary>
		void TsmiDelAndInsertAllToDBClick(object sender, EventArgs e)
		{
            // Processes pending window messages before the long work starts.
            System.Windows.Forms.Application.DoEvents();
			// Paging is on only while the grid shows a database page, not an imported sheet. A page
			// that holds fewer rows than the table would replace them all.
			if (this.bindingNav.Enabled && dgv.Rows.Count < getCount())
				return;
			using (new WaitCursor())
			{
				// deleteAll returns true when the delete failed, after it has already logged and
				// reported the failure; the insert is skipped then.
				if (deleteAll()) return;
				// This action writes the imported sheet loaded into the grid, or a database page
				// that holds the whole table.
				insertAll(Util.getDataTableFromGrid(dgv));
			}
		}
		
		/// <summary>
		/// Добавяне на всички сметки от грида, ако липсват.
		/// </summary>
		void TsmiInsertIfNotExistsToDBClick(object sender, EventArgs e)
		{
            System.Windows.Forms.Application.DoEvents();
			using (new WaitCursor())
			{
				// There is no paging check here: each grid row is looked up by isRecordExists, and
				// only rows it reports as missing are inserted.
				insertAllVerify(Util.getDataTableFromGrid(dgv));
			}
		}

        /// <summary>
        /// Зареждане на Excel - ски файл с табела за сметки с 3 колони
        /// </summary>
        void TsmiLoadFromFile_Click(object sender, EventArgs e)
		{
            Application.DoEvents();

			string ext = string.Empty;
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			// Only .xlsx and .xls are offered, and the extension is checked again below.
			openFileDialog1.Filter = "XLSX files|*.xlsx|XLS files|*.xls";
			openFileDialog1.Title = "Избор на файл за импорт на данни";
			openFileDialog1.CheckFileExists = true;

			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				filePath = openFileDialog1.FileName;
				ext = Path.GetExtension(filePath);
				if (string.IsNullOrWhiteSpace(ext))
				    return;

				if (ext.ToLower().Equals(".xls") || ext.ToLower().Equals(".xlsx"))
				{
					try
					{
						using (new WaitCursor())
						{
							// The dialog gets this form as its IExcelProps along with the grid's
							// columns; exceptions thrown while it runs are shown below.
							ExcelProperties ep = new ExcelProperties(this, filePath, dgv.Columns, "Сметки НАП");
							ep.ShowDialog();
						}
					}
					catch (Exception ex)
					{
						string msg = string.Format("Възникна грешка в параметрите за Excel: \n{0}\n\n{1}", ex.Message, ex.InnerException);
						MessageBox.Show(msg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else // некоректен формат на файла
				{
					MessageBox.Show("Моля, изберете Excel или Текстов файл.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Търсене по въведения в текст бокс филтър.
		/// </summary>
		void TxtFindKeyDown(object sender, KeyEventArgs e)
		{
			// Enter runs setNav, the same as the find button.
			if (e.KeyCode == Keys.Return)
			{
				using (new WaitCursor())
				{
					setNav();
				}
			}
		}

		#region Методи за работа с данните

		/// <summary>
		/// Изчисляване на начални позиции и крайни позиции.
		/// </summary>
		void calculateStartEndPos(DataTable dt)
		{
			// Tables under 1000 rows go in batches of pageSize, larger ones in batches of 1000.
			// Boundaries are added only when the rows exceed one batch: 2500 rows give 0, 1000,
			// 2000, 2500 and lastNum 4; 150 rows give 0, 100, 150. With 80 or exactly 1000 rows
			// only 0 remains, and lastNum 2 makes insertAll run one batch up to the row count.
			bulk = (dt.Rows.Count < 1000)? pageSize: 1000;
			listNumbers = new List<int>();
			int start = 0;
			listNumbers.Add(start);
			if (dt.Rows.Count > bulk)
			{
				while (start < dt.Rows.Count)
				{
					start += bulk;
					// The last step is clipped to the row count, which also ends the loop.
					if (start > dt.Rows.Count)
					    start = dt.Rows.Count;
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
		/// Изтриване на целия списък за сметки.
		/// </summary>
		bool deleteAll()
		{
			// execNoSQL returns true on an SQLiteException, so true here means the delete failed.
			if (execNoSQL("DELETE FROM NomAccNRA"))
			{
				intoLog("Изтриване с-ки НАП... Възникна Грешка!");
				MessageBox.Show("Възникна грешка при изтриването на с-ки НАП!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}
			// The success is logged too; returning false lets the caller go on to the insert.
			intoLog("Изтриване Номенклатура Сметки НАП");
			return false;
		}
		
		/// <summary>
		/// Изпълнение на sql - заявка, зареждане на данните в екрана.
		/// </summary>
		/// <param name="command">DbCommand</param>
		void execSQL(DbCommand command)
		{
			// Columns are read by position, in getOffset's SELECT order: id, Acc, AccName,
			// AccountType. An empty result still binds an empty list, which clears the grid.
			using (DbDataReader rdr = command.ExecuteReader())
			{
				List<AccNRA> list = new List<AccNRA>();
				if (rdr.HasRows)
				{
					while (rdr.Read())
					{
						AccNRA item = new AccNRA();
						item.id = rdr.GetInt32(0);
						item.Acc = rdr.GetString(1);
						item.AccName = rdr.GetString(2);
						item.AccountType = rdr.GetString(3);
						list.Add(item);
					}
				}
				dgv.DataSource = list;
			}
		}

		/// <summary>
		/// Изпълнение на sql - заявка без връщане на резултат.
		/// </summary>
		/// <param name="sql">строка с sql - заявка</param>
		/// <returns>True или False (в случай на възникнала грешка)</returns>
		bool execNoSQL(string sql)
		{
			// Returns false on success and true when an SQLiteException was caught; the exception
			// itself is dropped, so callers show their own message. Other exception types are not
			// caught here.
			int ret;
			try
			{
				using (SQLiteConnection sqlite_conn = new SQLiteConnection(dataSource))
				{
					sqlite_conn.Open();
					using (SQLiteCommand cmd = new SQLiteCommand(sql, sqlite_conn))
					{
						ret = cmd.ExecuteNonQuery();
					}
				}
				return false;				
			}
			catch (SQLiteException)
			{
			}
			return true;
		}
		
		/// <summary>
		/// Обновяване на заглавието с текста за филтъра и за открити записи.
		/// </summary>
		public void find()
		{
			// Counts first, then loads the page, then sets the title. getOffset also writes a
			// title, and this one replaces it so the filter text can be added, e.g. (100 / 2350) -
			// Филтър: ...
			totalRecords = getCount(txtFind.Text.Trim());
			getOffset(txtFind.Text.Trim());
			this.Text = NOM_NAME + " (" + dgv.Rows.Count.ToString() + " / " + totalRecords.ToString() + ")";
			if (!txtFind.Text.Trim().Equals(""))
				this.Text += " - Филтър: " + txtFind.Text;
		}

		/// <summary>
		/// Колко реда връща заявката при посочения филтър.
		/// </summary>
		/// <param name="filter">Текст за филтриране</param>
		/// <returns>брой записи</returns>
		int getCount(string filter = "")
		{
			string sql = "SELECT COUNT(*) FROM NomAccNRA";
			// An empty filter counts the whole table. Because the filter is wrapped in % on both
			// sides, it matches anywhere in Acc, AccName or AccountType.
			if (!string.IsNullOrEmpty(filter))
			{
				sql += " WHERE (Acc LIKE @filter\tOR  AccName LIKE @filter  OR  AccountType LIKE @filter)";
			}

			try
			{
				using (SQLiteConnection sqlite_conn = new SQLiteConnection(dataSource))
				{
					sqlite_conn.Open();
					using (SQLiteCommand cmd = new SQLiteCommand(sql, sqlite_conn))
					{
						if (!string.IsNullOrEmpty(filter))
							cmd.Parameters.AddWithValue("@filter", "%" + filter + "%");
						object ret = cmd.ExecuteScalar();
						int len = 0;
						// A scalar that does not parse leaves the count at 0.
						int.TryParse(ret.ToString(), out len);
						return len;
					}
				}
			}
			catch (SQLiteException ex)
			{
				string msg = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(msg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			// Also reached after an SQLite error, so callers then see 0 rows.
			return 0;
		}
				
		/// <summary>
		/// Зареждане на данните при посочения филтър и отместване.
		/// </summary>
		/// <param name="filter">Текст за филтриране</param>
		void getOffset(string filter = "")
		{
			string str = "";
			if (!string.IsNullOrEmpty(filter)) // при филтър
			{
				str = " WHERE (Acc LIKE @filter\tOR  AccName LIKE @filter  OR  AccountType LIKE @filter)";
			}
			// ORDER BY id keeps the pages stable, so the same offset returns the same rows from
			// one call to the next.
			string sql = "SELECT id, Acc, AccName, AccountType " +
				" FROM NomAccNRA " + str +
				" ORDER BY id" +
				" LIMIT @limit OFFSET @offset;";
			
			try
			{
				using (SQLiteConnection sqlite_conn = new SQLiteConnection(dataSource))
				{
					sqlite_conn.Open();
					using (SQLiteCommand cmd = new SQLiteCommand(sql, sqlite_conn))
					{
						if (!string.IsNullOrEmpty(filter))
							cmd.Parameters.AddWithValue("@filter", "%" + filter + "%");
						cmd.Parameters.AddWithValue("@limit", pageSize);
						int offset = 0;
						// Current is null when the page list is empty; the offset then stays 0.
						if (this.bindingElements.Current != null)
							offset = (int)this.bindingElements.Current;
						cmd.Parameters.AddWithValue("@offset", offset);
						execSQL(cmd);
					}
				}
			}
			catch (SQLiteException ex)
			{
				string msg = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(msg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			this.Text = NomAccNRA.NOM_NAME + " (" + dgv.Rows.Count.ToString()	+ " / " + totalRecords.ToString() + ")";
		}

		/// <summary>
		/// Вмъкване на всички сметки от DataTable-а
		/// </summary>
		void insertAll(DataTable dt)
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();
			calculateStartEndPos(dt);
			// Each batch becomes one multi-row INSERT. toPos is the row count when there is a
			// single batch, otherwise the next boundary: with boundaries 0, 1000, 2000, 2500, i =
			// 2 covers rows 2000 to 2499.
			for (int i = 0; i < lastNum - 1; i++)
			{
				int fromPos = listNumbers[i];
				int toPos = dt.Rows.Count;
				if (lastNum > 2)
					toPos = listNumbers[i + 1];

				bool addSql = false;
				bool ret = false;
				string sql = "INSERT INTO NomAccNRA(Acc, AccName, AccountType) VALUES";
				for (int j = fromPos; j < toPos; j++)
				{
					// Values are written into the SQL text. Acc has each single quote doubled,
					// while AccName and AccountType have single quotes removed, so a'b is stored
					// as ab.
					if (j > fromPos) sql += ",";
					sql += string.Format("('{0}', '{1}', '{2}')", 
                                            dt.Rows[j]["Acc"].ToString().Replace("'", "''"), 
                                            dt.Rows[j]["AccName"].ToString().Replace("'", ""),
                                            dt.Rows[j]["AccountType"].ToString().Replace("'", "")
                                        );
					addSql = true;
				}
				// An empty table runs no statement and still ends with the success message.
				if (addSql)
					ret = execNoSQL(sql);

				// A failed batch stops the loop and skips setNav; batches written before it stay
				// in the table.
				if (ret)
				{
					intoLog("Вмъкване с-ки НАП... Възникна Грешка!");
					MessageBox.Show("Възникна грешка при вмъкването на с-ки НАП!" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			sw.Stop();
  			this.toolStripStatusLabel1.Text = string.Format("Време(вмъкване): {0}", sw.Elapsed);
			intoLog("Вмъкване с-ки НАП");
			
			// setNav recounts and rebinds paging, so the grid switches from the imported sheet
			// back to database pages.
			setNav();
			Application.DoEvents();
			MessageBox.Show("Всички с-ки НАП бяха вмъкнати успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		/// <summary>
		/// Добавяне към вече съществуващите с-ки НАП.
		/// </summary>
		public void insertAllVerify(DataTable dt)
		{
			List<string> insArr = new List<string>();
			Stopwatch sw = new Stopwatch();
			sw.Start();

			// Each row gets one lookup and one INSERT, each on its own connection. The first
			// failure stops the loop; rows inserted before it stay in the table and are not
			// logged.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				if (isRecordExists(dt.Rows[i]))
					continue;

				string sql = "INSERT INTO NomAccNRA(Acc, AccName, AccountType) VALUES";
				sql += string.Format("('{0}', '{1}', '{2}')",
                                        dt.Rows[i]["Acc"].ToString().Replace("'", "''"), 
                                        dt.Rows[i]["AccName"].ToString().Replace("'", ""),
                                        dt.Rows[i]["AccountType"].ToString().Replace("'", ""));

				bool ret = execNoSQL(sql);
				if (ret)
				{
					intoLog("Вмъкване с-ки НАП... Възникна Грешка!");
					MessageBox.Show("Възникна грешка при вмъкването на с-ки НАП!\n\n" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// Collected for the single log line written after the loop.
				insArr.Add(dt.Rows[i]["Acc"].ToString());
			}
			sw.Stop();
			this.toolStripStatusLabel1.Text = string.Format("Време: {0}", sw.Elapsed);
			intoLog("Вмъкване с-ки НАП: " + string.Join(", ", insArr.ToArray()));
			
			setNav();
			Application.DoEvents();
			MessageBox.Show("Всички с-ки НАП бяха обработени успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Добавяне в log-a.
		/// </summary>
		/// <param name="descr">Текст за логване</param>
		void intoLog(string descr)
		{
			// Writes FirmID 0 and an empty Period and Type. The description has its quotes
			// doubled, and the time is DateTime.Now formatted by the current culture. A failed log
			// insert is not reported.
			string sql = string.Format("INSERT INTO Log(FirmID, Period, Type, Descr, dt) VALUES({0},'{1}','{2}','{3}','{4}')",
                0, "", "", (descr ?? "").Replace("'", "''"), DateTime.Now
                );
			execNoSQL(sql);
		}

		/// <summary>
		/// С-ка вече съществува ?
		/// </summary>
		/// <param name="lineArray">Ред с данни за вмъкване</param>
		/// <returns>True или False</returns>
		bool isRecordExists(DataRow lineArray)
		{
			// The Acc to look up is read from column index 1 of the row, not by the name Acc that
			// the inserts use. A row with one column or none runs the count over the whole table,
			// so any non-empty table counts as a match.
			int j = 1;
			string acc = null;
			List<string> sqlArr = new List<string>();
			sqlArr.Add("SELECT COUNT(*) FROM NomAccNRA");
			if (lineArray.ItemArray.Count() > j)
			{
				acc = Convert.ToString(lineArray[j++]);
				sqlArr.Add(" WHERE Acc = @acc");
			}

			string sql = string.Join("", sqlArr.ToArray());
			try
			{
				using (SQLiteConnection sqlite_conn = new SQLiteConnection(dataSource))
				{
					sqlite_conn.Open();
					using (SQLiteCommand cmd = new SQLiteCommand(sql, sqlite_conn))
					{
						if (acc != null)
							cmd.Parameters.AddWithValue("@acc", acc);
						object ret = cmd.ExecuteScalar();
						int cnt = 0;
						int.TryParse(ret.ToString(), out cnt);
						if (cnt > 0)
						{
							return true;
						}
					}
				}
			}
			catch (SQLiteException ex)
			{
				string msg = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(msg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			// An SQLite error also returns false after its message, so the caller goes on to try
			// the insert.
			return false;
		}

		/// <summary>
		/// Обработка на Excel - файл.
		/// </summary>
		/// <param name="fileTable"></param>
		/// <param name="retArr"></param>
		/// <param name="startRow"></param>
		void processSheet(DataTable fileTable, IList<string> retArr, int startRow = 0)
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();
			// startRow counts from 1: startRow 3 skips two rows. Any value below 1 takes every
			// row.
			var rows = ((startRow < 0)? fileTable.AsEnumerable(): fileTable.AsEnumerable().Skip(startRow - 1));

			var list = new List<AccNRA>();
			var loggingAccNRASArray = new List<string>();

            foreach (DataRow rw in rows)
			{
				int idx = 0;
				AccNRA itm = new AccNRA();

				// Запомня дали ри съществува поне 1 добавен запис от ексела.
				var recordExists = false;

				// retArr holds one column letter per field, in the order Acc, AccName,
				// AccountType; entries past the third are read but match no case.
				for (int j = 0; j < retArr.Count(); j++)
				{
					// The letter is turned into a number by Util.xlsColNameToNum and lowered by
					// one to index the row's items.
					idx = Util.xlsColNameToNum(retArr[j]) - 1;
					if (idx < 0) continue;     // a field without a column letter stays empty
					// Ако първия елемент ( Ред за главната БД е празен). 
					if (j == 0 && string.IsNullOrWhiteSpace(rw[idx].ToString().Trim()))
					{
						// A blank Acc ends this row with recordExists still false, so the row is
						// dropped.
						break;
					}
					if (rw.ItemArray.Count() > idx)
					{
						// 0 - Сметка; 1 - Име; 2 - Тип сметка;
						switch (j)
						{
							case 0: // Сметка
                                itm.Acc = rw[idx].ToString();
								// Необходимо, за да не се добавят празни редове.
								recordExists = true;
								break;
							case 1: // Име
									itm.AccName = rw[idx].ToString();
								break;
							case 2: // Тип сметка
                                // Типове сметки на различни езици
                                switch (rw[idx].ToString())
                                {
                                    case "Активна":
                                    case "А":
                                    case "а":
                                    case "Active":
                                    case "A":
                                    case "a":
                                        itm.AccountType = "Активна";
                                        break;
                                    case "Пасивна":
                                    case "П":
                                    case "п":
                                    case "Passive":
                                    case "P":
                                    case "p":
                                        itm.AccountType = "Пасивна";
                                        break;
                                    case "Активно-пасивна":
                                    case "А/П":
                                    case "а/п":
                                    case "Bifunctional":
                                    case "B":
                                    case "b":
                                        itm.AccountType = "Активно-пасивна";
                                        break;
                                    default:
                                        itm.AccountType = "Активно-пасивна";
                                        loggingAccNRASArray.Add(itm.Acc);
                                        break;
                                }
								break;
						}
					}
				}

				// Проверка, за да не се добавят празни редове.
				if (recordExists) list.Add(itm);
            }
			// stopNav runs before the list is bound, so paging is off, which the replace-all guard
			// reads, and any page reload it triggers is overwritten by the parsed rows.
			stopNav();
			dgv.DataSource = list;
			Application.DoEvents();
			sw.Stop();
			toolStripStatusLabel1.Text = string.Format("Време(excel): {0} ms", sw.ElapsedMilliseconds);

			// Only the default type case fills this list.
			if (loggingAccNRASArray.Count > 0)
			{
				string logErrorMsg = string.Format("Бяха открити и автоматично коригирани сметки без тип.\nМоля проверете следните сметки:\n{0}",
			                                   string.Join(", ", loggingAccNRASArray.ToArray()));
				MessageBox.Show(logErrorMsg, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		
		/// <summary>
		/// При въведени стойности за обработка на Excel - ски файл, зарежда стойностите.
		/// </summary>
		/// <param name="sheet">Обект с данните от Excel - ски файл</param>
		/// <param name="startRow">Ред от който започват данните</param>
		/// <param name="retArr">Масив от буквените индекси на колоните във файла.</param>
		public void setExcelProps(DataTable sheet, int startRow, string[] retArr)
		{
			// A null retArr returns at once; a null sheet or a startRow below 1 leaves the grid
			// unchanged.
			if (retArr == null)
			return;
			
			using (new WaitCursor())
			{
				if (sheet != null && startRow > 0)
				{
					processSheet(sheet, retArr, startRow);
					// Both counts are the grid rows, since nothing here is read from the database.
					this.Text = NomAccNRA.NOM_NAME + " (" + dgv.Rows.Count.ToString() + " / " + dgv.Rows.Count.ToString() + ") - Заредени от Excel-ски файл";
				}
			}
		}

		/// <summary>
		/// Настройка на колоните на грида.
		/// </summary>
		void setGridColumns()
		{
			DataGridViewTextBoxColumn id = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn accNRA = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn nameAccNRA = new DataGridViewTextBoxColumn();
			DataGridViewComboBoxColumn AccountType = new DataGridViewComboBoxColumn();

			id.HeaderText = "id";
			// The column names are what the delete handler and DgvCellMouseDoubleClick read, and
			// DataPropertyName binds each column to the AccNRA field of the same name.
			id.Name = "id";
			id.DataPropertyName = "id";
			id.Visible = false;
			accNRA.HeaderText = "Сметка";
			accNRA.Name = "Acc";
			accNRA.DataPropertyName = "Acc";
			accNRA.SortMode = DataGridViewColumnSortMode.NotSortable;
			accNRA.Resizable = DataGridViewTriState.True;
			nameAccNRA.HeaderText = "Име";
			nameAccNRA.Name = "AccName";
			nameAccNRA.DataPropertyName = "AccName";
			nameAccNRA.SortMode = DataGridViewColumnSortMode.NotSortable;
			nameAccNRA.Resizable = DataGridViewTriState.True;
			AccountType.HeaderText = "Тип сметка";
			AccountType.Name = "AccountType";
			AccountType.Items.AddRange(Util.getAllAccountType());
			AccountType.DataPropertyName = "AccountType";
			AccountType.SortMode = DataGridViewColumnSortMode.NotSortable;
			AccountType.Resizable = DataGridViewTriState.True;

			this.dgv.Columns.AddRange(new DataGridViewColumn[] {
			                          	id,
			          					accNRA,
			         					nameAccNRA,
			          					AccountType
			          });
		}

		/// <summary>
		/// Настройка на навигацията и обновяване на броя редове.
		/// </summary>
		void setNav()
		{
			using (new WaitCursor())
			{
				// Order matters: find sets totalRecords before the PageOffsetList is built from
				// it. The enabled navigator is what TsmiDelAndInsertAllToDBClick reads as a grid
				// showing a database page.
				this.bindingNav.Enabled = true;
				this.bindingNav.BindingSource = bindingElements;
				find();
				this.bindingElements.DataSource = new PageOffsetList(totalRecords, pageSize);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Спиране и нулиране на навигацията.
		/// </summary>
		void stopNav()
		{
			using (new WaitCursor())
			{
				// A disabled navigator marks the grid as holding imported rows for the replace-all
				// guard.
				this.bindingNav.Enabled = false;
				this.bindingElements.DataSource = new PageOffsetList(0, pageSize);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the navigator, the context menu and the binding source created in
			// InitializeComponent, so disposing it releases them with the form.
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
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NomAccNRA));
			this.bindingNav = new System.Windows.Forms.BindingNavigator(this.components);
			this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
			this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
			this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.cnxmPopup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiLoadFromFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDelAndInsertAllToDB = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiInsertIfNotExistsToDB = new System.Windows.Forms.ToolStripMenuItem();
			this.bindingElements = new System.Windows.Forms.BindingSource(this.components);
			this.txtFind = new System.Windows.Forms.TextBox();
			this.btnFind = new System.Windows.Forms.Button();
			this.dgv = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.bindingNav)).BeginInit();
			this.bindingNav.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.cnxmPopup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingElements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingNav
			// 
			this.bindingNav.AddNewItem = null;
			this.bindingNav.CountItem = this.bindingNavigatorCountItem;
			this.bindingNav.DeleteItem = null;
			this.bindingNav.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
			this.bindingNav.Location = new System.Drawing.Point(0, 0);
			this.bindingNav.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
			this.bindingNav.MoveLastItem = this.bindingNavigatorMoveLastItem;
			this.bindingNav.MoveNextItem = this.bindingNavigatorMoveNextItem;
			this.bindingNav.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
			this.bindingNav.Name = "bindingNav";
			this.bindingNav.PositionItem = this.bindingNavigatorPositionItem;
			this.bindingNav.Size = new System.Drawing.Size(434, 25);
			this.bindingNav.TabIndex = 1;
			this.bindingNav.Text = "bindingNavigator1";
			// 
			// bindingNavigatorCountItem
			// 
			this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
			this.bindingNavigatorCountItem.Size = new System.Drawing.Size(35, 22);
			this.bindingNavigatorCountItem.Text = "of {0}";
			this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
			// 
			// bindingNavigatorMoveFirstItem
			// 
			this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
			this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
			this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveFirstItem.Text = "Move first";
			// 
			// bindingNavigatorMovePreviousItem
			// 
			this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
			this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
			this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMovePreviousItem.Text = "Move previous";
			// 
			// bindingNavigatorSeparator
			// 
			this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
			this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorPositionItem
			// 
			this.bindingNavigatorPositionItem.AccessibleName = "Position";
			this.bindingNavigatorPositionItem.AutoSize = false;
			this.bindingNavigatorPositionItem.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
			this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 23);
			this.bindingNavigatorPositionItem.Text = "0";
			this.bindingNavigatorPositionItem.ToolTipText = "Current position";
			// 
			// bindingNavigatorSeparator1
			// 
			this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
			this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorMoveNextItem
			// 
			this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
			this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
			this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveNextItem.Text = "Move next";
			// 
			// bindingNavigatorMoveLastItem
			// 
			this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
			this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
			this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveLastItem.Text = "Move last";
			// 
			// bindingNavigatorSeparator2
			// 
			this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
			this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorAddNewItem
			// 
			this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorAddNewItem.Enabled = false;
			this.bindingNavigatorAddNewItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
			this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
			this.bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorAddNewItem.Text = "Add new";
			this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.BindingNavigatorAddNewItemClick);
			// 
			// bindingNavigatorDeleteItem
			// 
			this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorDeleteItem.Enabled = false;
			this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
			this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
			this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorDeleteItem.Text = "Delete";
			this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.BindingNavigatorDeleteItemClick);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 270);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(434, 22);
			this.statusStrip1.TabIndex = 5;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// cnxmPopup
			// 
			this.cnxmPopup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiLoadFromFile,
			this.toolStripSeparator1,
			this.tsmiDelAndInsertAllToDB,
			this.tsmiInsertIfNotExistsToDB});
			this.cnxmPopup.Name = "cnxPopup";
			this.cnxmPopup.Size = new System.Drawing.Size(187, 76);
			// 
			// tsmiLoadFromFile
			// 
			this.tsmiLoadFromFile.Name = "tsmiLoadFromFile";
			this.tsmiLoadFromFile.Size = new System.Drawing.Size(186, 22);
			this.tsmiLoadFromFile.Text = "Зареди от файл";
			this.tsmiLoadFromFile.Click += new System.EventHandler(this.TsmiLoadFromFile_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
			// 
			// tsmiDelAndInsertAllToDB
			// 
			this.tsmiDelAndInsertAllToDB.Name = "tsmiDelAndInsertAllToDB";
			this.tsmiDelAndInsertAllToDB.Size = new System.Drawing.Size(186, 22);
			this.tsmiDelAndInsertAllToDB.Text = "Вмъкни всички в БД";
			this.tsmiDelAndInsertAllToDB.Click += new System.EventHandler(this.TsmiDelAndInsertAllToDBClick);
			// 
			// tsmiInsertIfNotExistsToDB
			// 
			this.tsmiInsertIfNotExistsToDB.Name = "tsmiInsertIfNotExistsToDB";
			this.tsmiInsertIfNotExistsToDB.Size = new System.Drawing.Size(186, 22);
			this.tsmiInsertIfNotExistsToDB.Text = "Добави към БД";
			this.tsmiInsertIfNotExistsToDB.Click += new System.EventHandler(this.TsmiInsertIfNotExistsToDBClick);
			// 
			// bindingElements
			// 
			this.bindingElements.CurrentChanged += new System.EventHandler(this.BindingAccNRACurrentChanged);
			// 
			// txtFind
			// 
			this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFind.Location = new System.Drawing.Point(10, 232);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(329, 20);
			this.txtFind.TabIndex = 7;
			this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtFindKeyDown);
			// 
			// btnFind
			// 
			this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFind.Location = new System.Drawing.Point(350, 229);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(75, 23);
			this.btnFind.TabIndex = 8;
			this.btnFind.Text = "Търси";
			this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.BtnFindClick);
			// 
			// dgv
			// 
			this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgv.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv.ContextMenuStrip = this.cnxmPopup;
			this.dgv.Location = new System.Drawing.Point(0, 28);
			this.dgv.Name = "dgv";
			this.dgv.Size = new System.Drawing.Size(434, 184);
			this.dgv.TabIndex = 9;
			this.dgv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvCellMouseDoubleClick);
			this.dgv.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvRowPostPaint);
			// 
			// NomAccNRA
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 292);
			this.Controls.Add(this.dgv);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.btnFind);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.bindingNav);
			this.Name = "NomAccNRA";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = NomAccNRA.NOM_NAME;
			((System.ComponentModel.ISupportInitialize)(this.bindingNav)).EndInit();
			this.bindingNav.ResumeLayout(false);
			this.bindingNav.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.cnxmPopup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindingElements)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
