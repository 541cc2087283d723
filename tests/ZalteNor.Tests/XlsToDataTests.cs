/*
 * Tests the Excel import window from start to finish, with no real workbook and no user. Each test
 * opens a fresh working folder and writes a small seven-sheet .xlsx there by hand, as a zip of
 * OpenXML parts. It then builds a main window with a chosen firm and chosen database settings,
 * opens the import window on that file, and calls the window's event handlers by name. A polling
 * timer closes any modal dialogs the handlers raise and collects their texts. The tests can then
 * check both the filled grids (cell values and the arrays kept in cell Tags) and the messages the
 * user would have seen. Workbook, Firm and Open must run inside a TempWorkDir, because the
 * workbook and the per-test data base both live in that folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using BG.SAFT.Schema.XSD;
using Xunit;
using ZalteNor.auxl;
using static ZalteNor.Tests.Priv;

namespace ZalteNor.Tests
{
    /// <summary>The Excel import window (auxl.XlsToData), driven through its own handlers.</summary>
    public class XlsToDataTests
    {
        /// <summary>
        /// Binding flags that match any field or property, used for the reflection look-ups of
        /// private members below.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Cell reads a value by row index and column name, so the tests depend on the grids'
        /// column names rather than on column positions.
        /// </summary>
        static DataGridView Grid(object o, string name) => Get<DataGridView>(o, name);
        static object Cell(DataGridView g, int row, string col) => g.Rows[row].Cells[col].Value;
        /// <summary>
        /// A grid that lets users add rows shows a trailing placeholder row, so it is left out and
        /// the count matches the sheet's data rows.
        /// </summary>
        static int DataRows(DataGridView g) => g.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);

        /// <summary>Runs act and closes every modal dialog it opens, returning each dialog's title and texts.</summary>
        static List<string> Dialogs(Action act)
        {
            var seen = new List<string>();
            // Joins a control's own text with the texts of all its children, recursively, one per
            // line. A message box's caption and its body labels therefore both land in one string.
            string texts(Control c) => c.Text + "\n" + string.Join("\n", c.Controls.Cast<Control>().Select(texts));
            // A WinForms Timer ticks on the UI message loop. A modal dialog shown inside act runs
            // its own message loop, so Tick still fires while act is blocked in ShowDialog, and
            // the dialog can be closed.
            using (var t = new Timer { Interval = 50 })
            {
                // The open modal forms are copied with ToList before any is closed, because
                // closing a form changes Application.OpenForms while it is being enumerated.
                t.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { seen.Add(texts(f)); f.Close(); } };
                t.Start();
                // act runs synchronously. Once it returns, disposing the timer ends the polling,
                // so only dialogs raised during act are closed and recorded.
                act();
            }
            // Texts come back in the order the dialogs were closed. An empty list means act showed
            // no modal window.
            return seen;
        }

        /// <summary>A row of n cells, blank except the given (column, value) pairs.</summary>
        static string[] R(int n, params object[] set)
        {
            var r = new string[n];
            // set alternates a column index and a text. For example, R(4, 0, "A", 2, "B") gives
            // {"A", null, "B", null}. A repeated column overwrites the earlier value, and cells
            // left null are written as no cell at all.
            for (int i = 0; i < set.Length; i += 2) r[(int)set[i]] = (string)set[i + 1];
            return r;
        }

        /// <summary>The seven sheets, two or more data rows each, columns in the mapping grids' order (HideOptional off);
        /// moreEntries are appended to the ledger sheet.</summary>
        static string Workbook(string dir, params string[][] moreEntries)
        {
            // Besides valid data, the rows carry codes the import should flag: tax codes 999999
            // and 888888, commodity code 12345678 and payment method 77. They also carry party
            // 555, which is absent from the Contragents sheet. The dictionary's key order sets the
            // sheet numbering used below.
            var sheets = new Dictionary<string, string[][]>
            {
                ["GeneralLedgerAccounts"] = new[] { R(10, 0, "411", 1, "Клиенти", 2, "411", 6, "100"), R(10, 0, "401", 1, "Доставчици", 2, "401", 7, "50"),
                                                  R(10, 0, "402", 1, "Доставчици 2", 2, "401", 7, "50", 8, "80", 9, "30") },
                ["Contragents"] = new[] {
                    R(22, 0, "123456786", 1, "Примерна Фирма", 3, "София", 4, "BG", 14, "1", 15, "0", 16, "411", 21, "1"),
                    R(22, 0, "ABC12", 1, "Foreign GmbH", 3, "Berlin", 4, "DE", 14, "0", 15, "1", 16, "401", 21, "2"),
                    R(22, 0, "XYZ", 1, "Без държава", 14, "0", 15, "1", 16, "401", 21, "3") },
                ["GeneralLedgerEntries"] = new[] {
                    R(26, 0, "T1", 3, "20261201", 6, "Продажба", 10, "123456786", 13, "1", 14, "411", 21, "120", 23, "100211", 24, "20", 25, "1"),
                    R(26, 0, "T2", 3, "20261202", 6, "Покупка", 11, "ABC12", 13, "1", 14, "401", 22, "50", 23, "999999", 24, "0", 25, "2") }.Concat(moreEntries).ToArray(),
                ["SaleInvoices"] = new[] {
                    R(37, 0, "S1", 1, "123456786", 2, "Примерна Фирма", 5, "411", 9, "20261201", 23, "702", 24, "P1", 25, "1", 26, "100", 29, "100", 30, "C", 31, "100211", 32, "20", 35, "120", 36, "1"),
                    R(37, 0, "S2", 1, "BG987654322", 2, "Друг", 5, "411", 9, "20261202", 23, "702", 24, "P2", 25, "2", 26, "10", 29, "20", 30, "C", 31, "999999", 32, "4", 35, "24", 36, "77") },
                ["PurchaseInvoices"] = new[] {
                    R(37, 0, "P1", 1, "ABC12", 2, "Foreign GmbH", 5, "401", 9, "20261201", 23, "602", 24, "P1", 25, "1", 26, "50", 29, "50", 30, "D", 31, "100211", 32, "10", 35, "60", 36, "2"),
                    R(37, 0, "P2", 1, "BG111222334", 2, "Трети", 5, "401", 9, "20261203", 23, "602", 24, "P2", 25, "1", 26, "30", 29, "30", 30, "D", 31, "888888", 32, "6", 35, "36", 36, "88") },
                ["Payments"] = new[] {
                    R(20, 0, "R1", 3, "PT1", 4, "20261205", 5, "10", 10, "501", 11, "123456786", 13, "D", 14, "120", 19, "1"),
                    R(20, 0, "R2", 3, "PT2", 4, "20261206", 5, "77", 10, "503", 12, "555", 13, "C", 14, "60") },
                ["Products"] = new[] {
                    R(11, 0, "P1", 3, "Стока", 4, "12345678", 7, "PCE", 8, "PCE", 9, "1", 10, "100211"),
                    R(11, 0, "P2", 3, "Услуга", 4, "87654321", 7, "PCE", 8, "PCE", 9, "1", 10, "999999") },
            };
            // The workbook holds only the minimum OpenXML parts: content types, package
            // relationships, the workbook, its relationships, and one worksheet per sheet.
            string file = Path.Combine(dir, "import.xlsx");
            // Disposing the archive also closes the file stream it wraps, so the file is complete
            // before its path is returned.
            using (var zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
            {
                // The writer is disposed per entry because a ZipArchive in Create mode allows only
                // one open entry at a time.
                void put(string name, string xml) { using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml); }
                const string ns = "http://schemas.openxmlformats.org/", rel = ns + "officeDocument/2006/relationships";
                // Sheet index i becomes sheet{i+1}.xml with relationship rId{i+1}. This same index
                // links the content-type override, the workbook's sheet entry and the
                // relationship.
                var names = sheets.Keys.ToList();
                put("[Content_Types].xml", $"<Types xmlns=\"{ns}package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    $"<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                    string.Concat(names.Select((n, i) => $"<Override PartName=\"/xl/worksheets/sheet{i + 1}.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>")) + "</Types>");
                put("_rels/.rels", $"<Relationships xmlns=\"{ns}package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"{rel}/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                put("xl/workbook.xml", $"<workbook xmlns=\"{ns}spreadsheetml/2006/main\" xmlns:r=\"{rel}\"><sheets>" +
                    string.Concat(names.Select((n, i) => $"<sheet name=\"{n}\" sheetId=\"{i + 1}\" r:id=\"rId{i + 1}\"/>")) + "</sheets></workbook>");
                put("xl/_rels/workbook.xml.rels", $"<Relationships xmlns=\"{ns}package/2006/relationships\">" +
                    string.Concat(names.Select((n, i) => $"<Relationship Id=\"rId{i + 1}\" Type=\"{rel}/worksheet\" Target=\"worksheets/sheet{i + 1}.xml\"/>")) + "</Relationships>");
                for (int s = 0; s < names.Count; s++)
                {
                    var rows = sheets[names[s]];
                    // A header row of numbered labels, sized from the first data row, goes first,
                    // so data starts at spreadsheet row 2.
                    var all = new[] { Enumerable.Range(1, rows[0].Length).Select(c => "Колона " + c).ToArray() }.Concat(rows).ToList();
                    // Values are written as inline strings, so no shared-strings part is needed,
                    // and they are escaped with SecurityElement.Escape. The 1-based column number
                    // is turned into the cell's column name by Util.xlsNumToColName.
                    put($"xl/worksheets/sheet{s + 1}.xml", $"<worksheet xmlns=\"{ns}spreadsheetml/2006/main\"><sheetData>" + string.Concat(all.Select((row, r) => $"<row r=\"{r + 1}\">" +
                        string.Concat(row.Select((v, c) => v == null ? "" : $"<c r=\"{Util.xlsNumToColName(c + 1)}{r + 1}\" t=\"inlineStr\"><is><t>{SecurityElement.Escape(v)}</t></is></c>")) + "</row>")) + "</sheetData></worksheet>");
                }
            }
            return file;
        }

        /// <summary>A main window with a chosen firm (as a licensed choice would set it) and the given DB settings.</summary>
        static MainForm Firm(params int[] settingsOn)
        {
            // FirmID 1 is the firm id that the settings below are stored under.
            var mf = new MainForm { FirmID = 1, FirmName = "Тест", FirmRegNumber = "200000000", FileType = "Monthly", Period = "2026-12" };
            // The handler as the firms menu creates it.
            typeof(MainForm).GetField("db", Any).SetValue(mf, new DatabaseHandler());
            // With the box unchecked, the mapping grids list every column, which is the layout the
            // Workbook rows follow.
            Get<CheckBox>(mf, "chkHideOptional").Checked = false;
            // Each number passed in turns on the data base setting with that number for firm 1.
            foreach (int n in settingsOn) mf.getDbHandler().setSetting(1, n, "test", "true");
            return mf;
        }

        /// <summary>Firm(settingsOn) and the import window on a generated workbook.</summary>
        static (MainForm mf, XlsToData x) Open(TempWorkDir dir, params int[] settingsOn)
        {
            var mf = Firm(settingsOn);
            return (mf, new XlsToData(Workbook(dir.Path), mf));
        }

        /// <summary>
        /// Calls the window's BtnLoadDataClick handler through Call and returns the texts of every
        /// dialog it raised.
        /// </summary>
        static List<string> Load(XlsToData x) => Dialogs(() => Call(x, "BtnLoadDataClick", null, EventArgs.Empty));

        [Fact]
        public void Load_FillsEveryGridAndReportsWrongCodes()
        {
            using (var dir = new TempWorkDir())
            {
                var (mf, x) = Open(dir);
                string shown = string.Join("\n", Load(x));

                // The first string of each array is the column to read, and the rest are the
                // expected values in sheet row order.
                var firstCol = new Dictionary<string, string[]>
                {
                    ["dgvGLAccountsData"] = new[] { "TaxpayerAccountID", "411", "401", "402" },
                    ["dgvContragentsData"] = new[] { "RegistrationNumber", "123456786", "ABC12", "XYZ" },
                    ["dgvTransactionsData"] = new[] { "TransactionID", "T1", "T2" },
                    ["dgvSalesData"] = new[] { "SalesInvoiceNo", "S1", "S2" },
                    ["dgvPurchasesData"] = new[] { "PurchasesInvoiceNo", "P1", "P2" },
                    ["dgvPaymentsData"] = new[] { "PaymentsRefNo", "R1", "R2" },
                    ["dgvProductsData"] = new[] { "ProductCode", "P1", "P2" },
                };
                foreach (var g in firstCol)
                {
                    var grid = Grid(x, g.Key);
                    // Each data row's cell is turned into a string, null-safe, and the sequence is
                    // compared in order.
                    Assert.Equal(g.Value.Skip(1), Enumerable.Range(0, DataRows(grid)).Select(r => Cell(grid, r, g.Value[0])?.ToString()));
                }

                // A credit opening keeps a zero closing on the credit side; a larger closing debit is a debit balance.
                var gl = Grid(x, "dgvGLAccountsData");
                // Pairs are flattened as (closing debit, closing credit) for row 1 and then row 2.
                // Row 1 is account 401, with only 50 in sheet column 7, so the pair is (null,
                // "0.00"). Row 2 is account 402, with 80 in column 8 and 30 in column 9, which
                // nets to 50 on the debit side: ("50.00", null).
                Assert.Equal(new object[] { null, "0.00", "50.00", null }, new[] { 1, 2 }.SelectMany(r => new[] { Cell(gl, r, "ClosingDebitBalance"), Cell(gl, r, "ClosingCreditBalance") }));

                // Wrong codes are reported and, with settings 3-5 off, kept as read.
                Assert.Contains("999999 -> S2", shown);
                Assert.Contains("888888 -> P2", shown);
                Assert.Contains("999999 -> T2", shown);
                Assert.Contains("12345678 -> P1", shown);
                Assert.Contains("77 -> R2 -> PT2", shown);
                Assert.DoesNotContain("НУЛИРАНИ", shown);
                Assert.DoesNotContain("Грешка!", shown);
                // The wrong commodity code is left as read.
                Assert.Equal("12345678", Cell(Grid(x, "dgvProductsData"), 0, "ProductCommodityCode"));
                // Invoice lines are not a visible value. They are an InvoiceStructureInvoiceLine[]
                // kept in the SalesLines cell's Tag, and S2's line keeps 999999.
                Assert.Equal("999999", ((InvoiceStructureInvoiceLine[])Grid(x, "dgvSalesData").Rows[1].Cells["SalesLines"].Tag)[0].TaxInformation[0].TaxCode);
                // R1's method, read as "10", is expected in the grid as "01".
                Assert.Equal("01", Cell(Grid(x, "dgvPaymentsData"), 0, "PaymentsPaymentMethod"));
            }
        }

        [Fact]
        public void Load_WithSettingsOn_TypesIdsAndResetsWrongCodes()
        {
            using (var dir = new TempWorkDir())
            {
                var (mf, x) = Open(dir, 2, 3, 4, 5);
                string shown = string.Join("\n", Load(x));

                Assert.Contains("НУЛИРАНИ", shown);
                Assert.Contains("коригирани(03)", shown);
                Assert.Contains("XYZ", shown); // setting 2: the untyped ID is listed
                // The valid nine-digit ID 123456786 is expected with the prefix 10, which gives
                // 10123456786.
                Assert.Equal("10123456786", Cell(Grid(x, "dgvContragentsData"), 0, "RegistrationNumber"));
                // With the reset settings on, the wrong commodity code becomes eight zeros, both
                // wrong tax codes become six zeros, and R2's method 77 becomes "03".
                Assert.Equal("00000000", Cell(Grid(x, "dgvProductsData"), 0, "ProductCommodityCode"));
                Assert.Equal("000000", ((InvoiceStructureInvoiceLine[])Grid(x, "dgvSalesData").Rows[1].Cells["SalesLines"].Tag)[0].TaxInformation[0].TaxCode);
                Assert.Equal("000000", ((InvoiceStructureInvoiceLine[])Grid(x, "dgvPurchasesData").Rows[1].Cells["PurchasesLines"].Tag)[0].TaxInformation[0].TaxCode);
                Assert.Equal("03", Cell(Grid(x, "dgvPaymentsData"), 1, "PaymentsPaymentMethod"));
            }
        }

        [Fact]
        public void Load_WithoutTaxAmountColumn_KeepsInvoiceLinesInTag()
        {
            using (var dir = new TempWorkDir())
            {
                var (mf, x) = Open(dir);
                // Column 32 of each mapping grid's first row is cleared before loading. The
                // invoices' lines must still arrive as arrays in the Tag.
                Grid(x, "dgvSales").Rows[0].Cells[32].Value = null;
                Grid(x, "dgvPurchases").Rows[0].Cells[32].Value = null;
                Load(x);
                Assert.IsType<InvoiceStructureInvoiceLine[]>(Grid(x, "dgvSalesData").Rows[1].Cells["SalesLines"].Tag);
                Assert.IsType<InvoiceStructureInvoiceLine[]>(Grid(x, "dgvPurchasesData").Rows[1].Cells["PurchasesLines"].Tag);
            }
        }

        [Fact]
        public void Load_LedgerLinesKeepTheSheetAccountWithTheBoxOff_AndBlankTaxesAddNone()
        {
            using (var dir = new TempWorkDir())
            {
                var mf = Firm();
                // Firm 1 gets its own account 4111, with 411 stored in AccNra. The two extra T3
                // rows post 10 to 4111 on the debit side (beside a zero credit) and 10 on the
                // credit side.
                mf.getDbHandler().noQuery("INSERT INTO NomAccClient(FirmID, Acc, AccName, AccNra) VALUES(1, '4111', 'Клиенти', '411')");
                var x = new XlsToData(Workbook(dir.Path, R(26, 0, "T3", 3, "20261203", 6, "Корекция", 13, "1", 14, "4111", 21, "10", 22, "0", 25, "3"), R(26, 0, "T3", 13, "2", 14, "4111", 22, "10")), mf);
                string shown = string.Join("\n", Load(x));
                // Row 2 is T3, after T1 and T2. Its two sheet rows become one transaction whose
                // lines sit in the Tag.
                var lines = (GeneralLedgerEntriesJournalTransactionTransactionLine[])Grid(x, "dgvTransactionsData").Rows[2].Cells["TransactionLines"].Tag;
                // Both lines keep the sheet's 4111 and are not switched to the AccNra value 411.
                Assert.Equal(new[] { "4111", "4111" }, lines.Select(l => l.AccountID));
                Assert.Equal(ItemChoiceType5.DebitAmount, lines[0].ItemElementName);     // the zero credit beside the debit is no amount
                // The second line has no tax columns filled, so it gets no TaxInformation at all.
                Assert.Null(lines[1].TaxInformation);
                Assert.DoesNotContain("______", shown);
            }
        }

        [Fact]
        public void TypeButtons_RewriteIdsByTypeAndIdel()
        {
            using (var dir = new TempWorkDir())
            {
                var mf = Firm();
                // T3's idel matches no contragent, T4 has none.
                var x = new XlsToData(Workbook(dir.Path, R(26, 0, "T3", 3, "20261203", 6, "Корекция", 10, "123456786", 13, "1", 14, "411", 21, "5", 25, "99"),
                                                         R(26, 0, "T4", 3, "20261204", 6, "Корекция", 10, "123456786", 13, "1", 14, "411", 21, "5")), mf);
                Load(x);
                string shown = string.Join("\n", Dialogs(() => Call(x, "BtnSetTypeToIDClick", null, EventArgs.Empty)));
                var c = Grid(x, "dgvContragentsData");
                Assert.Equal("10123456786", Cell(c, 0, "RegistrationNumber")); // valid EIK
                Assert.Equal("11ABC12", Cell(c, 1, "RegistrationNumber"));     // by the address country (DE)
                Assert.Equal("XYZ", Cell(c, 2, "RegistrationNumber"));
                // XYZ has no country and is not a valid ID, so it stays untyped and is listed.
                Assert.Contains("XYZ", shown);

                // Each of these handlers is expected to end with a first dialog that starts with
                // "Готово". The last handler's name is used exactly as it stands.
                foreach (var b in new[] { "BtnSetTypeToIDSalesClick", "BtnSetTypeToIDPurchasesClick", "BtnSetTypeToIDPaymentsClick", "BtnSetTypeToIDTransactions" })
                    Assert.StartsWith("Готово", string.Join("\n", Dialogs(() => Call(x, b, null, EventArgs.Empty))));

                // With a matching idel the contragent's typed number is taken; otherwise the ID itself is typed.
                var s = Grid(x, "dgvSalesData");
                Assert.Equal("10123456786", ((InvoiceStructureCustomerInfo)s.Rows[0].Cells["SalesCustomerInfo"].Tag).CustomerID);
                // S2's idel 77 matches no contragent, so its own ID BG987654322 is typed: the BG
                // prefix is dropped and 10 is added, giving 10987654322.
                Assert.Equal("10987654322", ((InvoiceStructureCustomerInfo)s.Rows[1].Cells["SalesCustomerInfo"].Tag).CustomerID);
                var p = Grid(x, "dgvPurchasesData");
                // P1's idel 2 matches contragent ABC12, which was typed as 11ABC12. P2's idel 88
                // matches none, so BG111222334 becomes 10111222334.
                Assert.Equal("11ABC12", ((InvoiceStructureSupplierInfo)p.Rows[0].Cells["PurchasesSupplierInfo"].Tag).SupplierID);
                Assert.Equal("10111222334", ((InvoiceStructureSupplierInfo)p.Rows[1].Cells["PurchasesSupplierInfo"].Tag).SupplierID);
                var pay = (PaymentsPaymentPaymentLine[])Grid(x, "dgvPaymentsData").Rows[0].Cells["PaymentsLines"].Tag;
                // The payment line takes the typed customer number, and the supplier side reads
                // "0".
                Assert.Equal(new[] { "10123456786", "0" }, new[] { pay[0].CustomerID, pay[0].SupplierID });
                var t = Grid(x, "dgvTransactionsData");
                Assert.Equal(new[] { "10123456786", "0" }, new[] { Cell(t, 0, "CustomerID"), Cell(t, 0, "SupplierID") });
                // T2 has idel 2, so its SupplierID takes ABC12's typed number.
                Assert.Equal("11ABC12", Cell(t, 1, "SupplierID"));
                // For T3 (idel 99, no match) and T4 (no idel), the row's CustomerID cell keeps the
                // sheet value. T3's first line in the Tag carries the typed number, as checked
                // next.
                Assert.Equal(new[] { "123456786", "123456786" }, new[] { Cell(t, 2, "CustomerID"), Cell(t, 3, "CustomerID") });
                Assert.Equal("10123456786", ((GeneralLedgerEntriesJournalTransactionTransactionLine[])t.Rows[2].Cells["TransactionLines"].Tag)[0].CustomerID);
            }
        }

        [Fact]
        public void AltF12_ListsMissingContragents()
        {
            using (var dir = new TempWorkDir())
            {
                var (mf, x) = Open(dir);
                Load(x);
                // The window itself is passed as sender, with Alt+F12 as the key.
                string shown = string.Join("\n", Dialogs(() => Call(x, "XlsToData_KeyDown", x, new KeyEventArgs(Keys.F12 | Keys.Alt))));
                Assert.Contains("Липсващи Контрагенти", shown);
                // R2's party 555 is not on the Contragents sheet, so it is listed.
                Assert.Contains("555", shown);
            }
        }

        [Fact]
        public void Populate_FillsMainWindowGrids()
        {
            using (var dir = new TempWorkDir())
            {
                var (mf, x) = Open(dir);
                Load(x);
                // texts() puts the caption on the first line, so this checks that the first
                // dialog's caption is exactly "Попълване".
                Assert.StartsWith("Попълване\n", string.Join("\n", Dialogs(() => Call(x, "BtnPopulateDataClick", null, EventArgs.Empty))));
                // Each of these main-window grids must get at least one row; the grid's name is
                // the failure message.
                foreach (var g in new[] { "gridCustomers", "gridSuppliers", "gridGeneralLedgerAccounts", "gridJournals", "gridSales", "gridPurchases", "gridPayments", "gridTaxes", "gridProducts" })
                    Assert.True(DataRows(Grid(mf, g)) > 0, g);
                // The first journal row's Tag holds an array of two transactions.
                Assert.Equal(2, ((GeneralLedgerEntriesJournalTransaction[])Grid(mf, "gridJournals").Rows[0].Cells["JournalsTransactionLines"].Tag).Length);
                // The Продукти tab first shown after the import (its grid's handle made then) keeps the products' taxes.
                var shown = Grid(mf, "gridProducts").Handle;
                // Single() also requires exactly one tax for the first product.
                Assert.Equal("100211", ((ProductsProductTax[])Grid(mf, "gridProducts").Rows[0].Cells["ProductTax"].Tag).Single().TaxCode);
            }
        }

        [Fact]
        public void F11F12_ShowAddressesFromRegister()
        {
            int port;
            // Binding to port 0 lets the system pick a free port. The listener is stopped again,
            // so the stub process can listen on that number.
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            // Walks up from the test assembly's location until it reaches a folder that contains a
            // "stubs" directory.
            string dirUp = typeof(XlsToDataTests).Assembly.Location;
            while (!Directory.Exists(Path.Combine(dirUp, "stubs"))) dirUp = Path.GetDirectoryName(dirUp.TrimEnd(Path.DirectorySeparatorChar));
            // Starts the register stub under mono, with the port as its argument. Its output is
            // redirected so the test can wait for its first line.
            var ps = new ProcessStartInfo("mono", $"\"{Path.Combine(dirUp, "stubs/RegistryAgency/bin/Debug/RegistryAgency.exe")}\" {port}") { UseShellExecute = false, RedirectStandardOutput = true };
            // The program's appSettings at run time (Mono builds a fresh AppSettings collection from this on every read).
            var sys = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", Any).GetValue(null);
            // Reaches the live AppSettings collection through the configuration system's private
            // Configuration property, so a setting can be added at run time.
            var settings = ((System.Configuration.Configuration)sys.GetType().GetProperty("Configuration", Any).GetValue(sys)).AppSettings.Settings;
            // Points the program's register look-ups at the local stub.
            settings.Add("RegistryAgencyUrl", $"http://127.0.0.1:{port}");
            using (var reg = Process.Start(ps))
            using (var dir = new TempWorkDir())
            {
                try
                {
                    reg.StandardOutput.ReadLine(); // "listening"
                    // Setting 2 is on for this run.
                    var (mf, x) = Open(dir, 2);
                    Load(x);
                    var g = Grid(x, "dgvContragentsData");
                    // Inserts one empty row at the top of the contragent grid, so the short number
                    // is met before the domestic ID.
                    g.Rows.Insert(0, 1);
                    g.Rows[0].Cells["RegistrationNumber"].Value = "7";     // a number too short for a type, ahead of the domestic one
                    foreach (var key in new[] { Keys.F11, Keys.F12 })
                    {
                        string shown = string.Join("\n", Dialogs(() => Call(x, "dgvContragentsData_KeyDown", null, new KeyEventArgs(key))));
                        // Both F11 and F12 must report exactly one processed ID and show the
                        // stub's address for 123456786.
                        Assert.Contains("1 обработени ЕИК", shown);
                        // Line breaks are switched to Environment.NewLine so the expected text
                        // matches on any platform.
                        Assert.Contains("123456786 -> България\r\nгр. София 1000\r\nул. Първа № 1".Replace("\r\n", Environment.NewLine), shown);
                    }
                    // Alt+F12 is the window's contragent check, not a look-up.
                    Assert.Empty(Dialogs(() => Call(x, "dgvContragentsData_KeyDown", null, new KeyEventArgs(Keys.F12 | Keys.Alt))));
                }
                finally { reg.Kill(); settings.Remove("RegistryAgencyUrl"); }
            }
        }
    }
}
