/*
 * Moves SAF-T source documents between schema objects and the form's grids and labels, and builds
 * the audit file and company header from what the grids hold. The populate methods add one grid
 * row per invoice, payment or stock movement. Readable values go into cell Values and nested
 * objects into cell Tags. The set and get methods read those rows back, taking Tags as they stand
 * and converting cell text. Counts and totals travel only through label text, which getLabelValue
 * and getLabelAmount recover after the colon. The get methods share the form's hasValue field,
 * reset per row, and HideOptional limits them to the required columns.
 */
using ZalteNor.interfaces;
using BG.SAFT.Schema.XSD;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalteNor
{   
    public partial class MainForm : Form, IExcelProps
    {
        /// <summary>
        /// Fills the sales, purchases and payments labels and grids from one monthly block. Rows
        /// are appended to whatever each grid already holds, since nothing here clears the grids
        /// first.
        /// </summary>
        private void populateControlsSourceDocumentsMonthly(SourceDocumentsMonthly sdm)
        {
            {
                // A null block leaves every label and grid unchanged; each of the three sections
                // below is likewise skipped on its own when its part of sdm is null.
                if (sdm == null) return;
                if (sdm.SalesInvoices != null)
                {
                    // The label text is a prefix, a colon and the value. getLabelValue later
                    // splits on the colon, so the prefix must keep exactly one colon; a value with
                    // its own colon would be cut at it when read back.
                    lblNumberOfSales.Text = "Брой записи: " + sdm.SalesInvoices.NumberOfEntries;
                    // TotalDebit.ToString() formats with the current culture, and getLabelAmount's
                    // decimal.TryParse reads with it too, so the total reads back unchanged under
                    // the same settings. Trim removes the double space after the colon.
                    lblTotalDebitSales.Text = "Сума Дебит:  " + sdm.SalesInvoices.TotalDebit.ToString();
                    lblTotalCreditSales.Text = "Сума Кредит: " + sdm.SalesInvoices.TotalCredit.ToString();
                    // The labels are set even when the invoice array is null, so counts and totals
                    // can show while the grid stays empty.
                    if (sdm.SalesInvoices.Invoice != null)
                    {
                        foreach (InvoiceStructure t in sdm.SalesInvoices.Invoice)
                        {
                            // Rows.Add() with no arguments creates an empty row and returns its
                            // index. The cells are then filled by column name, and a name missing
                            // from the grid throws ArgumentException at the first lookup.
                            int index = gridSales.Rows.Add();
                            DataGridViewRow row = gridSales.Rows[index];

                            if (t.InvoiceNo != null) row.Cells["SalesInvoiceNo"].Value = t.InvoiceNo;
                            // Item holds either customer or supplier info. Only the matching
                            // column gets the name, while its Tag carries the whole object; any
                            // other Item type leaves both columns blank.
                            if (t.Item != null)
                            {
                                if (t.Item is InvoiceStructureCustomerInfo)
                                {
                                    row.Cells["SalesCustomerInfo"].Value = ((InvoiceStructureCustomerInfo)t.Item).Name;
                                    row.Cells["SalesCustomerInfo"].Tag = t.Item;
                                }
                                else if (t.Item is InvoiceStructureSupplierInfo)
                                {
                                    row.Cells["SalesSupplierInfo"].Value = ((InvoiceStructureSupplierInfo)t.Item).Name;
                                    row.Cells["SalesSupplierInfo"].Tag = t.Item;
                                }
                            }
                            if (t.AccountID != null)
                            {
                                row.Cells["SalesAccountID"].Value = t.AccountID;
                            }
                            if (t.BranchStoreNumber != null)
                            {
                                row.Cells["SalesBranchStoreNumber"].Value = t.BranchStoreNumber;
                            }
                            if (t.Period != null)
                            {
                                row.Cells["SalesPeriod"].Value = t.Period;
                            }
                            if (t.PeriodYear != null)
                            {
                                row.Cells["SalesPeriodYear"].Value = t.PeriodYear;
                            }

                            // InvoiceDate is written without any check, as yyyy-MM-dd text, so
                            // every row gets a date string even when the value was never set.
                            row.Cells["SalesInvoiceDate"].Value = t.InvoiceDate.ToString("yyyy-MM-dd");
                            if (t.InvoiceType != null)
                            {
                                row.Cells["SalesInvoiceType"].Value = t.InvoiceType;
                            }
                            if (t.ShipTo != null)
                            {
                                // The city is shown only when a delivery date is specified and an
                                // address exists. The Tag takes ShipTo whenever it is non-null, so
                                // the cell can look blank while still carrying the shipping point.
                                if (t.ShipTo.DeliveryDateSpecified && t.ShipTo.Address != null)
                                {
                                    row.Cells["SalesShipTo"].Value = t.ShipTo.Address.City;
                                }
                                row.Cells["SalesShipTo"].Tag = t.ShipTo;
                            }
                            if (t.ShipFrom != null)
                            {
                                if (t.ShipFrom.DeliveryDateSpecified && t.ShipFrom.Address != null)
                                {
                                    row.Cells["SalesShipFrom"].Value = t.ShipFrom.Address.City;
                                }
                                row.Cells["SalesShipFrom"].Tag = t.ShipFrom;
                            }
                            if (t.PaymentTerms != null)
                            {
                                row.Cells["SalesPaymentTerms"].Value = t.PaymentTerms;
                            }
                            // SelfBillingIndicator is written without a null check through
                            // ToString, so this cell always holds text.
                            row.Cells["SalesSelfBillingIndicator"].Value = t.SelfBillingIndicator.ToString();
                            if (t.SourceID != null)
                            {
                                row.Cells["SalesSourceID"].Value = t.SourceID;
                            }
                            // The posting date is written only when its Specified flag is set, so
                            // an unset date leaves the cell empty rather than showing a default
                            // value.
                            if (t.GLPostingDateSpecified) row.Cells["SalesGLPostingDate"].Value = t.GLPostingDate.ToString("yyyy-MM-dd");
                            if (t.BatchID != null)
                            {
                                row.Cells["SalesBatchID"].Value = t.BatchID;
                            }
                            if (t.SystemID != null)
                            {
                                row.Cells["SalesSystemID"].Value = t.SystemID;
                            }
                            if (t.TransactionID != null)
                            {
                                row.Cells["SalesTransactionID"].Value = t.TransactionID;
                            }
                            if (t.ReceiptNumbers != null)
                            {
                                row.Cells["SalesReceiptNumbers"].Value = t.ReceiptNumbers;
                            }
                            if (t.InvoiceLine != null)
                            {
                                // The cell shows how many lines the invoice has, counted with
                                // LINQ's Count(), while the Tag keeps the line array itself.
                                row.Cells["SalesLines"].Value = t.InvoiceLine.Count();
                                row.Cells["SalesLines"].Tag = t.InvoiceLine;
                            }
                            if (t.InvoiceSettlement != null)
                            {
                                // Only the Amount inside the settlement amount is displayed; the
                                // Tag holds the whole settlement object.
                                row.Cells["SalesSettlement"].Value = t.InvoiceSettlement.SettlementAmount.Amount;
                                row.Cells["SalesSettlement"].Tag = t.InvoiceSettlement;
                            }
                            if (t.InvoiceDocumentTotals != null)
                            {
                                // NetTotal is the only visible total; the other document totals
                                // travel in the Tag.
                                row.Cells["SalesDocumentTotals"].Value = t.InvoiceDocumentTotals.NetTotal;
                                row.Cells["SalesDocumentTotals"].Tag = t.InvoiceDocumentTotals;
                            }
                        }
                        // After filling, the current cell moves to column 3 and then column 0 of
                        // the first row, so selection ends on the first cell. The first step needs
                        // at least four columns in the grid.
                        if (gridSales.Rows.Count > 0)
                        {
                            gridSales.CurrentCell = gridSales.Rows[0].Cells[3];
                            gridSales.CurrentCell = gridSales.Rows[0].Cells[0];
                        }
                    }
                }
                // Purchases repeat the sales mapping with Purchases-prefixed columns, the same
                // null checks and the same label format.
                if (sdm.PurchaseInvoices != null)
                {
                    lblNumberOfPurchases.Text = "Брой записи: " + sdm.PurchaseInvoices.NumberOfEntries;
                    lblTotalDebitPurchases.Text = "Сума Дебит:  " + sdm.PurchaseInvoices.TotalDebit.ToString();
                    lblTotalCreditPurchases.Text = "Сума Кредит: " + sdm.PurchaseInvoices.TotalCredit.ToString();
                    if (sdm.PurchaseInvoices.Invoice != null)
                    {
                        foreach (InvoiceStructure t in sdm.PurchaseInvoices.Invoice)
                        {
                            int index = gridPurchases.Rows.Add();
                            DataGridViewRow row = gridPurchases.Rows[index];
                            // Each purchase row is independent of the sales rows; the same
                            // InvoiceStructure type feeds both grids.
                            if (t.InvoiceNo != null) row.Cells["PurchasesInvoiceNo"].Value = t.InvoiceNo;
                            if (t.Item != null)
                            {
                                if (t.Item is InvoiceStructureCustomerInfo)
                                {
                                    row.Cells["PurchasesCustomerInfo"].Value = ((InvoiceStructureCustomerInfo)t.Item).Name;
                                    row.Cells["PurchasesCustomerInfo"].Tag = t.Item;
                                }
                                else if (t.Item is InvoiceStructureSupplierInfo)
                                {
                                    row.Cells["PurchasesSupplierInfo"].Value = ((InvoiceStructureSupplierInfo)t.Item).Name;
                                    row.Cells["PurchasesSupplierInfo"].Tag = t.Item;
                                }
                            }
                            if (t.AccountID != null)
                            {
                                row.Cells["PurchasesAccountID"].Value = t.AccountID;
                            }
                            if (t.BranchStoreNumber != null)
                            {
                                row.Cells["PurchasesBranchStoreNumber"].Value = t.BranchStoreNumber;
                            }
                            if (t.Period != null)
                            {
                                row.Cells["PurchasesPeriod"].Value = t.Period;
                            }
                            if (t.PeriodYear != null)
                            {
                                row.Cells["PurchasesPeriodYear"].Value = t.PeriodYear;
                            }

                            row.Cells["PurchasesInvoiceDate"].Value = t.InvoiceDate.ToString("yyyy-MM-dd");
                            if (t.InvoiceType != null)
                            {
                                row.Cells["PurchasesInvoiceType"].Value = t.InvoiceType;
                            }
                            if (t.ShipTo != null)
                            {
                                if (t.ShipTo.DeliveryDateSpecified && t.ShipTo.Address != null)
                                {
                                    row.Cells["PurchasesShipTo"].Value = t.ShipTo.Address.City;
                                }
                                row.Cells["PurchasesShipTo"].Tag = t.ShipTo;
                            }
                            if (t.ShipFrom != null)
                            {
                                if (t.ShipFrom.DeliveryDateSpecified && t.ShipFrom.Address != null)
                                {
                                    row.Cells["PurchasesShipFrom"].Value = t.ShipFrom.Address.City;
                                }
                                row.Cells["PurchasesShipFrom"].Tag = t.ShipFrom;
                            }
                            if (t.PaymentTerms != null)
                            {
                                row.Cells["PurchasesPaymentTerms"].Value = t.PaymentTerms;
                            }
                            row.Cells["PurchasesSelfBillingIndicator"].Value = t.SelfBillingIndicator.ToString();
                            if (t.SourceID != null)
                            {
                                row.Cells["PurchasesSourceID"].Value = t.SourceID;
                            }
                            if (t.GLPostingDateSpecified) row.Cells["PurchasesGLPostingDate"].Value = t.GLPostingDate.ToString("yyyy-MM-dd");
                            if (t.BatchID != null)
                            {
                                row.Cells["PurchasesBatchID"].Value = t.BatchID;
                            }
                            if (t.SystemID != null)
                            {
                                row.Cells["PurchasesSystemID"].Value = t.SystemID;
                            }
                            if (t.TransactionID != null)
                            {
                                row.Cells["PurchasesTransactionID"].Value = t.TransactionID;
                            }
                            if (t.ReceiptNumbers != null)
                            {
                                row.Cells["PurchasesReceiptNumbers"].Value = t.ReceiptNumbers;
                            }
                            if (t.InvoiceLine != null)
                            {
                                row.Cells["PurchasesLines"].Value = t.InvoiceLine.Count();
                                row.Cells["PurchasesLines"].Tag = t.InvoiceLine;
                            }
                            if (t.InvoiceSettlement != null)
                            {
                                row.Cells["PurchasesSettlement"].Value = t.InvoiceSettlement.SettlementAmount.Amount;
                                row.Cells["PurchasesSettlement"].Tag = t.InvoiceSettlement;
                            }
                            if (t.InvoiceDocumentTotals != null)
                            {
                                row.Cells["PurchasesDocumentTotals"].Value = t.InvoiceDocumentTotals.NetTotal;
                                row.Cells["PurchasesDocumentTotals"].Tag = t.InvoiceDocumentTotals;
                            }
                        }
                        if (gridPurchases.Rows.Count > 0)
                        {
                            gridPurchases.CurrentCell = gridPurchases.Rows[0].Cells[3];
                            gridPurchases.CurrentCell = gridPurchases.Rows[0].Cells[0];
                        }
                    }

                }
                // Payments have their own shape: a reference number, a transaction date and
                // payment lines in place of invoice lines. The labels use the same
                // prefix-colon-value form.
                if (sdm.Payments != null)
                {
                    lblNumberOfPayments.Text = "Брой записи: " + sdm.Payments.NumberOfEntries;
                    lblTotalDebitPayments.Text = "Сума Дебит:  " + sdm.Payments.TotalDebit.ToString();
                    lblTotalCreditPayments.Text = "Сума Кредит: " + sdm.Payments.TotalCredit.ToString();

                    // As with invoices, the labels are filled even when the payment array is null.
                    if (sdm.Payments.Payment != null)
                    {
                        foreach (PaymentsPayment t in sdm.Payments.Payment)
                        {
                            int index = gridPayments.Rows.Add();
                            DataGridViewRow row = gridPayments.Rows[index];

                            if (t.PaymentRefNo != null) row.Cells["PaymentsRefNo"].Value = t.PaymentRefNo;
                            if (t.Period != null)
                            {
                                row.Cells["PaymentsPeriod"].Value = t.Period;
                            }
                            if (t.PeriodYear != null)
                            {
                                row.Cells["PaymentsPeriodYear"].Value = t.PeriodYear;
                            }
                            if (t.TransactionID != null)
                            {
                                row.Cells["PaymentsTransactionID"].Value = t.TransactionID;
                            }
                            // TransactionDate is written without a check, in the same yyyy-MM-dd
                            // form as invoice dates.
                            row.Cells["PaymentsTransactionDate"].Value = t.TransactionDate.ToString("yyyy-MM-dd");

                            if (t.PaymentMethod != null)
                            {
                                row.Cells["PaymentsPaymentMethod"].Value = t.PaymentMethod;
                            }
                            if (t.Description != null)
                            {
                                row.Cells["PaymentsDescription"].Value = t.Description;
                            }
                            if (t.BatchID != null)
                            {
                                row.Cells["PaymentsBatchID"].Value = t.BatchID;
                            }
                            if (t.SystemID != null)
                            {
                                row.Cells["PaymentsSystemID"].Value = t.SystemID;
                            }
                            if (t.SourceID != null)
                            {
                                row.Cells["PaymentsSourceID"].Value = t.SourceID;
                            }
                            if (t.PaymentLine != null)
                            {
                                // The line count is shown and the payment lines are kept in the
                                // Tag.
                                row.Cells["PaymentsLines"].Value = t.PaymentLine.Count();
                                row.Cells["PaymentsLines"].Tag = t.PaymentLine;
                            }
                            if (t.PaymentSettlement != null)
                            {
                                // Unlike invoices, the settlement cell gets SettlementAmount
                                // directly, not an Amount field inside it.
                                row.Cells["PaymentsSettlement"].Value = t.PaymentSettlement.SettlementAmount;
                                row.Cells["PaymentsSettlement"].Tag = t.PaymentSettlement;
                            }
                            if (t.PaymentDocumentTotals != null)
                            {
                                row.Cells["PaymentsDocumentTotals"].Value = t.PaymentDocumentTotals.NetTotal;
                                row.Cells["PaymentsDocumentTotals"].Tag = t.PaymentDocumentTotals;
                            }
                        }
                        // The same two-step move as the invoice grids, ending on the first cell of
                        // the first row; it needs at least four columns.
                        if (gridPayments.Rows.Count > 0)
                        {
                            gridPayments.CurrentCell = gridPayments.Rows[0].Cells[3];
                            gridPayments.CurrentCell = gridPayments.Rows[0].Cells[0];
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Fills the movement-of-goods labels and grid. setSourceDocumentsOnDemand reads these same
        /// labels and cells back.
        /// </summary>
        private void populateControlsSourceDocumentsOnDemand(SourceDocumentsOnDemand sdo)
        {
            // A null block changes nothing; a null MovementOfGoods likewise leaves labels and grid
            // untouched.
            if (sdo == null) return;
            if (sdo.MovementOfGoods != null)
            {
                // These three labels are read back through getLabelValue and getLabelAmount, so
                // each prefix must keep a single colon.
                lblNumberOfMovementOfGoods.Text = "Брой записи: " + sdo.MovementOfGoods.NumberOfMovementLines;
                lblTotalQuantityReceivedMovementOfGoods.Text = "Общ брой получени стоки: " + sdo.MovementOfGoods.TotalQuantityReceived.ToString();
                lblTotalQuantityIssuedMovementOfGoods.Text = "Общ брой издадени стоки: " + sdo.MovementOfGoods.TotalQuantityIssued.ToString();
                // The labels are set before this check, so they show even when there are no stock
                // movements.
                if (sdo.MovementOfGoods.StockMovement != null)
                {
                    foreach (MovementOfGoodsStockMovement t in sdo.MovementOfGoods.StockMovement)
                    {
                        int index = gridMovementOfGoods.Rows.Add();
                        DataGridViewRow row = gridMovementOfGoods.Rows[index];
                        if (t.MovementReference != null) row.Cells["StockMovementReference"].Value = t.MovementReference;

                        row.Cells["StockMovementDate"].Value = t.MovementDate.ToString("yyyy-MM-dd");
                        // Optional dates are written only when their Specified flag is set. On the
                        // way back the flag comes from whether the cell parses, so a blank cell
                        // stays unspecified.
                        if (t.MovementPostingDateSpecified) row.Cells["StockMovementPostingDate"].Value = t.MovementPostingDate.ToString("yyyy-MM-dd");
                        // Only the time of day is stored as HH:mm:ss text, and the date part is
                        // dropped. Read back with DateTime.TryParse, "14:30:00" becomes the
                        // current day at 14:30:00.
                        if (t.MovementPostingTimeSpecified) row.Cells["StockMovementPostingTime"].Value = t.MovementPostingTime.ToString("HH:mm:ss");
                        if (t.TaxPointDateSpecified) row.Cells["StockMovementTaxPointDate"].Value = t.TaxPointDate.ToString("yyyy-MM-dd");
                        if (t.MovementType != null) row.Cells["StockMovementType"].Value = t.MovementType;
                        if (t.SourceID != null)
                        {
                            row.Cells["StockMovementSourceID"].Value = t.SourceID;
                        }
                        if (t.SystemID != null)
                        {
                            row.Cells["StockMovementSystemID"].Value = t.SystemID;
                        }
                        if (t.DocumentReference != null)
                        {
                            // The cell shows only the document type; the Tag keeps the full
                            // reference, which setSourceDocumentsOnDemand casts back.
                            row.Cells["StockMovementDocumentReference"].Value = t.DocumentReference.DocumentType;
                            row.Cells["StockMovementDocumentReference"].Tag = t.DocumentReference;
                        }
                        // The movement lines have no visible value. The Tag is set on every row,
                        // even to null, and is read back as an array cast.
                        row.Cells["StockMovementLine"].Tag = t.StockMovementLine;
                    }
                    if (gridMovementOfGoods.Rows.Count > 0)
                    {
                        // Only column 0 is targeted here, unlike the other grids, so no minimum
                        // column count beyond one applies.
                        gridMovementOfGoods.CurrentCell = gridMovementOfGoods.Rows[0].Cells[0];
                    }

                }
            }
        }

        /// <summary>
        /// Builds the audit file from the header and the grids, or returns null. The header comment
        /// picks the kind: "m" adds monthly master files, ledger entries and monthly source
        /// documents; "a" adds empty annual blocks; "d" adds on-demand master files and source
        /// documents.
        /// </summary>
        private AuditFile populateAF()
        {
            var af = new AuditFile();
            // A null header or a null header comment skips straight to the final return null.
            af.Header = setHeader();
            if (af.Header != null && af.Header.HeaderComment != null)
            {
                var items = new List<object>();
                // Matching is on the lowercased text, so "M" selects the monthly case. Any other
                // comment, such as "x", adds nothing, and items stays empty.
                switch (af.Header.HeaderComment.ToString().ToLower())
                {
                    case "m":
                        items.Add(setMasterFilesMonthly());
                        items.Add(setGeneralLedgerEntries());
                        items.Add(setSourceDocumentsMonthly());
                        break;
                    case "a":
                        items.Add(new MasterFilesAnnual());
                        items.Add(new SourceDocumentsAnnual());
                        break;
                    case "d":
                        items.Add(setMasterFilesOnDemand());
                        items.Add(setSourceDocumentsOnDemand());
                        break;
                }
                // Count includes every entry added, even a null one returned by a set method, so
                // any matched case sets Items.
                if (items.Count > 0)
                {
                    af.Items = items.ToArray();
                }
                // Items is still null only when no case matched, and that case ends at return null
                // below.
                if (af.Items != null) return af;
            }

            return null;
        }
        /// <summary>
        /// Sales, purchases and payments are each written only when their grid holds a kept row.
        /// As in setGeneralLedgerEntries, the counts and totals come from the summary labels.
        /// </summary>
        private SourceDocumentsMonthly setSourceDocumentsMonthly()
        {
            // Sections left null are absent from sdm. When none of the three grids has a kept row,
            // an empty sdm is returned, not null.
            SourceDocumentsMonthly sdm = new SourceDocumentsMonthly();
            InvoiceStructure[] sales = getSalesInvoiceStructure();
            if (sales != null)
                sdm.SalesInvoices = new SalesInvoices { NumberOfEntries = getLabelValue(lblNumberOfSales), TotalDebit = getLabelAmount(lblTotalDebitSales), TotalCredit = getLabelAmount(lblTotalCreditSales), Invoice = sales };
            InvoiceStructure[] purchases = getPurchasesInvoiceStructure();
            if (purchases != null)
                sdm.PurchaseInvoices = new PurchaseInvoices { NumberOfEntries = getLabelValue(lblNumberOfPurchases), TotalDebit = getLabelAmount(lblTotalDebitPurchases), TotalCredit = getLabelAmount(lblTotalCreditPurchases), Invoice = purchases };
            // Payments follow the same rule: the block is set only when getPaymentsPayment returns
            // an array, with counts and totals again taken from the labels.
            PaymentsPayment[] payments = getPaymentsPayment();
            if (payments != null)
                sdm.Payments = new Payments { NumberOfEntries = getLabelValue(lblNumberOfPayments), TotalDebit = getLabelAmount(lblTotalDebitPayments), TotalCredit = getLabelAmount(lblTotalCreditPayments), Payment = payments };
            return sdm;
        }

        /// <summary>
        /// The reverse of populateControlsSourceDocumentsOnDemand: one stock movement per kept row
        /// of gridMovementOfGoods, with the totals taken from the labels.
        /// </summary>
        private SourceDocumentsOnDemand setSourceDocumentsOnDemand()
        {
            // Rows are read in grid order, so the stock movements keep the order shown on screen.
            List<MovementOfGoodsStockMovement> list = new List<MovementOfGoodsStockMovement>();
            for (int i = 0; i < gridMovementOfGoods.Rows.Count; i++)
            {
                // Rows judged empty by Util.isGridRowEmpty are skipped and never reach the list.
                if (Util.isGridRowEmpty(gridMovementOfGoods, i)) continue;
                DataGridViewRow row = gridMovementOfGoods.Rows[i];
                MovementOfGoodsStockMovement t = new MovementOfGoodsStockMovement();
                // The null-conditional ToString leaves the reference null for an empty cell
                // instead of throwing.
                t.MovementReference = row.Cells["StockMovementReference"].Value?.ToString();
                // MovementDate has no Specified flag. Convert.ToString(null) returns "", which
                // fails to parse, and the out value is then DateTime.MinValue, which is kept.
                DateTime.TryParse(Convert.ToString(row.Cells["StockMovementDate"].Value), out t.MovementDate);
                // Each Specified flag is the TryParse result. A yyyy-MM-dd text written by the
                // populate method parses and sets the flag; an empty cell clears it and leaves the
                // date at MinValue.
                t.MovementPostingDateSpecified = DateTime.TryParse(Convert.ToString(row.Cells["StockMovementPostingDate"].Value), out t.MovementPostingDate);
                t.MovementPostingTimeSpecified = DateTime.TryParse(Convert.ToString(row.Cells["StockMovementPostingTime"].Value), out t.MovementPostingTime);
                t.TaxPointDateSpecified = DateTime.TryParse(Convert.ToString(row.Cells["StockMovementTaxPointDate"].Value), out t.TaxPointDate);
                t.MovementType = row.Cells["StockMovementType"].Value?.ToString();
                t.SourceID = row.Cells["StockMovementSourceID"].Value?.ToString();
                t.SystemID = row.Cells["StockMovementSystemID"].Value?.ToString();
                // The cast returns the object stored in the Tag by the populate method, and a null
                // Tag gives null.
                t.DocumentReference = (MovementOfGoodsStockMovementDocumentReference)row.Cells["StockMovementDocumentReference"].Tag;
                t.StockMovementLine = (MovementOfGoodsStockMovementStockMovementLine[])row.Cells["StockMovementLine"].Tag;
                list.Add(t);
            }
            SourceDocumentsOnDemand sdo = new SourceDocumentsOnDemand();
            // MovementOfGoods is set only when at least one row was kept; otherwise an empty sdo
            // is returned.
            if (list.Any())
                sdo.MovementOfGoods = new MovementOfGoods { NumberOfMovementLines = getLabelValue(lblNumberOfMovementOfGoods), TotalQuantityReceived = getLabelAmount(lblTotalQuantityReceivedMovementOfGoods), TotalQuantityIssued = getLabelAmount(lblTotalQuantityIssuedMovementOfGoods), StockMovement = list.ToArray() };
            return sdo;
        }

        /// <summary>
        /// The text after the label's colon, as setGeneralLedgerEntries reads it.
        /// </summary>
        private static string getLabelValue(Label lbl)
        {
            // For "Label:  12.50" the split gives "Label" and "  12.50", and Trim returns "12.50".
            string[] tmpVal = lbl.Text.Split(':');
            // Text with no colon yields null. With a second colon, only the piece between the
            // first and second colon is returned.
            return tmpVal.Length > 1 ? tmpVal[1].Trim() : null;
        }

        /// <summary>
        /// Returns zero when the label has no colon or the text is not a number in the current
        /// culture. TryParse sets its out value to zero on failure, and the result is not checked.
        /// </summary>
        private static decimal getLabelAmount(Label lbl)
        {
            decimal tmpD;
            decimal.TryParse(getLabelValue(lbl), out tmpD);
            return tmpD;
        }

        /// <summary>
        /// Fills missing tax fields in place, so each entry ends with a type, a code and an amount.
        /// </summary>
        private void checkTaxTypeCode(TaxInformationStructure[] iArr)
        {
            //съществува ли масив се биха го минава
            if (iArr == null)
                return;
            //обхожда масива се биха е по елемента във всеки един от тях се биха се прави проверка
            foreach (TaxInformationStructure tempTaxInfo in iArr)
            {
                // Null type and code become empty strings; values already set are left as they
                // are.
                if (tempTaxInfo.TaxType == null) tempTaxInfo.TaxType = "";
                if (tempTaxInfo.TaxCode == null) tempTaxInfo.TaxCode = "";
                if (tempTaxInfo.TaxAmount == null)
                {
                    // A missing amount becomes a new structure with Amount and CurrencyAmount both
                    // 0.00 and CurrencyCode EUR, the same for every entry filled this way.
                    tempTaxInfo.TaxAmount = new AmountStructure();
                    tempTaxInfo.TaxAmount.Amount = 0.00m;
                    tempTaxInfo.TaxAmount.CurrencyCode = "EUR";
                    tempTaxInfo.TaxAmount.CurrencyAmount = tempTaxInfo.TaxAmount.Amount;
                }
            }
        }

        /// <summary>
        /// Replaces a null City or Country with "" in place. A null point or a null address is left
        /// untouched.
        /// </summary>
        private void checkShippingPointStructure(ShippingPointStructure tempShipping)
        {
            if (tempShipping != null)
            {
                if (tempShipping.Address != null)
                {
                    if (tempShipping.Address.City == null) tempShipping.Address.City = "";
                    if (tempShipping.Address.Country == null) tempShipping.Address.Country = "";
                }
            }
        }
        /// <summary>
        /// Turns each gridAddress row into an AddressStructure and keeps a row only when at least
        /// one cell had a value. Returns null, not an empty array, when no row was kept.
        /// </summary>
        private AddressStructure[] getAddressStructure()
        {
            var tempAddressStructureList = new List<AddressStructure>();
            //циклично се вика за всеки ред и колона изтегляме и записването им в темп променливи
            for (var i = 0; i < gridAddress.Rows.Count; i++)
            {
                var tempAddressStructure = new AddressStructure();
                // hasValue is a form field shared with the other get methods, so it must be reset
                // for each row before any cell is read.
                hasValue = false;
                //"Адрес Тип"
                var tempObject = gridAddress.Rows[i].Cells["AddressType"].Value;
                // With HideOptional set, only City and Country are read, and the other address
                // fields stay null.
                if (!HideOptional)
                {
                    if (tempObject != null)
                    {
                        // getAddressTypeEN turns the cell text into a name that must exactly match
                        // an AddressStructureAddressType member, since Enum.IsDefined with a
                        // string is case-sensitive. Text that fails leaves AddressTypeSpecified
                        // false and does not count as a value.
                        if (Enum.IsDefined(typeof(AddressStructureAddressType), Util.getAddressTypeEN(tempObject.ToString())))
                        {
                            tempAddressStructure.AddressType = Util.parseEnum<AddressStructureAddressType>(Util.getAddressTypeEN(tempObject.ToString()));
                            tempAddressStructure.AddressTypeSpecified = true;
                            hasValue = true;
                        }
                    }

                    //"Улица"
                    tempObject = gridAddress.Rows[i].Cells["StreetName"].Value;
                    if (tempObject != null)
                    {
                        tempAddressStructure.StreetName = tempObject.ToString();
                        hasValue = true;
                    }
                    //"Номер"
                    tempObject = gridAddress.Rows[i].Cells["Number"].Value;
                    if (tempObject != null)
                    {
                        tempAddressStructure.Number = tempObject.ToString();
                        hasValue = true;
                    }
                    tempObject = gridAddress.Rows[i].Cells["AdditionalAddressDetail"].Value;
                    if (tempObject != null)
                    {
                        tempAddressStructure.AdditionalAddressDetail = tempObject.ToString();
                        hasValue = true;
                    }

                    //"Номер на сградата"
                    tempObject = gridAddress.Rows[i].Cells["Building"].Value;
                    if (tempObject != null)
                    {
                        tempAddressStructure.Building = tempObject.ToString();
                        hasValue = true;
                    }

                    tempObject = gridAddress.Rows[i].Cells["PostalCode"].Value;
                    if (tempObject != null)
                    {
                        tempAddressStructure.PostalCode = tempObject.ToString();
                        hasValue = true;
                    }

                    tempObject = gridAddress.Rows[i].Cells["AddrRegion"].Value;
                    if (tempObject != null)
                    {
                        tempAddressStructure.Region = tempObject.ToString();
                        hasValue = true;
                    }
                }
                //"Град"
                tempObject = gridAddress.Rows[i].Cells["City"].Value;
                if (tempObject != null)
                {
                    tempAddressStructure.City = tempObject.ToString();
                    hasValue = true;
                }
                else
                {
                    // A blank City becomes "" without setting hasValue, so a row whose cells are
                    // all blank is still dropped.
                    tempAddressStructure.City = "";
                }

                //"Държава"
                tempObject = gridAddress.Rows[i].Cells["Country"].Value;
                if (tempObject != null)
                {
                    tempAddressStructure.Country = tempObject.ToString();
                    hasValue = true;
                }
                else
                {
                    tempAddressStructure.Country = "";
                }
                // For example, with HideOptional set and only Country filled, the row is kept with
                // City "" and Country as entered.
                if (hasValue) tempAddressStructureList.Add(tempAddressStructure);

            }
            // Callers receive null for an empty grid, which leaves the header's Address unset.
            return tempAddressStructureList.Any() ? tempAddressStructureList.ToArray() : null;

        }

        /// <summary>
        /// Builds one BankAccountStructure per row that has any value, using parallel Items and
        /// ItemsElementName arrays. Each value is added with the choice name that says which
        /// element it is, so index i in one array describes index i in the other.
        /// </summary>
        private BankAccountStructure[] getBankAccountStructure()
        {
            var tempBankAccountStructureList = new List<BankAccountStructure>();

            for (var i = 0; i < gridBankAccount.Rows.Count; i++)
            {
                var tempBankAccountStructure = new BankAccountStructure();
                hasValue = false;
                // The two lists grow together, one entry each per value, and must stay equal in
                // length for the pairing to hold.
                var tempItems = new List<object>();
                var tempItemsElementName = new List<ItemsChoiceType>();
                //"IBAN номер"
                var tempObject = gridBankAccount.Rows[i].Cells["BankAccountIBANNumber"].Value;
                if (tempObject != null)
                {
                    // The add order is IBAN, account name, account number, sort code. With IBAN
                    // and number filled and HideOptional set, Items is [iban, number] and
                    // ItemsElementName is [IBANNumber, AccountNumber].
                    tempItems.Add(tempObject.ToString());
                    tempItemsElementName.Add(ItemsChoiceType.IBANNumber);
                    hasValue = true;
                }
                //"BankAccountAccountName"
                if (!HideOptional)
                {
                    tempObject = gridBankAccount.Rows[i].Cells["BankAccountAccountName"].Value;
                    if (tempObject != null)
                    {
                        tempItems.Add(tempObject.ToString());
                        tempItemsElementName.Add(ItemsChoiceType.AccountName);
                        hasValue = true;
                    }
                }
                //"BankAccountAccountNumber"
                tempObject = gridBankAccount.Rows[i].Cells["BankAccountAccountNumber"].Value;
                if (tempObject != null)
                {
                    tempItems.Add(tempObject.ToString());
                    tempItemsElementName.Add(ItemsChoiceType.AccountNumber);
                    hasValue = true;
                }
                //"BankAccountSortCode" 
                tempObject = gridBankAccount.Rows[i].Cells["BankAccountSortCode"].Tag;
                if (tempObject != null)
                {
                    tempItems.Add((SortCodeStructure) tempObject);
                    tempItemsElementName.Add(ItemsChoiceType.SortCode);
                    hasValue = true;
                }
                // The arrays are attached only for kept rows, so a row with no values adds no
                // account at all.
                if (hasValue)
                {
                    tempBankAccountStructure.Items = tempItems.ToArray();
                    tempBankAccountStructure.ItemsElementName = tempItemsElementName.ToArray();
                    tempBankAccountStructureList.Add(tempBankAccountStructure);
                }
            }
            return tempBankAccountStructureList.Count > 0 ? tempBankAccountStructureList.ToArray() : null;
        }

        /// <summary>
        /// Takes the name and registration number from FirmName and FirmRegNumber and the rest from
        /// four grids. Each of those parts is null when its grid has no kept row.
        /// </summary>
        private CompanyHeaderStructure getCompanyHeaderStructure()
        {
            var tempCompanyHeaderStructure = new CompanyHeaderStructure();
            tempCompanyHeaderStructure.RegistrationNumber = FirmRegNumber;
            tempCompanyHeaderStructure.Name = FirmName;
            tempCompanyHeaderStructure.Address = getAddressStructure();
            tempCompanyHeaderStructure.Contact = getContactInformationStructure();
            tempCompanyHeaderStructure.TaxRegistration = getTaxIDStructure();
            tempCompanyHeaderStructure.BankAccount = getBankAccountStructure();
            return tempCompanyHeaderStructure;
        }

        /// <summary>
        /// Builds one ContactInformationStructure per gridContactPerson row with any value, and
        /// returns null when there are none.
        /// </summary>
        private ContactInformationStructure[] getContactInformationStructure()
        {
            var tempContInfoStructList = new List<ContactInformationStructure>();
            for (var i = 0; i < gridContactPerson.Rows.Count; i++)

            {
                var tempContInfoStruct = new ContactInformationStructure();
                hasValue = false;
                // Title is read before the HideOptional check but is used only when optional
                // fields are included.
                var tempObject = gridContactPerson.Rows[i].Cells["ContactPersonTitle"].Value;
                if (!HideOptional)
                {
                    if (tempObject != null)
                    {
                        // ContactPerson is created by whichever name field is first non-null, so a
                        // row with only telephones, email or fax gets no ContactPerson.
                        if (tempContInfoStruct.ContactPerson == null) tempContInfoStruct.ContactPerson = new PersonNameStructure();
                        tempContInfoStruct.ContactPerson.Title = tempObject.ToString();
                        hasValue = true;
                    }

                    //"ContactPersonInitials"
                    tempObject = gridContactPerson.Rows[i].Cells["ContactPersonInitials"].Value;
                    if (tempObject != null)
                    {
                        if (tempContInfoStruct.ContactPerson == null) tempContInfoStruct.ContactPerson = new PersonNameStructure();
                        tempContInfoStruct.ContactPerson.Initials = tempObject.ToString();
                        hasValue = true;
                    }

                    //"ContactPersonLastNamePrefix"
                    tempObject = gridContactPerson.Rows[i].Cells["ContactPersonLastNamePrefix"].Value;
                    if (tempObject != null)
                    {
                        if (tempContInfoStruct.ContactPerson == null) tempContInfoStruct.ContactPerson = new PersonNameStructure();
                        tempContInfoStruct.ContactPerson.LastNamePrefix = tempObject.ToString();
                        hasValue = true;
                    }

                    //"ContactPersonBirthName"
                    tempObject = gridContactPerson.Rows[i].Cells["ContactPersonBirthName"].Value;
                    if (tempObject != null)
                    {
                        if (tempContInfoStruct.ContactPerson == null) tempContInfoStruct.ContactPerson = new PersonNameStructure();
                        tempContInfoStruct.ContactPerson.BirthName = tempObject.ToString();
                        hasValue = true;
                    }

                    //"ContactPersonSalutation"
                    tempObject = gridContactPerson.Rows[i].Cells["ContactPersonSalutation"].Value;
                    if (tempObject != null)
                    {
                        if (tempContInfoStruct.ContactPerson == null) tempContInfoStruct.ContactPerson = new PersonNameStructure();
                        tempContInfoStruct.ContactPerson.Salutation = tempObject.ToString();
                        hasValue = true;
                    }

                    //"ContactPersonFax"
                    tempObject = gridContactPerson.Rows[i].Cells["ContactPersonFax"].Value;
                    if (tempObject != null)
                    {
                        tempContInfoStruct.Fax = tempObject.ToString();
                        hasValue = true;
                    }

                    //"ContactPersonWebsite"
                    tempObject = gridContactPerson.Rows[i].Cells["ContactPersonWebsite"].Value;
                    if (tempObject != null)
                    {
                        // The website cell is split on commas into several entries, as are the
                        // other list fields below.
                        tempContInfoStruct.Website = tempObject.ToString().Split(',');
                        hasValue = true;
                    }
                }
                //"ContactPersonFirstName"
                tempObject = gridContactPerson.Rows[i].Cells["ContactPersonFirstName"].Value;
                // First and last name are read even with HideOptional set, so a visible name alone
                // keeps the row.
                if (tempObject != null)
                {
                    if (tempContInfoStruct.ContactPerson == null) tempContInfoStruct.ContactPerson = new PersonNameStructure();
                    tempContInfoStruct.ContactPerson.FirstName = tempObject.ToString();
                    hasValue = true;
                }

                //"ContactPersonLastName"
                tempObject = gridContactPerson.Rows[i].Cells["ContactPersonLastName"].Value;
                if (tempObject != null)
                {
                    if (tempContInfoStruct.ContactPerson == null) tempContInfoStruct.ContactPerson = new PersonNameStructure();
                    tempContInfoStruct.ContactPerson.LastName = tempObject.ToString();
                    hasValue = true;
                }

                //"ContactPersonOtherTitles"
                tempObject = gridContactPerson.Rows[i].Cells["ContactPersonOtherTitles"].Value;
                if (tempObject != null)
                {
                    if (tempContInfoStruct.ContactPerson == null) tempContInfoStruct.ContactPerson = new PersonNameStructure();
                    tempContInfoStruct.ContactPerson.OtherTitles = tempObject.ToString().Split(',');
                    hasValue = true;
                }

                //"ContactPersonTelephones"
                tempObject = gridContactPerson.Rows[i].Cells["ContactPersonTelephones"].Value;
                if (tempObject != null)
                {
                    // "111,222" gives two telephones. "111, 222" keeps the leading space in "
                    // 222", because the parts are not trimmed.
                    tempContInfoStruct.Telephone = tempObject.ToString().Split(',');
                    hasValue = true;
                }

                //"ContactPersonEmail"
                tempObject = gridContactPerson.Rows[i].Cells["ContactPersonEmail"].Value;
                if (tempObject != null)
                {
                    tempContInfoStruct.Email = tempObject.ToString().Split(',');
                    hasValue = true;
                }
                if (hasValue) tempContInfoStructList.Add(tempContInfoStruct);
            }
            // Returning null for no rows leaves the header's Contact unset, in the same way as the
            // address and bank account methods.
            return tempContInfoStructList.Count > 0 ? tempContInfoStructList.ToArray() : null;
        }
    }
}
