/*
 * Resets and fills the tabs of the main form. It recomputes the footer counts and debit/credit
 * totals of the sales and purchases grids from invoice lines kept in cell tags. It resets every
 * input control and grid, and builds or binds the product grid columns. Excel rows become customer
 * and supplier rows, where each row keeps its full CompanyStructure in a cell Tag and only the
 * display name in the cell Value. Stock movements, their lines and line taxes come from modal
 * GridInsertForm dialogs and are appended to arrays in cell tags, after which the child grids are
 * repopulated. A start-up check downloads missing library files and lists those still absent, and
 * the unit of measure grid is rebuilt from the distinct units on the product grid.
 */
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using BG.SAFT.Schema.XSD;
using Microsoft.Win32;
using Newtonsoft.Json;
using ZalteNor.auxl;
using System.Data.SQLite;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Linq.Expressions;
using System.Data.Common;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System;
using AutoUpdaterDotNET;
using ZalteNor.interfaces;

namespace ZalteNor
{
    public partial class MainForm : Form, IExcelProps
    {
        /// <summary>
        /// Изчислява на футера в таб Покупки
        /// </summary>
        private void calculatePurchases()
        {
            // Counts every non-empty row and sums its invoice lines by indicator, with D lines
            // going to debit and C lines to credit. For example, lines D 100.00, C 40.50 and D
            // 9.50 give debit 109.50 and credit 40.50.
            int num = 0;
            decimal totalDebit    = 0;
            decimal totalCredit   = 0;
            DataGridView grid = gridPurchases;
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (!Util.isGridRowEmpty(grid, i))
                {
                    num++;
                    // The invoice lines are kept as an array in the PurchasesLines cell Tag, not
                    // in a column. A null Tag means the invoice has no lines yet, but the row
                    // still counts toward the number of records. A Tag of any other type makes
                    // this cast throw.
                    InvoiceStructureInvoiceLine[] lines = (InvoiceStructureInvoiceLine[])grid.Rows[i].Cells["PurchasesLines"].Tag;
                    if (lines != null)
                    {
                        foreach (InvoiceStructureInvoiceLine line in lines)
                        {
                            // Each line needs its InvoiceLineAmount set. Amounts are added as
                            // stored, because the indicator, not the sign, decides which total
                            // receives them.
                            decimal amount = line.InvoiceLineAmount.Amount;
                            switch (line.DebitCreditIndicator)
                            {
                                case InvoiceStructureInvoiceLineDebitCreditIndicator.D:
                                    totalDebit += amount;                                    
                                    break;
                                case InvoiceStructureInvoiceLineDebitCreditIndicator.C:
                                    totalCredit += amount;
                                    break;
                            }
                        }                        
                    }
                }
            }
            // The totals are formatted with two decimals in the current culture, so 1234.5 shows
            // as 1234.50 with that culture's decimal separator. The labels are overwritten on each
            // call, so the method can be rerun after any edit.
            lblNumberOfPurchases.Text = "Брой записи: " + num.ToString();
            lblTotalDebitPurchases.Text = "Сума Дебит:  " + totalDebit.ToString("0.00");
            lblTotalCreditPurchases.Text = "Сума Кредит: " + totalCredit.ToString("0.00");            
        }

