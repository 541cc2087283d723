/*
 * Prepares the main form's controls and runs checks over the data held in its tabs. setFields
 * fills the combo boxes from Util lists. setFirmDataToControls reads the firm's stored header XML
 * through db and spreads it over the header controls, while setFirmDataToDB writes the loaded
 * audit file's tax accounting basis, company and ownership back under the same FirmID.
 * setSplittersDistances restores twelve splitter positions from a semicolon-separated setting and
 * falls back to built-in values. zCheckForUpdate wires zAutoUpdaterOnCheckForUpdateEvent into
 * AutoUpdater.NET, zCheckContragentsFromTabs cross-checks party IDs between the
 * Customers/Suppliers grids and the other tabs, and setGridRowsNumbers draws row numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ExcelDataReader.Core.NumberFormat;
using System.IO;
using ZalteNor.interfaces;
using ZalteNor.auxl;
using ZalteNor.args;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using BG.SAFT.Schema.XSD;
using System.Xml.Linq;

namespace ZalteNor
{
    public partial class MainForm : Form, IExcelProps
    {
        /// <summary>
        /// Loads the lookup lists into the combo boxes. setFirmDataToControls later picks its tax
        /// accounting entry from the same getAllTaxAccounts list that is loaded into
        /// cmbTaxAccountingBasis here.
        /// </summary>
        private void setFields()
        {
            Text = $@"ZalteNor - Стандартен одитен файл за данъчни цели";

            cmbAuditFileRegion.Items.AddRange(Util.getAllRegions());
            cmbTaxAccountingBasis.Items.AddRange(Util.getAllTaxAccounts());
            BeneficialCountryForeign.Items.AddRange(Util.getAllCountries());
            BeneficialCountryForeignCode.Items.AddRange(Util.getAllCountries());
            CountryForeign.Items.AddRange(Util.getAllCountries());
            AddressType.Items.AddRange(Util.getAllAddressTypes());
            TaxRegistrationVatTaxType.Items.AddRange(Util.getAllVatTaxTypes());
            cmbIsPartOfGroup.Items.AddRange(Util.getAllPartsOfGroup());
            AccountType.Items.AddRange(Util.getAllAccountType());

            // Only SalesCustomerInfo and PurchasesSupplierInfo are read by
            // zCheckContragentsFromTabs. The two opposite-side fields are hidden here.
            SalesSupplierInfo.Visible = false;
            PurchasesCustomerInfo.Visible = false;
        }

        /// <summary>
        /// Restores the saved header of the current firm into the form. It parses the stored XML,
        /// turns its AuditFileHeader element into a schema object and fills each group of controls
        /// only for the parts that exist.
        /// </summary>
        private void setFirmDataToControls()
        {
            string xmlStr = db.getFirmData(FirmID);
            // An empty or whitespace-only string means nothing is stored for this firm, so the
            // controls keep their current values.
            if (xmlStr.Trim().Equals("")) return;

            // Malformed XML makes Parse throw. Nothing here catches it, so the exception reaches
            // the caller.
            XDocument xDocument = XDocument.Parse(xmlStr);

            if (xDocument == null) return;

            // A plain string name carries no XML namespace. The root must therefore be an
            // unqualified element named AuditFileHeader, or this returns null and the method
            // stops.
            XElement auditFileHeader = xDocument.Element(nameof(AuditFileHeader));

            if (auditFileHeader == null) return;

            AuditFileHeader header = new XmlToAF().loadXmlHeaderElements(auditFileHeader);

            if (header == null) return;

            // The enum value's text is looked up in the tax accounting list to get the display
            // entry that the combo holds.
            Util.setComboValue(cmbTaxAccountingBasis,
                Util.getFullName(header.TaxAccountingBasis.ToString(), Util.getAllTaxAccounts()));

            // Each part is applied only when present. A missing address, contact or ownership
            // leaves the matching controls untouched instead of clearing them.
            if (header.Company != null)
            {
                if (header.Company.Address != null)
                {
                    populateControlsHeaderCompanyAddress(header.Company.Address);
                }

                if (header.Company.Contact != null)
                {
                    populateControlsHeaderCompanyContact(header.Company.Contact);
                }

                // Empty arrays are skipped as well as null ones, so the populate methods always
                // receive at least one element.
                if (header.Company.TaxRegistration != null && header.Company.TaxRegistration.Length > 0)
                    populateControlsHeaderCompanyTaxRegistration(header.Company.TaxRegistration);

                if (header.Company.BankAccount != null)
                    if (header.Company.BankAccount.Length > 0)
                        populateControlsHeaderCompanyBankAccount(header.Company.BankAccount);
            }

            if (header.Ownership != null)
            {
                populateControlsHeaderOwnership(header.Ownership);
            }
        }

        /// <summary>
        /// Saves the firm-level header parts of the loaded audit file so that setFirmDataToControls
        /// can restore them later. When _auditFile is null, nothing is written and the stored data
        /// stays as it was.
        /// </summary>
        private void setFirmDataToDB()
        {
            // A fresh header is used so that only these three parts reach db. Every other header
            // field keeps its default value.
            AuditFileHeader auditFileHeader = new BG.SAFT.Schema.XSD.AuditFileHeader();
            if (_auditFile != null)
            {
                auditFileHeader.TaxAccountingBasis = _auditFile.Header.TaxAccountingBasis;

                auditFileHeader.Company = _auditFile.Header.Company;

                auditFileHeader.Ownership = _auditFile.Header.Ownership;
                db.setFirmData(FirmID, auditFileHeader);
            }
        }

        /// <summary>
        /// RowPostPaint handler that writes a 1-based row number into the row header of whichever
        /// grid raised the event.
        /// </summary>
        private void setGridRowsNumbers(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var grid = sender as DataGridView;
            // RowIndex starts at zero, so row 0 shows "1".
            var rowIdx = (e.RowIndex + 1).ToString();
            var centerFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            var textSize = TextRenderer.MeasureText(rowIdx, this.Font);
            // The header only ever widens. For example, if the text is 14 px wide the header needs
            // 54 px, so a 41 px header becomes 54. Later, narrower numbers leave it at that width.
            if (grid.RowHeadersWidth < textSize.Width + 40)
            {
                grid.RowHeadersWidth = textSize.Width + 40;
            }

            // The rectangle starts at the row's left edge and spans the header width. This centres
            // the number within the header cell, not within the whole row.
            var headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowIdx, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
        }

        /// <summary>
        /// Sets the twelve form splitters from a stored setting of semicolon-separated distances.
        /// Entry i goes to the splitter handled by case i.
        /// </summary>
        private void setSplittersDistances()
        {
            // Fallback distance for each index, in the same order as the switch cases.
            int[] distances = new int[] { 231, 311, 416, 240, 106, 271, 207, 435, 207, 435, 207, 435 };
            int distance = -1;
            try
            {
                // The current value of distance, -1, is passed as the first argument together with
                // FirmID.
                string strDistances = db.getOneSetting(distance, FirmID);
                string[] strDists = strDistances.Split(';');
                for (int i = 0; i < strDists.Length; i++)
                {
                    // An entry that does not parse falls back to the default for the same index.
                    // For example, "231;abc;416" gives 311 to the second splitter. A setting with
                    // fewer than twelve entries leaves the remaining splitters as they are.
                    if (!Int32.TryParse(strDists[i], out distance))
                        distance = distances[i];
                    // A parseable entry past the twelfth matches no case and is ignored. An
                    // unparseable one indexes past the defaults array, throws, and lands in the
                    // catch block.
                    switch (i)
                    {
                        case 0:
                            splitTrans.SplitterDistance = distance;
                            break;
                        case 1:
                            splitTransTop.SplitterDistance = distance;
                            break;
                        case 2:
                            splitTransBottom.SplitterDistance = distance;
                            break;
                        case 3:
                            splitTransBottomTaxesAmounts.SplitterDistance = distance;
                            break;
                        case 4:
                            splitTransBottomTaxesAmountsAmounts.SplitterDistance = distance;
                            break;
                        case 5:
                            splitPayments.SplitterDistance = distance;
                            break;
                        case 6:
                            splitPurchases.SplitterDistance = distance;
                            break;
                        case 7:
                            splitPurchasesBottom.SplitterDistance = distance;
                            break;
                        case 8:
                            splitSales.SplitterDistance = distance;
                            break;
                        case 9:
                            splitSalesBottom.SplitterDistance = distance;
                            break;
                        case 10:
                            splitMovementOfGoods.SplitterDistance = distance;
                            break;
                        case 11:
                            splitMovementOfGoodsBottom.SplitterDistance = distance;
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception in the block above ends up here, for example a null setting or a
                // distance that a splitter rejects. All twelve defaults are then applied again,
                // including to splitters already set from the setting.
                for (int i = 0; i < distances.Length; i++)
                {
                    distance = distances[i];
                    switch (i)
                    {
                        case 0:
                            splitTrans.SplitterDistance = distance;
                            break;
                        case 1:
                            splitTransTop.SplitterDistance = distance;
                            break;
                        case 2:
                            splitTransBottom.SplitterDistance = distance;
                            break;
                        case 3:
                            splitTransBottomTaxesAmounts.SplitterDistance = distance;
                            break;
                        case 4:
                            splitTransBottomTaxesAmountsAmounts.SplitterDistance = distance;
                            break;
                        case 5:
                            splitPayments.SplitterDistance = distance;
                            break;
                        case 6:
                            splitPurchases.SplitterDistance = distance;
                            break;
                        case 7:
                            splitPurchasesBottom.SplitterDistance = distance;
                            break;
                        case 8:
                            splitSales.SplitterDistance = distance;
                            break;
                        case 9:
                            splitSalesBottom.SplitterDistance = distance;
                            break;
                        case 10:
                            splitMovementOfGoods.SplitterDistance = distance;
                            break;
                        case 11:
                            splitMovementOfGoodsBottom.SplitterDistance = distance;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Receives the result of the update check. It asks the user, downloads the update and
        /// exits, reports that the program is current, or shows the error.
        /// </summary>
        private void zAutoUpdaterOnCheckForUpdateEvent(AutoUpdaterDotNET.UpdateInfoEventArgs args)
        {
            if (args.Error == null)
            {
                if (args.IsUpdateAvailable)
                {
                    var nl = Environment.NewLine;
                    DialogResult dialogResult;
                    // A mandatory update shows only an OK button, so the user is not offered a way
                    // to decline.
                    if (args.Mandatory.Value)
                    {
                        string del = $@"Налична е нова версия {args.CurrentVersion} на програмата.{nl}" +
                            $@"Използвате версия {args.InstalledVersion}. " +
                            $@"Необходима е актуализация.{nl}" +
                            $@"Натиснете OК, за да започнете да актуализирате приложението.";

                        dialogResult =
                        MessageBox.Show(del, @"Налична актуализация",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        string del = $@"Налична е нова версия {args.CurrentVersion} на програмата.{nl}" +
                            $@"Използвате версия {args.InstalledVersion}.{nl}" +
                            $@"Желаете ли да актуализирате приложението сега?";

                        dialogResult =
                        MessageBox.Show(del, @"Налична актуализация",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    }

                    // OK comes from the mandatory path and Yes from the optional one. No skips the
                    // download.
                    if (dialogResult.Equals(DialogResult.Yes) || dialogResult.Equals(DialogResult.OK))
                    {
                        try
                        {
                            // The application exits only when DownloadUpdate returns true. A false
                            // result leaves it running.
                            if (AutoUpdaterDotNET.AutoUpdater.DownloadUpdate(args))
                            {
                                Application.Exit();
                            }
                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(exception.Message, exception.GetType().ToString(),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // The note is appended to the existing status text. DoEvents lets the label
                    // repaint while this handler is still running.
                    toolStripStatusLabel1.Text += @" - Програмата е актуална.";
                    Application.DoEvents();
                }
            }
            else
            {
                // Network failures get a fixed connectivity message. Any other error shows its own
                // message, with its type name as the caption.
                if (args.Error is System.Net.WebException)
                {
                    MessageBox.Show(@"Проблем при досттпване на сървъра за обновяване. " +
                                    @"Моля проверете своята връзка с интернет и пробвайте пак по-късно.",
                        @"Проблем при проверка за нова версия",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(args.Error.Message,
                        args.Error.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Produces two reports in one dialog. The first lists IDs used in sales, purchases,
        /// payments or journals that are absent from the Customers/Suppliers grids. The second
        /// lists IDs in those grids that no other tab uses. No dialog appears when both reports are
        /// empty.
        /// </summary>
        private void zCheckContragentsFromTabs()
        {
            string res = "";
            string nl = Environment.NewLine;

            HashSet<string> customers = new HashSet<string>();
            // Builds the sets of listed IDs. Empty cells, such as the new-row placeholder, are
            // skipped, and duplicate IDs collapse into one entry.
            for (int i = 0; i < gridCustomers.Rows.Count; i++)
            {
                object value = gridCustomers.Rows[i].Cells["CustomerID"].Value;
                if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                {
                    customers.Add(value.ToString());
                }
            }
            HashSet<string> suppliers = new HashSet<string>();
            for (int i = 0; i < gridSuppliers.Rows.Count; i++)
            {
                object value = gridSuppliers.Rows[i].Cells["SupplierID"].Value;
                if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                {
                    suppliers.Add(value.ToString());
                }
            }

            // listCustomers collects the missing IDs for one section at a time. It is replaced
            // with a new set before each later section and, despite its name, also holds supplier
            // IDs.
            HashSet<string> listCustomers = new HashSet<string>();
            HashSet<string> salesCustomers = new HashSet<string>();
            for (int i = 0; i < gridSales.Rows.Count; i++)
            {
                // The Tag must hold an InvoiceStructureCustomerInfo. An object of any other type
                // makes the cast throw.
                object value = gridSales.Rows[i].Cells["SalesCustomerInfo"].Tag;
                if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                {
                    InvoiceStructureCustomerInfo iSCI;
                    iSCI = (InvoiceStructureCustomerInfo)value;
                    string key = iSCI.CustomerID;
                    if (key != null && !string.IsNullOrWhiteSpace(key))
                    {
                        if (!customers.Contains(key))
                        {
                            listCustomers.Add(key);
                        }
                        // Every referenced ID is recorded, listed or not, so that the
                        // unused-entries report can remove it later.
                        salesCustomers.Add(key);
                    }
                }
            }
            if (listCustomers.Count > 0)
            {
                // Each section is written as its title and count, then one ID per line.
                res += $@"Продажби({listCustomers.Count}):{nl}{nl}{String.Join(nl, listCustomers.ToArray())}{nl}{nl}";
            }
            listCustomers = new HashSet<string>();
            HashSet<string> purchasesSuppliers = new HashSet<string>();
            for (int i = 0; i < gridPurchases.Rows.Count; i++)
            {
                object value = gridPurchases.Rows[i].Cells["PurchasesSupplierInfo"].Tag;
                if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                {
                    InvoiceStructureSupplierInfo iSSI;
                    iSSI = (InvoiceStructureSupplierInfo)value;
                    string key = iSSI.SupplierID;
                    if (key != null && !string.IsNullOrWhiteSpace(key))
                    {
                        if (!suppliers.Contains(key))
                        {
                            listCustomers.Add(key);
                        }
                        purchasesSuppliers.Add(key);
                    }
                }
            }
            if (listCustomers.Count > 0)
            {
                res += $@"Покупки({listCustomers.Count}):{nl}{nl}{String.Join(nl, listCustomers.ToArray())}{nl}{nl}";
            }
            listCustomers = new HashSet<string>();
            HashSet<string> paymentsContragents = new HashSet<string>();
            for (int i = 0; i < gridPayments.Rows.Count; i++)
            {
                object value = gridPayments.Rows[i].Cells["PaymentsLines"].Tag;
                if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                {
                    PaymentsPaymentPaymentLine[] arrPPPL;
                    // For an array, ToString returns the type name, so the whitespace test above
                    // only filters out null.
                    arrPPPL = (PaymentsPaymentPaymentLine[])value;
                    if (arrPPPL != null)
                    {
                        foreach (PaymentsPaymentPaymentLine PPPL in arrPPPL)
                        {
                            if (PPPL != null)
                            {
                                // A payment line may carry both a customer and a supplier. Each ID
                                // is checked against its own list, but both go into the same sets.
                                string key = PPPL.CustomerID;
                                if (!string.IsNullOrWhiteSpace(key))
                                {
                                    if (!customers.Contains(key)) listCustomers.Add(key);
                                    paymentsContragents.Add(key);
                                }
                                key = PPPL.SupplierID;
                                if (!string.IsNullOrWhiteSpace(key))
                                {
                                    if (!suppliers.Contains(key)) listCustomers.Add(key);
                                    paymentsContragents.Add(key);
                                }
                            }
                        }
                    }
                }
            }
            if (listCustomers.Count > 0)
            {
                res += $@"Плащания({listCustomers.Count}):{nl}{nl}{String.Join(nl, listCustomers.ToArray())}{nl}{nl}";
            }
            listCustomers = new HashSet<string>();
            HashSet<string> journalsContragents = new HashSet<string>();
            for (int i = 0; i < gridJournals.Rows.Count; i++)
            {
                object value = gridJournals.Rows[i].Cells["JournalsTransactionLines"].Tag;
                if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                {
                    GeneralLedgerEntriesJournalTransaction[] arrGLEJT;
                    arrGLEJT = (GeneralLedgerEntriesJournalTransaction[])value;
                    if (arrGLEJT != null)
                    {
                        foreach (GeneralLedgerEntriesJournalTransaction GLEJT in arrGLEJT)
                        {
                            if (GLEJT != null)
                            {
                                string key = GLEJT.CustomerID;
                                if (!string.IsNullOrWhiteSpace(key))
                                {
                                    if (!customers.Contains(key)) listCustomers.Add(key);
                                    journalsContragents.Add(key);
                                }
                                key = GLEJT.SupplierID;
                                if (!string.IsNullOrWhiteSpace(key))
                                {
                                    if (!suppliers.Contains(key)) listCustomers.Add(key);
                                    journalsContragents.Add(key);
                                }
                                // Transaction lines nested inside each journal transaction are
                                // checked in the same way as the transaction itself.
                                if (GLEJT.TransactionLine != null && !string.IsNullOrWhiteSpace(GLEJT.TransactionLine.ToString()))
                                {
                                    GeneralLedgerEntriesJournalTransactionTransactionLine[] arrGLEJTTL;
                                    arrGLEJTTL = GLEJT.TransactionLine;
                                    if (arrGLEJTTL != null && !string.IsNullOrWhiteSpace(arrGLEJTTL.ToString()))
                                    {
                                        foreach (GeneralLedgerEntriesJournalTransactionTransactionLine GLEJTTL in arrGLEJTTL)
                                        {
                                            if (GLEJTTL != null)
                                            {
                                                key = GLEJTTL.CustomerID;
                                                if (!string.IsNullOrWhiteSpace(key))
                                                {
                                                    if (!customers.Contains(key)) listCustomers.Add(key);
                                                    journalsContragents.Add(key);
                                                }
                                                key = GLEJTTL.SupplierID;
                                                if (!string.IsNullOrWhiteSpace(key))
                                                {
                                                    if (!suppliers.Contains(key)) listCustomers.Add(key);
                                                    journalsContragents.Add(key);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (listCustomers.Count > 0)
            {
                res += $@"Трансакции({listCustomers.Count}):{nl}{nl}{String.Join(nl, listCustomers.ToArray())}";
            }

            // The heading is added only when at least one section found missing IDs.
            if (!"".Equals(res))
            {
                res = $@"В Клиенти/Доставчици липсват елементи, които са открити в останалите таб-ове:{nl}{nl}{res}";
            }

            // This removal has to come after the missing checks, because those need the full sets.
            // Example: customers {C1, C2} with sales using only C1 leaves C2 reported as unused.
            // Payment and journal IDs are removed from both sets, so a payment SupplierID "X1"
            // also clears a customer listed as "X1".
            foreach (string value in salesCustomers)
            {
                customers.Remove(value);
            }
            foreach (string value in purchasesSuppliers)
            {
                suppliers.Remove(value);
            }
            foreach (string value in paymentsContragents)
            {
                customers.Remove(value);
                suppliers.Remove(value);
            }
            foreach (string value in journalsContragents)
            {
                customers.Remove(value);
                suppliers.Remove(value);
            }

            if (customers.Count > 0 || suppliers.Count > 0)
            {
                string res2 = "";
                if (customers.Count > 0)
                {
                    res2 += $@"Клиенти({customers.Count}):{nl}{nl}{String.Join(nl, customers.ToArray())}{nl}{nl}"; 
                }
                if (suppliers.Count > 0)
                {
                    res2 += $@"Доставчици({suppliers.Count}):{nl}{nl}{String.Join(nl, suppliers.ToArray())}";
                }
                string sepLine = "-------------------------------";

                // The unused report is appended after two separator lines, following whatever
                // missing report was built.
                res += $@"{nl}{nl}{sepLine}{nl}{sepLine}{nl}{nl}В Клиенти/Доставчици има елементи, които не се използват в останалите таб-ове:{nl}{nl}{res2}";
            }

            if (!"".Equals(res))
            {
                new ShowText("Липсващи Контрагенти", res).ShowDialog();
            }
        }

        /// <summary>
        /// Starts an update check only when AutoUpdater.NET.dll is present in the current working
        /// directory. Otherwise the method does nothing.
        /// </summary>
        private void zCheckForUpdate()
        {
            if (File.Exists(Directory.GetCurrentDirectory() + @"\AutoUpdater.NET.dll"))
            {
                AutoUpdaterDotNET.AutoUpdater.ShowSkipButton = false;
                AutoUpdaterDotNET.AutoUpdater.ShowRemindLaterButton = false;
                // With this event subscribed, the handler above takes the place of the library's
                // own dialog. It is subscribed once, however often the check runs.
                AutoUpdaterDotNET.AutoUpdater.CheckForUpdateEvent -= zAutoUpdaterOnCheckForUpdateEvent;
                AutoUpdaterDotNET.AutoUpdater.CheckForUpdateEvent += zAutoUpdaterOnCheckForUpdateEvent;
                // The feed address comes from the UpdateFeedUrl app setting. When that setting is
                // absent, the built-in default is used.
                AutoUpdaterDotNET.AutoUpdater.Start(System.Configuration.ConfigurationManager.AppSettings["UpdateFeedUrl"] ?? "https://updates.example/downloads/saft/AutoUpdater.xml");
            }
        }
    }
}
