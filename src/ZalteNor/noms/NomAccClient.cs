/*
 * Shows one firm's accounts from the NomAccClient table in the SQLite file as.db, one page of up
 * to 100 rows at a time, and lets the user search, delete, add, or replace the list from an Excel
 * sheet. Paging runs through bindingElements, whose data source is a PageOffsetList built from the
 * row count. Its current item is read as the row offset for a LIMIT/OFFSET query, and each change
 * of it reloads the page through find. The form implements IExcelProps and passes itself to
 * ExcelProperties; setExcelProps fills the grid with sheet rows and turns paging off until setNav
 * runs again. The grid can then be written back either by deleting all the firm's rows and batch
 * inserting, or by inserting only rows whose account is not yet stored; execNoSQL and deleteAll
 * return true on failure.
 */
using ZalteNor.auxl;
using ZalteNor.interfaces;
using ZalteNor.model;
using ZalteNor.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZalteNor.noms
{
    public class NomAccClient: Form, IExcelProps
	{
		/// <summary>
		/// Title prefix; find, getOffset and setExcelProps append row counts to it.
		/// </summary>
		private const string NOM_NAME = "Номенклатура Сметки";
		/// <summary>
		/// Connection string for every query here; each call opens and closes its own connection
		/// with it.
		/// </summary>
		private const string dataSource = "Data Source=as.db";

		/// <summary>
		/// Rows per grid page: the LIMIT in getOffset, the step given to PageOffsetList, and the
		/// batch size in calculateStartEndPos for tables under 1000 rows.
		/// </summary>
		private const int pageSize = 100;

		/// <summary>
		/// Stays -1 only until the constructor sets it; every query filters on it.
		/// </summary>
		private int firmID = -1;
		/// <summary>
		/// Row count for the current filter, set by find and used by setNav to build the page list.
		/// </summary>
		private int totalRecords;

		/// <summary>
		/// Set only when the form is opened from a cell; then a double click writes the chosen
		/// account back to this grid row.
		/// </summary>
		private DataGridView parentGrid;
		private int parentGridRow;

		/// <summary>
		/// Batch boundaries from calculateStartEndPos: the start index of each batch followed by
		/// the final row count.
		/// </summary>
		private List<int> listNumbers;

		private string filePath = string.Empty;

		/// <summary>
		/// Rows per INSERT batch; reassigned by calculateStartEndPos before each use.
		/// </summary>
		private int bulk = 1000;
		/// <summary>
		/// Number of entries in listNumbers, or 2 when there is one batch; insertAll runs lastNum -
		/// 1 batches.
		/// </summary>
		private int  lastNum = 2;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Loads the first page right away through setNav and shows in the status bar how long that
		/// took.
		/// </summary>
		public NomAccClient(int firmID)
		{
			using(new WaitCursor())
            {
				InitializeComponent();
				Icon = Resources.saft;
				this.firmID = firmID;

				// Columns come only from setGridColumns, which runs before the first load so the
				// bound rows find their columns.
				dgv.AutoGenerateColumns = false;
				dgv.AllowUserToAddRows = false;
				setGridColumns();

				Stopwatch watch = new Stopwatch();
				watch.Start();

				setNav();

				watch.Stop();
				toolStripStatusLabel1.Text = string.Format("Време(зареждане): {0} ms", watch.ElapsedMilliseconds);

				StartPosition = FormStartPosition.CenterParent;
            }
		}

		/// <summary>
		/// this(firmID) runs first, so the grid is already loaded before the parent cell is stored.
		/// </summary>
		public NomAccClient(int firmID, DataGridViewCell cell): this(firmID)
		{
			using (new WaitCursor())
            {
				// Parent Grid : DataGridView / DataGridViewCell
				if (cell != null)
				{
					parentGrid = cell.DataGridView;
					parentGridRow = cell.RowIndex;

					StartPosition = FormStartPosition.CenterParent;
				}
			}
		}

		#region Binding Navigator

		/// <summary>
		/// Opens the add dialog modally and passes this form to it.
		/// </summary>
		void BindingNavigatorAddNewItemClick(object sender, EventArgs e)
		{
			new NomAccClientNew(this).ShowDialog();
		}

		/// <summary>
		/// Deletes the current grid row by its hidden id, limited to this firm, then reloads the
		/// page, logs the id and account code and reports how many rows were removed.
		/// </summary>
		void BindingNavigatorDeleteItemClick(object sender, EventArgs e)
		{
			if (dgv.CurrentCell == null)
				return;
			if (dgv.CurrentCell.RowIndex < 0)
				return;

			int idx = dgv.CurrentCell.RowIndex;

			// A row whose id cell does not parse as an int is left alone.
			if (!Int32.TryParse(dgv.Rows[idx].Cells["id"].Value.ToString(), out int id))
				return;

			using (new WaitCursor())
            {
				// The account code is read before the delete, for the log text.
				string txt = dgv.Rows[idx].Cells["Acc"].Value.ToString();

				try
				{
					using (SQLiteConnection cn = new SQLiteConnection(dataSource))
					{
						cn.Open();
						using (SQLiteCommand command = new SQLiteCommand("DELETE FROM NomAccClient WHERE FirmID = @firmID AND id = @id", cn))
						{
							command.Parameters.AddWithValue("@firmID", firmID);
							command.Parameters.AddWithValue("@id", id);

							int ret = command.ExecuteNonQuery();

							if (ret > 0)
							{
								// Reloads the current page so the deleted row disappears and the
								// title counts are updated.
								find();

								string logtext = string.Format("Изтрита сметка с id = {0}, код = {1}", id, txt);
								intoLog(logtext);

								if (ret == 1)
									logtext = ret.ToString() + " ред беше изтрит!";
								else
									logtext = ret.ToString() + " реда бяха изтрити!";

								MessageBox.Show(logtext);
							}
						}
					}
				}
				catch (SQLiteException ex)
				{
					string txtmsg = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
					MessageBox.Show(txtmsg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Fires when the navigator moves to another page offset; find re-reads the count and that
		/// page.
		/// </summary>
		void BindingElementsCurrentChanged(object sender, EventArgs e)
		{
            find();
		}

        #endregion

        #region Events

        /// <summary>
        /// Uses setNav rather than find, so the page list is rebuilt for the filter's new row
        /// count.
        /// </summary>
        void BtnFindClick(object sender, EventArgs e)
		{
			setNav();
		}

		/// <summary>
		/// Acts only in picker mode, when parentGrid is set, and ignores header clicks, where
		/// RowIndex is -1.
		/// </summary>
		void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex > -1 && parentGrid != null)
			{
				// Put selected value to AccClient
				parentGrid.Rows[parentGridRow].Cells["AccClient"].Value = dgv.Rows[e.RowIndex].Cells["Acc"].Value;
				parentGrid.Rows[parentGridRow].Cells["NameAccClient"].Value = dgv.Rows[e.RowIndex].Cells["AccName"].Value;

				Close();
			}
		}

		/// <summary>
		/// Draws a running row number in the row header: with a page offset of 200 the first
		/// visible row reads 201. The header is widened to the text width plus 40 pixels when
		/// needed but never narrowed.
		/// </summary>
		void DgvRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			DataGridView dgv = sender as DataGridView;
			int position = 0;
			if (bindingElements.Current != null)
				position = (int)bindingElements.Current;

			var strRowNumber = (e.RowIndex + 1 + position).ToString();

			StringFormat centerFormat = new StringFormat
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};

			SizeF size = TextRenderer.MeasureText(strRowNumber, Font);
			if (dgv.RowHeadersWidth < (int)(size.Width + 40))
			{
				dgv.RowHeadersWidth = (int)(size.Width + 40);
			}

			Rectangle rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top,
				dgv.RowHeadersWidth, e.RowBounds.Height);

			e.Graphics.DrawString(strRowNumber, Font, SystemBrushes.ControlText, rect, centerFormat);
		}

		/// <summary>
		/// Replaces all the firm's stored accounts with the grid contents; deleteAll returns false
		/// on success, so insertAll runs only after a successful delete.
		/// </summary>
		void TsmiDelAndInsertAllToDBClick(object sender, EventArgs e)
		{
			Application.DoEvents();
			// A database page that holds fewer rows than the table would replace them all.
			if (bindingNav.Enabled && dgv.Rows.Count < getCount())
				return;
			// For the guard above: with 250 stored rows and one page of 100 shown, 100 < 250 stops
			// here; after an Excel import stopNav has disabled bindingNav, so any row count
			// passes.
			using (new WaitCursor())
			{
				if (!deleteAll())
					insertAll(Util.getDataTableFromGrid(dgv));
			}
		}

		/// <summary>
		/// Adds grid rows whose account is not yet stored for the firm; stored rows are left as
		/// they are.
		/// </summary>
		void TsmiInsertIfNotExistsToDBClick(object sender, EventArgs e)
		{
			Application.DoEvents();
			using (new WaitCursor())
			{
				insertAllVerify(Util.getDataTableFromGrid(dgv));
			}
		}

		/// <summary>
		/// Lets the user pick an .xls or .xlsx file and opens ExcelProperties with it; this method
		/// itself does not touch the grid, setExcelProps is the method that loads sheet rows into
		/// it.
		/// </summary>
		void TsmiLoadFromFile_Click(object sender, EventArgs e)
		{
			Application.DoEvents();
			string fileExt = string.Empty;
            OpenFileDialog file = new OpenFileDialog
            {
                Filter = "XLSX files|*.xlsx|XLS files|*.xls",
                Title = "Избор на файл за импорт на данни",
                CheckFileExists = true
            };
            if (file.ShowDialog() == DialogResult.OK)
            {
                filePath = file.FileName;
                fileExt = Path.GetExtension(filePath);
                if (string.IsNullOrWhiteSpace(fileExt)) return;

                // Compared in lower case, so .XLSX is accepted too.
                if (fileExt.ToLower().Equals(".xls") || fileExt.ToLower().Equals(".xlsx"))
                {
                    try
                    {
                        using (new WaitCursor())
						{
							new ExcelProperties(this, filePath, dgv.Columns, "Сметки").ShowDialog();
						}
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the Excel dialog is shown here instead of leaving the
                        // handler.
                        string txtmsg = string.Format("Възникна грешка в параметрите за Excel: \n{0}\n\n{1}", ex.Message, ex.InnerException);
                        MessageBox.Show(txtmsg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Моля, изберете Excel или Текстов файл.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

		/// <summary>
		/// Enter in the search box does the same as the Find button.
		/// </summary>
		void TxtFindKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				using (new WaitCursor())
				{
					setNav();
				}
			}
		}
        #endregion

        #region Data Access

        /// <summary>
        /// Splits dt into batch boundaries. 2500 rows give bulk 1000, listNumbers [0, 1000, 2000,
        /// 2500] and lastNum 4; 250 rows give bulk 100 and [0, 100, 200, 250]; 50 or exactly 1000
        /// rows give [0] and lastNum 2, a single batch.
        /// </summary>
        private void calculateStartEndPos(DataTable dt)
		{
			bulk = dt.Rows.Count < 1000 ? pageSize : 1000;

			listNumbers = new List<int>();
			int startPos = 0;
			listNumbers.Add(startPos);
			if (dt.Rows.Count > bulk)
			{
				while (startPos < dt.Rows.Count)
				{
					startPos = startPos + bulk;
					// Clamps the last boundary to the row count, e.g. 2000 + 1000 becomes 2500 for
					// 2500 rows, which also ends the loop.
					if (startPos > dt.Rows.Count) startPos = dt.Rows.Count;
					listNumbers.Add(startPos);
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
		/// Delete all data from the DB; true, after showing the error, when the delete failed
		/// </summary>
		private bool deleteAll()
		{
			// Removes every row of this firm only; the int firm id is formatted straight into the
			// SQL.
			if (execNoSQL(string.Format("DELETE FROM NomAccClient WHERE FirmID = {0}", firmID)))
			{
				intoLog("Изтриване Сметки... Възникна Грешка!");
				MessageBox.Show("Възникна грешка при изтриването на сметките!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}
			intoLog("Изтриване Сметки");
			return false;
		}

		/// <summary>
		/// Binds the rows of an open reader to the grid as AccClient objects. Columns are read by
		/// position, so the SELECT must list id, FirmID, Acc, AccName, AccNra in that order. An
		/// empty result still binds an empty list, which clears the grid.
		/// </summary>
		private void execSQL(DbCommand command)
		{
			using (DbDataReader reader = command.ExecuteReader())
			{
				List<AccClient> lst = new List<AccClient>();

				if (reader.HasRows)
				{
					while (reader.Read())
					{
						AccClient acc = new AccClient
						{
							id = reader.GetInt32(0),
							FirmID = reader.GetInt32(1),
							Acc = reader.GetString(2),
							AccName = reader.GetString(3),
							AccNra = reader.GetString(4)
						};
						lst.Add(acc);
					}
				}
                dgv.DataSource = lst;
            }
		}

		/// <summary>
		/// Runs one statement on its own connection and returns false on success, true when an
		/// SQLiteException was caught. The affected row count is not returned and nothing is shown
		/// to the user, so callers do the reporting.
		/// </summary>
		private bool execNoSQL(string sql, params SQLiteParameter[] parameters)
		{
			int i = 0;
			try
			{
				using (SQLiteConnection cn = new SQLiteConnection(dataSource))
				{
					cn.Open();
					using (SQLiteCommand command = new SQLiteCommand(sql, cn))
					{
						command.Parameters.AddRange(parameters);
						i = command.ExecuteNonQuery();
					}
				}
				return false;
			}
			catch (SQLiteException ex)
			{
				string txtmsg = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				return true;
			}
		}

		/// <summary>
		/// Refreshes the current page: the count comes first so the title can show rows on the page
		/// against the filtered total, then the rows at the navigator's offset are loaded.
		/// </summary>
		public void find()
		{
			totalRecords = getCount(txtFind.Text.Trim());

			getOffset(txtFind.Text.Trim());

			Text = NOM_NAME + " (" + dgv.Rows.Count.ToString() + " / " + totalRecords.ToString() + ")";
			if (!txtFind.Text.Trim().Equals(""))
				Text = Text + " - Филтър: " + txtFind.Text;
		}

		/// <summary>
		/// Counts the firm's rows; a non-empty filter matches as a substring of Acc, AccName or
		/// AccNra, e.g. filter 12 becomes %12%. Returns 0 after showing any SQLite error.
		/// </summary>
		private int getCount(string filter = "")
		{
			string sql = "SELECT COUNT(*) FROM NomAccClient WHERE FirmID = @firmID";
			if (!string.IsNullOrEmpty(filter))
			{
				sql = sql + " AND (Acc LIKE @filter	OR  AccName LIKE @filter  OR  AccNra LIKE @filter)";
			}
			try
			{
				using (SQLiteConnection cn = new SQLiteConnection(dataSource))
				{
					cn.Open();
					using (SQLiteCommand command = new SQLiteCommand(sql, cn))
					{
						command.Parameters.AddWithValue("@firmID", firmID);
						if (!string.IsNullOrEmpty(filter))
							command.Parameters.AddWithValue("@filter", "%" + filter + "%");
						Object count = command.ExecuteScalar();
						int i = 0;
						Int32.TryParse(count.ToString(), out i);
						return i;
					}
				}
			}
			catch (SQLiteException ex)
			{
				string txtmsg = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(txtmsg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return 0;
		}

		/// <summary>
		/// Loads one page ordered by id: at most pageSize rows from the offset held by
		/// bindingElements.Current, or from 0 when there is no current item.
		/// </summary>
		private void getOffset(string filter = "")
		{
			string sql1 = "";
			if (!string.IsNullOrEmpty(filter))
			{
				sql1 = " AND (Acc LIKE @filter	OR  AccName LIKE @filter  OR  AccNra LIKE @filter)";
			}
			string sql = "SELECT id, FirmID, Acc, AccName, AccNra " +
				 " FROM NomAccClient" +
				 " WHERE FirmID = @firmID" + sql1 +
				 " ORDER BY id" +
				 " LIMIT @limit OFFSET @offset;";
			try
			{
				using (SQLiteConnection cn = new SQLiteConnection(dataSource))
				{
					cn.Open();
					using (SQLiteCommand command = new SQLiteCommand(sql, cn))
					{
						command.Parameters.AddWithValue("@firmID", firmID);
						if (!string.IsNullOrEmpty(filter))
							command.Parameters.AddWithValue("@filter", "%" + filter + "%");
						command.Parameters.AddWithValue("@limit", pageSize);

						int position = 0;
						// The PageOffsetList item is cast straight to int and used as a row
						// offset.
						if (bindingElements.Current != null)
							position = (int)bindingElements.Current;
						command.Parameters.AddWithValue("@offset", position);

						execSQL(command);
					}
				}
			}
			catch (SQLiteException ex)
			{
				string txtmsg = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(txtmsg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// totalRecords here still holds the value set before this call, so find must call
			// getCount first.
			Text = NOM_NAME + " (" + dgv.Rows.Count.ToString() + " / " + totalRecords.ToString() + ")";
		}

		/// <summary>
		/// Inserts every row of dt in multi-row INSERT statements of the sizes calculateStartEndPos
		/// chose. Each batch runs on its own connection, so when one fails the batches before it
		/// stay written and the method stops without reloading the grid.
		/// </summary>
		private void insertAll(DataTable dt)
		{
			Stopwatch watch = new Stopwatch();
			watch.Start();

			calculateStartEndPos(dt);

			for (int i = 0; i < lastNum - 1; i++)
			{
				int minPos = listNumbers[i];
				int maxPos = dt.Rows.Count;
				// With a single batch listNumbers has only one entry, so the batch ends at the row
				// count.
				if (lastNum > 2)
					maxPos = listNumbers[i + 1];

				bool hasRows = false;
				bool ret = false;

				string sql = "INSERT INTO NomAccClient(FirmID, Acc, AccName, AccNra) VALUES";
				List<SQLiteParameter> parameters = new List<SQLiteParameter>();
				for (int j = minPos; j < maxPos; j++)
				{
					if (j > minPos) sql = sql + ",";

					// Parameter names carry the row index j, unique over the whole table, so names
					// never collide inside a batch; all rows share one @firmID. Rows 1000 and 1001
					// use @acc1000 and @acc1001.
					sql = sql + string.Format("(@firmID, @acc{0}, @accName{0}, @accNra{0})", j);
					parameters.Add(new SQLiteParameter("@acc" + j, dt.Rows[j]["Acc"].ToString()));
					// Apostrophes are removed from names on this path.
					parameters.Add(new SQLiteParameter("@accName" + j, dt.Rows[j]["AccName"].ToString().Replace("'", "")));
					parameters.Add(new SQLiteParameter("@accNra" + j, dt.Rows[j]["AccNra"].ToString()));
					hasRows = true;
				}

				// An empty dt builds no VALUES list, so no statement runs and the success message
				// is still shown.
				if (hasRows)
				{
					parameters.Add(new SQLiteParameter("@firmID", firmID));
					ret = execNoSQL(sql, parameters.ToArray());
				}

				if (ret)
				{
					intoLog("Вмъкване сметки... Възникна Грешка!");
					MessageBox.Show("Възникна грешка при вмъкването на сметки!" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			watch.Stop();
			toolStripStatusLabel1.Text = string.Format("Време(вмъкване): {0}", watch.Elapsed);
			intoLog("Вмъкване сметки");

			// setNav re-enables paging that an import switched off and shows the stored rows.
			setNav();
			Application.DoEvents();

			MessageBox.Show("Всички сметки бяха вмъкнати успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Inserts grid rows one statement at a time, skipping each row for which isRecordExists
		/// finds a match; it stops at the first failed insert, with earlier rows already stored.
		/// </summary>
		public void insertAllVerify(DataTable dt)
		{
			Stopwatch watch = new Stopwatch();
			watch.Start();

			for (int d = 0; d < dt.Rows.Count; d++)
			{
				if (isRecordExists(dt.Rows[d]))
					continue;

				string sql = "INSERT INTO NomAccClient(FirmID, Acc, AccName, AccNra) VALUES";
				sql = sql + "(@firmID, @acc, @accName, @accNra)";

				bool ret = execNoSQL(sql,
						new SQLiteParameter("@firmID", firmID),
						new SQLiteParameter("@acc", dt.Rows[d]["Acc"].ToString()),
						new SQLiteParameter("@accName", dt.Rows[d]["AccName"].ToString()),
						new SQLiteParameter("@accNra", dt.Rows[d]["AccNra"].ToString()));
				if (ret)
				{
					intoLog("Вмъкване сметки... Възникна Грешка!");
					MessageBox.Show("Възникна грешка при вмъкването на сметките!\n\n" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			watch.Stop();
			toolStripStatusLabel1.Text = string.Format("Време: {0}", watch.Elapsed);
			intoLog("Вмъкване сметки");

			setNav();
			Application.DoEvents();

			MessageBox.Show("Всички сметки бяха обработени успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Adds a Log row with empty Period and Type and the current local time as text; the
		/// execNoSQL result is ignored, so a failed log write goes unnoticed.
		/// </summary>
		private void intoLog(string descr)
		{
			string sql = "INSERT INTO Log(FirmID, Period, Type, Descr, dt) VALUES(@firmID,'','',@descr,@dt)";
			execNoSQL(sql,
				new SQLiteParameter("@firmID", firmID),
				new SQLiteParameter("@descr", descr),
				new SQLiteParameter("@dt", DateTime.Now.ToString()));
		}

		/// <summary>
		/// Checks whether the firm already has a row whose Acc equals the value at column index 1
		/// of lineArray, which is Acc when the table keeps the grid order id, Acc, AccName, AccNra.
		/// With one column or none, no Acc condition is added and any stored row of the firm counts
		/// as a match. On a SQLite error it shows the message and returns false.
		/// </summary>
		private bool isRecordExists(DataRow lineArray)
		{
			int minArrLen = 1;
			string acc = null;
			List<string> lst = new List<string>();
			lst.Add("SELECT COUNT(*) FROM NomAccClient WHERE FirmID = " + firmID.ToString());
			if (lineArray.ItemArray.Count() > minArrLen)
			{
				acc = lineArray[minArrLen++]?.ToString() ?? string.Empty;
				lst.Add(" AND Acc = @acc");
			}

			string sql = string.Concat(lst.ToArray());

			try
			{
				using (SQLiteConnection cn = new SQLiteConnection(dataSource))
				{
					cn.Open();
					using (SQLiteCommand command = new SQLiteCommand(sql, cn))
					{
						if (acc != null)
							command.Parameters.AddWithValue("@acc", acc);
						Object count = command.ExecuteScalar();
						int i = 0;
						Int32.TryParse(count.ToString(), out i);
						if (i > 0)
						{
							return true;
						}
					}
				}
			}
			catch (SQLiteException ex)
			{
				string txtmsg = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(txtmsg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}

		/// <summary>
		/// Turns sheet rows into AccClient objects for the grid. retArr holds one column name per
		/// field in the order Acc, AccName, AccNra, each converted to a zero-based index. A row is
		/// kept only when its Acc cell exists and is not blank; a blank Acc cell stops reading that
		/// row.
		/// </summary>
		private void processSheet(DataTable fileTable, IList<string> retArr, int startRow = 0)
		{
			Stopwatch watch = new Stopwatch();
			watch.Start();

			// startRow is 1-based: startRow 1 skips no rows and startRow 3 skips two; a negative
			// value keeps all rows.
			IEnumerable<DataRow> rows = startRow < 0 ? fileTable.AsEnumerable() :
				fileTable.AsEnumerable().Skip(startRow - 1);
			List<AccClient> lst = new List<AccClient>();

			foreach (DataRow row in rows)
			{
				int ord = 0;
				AccClient cc = new AccClient();
				bool isOk = false;
				for (int i = 0; i < retArr.Count(); i++)
				{
					ord = Util.xlsColNameToNum(retArr[i]) - 1;
					if (ord < 0) continue;     // a field without a column letter stays empty
					if (i == 0 && row.ItemArray.Count() > ord && string.IsNullOrWhiteSpace(row[ord].ToString().Trim()))
					{
						break;
					}
					if (row.ItemArray.Count() > ord)
					{
						switch (i)
						{
							case 0:
								cc.Acc = row[ord].ToString();
								isOk = true;
								break;
							case 1:
								cc.AccName = row[ord].ToString();
								break;
							case 2:
								cc.AccNra = row[ord].ToString();
								break;
						}
					}
				}
				if (isOk)
					lst.Add(cc);
			}
			// stopNav runs before the list is bound, so any page reload that resetting the paging
			// causes through BindingElementsCurrentChanged is replaced by the imported rows.
			stopNav();
            dgv.DataSource = lst;
            Application.DoEvents();

			watch.Stop();
			toolStripStatusLabel1.Text = string.Format("Време(excel): {0} ms", watch.ElapsedMilliseconds);
		}

		/// <summary>
		/// Loads an Excel sheet into the grid; nothing happens without column names, without a
		/// sheet, or when startRow is not positive. The title then shows the imported row count on
		/// both sides of the slash.
		/// </summary>
		public void setExcelProps(DataTable productSheet, int startRow, string[] retArr)
		{
			if (retArr == null)
				return;
			using (new WaitCursor())
			{
				if (productSheet != null && startRow > 0)
				{
					processSheet(productSheet, retArr, startRow);
					Text = NOM_NAME + " (" + dgv.Rows.Count.ToString() + " / " + dgv.Rows.Count.ToString() + ") - Заредени от Excel-ски файл";
				}
			}
		}
		#endregion

		#region Layout
		/// <summary>
		/// Defines the four grid columns. Their Names are looked up elsewhere as Cells["id"],
		/// Cells["Acc"] and Cells["AccName"], and their DataPropertyName values match AccClient
		/// properties, so renaming either breaks lookups or binding. The id column is hidden but
		/// still needed for deletes.
		/// </summary>
		private void setGridColumns()
        {
			DataGridViewTextBoxColumn iD = new DataGridViewTextBoxColumn();	// Column 1
			DataGridViewTextBoxColumn acc = new DataGridViewTextBoxColumn();	// Column 2
			DataGridViewTextBoxColumn accName = new DataGridViewTextBoxColumn();	// Column 3
			DataGridViewTextBoxColumn accNra = new DataGridViewTextBoxColumn();	// Column 4

			iD.HeaderText = "id";
			iD.Name = "id";
			iD.DataPropertyName = "id";
			iD.Visible = false;

			acc.HeaderText = "Сметка";
			acc.Name = "Acc";
			acc.DataPropertyName = "Acc";
			acc.SortMode = DataGridViewColumnSortMode.NotSortable;
			acc.Resizable = DataGridViewTriState.True;

			accName.HeaderText = "Име";
			accName.Name = "AccName";
			accName.DataPropertyName = "AccName";
			accName.SortMode = DataGridViewColumnSortMode.NotSortable;
			accName.Resizable = DataGridViewTriState.True;

			accNra.HeaderText = "Сметка НАП";
			accNra.Name = "AccNra";
			accNra.DataPropertyName = "AccNra";
			accNra.SortMode = DataGridViewColumnSortMode.NotSortable;
			accNra.Resizable = DataGridViewTriState.True;

			dgv.Columns.AddRange(
				new DataGridViewColumn[] { iD, acc, accName, accNra });
		}

		/// <summary>
		/// Switches the form back to database paging: enables the navigator with its add and delete
		/// buttons, runs find so totalRecords is current, then builds the PageOffsetList from it;
		/// the order matters because the list needs the new count.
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
		/// Disables paging while the grid shows imported rows and leaves an empty page list; this
		/// also makes TsmiDelAndInsertAllToDBClick skip its page-size guard.
		/// </summary>
		private void stopNav()
		{
			using (new WaitCursor())
			{
				bindingNav.Enabled = false;
				bindingElements.DataSource = new PageOffsetList(0, pageSize);
			}
		}
		#endregion

		#region Designer generated code

		/// <summary>
		/// Disposes the designer components, then the form itself.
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
		/// Designer layout; the navigator's AddNewItem and DeleteItem are null, so those buttons do
		/// nothing by themselves and only this form's Click handlers add or delete.
		/// </summary>
		void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NomAccClient));
			this.dgv = new System.Windows.Forms.DataGridView();
			this.cnxmPopup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiLoadFromFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDelAndInsertAllToDB = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiInsertIfNotExistsToDB = new System.Windows.Forms.ToolStripMenuItem();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.btnFind = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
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
			this.bindingElements = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
			this.cnxmPopup.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingNav)).BeginInit();
			this.bindingNav.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingElements)).BeginInit();
			this.SuspendLayout();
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
			this.dgv.TabIndex = 14;
			this.dgv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvCellMouseDoubleClick);
			this.dgv.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvRowPostPaint);
			this.cnxmPopup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.tsmiLoadFromFile,
									this.toolStripSeparator1,
									this.tsmiDelAndInsertAllToDB,
									this.tsmiInsertIfNotExistsToDB});
			this.cnxmPopup.Name = "cnxPopup";
			this.cnxmPopup.Size = new System.Drawing.Size(187, 76);
			this.tsmiLoadFromFile.Name = "tsmiLoadFromFile";
			this.tsmiLoadFromFile.Size = new System.Drawing.Size(186, 22);
			this.tsmiLoadFromFile.Text = "Зареди от файл";
			this.tsmiLoadFromFile.Click += new System.EventHandler(this.TsmiLoadFromFile_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
			this.tsmiDelAndInsertAllToDB.Name = "tsmiDelAndInsertAllToDB";
			this.tsmiDelAndInsertAllToDB.Size = new System.Drawing.Size(186, 22);
			this.tsmiDelAndInsertAllToDB.Text = "Вмъкни всички в БД";
			this.tsmiDelAndInsertAllToDB.Click += new System.EventHandler(this.TsmiDelAndInsertAllToDBClick);
			this.tsmiInsertIfNotExistsToDB.Name = "tsmiInsertIfNotExistsToDB";
			this.tsmiInsertIfNotExistsToDB.Size = new System.Drawing.Size(186, 22);
			this.tsmiInsertIfNotExistsToDB.Text = "Добави към БД";
			this.tsmiInsertIfNotExistsToDB.Click += new System.EventHandler(this.TsmiInsertIfNotExistsToDBClick);
			this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFind.Location = new System.Drawing.Point(10, 238);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(329, 20);
			this.txtFind.TabIndex = 12;
			this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtFindKeyDown);
			this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFind.Location = new System.Drawing.Point(350, 235);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(75, 23);
			this.btnFind.TabIndex = 13;
			this.btnFind.Text = "Търси";
			this.btnFind.UseVisualStyleBackColor = true;
			this.btnFind.Click += new System.EventHandler(this.BtnFindClick);
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 270);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(434, 22);
			this.statusStrip1.TabIndex = 11;
			this.statusStrip1.Text = "statusStrip1";
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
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
			this.bindingNav.TabIndex = 10;
			this.bindingNav.Text = "bindingNavigator1";
			this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
			this.bindingNavigatorCountItem.Size = new System.Drawing.Size(35, 22);
			this.bindingNavigatorCountItem.Text = "of {0}";
			this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
			this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
			this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
			this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveFirstItem.Text = "Move first";
			this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
			this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
			this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMovePreviousItem.Text = "Move previous";
			this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
			this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
			this.bindingNavigatorPositionItem.AccessibleName = "Position";
			this.bindingNavigatorPositionItem.AutoSize = false;
			this.bindingNavigatorPositionItem.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
			this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 23);
			this.bindingNavigatorPositionItem.Text = "0";
			this.bindingNavigatorPositionItem.ToolTipText = "Current position";
			this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
			this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
			this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
			this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
			this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveNextItem.Text = "Move next";
			this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
			this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
			this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveLastItem.Text = "Move last";
			this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
			this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
			this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorAddNewItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
			this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
			this.bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorAddNewItem.Text = "Add new";
			this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.BindingNavigatorAddNewItemClick);
			this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
			this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
			this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorDeleteItem.Text = "Delete";
			this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.BindingNavigatorDeleteItemClick);
			this.bindingElements.CurrentChanged += new System.EventHandler(this.BindingElementsCurrentChanged);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 292);
			this.Controls.Add(this.dgv);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.btnFind);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.bindingNav);
			this.Name = "NomAccClient";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Номенклатура Сметки";
			((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
			this.cnxmPopup.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingNav)).EndInit();
			this.bindingNav.ResumeLayout(false);
			this.bindingNav.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingElements)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private System.Windows.Forms.DataGridView dgv;
		private System.Windows.Forms.ContextMenuStrip cnxmPopup;
		private System.Windows.Forms.ToolStripMenuItem tsmiLoadFromFile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tsmiDelAndInsertAllToDB;
		private System.Windows.Forms.ToolStripMenuItem tsmiInsertIfNotExistsToDB;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Button btnFind;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.BindingNavigator bindingNav;
		private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
		private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
		private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
		/// <summary>
		/// Paging source: its list is a PageOffsetList and its current item is the row offset read
		/// by getOffset and DgvRowPostPaint.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingElements;
		
		#endregion
	}
}
