/*
 * Drives dialog windows by calling their private handlers through reflection, as a click or key
 * would. Priv builds a main window with firm 1 and a database, and runs modal windows with a timer
 * that acts on them once they are up. The tests check three things: the settings window saves five
 * per-firm values that the Excel import window then starts from; the tax picker writes the chosen
 * tax into the grid row it was opened for, and so into the audit file's tax table; and the TARIC
 * search narrows its list.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BG.SAFT.Schema.XSD;
using Xunit;
using ZalteNor.noms;

namespace ZalteNor.Tests
{
    /// <summary>Private members of the windows, reached as their own handlers reach them.</summary>
    static class Priv
    {
        /// <summary>
        /// Covers every instance and static member whatever its access, so private handlers and
        /// fields are found.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Looks the method up by name alone, so the name must not be overloaded on that type, or
        /// GetMethod throws AmbiguousMatchException.
        /// </summary>
        public static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);
        /// <summary>
        /// The cast throws if the field holds something other than a T.
        /// </summary>
        public static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        /// <summary>A main window with a chosen firm and its database, as the Firms menu leaves it.</summary>
        public static MainForm Main()
        {
            var mf = new MainForm { FirmID = 1, FirmName = "Тест", FirmRegNumber = "200000000", FileType = "m", Period = "01.12.2026 - 31.12.2026" };
            // db is private, so the window's database is set by reflection.
            typeof(MainForm).GetField("db", Any).SetValue(mf, new DatabaseHandler());
            return mf;
        }

        /// <summary>Runs open, which shows a modal window, and act on that window once it is up; act must close it.
        /// Windows already open (such as the editor a child editor is opened from) are passed over.</summary>
        public static void Modal(Action open, Action<Form> act)
        {
            Exception err = null;
            // Windows open before the call are remembered, so an editor that opens a child editor
            // is not itself taken for the new window.
            var before = Application.OpenForms.Cast<Form>().ToList();
            // open blocks inside the modal window's message loop; a Windows Forms timer ticks on
            // that loop, so the tick handler runs while the window is shown.
            using (var t = new Timer { Interval = 10 })
            {
                t.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && !before.Contains(x));
                    if (f == null) return;
                    // Stopping first makes act run once, even if it takes longer than a tick.
                    t.Stop();
                    // On failure the window is closed so that open can return, and the error is
                    // thrown after the loop has ended instead of inside it.
                    try { act(f); } catch (Exception x) { err = x; f.Close(); }
                };
                t.Start();
                open();
            }
            if (err != null) throw err;
        }

        /// <summary>Double-click on a row of a picker's grid.</summary>
        public static void DoubleClick(Form f, int row) =>
            Call(f, "DgvCellMouseDoubleClick", null, new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
    }

    public class DialogsTests
    {
        [Fact]
        public void Settings_SavesTheFiveValuesForTheFirm_AndTheImportWindowUsesThem()
        {
            using (var dir = new TempWorkDir())
            {
                var mf = Priv.Main();
                var db = mf.getDbHandler();
                db.setSetting(2, 1, "other firm", "true");
                using (var s = new Settings(mf))
                {
                    // chks is the window's private array of its check boxes, one per setting.
                    var chks = Priv.Get<CheckBox[]>(s, "chks");
                    Assert.Equal(5, chks.Length);
                    // Firm 2's setting 1 is "true", yet all of firm 1's boxes start clear, so the
                    // window reads only its own firm's values.
                    Assert.DoesNotContain(chks, c => c.Checked);
                    chks[0].Checked = chks[2].Checked = chks[4].Checked = true;
                    // OK saves the boxes as the strings "true" and "false", box i under setting
                    // number i+1, as the next assertion shows.
                    Priv.Call(s, "BtnOKClick", null, EventArgs.Empty);
                }
                Assert.Equal(new[] { "true", "false", "true", "false", "true" }, Enumerable.Range(1, 5).Select(n => db.getOneSetting(n, 1)));
                // A new window reads the saved values back into the same boxes.
                using (var s = new Settings(mf))
                    Assert.Equal(new[] { true, false, true, false, true }, Priv.Get<CheckBox[]>(s, "chks").Select(c => c.Checked));

                // XlsToDataTests.Workbook is private and static, so it is called by reflection;
                // given the folder and no rows, it returns the path of a workbook to open.
                string xls = (string)typeof(XlsToDataTests).GetMethod("Workbook", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { dir.Path, new string[0][] });
                // The import window's switches start from these five settings; the three true and
                // two false values come back as the checked boxes and flags asserted below.
                using (var x = new auxl.XlsToData(xls, mf))
                {
                    Assert.True(Priv.Get<CheckBox>(x, "chkSalesAccNapIsClient").Checked && Priv.Get<CheckBox>(x, "chkContragentsAccNapIsClient").Checked);
                    Assert.False(Priv.Get<CheckBox>(x, "chkSetTypeToId").Checked);
                    Assert.Equal(new[] { true, false, true }, new[] { "bResetWrongTARIK", "bResetWrongTaxes", "bResetWrongPaymentMethods" }.Select(f => Priv.Get<bool>(x, f)));
                }
            }
        }

        [Fact]
        public void NomTaxes_OpenedFromGridTaxes_WritesTheChosenTaxIntoThatRow()
        {
            using (new TempWorkDir())
            {
                var mf = Priv.Main();
                var gridTaxes = Priv.Get<DataGridView>(mf, "gridTaxes");
                // A blank row is added to receive the tax.
                int r = gridTaxes.Rows.Add();
                // The picker gets the row's first cell; a double-click then fills that row.
                using (var f = new NomTaxes(gridTaxes.Rows[r].Cells[0]))
                {
                    var dgv = Priv.Get<DataGridView>(f, "dgv");
                    // First throws if the seeded tax table has no code 100212.
                    int pick = dgv.Rows.Cast<DataGridViewRow>().First(x => "100212".Equals(x.Cells["Code"].Value)).Index;
                    Priv.DoubleClick(f, pick);
                }
                var row = gridTaxes.Rows[r];
                // The row gets the tax type 100, that type's description and the chosen code.
                Assert.Equal(new object[] { "100", "ДАНЪК ВЪРХУ ДОБАВЕНАТА СТОЙНОСТ", "100212" },
                    new[] { "TaxesTaxType", "TaxesTaxTypeDescription", "TaxesDetails" }.Select(c => row.Cells[c].Value));
                // The tax table of the audit file is built from the row.
                var entry = ((TaxTableTaxTableEntry[])Priv.Call(mf, "setTaxTableEntry")).Single(e => e.TaxType == "100");
                // setTaxTableEntry builds one entry per tax type from the grid rows; the code's
                // own description checked next is not among the three cells filled above.
                Assert.Equal("100212", entry.TaxCodeDetails.Single().TaxCode);
                Assert.Equal("Данъчна основа на ВОП", entry.TaxCodeDetails[0].Description);
            }
        }

        [Fact]
        public void NomTaric_SearchListsOnlyMatchingCodes()
        {
            using (new TempWorkDir())
            {
                // A handler is created first, so the database and its TARIC table exist before the
                // picker reads them.
                new DatabaseHandler();
                using (var f = new NomTaric())
                {
                    var dgv = Priv.Get<DataGridView>(f, "dgv");
                    // The grid is read again on each call, because a search refills it.
                    string[] codes() => dgv.Rows.Cast<DataGridViewRow>().Select(x => x.Cells["Code"].Value.ToString()).ToArray();
                    int all = codes().Length;
                    string code = codes().Last();
                    // The first six digits of the last listed code form a search that must find
                    // that code.
                    Priv.Get<TextBox>(f, "txtFind").Text = code.Substring(0, 6);
                    // Return in the search box runs the search.
                    Priv.Call(f, "TxtFindKeyDown", null, new KeyEventArgs(Keys.Return));
                    Assert.Contains(code, codes());
                    // Every listed code contains the searched text.
                    Assert.All(codes(), c => Assert.Contains(code.Substring(0, 6), c));
                    Assert.True(codes().Length < all);
                    Priv.Get<TextBox>(f, "txtFind").Text = "no such code";
                    // find is public and runs the same search without a key press.
                    f.find();
                    Assert.Empty(codes());
                }
            }
        }
    }
}
