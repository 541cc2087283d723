/*
 * Drives the nomenclature windows through xUnit against the as.db that the sql helper opens by
 * relative path. Each test fills tables through that helper, opens a window, and reaches its
 * private fields and handlers by reflection to page, search, delete, add, import and replace all.
 * A 50 ms timer started in the constructor closes each open form whose type is named
 * MessageBoxForm and records its caption, so a box never blocks a test and tests can assert that
 * none captioned Грешка appeared. Workbooks are written as small .xlsx zips and passed through
 * ExcelProperties with its default letters, unless the letters hook edits them first.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalteNor.model;
using ZalteNor.noms;

namespace ZalteNor.Tests
{
    /// <summary>The nomenclature windows, their Excel import and add dialogs, on a fresh as.db.</summary>
    public class NomsTests : IDisposable
    {
        /// <summary>
        /// Holds import.xlsx, rewritten by each import; it is disposed last in Dispose, after every
        /// form.
        /// </summary>
        private readonly TempWorkDir dir = new TempWorkDir();
        private readonly List<string> boxes = new List<string>();     // captions of the message boxes, closed as they appear
        /// <summary>
        /// A WinForms timer: its Tick runs on the test thread and only while messages are pumped,
        /// as inside a modal dialog's loop, which is where a box would otherwise wait.
        /// </summary>
        private readonly Timer closer = new Timer { Interval = 50 };
        private Action<DataGridView> letters;       // changes the column letters before import accepts them

        public NomsTests()
        {
            // ToArray copies the matches before any is closed, because closing a form removes it
            // from Application.OpenForms while the loop would still be walking it.
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    boxes.Add(f.Text);
                    f.Close();
                }
            };
            closer.Start();
            // Built once per test and not kept: only what its constructor does is needed before
            // the first sql call.
            new DatabaseHandler();
        }

        public void Dispose()
        {
            closer.Dispose();
            // Disposes every form still open, including windows and dialogs a failed test left
            // behind, before the directory is removed; ToArray is needed because disposing changes
            // OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
            dir.Dispose();
        }

        /// <summary>
        /// Opens a new connection per call and returns the first column of the first row, or null
        /// when there is no row; SQLite returns COUNT(*) as a long, which is why the assertions
        /// compare with 1L and similar.
        /// </summary>
        private static object sql(string text, params object[] values)
        {
            using (var cn = new SQLiteConnection("Data Source=as.db"))
            using (var cmd = new SQLiteCommand(text, cn))
            {
                cn.Open();
                // Values are named by index, so values[0] binds to @p0 and values[1] to @p1; the
                // text must use those names.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Finds private instance fields of the object's own runtime type only, since GetField does
        /// not return a base type's private members; a missing name makes GetField return null and
        /// the GetValue call throw.
        /// </summary>
        private static T get<T>(object o, string field) =>
            (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Invokes a private handler with a null sender and the given event args, or
        /// EventArgs.Empty when none are given.
        /// </summary>
        private static void call(object o, string method, object args = null) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new[] { null, args ?? EventArgs.Empty });

        /// <summary>
        /// Show also creates the form's handle and raises Load before a test reads any private
        /// field, and returning the form lets a window be made, shown and bound in one expression.
        /// </summary>
        private static T shown<T>(T form) where T : Form
        {
            form.Show();
            return form;
        }

        /// <summary>Fills every text box of an add dialog with value and presses its OK button.</summary>
        private static void add(Form dialog, string value)
        {
            shown(dialog);
            // Only text boxes directly inside the dialog's first child control are filled, each
            // with the same value.
            foreach (TextBox box in dialog.Controls[0].Controls.OfType<TextBox>()) box.Text = value;
            // AcceptButton must be set on the dialog, or this line throws a
            // NullReferenceException.
            dialog.AcceptButton.PerformClick();
        }

        /// <summary>
        /// value.Equals compares by content, so a cell that holds a non-string value never matches
        /// and a null cell is passed over without error.
        /// </summary>
        private static bool shows(Form window, string value) =>
            get<DataGridView>(window, "dgv").Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => value.Equals(c.Value)));

        /// <summary>
        /// Writes rows as a one-sheet .xlsx (inline strings in a stored zip), opens ExcelProperties on it for the
        /// window's grid and accepts the defaults: the first sheet, start row 2 and letters A, B, ... for the visible columns.
        /// </summary>
        private void import(Form window, params string[][] rows)
        {
            // ns ends in an open quote that each part closes after its own suffix; rels continues
            // the same way up to the relationship type.
            string ns = "xmlns=\"http://schemas.openxmlformats.org/", rels = "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/";
            // Three parts: the workbook naming one sheet, its relationship to sheet1.xml, and the
            // sheet. Each row i gets r = i + 1, and each value j gets a reference built from
            // column number j + 1 and that row number. Values are inserted as they are, so they
            // must not contain < or &.
            var parts = new Dictionary<string, string>
            {
                ["xl/workbook.xml"] = "<workbook " + ns + "spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Data\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<Relationships " + ns + rels + "worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = "<worksheet " + ns + "spreadsheetml/2006/main\"><sheetData>" + string.Concat(rows.Select((r, i) => $"<row r=\"{i + 1}\">" +
                    string.Concat(r.Select((v, j) => $"<c r=\"{Util.xlsNumToColName(j + 1)}{i + 1}\" t=\"inlineStr\"><is><t>{v}</t></is></c>")) + "</row>")) + "</sheetData></worksheet>",
            };
            // File.Create truncates, so a second import in the same test replaces the first
            // workbook.
            string path = Path.Combine(dir.Path, "import.xlsx");
            // Disposing the archive writes the zip directory and closes the file before
            // ExcelProperties opens it.
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
                foreach (var part in parts)
                    using (var w = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                        w.Write(part.Value);
            // The window is cast to IExcelProps and must implement it, or the cast throws; the
            // window grid's columns and the string "test" go along with the path.
            var properties = shown(new ExcelProperties((interfaces.IExcelProps)window, path, get<DataGridView>(window, "dgv").Columns, "test"));
            // The hook edits the properties grid after it opens and before OK, so OK reads the
            // changed letters; with no hook the defaults stay.
            letters?.Invoke(get<DataGridView>(properties, "dgv"));
            properties.AcceptButton.PerformClick();
        }

        [Fact]
        public void PageOffsetsAreOnePerHundredRows()
        {
            // PageOffsetList(count, size) yields the first row of each page: 0 rows give no page,
            // exactly 100 give only 0, and 250 give 0, 100 and 200, the last page holding 50.
            Assert.Empty(new PageOffsetList(0, 100));
            Assert.Equal(new[] { 0 }, new PageOffsetList(100, 100));
            Assert.Equal(new[] { 0, 100, 200 }, new PageOffsetList(250, 100));
        }

        [Theory]
        [InlineData(true)]      // NomAccClient of firm 5; a row of firm 6 stays out of every step
        [InlineData(false)]     // NomPaymentMethod, global, keyed by PaymentMechanism
        public void WindowPagesSearchesDeletesAndAdds(bool perFirm)
        {
            // table, key and scope let one body query either table; scope limits the per-firm
            // counts to firm 5.
            string table = perFirm ? "NomAccClient" : "NomPaymentMethod", key = perFirm ? "Acc" : "PaymentMechanism", scope = perFirm ? " AND FirmID = 5" : "";
            // Clears the global table so its 250 inserted rows are the only ones.
            sql("DELETE FROM NomPaymentMethod");
            // Keys A0 to A249 in this order, which at 100 a page makes pages of 100, 100 and 50.
            for (int i = 0; i < 250; i++)
                sql(perFirm ? "INSERT INTO NomAccClient(FirmID, Acc, AccName, AccNra) VALUES(5, @p0, 'name', '')"
                            : "INSERT INTO NomPaymentMethod(PaymentMethod, Description1, PaymentMechanism, Description2) VALUES('m', 'name', @p0, 'name')", "A" + i);
            // Shares key A7 with firm 5, so the per-firm case sees whether firm 6 is left out of
            // search, delete and add.
            sql("INSERT INTO NomAccClient(FirmID, Acc, AccName, AccNra) VALUES(6, 'A7', 'name', '')");
            Form window = shown(perFirm ? (Form)new NomAccClient(5) : new NomPaymentMethod());
            DataGridView grid = get<DataGridView>(window, "dgv");
            // The navigator's BindingSource holds one entry per page, so its Count is the page
            // count.
            BindingSource pages = get<BindingNavigator>(window, "bindingNav").BindingSource;

            Assert.Equal(3, pages.Count);
            // The title carries rows shown over rows matching: 100 of 250 on the first page.
            Assert.Contains("(100 / 250)", window.Text);
            pages.MoveLast();
            Assert.Equal(50, grid.Rows.Count);
            // Sorted as strings, the last 50 keys would end with A99 and not start with A200, so
            // this shows pages follow the order the rows were inserted.
            Assert.Equal("A200", grid.Rows[0].Cells[key].Value);

            TextBox find = get<TextBox>(window, "txtFind");
            find.Text = "A7";      // A7, A70-A79
            // Raises KeyDown through Control.OnKeyDown so the box's own Return handling runs as
            // for a real key press.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(find, new object[] { new KeyEventArgs(Keys.Return) });
            // 11 of 11 means firm 6's A7 is not among the matches in the per-firm case.
            Assert.Contains("(11 / 11)", window.Text);

            // Row 0 of the filtered grid is A7, the first match in insertion order; making it
            // current picks the row to delete.
            grid.CurrentCell = grid.Rows[0].Cells[key];
            call(window, "BindingNavigatorDeleteItemClick");
            // A7 is gone from firm 5, or from the global table, while firm 6 keeps its row and the
            // grid reloads with the ten remaining matches.
            Assert.Equal(0L, sql($"SELECT COUNT(*) FROM {table} WHERE {key} = 'A7'{scope}"));
            Assert.Equal(1L, sql("SELECT COUNT(*) FROM NomAccClient WHERE FirmID = 6"));
            Assert.Equal(10, grid.Rows.Count);

            // Adding A7 back succeeds because the delete removed it.
            add(perFirm ? (Form)new NomAccClientNew((NomAccClient)window) : new NomPaymentMethodNew((NomPaymentMethod)window), "A7");
            add(perFirm ? (Form)new NomAccClientNew((NomAccClient)window) : new NomPaymentMethodNew((NomPaymentMethod)window), "A70");    // exists: skipped
            // One row for each key: A7 re-added, A70 not doubled.
            Assert.Equal(1L, sql($"SELECT COUNT(*) FROM {table} WHERE {key} = 'A7'{scope}"));
            Assert.Equal(1L, sql($"SELECT COUNT(*) FROM {table} WHERE {key} = 'A70'{scope}"));
            // The search stays applied after the adds, so the title again counts 11 matches.
            Assert.Contains("(11 / 11)", window.Text);
            // No box captioned Грешка was closed by the timer during the whole test.
            Assert.DoesNotContain("Грешка", boxes);
        }

        [Fact]
        public void EachAddDialogAddsItsRowAndRefreshesItsWindow()
        {
            // Each case pairs a window factory with its add dialog built over that window and a
            // WHERE prefix that the assertion completes with = 'K1'.
            var cases = new (Func<Form> open, Func<Form, Form> dialog, string where)[]
            {
                (() => new NomAccClient(5), w => new NomAccClientNew((NomAccClient)w), "NomAccClient WHERE FirmID = 5 AND Acc"),
                (() => new NomAccNRA(), w => new NomAccNRANew((NomAccNRA)w), "NomAccNRA WHERE AccountType = 'Активна' AND Acc"),
                (() => new NomContragents(5, false), w => new NomContragentsNew((NomContragents)w, 5), "NomContragents WHERE FirmID = 5 AND type = 0 AND RegistrationNumber"),
                (() => new NomCurrency(5), w => new NomCurrencyNew((NomCurrency)w), "NomCurrency WHERE FirmID = 5 AND Code"),
                (() => new NomDocuments(), w => new NomDocumentsNew((NomDocuments)w), "NomDocuments WHERE Code"),
                (() => new NomPaymentMethod(), w => new NomPaymentMethodNew((NomPaymentMethod)w), "NomPaymentMethod WHERE PaymentMechanism"),
                (() => new NomProducts(5, false), w => new NomProductsNew((NomProducts)w, 5), "NomProducts WHERE FirmID = 5 AND ProductCode"),
                (() => new NomUOM(5), w => new NomUOMNew((NomUOM)w), "NomUom WHERE FirmID = 5 AND Code"),
            };
            foreach (var c in cases)
            {
                // Each window is shown and kept open for the rest of the test; Dispose closes them
                // all.
                Form window = shown(c.open());
                // With the search text set to K1 beforehand, shows passes only if the new row
                // reaches the window's grid after the dialog closes.
                get<TextBox>(window, "txtFind").Text = "K1";
                add(c.dialog(window), "K1");
                // Exactly one row, found under that table's firm, and for NomAccNRA its
                // AccountType value and for contragents type 0.
                Assert.Equal(1L, sql($"SELECT COUNT(*) FROM {c.where} = 'K1'"));
                // window.Name labels which case failed.
                Assert.True(shows(window, "K1"), window.Name);
            }
            Assert.DoesNotContain("Грешка", boxes);
        }

        [Fact]
        public void ProductsImportFromWorkbookAndAddOnlyTheMissing()
        {
            // P1 already exists for firm 5 with Description old.
            sql("INSERT INTO NomProducts(FirmID, ProductCode, GoodsServicesID, ProductGroup, Description, ProductCommodityCode, ProductNumberCode, ValuationMethod, UOMBase, UOMStandard, UOMToUOMBaseConversionFactor, Tax) " +
                "VALUES(5, 'P1', '', '', 'old', '1', '', '', 'KGM', 'KGM', '1', '')");
            var window = shown(new NomProducts(5, false));

            import(window, new[] { "Код", "Вид" },
                           new[] { "P1", "", "", "new", "1", "", "", "KGM", "KGM", "1", "" },
                           new[] { "", "no code: skipped" },
                           new[] { "P'2", "01", "G", "Chair", "94017100", "EAN2", "FIFO", "H87", "H87", "1", "301001" });
            // Start row 2 skips the header row and the row with an empty code is dropped; P'2
            // keeps its apostrophe in the grid.
            Assert.Equal(new object[] { "P1", "P'2" }, get<DataGridView>(window, "dgv").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ProductCode"].Value));
            // Inserts only the missing P'2; the existing P1 is not touched.
            call(window, "TsmiInsertIfNotExistsToDBClick");
            import(window, new[] { "Код", "Вид" }, new[] { "P'2" });
            call(window, "TsmiInsertIfNotExistsToDBClick");     // again: the code, stored without its apostrophe, is not added twice
            // Two rows for firm 5: P1 and a single P2.
            Assert.Equal(2L, sql("SELECT COUNT(*) FROM NomProducts WHERE FirmID = 5"));

            // group_concat returns the single Description, so a second P1 row would show as a
            // comma list and not as old.
            Assert.Equal("old", sql("SELECT group_concat(Description) FROM NomProducts WHERE ProductCode = 'P1'"));
            // The code is stored as P2, without its apostrophe, and each checked column holds its
            // sheet value in sheet order; UOMStandard and the conversion factor are not part of
            // this check.
            Assert.Equal("01|G|Chair|94017100|EAN2|FIFO|H87|301001", sql("SELECT GoodsServicesID||'|'||ProductGroup||'|'||Description||'|'||ProductCommodityCode||'|'||ProductNumberCode||'|'||ValuationMethod||'|'||UOMBase||'|'||Tax FROM NomProducts WHERE FirmID = 5 AND ProductCode = 'P2'"));
            Assert.DoesNotContain("Грешка", boxes);
        }

        [Fact]
        public void ReplacingAllTwiceKeepsExactlyTheSecondImportAndAPageReplacesNothing()
        {
            // Currency and products per firm 5, payment methods global, each replaced in turn.
            foreach (var (window, table) in new (Form, string)[] { (new NomCurrency(5), "NomCurrency"), (new NomProducts(5, false), "NomProducts"), (new NomPaymentMethod(), "NomPaymentMethod") })
            {
                shown(window);
                foreach (int n in new[] { 250, 3 })     // three batches, then one
                {
                    import(window, new[] { new[] { "Код" } }.Concat(Enumerable.Range(0, n).Select(i => new[] { "K" + i, "d", "K" + i, "d" })).ToArray());
                    call(window, "TsmiDelAndInsertAllToDBClick");
                    // The count covers the whole table, so none of the previous import's rows may
                    // survive.
                    Assert.Equal((long)n, sql($"SELECT COUNT(*) FROM {table}"));
                    call(window, "TsmiDelAndInsertAllToDBClick");      // again, from the database page now shown: 100 of 250 must not replace them
                    Assert.Equal((long)n, sql($"SELECT COUNT(*) FROM {table}"));
                }
            }
            Assert.DoesNotContain("Грешка", boxes);
        }

        [Fact]
        public void ImportLeavesAFieldWithoutAColumnLetterEmpty()
        {
            letters = g => g.Rows[0].Cells[g.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ElementAt(1).Index].Value = "";     // the sheet has no second column
            // Every window except contragents and products, each given a blank letter for the
            // second visible column.
            foreach (Form window in new Form[] { new NomAccClient(5), new NomAccNRA(), new NomCurrency(5), new NomDocuments(), new NomPaymentMethod(), new NomUOM(5) })
            {
                import(shown(window), new[] { "Код" }, new[] { "K1" });
                // K1 still reaches the grid from column A, so a blank letter does not stop the
                // import.
                Assert.True(shows(window, "K1"), window.Name);
            }
        }

        [Fact]
        public void ReplaceAllStopsAndSaysSoWhenTheDeleteFails()
        {
            sql("DELETE FROM NomAccNRA");       // so that its page holds the whole table
            // The same eight tables and dialogs as the add test, but windows built up front so the
            // replace handler can be called on the same instance.
            var cases = new (Form window, Func<Form, Form> dialog, string table)[]
            {
                (new NomAccClient(5), w => new NomAccClientNew((NomAccClient)w), "NomAccClient"),
                (new NomAccNRA(), w => new NomAccNRANew((NomAccNRA)w), "NomAccNRA"),
                (new NomContragents(5, false), w => new NomContragentsNew((NomContragents)w, 5), "NomContragents"),
                (new NomCurrency(5), w => new NomCurrencyNew((NomCurrency)w), "NomCurrency"),
                (new NomDocuments(), w => new NomDocumentsNew((NomDocuments)w), "NomDocuments"),
                (new NomPaymentMethod(), w => new NomPaymentMethodNew((NomPaymentMethod)w), "NomPaymentMethod"),
                (new NomProducts(5, false), w => new NomProductsNew((NomProducts)w, 5), "NomProducts"),
                (new NomUOM(5), w => new NomUOMNew((NomUOM)w), "NomUom"),
            };
            foreach (var c in cases)
            {
                // Adds K1 so every table holds at least one row the replace would delete.
                add(c.dialog(shown(c.window)), "K1");
                // Boxed long, compared by value by Assert.Equal after the failed replace.
                object count = sql($"SELECT COUNT(*) FROM {c.table}");
                // A BEFORE DELETE trigger aborts every DELETE on the table with that message, so
                // the replace meets a failing delete.
                sql($"CREATE TRIGGER refuse BEFORE DELETE ON {c.table} BEGIN SELECT RAISE(ABORT, 'database is locked'); END");
                // Clears earlier captions so the assertion sees only boxes from this replace.
                boxes.Clear();
                call(c.window, "TsmiDelAndInsertAllToDBClick");
                // Unchanged count: the rows were neither deleted nor replaced by the grid's rows.
                Assert.Equal(count, sql($"SELECT COUNT(*) FROM {c.table}"));
                Assert.Contains("Грешка", boxes);
                // The trigger name is reused for the next table, so it is dropped first.
                sql("DROP TRIGGER refuse");
            }
        }

        [Fact]
        public void ProductTaxesSurviveReplaceAllAndOpenAfterAnImport()
        {
            // P1 stored for firm 5 with one tax code.
            sql("INSERT INTO NomProducts(FirmID, ProductCode, GoodsServicesID, ProductGroup, Description, ProductCommodityCode, ProductNumberCode, ValuationMethod, UOMBase, UOMStandard, UOMToUOMBaseConversionFactor, Tax) " +
                "VALUES(5, 'P1', '', '', 'Chair', '', '', '', 'H87', 'H87', '1', '100211')");
            var stored = shown(new NomProducts(5, false));
            // Replacing all from the shown grid must write the stored Tax back rather than drop
            // it.
            call(stored, "TsmiDelAndInsertAllToDBClick");
            Assert.Equal("100211", sql("SELECT Tax FROM NomProducts WHERE FirmID = 5"));

            // The Tax button of a row: returns the first code its editor shows, then types codes, one a row, and presses OK, or closes.
            object tax(Form w, int row, params string[] codes)
            {
                object first = null;
                // Points at the Tax column of the given row in the window's grid.
                var click = new DataGridViewCellEventArgs(get<DataGridView>(w, "dgv").Columns["Tax"].Index, row);
                Priv.Modal(() => call(w, "DgvCellContentClick", click), editor =>
                {
                    var g = Priv.Get<DataGridView>(editor, "grid");
                    // first stays null when the editor's grid has no rows.
                    first = g.Rows.Count > 0 ? g.Rows[0].Cells["TaxCode"].Value : null;
                    // With no codes the editor is closed without saving, so the call only reads.
                    if (codes.Length == 0) { editor.Close(); return; }
                    g.Rows[0].Cells["TaxCode"].Value = codes[0];
                    // The first code overwrites row 0 and each further code goes into a newly
                    // added row.
                    foreach (var c in codes.Skip(1)) g.Rows[g.Rows.Add()].Cells["TaxCode"].Value = c;
                    // OK is pressed through its private handler with a null sender.
                    Priv.Call(editor, "BtnOKClick", null, EventArgs.Empty);
                });
                return first;
            }
            tax(stored, 0, "100212", "200212");     // two taxes: the cell shows their count
            // The cell holds the count as the string 2.
            Assert.Equal("2", get<DataGridView>(stored, "dgv").Rows[0].Cells["Tax"].Value);
            add(new NomProductsNew(stored, 5), "P9201");      // the dialog's product takes no tax from the grid's first row
            // Empty string: neither null nor the first row's taxes.
            Assert.Equal("", sql("SELECT Tax FROM NomProducts WHERE ProductCode = 'P9201'"));

            var window = shown(new NomProducts(6, false));      // no products yet
            import(window, new[] { "Код" }, new[] { "P2", "", "", "", "", "", "", "", "", "", "301001" }, new[] { "P3", "", "", "", "", "", "", "", "", "", "" });
            // The imported Tax column opens with P2's single code in the editor.
            Assert.Equal("301001", tax(window, 0));
            // P3's Tax cell was empty, so its editor starts with no rows.
            Assert.Null(tax(window, 1));
        }

        [Fact]
        public void ContragentsSearchWithoutMatchEmptiesTheGrid()
        {
            // export supplies the CompanyStructure text stored beside the plain columns.
            var c = new ContragentsExt { RegistrationNumber = "BG111", Name = "Firm", ID2 = "I1" }.export();
            sql("INSERT INTO NomContragents(FirmID, RegistrationNumber, Name, ID2, type, CompanyStructure) VALUES(5, 'BG111', 'Firm', 'I1', 0, @p0)", c.CompanyStructure);
            var window = shown(new NomContragents(5, false));
            get<TextBox>(window, "txtFind").Text = "zzz";
            // Return with a text that matches nothing must leave the grid with no rows.
            call(window, "TxtFindKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(0, get<DataGridView>(window, "dgv").Rows.Count);
        }

        [Fact]
        public void ContragentsImportFromWorkbookAndAddOnlyTheMissing()
        {
            var known = new ContragentsExt { RegistrationNumber = "BG111", Name = "Known", ID2 = "I1" }.export();
            sql("INSERT INTO NomContragents(FirmID, RegistrationNumber, Name, ID2, type, CompanyStructure) VALUES(5, 'BG111', 'Known', 'I1', 0, @p0)", known.CompanyStructure);
            var window = shown(new NomContragents(5, false));

            import(window, new[] { "ИД", "Име" },
                           new[] { "BG111", "Known", "", "", "", "", "", "N", "", "", "I1", "1", "1" },
                           new[] { "BG222", "Supplier's Ltd", "Supplier Latin", "Sofia;BG", "Ivan;Petrov;Mr", "BG222", "BG80BNBG96611020345678", "Y", "2024-01-01", "2024-12-31", "I2", "N", "Y" });
            DataGridView grid = get<DataGridView>(window, "dgv");
            // Both sheet rows appear in sheet order, BG111 included although it is already stored.
            Assert.Equal(new object[] { "BG111", "BG222" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RegistrationNumber"].Value));
            // Inserts only BG222; BG111 already exists for firm 5.
            call(window, "TsmiInsertIfNotExistsToDBClick");
            import(window, new[] { "ИД", "Име" }, new[] { "BG222", "Supplier's Ltd" });
            call(window, "TsmiInsertIfNotExistsToDBClick");     // again: the name, stored without its apostrophe, is not added twice

            // Two rows for firm 5: BG111 and a single BG222.
            Assert.Equal(2L, sql("SELECT COUNT(*) FROM NomContragents WHERE FirmID = 5"));
            // The apostrophe is dropped from the name, ID2 comes from its column and the row is
            // stored with type 2.
            Assert.Equal(1L, sql("SELECT COUNT(*) FROM NomContragents WHERE RegistrationNumber = 'BG222' AND Name = 'Suppliers Ltd' AND ID2 = 'I2' AND type = 2"));
            // CompanyStructure is read back into a ContragentsExt to reach the fields packed into
            // it.
            var stored = new ContragentsExt(new Contragents { CompanyStructure = (string)sql("SELECT CompanyStructure FROM NomContragents WHERE RegistrationNumber = 'BG222'") });
            // The city is the first ;-separated part of the address cell, the IBAN is the first
            // bank account's first item and the end date is the second date column.
            Assert.Equal("Sofia|BG80BNBG96611020345678|2024-12-31", stored.Address[0].City + "|" + stored.BankAccount[0].Items[0] + "|" + stored.RelatedPartyEndDate);
            Assert.Equal(2, grid.Rows.Count);     // reloaded from the database
            Assert.DoesNotContain("Грешка", boxes);
        }

        [Fact]
        public void ContragentsImportWithOptionalColumnsHiddenKeepsEachFieldInItsColumn()
        {
            var window = shown(new NomContragents(5, true));
            // One sheet column for each visible grid column: no contacts, tax or bank registrations, no dates.
            import(window, new[] { "ИД", "Име" },
                           new[] { "BG222", "Supplier Ltd", "Supplier Latin", "Sofia;BG", "Y", "I2", "N", "Y" });
            // The first grid row, the only one the import adds.
            DataGridViewRow row = get<DataGridView>(window, "dgv").Rows[0];
            // BG222, Y and I2 are the first, fifth and sixth sheet values, so each field took its
            // own column and not the one a hidden column would have held.
            Assert.Equal(new object[] { "BG222", "Y", "I2" }, new[] { "RegistrationNumber", "RelatedParty", "ID2" }.Select(c => row.Cells[c].Value));
            // No contact column was read, so Contact gets no Tag.
            Assert.Null(row.Cells["Contact"].Tag);
        }

        [Fact]
        public void DoubleClickWritesTheChosenRowIntoTheCallingCell()
        {
            sql("INSERT INTO NomProducts(FirmID, ProductCode, GoodsServicesID, ProductGroup, Description, ProductCommodityCode, ProductNumberCode, ValuationMethod, UOMBase, UOMStandard, UOMToUOMBaseConversionFactor, Tax) " +
                "VALUES(5, 'P1', '01', 'G', 'Chair', '94017100', 'EAN', 'FIFO', 'H87', 'H87', '1', '301001')");
            var c = new ContragentsExt { RegistrationNumber = "BG111", Name = "Firm", ID2 = "I1" }.export();
            sql("INSERT INTO NomContragents(FirmID, RegistrationNumber, Name, ID2, type, CompanyStructure) VALUES(5, 'BG111', 'Firm', 'I1', 0, @p0)", c.CompanyStructure);
            // A shown host form holds the calling grid so its cells exist and can take values.
            var host = shown(new Form());
            var parent = new DataGridView();
            host.Controls.Add(parent);
            // Eleven columns, c0 to c10, one for each product field written back.
            for (int i = 0; i < 11; i++) parent.Columns.Add("c" + i, "c" + i);
            parent.Rows.Add();
            // Column 1, row 0, a left button with two clicks; both windows receive these same
            // args.
            var click = new DataGridViewCellMouseEventArgs(1, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));

            // The window is given the calling grid's first cell.
            Form products = shown(new NomProducts(5, false, parent.Rows[0].Cells[0]));
            call(products, "DgvCellMouseDoubleClick", click);
            // P1's fields fill the row from the calling cell onward in column order, ending with
            // the tax code in c10.
            Assert.Equal(new object[] { "P1", "01", "G", "Chair", "94017100", "EAN", "FIFO", "H87", "H87", "1", "301001" }, parent.Rows[0].Cells.Cast<DataGridViewCell>().Select(x => x.Value));
            var tax = Assert.Single((BG.SAFT.Schema.XSD.ProductsProductTax[])parent.Rows[0].Cells[10].Tag);     // what the saved file takes
            // The expected tax type is the code's first three characters.
            Assert.Equal(("301", "301001"), (tax.TaxType, tax.TaxCode));
            // The window disposes itself after writing.
            Assert.True(products.IsDisposed);

            Form contragents = shown(new NomContragents(5, false, parent.Rows[0].Cells[0]));
            call(contragents, "DgvCellMouseDoubleClick", click);
            // Contragents writes the name into the calling cell and the registration number into
            // the next, and puts its CompanyStructure in the first cell's Tag.
            Assert.Equal(new object[] { "Firm", "BG111" }, new[] { parent.Rows[0].Cells[0].Value, parent.Rows[0].Cells[1].Value });
            Assert.Equal("BG111", ((BG.SAFT.Schema.XSD.CompanyStructure)parent.Rows[0].Cells[0].Tag).RegistrationNumber);
        }
    }
}
