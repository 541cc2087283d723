/*
 * Tests the main window end to end on two small audit files, one monthly and one on-demand. Firm
 * builds a window as a licensed firm choice leaves it: it creates the window's controls by reading
 * their handles and gives the window a database. Loaded then parses a file with XmlToAF, stores it
 * in the private _auditFile field and calls populateControls. Most tests then call populateAF and
 * compare each part of the rebuilt file after the header with the source, with products compared
 * apart. Dialogs closes every modal window a test opens and records its title, and the start test
 * runs the whole program in its own application domain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using BG.SAFT.Schema.XSD;
using Xunit;
using static ZalteNor.Tests.Priv;

namespace ZalteNor.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// The audit file namespace, used both by the test files and by the schema they are
        /// validated against.
        /// </summary>
        const string Ns = "mf:nra:dgti:dxxxx:declaration:v1";

        /// <summary>
        /// {0} takes the selection criteria, either month numbers or start and end dates, and {1}
        /// takes the header comment, M or D, which sets the file type.
        /// </summary>
        const string Header = @"<Header><AuditFileVersion>1.0.1</AuditFileVersion><AuditFileCountry>BG</AuditFileCountry><AuditFileDateCreated>2024-02-05</AuditFileDateCreated>
<SoftwareCompanyName>T</SoftwareCompanyName><SoftwareID>T</SoftwareID><SoftwareVersion>1</SoftwareVersion>
<Company><RegistrationNumber>123456789</RegistrationNumber><Name>Firm</Name><Address><StreetName>Main</StreetName><City>Sofia</City><Country>BG</Country></Address>
<Contact><ContactPerson><FirstName>Ivan</FirstName><LastName>Petrov</LastName><OtherTitles>Manager</OtherTitles></ContactPerson><Telephone>0888</Telephone><Email>a@b.bg</Email></Contact>
<BankAccount><IBANNumber>BG80BNBG96611020345678</IBANNumber><SortCode><RegistrationNumber>831919536</RegistrationNumber><Name>Bank</Name></SortCode></BankAccount></Company>
<Ownership><IsPartOfGroup>1</IsPartOfGroup></Ownership><DefaultCurrencyCode>EUR</DefaultCurrencyCode>
<SelectionCriteria>{0}</SelectionCriteria><HeaderComment>{1}</HeaderComment><TaxAccountingBasis>A</TaxAccountingBasis><TaxEntity>Company</TaxEntity></Header>";

        const string Amount = "<Amount>100.00</Amount><CurrencyCode>BGN</CurrencyCode><CurrencyAmount>100.00</CurrencyAmount>";
        /// <summary>
        /// One 20 percent VAT entry on a base of 100.00, using the same Amount as everything else.
        /// </summary>
        const string Tax = "<TaxInformation><TaxType>100010</TaxType><TaxCode>110010</TaxCode><TaxPercentage>20</TaxPercentage><TaxBase>100.00</TaxBase><TaxAmount>" + Amount + "</TaxAmount></TaxInformation>";
        /// <summary>
        /// {0} is the debit or credit indicator: C for the sales line and D for the purchase line
        /// below.
        /// </summary>
        const string Line = "<InvoiceLine><LineNumber>1</LineNumber><AccountID>411</AccountID><Analysis><AnalysisType>A1</AnalysisType><AnalysisID>X</AnalysisID></Analysis><ProductCode>P1</ProductCode><ProductDescription>Item</ProductDescription>"
            + "<Quantity>1</Quantity><InvoiceUOM>PCE</InvoiceUOM><UnitPrice>100</UnitPrice><TaxPointDate>2024-01-10</TaxPointDate><Description>Item</Description><InvoiceLineAmount>" + Amount + "</InvoiceLineAmount><DebitCreditIndicator>{0}</DebitCreditIndicator>" + Tax + "</InvoiceLine>";
        /// <summary>
        /// {1} names the party, Customer or Supplier, so one template gives either CustomerInfo
        /// with CustomerID or SupplierInfo with SupplierID; {0} is the invoice number and {2} the
        /// line.
        /// </summary>
        const string Invoice = "<Invoice><InvoiceNo>{0}</InvoiceNo><{1}Info><{1}ID>C1</{1}ID><Name>Client</Name><BillingAddress><City>Sofia</City><Country>BG</Country></BillingAddress></{1}Info><AccountID>411</AccountID>"
            + "<InvoiceDate>2024-01-10</InvoiceDate><InvoiceType>01</InvoiceType><SelfBillingIndicator>N</SelfBillingIndicator><TransactionID>T1</TransactionID>{2}</Invoice>";

        /// <summary>
        /// January 2024 with one item of each kind: an account, a customer, a tax, a unit, two
        /// products (P1 with a tax and P2 without), one journal with one two-line transaction, one
        /// sales invoice, one payment and one purchase invoice.
        /// </summary>
        static readonly string Monthly = $@"<AuditFile xmlns='{Ns}'>" + string.Format(Header, "<PeriodStart>1</PeriodStart><PeriodStartYear>2024</PeriodStartYear><PeriodEnd>1</PeriodEnd><PeriodEndYear>2024</PeriodEndYear>", "M")
            + @"<MasterFilesMonthly><GeneralLedgerAccounts><Account><AccountID>411</AccountID><AccountDescription>Clients</AccountDescription><TaxpayerAccountID>411</TaxpayerAccountID><AccountType>Active</AccountType><OpeningDebitBalance>0</OpeningDebitBalance><ClosingDebitBalance>100.00</ClosingDebitBalance></Account></GeneralLedgerAccounts>
<Customers><Customer><CompanyStructure><RegistrationNumber>C1</RegistrationNumber><Name>Client</Name><Address><City>Sofia</City><Country>BG</Country></Address><RelatedParty>N</RelatedParty></CompanyStructure><CustomerID>C1</CustomerID><AccountID>411</AccountID><OpeningDebitBalance>0</OpeningDebitBalance><ClosingDebitBalance>100.00</ClosingDebitBalance></Customer></Customers>
<TaxTable><TaxTableEntry><TaxType>100010</TaxType><Description>VAT</Description><TaxCodeDetails><TaxCode>110010</TaxCode><Description>VAT 20</Description><TaxPercentage>20</TaxPercentage><Country>BG</Country></TaxCodeDetails></TaxTableEntry></TaxTable>
<UOMTable><UOMTableEntry><UnitOfMeasure>PCE</UnitOfMeasure><Description>Piece</Description></UOMTableEntry></UOMTable>
<Products><Product><ProductCode>P1</ProductCode><GoodsServicesID>01</GoodsServicesID><Description>Item</Description><ProductCommodityCode>0</ProductCommodityCode><UOMBase>PCE</UOMBase><UOMStandard>PCE</UOMStandard><UOMToUOMBaseConversionFactor>1</UOMToUOMBaseConversionFactor><Tax><TaxType>100010</TaxType><TaxCode>110010</TaxCode></Tax></Product><Product><ProductCode>P2</ProductCode><GoodsServicesID>01</GoodsServicesID><Description>Item</Description><ProductCommodityCode>0</ProductCommodityCode><UOMBase>PCE</UOMBase><UOMStandard>PCE</UOMStandard><UOMToUOMBaseConversionFactor>1</UOMToUOMBaseConversionFactor></Product></Products></MasterFilesMonthly>
<GeneralLedgerEntries><NumberOfEntries>1</NumberOfEntries><TotalDebit>100.00</TotalDebit><TotalCredit>100.00</TotalCredit><Journal><JournalID>J1</JournalID><Description>Sales</Description><Type>S</Type>
<Transaction><TransactionID>T1</TransactionID><Period>1</Period><PeriodYear>2024</PeriodYear><TransactionDate>2024-01-10</TransactionDate><TransactionType>N</TransactionType><Description>Sale</Description><SystemEntryDate>2024-01-10</SystemEntryDate><GLPostingDate>2024-01-10</GLPostingDate><CustomerID>C1</CustomerID><SupplierID>C1</SupplierID>
<TransactionLine><RecordID>1</RecordID><AccountID>411</AccountID><ValueDate>2024-01-10</ValueDate><SourceDocumentID>1</SourceDocumentID><CustomerID>C1</CustomerID><SupplierID>C1</SupplierID><Description>Sale</Description><DebitAmount>" + Amount + @"</DebitAmount></TransactionLine>
<TransactionLine><RecordID>2</RecordID><AccountID>703</AccountID><ValueDate>2024-01-10</ValueDate><SourceDocumentID>1</SourceDocumentID><CustomerID>C1</CustomerID><SupplierID>C1</SupplierID><Description>Sale</Description><CreditAmount>" + Amount + @"</CreditAmount></TransactionLine></Transaction></Journal></GeneralLedgerEntries>
<SourceDocumentsMonthly><SalesInvoices><NumberOfEntries>1</NumberOfEntries><TotalDebit>0</TotalDebit><TotalCredit>100.00</TotalCredit>" + string.Format(Invoice, "1", "Customer", string.Format(Line, "C")) + @"</SalesInvoices>
<Payments><NumberOfEntries>1</NumberOfEntries><TotalDebit>100.00</TotalDebit><TotalCredit>0</TotalCredit><Payment><PaymentRefNo>PM1</PaymentRefNo><TransactionID>T2</TransactionID><TransactionDate>2024-01-12</TransactionDate><PaymentMethod>03</PaymentMethod><Description>Pay</Description>
<PaymentLine><LineNumber>1</LineNumber><SourceDocumentID>1</SourceDocumentID><AccountID>411</AccountID><CustomerID>C1</CustomerID><SupplierID /><TaxPointDate>2024-01-12</TaxPointDate><Description>Pay</Description><DebitCreditIndicator>D</DebitCreditIndicator><PaymentLineAmount>" + Amount + @"</PaymentLineAmount></PaymentLine></Payment></Payments>
<PurchaseInvoices><NumberOfEntries>1</NumberOfEntries><TotalDebit>100.00</TotalDebit><TotalCredit>0</TotalCredit>" + string.Format(Invoice, "2", "Supplier", string.Format(Line, "D")) + "</PurchaseInvoices></SourceDocumentsMonthly></AuditFile>";

        /// <summary>
        /// The same month given as dates, with one unit, one movement type, one product, one stock
        /// entry and one movement of goods with one line.
        /// </summary>
        static readonly string OnDemand = $@"<AuditFile xmlns='{Ns}'>" + string.Format(Header, "<SelectionStartDate>2024-01-01</SelectionStartDate><SelectionEndDate>2024-01-31</SelectionEndDate>", "D")
            + @"<MasterFilesOnDemand><UOMTable><UOMTableEntry><UnitOfMeasure>PCE</UnitOfMeasure><Description>Piece</Description></UOMTableEntry></UOMTable><MovementTypeTable><MovementTypeTableEntry><MovementType>10</MovementType><Description>In</Description></MovementTypeTableEntry></MovementTypeTable>
<Products><Product><ProductCode>P1</ProductCode><GoodsServicesID>01</GoodsServicesID><Description>Item</Description><ProductCommodityCode>0</ProductCommodityCode><UOMBase>PCE</UOMBase><UOMStandard>PCE</UOMStandard><UOMToUOMBaseConversionFactor>1</UOMToUOMBaseConversionFactor></Product></Products>
<PhysicalStock><PhysicalStockEntry><WarehouseID>W1</WarehouseID><ProductCode>P1</ProductCode><ProductType>10</ProductType><UOMPhysicalStock>PCE</UOMPhysicalStock><UOMToUOMBaseConversionFactor>1</UOMToUOMBaseConversionFactor><UnitPriceBegin>5</UnitPriceBegin><UnitPriceEnd>5</UnitPriceEnd><OpeningStockQuantity>2</OpeningStockQuantity><OpeningStockValue>10</OpeningStockValue><ClosingStockQuantity>3</ClosingStockQuantity><ClosingStockValue>15</ClosingStockValue></PhysicalStockEntry></PhysicalStock></MasterFilesOnDemand>
<SourceDocumentsOnDemand><MovementOfGoods><NumberOfMovementLines>1</NumberOfMovementLines><TotalQuantityReceived>1</TotalQuantityReceived><TotalQuantityIssued>0</TotalQuantityIssued><StockMovement><MovementReference>M1</MovementReference><MovementDate>2024-01-15</MovementDate><MovementType>10</MovementType>
<DocumentReference><DocumentType>01</DocumentType><DocumentNumber>1</DocumentNumber></DocumentReference><StockMovementLine><LineNumber>1</LineNumber><AccountID>304</AccountID><ProductCode>P1</ProductCode><Quantity>1</Quantity><UnitOfMeasure>PCE</UnitOfMeasure><UOMToUOMPhysicalStockConversionFactor>1</UOMToUOMPhysicalStockConversionFactor><BookValue>5</BookValue></StockMovementLine></StockMovement></MovementOfGoods></SourceDocumentsOnDemand></AuditFile>";


        /// <summary>Runs a, closing every dialog that opens meanwhile; returns their titles.</summary>
        static List<string> Dialogs(Action a)
        {
            var seen = new List<string>();
            // The timer ticks only while a message loop runs, that is while Application.Run or a
            // modal window inside a is active; each tick closes every modal window open at that
            // moment.
            using (var t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) => { foreach (Form d in Application.OpenForms.Cast<Form>().Where(d => d.Modal).ToList()) { seen.Add(d.Text); d.Close(); } };
                t.Start();
                a();
            }
            // An empty list means a did its work without any dialog.
            return seen;
        }

        /// <summary>Creates the window's controls as showing them (and visiting each tab but the one named skip) would.</summary>
        static void Handles(Control c, string skip = null) { if (c.Name == skip) return; var h = c.Handle; foreach (Control k in c.Controls) Handles(k, skip); }

        /// <summary>The window after a licensed firm choice (what FirmSelection sets), with its data base; its tabs all
        /// visited, or all but Продукти.</summary>
        static MainForm Firm(string type, string period, bool products = true)
        {
            // OldPeriodID -1 and the firm fields are what a firm choice sets; no stored period is
            // opened.
            var f = new MainForm { FirmID = 1, FirmName = "Firm", FirmRegNumber = "123456789", FileType = type, Period = period, OldPeriodID = -1 };
            // Handles are created before db is set; skipping tabProducts leaves that tab's
            // controls uncreated, for the test that loads a file before the tab is first shown.
            Handles(f, products ? null : "tabProducts");
            // db is private, so the window's database is set by reflection.
            typeof(MainForm).GetField("db", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, new DatabaseHandler());
            // setFormHeader runs after the database is set; a second window built this way shows
            // data saved by the first, as the save test checks.
            f.setFormHeader();
            return f;
        }

        /// <summary>Loads a file into the window as Load XML does after its licence check.</summary>
        static MainForm Loaded(string xml, string type, string period, bool products = true)
        {
            var f = Firm(type, period, products);
            // With the box unchecked the optional tabs are in the tab control, so their grids are
            // filled and compared too.
            Get<CheckBox>(f, "chkHideOptional").Checked = false;
            // loadXml turns the parsed document into the AuditFile the window works on.
            var af = new XmlToAF("test").loadXml(XDocument.Parse(xml));
            typeof(MainForm).GetField("_auditFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, af);
            // populateControls is private and fills every grid from af.
            Call(f, "populateControls", af);
            return f;
        }

        /// <summary>
        /// Throws if the grid has no rows.
        /// </summary>
        static DataGridViewRow Row(MainForm f, string grid) => Get<DataGridView>(f, grid).Rows[0];

        /// <summary>The file's parts after the header. Products are compared apart: the products grid is bound to a
        /// table, whose empty cells the exporter writes as empty elements.</summary>
        static IEnumerable<string> Items(string xml)
        {
            // Products are removed at any depth, including inside the master files part.
            var root = XDocument.Parse(xml).Root;
            root.Descendants(XName.Get("Products", Ns)).Remove();
            // Skip(1) drops the header; each remaining element is compared by its full text, so
            // the order and every value must match.
            return root.Elements().Skip(1).Select(e => e.ToString()).ToList();
        }

        [Fact]
        public void WindowStartsWithoutErrorMessage()
        {
            // The start runs in its own domain, whose config points the update feed at a local file.
            string dir = Path.GetDirectoryName(typeof(MainFormTests).Assembly.Location), feed = Path.Combine(Path.GetTempPath(), "zn-feed.xml"), cfg = feed + ".config";
            File.WriteAllText(feed, "<item><version>0.0.0.0</version><url>file:///dev/null</url><mandatory>false</mandatory></item>");
            // The config's UpdateFeedUrl setting sends the program's update check to the file
            // feed.
            File.WriteAllText(cfg, $"<configuration><appSettings><add key='UpdateFeedUrl' value='file://{feed}' /></appSettings></configuration>");
            // A new domain is needed to give the program this config file; ApplicationBase lets it
            // load the test's assemblies.
            var domain = AppDomain.CreateDomain("start", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = cfg });
            try
            {
                // DoCallBack runs Start in the new domain; results come back only as strings
                // through SetData and GetData.
                domain.DoCallBack(Start);
                // An empty string means no dialog title was recorded, so no dialog opened during
                // the start.
                Assert.Equal("", domain.GetData("dialogs"));
                // The update check ran at the start and once from the menu, and found no update each time.
                Assert.Equal(2, ((string)domain.GetData("status")).Split(new[] { "актуална" }, StringSplitOptions.None).Length - 1);
            }
            finally { AppDomain.Unload(domain); }
        }

        static void Start()
        {
            string old = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(MainFormTests).Assembly.Location)); // the start check looks for the DLLs here
            try
            {
                MainForm f = null;
                // Shown runs the menu's update check and then queues Close with BeginInvoke, so
                // the window closes after the handler returns and Application.Run ends; together
                // with the check at start this gives the two checks counted by the test.
                var seen = Dialogs(() => { f = new MainForm(); f.Shown += (s, e) => { Call(f, "tsmiCheckForUpdateClick", null, EventArgs.Empty); f.BeginInvoke((Action)f.Close); }; Application.Run(f); });
                // Titles are joined with |, so no dialogs give an empty string.
                AppDomain.CurrentDomain.SetData("dialogs", string.Join("|", seen));
                // The status label is read after the window has closed, holding the text both
                // checks left.
                AppDomain.CurrentDomain.SetData("status", Get<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
            }
            finally { Directory.SetCurrentDirectory(old); }
        }

        [Fact]
        public void MonthlyFileFillsTheGridsAndPopulateAFBuildsItBack()
        {
            using (new TempWorkDir())
            {
                // P1 with two taxes, loaded before the Продукти tab is first shown.
                string xml = Monthly.Replace("<Tax><TaxType>100010</TaxType><TaxCode>110010</TaxCode></Tax>", "<Tax><TaxType>100</TaxType><TaxCode>100211</TaxCode></Tax><Tax><TaxType>300</TaxType><TaxCode>300100</TaxCode></Tax>");
                // With products false the Продукти tab's controls are created only after the file
                // is loaded.
                var f = Loaded(xml, "m", "01.01.2024 - 31.01.2024", false);
                // Creating them now shows that the grid still gets the products loaded before the
                // tab was first shown.
                Handles(Get<TabPage>(f, "tabProducts"));
                Assert.Equal("1", Row(f, "gridSales").Cells["SalesInvoiceNo"].Value);
                Assert.Equal("A1", Row(f, "gridSalesInvLine").Cells["SalesInvLineAnalysis"].Value);
                Assert.Equal("2", Row(f, "gridPurchases").Cells["PurchasesInvoiceNo"].Value);
                Assert.Equal("PM1", Row(f, "gridPayments").Cells["PaymentsRefNo"].Value);
                Assert.Equal("J1", Row(f, "gridJournals").Cells["JournalsJournalID"].Value);
                Assert.Equal("P1", Row(f, "gridProducts").Cells["ProductCode"].Value);
                // The cell's Tag holds the whole SortCodeStructure while its Value shows the
                // bank's name.
                Assert.IsType<SortCodeStructure>(Row(f, "gridBankAccount").Cells["BankAccountSortCode"].Tag);
                Assert.Equal("Bank", Row(f, "gridBankAccount").Cells["BankAccountSortCode"].Value);
                var af = (AuditFile)Call(f, "populateAF");
                // Every part after the header comes back exactly as it was loaded.
                Assert.Equal(Items(xml), Items(af.ToString()));
                var products = af.Items.OfType<MasterFilesMonthly>().Single().Products;
                Assert.Equal(new[] { "P1", "P2" }, products.Select(p => p.ProductCode));
                // Both taxes survive the tab's late creation, in their order.
                Assert.Equal(new[] { "100/100211", "300/300100" }, products[0].Tax.Select(t => t.TaxType + "/" + t.TaxCode));
                // A product without a tax gets a null Tax array, not an empty one.
                Assert.Null(products[1].Tax);
            }
        }

        [Fact]
        public void OptionalDatesAndAddressesLeftOutOfAFileStayOut()
        {
            using (new TempWorkDir())
            {
                // A payment line without a tax point date, and invoices shipped to a dated point without an address.
                string xml = Monthly.Replace("<TaxPointDate>2024-01-12</TaxPointDate>", "")
                    .Replace("<InvoiceType>01</InvoiceType>", "<InvoiceType>01</InvoiceType><ShipTo><DeliveryDate>2026-11-06</DeliveryDate></ShipTo>");
                // A payment line without a tax point date, and a ShipTo with only a delivery date.
                var f = Loaded(xml, "m", "01.01.2024 - 31.01.2024");
                // Selecting the payment fills the payment lines grid with that payment's lines.
                Get<DataGridView>(f, "gridPayments").CurrentCell = Row(f, "gridPayments").Cells["PaymentsRefNo"];
                // The missing date stays null rather than turning into a default date.
                Assert.Null(Row(f, "gridPaymentsLines").Cells["PaymentsLineTaxPointDate"].Value);
                // The rebuilt file adds neither the missing date nor an address to ShipTo.
                Assert.Equal(Items(xml), Items(((AuditFile)Call(f, "populateAF")).ToString()));
            }
        }

        [Fact]
        public void OnDemandFileFillsTheGridsAndPopulateAFBuildsItBack()
        {
            using (new TempWorkDir())
            {
                var f = Loaded(OnDemand, "d", "01.01.2024 - 31.01.2024");
                // Each on-demand grid holds its first row from the file.
                Assert.Equal("10", Row(f, "gridMovementTypeTable").Cells["MovementTypeTableCode"].Value);
                Assert.Equal("W1", Row(f, "gridPhysicalStock").Cells["PhysicalStockWarehouseID"].Value);
                Assert.Equal("M1", Row(f, "gridMovementOfGoods").Cells["StockMovementReference"].Value);
                Assert.Equal("P1", Row(f, "gridMovementOfGoodsLine").Cells["StockMovementLineProductCode"].Value);
                Assert.Equal("PCE", Row(f, "gridUOM").Cells["UomUnitOfMeasure"].Value);
                var af = (AuditFile)Call(f, "populateAF");
                Assert.Equal(Items(OnDemand), Items(af.ToString()));
                Assert.Equal("P1", af.Items.OfType<MasterFilesOnDemand>().Single().Products.Single().ProductCode);
                Assert.Equal("01.01.2024 - 31.01.2024", Util.formPeriodFromAF(af)); // the period, whatever the culture
                // A second load, as Load XML does it, shows the file once.
                Call(f, "initFields");
                Call(f, "populateControls", Get<AuditFile>(f, "_auditFile"));
                Assert.Equal(Items(OnDemand), Items(((AuditFile)Call(f, "populateAF")).ToString()));
            }
        }

        [Fact]
        public void SaveToXmlWritesAFileThatPassesTypeCheckerAndTheSchema()
        {
            using (var dir = new TempWorkDir())
            {
                var af = (AuditFile)Call(Loaded(Monthly, "m", "01.01.2024 - 31.01.2024"), "populateAF");
                // checkAF returns its messages; joined, an empty string means there were none.
                Assert.Equal("", string.Join("\n", TypeChecker.checkAF(af)));
                string file = Path.Combine(dir.Path, "out.xml");
                // Save returns true when the file has been written.
                Assert.True(af.Save(file));
                var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
                // The schema ships as an embedded resource of the program's assembly.
                using (var xsd = typeof(MainForm).Assembly.GetManifestResourceStream("ZalteNor.model.NRA.saftShemaXSD.xsd"))
                    settings.Schemas.Add(Ns, XmlReader.Create(xsd));
                // Throwing from the handler fails the test on the first schema message, whether a
                // warning or an error.
                settings.ValidationEventHandler += (s, e) => throw e.Exception;
                // Reading to the end is what validates the whole file.
                using (var r = XmlReader.Create(file, settings)) while (r.Read()) { }
            }
        }

        [Fact]
        public void SaveToDBStoresTheCurrentDataAndTheFirmChoiceReadsItBack()
        {
            using (new TempWorkDir())
            {
                var f = Loaded(Monthly, "m", "01.01.2024 - 31.01.2024");
                // The menu handler stores the loaded file as the firm's current data.
                Call(f, "tsmiSaveToDBClick", null, EventArgs.Empty);
                // A fresh window with a fresh handler over the same database, as a new firm choice
                // would make it.
                var again = Firm("m", "01.01.2024 - 31.01.2024");
                Assert.Equal("1", Row(again, "gridSales").Cells["SalesInvoiceNo"].Value);
                Assert.Equal("J1", Row(again, "gridJournals").Cells["JournalsJournalID"].Value);
            }
        }

        [Fact]
        public void HideBoxesRemoveAndRestoreTheirTabPages()
        {
            // No firm or database is needed: the hide boxes work on a bare window.
            var f = new MainForm();
            var boxes = new[] { "chkHideOptional", "chkHideOnDemand", "chkHideAnnual" }.Select(n => Get<CheckBox>(f, n)).ToList();
            var pages = new[] { "tabCompanyTaxReg", "tabOwners", "tabAnalysis", "tabTaxonomies", "tabCorespondingAccountsReport", "tabPhysicalStock", "tabMovementStock", "tabMovementOfGoods", "tabAssets", "tabAssetTransactions" }
                .Select(n => Get<TabPage>(f, n)).ToList();
            // A new window starts with all three boxes checked, so these pages are out of their
            // tab controls.
            Assert.All(pages, p => Assert.Null(p.Parent));
            boxes.ForEach(b => b.Checked = false);
            Assert.All(pages, p => Assert.NotNull(p.Parent));
            // Pages come back at their own places, here as the fifth and the third tab of their
            // tab controls.
            Assert.Equal(4, ((TabControl)pages[4].Parent).TabPages.IndexOf(pages[4]));
            Assert.Equal(2, ((TabControl)pages[0].Parent).TabPages.IndexOf(pages[0]));
            boxes.ForEach(b => b.Checked = true);
            // Checking the boxes again removes every page once more.
            Assert.All(pages, p => Assert.Null(p.Parent));
        }

        [Fact]
        public void ContextMenuInsertsAMovementALineAndATax()
        {
            using (new TempWorkDir())
            {
                // An on-demand window with no file loaded, so every grid starts empty.
                var f = Firm("d", "01.01.2024 - 31.01.2024");
                // The insert dialog gets one typed row (column, value, ...) and OK, as a user would give it.
                void Insert(string grid, params string[] cells)
                {
                    using (var t = new Timer { Interval = 100 })
                    {
                        t.Tick += (s, e) =>
                        {
                            // Only modal GridInsertForm windows are filled; each gets the typed
                            // values and then OK.
                            foreach (var d in Application.OpenForms.OfType<auxl.GridInsertForm>().Where(d => d.Modal).ToList())
                            {
                                var dg = Get<DataGridView>(d, "grid");
                                // A fresh grid may hold only the new-row placeholder, so a real
                                // row is added; otherwise the first row is filled.
                                var row = dg.Rows[dg.Rows[0].IsNewRow ? dg.Rows.Add() : 0];
                                // cells alternates column name and value.
                                for (int i = 0; i < cells.Length; i += 2) row.Cells[cells[i]].Value = cells[i + 1];
                                // BtnOKClick is private and takes the typed row into the window's
                                // grid.
                                d.GetType().GetMethod("BtnOKClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { null, EventArgs.Empty });
                            }
                        };
                        t.Start();
                        // The grid the menu was opened on (a right-click on it sets this in Mono's ContextMenuStrip).
                        var menu = Get<ContextMenuStrip>(f, "contextMenu");
                        typeof(ContextMenuStrip).GetField("source_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, Get<DataGridView>(f, grid));
                        // The first menu item is the insert; it opens the modal insert window the
                        // timer fills.
                        menu.Items[0].PerformClick();
                    }
                }
                Insert("gridMovementOfGoods", "StockMovementReference", "M1");
                // The movement is in the grid, but it has no lines yet.
                Assert.Equal("M1", Row(f, "gridMovementOfGoods").Cells["StockMovementReference"].Value);
                // The count saved as NumberOfMovementLines is of the movements' lines.
                Assert.Equal("Брой записи: 0", Get<Label>(f, "lblNumberOfMovementOfGoods").Text);
                // Adding a line to the movement raises the count to 1.
                Insert("gridMovementOfGoodsLine", "StockMovementLineProductCode", "P1");
                Assert.Equal("P1", Row(f, "gridMovementOfGoodsLine").Cells["StockMovementLineProductCode"].Value);
                Assert.Equal("Брой записи: 1", Get<Label>(f, "lblNumberOfMovementOfGoods").Text);
                // Selecting the line makes it the one the tax is inserted for.
                Get<DataGridView>(f, "gridMovementOfGoodsLine").CurrentCell = Row(f, "gridMovementOfGoodsLine").Cells[0];
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("bg-BG");     // a comma decimal separator, as users have it
                // The amount 20 is typed under a culture whose decimal separator is a comma.
                try { Insert("gridMovementOfGoodsLineTaxes", "TaxType", "100010", "TaxCode", "110010", "TaxAmount", "20"); }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
                // The line's tax information is kept in its cell's Tag as an array, here of one
                // entry.
                Assert.Equal("110010", ((TaxInformationStructure[])Row(f, "gridMovementOfGoodsLine").Cells["StockMovementLineTaxInformation"].Tag)[0].TaxCode);
            }
        }

        [Fact]
        public void CancelledLoadXmlLeavesNoLoadInProgress()
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)); // Mono's file dialogs need it
            var f = new MainForm();
            // Dialogs closes the file dialog, which counts as a cancel.
            Dialogs(() => Call(f, "tsmiLoadXMLClick", null, EventArgs.Empty));
            // loadFromXML is back to false after the cancel.
            Assert.False(Get<bool>(f, "loadFromXML"));
        }

        [Fact]
        public void SaveWithoutAChosenFirmIsRefused()
        {
            var f = new MainForm();
            // Without a chosen firm the save button is disabled.
            Assert.False(Get<Button>(f, "btnSaveToXML").Enabled);
            // Saving to the database is met by exactly one dialog, titled Внимание.
            Assert.Equal(new[] { "Внимание" }, Dialogs(() => Call(f, "tsmiSaveToDBClick", null, EventArgs.Empty)));
        }
    }
}
