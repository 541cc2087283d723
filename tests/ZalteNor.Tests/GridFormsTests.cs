/*
 * Tests the structure editors end to end. Each test puts a structure or an array in a grid cell's
 * Tag, opens a GridViewForm or GridInsertForm on it and changes the editor's grid. It then presses
 * OK through the private BtnOKClick handler and checks the Tag, the cell's Value or the main
 * window's labels. Edit, Child and Insert share this path: Edit drives one editor on one cell,
 * Child confirms a nested editor opened from a button cell, and Insert drives the insert dialog
 * and returns getProcessedStructure(). Private grids and handlers are reached by name through
 * Priv, so renaming "grid", "BtnOKClick" or a main-window control breaks these tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BG.SAFT.Schema.XSD;
using Xunit;
using ZalteNor.auxl;

namespace ZalteNor.Tests
{
    /// <summary>The structure editors (auxl.GridViewForm): set from the cell's Tag, edit, OK.</summary>
    public class GridFormsTests
    {
        /// <summary>Opens the editor set up by set on a cell holding tag, lets edit change its grid, presses OK and returns the cell.</summary>
        static DataGridViewCell Edit(object tag, Action<GridViewForm> set, Action<DataGridView> edit, MainForm mf = null, DataGridViewCell cell = null)
        {
            // With no cell given, a new grid with one text column and one row supplies it; tests
            // that need the cell inside a main-window grid pass their own, and the
            // ProductTaxEditor test passes one whose Value it has set first.
            if (cell == null)
            {
                var host = new DataGridView();
                host.Columns.Add("c", "c");
                cell = host.Rows[host.Rows.Add()].Cells[0];
            }
            // The Tag is set before set runs, because the editor takes its starting data from the
            // cell's Tag.
            cell.Tag = tag;
            // Without a main window the four-argument constructor is used; passing mf ties the
            // editor to that window, and the Transactions test relies on this to see the window's
            // totals change after OK.
            var f = mf == null ? new GridViewForm(false, cell, Point.Empty, 1) : new GridViewForm(mf, cell, Point.Empty);
            set(f);
            // Shown modally as its callers show it (closing a modeless form would dispose its grid).
            Priv.Modal(() => f.ShowDialog(), _ => { edit(Priv.Get<DataGridView>(f, "grid")); Priv.Call(f, "BtnOKClick", null, EventArgs.Empty); });
            // The same cell is returned, so callers read the Tag and Value that OK wrote back.
            return cell;
        }

        /// <summary>Clicks the button cell (row, col) of an open editor's grid, lets edit fill the child editor that opens and presses its OK.</summary>
        static void Child(DataGridView g, int row, int col, Action<DataGridView> edit) =>
            Priv.Modal(() => Priv.Call(g, "OnCellContentClick", new DataGridViewCellEventArgs(col, row)),
                c => { edit(Priv.Get<DataGridView>(c, "grid")); Priv.Call(c, "BtnOKClick", null, EventArgs.Empty); });

        /// <summary>Shows the insert dialog set up by set from a main window with the optional columns shown, lets edit fill it, presses OK and returns its result.</summary>
        static object Insert(Action<GridInsertForm> set, Action<DataGridView> edit)
        {
            // FirmID is set and chkHideOptional is cleared before the dialog is built, so the
            // optional columns the Insert tests type into are shown.
            var mf = new MainForm { FirmID = 1 };
            Priv.Get<CheckBox>(mf, "chkHideOptional").Checked = false;
            var f = new GridInsertForm("Въвеждане", mf);
            set(f);
            Priv.Modal(() => f.ShowDialog(), _ => { edit(Priv.Get<DataGridView>(f, "grid")); Priv.Call(f, "BtnOKClick", null, EventArgs.Empty); });
            // getProcessedStructure returns object; each caller casts it to the array type its set
            // method builds.
            return f.getProcessedStructure();
        }

        [Fact]
        public void AddressArray_EditedCityComesBackInTheTag()
        {
            // City goes from София to Пловдив while Country and StreetName are left alone.
            var cell = Edit(new[] { new AddressStructure { City = "София", Country = "BG", StreetName = "Витоша" } },
                f => f.setAddressStructureArr(), g => g.Rows[0].Cells["City"].Value = "Пловдив");
            var a = Assert.Single((AddressStructure[])cell.Tag);
            Assert.Equal(new[] { "Пловдив", "BG", "Витоша" }, new[] { a.City, a.Country, a.StreetName });
            // After OK the cell's text follows the edited city, not only the Tag.
            Assert.Equal("Пловдив", cell.Value);
        }

        [Fact]
        public void InvoiceLineArray_EditedQuantityComesBackInTheTag()
        {
            var line = new InvoiceStructureInvoiceLine { AccountID = "702", ProductCode = "P1", Quantity = 2, UnitPrice = 10, DebitCreditIndicator = InvoiceStructureInvoiceLineDebitCreditIndicator.C };
            // The date is typed as 2026-12-5 with a one-digit day and must still parse to 5
            // December 2026; Quantity changes from 2 to 5.
            var cell = Edit(new[] { line }, f => f.setInvoiceStructureInvoiceLineArr("S1", "2026-12-01"), g => { g.Rows[0].Cells["Quantity"].Value = "5"; g.Rows[0].Cells["TaxPointDate"].Value = "2026-12-5"; });
            var l = Assert.Single((InvoiceStructureInvoiceLine[])cell.Tag);
            // AccountID 702, ProductCode P1 and UnitPrice 10 come back unchanged.
            Assert.Equal(("702", "P1", 5m, 10m, new DateTime(2026, 12, 5)), (l.AccountID, l.ProductCode, l.Quantity, l.UnitPrice, l.TaxPointDate));
        }

        [Fact]
        public void Transactions_AddedTransactionComesBack_AndMainWindowTotalsFollow()
        {
            using (new TempWorkDir())
            {
                // The editor is opened on cell 3 of a new journals row, so OK has a main window
                // and a journal row to update.
                var mf = Priv.Main();
                var journals = Priv.Get<DataGridView>(mf, "gridJournals");
                GeneralLedgerEntriesJournalTransactionTransactionLine L(ItemChoiceType5 dc, decimal a) =>
                    new GeneralLedgerEntriesJournalTransactionTransactionLine { RecordID = "1", AccountID = "411", ItemElementName = dc, Item = new AmountStructure { Amount = a } };
                var t1 = new GeneralLedgerEntriesJournalTransaction { TransactionID = "T1", Description = "Продажба", TransactionLine = new[] { L(ItemChoiceType5.DebitAmount, 100), L(ItemChoiceType5.CreditAmount, 100) } };
                var cell = Edit(new[] { t1 }, f => f.setTransactions("J1"), g =>
                {
                    // T2 gets its one debit line of 50 by setting the TransactionLine cell's Tag
                    // directly, with no line editor opened.
                    var r = g.Rows[g.Rows.Add()];
                    r.Cells["TransactionID"].Value = "T2";
                    r.Cells["TransactionLine"].Tag = new[] { L(ItemChoiceType5.DebitAmount, 50) };
                }, mf, journals.Rows[journals.Rows.Add()].Cells[3]);
                var ts = (GeneralLedgerEntriesJournalTransaction[])cell.Tag;
                Assert.Equal(new[] { "T1", "T2" }, ts.Select(t => t.TransactionID));
                // Two lines in T1 plus one in T2 give 3.
                Assert.Equal(3, ts.Sum(t => t.TransactionLine.Length));
                // Debit is 100 + 50 = 150.00 and credit stays 100.00; the entry count is 2, one
                // for each transaction.
                Assert.Equal(new[] { "Брой записи: 2", "Сума Дебит:  150.00", "Сума Кредит: 100.00" },
                    new[] { "lblNumberOfEntries", "lblTotalDebit", "lblTotalCredit" }.Select(n => Priv.Get<Label>(mf, n).Text));
            }
        }

        [Fact]
        public void PaymentDocumentTotals_EditsComeBack_AndAnAbsentNetTotalStaysAbsent()
        {
            // Only GrossTotal is set, and it is typed over from 120 to 150.
            var cell = Edit(new PaymentsPaymentPaymentDocumentTotals { GrossTotal = 120 }, f => f.setPaymentsPaymentPaymentDocumentTotals(),
                g => g.Rows[0].Cells["GrossTotal"].Value = "150");
            var t = (PaymentsPaymentPaymentDocumentTotals)cell.Tag;
            // NetTotal was never entered, so NetTotalSpecified must stay false and not become a
            // specified zero.
            Assert.Equal((150m, false), (t.GrossTotal, t.NetTotalSpecified));

            // The second pass edits the returned object: typing 125 into NetTotal sets
            // NetTotalSpecified, while GrossTotal keeps 150.
            t = (PaymentsPaymentPaymentDocumentTotals)Edit(t, f => f.setPaymentsPaymentPaymentDocumentTotals(), g => g.Rows[0].Cells["NetTotal"].Value = "125").Tag;
            Assert.Equal((125m, true, 150m), (t.NetTotal, t.NetTotalSpecified, t.GrossTotal));
        }

        [Fact]
        public void FirmsMenu_OpensFirmSelection_WhichListsNoUnlicensedFirm_AndRefusesOKWithoutOne()
        {
            using (new TempWorkDir())
            {
                var mf = Priv.Main();
                Form shown = null;
                string refused = null;
                Priv.Modal(() => Priv.Call(mf, "tsmiFirmsClick", null, EventArgs.Empty), f =>
                {
                    shown = f;
                    // Crypt.Encrypt returns null and Crypt.Decrypt throws, so no firm counts as
                    // licensed and the selection grid has no rows.
                    Assert.Equal(0, Priv.Get<DataGridView>(f, "grid").Rows.Count);
                    // OK with no row opens a message box, whose title is kept and which is closed
                    // so the outer dialog can close next.
                    Priv.Modal(() => Priv.Call(f, "BtnOKClick", null, EventArgs.Empty), m => { refused = m.Text; m.Close(); });
                    f.Close();
                });
                Assert.Equal("Грешка", refused);
                Assert.IsType<FirmSelection>(shown);
                // With no firm chosen, FirmID is expected to be 1.
                Assert.Equal(1, mf.FirmID);
            }
        }

        [Fact]
        public void Amounts_AreShownWithTwoDecimals_InTheTaxAnalysisAndTransactionLineEditors()
        {
            var tax = new TaxInformationStructure { TaxType = "100010", TaxCode = "110010", TaxBase = 100, TaxBaseSpecified = true, TaxAmount = new AmountStructure { Amount = 20, CurrencyCode = "BGN", CurrencyAmount = 20 } };
            // The typed 12.5 already reads 12.50 inside the edit callback, before OK, while the
            // Tag gets 12.5m.
            var t = (TaxInformationStructure[])Edit(new[] { tax }, f => f.setTaxInformationStructure(), g => { g.Rows[0].Cells["TaxBase"].Value = "12.5"; Assert.Equal("12.50", g.Rows[0].Cells["TaxBase"].Value); }).Tag;
            Assert.Equal(12.5m, Assert.Single(t).TaxBase);

            var analysis = new AnalysisStructure { AnalysisType = "A1", AnalysisID = "X", AnalysisAmount = new AmountStructure { Amount = 5 } };
            // Typing 7 into the amount cell shows 7.00 at once, as with the tax base.
            Edit(new[] { analysis }, f => f.setAnalysisStructure(), g => { g.Rows[0].Cells["AnalysisAmount"].Value = "7"; Assert.Equal("7.00", g.Rows[0].Cells["AnalysisAmount"].Value); });

            var line = new GeneralLedgerEntriesJournalTransactionTransactionLine { RecordID = "1", AccountID = "411", ItemElementName = ItemChoiceType5.DebitAmount, Item = new AmountStructure { Amount = 100 } };
            // In the transaction-line editor a debit of 150 shows as 150.00.
            Edit(new[] { line }, f => f.setTransactionLines("T1", "2026-12-01", "Продажба"), g => { g.Rows[0].Cells["DebitAmount"].Value = "150"; Assert.Equal("150.00", g.Rows[0].Cells["DebitAmount"].Value); });
        }

        [Fact]
        public void Dates_EnteredForARelatedPartyAndAnOrder_AreMarkedAsSet()
        {
            // Both related-party dates are typed into a company that had none.
            var c = (CompanyStructure)Edit(new CompanyStructure { RegistrationNumber = "C1", Item = "Клиент" }, f => f.setCompanyStructure(), g =>
            {
                g.Rows[0].Cells["RelatedPartyStartDate"].Value = "2026-01-01";
                g.Rows[0].Cells["RelatedPartyEndDate"].Value = "2026-12-31";
            }).Tag;
            // Entering a date must set its Specified flag, since the structure keeps a flag beside
            // each of these optional dates.
            Assert.Equal((true, true, new DateTime(2026, 12, 31)), (c.RelatedPartyStartDateSpecified, c.RelatedPartyEndDateSpecified, c.RelatedPartyEndDate));

            // Editing starts from a null Tag, so the row added here is the only order reference
            // that comes back.
            var o = (InvoiceStructureInvoiceLineOrderReferences[])Edit(null, f => f.setInvoiceStructureInvoiceLineOrderReferencesArr(), g =>
            {
                var r = g.Rows[g.Rows.Add()];
                r.Cells["OriginatingON"].Value = "P-1";
                r.Cells["OrderDate"].Value = "2026-11-30";
            }).Tag;
            // The single reference's OrderDate of 30 November 2026 is marked as set.
            Assert.True(Assert.Single(o).OrderDateSpecified);
        }

        [Fact]
        public void CompanyBankAccount_GetsItsSortCodeFromTheSortCodeEditor()
        {
            var b = (BankAccountStructure[])Edit(null, f => f.setBankAccountStructureArr(), g =>
            {
                int r = g.Rows.Add();
                g.Rows[r].Cells["IBANNumber"].Value = "BG80BNBG96611020345678";
                // Cell 3 of the new account row opens the sort-code editor, filled here with one
                // bank.
                Child(g, r, 3, s => { var sr = s.Rows[s.Rows.Add()]; sr.Cells["RegistrationNumber"].Value = "831919536"; sr.Cells["Name"].Value = "Банка"; });
            }).Tag;
            // The sort code comes back among the account's Items as the only SortCodeStructure,
            // with the bank name stored in Item.
            var sc = Assert.Single(Assert.Single(b).Items.OfType<SortCodeStructure>());
            Assert.Equal(("831919536", "Банка"), (sc.RegistrationNumber, sc.Item));
        }

        [Fact]
        public void PaymentLine_WithoutATaxPointDate_StaysWithoutOne_AndKeepsItsDescription()
        {
            var pl = new PaymentsPaymentPaymentLine { LineNumber = "1", AccountID = "411", Description = "аванс", DebitCreditIndicator = PaymentsPaymentPaymentLineDebitCreditIndicator.D, PaymentLineAmount = new AmountStructure { Amount = 10 } };
            // OK with no edits and no TaxPointDate on the line.
            var back = (PaymentsPaymentPaymentLine[])Edit(new[] { pl }, f => f.setPaymentsPaymentPaymentLineArr(), g => { }).Tag;
            // An absent date stays absent: TaxPointDateSpecified is false, and the Description
            // аванс is kept.
            Assert.False(Assert.Single(back).TaxPointDateSpecified);
            Assert.Equal("аванс", back[0].Description);
        }

        [Fact]
        public void ListsKeptInOneCell_ComeBackUnchangedOnOK()
        {
            // Each of Telephone and Email holds two strings in one cell.
            var contact = new ContactInformationStructure { ContactPerson = new PersonNameStructure { LastName = "Иванов" }, Telephone = new[] { "111", "222" }, Email = new[] { "a@b.bg", "c@d.bg" } };
            var c = Assert.Single((ContactInformationStructure[])Edit(new[] { contact }, f => f.setContactInformationStructureArr(), g => { }).Tag);
            // All four strings come back in their order.
            Assert.Equal(new[] { "111", "222", "a@b.bg", "c@d.bg" }, c.Telephone.Concat(c.Email));
            // OtherTitles, two titles in one cell, survive an OK with no edits.
            var person = (PersonNameStructure)Edit(new PersonNameStructure { LastName = "Иванов", OtherTitles = new[] { "д-р", "проф." } }, f => f.setPersonNameStructure(), g => { }).Tag;
            Assert.Equal(new[] { "д-р", "проф." }, person.OtherTitles);
        }

        [Fact]
        public void StructuresWithAPartLeftOut_OpenAndComeBack()
        {
            // A customer imported without the city and country columns: its billing address is added in the editor.
            var customer = (InvoiceStructureCustomerInfo)Edit(new InvoiceStructureCustomerInfo { CustomerID = "10123456786", Name = "Фирма" }, f => f.setInvoiceStructureCustomerInfo(),
                g => Child(g, 0, 2, a => { var r = a.Rows[a.Rows.Add()]; r.Cells["City"].Value = "София"; r.Cells["Country"].Value = "BG"; })).Tag;
            // Cell 2 of the customer editor opened the address editor, and its row became the
            // BillingAddress the customer lacked.
            Assert.Equal("София", customer.BillingAddress.City);
            // Stock characteristics read from a file with codes and no values.
            var stock = (PhysicalStockPhysicalStockEntryStockCharacteristics)Edit(new PhysicalStockPhysicalStockEntryStockCharacteristics { StockCharacteristic = new[] { "цвят" } },
                f => f.setPhysicalStockPhysicalStockEntryStockCharacteristics(), g => { }).Tag;
            // A characteristic code with no value comes back as the same one-item array.
            Assert.Equal(new[] { "цвят" }, stock.StockCharacteristic);
        }

        [Fact]
        public void ProductTaxEditor_OnAProductWithoutTax_AddsNoTax()
        {
            var host = new DataGridView();
            host.Columns.Add("c", "c");
            var cell = host.Rows[host.Rows.Add()].Cells[0];
            cell.Value = DBNull.Value; // an empty cell of the bound products grid
            // setTaxTypeCode on a cell whose Value is DBNull and whose Tag is null must leave the
            // Tag null after OK.
            Assert.Null(Edit(null, f => f.setTaxTypeCode(), g => { }, null, cell).Tag);
        }

        [Fact]
        public void InsertedMovementLine_GetsItsShippingPointsFromTheirEditor_WithADateOnlyWhenOneIsSet()
        {
            var lines = (MovementOfGoodsStockMovementStockMovementLine[])Insert(f => f.setMovementOfGoodsStockMovementLine(), g =>
            {
                int r = g.Rows.Add();
                g.Rows[r].Cells["StockMovementLineProductCode"].Value = "P1";
                // Cell 5 opens the ShipTo editor; this point gets warehouse W1 and a delivery
                // date.
                Child(g, r, 5, s => { int p = s.Rows.Add(); s.Rows[p].Cells["WarehouseID"].Value = "W1"; s.Rows[p].Cells["DeliveryDate"].Value = "2026-11-12"; });
                // Cell 6 opens the ShipFrom editor; this point gets warehouse W2 and no date.
                Child(g, r, 6, s => s.Rows[s.Rows.Add()].Cells["WarehouseID"].Value = "W2");
            });
            var l = Assert.Single(lines);
            Assert.Equal(("W1", "W2"), (l.ShipTo?.WarehouseID, l.ShipFrom?.WarehouseID));
            // ShipTo's date of 12 November 2026 is marked as set.
            Assert.Equal((true, new DateTime(2026, 11, 12)), (l.ShipTo.DeliveryDateSpecified, l.ShipTo.DeliveryDate));
            // Reopening ShipFrom and pressing OK must not mark a date that was never entered.
            Assert.False(((ShippingPointStructure)Edit(l.ShipFrom, f => f.setShippingPointStructure(), g => { }).Tag).DeliveryDateSpecified);
            // Typed over in the cell's text box, as a user does: a cleared date is left out, a new one kept.
            ShippingPointStructure Retyped(string text) => (ShippingPointStructure)Edit(l.ShipTo, f => f.setShippingPointStructure(), g =>
            {
                // Going through BeginEdit and the editing control takes the path of a user typing,
                // not the direct Value assignments used elsewhere.
                g.CurrentCell = g.Rows[0].Cells["DeliveryDate"];
                g.BeginEdit(false);
                g.EditingControl.Text = text;
                g.EndEdit();
            }).Tag;
            // An emptied date box clears DeliveryDateSpecified, even on a point that had a date.
            Assert.False(Retyped("").DeliveryDateSpecified);
            // A newly typed date, 30 November 2026, is kept.
            Assert.Equal(new DateTime(2026, 11, 30), Retyped("2026-11-30").DeliveryDate);
        }

        [Fact]
        public void InsertedTaxes_KeepTheCurrencyAndRate_OfTheAmountEditorOrTypedIntoTheRow()
        {
            var taxes = (TaxInformationStructure[])Insert(f => f.setTaxes(), g =>
            {
                int r = g.Rows.Add();
                g.Rows[r].Cells["TaxType"].Value = "100010";
                g.Rows[r].Cells["TaxCode"].Value = "110010";
                // Cell 5 opens the amount editor, whose one row becomes the first tax's TaxAmount:
                // 20 BGN at rate 1.95583.
                Child(g, r, 5, a =>
                {
                    var ar = a.Rows[a.Rows.Add()];
                    ar.Cells["Amount"].Value = "20";
                    ar.Cells["CurrencyCode"].Value = "BGN";
                    ar.Cells["CurrencyAmount"].Value = "20";
                    ar.Cells["ExchangeRate"].Value = "1.95583";
                });
                // The second row gets its amount typed into the flat TaxAmount cells: 4.00, USD,
                // 2.21 in currency, rate 1.80851.
                var typed = g.Rows[g.Rows.Add()];
                foreach (var (c, v) in new[] { ("TaxType", "100010"), ("TaxCode", "110010"), ("TaxAmount", "4.00"), ("TaxAmountCurrencyCode", "USD"), ("TaxAmountCurrencyAmount", "2.21"), ("TaxAmountExchangeRate", "1.80851") })
                    typed.Cells[c].Value = v;
            });
            Assert.Equal(2, taxes.Length);
            var amount = taxes[0].TaxAmount;
            // The rate from the amount editor is kept and marked as set.
            Assert.Equal((20m, "BGN", true, 1.95583m), (amount.Amount, amount.CurrencyCode, amount.ExchangeRateSpecified, amount.ExchangeRate));
            amount = taxes[1].TaxAmount;
            // The rate typed into the row is also kept and marked, with the currency code and
            // currency amount.
            Assert.Equal((4m, "USD", 2.21m, true, 1.80851m), (amount.Amount, amount.CurrencyCode, amount.CurrencyAmount, amount.ExchangeRateSpecified, amount.ExchangeRate));
        }

        [Fact]
        public void LineReferences_CreditNoteAddedInANewLineComesBack()
        {
            // Cell 0 of row 0 opens the credit-note editor on a Tag that started null, and a new
            // line is added there.
            var r = (InvoiceStructureInvoiceLineReferences)Edit(null, f => f.setInvoiceStructureInvoiceLineReferences(),
                g => Child(g, 0, 0, c => { var cr = c.Rows[c.Rows.Add()]; cr.Cells["Reference"].Value = "КИ-1"; cr.Cells["Reason"].Value = "отстъпка"; })).Tag;
            // The null-conditional chain makes a missing result fail the assertion instead of
            // throwing.
            Assert.Equal("КИ-1", r?.CreditNote?.Reference);
        }

        [Fact]
        public void LineReferences_LoadedCreditNoteSurvivesOK()
        {
            var cn = new InvoiceStructureInvoiceLineReferencesCreditNote { Reference = "КИ-7", Reason = "връщане" };
            // OK with no edits on a references structure that already holds a credit note.
            var cell = Edit(new InvoiceStructureInvoiceLineReferences { CreditNote = cn }, f => f.setInvoiceStructureInvoiceLineReferences(), g => { });
            // Assert.Same requires the very same CreditNote instance, and the cell shows its
            // reference КИ-7.
            Assert.Same(cn, ((InvoiceStructureInvoiceLineReferences)cell.Tag).CreditNote);
            Assert.Equal("КИ-7", cell.Value);
        }
    }
}
