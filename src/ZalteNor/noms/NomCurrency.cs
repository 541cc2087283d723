/*
 * Shows one firm's currencies from the SQLite file as.db in a grid, 100 rows per page, and lets
 * the user filter, add, delete, import from Excel and write the grid back to the table. A
 * BindingNavigator walks a BindingSource whose items are page offsets; each change of the current
 * offset runs find, which counts the matching rows and loads that page through getOffset and
 * execSQL. An Excel import fills the grid from a sheet and turns paging off. Either context-menu
 * action then writes the grid rows to the table: one deletes the firm's rows and bulk-inserts, the
 * other inserts only codes not yet stored. When the form is opened with a parent grid cell, a
 * double-click copies the chosen code into that row and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using ZalteNor.model;
using ZalteNor.auxl;
using ZalteNor.noms;
using System.Text;

namespace ZalteNor.noms
{
	/// <summary>
	/// Implements IExcelProps, whose setExcelProps below receives a sheet, a start row and the
	/// chosen column letters.
	/// </summary>
	public class NomCurrency : Form, ZalteNor.interfaces.IExcelProps
	{
		#region Variables...
		
		/// <summary>
		/// Prefix of the window title; find, getOffset and setExcelProps rebuild the title from it
		/// plus row counts.
		/// </summary>
		const string NOM_NAME = "Номенклатура Валути";
		/// <summary>
		/// Every query opens its own short-lived connection with this string, which names a
		/// relative file.
		/// </summary>
		const string dataSource = "Data Source=as.db";
		/// <summary>
		/// Rows per page: the LIMIT in getOffset and the step of the page list. It is also the
		/// insert batch size for tables under 1000 rows.
		/// </summary>
		private const int pageSize = 100;
		
		/// <summary>
		/// Rows matching the current filter, set by find; setNav builds the navigator's page list
		/// from it.
		/// </summary>
		int totalRecords = 0;
				
		/// <summary>
		/// Set only by the cell constructor. When null, the form is a plain browser and
		/// double-click does nothing.
		/// </summary>
		DataGridView parentGrid;
		int parentGridRow;
		
		/// <summary>
		/// Batch boundaries written by calculateStartEndPos and read by insertAll.
		/// </summary>
		List<int> listNumbers;
		
		// Parameters
		private int firmID = -1;

		string filePath = string.Empty;

        /// <summary>
        /// Both are overwritten by calculateStartEndPos on each insertAll, so their starting values
        /// only matter before the first insert.
        /// </summary>
        private int bulk = 1000;
        private int lastNum = 2;

        private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private TextBox txtFind;
		private Button btnFind;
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
		private DataGridView dgv;
		private ContextMenuStrip cnxmPopup;
		private ToolStripMenuItem tsmiLoadFromFile;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem tsmiDelAndInsertAllToDB;
		private ToolStripMenuItem tsmiInsertIfNotExistsToDB;
		/// <summary>
		/// Its items are page start offsets, not records; Current is cast to int and used as the
		/// SQL OFFSET and as the base of the row numbers.
		/// </summary>
		private BindingSource bindingElements;

		private System.ComponentModel.IContainer components = null;
		
		#endregion
		
		public NomCurrency(int firmID)
		{
            using (new WaitCursor())
            {
                //
                // The InitializeComponent() call is required for Windows Forms designer support.
                //
                InitializeComponent();
                Icon = global::ZalteNor.Properties.Resources.saft;

                // Parameters
                this.firmID = firmID;

                // Forms(non designer changes)
                dgv.AutoGenerateColumns = false;
                // Without this the grid would show an empty new-row line. That line counts in
                // dgv.Rows.Count, which feeds the title and the replace-all guard.
                dgv.AllowUserToAddRows = false;

                // Controls
                setGridColumns();

                // Код с тайминг
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                // setNav runs the first query; its duration is shown in the status bar.
                setNav();
                stopWatch.Stop();
                toolStripStatusLabel1.Text = string.Format("Време(зареждане): {0} ms", stopWatch.ElapsedMilliseconds);

                StartPosition = FormStartPosition.CenterParent;
            }
		}

		/// <summary>
		/// Chains to the first constructor, so the grid is already loaded here. The cell's grid and
		/// row index are kept for DgvCellMouseDoubleClick; a null cell leaves parentGrid null.
		/// </summary>
		public NomCurrency(int firmID, DataGridViewCell cell) : this(firmID)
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
		
		#region Events...
		
		void BindingNavigatorAddNewItemClick(object sender, EventArgs e)
		{

			// ShowDialog blocks until the new-currency dialog closes; this handler itself does not
			// reload the grid.
			NomCurrencyNew newForm = new NomCurrencyNew(this);
			newForm.ShowDialog();
		}
		 
		void BindingNavigatorDeleteItemClick(object sender, EventArgs e)
		{
			
			// Nothing is deleted without a selected data row.
			if (dgv.CurrentCell == null) return;
			
			if (dgv.CurrentCell.RowIndex < 0) return;
			
			int curRow = dgv.CurrentCell.RowIndex;
			
			int id = -1;
			// The key comes from the hidden id column; a row whose id does not parse is left
			// alone.
			if(!int.TryParse(dgv.Rows[curRow].Cells["id"].Value.ToString(), out id)) return;

            using (new WaitCursor())
            {

                // Code is read only for the log text.
                string code = dgv.Rows[curRow].Cells["Code"].Value.ToString();

                try
                {
                    using (var cn = new SQLiteConnection(dataSource))
                    {

                        cn.Open();

                        using (SQLiteCommand command = new SQLiteCommand(
                                                            "DELETE FROM NomCurrency WHERE FirmID = @firmID AND id = @id",
                                                            cn))
                        {


                            // The firm condition keeps the delete inside this form's firm even
                            // when another firm has the same id.
                            command.Parameters.AddWithValue("@firmID", firmID);
                            command.Parameters.AddWithValue("@id", id);

                            int rowsDel = command.ExecuteNonQuery();
                            if (rowsDel > 0)
                            {

                                // Reloads the count and the current page so the deleted row is
                                // gone before the message appears.
                                find();

                                // log
                                string descr = string.Format("Изтрита валута с id = {0}, код = {1}, фирма = {2}", id, code, firmID);
                                intoLog(descr);


                                // Picks the singular or plural wording for the count.
                                if (rowsDel == 1)
                                    descr = rowsDel.ToString() + " ред беше изтрит!";
                                else
                                    descr = rowsDel.ToString() + " реда бяха изтрити!";


                                MessageBox.Show(descr);
                            }
                        } // using
                    }

                }
                catch (SQLiteException sqlex)
                {
                    string mess = string.Format("Възникна грешка: \n{0}\n\n{1}", sqlex.Message, sqlex.InnerException);
                    MessageBox.Show(mess, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
		}

		void BindingElementsCurrentChanged(object sender, EventArgs e)
		{
			// Navigator moves change Current to another offset; reloading here is what turns the
			// page.
			find();
		}
		
		void BtnFindClick(object sender, EventArgs e)
		{
			// Uses setNav rather than find so the page list is rebuilt from the count under the
			// new filter.
			setNav();
		}
		
		void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// RowIndex -1 is the header row.
			if ((e.RowIndex > -1) && (parentGrid != null))
			{
				// The parent grid must have a column named CurrencyCode; the chosen row's Code
				// goes into the row that opened this form.
				parentGrid.Rows[parentGridRow].Cells["CurrencyCode"].Value = dgv.Rows[e.RowIndex].Cells["Code"].Value;
				
				Close();
			}
		}
		
		void DgvRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			var grid = (sender as DataGridView);
			
			int start = 0;
			if (bindingElements.Current != null)
				start = (int) bindingElements.Current;
			
			// The label counts from the page offset: on the page at offset 200, the fifth row
			// (index 4) is labelled 205.
			var rowIdx = (e.RowIndex + 1 + start).ToString();
			
			var centerFormat = new StringFormat()
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};
			
			System.Drawing.Size csize = TextRenderer.MeasureText(rowIdx, Font);
			
			// The header only widens, to the text width plus 40 pixels; it never shrinks back.
			if (grid.RowHeadersWidth < csize.Width + 40)
			{
				grid.RowHeadersWidth = csize.Width + 40;
			}
			
			var headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
			
			e.Graphics.DrawString(rowIdx, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
		}
		
		void TsmiDelAndInsertAllToDBClick(object sender, EventArgs e)
		{
			// Processes pending window messages, such as the closing menu's repaint, before the
			// blocking work starts.
			Application.DoEvents();
			// A database page that holds fewer rows than the table would replace them all.
			if (bindingNav.Enabled && dgv.Rows.Count < getCount())
				return;
            using (new WaitCursor())
            {
                // deleteAll returns true on failure, and then the insert is skipped.
                if (deleteAll()) return;
                // Inserts whatever the grid holds: imported rows, or the whole table when it fits
                // on the page.
                insertAll(Util.getDataTableFromGrid(dgv));
            }
        }

        void TsmiInsertIfNotExistsToDBClick(object sender, EventArgs e)
		{
			Application.DoEvents();
            using (new WaitCursor())
            {
                // Keeps existing rows and adds only rows whose code the firm does not have yet.
                insertAllVerify(Util.getDataTableFromGrid(dgv));
            }
        }

        void TsmiLoadFromFile_Click(object sender, EventArgs e)
		{
			Application.DoEvents();
			
			string fileExt = string.Empty;
			
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			
						
			openFileDialog1.Filter = "XLSX files|*.xlsx|XLS files|*.xls";
			openFileDialog1.Title = "Избор на файл за импорт на данни";
			openFileDialog1.CheckFileExists = true;
			
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				filePath = openFileDialog1.FileName;
				
				fileExt = Path.GetExtension(filePath);
				
				// A file without an extension is ignored without a message.
				if (string.IsNullOrWhiteSpace(fileExt)) return;
				
				// Lower-casing makes the extension check case-insensitive.
				if (fileExt.ToLower().Equals(".xls") || fileExt.ToLower().Equals(".xlsx"))
				{
					try
					{
                        using (new WaitCursor())
                        {
                            // Passes this form as the IExcelProps target, along with the grid
                            // columns and the sheet label; ShowDialog blocks until the Excel
                            // dialog closes.
                            new ExcelProperties(this,
                                                 filePath,
                                                 dgv.Columns,
                                                 "Валути").ShowDialog();
                        }
					}
					catch (Exception ex)
					{
						string mess = string.Format("Възникна грешка в параметрите за Excel: \n{0}\n\n{1}", ex.Message, ex.InnerException);
						MessageBox.Show(mess, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					
				}
				else
				{
					MessageBox.Show("Моля, изберете Excel или Текстов файл.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

            }
		}
		
		void TxtFindKeyDown(object sender, KeyEventArgs e)
		{
			// Enter runs the same search as the Find button.
			if (e.KeyCode == Keys.Return)
			{
                using (new WaitCursor())
                {
                    setNav();
                }
			}

		}
		
		#endregion
		
		/// <summary>
		/// Splits the table into batch boundaries for insertAll. Batches are 100 rows (pageSize)
		/// below 1000 rows, otherwise 1000. For example, 2500 rows give listNumbers 0, 1000, 2000,
		/// 2500 and lastNum 4, and 250 rows give 0, 100, 200, 250. When every row fits in one
		/// batch, listNumbers holds only 0 and lastNum is set back to 2.
		/// </summary>
		void calculateStartEndPos(DataTable dt)
		{
			bulk = (dt.Rows.Count < 1000) ? pageSize: 1000;
            listNumbers = new List<int>();

            int start = 0;
            listNumbers.Add(start);
            // When every row fits in one batch the loop is skipped, and insertAll treats lastNum 2
            // as a single batch up to the table's end.
            if (dt.Rows.Count > bulk)
            {
                while (start < dt.Rows.Count)
				{
                    start += bulk;
                    // Clamps the last boundary to the row count: for 250 rows, 300 becomes 250,
                    // and the loop ends because start now equals the count.
                    if (start > dt.Rows.Count) start = dt.Rows.Count;
                    listNumbers.Add(start);
                } //while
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
		/// Removes every currency of the firm. Returns true on failure, after logging it and
		/// showing an error, and false on success, matching the sense of execNoSQL.
		/// </summary>
		bool deleteAll()
		{
			if (execNoSQL(string.Format("DELETE FROM NomCurrency WHERE FirmID = {0}", firmID)))
			{
				intoLog("Изтриване валути... Възникна Грешка!");
				MessageBox.Show("Възникна грешка при изтриването на валутите!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}

            // log
            intoLog("Изтриване валути за фирма " + firmID.ToString());
			return false;
        }
		
		/// <summary>
		/// Reads columns by position 0 to 3 as id, FirmID, Code and Descr, so the SELECT * it is
		/// given must return the table's columns in that order. The grid always gets a new list, so
		/// an empty result clears it.
		/// </summary>
		void execSQL(DbCommand command)
		{
			using (DbDataReader reader = command.ExecuteReader())
			{
				List<Currency> list = new List<Currency>();
					if (reader.HasRows)
					{
						while (reader.Read())
						{
							Currency el = new Currency();
							el.id = (int) reader.GetInt32(0);
							el.FirmID = (int) reader.GetInt32(1);
							el.Code = reader.GetString(2);
							el.Descr = reader.GetString(3);
								
							list.Add(el);
						}
					}
					dgv.DataSource = list;
			}
		}
		
		/// <summary>
		/// Returns true when a SQLiteException occurs and false otherwise, so callers read true as
		/// failure. The affected-row count is not returned and the error text is not shown here;
		/// each caller reports its own message.
		/// </summary>
		bool execNoSQL(string sql)
		{
			int rowsAffected;
			
			try
			{
				using(var cn = new SQLiteConnection(dataSource))
				{
					cn.Open();
					
					using (SQLiteCommand cmd = new SQLiteCommand(sql, cn))
					{
						
						rowsAffected = cmd.ExecuteNonQuery();
					}
				}
			}
			catch (SQLiteException sqlex)
			{
				string mess = string.Format("Възникна грешка: \n{0}\n\n{1}", sqlex.Message, sqlex.InnerException);
				
				return true;
			}
			
			return false;
		}
		
		public void find()
		{
			// totalRecords must be set before getOffset, because getOffset builds the title from
			// it. On a 250-row table at offset 200 the title reads "(50 / 250)".
			totalRecords = getCount(txtFind.Text.Trim());
			getOffset(txtFind.Text.Trim());
			
			Text = NOM_NAME + " (" + dgv.Rows.Count.ToString() + " / " + totalRecords.ToString() + ")";
			
			if (!txtFind.Text.Trim().Equals(""))
				Text = Text + " - Филтър: " + txtFind.Text;
		}
		
		int getCount(string filter = "")
		{
			string sql = "SELECT COUNT(*) FROM NomCurrency WHERE FirmID = @firmID";
			
			// The filter clause matches the one in getOffset, so the count and the page agree.
			if (!string.IsNullOrEmpty(filter))
			{
				sql += " AND (Code LIKE @filter  OR  Descr LIKE @filter)";
			}
			
			try
			{
				using(var cn = new SQLiteConnection(dataSource))
				{
					cn.Open();
					
					using (SQLiteCommand cmd = new SQLiteCommand(sql, cn))
					{
						cmd.Parameters.AddWithValue("@firmID", firmID);
						if (!string.IsNullOrEmpty(filter))
							cmd.Parameters.AddWithValue("@filter", "%" + filter + "%");
						
						object count = cmd.ExecuteScalar();
						
						int res = 0;
						// A value that does not parse leaves the count at 0.
						int.TryParse(count.ToString(), out res);
						
						return res;
					}
				}
			}
			catch (SQLiteException sqlex)
			{
				string mess = string.Format("Възникна грешка: \n{0}\n\n{1}", sqlex.Message, sqlex.InnerException);
				MessageBox.Show(mess, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			// After an error the count is 0, so the navigator gets no pages.
			return 0;
		}
		
		void getOffset(string filter = "")
		{
			string shift = "";
			
			if (!string.IsNullOrEmpty(filter))
			{
				shift = " AND (Code LIKE @filter  OR  Descr LIKE @filter)";
			}
			
			// ORDER BY id keeps page contents stable from one OFFSET to the next.
			string sql =
				"SELECT *" +
				" FROM NomCurrency" +
				" WHERE FirmID = @firmID" +
				shift +
				" ORDER BY id LIMIT @limit OFFSET @offset;";
			
			try
			{
				using(var cn = new SQLiteConnection(dataSource))
				{
					cn.Open();
					
					
					using (SQLiteCommand cmd = new SQLiteCommand(sql, cn))
					{

						cmd.Parameters.AddWithValue("@firmID", firmID);
						cmd.Parameters.AddWithValue("@limit", pageSize);
						if (!string.IsNullOrEmpty(filter))
							cmd.Parameters.AddWithValue("@filter", "%" + filter + "%");
						
						int start = 0;
						// With no pages Current is null, and the query starts at offset 0.
						if (bindingElements.Current != null)
							start = (int) bindingElements.Current;
						
						cmd.Parameters.AddWithValue("@offset", start);
						

						execSQL(cmd);
					}
				}
			}
			catch (SQLiteException sqlex)
			{
				string mess = string.Format("Възникна грешка: \n{0}\n\n{1}", sqlex.Message, sqlex.InnerException);
				MessageBox.Show(mess, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			Text = NOM_NAME + " (" + dgv.Rows.Count.ToString() + " / " + totalRecords.ToString() + ")";
		}
		
		/// <summary>
		/// Writes the rows of dt in batches, each as one multi-row INSERT on its own connection;
		/// 250 rows give three statements of 100, 100 and 50 tuples. The first failing batch stops
		/// the loop, and earlier batches stay in the table. An empty table executes nothing yet
		/// still reports success.
		/// </summary>
		void insertAll(DataTable dt)
		{
            Stopwatch stopWatch = new Stopwatch();
			stopWatch.Start();
			
			calculateStartEndPos(dt);
			
			for (int i = 0; i < lastNum - 1; i += 1)
			{
                int start = listNumbers[i];
                int end = dt.Rows.Count;

                // With lastNum 2, listNumbers holds only 0, so the single batch runs to the
                // table's row count.
                if (lastNum > 2)
                    end = listNumbers[i + 1];

				bool flagExec = false;
				bool hasError = false;

				string sql = "INSERT INTO NomCurrency(FirmID, Code, Descr) VALUES";
				
				for(int n = start; n < end; n += 1)
				{
					// Adds a comma before every tuple except the first.
					if (n > start) sql += ",";
					
					// Single quotes are doubled so each value stays inside its SQL string literal.
					sql += string.Format("({0}, '{1}', '{2}')", firmID, dt.Rows[n]["Code"].ToString().Replace("'", "''"), dt.Rows[n]["Descr"].ToString().Replace("'", "''"));
					
					flagExec = true;
				}
				
				// flagExec stays false only for an empty batch, and then no statement is sent.
				if (flagExec) hasError = execNoSQL(sql);
				
				if (hasError)
				{
					// log
					intoLog("Вмъкване валути... Възникна Грешка!");
					MessageBox.Show("Възникна грешка при вмъкването на валутите!" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

            stopWatch.Stop();
            toolStripStatusLabel1.Text = string.Format("Време(вмъкване): {0}", stopWatch.Elapsed);

            intoLog("Вмъкване валути за фирма " + firmID.ToString());

            // Reloads from the database and re-enables the paging that an import turned off.
            setNav();

            Application.DoEvents();

            MessageBox.Show("Всички валути бяха вмъкнати успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
		
		/// <summary>
		/// Inserts each row of dt alone and skips rows whose code the firm already has, so a second
		/// run adds nothing. Each row costs a count query and an insert, each on a fresh
		/// connection. The first failed insert stops the loop, and earlier rows stay.
		/// </summary>
		public void insertAllVerify(DataTable dt)
		{
            Stopwatch stopWatch = new Stopwatch();
			stopWatch.Start();
			
			for (int m = 0; m < dt.Rows.Count; m += 1)
			{
                if (isRecordExists(dt.Rows[m]))
                    continue;

				string sql = "INSERT INTO NomCurrency(FirmID, Code, Descr) VALUES";
				
					sql += string.Format("({0}, '{1}', '{2}')", 
										 firmID, 
					                     dt.Rows[m]["Code"].ToString().Replace("'", "''"), 
					                     dt.Rows[m]["Descr"].ToString().Replace("'", ""));
					

					bool hasError = execNoSQL(sql);
					
					if (hasError)
					{
						// log
						intoLog("Вмъкване валути... Възникна Грешка!");
						MessageBox.Show("Възникна грешка при вмъкването на валутите!" + "\n\n" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
			}
                stopWatch.Stop();
                toolStripStatusLabel1.Text = string.Format("Време: {0}", stopWatch.Elapsed);

                intoLog("Вмъкване валути за фирма " + firmID.ToString());
                
                setNav();

                Application.DoEvents();

                MessageBox.Show("Всички валути бяха обработени успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		
		/// <summary>
		/// Period and Type are stored empty, and dt is DateTime.Now formatted by the current
		/// culture. The result of execNoSQL is not checked, so a failed log write does not
		/// interrupt the caller.
		/// </summary>
		void intoLog(string descr)
		{
			string sql = string.Format("INSERT INTO Log(FirmID, Period, Type, Descr, dt) VALUES({0},'{1}','{2}','{3}','{4}')",
			                           firmID, "", "", (descr ?? "").Replace("'", "''"), DateTime.Now);
			
			execNoSQL(sql);
		}

        /// <summary>
        /// Counts the firm's rows whose Code equals the DataRow's item at index 1 and returns true
        /// when any exist. A query error shows a message and returns false, so insertAllVerify then
        /// tries the insert.
        /// </summary>
        private bool isRecordExists(DataRow lineArray)
        {
            int startI = 1;

            List<string> whereParts = new List<string>();
            whereParts.Add("SELECT COUNT(*) FROM NomCurrency WHERE FirmID = " + firmID);

            if (lineArray.ItemArray.Count() > startI)
                whereParts.Add(" AND Code = '" + Convert.ToString(lineArray[startI++]).Replace("'", "''") + "'");

            string cmd = string.Join("", whereParts.ToArray());

            try
            {
                using (var cn = new SQLiteConnection(dataSource))
                {
                    cn.Open();

                    using (SQLiteCommand command = new SQLiteCommand(cmd, cn))
                    {
                        object count = command.ExecuteScalar();

                        int iCount = 0;
                        if ((int.TryParse(count.ToString(), out iCount)) && (iCount > 0))
                        {
                            return true;
                        }
                    }
                }

            }
            catch (SQLiteException sqlex)
            {
                string mess = string.Format("Възникна грешка: \n{0}\n\n{1}", sqlex.Message, sqlex.InnerException);
                MessageBox.Show(mess, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }


        /// <summary>
        /// Turns sheet rows into Currency items: retArr[0] is the column letter for Code and
        /// retArr[1] the one for Descr. A row is kept only when its Code column is mapped, exists
        /// in the row and is not blank.
        /// </summary>
        private void processSheet(DataTable fileTable, IList<string> retArr, int startRow = 0)
		{
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

			// Read every line and add to DataTable
			IEnumerable<DataRow> query;
			
			if (startRow < 0)
				query = fileTable.AsEnumerable();
			else
				query = fileTable.AsEnumerable().Skip(startRow - 1);
			
			
			List<Currency> list = new List<Currency>();
			
			foreach(DataRow row in query)
			{
				
				int colNum = 0;
				
                Currency el = new Currency();
				
                bool flag = false; // check for valid item - at least Code/first Column must be filled
				
				for (int m = 0; m < retArr.Count(); m += 1)	
				{
					// xlsColNameToNum is treated as 1-based; subtracting one gives the zero-based
					// DataRow index.
					colNum = Util.xlsColNameToNum(retArr[m]) - 1;
					if (colNum < 0) continue;     // a field without a column letter stays empty
					
					// A blank Code ends the loop before flag is set, so the row is dropped.
					if ((m == 0) && row.ItemArray.Count() > colNum && (string.IsNullOrWhiteSpace(row[colNum].ToString().Trim()))) { break; }
					
					if (row.ItemArray.Count() > colNum)
					{
						
						switch (m)
						{
							case 0:
								el.Code = row[colNum].ToString();
								flag = true;
								break;

							case 1:
								el.Descr = row[colNum].ToString();
								break;

						}
					}
					
				} //for
				
				// Code is stored untrimmed, even though the blank test trims it.
				if (flag) list.Add(el);

			}
			
			// bind to grid
			stopNav();
			
			// Bound after stopNav, so any reload triggered by resetting bindingElements happens
			// first and the imported list is what remains in the grid.
			dgv.DataSource = list;

			Application.DoEvents();

            stopWatch.Stop();
            toolStripStatusLabel1.Text = string.Format("Време(excel): {0} ms", stopWatch.ElapsedMilliseconds);
        }

        #region Interface...

        public void setExcelProps(DataTable sheet, int startRow, string[] retArr)
		{
			// A null retArr means no columns were chosen; a null sheet or a startRow below 1 also
			// leaves the grid unchanged.
			if (retArr == null) return; 
			
            using (new WaitCursor())
            {
                if ((sheet != null) && (startRow > 0))
                {
			        processSheet(sheet, retArr, startRow);

                    // Paging is off, so the imported row count is shown as both the page count and
                    // the total.
                    Text = NOM_NAME + " (" + dgv.Rows.Count.ToString() + " / " + dgv.Rows.Count.ToString() + ") - Заредени от Excel-ски файл";
                }

            }
		}

        #endregion
		
		
		/// <summary>
		/// The id and Code names are what the handlers look up, and each DataPropertyName binds to
		/// a Currency member. id is hidden but the delete handler needs it.
		/// </summary>
		void setGridColumns()
		{

            DataGridViewTextBoxColumn id = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Code = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Descr = new DataGridViewTextBoxColumn();

			#region Create Columns...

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
            					
			#endregion
			
			dgv.Columns.AddRange(new DataGridViewColumn[] {id, Code, Descr});
		}
		
		/// <summary>
		/// Calls find first so totalRecords is current, then gives bindingElements a page list
		/// built from that count and pageSize.
		/// </summary>
		void setNav()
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
		/// Turns paging off for imported data and rebuilds the page list with zero records.
		/// </summary>
		void stopNav()
		{
            using (new WaitCursor())
            {
                bindingNav.Enabled = false;
                bindingElements.DataSource = new PageOffsetList(0, pageSize);
            }
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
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
		void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NomCurrency));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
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
            this.dgv = new System.Windows.Forms.DataGridView();
            this.cnxmPopup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLoadFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDelAndInsertAllToDB = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInsertIfNotExistsToDB = new System.Windows.Forms.ToolStripMenuItem();
            this.bindingElements = new System.Windows.Forms.BindingSource(this.components);
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNav)).BeginInit();
            this.bindingNav.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.cnxmPopup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingElements)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 270);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(434, 22);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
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
            this.bindingNav.TabIndex = 5;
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
            this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorDeleteItem.Text = "Delete";
            this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.BindingNavigatorDeleteItemClick);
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
            this.dgv.TabIndex = 6;
            this.dgv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvCellMouseDoubleClick);
            this.dgv.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvRowPostPaint);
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
            this.bindingElements.CurrentChanged += new System.EventHandler(this.BindingElementsCurrentChanged);
            // 
            // NomCurrency
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 292);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.bindingNav);
            this.Controls.Add(this.dgv);
            this.Name = "NomCurrency";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = NOM_NAME;
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNav)).EndInit();
            this.bindingNav.ResumeLayout(false);
            this.bindingNav.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.cnxmPopup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingElements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
	
}
