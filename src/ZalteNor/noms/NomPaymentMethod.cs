/*
 * Shows the payment method table from the SQLite file as.db in a grid one page at a time, and lets
 * the user filter it, delete a row, pick a value into a calling grid cell, and replace or extend
 * the table with rows read from an Excel sheet. setNav and find drive the database view: getCount
 * sets totalRecords for the current filter, getOffset reads one page of pageSize rows at the
 * offset held by bindingElements, and execSQL binds those rows to dgv. Loading a sheet goes
 * through processSheet, which binds the file rows instead and turns paging off through stopNav;
 * the two insert menu items then write whatever the grid currently shows. Every write goes through
 * execNoSQL, which opens its own connection for each call, and changes are recorded in the Log
 * table through intoLog.
 */
using ZalteNor.auxl;
using ZalteNor.interfaces;
using ZalteNor.model;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZalteNor.Properties;

namespace ZalteNor.noms
{
	/// <summary>
	/// Номенклатура на механизмите за плащане.
	/// Разглеждане, търсене, изтриване и зареждане от Excel-ски файл.
	/// </summary>
	public class NomPaymentMethod : Form, IExcelProps
	{
		const string NOM_NAME = "Номенклатура на механизмите за плащане";
		/// <summary>
		/// A relative file name, so SQLite resolves the database against the process's current
		/// directory rather than the executable's folder.
		/// </summary>
		private const string dataSource = "Data Source=as.db";
		private string filePath = string.Empty;
		/// <summary>
		/// Rows per page for the database view; also the batch size insertAll uses for tables under
		/// 1000 rows.
		/// </summary>
		private const int pageSize = 100;
		/// <summary>
		/// Row count for the current filter, as set by the last find; shown in the title and used
		/// to build the page list.
		/// </summary>
		private int totalRecords = 0;
		/// <summary>
		/// Insert batch size, recomputed by calculateStartEndPos before every insertAll.
		/// </summary>
		private int bulk = 1000;
		/// <summary>
		/// Set only by the lookup constructor; when null, double-clicking a row does nothing.
		/// </summary>
		private DataGridViewCell parentCell = null;
		/// <summary>
		/// Number of entries in listNumbers, or 2 when there is a single batch; insertAll runs
		/// lastNum - 1 batches.
		/// </summary>
		private int lastNum = 2;
		/// <summary>
		/// Chooses which column a double-click copies: PaymentMechanism when true, PaymentMethod
		/// when false.
		/// </summary>
		private bool fromGridViewForm = false;

		/// <summary>
		/// Batch boundaries filled by calculateStartEndPos: the first entry is 0 and each later
		/// entry is the exclusive end of one batch.
		/// </summary>
		List<int> listNumbers;

		public NomPaymentMethod()
		{
			using (WaitCursor w = new WaitCursor())
			{
				InitializeComponent();
				this.Icon = Resources.saft;
				dgv.AutoGenerateColumns = false;
				dgv.AllowUserToAddRows = false;
				setGridColumns();
				System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
				stopWatch.Start();
				// Loads the first page and builds the page list; the status bar then shows how
				// long that took.
				setNav();
				stopWatch.Stop();
				this.toolStripStatusLabel1.Text = string.Format("Време(зареждане): {0} ms", stopWatch.ElapsedMilliseconds);
				this.StartPosition = FormStartPosition.CenterParent;
			}
		}

		/// <summary>
		/// Конструктор използва се при разгъване на клетката за справка за код и описание
		/// в гридовете с редовете за документи.
		/// </summary>
		/// <param name="cell"></param>
		public NomPaymentMethod(DataGridViewCell cell, bool fromGridViewForm = false) : this()
		{
			// this() has already run, so the grid is loaded before the window is moved to the
			// cell's position.
			using (WaitCursor w = new WaitCursor())
			{
				if (cell != null)
				{
					// Извикващия реда и колона трябва да се позиционира точно под тази клетка
					parentCell = cell;
					Point p = Util.getCellXY(cell.DataGridView, cell.RowIndex, cell.ColumnIndex);
					this.StartPosition = FormStartPosition.Manual;
					this.Location = p;
					this.fromGridViewForm = fromGridViewForm;
				}
			}
		}

		void BindingNavigatorAddNewItemClick(object sender, System.EventArgs e)
		{
			// Добавяме нов ред.
			new NomPaymentMethodNew(this).ShowDialog();
		}