        /// <summary>
        /// Изчислява на футера в таб Продажби
        /// </summary>
        private void calculateSales()
        {
            // Same scheme as the purchases footer, but it reads gridSales and the SalesLines tag.
            // A change to how lines are summed has to be made in both methods to keep the two tabs
            // consistent.
            int num = 0;
            decimal totalDebit = 0;
            decimal totalCredit = 0;
            DataGridView grid = gridSales;
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (!Util.isGridRowEmpty(grid, i))
                {
                    num++;
                    InvoiceStructureInvoiceLine[] lines = (InvoiceStructureInvoiceLine[])grid.Rows[i].Cells["SalesLines"].Tag;
                    if (lines != null)
                    {
                        foreach (InvoiceStructureInvoiceLine line in lines)
                        {
                            decimal amount = line.InvoiceLineAmount.Amount;
                            switch (line.DebitCreditIndicator)
                            {
                                case InvoiceStructureInvoiceLineDebitCreditIndicator.D:
                                    totalDebit += amount;
                                    break;
                                case InvoiceStructureInvoiceLineDebitCreditIndicator.C:
                                    totalCredit += amount;
                                    break;
                            }
                        }
                    }
                }
            }
            // Until the first call, these labels hold only the bare captions that initFields
            // writes, without numbers.
            lblNumberOfSales.Text = "Брой записи: " + num.ToString();
            lblTotalDebitSales.Text = "Сума Дебит:  " + totalDebit.ToString("0.00");
            lblTotalCreditSales.Text = "Сума Кредит: " + totalCredit.ToString("0.00");
        }
               
        /// <summary>
        /// Brings grid Validation to its original state
        /// </summary>
        private void clearValidation()
        {
            // Columns are removed as well as rows, so whatever fills the validation grid next must
            // create its own columns before it adds rows.
            gridValidation.Rows.Clear();
            gridValidation.Columns.Clear();
        }        

        /// <summary>
        /// Проверка за липсващи компоненти или библиотеки
        /// </summary>
        /// <returns></returns>
        private string checkProgramComponents()
        {
            // Checks a fixed set of library files in the current working directory, which is not
            // necessarily the program's folder. Each missing file triggers a download attempt, and
            // one WebClient serves all of them. The returned text lists every file still absent
            // afterwards, or is empty when all are present.
            WebClient webClient = new WebClient();
            string errors = "";
            string nl = Environment.NewLine;
            // Each file is requested at this prefix joined with its relative path, so the x64 and
            // x86 entries are fetched from matching subfolders.
            string url_prefix = "https://vendor.example/downloads/saft/";
            string library= "System.Data.SQLite.dll";

            //System data sqlite
            string pathToLibrary = Directory.GetCurrentDirectory() + "\\" + library;
            // The check, download and re-check pattern repeats for each library below.
            // checkInternet sends a fresh test request for every missing file, so without a
            // connection each missing file costs one failed request before its error is recorded.
            if (!File.Exists(pathToLibrary))
            {
                if (checkInternet())
                {
                    try
                    {
                        // A failed download is shown in a message box and does not stop the checks
                        // of the remaining libraries. The missing-file error text is added by the
                        // re-check below, not here.
                        webClient.DownloadFile(url_prefix + library, pathToLibrary);
                    }
                    catch (Exception ex)
                    {
                        // Concatenating a null InnerException adds nothing, so only the message
                        // and two line breaks show when there is no inner exception.
                        MessageBox.Show(ex.Message + nl+nl + ex.InnerException);
                    }
                }

                // Re-checking the file, rather than trusting the download, also covers the offline
                // case where no download was tried.
                if (!File.Exists(pathToLibrary))
                    errors += "Липсва дрйвера за базата данни: " + pathToLibrary + nl+ nl;
            }
                        
            //x64 old version has to be replaced with SQLite.Interop.dll version 1.0.116.0
            library = @"x64\SQLite.Interop.dll";
            pathToLibrary = Directory.GetCurrentDirectory() + "\\" + library;
            if (!File.Exists(pathToLibrary))
            {
                // DownloadFile does not create missing folders, so the x64 subfolder is created
                // first. CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\x64");
                
                if (checkInternet())
                {
                    try
                    {
                        webClient.DownloadFile(url_prefix + library, pathToLibrary);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + nl+nl + ex.InnerException);
                    }
                }

                if (!File.Exists(pathToLibrary))
                    errors += "Липсва дрйвера за базата данни: " + pathToLibrary + nl+ nl;
            }

            //x86 old version has to be replaced with SQLite.Interop.dll version 1.0.116.0
            library = @"x86\SQLite.Interop.dll";
            pathToLibrary = Directory.GetCurrentDirectory() + "\\" + library;
            if (!File.Exists(pathToLibrary))
            {
                 // Created for the same reason as the x64 folder, before any download into it.
                 Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\x86");
                if (checkInternet())
                {
                    
                    try
                    {
                        webClient.DownloadFile(url_prefix + library, pathToLibrary);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + nl+nl + ex.InnerException);
                    }
                }

                if (!File.Exists(pathToLibrary))
                    errors += "Липсва дрйвера за базата данни: " + pathToLibrary + nl+ nl;
            }

            //ExcelDataReader.DataSet
            library = "ExcelDataReader.DataSet.dll";
            pathToLibrary = Directory.GetCurrentDirectory() + "\\" + library;
            if (!File.Exists(pathToLibrary))
            {
                if (checkInternet())
                {
                    try
                    {
                        webClient.DownloadFile(url_prefix + library, pathToLibrary);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + nl+nl + ex.InnerException);
                    }
                }

                if (!File.Exists(pathToLibrary))
                    errors += "Липсва дрйвера за работа с Ексел: " + pathToLibrary + nl+ nl;
            }

            //ExcelDataReader
            library = "ExcelDataReader.dll";
            pathToLibrary = Directory.GetCurrentDirectory() + "\\" + library;
            if (!File.Exists(pathToLibrary))
            {
                if (checkInternet())
                {
                    try
                    {
                        webClient.DownloadFile(url_prefix + library, pathToLibrary);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message+nl+nl + ex.InnerException);
                    }
                }

                if (!File.Exists(pathToLibrary))
                    errors += "Липсва дрйвера за работа с Ексел: " + pathToLibrary + nl+ nl;
            }

            //Newtonsoft.Json
            library = "Newtonsoft.Json.dll";
            pathToLibrary = Directory.GetCurrentDirectory() + "\\" + library;
            if (!File.Exists(pathToLibrary))
            {
                if (checkInternet())
                {
                    try
                    {
                        webClient.DownloadFile(url_prefix + library, pathToLibrary);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + nl+nl + ex.InnerException);
                    }
                }

                if (!File.Exists(pathToLibrary))
                    errors += "Липсва дрйвера за работа с JSON: " + pathToLibrary + nl+ nl;
            }

            //AutoUpdater.NET
            library = "AutoUpdater.NET.dll";
            pathToLibrary = Directory.GetCurrentDirectory() + "\\" + library;
            if (!File.Exists(pathToLibrary))
            {
                if (checkInternet())
                {
                    try
                    {
                        webClient.DownloadFile(url_prefix + library, pathToLibrary);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + nl+nl + ex.InnerException);
                    }
                }

                if (!File.Exists(pathToLibrary))
                    errors += "Липсва дрйвера за обновяване: " + pathToLibrary + nl+ nl;
            }
            // Each missing entry ends with two line breaks, so the text can be shown as it is. An
            // empty string means nothing is missing.
            return errors;
        }

        /// <summary>
        /// Проверка за наличие на достъп до Internet
        /// </summary>
        /// <returns></returns>
        private bool checkInternet() 
        {
            try
            {
                // Any failure lands in the catch and reads as no access, including DNS errors,
                // timeouts and an HTTP error status. Only a successfully opened response stream
                // counts as access, and it is closed at once without being read.
                using (var client = new WebClient())
                using (client.OpenRead("https://vendor.example"))
                    return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Зарежда продуктите на фирмата в gridProducts и настройва колоните
        /// </summary>
        private void getProducts()
        {
            // DoEvents lets pending window messages run before the wait cursor appears and the
            // query starts.
            Application.DoEvents();
            using (new WaitCursor())
            {
                // timeL1 is captured at the end of the inner block, after binding and column
                // setup. The first figure covers loading and setup, and the second only the short
                // span up to Stop.
                long timeL1;
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                {
                    using (new WaitCursor())
                    {
                        // An unbound grid may hold rows added by hand, which are cleared before
                        // binding. A bound grid is left alone, since its rows come from the data
                        // source.
                        if (gridProducts.DataSource == null)
                        {
                            gridProducts.Rows.Clear();
                        }

                        // Binding generates columns from the returned table. The setup below looks
                        // them up by name, so the query must return columns with exactly these
                        // names.
                        gridProducts.DataSource = db.getProducts(this.FirmID);

                        //* Данъци
                        DataGridViewButtonColumn dataGridViewButtonColumn = new DataGridViewButtonColumn()
                        {
                            DataPropertyName = "ProductTax",
                            Name = "ProductTax",
                            HeaderText = "*Данъци"
                        };
                        // The button column is bound to ProductTax and appended last. The column
                        // then at index 10 is removed, so which column goes depends on the column
                        // order of the bound table together with any columns already on the grid.
                        this.gridProducts.Columns.Add(dataGridViewButtonColumn);
                        this.gridProducts.Columns.Remove(this.gridProducts.Columns[10]);

                        // Each column gets its caption and is made visible again, since an earlier
                        // HideOptional pass may have hidden it. A star in a caption marks the
                        // columns that the option below hides.
                        gridProducts.Columns["ProductCode"].HeaderText = "Код";
                        gridProducts.Columns["ProductCode"].Visible = true;

                        gridProducts.Columns["GoodsServicesID"].HeaderText = "*Продукт/Услуга";
                        gridProducts.Columns["GoodsServicesID"].Visible = true;

                        gridProducts.Columns["ProductGroup"].HeaderText = "*Група";
                        gridProducts.Columns["ProductGroup"].Visible = true;

                        gridProducts.Columns["ProductDescription"].HeaderText = "Описание";
                        gridProducts.Columns["ProductDescription"].Visible = true;

                        gridProducts.Columns["ProductCommodityCode"].HeaderText = "Код по NC8_TARIC";
                        gridProducts.Columns["ProductCommodityCode"].Visible = true;

                        gridProducts.Columns["ProductNumberCode"].HeaderText = "*EAN / баркод / код етикет";
                        gridProducts.Columns["ProductNumberCode"].Visible = true;

                        gridProducts.Columns["ProductValuationMethod"].HeaderText = "*Метод за оценка";
                        gridProducts.Columns["ProductValuationMethod"].Visible = true;

                        gridProducts.Columns["ProductUOMBase"].HeaderText = "Основна мерна единица";
                        gridProducts.Columns["ProductUOMBase"].Visible = true;

                        gridProducts.Columns["ProductUOMStandard"].HeaderText = "Стандартна мерна единица";
                        gridProducts.Columns["ProductUOMStandard"].Visible = true;

                        gridProducts.Columns["ProductUOMToUOMBaseConversionFactor"].HeaderText = "Коеф. на преобразуване мерни единици";
                        gridProducts.Columns["ProductUOMToUOMBaseConversionFactor"].Visible = true;

                        gridProducts.Columns["ProductTax"].HeaderText = "*Данъци";
                        gridProducts.Columns["ProductTax"].Visible = true;

                        // With HideOptional set, all five starred columns are hidden, the
                        // ProductTax button column among them.
                        if (this.HideOptional)
                        {
                            //* Продукт/Услуга
                            gridProducts.Columns["GoodsServicesID"].Visible = false;

                            //* Група
                            gridProducts.Columns["ProductGroup"].Visible = false;

                            //* EAN / баркод / код етикет
                            gridProducts.Columns["ProductNumberCode"].Visible = false;

                            //* Метод за оценка
                            gridProducts.Columns["ProductValuationMethod"].Visible = false;

                            //* Данъци
                            gridProducts.Columns["ProductTax"].Visible = false;
                        }
                        timeL1 = stopWatch.ElapsedMilliseconds;
                    }
                }
                stopWatch.Stop();
                // The two figures go to the status bar through showStatus. For example, 250 ms
                // elapsed at the capture and 252 ms at Stop show as 250 ms and 2 ms.
                string timeStats = $"Време(зареждане): {timeL1} ms, попълване МЕ: {stopWatch.ElapsedMilliseconds - timeL1} ms";
                showStatus(timeStats);
            }
        }

        /// <summary>
        /// Initialize all controls
        /// </summary>
        private void initFields()
        {
            // Resets every tab to a blank state. The creation date is today's date, written as
            // year, month and day separated by dashes.
            this.txtAuditFileDateCreated.Text = DateTime.Today.ToString("yyyy-MM-dd");

            // The file version follows today's date: 1.0.1 before XSD_Ver_1_0_2_StartDate, and
            // 1.0.2 from then on. DateTime.Today is midnight, so a start date set at midnight
            // switches the version on that very day.
            if (DateTime.Today < this.XSD_Ver_1_0_2_StartDate)
                this.txtAuditFileVersion.Text = "1.0.1";
            else
                this.txtAuditFileVersion.Text = "1.0.2";

            // An index of -1 leaves the combo boxes with no selection, so region, tax basis and
            // group membership must be chosen again.
            this.cmbAuditFileRegion.SelectedIndex = -1;
            // Currency, country and tax entity get fixed defaults. They are plain text boxes, so
            // the user can overwrite them.
            this.txtDefaultCurrencyCode.Text = "EUR";
            this.txtAuditFileCountry.Text = "BG";
            this.cmbTaxAccountingBasis.SelectedIndex = -1;
            this.txtTaxEntity.Text = "Company";
            this.cmbIsPartOfGroup.SelectedIndex = -1;

            // Unbound grids are emptied through Rows.Clear.
            this.gridAddress.Rows.Clear();
            this.gridContactPerson.Rows.Clear();
            this.gridTaxRegistration.Rows.Clear();
            this.gridBankAccount.Rows.Clear();
            this.gridOwnership.Rows.Clear();

            this.gridCustomers.Rows.Clear();
            this.gridGeneralLedgerAccounts.Rows.Clear();

            this.gridSuppliers.Rows.Clear();
            this.gridTaxes.Rows.Clear();
            this.gridUOM.Rows.Clear();

            // gridProducts is bound, and clearing the rows of a bound grid through Rows throws, so
            // it is rebound to the firm's products instead. With no firm selected (FirmID zero or
            // less), it keeps what it showed before.
            if (this.FirmID > 0)
                this.gridProducts.DataSource = this.db.getProducts(this.FirmID);

            // Each emptied grid with a footer gets its labels reset to bare captions, without
            // counts or sums, until its calculate method runs again.
            this.gridJournals.Rows.Clear();
            this.lblNumberOfEntries.Text = "Брой записи:";
            this.lblTotalDebit.Text = "Сума Дебит:"; 
            this.lblTotalCredit.Text = "Сума Кредит:";
            this.gridJournalsTrans.Rows.Clear();
            this.gridJournalsTransLine.Rows.Clear();
            this.gridTransLineTaxes.Rows.Clear();
            this.gridTransLineAmountsDebit.Rows.Clear();
            this.gridTransLineAmountsCredit.Rows.Clear();

            this.gridSales.Rows.Clear();
            this.lblNumberOfSales.Text = "Брой записи:";
            this.lblTotalDebitSales.Text = "Сума Дебит:";
            this.lblTotalCreditSales.Text = "Сума Кредит:";
            
            this.gridPurchases.Rows.Clear();
            this.lblNumberOfPurchases.Text = "Брой записи:";            
            this.lblTotalDebitPurchases.Text = "Сума Дебит:";
            this.lblTotalCreditPurchases.Text = "Сума Кредит:";

            this.gridPayments.Rows.Clear();
            this.lblNumberOfPayments.Text = "Брой записи:";
            this.lblTotalDebitPayments.Text = "Сума Дебит:";
            this.lblTotalCreditPayments.Text = "Сума Кредит:";

            // The movement of goods tab resets its count label and its received and issued
            // quantity labels in the same way.
            this.gridMovementTypeTable.Rows.Clear();
            this.gridPhysicalStock.Rows.Clear();
            this.gridMovementOfGoods.Rows.Clear();
            this.gridMovementOfGoodsLine.Rows.Clear();
            this.gridMovementOfGoodsLineTaxes.Rows.Clear();
            this.lblNumberOfMovementOfGoods.Text = "Брой записи:";
            this.lblTotalQuantityReceivedMovementOfGoods.Text = "Получено количество:";
            this.lblTotalQuantityIssuedMovementOfGoods.Text = "Издадено количество:";
        }

        /// <summary>
        /// Създаване на ред в gridProducts
        /// </summary>
        private void initGridProducts()
        {
            // Rows.Add throws on a bound grid, so the data source must be removed before the grid
            // can take rows entered by hand.
            gridProducts.DataSource = null; //този ред трябва да е първи

            // Lets pending window messages run before the columns are checked and built.
            Application.DoEvents();

            // ProductCode stands for the whole set. If it exists no column is added, so repeated
            // calls never duplicate columns, but if only some columns exist the others are not
            // created either.
            if (!gridProducts.Columns.Contains("ProductCode"))
            {
                DataGridViewTextBoxColumn dataGridViewCol0_1 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataGridViewCol1 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataGridViewCol2 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataGridViewCol3 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataGridViewCol4 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataGridViewCol5 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataGridViewCol6 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataGridViewCol82 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataGridViewCol83 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn dataGridViewCol4_1 = new DataGridViewTextBoxColumn();
                DataGridViewButtonColumn dataGridViewButtonColumn = new DataGridViewButtonColumn();

                // DataPropertyName matches the field name of the products table, and Name is the
                // key used by the name-based lookups in getProducts and elsewhere.
                dataGridViewCol0_1.DataPropertyName = "ProductCode";
                dataGridViewCol0_1.HeaderText = "Код";
                dataGridViewCol0_1.Name = "ProductCode";

                dataGridViewCol1.DataPropertyName = "GoodsServicesID";
                dataGridViewCol1.HeaderText = "*Продукт/Услуга";
                dataGridViewCol1.Name = "GoodsServicesID";

                dataGridViewCol2.DataPropertyName = "ProductGroup";
                dataGridViewCol2.HeaderText = "*Група";
                dataGridViewCol2.Name = "ProductGroup";

                dataGridViewCol3.DataPropertyName = "ProductDescription";
                dataGridViewCol3.HeaderText = "Описание";
                dataGridViewCol3.Name = "ProductDescription";

                dataGridViewCol4.DataPropertyName = "ProductCommodityCode";
                dataGridViewCol4.HeaderText = "Код по NC8_TARIC";
                dataGridViewCol4.Name = "ProductCommodityCode";

                dataGridViewCol5.DataPropertyName = "ProductNumberCode";
                dataGridViewCol5.HeaderText = "*EAN / баркод / код етикет";
                dataGridViewCol5.Name = "ProductNumberCode";

                dataGridViewCol6.DataPropertyName = "ProductValuationMethod";
                dataGridViewCol6.HeaderText = "*Метод за оценка";
                dataGridViewCol6.Name = "ProductValuationMethod";

                dataGridViewCol82.DataPropertyName = "ProductUOMBase";
                dataGridViewCol82.HeaderText = "Основна мерна единица";
                dataGridViewCol82.Name = "ProductUOMBase";

                dataGridViewCol83.DataPropertyName = "ProductUOMStandard";
                dataGridViewCol83.HeaderText = "Стандартна мерна единица";
                dataGridViewCol83.Name = "ProductUOMStandard";

                dataGridViewCol4_1.DataPropertyName = "ProductUOMToUOMBaseConversionFactor";
                // Only the conversion factor column is right-aligned, since it holds numbers.
                DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
                dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewCol4_1.DefaultCellStyle = dataGridViewCellStyle1;
                dataGridViewCol4_1.HeaderText = "Коеф. на преобразуване мерни единици";
                dataGridViewCol4_1.Name = "ProductUOMToUOMBaseConversionFactor";   

                dataGridViewButtonColumn.DataPropertyName = "ProductTax";
                dataGridViewButtonColumn.HeaderText = "*Данъци";
                dataGridViewButtonColumn.Name = "ProductTax";
                // The tax button column gets a fixed width of 150, while the other columns keep
                // the default width.
                dataGridViewButtonColumn.Width = 150;

                // AddRange adds the columns in this order, which fixes their display order from
                // left to right.
                gridProducts.Columns.AddRange(
                dataGridViewCol0_1,
                dataGridViewCol1,
                dataGridViewCol2,
                dataGridViewCol3,
                dataGridViewCol4,
                dataGridViewCol5,
                dataGridViewCol6,
                dataGridViewCol82,
                dataGridViewCol83,
                dataGridViewCol4_1,
                dataGridViewButtonColumn);
            }            
        }

        /// <summary>
        /// Вмъква един ред в Customer,  параметъра xlsRow е от четене на ексел файл
        /// </summary>
        /// <param name="xlsRow"></param>
        private void insertRowGridCustomers(DataGridViewRow xlsRow)
        {
            // The empty row is added first and filled afterwards, so a row appears even when the
            // Excel row has no usable values. Rows.Add returns the new row's index, which is used
            // to fetch it.
            int num = this.gridCustomers.Rows.Add();
            DataGridViewRow dataGridViewRow = this.gridCustomers.Rows[num];
            CompanyStructure companyStructure = new CompanyStructure();

            // The registration number comes from the RegistrationNumberOnly column, and null,
            // empty or whitespace-only text leaves it unset. CustomerID below is filled from a
            // different column, RegistrationNumber.
            if (xlsRow.Cells["RegistrationNumberOnly"].Value != null && !String.IsNullOrWhiteSpace(xlsRow.Cells["RegistrationNumberOnly"].Value.ToString()))
            {
                companyStructure.RegistrationNumber = xlsRow.Cells["RegistrationNumberOnly"].Value.ToString();
            }            

            // Name takes precedence over NameLatin, and ItemElementName records which of the two
            // Item holds for the XML choice element. With neither filled, Item stays unset and the
            // CustomerCompany cell is left empty.
            if (xlsRow.Cells["Name"].Value != null && !String.IsNullOrWhiteSpace(xlsRow.Cells["Name"].Value.ToString()))
            {
                companyStructure.Item = xlsRow.Cells["Name"].Value.ToString();
                companyStructure.ItemElementName = ItemChoiceType.Name;
            }
            else if (xlsRow.Cells["NameLatin"].Value != null && !String.IsNullOrWhiteSpace(xlsRow.Cells["NameLatin"].Value.ToString()))
            {
                companyStructure.Item = xlsRow.Cells["NameLatin"].Value.ToString();
                companyStructure.ItemElementName = ItemChoiceType.NameLatin;
            }

            // Тези полета са задължителни и задължително трябва да са атрибути на гридове, дали са в Excel файла или не
            companyStructure.Address = (AddressStructure[])xlsRow.Cells["Address"].Tag;

            // Тези полета са опционални и се проверява дали има данни
            if (xlsRow.Cells["Contact"].Tag != null) 
                companyStructure.Contact = (ContactInformationStructure[])xlsRow.Cells["Contact"].Tag;
            // Optional tags are copied only when set, and each must hold an array of the named
            // type or the cast throws. Address above is copied without a check, so a null Address
            // Tag gives a null Address.
            if (xlsRow.Cells["TaxRegistration"].Tag != null) 
                companyStructure.TaxRegistration = (TaxIDStructure[])xlsRow.Cells["TaxRegistration"].Tag;
            if (xlsRow.Cells["BankAccount"].Tag != null) 
                companyStructure.BankAccount = (BankAccountStructure[])xlsRow.Cells["BankAccount"].Tag;
            // RelatedParty is parsed by Util.parseEnum from the cell text. Only null is screened
            // here, so an empty cell still reaches the parser.
            if (xlsRow.Cells["RelatedParty"].Value != null)
                companyStructure.RelatedParty = Util.parseEnum<CompanyStructureRelatedParty>(xlsRow.Cells["RelatedParty"].Value.ToString());
            // Dates are parsed with DateTime.TryParse in the current culture. Text that does not
            // parse leaves the date unset instead of failing the import.
            if (xlsRow.Cells["RelatedPartyStartDate"].Value != null)
            {
                DateTime RelatedPartyStartDate;
                if (DateTime.TryParse(xlsRow.Cells["RelatedPartyStartDate"].Value.ToString(), out RelatedPartyStartDate))
                    companyStructure.RelatedPartyStartDate = RelatedPartyStartDate;
            }
            if (xlsRow.Cells["RelatedPartyEndDate"].Value != null)
            {
                DateTime RelatedPartyEndDate;
                if (DateTime.TryParse(xlsRow.Cells["RelatedPartyEndDate"].Value.ToString(), out RelatedPartyEndDate))
                    companyStructure.RelatedPartyEndDate = RelatedPartyEndDate;
            }

            // The grid cell shows only the name, while its Tag keeps the whole CompanyStructure
            // with address, contacts and tax data. Code that reads the customer back must use the
            // Tag.
            dataGridViewRow.Cells["CustomerCompany"].Value = companyStructure.Item;
            dataGridViewRow.Cells["CustomerCompany"].Tag = companyStructure;

            // IDs, account and balances are copied as raw cell values without parsing, so their
            // types are whatever the Excel reading produced.
            dataGridViewRow.Cells["CustomerID"].Value = xlsRow.Cells["RegistrationNumber"].Value;
            dataGridViewRow.Cells["CustomerAccountID"].Value = xlsRow.Cells["AccountID"].Value;
            dataGridViewRow.Cells["CustomerOpeningDebitBalance"].Value = xlsRow.Cells["OpeningDebitBalance"].Value;
            dataGridViewRow.Cells["CustomerOpeningCreditBalance"].Value = xlsRow.Cells["OpeningCreditBalance"].Value;
            dataGridViewRow.Cells["CustomerClosingDebitBalance"].Value = xlsRow.Cells["ClosingDebitBalance"].Value;
            dataGridViewRow.Cells["CustomerClosingCreditBalance"].Value = xlsRow.Cells["ClosingCreditBalance"].Value;

        }

        /// <summary>
        /// Вмъква един ред в Supplier,  параметъра xlsRow е от четене на ексел файл
        /// </summary>
        /// <param name="xlsRow"></param>
        private void insertRowGridSuppliers(DataGridViewRow xlsRow)
        {
            // Mirrors insertRowGridCustomers with the same source columns and rules, written to
            // the Supplier columns of gridSuppliers. A change to the mapping has to be made in
            // both methods.
            int i = this.gridSuppliers.Rows.Add();
            DataGridViewRow dataGridViewRow = this.gridSuppliers.Rows[i];
            CompanyStructure companyStructure = new CompanyStructure();

            if (xlsRow.Cells["RegistrationNumberOnly"].Value != null && !String.IsNullOrWhiteSpace(xlsRow.Cells["RegistrationNumberOnly"].Value.ToString()))
            {
                companyStructure.RegistrationNumber = xlsRow.Cells["RegistrationNumberOnly"].Value.ToString();
            }

            if (xlsRow.Cells["Name"].Value != null && !String.IsNullOrWhiteSpace(xlsRow.Cells["Name"].Value.ToString()))
            {
                companyStructure.Item = xlsRow.Cells["Name"].Value.ToString();
                companyStructure.ItemElementName = ItemChoiceType.Name;
            }
            else if (xlsRow.Cells["NameLatin"].Value != null && !String.IsNullOrWhiteSpace(xlsRow.Cells["NameLatin"].Value.ToString()))
            {
                companyStructure.Item = xlsRow.Cells["NameLatin"].Value.ToString();
                companyStructure.ItemElementName = ItemChoiceType.NameLatin;
            }

            // Тези полета са задължителни и задължително трябва да са атрибути на гридове, дали са в Excel файла или не
            companyStructure.Address = (AddressStructure[])xlsRow.Cells["Address"].Tag;

            // Тези полета са опционални и се проверява дали има данни
            if (xlsRow.Cells["Contact"].Tag != null)
                companyStructure.Contact = (ContactInformationStructure[])xlsRow.Cells["Contact"].Tag;
            if (xlsRow.Cells["TaxRegistration"].Tag != null)
                companyStructure.TaxRegistration = (TaxIDStructure[])xlsRow.Cells["TaxRegistration"].Tag;
            if (xlsRow.Cells["BankAccount"].Tag != null)
                companyStructure.BankAccount = (BankAccountStructure[])xlsRow.Cells["BankAccount"].Tag;
            if (xlsRow.Cells["RelatedParty"].Value != null)
                companyStructure.RelatedParty = Util.parseEnum<CompanyStructureRelatedParty>(xlsRow.Cells["RelatedParty"].Value.ToString());
            if (xlsRow.Cells["RelatedPartyStartDate"].Value != null)
            {
                DateTime RelatedPartyStartDate;
                if (DateTime.TryParse(xlsRow.Cells["RelatedPartyStartDate"].Value.ToString(), out RelatedPartyStartDate))
                    companyStructure.RelatedPartyStartDate = RelatedPartyStartDate;
            }
            if (xlsRow.Cells["RelatedPartyEndDate"].Value != null)
            {
                DateTime RelatedPartyEndDate;
                if (DateTime.TryParse(xlsRow.Cells["RelatedPartyEndDate"].Value.ToString(), out RelatedPartyEndDate))
                    companyStructure.RelatedPartyEndDate = RelatedPartyEndDate;
            }

            // As for customers, the name goes to the cell Value and the full structure to its Tag.
            dataGridViewRow.Cells["SupplierCompany"].Value = companyStructure.Item;
            dataGridViewRow.Cells["SupplierCompany"].Tag = companyStructure;

            dataGridViewRow.Cells["SupplierID"].Value = xlsRow.Cells["RegistrationNumber"].Value;
            dataGridViewRow.Cells["SupplierAccountID"].Value = xlsRow.Cells["AccountID"].Value;
            dataGridViewRow.Cells["SupplierOpeningDebitBalance"].Value = xlsRow.Cells["OpeningDebitBalance"].Value;
            dataGridViewRow.Cells["SupplierOpeningCreditBalance"].Value = xlsRow.Cells["OpeningCreditBalance"].Value;
            dataGridViewRow.Cells["SupplierClosingDebitBalance"].Value = xlsRow.Cells["ClosingDebitBalance"].Value;
            dataGridViewRow.Cells["SupplierClosingCreditBalance"].Value = xlsRow.Cells["ClosingCreditBalance"].Value;
        }

        
        /// <summary>
        /// Въвеждане на 1 ред в MovementOfGoodsStockMovement
        /// </summary>
        private void insertRowGridMovementOfGoods()
        {
            // Nothing happens without a selected firm (FirmID not positive). The dialog is modal,
            // so its result is read only after it closes, and a null result leaves the grid
            // unchanged.
            if (FirmID > 0)
            {
                GridInsertForm giMovement = new GridInsertForm("Въвеждане Движение на стока", this);
                giMovement.setMovementOfGoodsStockMovement();
                giMovement.ShowDialog();

                MovementOfGoodsStockMovement entry = (MovementOfGoodsStockMovement)giMovement.getProcessedStructure();
                if (entry != null)
                {
                    // The single entry is wrapped in a one-element StockMovement array inside
                    // MovementOfGoods, inside SourceDocumentsOnDemand, which is the shape
                    // populateControlsSourceDocumentsOnDemand takes.
                    List<MovementOfGoodsStockMovement> listStockMovements = new List<MovementOfGoodsStockMovement>() { entry };

                    MovementOfGoods movementOfGoods = new MovementOfGoods();
                    movementOfGoods.StockMovement = listStockMovements.ToArray();

                    SourceDocumentsOnDemand sourceDocumentsOnDemand = new SourceDocumentsOnDemand();
                    sourceDocumentsOnDemand.MovementOfGoods = movementOfGoods;

                    populateControlsSourceDocumentsOnDemand(sourceDocumentsOnDemand); // gridMovementOfGoods is populated
                    // The count label is recomputed from all grid rows, not incremented.
                    setNumberOfMovementLines();
                }
            }
        }

        /// <summary>
        /// Въвеждане на ред в MovementOfGoodsStockMovementStockMovementLine в списъка на избрания ред от gridMovementOfGoods
        /// </summary>
        private void insertRowGridMovementOfGoodsLine()
        {
            // Requires a firm and a selected cell in a row of gridMovementOfGoods. The RowIndex
            // check rejects a negative index.
            if (FirmID > 0 && gridMovementOfGoods.SelectedCells.Count > 0 && gridMovementOfGoods.SelectedCells[0].RowIndex >= 0)
            {
                GridInsertForm giLines = new GridInsertForm("Въвеждане Движение на стока - Редове", this);
                giLines.setMovementOfGoodsStockMovementLine();
                giLines.ShowDialog();
                // 1. Get result from child form
                MovementOfGoodsStockMovementStockMovementLine[] movementOfGoodsStockMovementStockMovementLines =
                    (MovementOfGoodsStockMovementStockMovementLine[])giLines.getProcessedStructure();

                if (movementOfGoodsStockMovementStockMovementLines != null)
                {
                    // The selection is read after the modal dialog has closed.
                    int selectedRow = gridMovementOfGoods.SelectedCells[0].RowIndex;
                    // A movement's lines are kept as an array in its StockMovementLine Tag. That
                    // array is the data, and the line grid is only a view of it.
                    DataGridViewCell cell = gridMovementOfGoods.Rows[selectedRow].Cells["StockMovementLine"];

                    // 3. Add the child rows to the Tag of the cell
                    if (cell.Tag != null)
                    {
                        // Arrays cannot grow, so a new array is built with the existing lines
                        // first and then the new ones in dialog order. For example, 2 existing
                        // lines plus 1 new give a 3-element array with the new line at index 2.
                        List<MovementOfGoodsStockMovementStockMovementLine> currentMovementOfGoodsStockMovementStockMovementLines = new List<MovementOfGoodsStockMovementStockMovementLine>();
                        
                        // Add the existing child rows to the list
                        var existingMovementOfGoodsStockMovementStockMovementLines = (MovementOfGoodsStockMovementStockMovementLine[])cell.Tag;
                        foreach (var line in existingMovementOfGoodsStockMovementStockMovementLines)
                        {
                            currentMovementOfGoodsStockMovementStockMovementLines.Add(line);
                        }

                        // Add the newly inserted row
                        foreach (var line in movementOfGoodsStockMovementStockMovementLines)
                        {
                            currentMovementOfGoodsStockMovementStockMovementLines.Add(line);
                        }
                        cell.Tag = currentMovementOfGoodsStockMovementStockMovementLines.ToArray();
                    }
                    else
                    {
                        // When there are no lines yet, the dialog's array is stored as it is,
                        // without a copy.
                        cell.Tag = movementOfGoodsStockMovementStockMovementLines;
                    }

                    // 4. Refresh the grid by repopulating the MovementOfGoodsStockMovementStockMovementLine
                    MovementOfGoodsStockMovementStockMovementLine[] updatedMovementOfGoodsStockMovementStockMovementLines = (MovementOfGoodsStockMovementStockMovementLine[])cell.Tag;
                    // The line grid is rebuilt from the full array, so its row order matches the
                    // array order, which the tax insert relies on.
                    populateGridMovementOfGoodsLine(updatedMovementOfGoodsStockMovementStockMovementLines);
                    setNumberOfMovementLines();
                }
            }
        }

        /// <summary>
        /// The count is the lines across the grid's movements, as the save writes it to NumberOfMovementLines.
        /// </summary>
        private void setNumberOfMovementLines()
        {
            // Rows whose Tag is null or not a line array count as zero. For example, movements
            // with 3, none and 2 lines give a count of 5.
            lblNumberOfMovementOfGoods.Text = "Брой записи: " + gridMovementOfGoods.Rows.Cast<DataGridViewRow>().Sum(r => r.Cells["StockMovementLine"].Tag is MovementOfGoodsStockMovementStockMovementLine[] lines ? lines.Length : 0);
        }

        /// <summary>
        /// Въвеждане на ред в TaxInformationStructure в списъка на избрания ред от gridMovementOfGoodsLine
        /// </summary>
        private void insertRowGridMovementOfGoodsLineTaxes()
        {
            // Requires a firm and a selected cell in a row of gridMovementOfGoodsLine.
            if (FirmID > 0 && gridMovementOfGoodsLine.SelectedCells.Count > 0 && gridMovementOfGoodsLine.SelectedCells[0].RowIndex >= 0)
            {
                GridInsertForm giTaxes = new GridInsertForm("Въвеждане Движение на стока - Редове - Данъци", this);
                giTaxes.setTaxes();
                giTaxes.ShowDialog();
                // 1. Get result from child form
                TaxInformationStructure[] taxInformationStructures =
                    (TaxInformationStructure[])giTaxes.getProcessedStructure();

                // Taxes are merged the same way as movement lines, with the existing ones first
                // and the new ones after.
                if (taxInformationStructures != null)
                {
                    int selectedMovementOfGoodsLineRow = gridMovementOfGoodsLine.SelectedCells[0].RowIndex;
                    DataGridViewCell cellTax = gridMovementOfGoodsLine.Rows[selectedMovementOfGoodsLineRow].Cells["StockMovementLineTaxInformation"];

                    // 3. Add the child rows to the Tag of the cell
                    if (cellTax.Tag != null)
                    {
                        List<TaxInformationStructure> currentTaxInformationStructures = new List<TaxInformationStructure>();


                        // Add the existing child rows to the list
                        var existingTaxInformationStructures = (TaxInformationStructure[])cellTax.Tag;
                        foreach (var line in existingTaxInformationStructures)
                        {
                            currentTaxInformationStructures.Add(line);
                        }

                        // Add the newly inserted row
                        foreach (var line in taxInformationStructures)
                        {
                            currentTaxInformationStructures.Add(line);
                        }
                        cellTax.Tag = currentTaxInformationStructures.ToArray();
                    }
                    else
                    {
                        cellTax.Tag = taxInformationStructures;
                    }

                    // 4. Refresh the grid by repopulating the TaxInformationStructure
                    TaxInformationStructure[] updatedTaxInformationStructures = (TaxInformationStructure[])cellTax.Tag;
                    // The taxes grid is rebuilt to show the merged list.
                    populateGridMovementOfGoodsLineTaxes(updatedTaxInformationStructures);

                    // 5. Refresh the grid gridMovementOfGoods data structure MovementOfGoodsStockMovementStockMovementLine[]
                    int selectedMovementOfGoodsRow = gridMovementOfGoods.SelectedCells[0].RowIndex;
                    DataGridViewCell cellMovementOfGoodsLine = gridMovementOfGoods.Rows[selectedMovementOfGoodsRow].Cells["StockMovementLine"];

                    MovementOfGoodsStockMovementStockMovementLine[] movementOfGoodsStockMovementStockMovementLines = (MovementOfGoodsStockMovementStockMovementLine[])cellMovementOfGoodsLine.Tag;
                    // The selected row of the line grid is used as the index into the parent's
                    // array, which matches because the line grid is filled from that array in
                    // order. The line object is changed in place, and the parent's Tag is not
                    // replaced.
                    movementOfGoodsStockMovementStockMovementLines[selectedMovementOfGoodsLineRow].TaxInformation = updatedTaxInformationStructures;
                }
            }
        }
       
        /// <summary>
        /// Popilate UOM field list from gridProducts list
        /// </summary>
        private void populateGridUOM()
        {
            // Builds gridUOM from the distinct standard units on the products. lstUOM and
            // lstStandardUOM are parallel lists, so index i of one matches index i of the other.
            List<string> lstUOM = new List<string>();

            List<string> lstStandardUOM = new List<string>();
            // Products are read as a DataTable built by Util.getDataTableFromGrid, which must
            // supply columns named ProductUOMStandard and ProductUOMBase.
            DataTable dt = Util.getDataTableFromGrid(this.gridProducts);

            // The unit grid is cleared only when there are products. With none, the old units stay
            // and nothing is added.
            if (dt.Rows.Count > 0)
                this.gridUOM.Rows.Clear();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // DataRow cells hold DBNull rather than null for missing values. DBNull turns into
                // empty text and is then dropped by the blank check below.
                if (dt.Rows[i]["ProductUOMStandard"] == null)
                    continue;

                string productUOMStandard = dt.Rows[i]["ProductUOMStandard"].ToString().Trim();

                if (!string.IsNullOrWhiteSpace(productUOMStandard))
                {
                    // The first product with a given unit decides its base unit text, and later
                    // products with the same unit are ignored. The comparison is case-sensitive
                    // after trimming, so "kg " and "kg" match but "KG" and "kg" do not.
                    if (!lstUOM.Contains(productUOMStandard))
                    {
                        lstUOM.Add(productUOMStandard);
                        if (dt.Rows[i]["ProductUOMStandard"] != null)
                            lstStandardUOM.Add(dt.Rows[i]["ProductUOMBase"].ToString().Trim());
                        else
                            lstStandardUOM.Add("");
                    }
                }
            }


            // Example: products with standard units kg, kg and pcs, and base units kilogram, kg
            // and piece, give two rows, kg and pcs. If the firm has no stored kg unit, that row's
            // description is kilogram.
            for (int i = 0; i < lstUOM.Count; i++)
            {
                int newRowNum = this.gridUOM.Rows.Add();
                DataGridViewRow dataGridViewRow = this.gridUOM.Rows[newRowNum];
                dataGridViewRow.Cells["UomUnitOfMeasure"].Value = lstUOM[i];

                // dt is reused for the lookup, since the products table is no longer needed at
                // this point.
                dt = this.db.getUomByCode(FirmID,lstUOM[i]);

                if (dt.Rows.Count > 0)
                {                   
                    // A stored description for this firm and code takes precedence, and only the
                    // first matching row is used.
                    dataGridViewRow.Cells["UomDescription"].Value = dt.Rows[0]["Descr"];
                }
                else
                {
                    // Otherwise the row shows the base unit of the first product that had this
                    // unit.
                    dataGridViewRow.Cells["UomDescription"].Value = lstStandardUOM[i];
                }
            }
        }

  
    }
}
