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
            if (cell == null)
            {
                var host = new DataGridView();
                host.Columns.Add("c", "c");
                cell = host.Rows[host.Rows.Add()].Cells[0];
            }
            cell.Tag = tag;
            var f = mf == null ? new GridViewForm(false, cell, Point.Empty, 1) : new GridViewForm(mf, cell, Point.Empty);
            set(f);
            // Shown modally as its callers show it (closing a modeless form would dispose its grid).
            Priv.Modal(() => f.ShowDialog(), _ => { edit(Priv.Get<DataGridView>(f, "grid")); Priv.Call(f, "BtnOKClick", null, EventArgs.Empty); });
            return cell;
        }

        [Fact]
        public void AddressArray_EditedCityComesBackInTheTag()
        {
            var cell = Edit(new[] { new AddressStructure { City = "София", Country = "BG", StreetName = "Витоша" } },
                f => f.setAddressStructureArr(), g => g.Rows[0].Cells["City"].Value = "Пловдив");
            var a = Assert.Single((AddressStructure[])cell.Tag);
            Assert.Equal(new[] { "Пловдив", "BG", "Витоша" }, new[] { a.City, a.Country, a.StreetName });
            Assert.Equal("Пловдив", cell.Value);
        }

        [Fact]
        public void InvoiceLineArray_EditedQuantityComesBackInTheTag()
        {
            var line = new InvoiceStructureInvoiceLine { AccountID = "702", ProductCode = "P1", Quantity = 2, UnitPrice = 10, DebitCreditIndicator = InvoiceStructureInvoiceLineDebitCreditIndicator.C };
            var cell = Edit(new[] { line }, f => f.setInvoiceStructureInvoiceLineArr("S1", "2026-12-01"), g => g.Rows[0].Cells["Quantity"].Value = "5");
            var l = Assert.Single((InvoiceStructureInvoiceLine[])cell.Tag);
            Assert.Equal(("702", "P1", 5m, 10m), (l.AccountID, l.ProductCode, l.Quantity, l.UnitPrice));
        }

        [Fact]
        public void Transactions_AddedTransactionComesBack_AndMainWindowTotalsFollow()
        {
            using (new TempWorkDir())
            {
                var mf = Priv.Main();
                var journals = Priv.Get<DataGridView>(mf, "gridJournals");
                GeneralLedgerEntriesJournalTransactionTransactionLine L(ItemChoiceType5 dc, decimal a) =>
                    new GeneralLedgerEntriesJournalTransactionTransactionLine { RecordID = "1", AccountID = "411", ItemElementName = dc, Item = new AmountStructure { Amount = a } };
                var t1 = new GeneralLedgerEntriesJournalTransaction { TransactionID = "T1", Description = "Продажба", TransactionLine = new[] { L(ItemChoiceType5.DebitAmount, 100), L(ItemChoiceType5.CreditAmount, 100) } };
                var cell = Edit(new[] { t1 }, f => f.setTransactions("J1"), g =>
                {
                    var r = g.Rows[g.Rows.Add()];
                    r.Cells["TransactionID"].Value = "T2";
                    r.Cells["TransactionLine"].Tag = new[] { L(ItemChoiceType5.DebitAmount, 50) };
                }, mf, journals.Rows[journals.Rows.Add()].Cells[3]);
                var ts = (GeneralLedgerEntriesJournalTransaction[])cell.Tag;
                Assert.Equal(new[] { "T1", "T2" }, ts.Select(t => t.TransactionID));
                Assert.Equal(3, ts.Sum(t => t.TransactionLine.Length));
                Assert.Equal(new[] { "Брой записи: 2", "Сума Дебит:  150.00", "Сума Кредит: 100.00" },
                    new[] { "lblNumberOfEntries", "lblTotalDebit", "lblTotalCredit" }.Select(n => Priv.Get<Label>(mf, n).Text));
            }
        }

        [Fact]
        public void PaymentDocumentTotals_EditsComeBack_AndAnAbsentNetTotalStaysAbsent()
        {
            var cell = Edit(new PaymentsPaymentPaymentDocumentTotals { GrossTotal = 120 }, f => f.setPaymentsPaymentPaymentDocumentTotals(),
                g => g.Rows[0].Cells["GrossTotal"].Value = "150");
            var t = (PaymentsPaymentPaymentDocumentTotals)cell.Tag;
            Assert.Equal((150m, false), (t.GrossTotal, t.NetTotalSpecified));

            t = (PaymentsPaymentPaymentDocumentTotals)Edit(t, f => f.setPaymentsPaymentPaymentDocumentTotals(), g => g.Rows[0].Cells["NetTotal"].Value = "125").Tag;
            Assert.Equal((125m, true, 150m), (t.NetTotal, t.NetTotalSpecified, t.GrossTotal));
        }

        [Fact]
        public void FirmsMenu_OpensFirmSelection_WhichListsNoUnlicensedFirm()
        {
            using (new TempWorkDir())
            {
                var mf = Priv.Main();
                Form shown = null;
                Priv.Modal(() => Priv.Call(mf, "tsmiFirmsClick", null, EventArgs.Empty), f => { shown = f; Assert.Equal(0, Priv.Get<DataGridView>(f, "grid").Rows.Count); f.Close(); });
                Assert.IsType<FirmSelection>(shown);
                Assert.Equal(1, mf.FirmID);
            }
        }

        [Fact]
        public void LineReferences_LoadedCreditNoteSurvivesOK()
        {
            var cn = new InvoiceStructureInvoiceLineReferencesCreditNote { Reference = "КИ-7", Reason = "връщане" };
            var cell = Edit(new InvoiceStructureInvoiceLineReferences { CreditNote = cn }, f => f.setInvoiceStructureInvoiceLineReferences(), g => { });
            Assert.Same(cn, ((InvoiceStructureInvoiceLineReferences)cell.Tag).CreditNote);
            Assert.Equal("КИ-7", cell.Value);
        }
    }
}