		void BindingNavigatorDeleteItemClick(object sender, System.EventArgs e)
		{
			// Guards against an empty grid or no selected row before the id is read.
			if (dgv.CurrentCell == null) return;
			if (dgv.CurrentCell.RowIndex < 0) return;
			int r = dgv.CurrentCell.RowIndex;

			int id = -1;
			// The hidden id column identifies the row; if it does not parse as an int, nothing is
			// deleted.
			if (!int.TryParse(dgv.Rows[r].Cells["id"].Value.ToString(), out id)) return;

			using (WaitCursor w = new WaitCursor())
			{
				string method = dgv.Rows[r].Cells["PaymentMethod"].Value.ToString();
				string mechanism = dgv.Rows[r].Cells["PaymentMechanism"].Value.ToString();
				try
				{
					using (SQLiteConnection cnn = new SQLiteConnection(dataSource))
					{
						cnn.Open();
						using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM NomPaymentMethod WHERE id = @id", cnn))
						{
							cmd.Parameters.AddWithValue("@id", id);
							int rows = cmd.ExecuteNonQuery();
							if (rows > 0)
							{
								// Reloads the current page so the grid and the title count no
								// longer include the removed row.
								find();
								string descr = string.Format("Изтрит запис от NomPaymentMethod с id = {0}, метод = {1}, механизъм = {2}", id, method, mechanism);
								intoLog(descr);
								// Picks the singular or plural message for the number of affected
								// rows.
								if (rows == 1) descr = rows.ToString() + " ред беше изтрит!";
								else descr = rows.ToString() + " реда бяха изтрити!";
								MessageBox.Show(descr);
							}
						}
					}
				}
				catch (SQLiteException ex)
				{
					string message2 = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
					MessageBox.Show(message2, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		void BindingElementsCurrentChanged(object sender, System.EventArgs e)
		{
			find();
		}

		void BtnFindClick(object sender, System.EventArgs e)
		{
			setNav();
		}

		void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A header click gives RowIndex -1 and is ignored, as is any double-click when the
			// form was not opened for a cell.
			if (e.RowIndex > -1 && parentCell != null)
			{
				if (fromGridViewForm)
					parentCell.Value = dgv.Rows[e.RowIndex].Cells["PaymentMechanism"].Value;
				else
					parentCell.Value = dgv.Rows[e.RowIndex].Cells["PaymentMethod"].Value;

				this.Close();
			}
		}

		void DgvRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{

			DataGridView grid = sender as DataGridView;
			int offset = 0;
			// bindingElements.Current holds the offset of the first row on the page, so numbering
			// continues across pages; for example, offset 200 and row index 4 give "205".
			if (bindingElements.Current != null) offset = (int)bindingElements.Current;
			string rowNumber = (e.RowIndex + 1 + offset).ToString();
			StringFormat centerFormat = new StringFormat()
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};

			Size textSize = TextRenderer.MeasureText(rowNumber, this.Font);
			// The header only widens, never narrows, keeping 40 pixels of margin around the widest
			// number painted so far.
			if (grid.RowHeadersWidth < textSize.Width + 40)
			{
				// Adjust the width of Row Header column
				grid.RowHeadersWidth = textSize.Width + 40;
			}

			Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
			e.Graphics.DrawString(rowNumber, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
		}

		void TsmiDelAndInsertAllToDBClick(object sender, System.EventArgs e)
		{
			// Processes pending window messages first, so the closed menu is repainted away before
			// the long operation.
			Application.DoEvents();
			// A database page that holds fewer rows than the table would replace them all.
			if (bindingNav.Enabled && dgv.Rows.Count < getCount())
				return;
			using (WaitCursor w = new WaitCursor())
			{
				// deleteAll returns true on failure; the table is then left unchanged and nothing
				// is inserted.
				if (deleteAll()) return;
				// Inserts the rows currently shown in the grid, which after an Excel load are the
				// file rows.
				this.insertAll(Util.getDataTableFromGrid(dgv));
			}
		}

		void TsmiInsertIfNotExistsToDBClick(object sender, System.EventArgs e)
		{
			Application.DoEvents();
			using (WaitCursor w = new WaitCursor())
			{
				// Unlike the replace-all path, this keeps existing rows and has no page-size
				// guard.
				insertAllVerify(Util.getDataTableFromGrid(dgv));
			}
		}

		void TsmiLoadFromFile_Click(object sender, System.EventArgs e)
		{
			Application.DoEvents();
			string extension = string.Empty;

			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Filter = "XLSX files|*.xlsx|XLS files|*.xls";
			openFileDialog1.Title = "Избор на файл за импорт на данни";
			openFileDialog1.CheckFileExists = true;

			// Show the Dialog.
			// If the user clicked OK in the dialog and an Excel file was selected, open it.
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				filePath = openFileDialog1.FileName;
				extension = Path.GetExtension(filePath);
				// A file without an extension stops here silently, with no message.
				if (string.IsNullOrWhiteSpace(extension)) return;
				if (extension.ToLower().Equals(".xls") || extension.ToLower().Equals(".xlsx"))
				{
					try
					{
						using (WaitCursor w = new WaitCursor())
						{
							// This form is passed as the dialog's IExcelProps target;
							// setExcelProps is the member here that accepts a sheet, a start row
							// and column letters.
							new ExcelProperties(this, filePath, dgv.Columns, "Механизми за плащане").ShowDialog();
						}
					}
					catch (System.Exception ex)
					{
						string message2 = string.Format("Възникна грешка в параметрите за Excel: \n{0}\n\n{1}", ex.Message, ex.InnerException);
						MessageBox.Show(message2, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show("Моля, изберете Excel-ски или Текстов файл.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

			}
		}

		void TxtFindKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				using (WaitCursor w = new WaitCursor())
				{
					setNav();
				}
			}
		}

		/// <summary>
		/// Splits dt into batches for insertAll. For 2500 rows, bulk is 1000 and listNumbers
		/// becomes [0, 1000, 2000, 2500] with lastNum 4. For 500 rows, bulk is pageSize 100, giving
		/// six boundaries. For 100 or fewer rows, or exactly 1000, listNumbers stays [0] and
		/// lastNum is 2, meaning a single batch.
		/// </summary>
		void calculateStartEndPos(DataTable dt)
		{
			bulk = (dt.Rows.Count < 1000) ? pageSize : 1000;

			listNumbers = new List<int>();
			int lines = 0;
			listNumbers.Add(lines);
			if (dt.Rows.Count > bulk)
			{
				while (lines < dt.Rows.Count)
				{
					lines += bulk;
					// Clamps the last boundary so the final batch ends at the last row instead of
					// past it.
					if (lines > dt.Rows.Count) lines = dt.Rows.Count;

					listNumbers.Add(lines);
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
		/// Follows execNoSQL's convention: returns true when the delete failed and false when it
		/// succeeded.
		/// </summary>
		bool deleteAll()
		{
			if (execNoSQL($"DELETE FROM NomPaymentMethod"))
			{
				intoLog("Изтриване Механизми за плащане... Възникна Грешка!");
				MessageBox.Show("Възникна грешка при изтриването на Механизми за плащане!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}
			intoLog("Изтриване Номенклатура на механизмите за плащане");
			return false;
		}

		/// <summary>
		/// Reads columns by ordinal, so the order must match the SELECT list in getOffset: id,
		/// PaymentMethod, Description1, PaymentMechanism, Description2.
		/// </summary>
		void execSQL(SQLiteCommand command)
		{
			using (SQLiteDataReader reader = command.ExecuteReader())
			{
				List<PaymentMethods> tmpList = new List<PaymentMethods>();
				if (reader.HasRows)
				{
					while (reader.Read())
					{
						PaymentMethods m = new PaymentMethods();
						m.id = reader.GetInt32(0);
						m.PaymentMethod = reader.GetString(1);
						m.Description1 = reader.GetString(2);
						m.PaymentMechanism = reader.GetString(3);
						m.Description2 = reader.GetString(4);
						tmpList.Add(m);
					}
				}
				// An empty result still binds an empty list, which clears the grid.
				dgv.DataSource = tmpList;
			}
		}

		/// <summary>
		/// Returns false on success and true when a SQLiteException was caught; the exception text
		/// is not shown to the user, and callers decide what to report.
		/// </summary>
		bool execNoSQL(string sql, params SQLiteParameter[] parameters)
		{
			int res;
			try
			{
				using (SQLiteConnection cnn = new SQLiteConnection(dataSource))
				{
					cnn.Open();
					using (SQLiteCommand cmd = new SQLiteCommand(sql, cnn))
					{
						cmd.Parameters.AddRange(parameters);
						res = cmd.ExecuteNonQuery();
					}
				}

				return false;

			}
			catch (SQLiteException ex)
			{
				string message2 = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
			}

			return true;
		}

		/// <summary>
		/// Count runs before the page read so that getOffset's title already has the new total;
		/// both calls use the trimmed filter.
		/// </summary>
		public void find()
		{
			totalRecords = getCount(txtFind.Text.Trim());
			getOffset(txtFind.Text.Trim());
			this.Text = NOM_NAME + " (" + this.dgv.Rows.Count.ToString() + " / " + totalRecords.ToString() + ")";
			if (!txtFind.Text.Trim().Equals("")) this.Text = this.Text + " - Филтър: " + txtFind.Text;
		}

		/// <summary>
		/// With a filter, counts rows where any of the four text columns contains it as a substring
		/// (for example "ab" becomes "%ab%"). On a SQLite error it shows a message and returns 0.
		/// </summary>
		int getCount(string filter = "")
		{
			string query = "SELECT COUNT(*) FROM NomPaymentMethod";
			if (!string.IsNullOrEmpty(filter))
			{
				query += " WHERE (PaymentMethod LIKE @filter	OR  Description1 LIKE @filter	OR  PaymentMechanism LIKE @filter  OR  Description2 LIKE @filter)";
			}

			try
			{
				using (SQLiteConnection cnn = new SQLiteConnection(dataSource))
				{
					cnn.Open();
					using (SQLiteCommand cmd = new SQLiteCommand(query, cnn))
					{
						if (!string.IsNullOrEmpty(filter))
						{
							cmd.Parameters.AddWithValue("@filter", "%" + filter + "%");
						}

						object res = cmd.ExecuteScalar();
						int res2 = 0;
						// A result that cannot be parsed leaves res2 at 0.
						int.TryParse(res.ToString(), out res2);
						return res2;
					}
				}
			}
			catch (SQLiteException ex)
			{
				string message2 = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(message2, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return 0;
		}

		void getOffset(string filter = "")
		{
			string where = "";
			if (!string.IsNullOrEmpty(filter))
			{
				where = " WHERE (PaymentMethod LIKE @filter	OR  Description1 LIKE @filter	OR  PaymentMechanism LIKE @filter  OR  Description2 LIKE @filter)";
			}

			// Ordering by id keeps the pages stable, so LIMIT/OFFSET gives the same rows for the
			// same page offset.
			string sql = $"SELECT id, PaymentMethod, Description1, PaymentMechanism, Description2 FROM NomPaymentMethod {where} ORDER BY id LIMIT @limit OFFSET @offset;";

			try
			{
				using (SQLiteConnection cnn = new SQLiteConnection(dataSource))
				{
					cnn.Open();
					using (SQLiteCommand cmdTwo = new SQLiteCommand(sql, cnn))
					{
						if (!string.IsNullOrEmpty(filter))
						{
							cmdTwo.Parameters.AddWithValue("@filter", "%" + filter + "%");
						}

						cmdTwo.Parameters.AddWithValue("@limit", pageSize);
						int offset = 0;
						// Before bindingElements has a data source, Current is null and the first
						// page is read.
						if (bindingElements.Current != null) offset = (int)bindingElements.Current;
						cmdTwo.Parameters.AddWithValue("@offset", offset);
						execSQL(cmdTwo);
					}
				}
			}
			catch (SQLiteException ex)
			{
				string message2 = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(message2, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			this.Text = NOM_NAME + " (" + this.dgv.Rows.Count.ToString() + " / " + totalRecords.ToString() + ")";
		}


		void insertAll(DataTable dt)
		{
			System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
			stopWatch.Start();
			calculateStartEndPos(dt);

			// Each batch becomes one multi-row INSERT covering rows start to end - 1. When lastNum
			// is 2, listNumbers has only one entry, so end falls back to the table's row count.
			for (int i = 0; i < (lastNum - 1); i++)
			{
				int start = listNumbers[i];
				int end = dt.Rows.Count;
				if (lastNum > 2) end = listNumbers[i + 1];

				bool atLeastOne = false;
				bool hasError = false;

				string sql = "INSERT INTO NomPaymentMethod(PaymentMethod, Description1, PaymentMechanism, Description2) VALUES";
				for (var ii = start; ii < end; ii++)
				{
					if (ii > start) sql += ",";
					sql += $"('{dt.Rows[ii]["PaymentMethod"].ToString().Replace("'", "")}', '{dt.Rows[ii]["Description1"].ToString().Replace("'", "")}', '{dt.Rows[ii]["PaymentMechanism"].ToString().Replace("'", "")}', '{dt.Rows[ii]["Description2"].ToString().Replace("'", "")}')";
					atLeastOne = true;
				}

				// An empty batch, such as an empty table, runs no SQL and still reaches the
				// success message.
				if (atLeastOne) hasError = execNoSQL(sql);

				if (hasError)
				{
					intoLog("Вмъкване Механизми за плащане... Възникна Грешка!");
					MessageBox.Show("Възникна грешка при вмъкването на Механизми за плащане!" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Batches written before the failing one remain in the table; the later ones
					// are skipped.
					return;
				}
			}

			stopWatch.Stop();
			this.toolStripStatusLabel1.Text = string.Format("Време(вмъкване): {0}", stopWatch.Elapsed);

			intoLog("Вмъкване Механизми за плащане");
			// Returns the grid to the paged database view, which re-enables navigation.
			setNav();
			Application.DoEvents();
			MessageBox.Show("Всички Механизми за плащане бяха вмъкнати успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}


		/// <summary>
		/// Вмъква само редовете, които още не съществуват.
		/// </summary>
		/// <param name="dt"></param>
		public void insertAllVerify(DataTable dt)
		{
			List<string> names = new List<string>();
			System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
			stopWatch.Start();
			for (var i = 0; i < dt.Rows.Count; i++)
			{
				var lineArray = dt.Rows[i];

				// Rows already present are skipped; each remaining row is inserted with its own
				// statement and connection.
				if (isRecordExists(lineArray))
				{
					continue;
				}

				string sql = "INSERT INTO NomPaymentMethod(PaymentMethod, Description1, PaymentMechanism, Description2) VALUES";
				sql += $"('{dt.Rows[i]["PaymentMethod"].ToString().Replace("'", "")}', '{dt.Rows[i]["Description1"].ToString().Replace("'", "")}', '{dt.Rows[i]["PaymentMechanism"].ToString().Replace("'", "")}', '{dt.Rows[i]["Description2"].ToString().Replace("'", "")}')";

				bool hasError = execNoSQL(sql);

				if (hasError)
				{
					intoLog("Вмъкване Механизми за плащане... Възникна Грешка!");
					MessageBox.Show("Възникна грешка при вмъкването на Механизми за плащане!\n\n" + sql, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Stops at the first failure; rows inserted before it stay in place and are
					// not written to the log.
					return;
				}
				else
				{
					string descr = string.Format("{0} -> {1}", dt.Rows[i]["PaymentMethod"], dt.Rows[i]["PaymentMechanism"]);
					names.Add(descr);
				}
			}

			stopWatch.Stop();
			this.toolStripStatusLabel1.Text = string.Format("Време: {0}", stopWatch.Elapsed);

			// One log entry lists every inserted row as "method -> mechanism".
			intoLog("Вмъкване Механизми за плащане: " + string.Join(", ", names.ToArray()));
			setNav();
			Application.DoEvents();
			MessageBox.Show("Всички Механизми за плащане бяха обработени успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// The execNoSQL result is not checked, so a failed log write is silent. FirmID is 0,
		/// Period and Type are empty, and the time is stored as local-time text.
		/// </summary>
		void intoLog(string descr)
		{
			string sql = "INSERT INTO Log(FirmID, Period, Type, Descr, dt) VALUES(0,'','',@descr,@dt)";
			execNoSQL(sql,
				new SQLiteParameter("@descr") { Value = descr },
				new SQLiteParameter("@dt") { Value = System.DateTime.Now.ToString() });
		}

		/// <summary>
		/// Counts table rows whose PaymentMechanism equals the value at position 3 of the row. If
		/// the row has four or fewer items, the query has no WHERE clause, so any non-empty table
		/// reports a match. On a SQLite error it shows a message and returns false.
		/// </summary>
		bool isRecordExists(DataRow lineArray)
		{
			List<string> list = new List<string>();
			list.Add("SELECT COUNT(*) FROM NomPaymentMethod");

			bool byMechanism = false;
			if (lineArray.ItemArray.Count() > 3)
			{
				list.Add(" WHERE PaymentMechanism = @mechanism");
				byMechanism = true;
			}

			string sql = string.Join("", list.ToArray());

			try
			{
				using (SQLiteConnection cnn = new SQLiteConnection(dataSource))
				{
					cnn.Open();
					using (SQLiteCommand cmd = new SQLiteCommand(sql, cnn))
					{
						if (byMechanism) cmd.Parameters.AddWithValue("@mechanism", lineArray[3]?.ToString() ?? "");

						object res = cmd.ExecuteScalar();
						int res2 = 0;
						int.TryParse(res.ToString(), out res2);
						if (res2 > 0)
						{
							return true;
						}
					}
				}

				return false;

			}
			catch (SQLiteException ex)
			{
				string message2 = string.Format("Възникна грешка: \n{0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(message2, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return false;
		}

		/// <summary>
		/// Builds PaymentMethods objects from the sheet rows and binds them to the grid in place of
		/// the database page. retArr holds one column letter per field in the order PaymentMethod,
		/// Description1, PaymentMechanism, Description2.
		/// </summary>
		void processSheet(DataTable fileTable, IList<string> retArr, int startRow = 0)
		{
			System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
			stopWatch.Start();
			// startRow is one-based, so startRow 3 skips the first two sheet rows; a negative
			// value keeps all rows.
			IEnumerable<DataRow> rowCollection =
			  (startRow < 0) ?
			  fileTable.AsEnumerable() :
			  fileTable.AsEnumerable().Skip(startRow - 1);

			// List to hold the values
			List<PaymentMethods> tmpList = new List<PaymentMethods>();

			//extract my values
			foreach (DataRow row in rowCollection)
			{
				int i = 0;
				PaymentMethods q = new PaymentMethods();
				bool atLeastOne = false;

				for (int j = 0; j < retArr.Count(); j++)
				{
					i = Util.xlsColNameToNum(retArr[j]) - 1; // по -малко с 1, защото масиви и броене от 0.
					if (i < 0) continue;     // a field without a column letter stays empty

					// The first field decides whether a row is used: when its cell is blank, the
					// row is dropped, because only case 0 sets atLeastOne.
					if (j == 0 && row.ItemArray.Count() > i && string.IsNullOrWhiteSpace(row[i].ToString().Trim()))
					{
						// Празен ред.
						break;
					}

					// A letter past the end of a short row leaves that field unset instead of
					// throwing.
					if (row.ItemArray.Count() > i)
					{
						switch (j)
						{
							case 0:
								q.PaymentMethod = row[i].ToString();
								atLeastOne = true;
								break;
							case 1:
								q.Description1 = row[i].ToString();
								break;
							case 2:
								q.PaymentMechanism = row[i].ToString();
								break;
							case 3:
								q.Description2 = row[i].ToString();
								break;
							default:
								break;
						}
					}
				}

				if (atLeastOne) tmpList.Add(q);
			}

			// Disables paging first, so the grid shows the file rows and the replace-all guard
			// does not compare them with the database count.
			stopNav();
			dgv.DataSource = tmpList;
			Application.DoEvents();

			stopWatch.Stop();
			this.toolStripStatusLabel1.Text = string.Format("Време(excel): {0} ms", stopWatch.ElapsedMilliseconds);
		}

		public void setExcelProps(DataTable sheet, int startRow, string[] retArr)
		{
			// A null column map, a null sheet or a start row below 1 leaves the grid unchanged.
			if (retArr == null) return;
			using (WaitCursor w = new WaitCursor())
			{
				if (sheet != null && startRow > 0)
				{
					processSheet(sheet, retArr, startRow);
					// Title shows the loaded row count for both shown and total, because there is
					// no database total in this view.
					this.Text = NOM_NAME + " (" + this.dgv.Rows.Count.ToString() + " / " + dgv.Rows.Count.ToString() + ") - Заредени от Excel-ски файл";
				}
			}
		}

		/// <summary>
		/// Column Name values are the keys the handlers use to read cells; DataPropertyName binds
		/// them to PaymentMethods properties. Sorting is off, so the order always matches the paged
		/// query's id order.
		/// </summary>
		void setGridColumns()
		{
			DataGridViewTextBoxColumn id = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn code1 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn descr1 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn code2 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn descr2 = new DataGridViewTextBoxColumn();
			id.HeaderText = "id";
			id.Name = "id";
			id.DataPropertyName = "id";
			id.Visible = false;
			code1.HeaderText = "Код за начин на плащане";
			code1.Name = "PaymentMethod";
			code1.DataPropertyName = "PaymentMethod";
			code1.SortMode = DataGridViewColumnSortMode.NotSortable;
			code1.Resizable = DataGridViewTriState.True;

			descr1.HeaderText = "Описание";
			descr1.Name = "Description1";
			descr1.DataPropertyName = "Description1";
			descr1.SortMode = DataGridViewColumnSortMode.NotSortable;
			descr1.Resizable = DataGridViewTriState.True;

			code2.HeaderText = "Код за механизъм на плащане";
			code2.Name = "PaymentMechanism";
			code2.DataPropertyName = "PaymentMechanism";
			code2.SortMode = DataGridViewColumnSortMode.NotSortable;
			code2.Resizable = DataGridViewTriState.True;

			descr2.HeaderText = "Описание";
			descr2.Name = "Description2";
			descr2.DataPropertyName = "Description2";
			descr2.SortMode = DataGridViewColumnSortMode.NotSortable;
			descr2.Resizable = DataGridViewTriState.True;
			dgv.Columns.AddRange(new DataGridViewColumn[] { id, code1, descr1, code2, descr2 });
		}

		/// <summary>
		/// Switches back to the paged database view. find runs before the page list is rebuilt, so
		/// totalRecords already reflects the current filter when PageOffsetList is created.
		/// </summary>
		void setNav()
		{
			using (WaitCursor w = new WaitCursor())
			{
				bindingNav.Enabled = true;
				// set BindingSource from NAVIGATION
				bindingNav.BindingSource = bindingElements;
				find();
				bindingElements.DataSource = new PageOffsetList(totalRecords, pageSize);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// An empty PageOffsetList leaves the navigator with nothing to page through while file
		/// rows are shown.
		/// </summary>
		void stopNav()
		{
			using (WaitCursor w = new WaitCursor())
			{
				bindingNav.Enabled = false;
				bindingElements.DataSource = new PageOffsetList(0, pageSize);
			}
		}

		/// <summary>
		/// Holds the context menu, navigator and binding source, so that Dispose releases them
		/// together.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Releases the designer-owned components before the base form's own cleanup.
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
		/// Creates and lays out the controls and wires their events. Add and Delete are not handled
		/// by the navigator itself (AddNewItem and DeleteItem are null) and start disabled; their
		/// clicks go only to this form's handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NomPaymentMethod));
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
			this.dgv.Size = new System.Drawing.Size(464, 184);
			this.dgv.TabIndex = 14;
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
			// txtFind
			// 
			this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFind.Location = new System.Drawing.Point(10, 232);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(359, 20);
			this.txtFind.TabIndex = 12;
			this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtFindKeyDown);
			// 
			// btnFind
			// 
			this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFind.Location = new System.Drawing.Point(380, 229);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(75, 23);
			this.btnFind.TabIndex = 13;
			this.btnFind.Text = "Търси";
			this.btnFind.UseVisualStyleBackColor = true;
			this.btnFind.Click += new System.EventHandler(this.BtnFindClick);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 270);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(464, 22);
			this.statusStrip1.TabIndex = 11;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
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
			this.bindingNav.Size = new System.Drawing.Size(464, 25);
			this.bindingNav.TabIndex = 10;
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
			// bindingElements
			// 
			this.bindingElements.CurrentChanged += new System.EventHandler(this.BindingElementsCurrentChanged);
			// 
			// NomPaymentMethod
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(464, 292);
			this.Controls.Add(this.dgv);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.btnFind);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.bindingNav);
			this.Name = "NomPaymentMethod";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = NOM_NAME;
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

		/// <summary>
		/// The grid shows either one database page or the rows loaded from Excel, and its row
		/// headers show absolute row numbers.
		/// </summary>
		private System.Windows.Forms.DataGridView dgv;
		private System.Windows.Forms.ContextMenuStrip cnxmPopup;
		private System.Windows.Forms.ToolStripMenuItem tsmiLoadFromFile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		/// <summary>
		/// Replace-all: clears the table, then inserts every grid row.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem tsmiDelAndInsertAllToDB;
		/// <summary>
		/// Insert-missing: adds only the grid rows whose mechanism is not already in the table.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem tsmiInsertIfNotExistsToDB;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Button btnFind;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		/// <summary>
		/// Enabled in the database view and disabled after an Excel load;
		/// TsmiDelAndInsertAllToDBClick checks this state.
		/// </summary>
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
		/// Its items are page offsets; Current is the offset used by getOffset and row numbering,
		/// and changing it reloads the page through find.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingElements;
	}
}
