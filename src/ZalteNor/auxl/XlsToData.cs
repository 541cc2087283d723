/*
 * Dialog that reads an Excel workbook into pairs of grids, one pair per tab, and then hands the
 * data grids to the main form. The constructor sets up the column layout for all seven tabs, loads
 * the workbook, and then reads the firm's settings to preset the checkboxes and reset flags. Load
 * runs the section loaders in a fixed order, collects the problem lists into report text and shows
 * each report in a text dialog. Populate passes the data grids and the tax dictionary that Load
 * created to the main form, so Load is expected to run first. Per-tab buttons assign types to IDs
 * and list the distinct IDs that could not be typed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using ExcelDataReader;
using Newtonsoft.Json;
using System.Linq;

namespace ZalteNor.auxl
{
	/// <summary>
	/// Loads the contents of an Excel file into the data grids.
	/// </summary>
	public partial class XlsToData : Form
	{
		/// <summary>
		/// Needs a non-blank workbook path and a main form. If either is missing, the form closes
		/// and the constructor returns before any grid layout or file load. Otherwise the work runs
		/// in this order: column layouts, start rows, workbook load, then settings.
		/// </summary>
		public XlsToData(string xlsFile, MainForm mf)
		{
			// The wait cursor covers the whole setup, including the workbook load and the settings
			// query, and is restored when the using block ends.
			using (new WaitCursor())
			{
				//
				// The InitializeComponent() call is required for Windows Forms designer support.
				//
				InitializeComponent();
				
				StartPosition = FormStartPosition.CenterParent;

				// IF no file supplied or no main form -> Close
				if (string.IsNullOrWhiteSpace(xlsFile)) { Close(); return; }
				// Both guards return early, so a closed instance never reaches the grid setup or
				// touches the main form.
				if (mf == null) { Close(); return; }

				// CACHE main form
				this.mf = mf;

				// SETUP Layout of dataGridViews
				setGridColumnsContragents();
				// Each tab is set up as a pair: the first call lays out one grid and the second
				// lays out the matching data grid, which is the one Populate later passes to the
				// main form.
				setGridColumnsContragentsData();
				// Every tab's start row defaults to 1, and the user can change it before pressing
				// Load.
				txtStartRowContragents.Text = "1";
				
				setGridColumnsSales();
				setGridColumnsSalesData();
				txtStartRowSales.Text = "1";
				
				setGridColumnsPurchases();
				setGridColumnsPurchasesData();
				txtStartRowPurchases.Text = "1";
				
				setGridColumnsPayments();
				setGridColumnsPaymentsData();
				txtStartRowPayments.Text = "1";

				setGridColumnsGLAccounts();
				setGridColumnsGLAccountsData();
				txtStartRowGLAccounts.Text = "1";

				setGridColumnsTransactions();
				setGridColumnsTransactionsData();
				txtStartRowTransactions.Text = "1";

				setGridColumnsProducts();
				setGridColumnsProductsData();
				txtStartRowProducts.Text = "1";

				// LOAD the XLS file contents to the default data structure
				manageExcelFile(xlsFile);

				// SET chkBoxes for AccNap == Client by default if set TRUE at setting form
				// SET chkSetTypeToId by default if TRUE
				// ALL START DATA-MANAGEMENT AFTER SETTINGS
				DataTable dtSettings = mf.getDbHandler().getAllSettings(mf.FirmID);

				// Settings are matched by their Number column: 1 sets the five AccNap checkboxes,
				// 2 sets chkSetTypeToId, and 3, 4 and 5 set the TARIK, tax and payment-method
				// reset flags. A number with no row leaves its default in place, which for the
				// three flags is false. If a number appears twice, the later row wins.
				for (int r = 0; r < dtSettings.Rows.Count; r++)
				{
					// int.Parse throws if a Number cell is not an integer, and nothing here
					// catches it, so one bad settings row stops the constructor.
					if (int.Parse(dtSettings.Rows[r]["Number"].ToString()) == 1)
					{
						// Only the exact lowercase string "true" counts as on. "True", "1" or an
						// empty value all clear every one of the five checkboxes.
						if (dtSettings.Rows[r]["Value"].ToString() == "true")
						{
							chkPaymentsAccNapIsClient.Checked = true;
							chkPurchasesAccNapIsClient.Checked = true;
							chkSalesAccNapIsClient.Checked = true;
							chkTransactionsAccNapIsClient.Checked = true;
							chkContragentsAccNapIsClient.Checked = true;
						}
						else
						{
							chkPaymentsAccNapIsClient.Checked = false;
							chkPurchasesAccNapIsClient.Checked = false;
							chkSalesAccNapIsClient.Checked = false;
							chkTransactionsAccNapIsClient.Checked = false;
							chkContragentsAccNapIsClient.Checked = false;
						}
					}

					if (int.Parse(dtSettings.Rows[r]["Number"].ToString()) == 2)
					{
						if (dtSettings.Rows[r]["Value"].ToString() == "true")
							chkSetTypeToId.Checked = true;
						else
							chkSetTypeToId.Checked = false;
					}

					if (int.Parse(dtSettings.Rows[r]["Number"].ToString()) == 3)
					{
						if (dtSettings.Rows[r]["Value"].ToString() == "true")
							bResetWrongTARIK = true;
						else
							bResetWrongTARIK = false;
					}

					if (int.Parse(dtSettings.Rows[r]["Number"].ToString()) == 4)
					{
						if (dtSettings.Rows[r]["Value"].ToString() == "true")
							bResetWrongTaxes = true;
						else
							bResetWrongTaxes = false;
					}

					if (int.Parse(dtSettings.Rows[r]["Number"].ToString()) == 5)
					{
						if (dtSettings.Rows[r]["Value"].ToString() == "true")
							bResetWrongPaymentMethods = true;
						else
							bResetWrongPaymentMethods = false;
					}
				}

			}
		}

		void BtnCloseClick(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Rebuilds all loaded data from the sheets and reports problems. The problem lists are
		/// emptied first so their counts reflect only this run. Then the loaders run and a status
		/// line shows the elapsed time. After that, up to four dialogs appear in turn, and the
		/// completion box shows only if none of them did.
		/// </summary>
		void BtnLoadDataClick(object sender, EventArgs e)
		{
			Stopwatch stopWatch = new Stopwatch();
			stopWatch.Start();

			// TRY to load all data
			showStatus("");

			// NEED CLEAN UP THE COLLECTIONS!
			string message = "";
			// Shared by every report format below. The {0} placeholders expand to this platform
			// line break.
			string nl = Environment.NewLine;
			string tmpMessage = "";
			// A new dictionary is made on every Load, so taxes from an earlier run do not carry
			// into Populate. Until Load has run once this field is null.
			dictTaxes = new Dictionary<string, SortedSet<string>>();

			listWrongTaxes.Clear();
			listWrongTaxesTransactions.Clear();
			listWrongTaxesSales.Clear();
			listWrongTaxesPurchases.Clear();
			listWrongPaymentMethods.Clear();

			// The loader order also sets the order of the sections in the tax report:
			// transactions, then sales, then purchases.
			loadToGridGLAccounts(); loadToGridContragents();
			loadToGridTransactions();
			// Each non-empty section list becomes one headed block in listWrongTaxes. For example,
			// two bad transaction rows give one entry holding a header, a column legend and the
			// two rows, each on its own line.
			if (listWrongTaxesTransactions.Count > 0)
			{
				tmpMessage = string.Format("Трансакции:{0}Код -> TransactionID -> RecordID{0}" +
				                           "{0}{1}{0}{0}", nl, string.Join(nl, listWrongTaxesTransactions.ToArray()));
				listWrongTaxes.Add(tmpMessage);
			}

			loadToGridSales();
			if (listWrongTaxesSales.Count > 0)
			{
				tmpMessage = string.Format("Продажби:{0}Код -> Номер на фактура{0}" +
				                           "{0}{1}{0}{0}", nl, string.Join(nl, listWrongTaxesSales.ToArray()));
				listWrongTaxes.Add(tmpMessage);
			}

			loadToGridPurchases();
			if (listWrongTaxesPurchases.Count > 0)
			{
				tmpMessage = string.Format("Покупки:{0}Код -> Номер на фактура{0}" +
				                           "{0}{1}{0}{0}", nl, string.Join(nl, listWrongTaxesPurchases.ToArray()));
				listWrongTaxes.Add(tmpMessage);
			}

			loadToGridPayments();
			if (listWrongPaymentMethods.Count > 0)
			{
				tmpMessage = string.Format("Метод плащане -> Реф. номер -> Transaction ID{0}{0}" +
				                           "{1}{0}{0}", nl, string.Join(nl, listWrongPaymentMethods.ToArray()));
				// Replaces the raw rows with one combined block, so the later join prints the
				// header once. For example, three raw rows become a single entry.
				listWrongPaymentMethods.Clear();
				listWrongPaymentMethods.Add(tmpMessage);
			}

			loadToGridProducts();
			
			stopWatch.Stop();

			string sTimeElapsed = string.Format("Време зареждане: {0}", stopWatch.Elapsed);
			showStatus(sTimeElapsed);
			// Lets the status label repaint before any modal dialog below blocks the message loop.
			Application.DoEvents();

			// GENERATE and SET TYPE to ID
			tmpMessage = setTypeToID();
			// Stays true only if none of the four reports below is shown. It decides whether the
			// plain completion message appears.
			bool bMessageOk = true;
			if (tmpMessage.Length > 0)
			{
				bMessageOk = false;
				args.ShowText frmShowText = new args.ShowText("Добавяне тип към ИД", tmpMessage);
				frmShowText.ShowDialog();
			}

			// IF found any
			// show the wrong TARIK codes so the user can correct them
			// -and they can be added manually below
			if (listWrongTARIK.Count > 0)
			{
				bMessageOk = false;
				// message starts empty, so the header gains the reset suffix only when the TARIK
				// reset flag is set.
				if (bResetWrongTARIK) message = " и НУЛИРАНИ";
				
				tmpMessage = string.Format("Бяха открити{0} следните сгрешени ТАРИК кодове за съответните продукти:{1}"+
				                           "Код -> Продукт{1}{1}{2}", message, nl, string.Join(nl, listWrongTARIK.ToArray()));
				args.ShowText frmShowText = new args.ShowText("Сгрешени ТАРИК кодове", tmpMessage);
				frmShowText.ShowDialog();
			}

			// IF found any incorrect or empty tax codes
			// show a message
			if (listWrongTaxes.Count > 0)
			{
				bMessageOk = false;
				// Reset before reuse, because the TARIK block above may have left its suffix in
				// message.
				message = "";
				if (bResetWrongTaxes) message = " и НУЛИРАНИ";
				
				tmpMessage = string.Format("Бяха открити{0} следните сгрешени Данъчни кодове:{1}{1}{2}", 
				                           message, nl, string.Join(nl, listWrongTaxes.ToArray()));
				args.ShowText frmShowText = new args.ShowText("Сгрешени Данъчни кодове", tmpMessage);
				frmShowText.ShowDialog();

			}

			// IF found any incorrect or empty paymentMethod 03 = Корекция
			// show a message
			if (listWrongPaymentMethods.Count > 0)
			{
				bMessageOk = false;
				// Reset again for the same reason, since the tax block may have set the suffix.
				message = "";
				if (bResetWrongPaymentMethods) message = " и коригирани(03)";

				tmpMessage = string.Format("Бяха открити{0} следните сгрешени Методи на плащане:{1}{1}{2}",
										   message, nl, string.Join(nl, listWrongPaymentMethods.ToArray()));
				args.ShowText frmShowText = new args.ShowText("Сгрешени Методи на плащане", tmpMessage);
				frmShowText.ShowDialog();
			}

			if (bMessageOk)
				MessageBox.Show("Зареждането на данни приключи!", "Зареждане", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Hands each data grid to the matching main-form method in a fixed order, with journals
		/// filled locally. dictTaxes is passed as it is, so it holds whatever the last Load built.
		/// </summary>
		void BtnPopulateDataClick(object sender, EventArgs e)
		{
			// TRY to populate all data
			if (mf == null) return;

			try
			{
				// The wait cursor ends before the completion box appears, so the box is shown with
				// the normal cursor.
				using (new WaitCursor())
				{
					Stopwatch stopWatch = new Stopwatch();
					stopWatch.Start();

					mf.populateGridPurchases(dgvPurchasesData);
					mf.populateGridSales(dgvSalesData);
					mf.populateGridPayments(dgvPaymentsData);
					mf.populateGridsContragents(dgvContragentsData);
					mf.populateGridGLAccounts(dgvGLAccountsData);
					// Called between GL accounts and taxes. If any step throws, the grids already
					// passed to the main form stay filled and the remaining steps are skipped.
					populateGridJournals();
					mf.populateGridTaxes(dictTaxes);
					mf.populateGridProducts(dgvProductsData);
					
					stopWatch.Stop();

					string sTimeElapsed = string.Format("Време попълване: {0}", stopWatch.Elapsed);
					showStatus(sTimeElapsed);
					Application.DoEvents();
				}
				
				MessageBox.Show("Попълването на данни приключи!", "Попълване", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				// The inner exception is formatted with its default string, which is empty when
				// there is none.
				string errMessage = string.Format("Възникна грешка: {0}\n\n{1}", ex.Message, ex.InnerException);
				MessageBox.Show(errMessage, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		void BtnSetTypeToIDClick(object sender, EventArgs e)
		{
			// Each entry is trimmed before duplicates are checked, so " A" and "A " are reported
			// once. A blank entry is shown as '' so it still appears in the list. For example, ["
			// A", "A", " "] becomes [A, ''].
			List<string> listWrongIDs = setTypeToIdContragents();
			if (listWrongIDs.Count > 0)
			{
				string nl = Environment.NewLine;
				string message = "В таб \"Контрагенти\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}";
				
				List<string> listAntiDupWrongIDs = new List<string>();
				
				foreach (string s in listWrongIDs)
				{
					string sOut = s.Trim();
					if (string.IsNullOrWhiteSpace(sOut)) sOut = "''";
					
					// List.Contains is a linear scan, so removing duplicates costs time that grows
					// with the square of the number of failed IDs. The IDs keep the order in which
					// they first appeared.
					if (!listAntiDupWrongIDs.Contains(sOut))
						listAntiDupWrongIDs.Add(sOut);
				}
				
				args.ShowText frmShowText = new args.ShowText("Контрагенти",
				                                              string.Format(message, nl, string.Join(nl, listAntiDupWrongIDs.ToArray())));
				frmShowText.ShowDialog();
			}
			else
				MessageBox.Show("Операцията завърши успешно!", "Готово", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		
		void BtnSetTypeToIDPaymentsClick(object sender, EventArgs e)
		{
			// Same trim, dedupe and report steps as the contragents handler, applied to the IDs
			// returned for payments.
			List<string> listWrongIDs = setTypeToIdPayments();
			if (listWrongIDs.Count > 0)
			{
				string nl = Environment.NewLine;
				string message = "В таб \"Плащания\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}";
				
				List<string> listAntiDupWrongIDs = new List<string>();
				
				foreach (string s in listWrongIDs)
				{
					string sOut = s.Trim();
					if (string.IsNullOrWhiteSpace(sOut)) sOut = "''";
					
					if (!listAntiDupWrongIDs.Contains(sOut))
						listAntiDupWrongIDs.Add(sOut);
				}
				
				args.ShowText frmShowText = new args.ShowText("Плащания",
				                                              string.Format(message, nl, string.Join(nl, listAntiDupWrongIDs.ToArray())));
				frmShowText.ShowDialog();
			}
			else
				MessageBox.Show("Операцията завърши успешно!", "Готово", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		
		void BtnSetTypeToIDPurchasesClick(object sender, EventArgs e)
		{
			// Same trim, dedupe and report steps, applied to the IDs returned for purchases.
			List<string> listWrongIDs = setTypeToIdPurchases();
			if (listWrongIDs.Count > 0)
			{
				string nl = Environment.NewLine;
				string message = "В таб \"Покупки\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}";
				
				List<string> listAntiDupWrongIDs = new List<string>();
				
				foreach (string s in listWrongIDs)
				{
					string sOut = s.Trim();
					if (string.IsNullOrWhiteSpace(sOut)) sOut = "''";
					
					if (!listAntiDupWrongIDs.Contains(sOut))
						listAntiDupWrongIDs.Add(sOut);
				}
				
				args.ShowText frmShowText = new args.ShowText("Покупки",
				                                              string.Format(message, nl, string.Join(nl, listAntiDupWrongIDs.ToArray())));
				frmShowText.ShowDialog();
			}
			else
				MessageBox.Show("Операцията завърши успешно!", "Готово", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		void BtnSetTypeToIDSalesClick(object sender, EventArgs e)
		{
			// Same trim, dedupe and report steps, applied to the IDs returned for sales.
			List<string> listWrongIDs = setTypeToIdSales();
			if (listWrongIDs.Count > 0)
			{
				string nl = Environment.NewLine;
				string message = "В таб \"Продажби\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}";
				
				List<string> listAntiDupWrongIDs = new List<string>();
				
				foreach (string s in listWrongIDs)
				{
					string sOut = s.Trim();
					if (string.IsNullOrWhiteSpace(sOut)) sOut = "''";
					
					if (!listAntiDupWrongIDs.Contains(sOut))
						listAntiDupWrongIDs.Add(sOut);
				}
				
				args.ShowText frmShowText = new args.ShowText("Продажби",
				                                              string.Format(message, nl, string.Join(nl, listAntiDupWrongIDs.ToArray())));
				frmShowText.ShowDialog();
			}
			else
				MessageBox.Show("Операцията завърши успешно!", "Готово", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		void BtnSetTypeToIDTransactions(object sender, EventArgs e)
		{
			// Same trim, dedupe and report steps, applied to the IDs returned for transactions.
			List<string> listWrongIDs = setTypeToIdTransactions();
			if (listWrongIDs.Count > 0)
			{
				string nl = Environment.NewLine;
				string message = "В таб \"Трансакции\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}";

				List<string> listAntiDupWrongIDs = new List<string>();

				foreach (string s in listWrongIDs)
				{
					string sOut = s.Trim();
					if (string.IsNullOrWhiteSpace(sOut)) sOut = "''";

					if (!listAntiDupWrongIDs.Contains(sOut))
						listAntiDupWrongIDs.Add(sOut);
				}

				args.ShowText frmShowText = new args.ShowText("Трансакции",
															  string.Format(message, nl, string.Join(nl, listAntiDupWrongIDs.ToArray())));
				frmShowText.ShowDialog();
			}
			else
				MessageBox.Show("Операцията завърши успешно!", "Готово", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		void DgvContragentsDataCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks give a negative row or column index and are ignored before any cell is
			// accessed.
			if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
			GridViewForm frmGridForm;
			
			// Only columns 4 to 7 open the editor, each with a different structure: address,
			// contact information, tax ID or bank account. Clicks on other columns do nothing. The
			// editor gets the clicked cell and its screen position.
			switch (e.ColumnIndex)
			{
				case 4:
					frmGridForm = new GridViewForm(mf.HideOptional, dgvContragentsData.Rows[e.RowIndex].Cells[e.ColumnIndex],
					                               Util.getCellXY(dgvContragentsData, e.RowIndex, e.ColumnIndex), mf.FirmID);
					frmGridForm.setAddressStructureArr();
					frmGridForm.ShowDialog();
					break;
				case 5:
					frmGridForm = new GridViewForm(mf.HideOptional, dgvContragentsData.Rows[e.RowIndex].Cells[e.ColumnIndex],
					                               Util.getCellXY(dgvContragentsData, e.RowIndex, e.ColumnIndex), mf.FirmID);
					frmGridForm.setContactInformationStructureArr();
					frmGridForm.ShowDialog();
					break;
				case 6:
					frmGridForm = new GridViewForm(mf.HideOptional, dgvContragentsData.Rows[e.RowIndex].Cells[e.ColumnIndex],
					                               Util.getCellXY(dgvContragentsData, e.RowIndex, e.ColumnIndex), mf.FirmID);
					frmGridForm.setTaxIDStructureArr();
					frmGridForm.ShowDialog();
					break;
				case 7:
					frmGridForm = new GridViewForm(mf.HideOptional, dgvContragentsData.Rows[e.RowIndex].Cells[e.ColumnIndex],
					                               Util.getCellXY(dgvContragentsData, e.RowIndex, e.ColumnIndex), mf.FirmID);
					frmGridForm.setBankAccountStructureArr();
					frmGridForm.ShowDialog();
					break;
			}
		}

		/// <summary>
		/// Only F11 and F12 are handled here. They start the two registry agency lookups; F12 only
		/// without modifiers, since Alt+F12 is the form's contragent check. Other keys are left to
		/// the grid.
		/// </summary>
		private void dgvContragentsData_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.F11:
					HttpClientRegistryAgency();
					break;
				case Keys.F12:
					if (e.Modifiers == Keys.None)
						WebClientRegistryAgency();
					break;
			}
		}

		void DgvPaymentsDataCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Only the row index is checked here. A negative column index matches no case, so
			// header clicks still do nothing.
			if (e.RowIndex > -1)
			{
				GridViewForm frmGridForm;
				// Columns 10 to 12 open the editor for payment lines, settlement and document
				// totals. This editor is built from the whole main form rather than from
				// HideOptional and the firm ID.
				switch (e.ColumnIndex)
				{
					case 10:
						frmGridForm = new GridViewForm(mf, dgvPaymentsData.Rows[e.RowIndex].Cells[e.ColumnIndex], 
						                               Util.getCellXY(dgvPaymentsData, e.RowIndex, e.ColumnIndex));
						frmGridForm.setPaymentsPaymentPaymentLineArr();
						frmGridForm.ShowDialog();
						break;
					case 11:
						frmGridForm = new GridViewForm(mf, dgvPaymentsData.Rows[e.RowIndex].Cells[e.ColumnIndex], 
						                               Util.getCellXY(dgvPaymentsData, e.RowIndex, e.ColumnIndex));
						frmGridForm.setPaymentsPaymentPaymentSettlement();
						frmGridForm.ShowDialog();
						break;
					case 12:
						frmGridForm = new GridViewForm(mf, dgvPaymentsData.Rows[e.RowIndex].Cells[e.ColumnIndex], 
						                               Util.getCellXY(dgvPaymentsData, e.RowIndex, e.ColumnIndex));
						frmGridForm.setPaymentsPaymentPaymentDocumentTotals();
						frmGridForm.ShowDialog();
						break;
				}
			}
		}
		
		void DgvProductsDataCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex > -1)
			{
				GridViewForm frmGridForm;
				// Only column 10 opens an editor, here for the tax type code. Every other column
				// is left to the grid.
				switch (e.ColumnIndex)
				{
					case 10:
						frmGridForm = new GridViewForm(mf.HideOptional, dgvProductsData.Rows[e.RowIndex].Cells[e.ColumnIndex],
						                               Util.getCellXY(dgvProductsData, e.RowIndex, e.ColumnIndex), mf.FirmID);
						frmGridForm.setTaxTypeCode();
						frmGridForm.ShowDialog();
						break;
				}
			}
		}
		
		/// <summary>
		/// Designer variables
		/// </summary>
		private Button btnLoadData;
		private Button btnClose;
		private TabControl tabControl;
		private TabPage tabContragents;
		private TabPage tabSales;
		private TabPage tabPurchases;
		private TabPage tabPayments;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private DataGridView dgvContragentsData;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private DataGridView dgvContragents;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn Column2;
		private DataGridViewTextBoxColumn Column3;
		private DataGridViewTextBoxColumn Column4;
		private DataGridViewTextBoxColumn Column5;
		private DataGridViewTextBoxColumn Column6;
		private TextBox txtStartRowContragents;
		private Label lblContragentsStartRow;
		private ComboBox cmbSheetsContragents;
		private Label lblContragentsExcelSheet;
		private Button btnPopulateData;
		private DataGridView dgvSalesData;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
		private DataGridView dgvSales;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
		private TextBox txtStartRowSales;
		private Label lblSalesStartRow;
		private ComboBox cmbSheetsSales;
		private Label lblSalesExcelSheets;
		private Button btnSetTypeToID;
		private Button btnSetTypeToIDSales;
		private Button btnSetTypeToIDPurchases;
		private DataGridView dgvPurchasesData;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
		private DataGridView dgvPurchases;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
		private TextBox txtStartRowPurchases;
		private Label lblPurchasesStartRow;
		private ComboBox cmbSheetsPurchases;
		private Label lblPurchasesExcelSheet;
		private DataGridView dgvPaymentsData;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
		private DataGridView dgvPayments;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn38;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn39;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
		private TextBox txtStartRowPayments;
		private Label lblPaymentsStartRow;
		private ComboBox cmbSheetsPayments;
		private Label lblPaymentExcelSheet;
		private SplitContainer splitPayments;
		private SplitContainer splitPurchases;
		private SplitContainer splitSales;
		private SplitContainer splitContragents;
		private MainForm mf = null;
		private TabPage tabGLAccounts;
		private SplitContainer splitGLAccounts;
		private DataGridView dgvGLAccounts;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn44;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn45;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn46;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn47;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn48;
		private TextBox txtStartRowGLAccounts;
		private Label lblGLAccountsStartRow;
		private ComboBox cmbSheetsGLAccounts;
		private Label lblGLAccountsExcelSheets;
		private DataGridView dgvGLAccountsData;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn49;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn50;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn51;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn52;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn53;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn54;
		private CheckBox chkSalesAccNapIsClient;
		private CheckBox chkPurchasesAccNapIsClient;
		/// <summary>
		/// Workbook contents kept as a set of tables.
		/// </summary>
		private DataSet allSheets;
		private decimal trDebit = 0;
		private decimal trCredit = 0;
		private TabPage tabTransactions;
		private SplitContainer splitTransactions;
		private Button btnSetTypeToIDTransactions;
		private DataGridView dgvTransactions;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn55;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn56;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn57;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn58;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn59;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn60;
		private TextBox txtStartRowTransactions;
		private Label lblTransactionsStartRow;
		private ComboBox cmbSheetsTransactions;
		private Label lblTransactionsExcelSheet;
		private DataGridView dgvTransactionsData;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn61;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn62;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn63;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn64;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn65;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn66;
		private CheckBox chkTransactionsAccNapIsClient;
		private Button btnSetTypeToIDPayments;
		private TabPage tabProducts;
		private SplitContainer splitProducts;
		private DataGridView dgvProducts;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn67;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn68;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn69;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn70;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn71;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn72;
		private TextBox txtStartRowProducts;
		private Label lblProductsStartRow;
		private ComboBox cmbSheetsProducts;
		private Label lblProductsExcelSheets;
		private DataGridView dgvProductsData;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn73;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn74;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn75;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn76;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn77;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn78;
		private CheckBox chkPaymentsAccNapIsClient;
		private CheckBox chkContragentsAccNapIsClient;

		const char SEP_ROWS = '|';
		
		bool bResetWrongTARIK = false;
		/// <summary>
		/// Unlike the tax and payment lists, this list is not cleared at the start of Load.
		/// </summary>
		List<string> listWrongTARIK = new List<string>();
		
		/// <summary>
		/// Holds one formatted block per section that had bad tax codes, not individual rows. Each
		/// Load clears it and refills it.
		/// </summary>
		List<string> listWrongTaxes = new List<string>();
		List<string> listWrongTaxesTransactions = new List<string>();
		List<string> listWrongTaxesSales = new List<string>();
		List<string> listWrongTaxesPurchases = new List<string>();
		
		bool bResetWrongPaymentMethods = false;
		/// <summary>
		/// Holds raw rows while the loaders run. After loadToGridPayments it is collapsed into a
		/// single formatted block.
		/// </summary>
		List<string> listWrongPaymentMethods = new List<string>();
		
		/// <summary>
		/// Passed to mf.populateGridTaxes. It is replaced on every Load and is null until the first
		/// one.
		/// </summary>
		Dictionary<string, SortedSet<string>> dictTaxes;
		Dictionary<string, string> dictRegNumType;
		private CheckBox chkSetTypeToId;
		private ToolStripStatusLabel toolStripStatusLabel2;
		
		private System.ComponentModel.IContainer components = null;
	}
}
