/*
 * Builds SAF-T audit files of three kinds in memory, monthly, annual and on demand, and checks
 * them four ways. A monthly file saved to disk and loaded back through XmlToAF prints the same
 * XML, and its header and a company structure do the same on their own. Saved files pass the
 * schema embedded in the assembly that holds TypeChecker, while copies with one bad edit give
 * messages. TypeChecker.checkAF returns nothing for the samples and, for each broken rule, a
 * message containing an expected fragment.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using BG.SAFT.Schema.XSD;
using Xunit;

namespace ZalteNor.Tests
{
    public class SchemaTests
    {
        /// <summary>
        /// One address reused for the header company, every company structure and the invoice's
        /// billing address; AddressType is set with its Specified flag.
        /// </summary>
        static AddressStructure Addr() => new AddressStructure { StreetName = "Витоша", City = "София", Country = "BG", AddressType = AddressStructureAddressType.StreetAddress, AddressTypeSpecified = true };
        /// <summary>
        /// The same decimal as amount and as currency amount, in EUR.
        /// </summary>
        static AmountStructure Amt(decimal d) => new AmountStructure { Amount = d, CurrencyCode = "EUR", CurrencyAmount = d };

        /// <summary>
        /// The id is both registration number and part of the name; Item holds the name and
        /// ItemElementName says which name element it is, which the round-trip test switches to
        /// NameLatin.
        /// </summary>
        static CompanyStructure Company(string id) => new CompanyStructure
        {
            RegistrationNumber = id, Item = "Фирма " + id, ItemElementName = ItemChoiceType.Name, Address = new[] { Addr() },
            BankAccount = new[] { new BankAccountStructure { Items = new object[] { "BG80BNBG96611020345678" }, ItemsElementName = new[] { ItemsChoiceType.IBANNumber } } },
            RelatedParty = CompanyStructureRelatedParty.Y, RelatedPartyStartDate = new DateTime(2024, 1, 1), RelatedPartyStartDateSpecified = true
        };

        // kind "M", "A" or "D"; monthly periods are strings, the other kinds carry DateTime selection dates (as MainForm.9 builds them)
        static AuditFile Sample(string kind)
        {
            // Contact and Ownership are filled because CheckAfReportsBrokenRules breaks the
            // telephone and the group flag, and HeaderComment carries the kind.
            var header = new AuditFileHeader
            {
                AuditFileVersion = "007", AuditFileCountry = "BG", AuditFileDateCreated = new DateTime(2024, 2, 1), SoftwareCompanyName = "TALREVO Ltd.",
                SoftwareID = "ZalteNor", SoftwareVersion = "1", HeaderComment = kind, TaxAccountingBasis = AuditFileHeaderTaxAccountingBasis.A,
                Company = new CompanyHeaderStructure
                {
                    RegistrationNumber = "121212121", Name = "Фирма", Address = new[] { Addr() },
                    Contact = new[] { new ContactInformationStructure { ContactPerson = new PersonNameStructure { FirstName = "Иван", LastName = "Иванов", OtherTitles = new[] { "управител" } }, Telephone = new[] { "0888123456" }, Email = new[] { "a@b.bg" } } },
                    BankAccount = Company("1").BankAccount
                },
                Ownership = new OwnershipStructure { IsPartOfGroup = OwnershipStructureIsPartOfGroup.Item1 },
                SelectionCriteria = kind == "M"
                    ? new SelectionCriteriaStructure { Items = new object[] { "1", "2024", "1", "2024" }, ItemsElementName = new[] { ItemsChoiceType1.PeriodStart, ItemsChoiceType1.PeriodStartYear, ItemsChoiceType1.PeriodEnd, ItemsChoiceType1.PeriodEndYear } }
                    : new SelectionCriteriaStructure { Items = new object[] { new DateTime(2024, 1, 1), new DateTime(2024, 12, 31) }, ItemsElementName = new[] { ItemsChoiceType1.SelectionStartDate, ItemsChoiceType1.SelectionEndDate } }
            };
            // Annual files hold empty master files and source documents, which checkAF still
            // accepts.
            if (kind == "A") return new AuditFile { Header = header, Items = new object[] { new MasterFilesAnnual(), new SourceDocumentsAnnual() } };
            // On demand: one physical stock entry and one stock movement.
            if (kind == "D") return new AuditFile
            {
                Header = header,
                Items = new object[] {
                    new MasterFilesOnDemand { PhysicalStock = new[] { new PhysicalStockPhysicalStockEntry { WarehouseID = "1", ProductCode = "P1", UOMPhysicalStock = "KGM", UOMToUOMBaseConversionFactor = 1 } } },
                    new SourceDocumentsOnDemand { MovementOfGoods = new MovementOfGoods { NumberOfMovementLines = "1", StockMovement = new[] { new MovementOfGoodsStockMovement { MovementReference = "1", MovementDate = new DateTime(2024, 3, 1), MovementType = "10" } } } } }
            };
            // One tax line shared by the journal line and the invoice line: 20 percent of the net
            // 100 gives 20, and 100 + 20 gives the 120 used in the totals.
            var tax = new TaxInformationStructure { TaxType = "100010", TaxCode = "110010", TaxPercentage = 20, TaxPercentageSpecified = true, TaxAmount = Amt(20) };
            return new AuditFile
            {
                Header = header,
                Items = new object[] {
                    new MasterFilesMonthly {
                        // Opening credit 10 plus the journal's credit of 120 gives the closing
                        // credit 130.
                        GeneralLedgerAccounts = new[] { new GeneralLedgerAccountsAccount { AccountID = "401", AccountDescription = "Доставчици", TaxpayerAccountID = "401", AccountType = GeneralLedgerAccountsAccountAccountType.Passive, Item = 10, ItemElementName = ItemChoiceType2.OpeningCreditBalance, Item1 = 130, Item1ElementName = Item1ChoiceType.ClosingCreditBalance } },
                        Customers = new[] { new CustomersCustomer { CompanyStructure = Company("111"), CustomerID = "111", AccountID = "411", SelfBillingIndicator = CustomersCustomerSelfBillingIndicator.Y, SelfBillingIndicatorSpecified = true } },
                        Suppliers = new[] { new SuppliersSupplier { CompanyStructure = Company("222"), SupplierID = "222", AccountID = "401" } },
                        TaxTable = new[] { new TaxTableTaxTableEntry { TaxType = "100010", Description = "ДДС", TaxCodeDetails = new[] { new TaxTableTaxTableEntryTaxCodeDetails { TaxCode = "110010", Item = "20", Country = TaxTableTaxTableEntryTaxCodeDetailsCountry.BG } } } },
                        UOMTable = new[] { new UOMTableUOMTableEntry { UnitOfMeasure = "KGM", Description = "кг" } },
                        Products = new[] { new ProductsProduct { ProductCode = "P1", Description = "Стока", ProductCommodityCode = "00000000", UOMBase = "KGM", UOMStandard = "KGM", UOMToUOMBaseConversionFactor = 1.5m, Tax = new[] { new ProductsProductTax { TaxType = "100010", TaxCode = "110010" } } } } },
                    new GeneralLedgerEntries { NumberOfEntries = "1", TotalDebit = 120, TotalCredit = 120, Journal = new[] { new GeneralLedgerEntriesJournal { JournalID = "1", Type = "P", Transaction = new[] {
                        new GeneralLedgerEntriesJournalTransaction { TransactionID = "001", Period = "01", PeriodYear = "2024", TransactionDate = new DateTime(2024, 1, 5), SystemEntryDate = new DateTime(2024, 1, 5), GLPostingDate = new DateTime(2024, 1, 5), SupplierID = "222",
                            TransactionLine = new[] { new GeneralLedgerEntriesJournalTransactionTransactionLine { RecordID = "1", AccountID = "401", ValueDate = new DateTime(2024, 1, 5), Item = Amt(120), ItemElementName = ItemChoiceType5.CreditAmount, TaxInformation = new[] { tax } } } } } } } },
                    new SourceDocumentsMonthly { PurchaseInvoices = new PurchaseInvoices { NumberOfEntries = "1", TotalDebit = 120, Invoice = new[] { new InvoiceStructure {
                        // Refers to supplier 222 and product P1 from the master files; 2 at 50
                        // gives the line amount 100.
                        InvoiceNo = "0000000001", Item = new InvoiceStructureSupplierInfo { SupplierID = "222", Name = "Фирма 222", BillingAddress = Addr() }, InvoiceDate = new DateTime(2024, 1, 5), InvoiceType = "01",
                        InvoiceLine = new[] { new InvoiceStructureInvoiceLine { LineNumber = "1", ProductCode = "P1", Quantity = 2, UnitPrice = 50, TaxPointDate = new DateTime(2024, 1, 5), InvoiceLineAmount = Amt(100), DebitCreditIndicator = InvoiceStructureInvoiceLineDebitCreditIndicator.D, TaxInformation = new[] { tax },
                            Delivery = new InvoiceStructureInvoiceLineDelivery { Items = new object[] { new DateTime(2024, 1, 6), "MR1" } } } },
                        InvoiceDocumentTotals = new InvoiceStructureInvoiceDocumentTotals { NetTotal = 100, GrossTotal = 120 } } } } } }
            };
        }

        // as MainForm.Logic.cs BtnValidateXmlFileClick validates against the embedded schema
        static string Validate(string xml)
        {
            var set = new XmlSchemaSet();
            // Reads the schema from the assembly's resource and adds it under that target
            // namespace.
            using (var s = typeof(TypeChecker).Assembly.GetManifestResourceStream("ZalteNor.model.NRA.saftShemaXSD.xsd"))
                set.Add("mf:nra:dgti:dxxxx:declaration:v1", XmlReader.Create(s));
            string msg = "";
            // Every validation error is appended as its own line instead of thrown, so an empty
            // result means the XML is valid.
            XDocument.Parse(xml).Validate(set, (o, err) => { msg += err.Message + Environment.NewLine; });
            return msg;
        }

        [Fact]
        public void MonthlyFileSavedAndLoadedBackUnchanged()
        {
            using (var dir = new TempWorkDir())
            {
                var af = Sample("M");
                string path = Path.Combine(dir.Path, "m.xml");
                // Save reports success through its return value.
                Assert.True(af.Save(path));
                var back = new XmlToAF(path).loadXml(XDocument.Load(path));
                // The loaded file must print exactly the text that was saved, and exactly what the
                // original object printed.
                Assert.Equal(File.ReadAllText(path), back.ToString());
                Assert.Equal(af.ToString(), back.ToString());
            }
        }

        [Fact]
        public void HeaderAndCompanyStructureRoundTripThroughStoredXml()
        {
            var h = Sample("M").Header;
            // The header's own XML is parsed and its root element handed to the loader.
            var hBack = new XmlToAF().loadXmlHeaderElements(XDocument.Parse(h.ToString()).Element("AuditFileHeader"));
            Assert.Equal(h.ToString(), hBack.ToString());
            var cs = Company("111");
            // NameLatin makes the loader keep which name element it read rather than fall back to
            // Name.
            cs.ItemElementName = ItemChoiceType.NameLatin;
            var csBack = new XmlToAF().loadXmlCompanyStructure(XDocument.Parse(cs.ToString()).Element("CompanyStructure"));
            Assert.Equal(ItemChoiceType.NameLatin, csBack.ItemElementName);
            Assert.Equal(cs.ToString(), csBack.ToString());
        }

        [Fact]
        public void SavedFilesValidateAndBrokenOnesReportErrors()
        {
            using (var dir = new TempWorkDir())
                foreach (var kind in new[] { "M", "A", "D" })
                {
                    string path = Path.Combine(dir.Path, kind + ".xml");
                    Assert.True(Sample(kind).Save(path));
                    string xml = File.ReadAllText(path);
                    // Each saved kind must validate without messages.
                    Assert.Equal("", Validate(xml));
                    // An unknown element after SoftwareID and an impossible day of the month must
                    // each give messages.
                    Assert.NotEqual("", Validate(xml.Replace("</SoftwareID>", "</SoftwareID><Unknown>1</Unknown>")));
                    Assert.NotEqual("", Validate(xml.Replace("<AuditFileDateCreated>2024-02-01", "<AuditFileDateCreated>2024-02-31")));
                }
            // ToString gives the XML without saving, so these edits work on it directly.
            string monthly = Sample("M").ToString();
            // A letter O in place of a zero in a decimal, and an indicator value outside the
            // allowed ones.
            Assert.NotEqual("", Validate(monthly.Replace("<TotalDebit>120</TotalDebit>", "<TotalDebit>12O</TotalDebit>")));
            Assert.NotEqual("", Validate(monthly.Replace("<SelfBillingIndicator>Y<", "<SelfBillingIndicator>X<")));
        }

        [Fact]
        public void CheckAfAcceptsGoodFilesOfEveryKind()
        {
            foreach (var kind in new[] { "M", "A", "D" })
                Assert.Empty(TypeChecker.checkAF(Sample(kind)));
        }

        [Fact]
        public void CheckAfReportsBrokenRules()
        {
            // Starts from a fresh sample each time, breaks one thing and expects a message
            // containing the fragment.
            void Expect(string kind, string fragment, Action<AuditFile> breakIt)
            {
                var af = Sample(kind);
                breakIt(af);
                Assert.Contains(TypeChecker.checkAF(af), e => e.Contains(fragment));
            }
            // The first item of a monthly file is its master files.
            MasterFilesMonthly mf(AuditFile af) => (MasterFilesMonthly)af.Items[0];
            // Take and Skip drop the source documents of the monthly and annual samples and the
            // master files of the on-demand one.
            Expect("M", "SourceDocumentsMonthly is null", af => af.Items = af.Items.Take(2).ToArray());
            Expect("A", "SourceDocumentsAnnual is null", af => af.Items = af.Items.Take(1).ToArray());
            Expect("D", "MasterFilesOnDemand is null", af => af.Items = af.Items.Skip(1).ToArray());
            // A version string of ten characters.
            Expect("M", "Header.AuditFileVersion", af => af.Header.AuditFileVersion = "1234567890");
            Expect("M", "Header.AuditFileDateCreated", af => af.Header.AuditFileDateCreated = default(DateTime));
            Expect("M", "UltimateOwnerUICBG", af => af.Header.Ownership.IsPartOfGroup = OwnershipStructureIsPartOfGroup.Item4);
            Expect("M", "ContactInformation[].Telephone", af => af.Header.Company.Contact[0].Telephone[0] = "0888 123 456 789 000");
            // A year with a letter in it.
            Expect("M", "Счетоводният период", af => af.Header.SelectionCriteria.Items[1] = "2024a");
            // A string with month 13 where a DateTime is expected.
            Expect("D", "SelectionCriteria.SelectionStartDate", af => af.Header.SelectionCriteria.Items[0] = "2024-13-01");
            Expect("M", "401.1", af => mf(af).GeneralLedgerAccounts[0].AccountID = "401.1");
            Expect("M", "(Customers) и доставчици(Suppliers)", af => { mf(af).Customers = null; mf(af).Suppliers = null; });
            Expect("M", "Suppliers.AccountID", af => mf(af).Suppliers[0].AccountID = "401.1");     // beside the customers
            // A city of just a space counts as missing.
            Expect("M", "CompanyStructure.Населено място", af => mf(af).Customers[0].CompanyStructure.Address[0].City = " ");
            Expect("M", "TaxTable.TaxCodeDetails.TaxCode", af => mf(af).TaxTable[0].TaxCodeDetails[0].TaxCode = "");
            // A negative entry count.
            Expect("M", "NumberOfEntries", af => ((GeneralLedgerEntries)af.Items[1]).NumberOfEntries = "-1");
            // Saved so the finally restores the culture for later tests on this thread even when
            // the assertion fails.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("bg-BG");     // a comma decimal separator
            // A total with three decimal places must still be reported under that culture.
            try { Expect("M", "GeneralLedgerAccounts.TotalDebit", af => ((GeneralLedgerEntries)af.Items[1]).TotalDebit = 120.005m); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }
    }
}
