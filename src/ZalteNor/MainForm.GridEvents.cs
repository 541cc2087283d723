/*
 * Connects the main form's data grids to each other and to editing dialogs. A master row keeps
 * schema objects such as amounts, tax arrays, and invoice and payment lines in its cells' Tag
 * properties. When the current cell moves, a handler reads those Tags and rebuilds the dependent
 * detail grid from scratch. Clicking certain cells opens an auxl.GridViewForm bound to that cell,
 * with the editor picked by a hard-coded column index, and some columns recalculate after the
 * dialog closes. F2 opens lookup dialogs from noms, and product edits rebuild the unit-of-measure
 * grid unless loadFromXML is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Net.Http;

using ZalteNor.auxl;
using ZalteNor.noms;
using BG.SAFT.Schema.XSD;
using ExcelDataReader;
using System.Xml.XPath;
using Newtonsoft.Json;
using ZalteNor.interfaces;
using ZalteNor;
using System.Drawing.Imaging;

namespace ZalteNor
{
    public partial class MainForm : Form, IExcelProps
    {
        /// <summary>
        /// Opens the analysis editor for column 3 of the journal transaction line grid. A RowIndex
        /// of -1 means a header was clicked, so only body cells get through. The case numbers are
        /// column positions, not names, so they must match the grid's column order; moving a column
        /// would send clicks to the wrong editor.
        /// </summary>
        private void gridJournalsTransLine_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                switch (e.ColumnIndex)
                {
                    case 3:
                        // This GridViewForm overload takes HideOptional and FirmID rather than the
                        // form itself, plus the clicked cell and its screen position from
                        // Util.getCellXY; setAnalysisStructure runs before ShowDialog so the
                        // dialog opens already set up for that structure.
                        auxl.GridViewForm gviewForm = new auxl.GridViewForm(this.HideOptional, gridJournalsTransLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridJournalsTransLine, e.RowIndex, e.ColumnIndex), FirmID);

                        gviewForm.setAnalysisStructure();
                        gviewForm.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// Refills the debit, credit and tax detail grids for the journal line that now holds the
        /// current cell. The line's amount is in the Tag of TransLineRecordID, its debit-or-credit
        /// kind in the Tag of TransLineAccountID, and its tax array in the Tag of
        /// TransLineTaxpayerAccountID.
        /// </summary>
        private void gridJournalsTransLine_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentCell is null when no cell is current; in that case nothing is cleared and the
            // detail grids keep what they showed before.
            if (gridJournalsTransLine.CurrentCell != null)
            {
                // Both amount grids are emptied first, so a line with no amount Tag, or with a
                // kind that is neither debit nor credit, never shows the previous line's amount.
                gridTransLineAmountsDebit.Rows.Clear();
                gridTransLineAmountsCredit.Rows.Clear();
                int i = gridJournalsTransLine.CurrentCell.RowIndex;

                if (gridJournalsTransLine.Rows[i].Cells["TransLineRecordID"].Tag != null)
                {
                    AmountStructure amtStruct = (AmountStructure)gridJournalsTransLine.Rows[i].Cells["TransLineRecordID"].Tag;
                    // The kind is read only after the amount Tag is found, so the code relies on
                    // both Tags being set together for a line.
                    ItemChoiceType5 ict = (ItemChoiceType5)gridJournalsTransLine.Rows[i].Cells["TransLineAccountID"].Tag;

                    // Exactly one row goes into either the debit grid or the credit grid; any
                    // other choice value leaves both empty.
                    if (ict.Equals(ItemChoiceType5.DebitAmount))
                    {
                        int rnum = gridTransLineAmountsDebit.Rows.Add();
                        DataGridViewRow dgvrow = gridTransLineAmountsDebit.Rows[rnum];
                        // Amounts are shown with two decimals in the current culture, so 1234.5
                        // becomes 1234.50. The exchange rate is written only when its Specified
                        // flag is set, so an unset rate leaves the cell blank instead of showing a
                        // default.
                        dgvrow.Cells["TransLineAmountsDebitAmount"].Value = amtStruct.Amount.ToString("0.00");
                        dgvrow.Cells["TransLineAmountsDebitCurrencyCode"].Value = amtStruct.CurrencyCode;
                        dgvrow.Cells["TransLineAmountsDebitCurrencyAmount"].Value = amtStruct.CurrencyAmount.ToString("0.00");
                        if (amtStruct.ExchangeRateSpecified)
                            dgvrow.Cells["TransLineAmountsDebitExchangeRate"].Value = amtStruct.ExchangeRate;
                    }
                    else if (ict.Equals(ItemChoiceType5.CreditAmount))
                    {
                        int rnum = gridTransLineAmountsCredit.Rows.Add();
                        DataGridViewRow dgvrow = gridTransLineAmountsCredit.Rows[rnum];
                        dgvrow.Cells["TransLineAmountsCreditAmount"].Value = amtStruct.Amount.ToString("0.00");
                        dgvrow.Cells["TransLineAmountsCreditCurrencyCode"].Value = amtStruct.CurrencyCode;
                        dgvrow.Cells["TransLineAmountsCreditCurrencyAmount"].Value = amtStruct.CurrencyAmount.ToString("0.00");
                        if (amtStruct.ExchangeRateSpecified)
                            dgvrow.Cells["TransLineAmountsCreditExchangeRate"].Value = amtStruct.ExchangeRate;
                    }
                }

                // The tax grid is cleared regardless of the amount Tag, so a line that has taxes
                // but no amount still shows its taxes.
                gridTransLineTaxes.Rows.Clear();
                if (gridJournalsTransLine.Rows[i].Cells["TransLineTaxpayerAccountID"].Tag != null)
                {
                    TaxInformationStructure[] tisArr = (TaxInformationStructure[])gridJournalsTransLine.Rows[i].Cells["TransLineTaxpayerAccountID"].Tag;
                    // One tax row is added per array element, in array order; an empty array
                    // leaves the grid empty.
                    for (int j = 0; j < tisArr.Length; j++)
                    {
                        int rnum = gridTransLineTaxes.Rows.Add();
                        DataGridViewRow dgvrow = gridTransLineTaxes.Rows[rnum];
                        dgvrow.Cells["TransLineTaxType"].Value = tisArr[j].TaxType;
                        dgvrow.Cells["TransLineTaxCode"].Value = tisArr[j].TaxCode;
                        // Each optional value is guarded by its Specified flag or a null check.
                        // Base and base description are written together only when
                        // TaxBaseSpecified is set, so a description without a base is not shown.
                        if (tisArr[j].TaxPercentageSpecified)
                            dgvrow.Cells["TransLineTaxPercentage"].Value = tisArr[j].TaxPercentage;
                        if (tisArr[j].TaxBaseSpecified)
                        {
                            dgvrow.Cells["TransLineTaxBase"].Value = tisArr[j].TaxBase;
                            dgvrow.Cells["TransLineTaxBaseDescription"].Value = tisArr[j].TaxBaseDescription;
                        }
                        // TaxAmount is a separate amount structure; its fields are written only
                        // when it is present and are formatted like the line amounts.
                        if (tisArr[j].TaxAmount != null)
                        {
                            dgvrow.Cells["TransLineTaxAmount"].Value = tisArr[j].TaxAmount.Amount.ToString("0.00");
                            dgvrow.Cells["TransLineTaxAmountCurrencyCode"].Value = tisArr[j].TaxAmount.CurrencyCode;
                            dgvrow.Cells["TransLineTaxAmountCurrencyAmount"].Value = tisArr[j].TaxAmount.CurrencyAmount.ToString("0.00");
                            if (tisArr[j].TaxAmount.ExchangeRateSpecified)
                                dgvrow.Cells["TransLineTaxAmountExchangeRate"].Value = tisArr[j].TaxAmount.ExchangeRate;
                        }
                        // Exemption reason and declaration period are copied as they are; null
                        // values leave the cells empty.
                        dgvrow.Cells["TransLineTaxExemptionReason"].Value = tisArr[j].TaxExemptionReason;
                        dgvrow.Cells["TransLineTaxDeclarationPeriod"].Value = tisArr[j].TaxDeclarationPeriod;
                    }
                }
            }
        }

        /// <summary>
        /// Only column 8 of the movement-of-goods grid reacts to clicks, opening the
        /// document-reference editor on the clicked cell.
        /// </summary>
        private void gridMovementOfGoods_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                switch (e.ColumnIndex)
                {
                    case 8: //StockMovementDocumentReference
                        auxl.GridViewForm gviewForm = new auxl.GridViewForm(this.HideOptional, gridMovementOfGoods.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridMovementOfGoods, e.RowIndex, e.ColumnIndex), FirmID);

                        gviewForm.setMovementOfGoodsStockMovementDocumentReference();
                        gviewForm.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// Passes the StockMovementLine Tag of the newly current movement row to
        /// populateGridMovementOfGoodsLine. Casting a null Tag to an array type yields null, so a
        /// row without lines passes null on; a Tag of any other type would throw
        /// InvalidCastException.
        /// </summary>
        private void gridMovementOfGoods_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMovementOfGoods.CurrentCell != null)
            {
                object parent = gridMovementOfGoods.Rows[gridMovementOfGoods.CurrentCell.RowIndex].Cells["StockMovementLine"].Tag;
                populateGridMovementOfGoodsLine((MovementOfGoodsStockMovementStockMovementLine[])parent);
            }
        }

        /// <summary>
        /// Same pattern one level down: the current line's StockMovementLineTaxInformation Tag goes
        /// to populateGridMovementOfGoodsLineTaxes as a TaxInformationStructure array.
        /// </summary>
        private void gridMovementOfGoodsLine_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridMovementOfGoodsLine.CurrentCell != null)
            {
                object parent = gridMovementOfGoodsLine.Rows[gridMovementOfGoodsLine.CurrentCell.RowIndex].Cells["StockMovementLineTaxInformation"].Tag;
                populateGridMovementOfGoodsLineTaxes((TaxInformationStructure[])parent);
            }
        }

        /// <summary>
        /// Columns 10, 11 and 12 of the payments grid open the line, settlement and document-totals
        /// editors. Unlike the journal and line grids, these use the GridViewForm overload that
        /// takes the form itself.
        /// </summary>
        private void gridPayments_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                switch (e.ColumnIndex)
                {
                    case 10: //tag on Payment Line
                        auxl.GridViewForm gviewForm = new auxl.GridViewForm(this, gridPayments.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPayments, e.RowIndex, e.ColumnIndex));
                        gviewForm.setPaymentsPaymentPaymentLineArr();
                        gviewForm.ShowDialog();
                        // calculatePayments runs after the modal dialog returns, so it sees the
                        // lines as the dialog left them; settlement and totals edits are not
                        // followed by a recalculation.
                        calculatePayments();
                        break;
                    case 11: //tag on Payment Settlement
                        // Reuses the variable declared in case 10, since C# scopes a variable
                        // declared in a switch section to the whole switch block.
                        gviewForm = new auxl.GridViewForm(this, gridPayments.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPayments, e.RowIndex, e.ColumnIndex));
                        gviewForm.setPaymentsPaymentPaymentSettlement();
                        gviewForm.ShowDialog();
                        break;
                    case 12: //tag on DocumentTotals
                        gviewForm = new auxl.GridViewForm(this, gridPayments.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPayments, e.RowIndex, e.ColumnIndex));
                        gviewForm.setPaymentsPaymentPaymentDocumentTotals();
                        gviewForm.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds gridPaymentsLines from the PaymentsPaymentPaymentLine array in the
        /// PaymentsLines Tag of the current payment row. The grid is cleared first, so a payment
        /// without lines shows an empty grid.
        /// </summary>
        private void gridPayments_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridPayments.CurrentCell != null)
            {
                gridPaymentsLines.Rows.Clear();
                object parent = gridPayments.Rows[gridPayments.CurrentCell.RowIndex].Cells["PaymentsLines"].Tag;
                if (parent != null)
                {
                    PaymentsPaymentPaymentLine[] pppLineArr = (PaymentsPaymentPaymentLine[])parent;
                    if (pppLineArr != null)
                    {
                        foreach (PaymentsPaymentPaymentLine pppl in pppLineArr)
                        {
                            int r = gridPaymentsLines.Rows.Add();// inserts a row and returns the number of that row...
                            DataGridViewRow dgvr = gridPaymentsLines.Rows[r];

                            // Each line gets one row, in array order; plain values are copied
                            // directly, and nulls leave cells blank.
                            dgvr.Cells["PaymentsLineNumber"].Value = pppl.LineNumber;
                            dgvr.Cells["PaymentsLineSourceDocumentID"].Value = pppl.SourceDocumentID;
                            dgvr.Cells["PaymentsLineAccountID"].Value = pppl.AccountID;
                            if (pppl.Analysis != null)
                            {
                                // For analysis, and below for tax information, only the first
                                // element is displayed (its AnalysisType or TaxCode). The whole
                                // array is kept in the cell's Tag, and that cell is what
                                // gridPaymentsLine_CellContentClick passes to its editor.
                                dgvr.Cells["PaymentsLineAnalysis"].Value = pppl.Analysis[0].AnalysisType;
                                dgvr.Cells["PaymentsLineAnalysis"].Tag = pppl.Analysis;
                            }
                            dgvr.Cells["PaymentsLineCustomerID"].Value = pppl.CustomerID;
                            dgvr.Cells["PaymentsLineSupplierID"].Value = pppl.SupplierID;
                            // TaxPointDate is written as yyyy-MM-dd only when its Specified flag
                            // is set.
                            if (pppl.TaxPointDateSpecified)
                                dgvr.Cells["PaymentsLineTaxPointDate"].Value = pppl.TaxPointDate.ToString("yyyy-MM-dd");
                            dgvr.Cells["PaymentsLineDescription"].Value = pppl.Description;

                            // The indicator is written only if its enum name, upper-cased, equals
                            // D or C; any other name leaves the cell empty. Upper-casing means a
                            // lowercase name such as d is shown as D.
                            PaymentsPaymentPaymentLineDebitCreditIndicator ppplDCInd = pppl.DebitCreditIndicator;
                            if (ppplDCInd.ToString().ToUpper().Equals("D") | ppplDCInd.ToString().ToUpper().Equals("C"))
                                dgvr.Cells["PaymentsLineDebitCreditIndicator"].Value = ppplDCInd.ToString().ToUpper();

                            // The four amount cells are filled only when PaymentLineAmount is
                            // present; both amounts use two decimals.
                            if (pppl.PaymentLineAmount != null)
                            {
                                dgvr.Cells["PaymentsLineAmount"].Value = pppl.PaymentLineAmount.Amount.ToString("0.00");
                                dgvr.Cells["PaymentsLineAmountCurrencyCode"].Value = pppl.PaymentLineAmount.CurrencyCode;
                                dgvr.Cells["PaymentsLineAmountCurrencyAmount"].Value = pppl.PaymentLineAmount.CurrencyAmount.ToString("0.00");
                                dgvr.Cells["PaymentsLineAmountExchangeRate"].Value = pppl.PaymentLineAmount.ExchangeRate;
                            }
                            if (pppl.TaxInformation != null)
                            {
                                dgvr.Cells["PaymentTaxInformation"].Value = pppl.TaxInformation[0].TaxCode;
                                dgvr.Cells["PaymentTaxInformation"].Tag = pppl.TaxInformation;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// F2 on the payment-method column opens the NomPaymentMethod lookup bound to the current
        /// cell. Other keys, and F2 on other columns, do nothing here.
        /// </summary>
        private void gridPayments_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    if (gridPayments.CurrentCell != null)
                    {
                        // The row index is captured before the dialog opens so it can be compared
                        // with the last row afterwards.
                        var cr = gridPayments.CurrentCell.RowIndex;
                        if (gridPayments.CurrentCell.ColumnIndex == gridPayments.Columns["PaymentsPaymentMethod"].Index)
                        {
                            new noms.NomPaymentMethod(this.gridPayments.CurrentCell, false).ShowDialog();
                            // SuppressKeyPress stops F2 from also reaching the grid, where it
                            // would otherwise put the cell into edit mode.
                            e.SuppressKeyPress = true;
                            // On the last row, if the dialog left it non-empty according to
                            // Util.isGridRowEmpty, marking the current cell dirty and then clean
                            // makes the grid treat the row as edited. With adding rows allowed, it
                            // is then committed and a new blank row appears below it.
                            if (cr == gridPayments.Rows.Count - 1)
                            {
                                if (!Util.isGridRowEmpty(gridPayments, cr))
                                {
                                    gridPayments.NotifyCurrentCellDirty(true);
                                    gridPayments.NotifyCurrentCellDirty(false);
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Column 3 of gridPaymentsLines opens the analysis editor and column 13 the
        /// tax-information editor, each on the clicked cell.
        /// </summary>
        private void gridPaymentsLine_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                switch (e.ColumnIndex)
                {
                    case 3:
                        auxl.GridViewForm gviewForm = new auxl.GridViewForm(this.HideOptional, gridPaymentsLines.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPaymentsLines, e.RowIndex, e.ColumnIndex), FirmID);

                        gviewForm.setAnalysisStructure();
                        gviewForm.ShowDialog();
                        break;
                    case 13: //tax information
                        gviewForm = new auxl.GridViewForm(this.HideOptional, gridPaymentsLines.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPaymentsLines, e.RowIndex, e.ColumnIndex), FirmID);

                        gviewForm.setTaxInformationStructure();
                        gviewForm.ShowDialog();
                        break;
                }
            }
        }
        /// <summary>
        /// Only column 16 of the physical-stock grid reacts to clicks, opening the
        /// stock-characteristics editor.
        /// </summary>
        private void gridPhysicalStock_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                switch (e.ColumnIndex)
                {
                    case 16: //tag on Stock Characteristics
                        auxl.GridViewForm gviewForm = new auxl.GridViewForm(this.HideOptional, gridPhysicalStock.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPhysicalStock, e.RowIndex, e.ColumnIndex), FirmID);

                        gviewForm.setPhysicalStockPhysicalStockEntryStockCharacteristics();
                        gviewForm.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// Column 10 of the products grid opens the tax type and code editor on the clicked cell.
        /// </summary>
        private void gridProducts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                switch (e.ColumnIndex)
                {
                    case 10: //ProductTaxTax tax information
                        auxl.GridViewForm gviewForm = new auxl.GridViewForm(this, gridProducts.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridProducts, e.RowIndex, e.ColumnIndex));

                        gviewForm.setTaxTypeCode();
                        gviewForm.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// When the unit-of-measure column (8) of a product row gets a non-null value,
        /// populateGridUOM rebuilds the unit grid. This is skipped while loadFromXML is true, so
        /// values written during loading do not cause one rebuild per cell. Clearing the cell to
        /// null does not trigger a rebuild.
        /// </summary>
        private void gridProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                switch (e.ColumnIndex)
                {
                    case 8: //tag on UnitOfMeasure
                        if (gridProducts.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                            if (loadFromXML == false)
                                populateGridUOM();
                        break;
                }
            }
        }

        /// <summary>
        /// F2 opens the NomProducts lookup on the current products cell in any column, and F5
        /// reloads the grid through getProducts.
        /// </summary>
        private void gridProducts_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    int cr = gridProducts.CurrentCell.RowIndex;
                    new noms.NomProducts(this.FirmID, this.HideOptional, this.gridProducts.CurrentCell).ShowDialog();
                    e.SuppressKeyPress = true;
                    // The last-row commit works as in gridPayments_KeyDown: if the dialog left the
                    // final row non-empty, toggling the dirty flag makes the grid commit it as a
                    // real row.
                    if (cr == gridProducts.Rows.Count - 1)
                    {
                        if (!Util.isGridRowEmpty(gridProducts, cr))
                        {
                            gridProducts.NotifyCurrentCellDirty(true);
                            gridProducts.NotifyCurrentCellDirty(false);
                        }
                    }
                    break;
                case Keys.F5:
                    getProducts();
                    break;
                case Keys.F10:
                    break;
            }
        }

        /// <summary>
        /// Row removals also rebuild the unit grid, again skipped while loadFromXML is true, so the
        /// unit grid follows deletions as well as UOM edits.
        /// </summary>
        private void gridProducts_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (loadFromXML == false)
                populateGridUOM();
        }

        /// <summary>
        /// In the purchase invoice grid, columns 1 and 2 open the customer and supplier info
        /// editors, 9 and 10 share the shipping-point editor, 19 opens the invoice-line editor, 20
        /// the settlement editor and 21 the document-totals editor.
        /// </summary>
        private void gridPurchases_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                auxl.GridViewForm gviewForm;

                switch (e.ColumnIndex)
                {
                    case 1:
                        gviewForm = new auxl.GridViewForm(this, gridPurchases.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchases, e.RowIndex, e.ColumnIndex));

                        gviewForm.setInvoiceStructureCustomerInfo();
                        gviewForm.ShowDialog();
                        break;
                    case 2: //Supplier Info
                        gviewForm = new auxl.GridViewForm(this, gridPurchases.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchases, e.RowIndex, e.ColumnIndex));

                        gviewForm.setInvoiceStructureSupplierInfo();
                        gviewForm.ShowDialog();
                        break;
                    case 9:
                    case 10: //ShipTo and ShipFrom
                        gviewForm = new auxl.GridViewForm(this, gridPurchases.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchases, e.RowIndex, e.ColumnIndex));

                        gviewForm.setShippingPointStructure();
                        gviewForm.ShowDialog();
                        break;
                    case 19: //Tag on Invoice Lines
                        gviewForm = new auxl.GridViewForm(this, gridPurchases.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchases, e.RowIndex, e.ColumnIndex));

                        // Invoice number and date default to empty strings when their cells are
                        // null, so setInvoiceStructureInvoiceLineArr always receives strings. The
                        // date is passed as the cell's ToString text, without reformatting.
                        string invno = "";
                        string invdt = "";
                        if (gridPurchases.Rows[e.RowIndex].Cells["PurchasesInvoiceNo"].Value != null)
                            invno = gridPurchases.Rows[e.RowIndex].Cells["PurchasesInvoiceNo"].Value.ToString();
                        if (gridPurchases.Rows[e.RowIndex].Cells["PurchasesInvoiceDate"].Value != null)
                            invdt = gridPurchases.Rows[e.RowIndex].Cells["PurchasesInvoiceDate"].Value.ToString();
                        gviewForm.setInvoiceStructureInvoiceLineArr(invno, invdt);
                        gviewForm.ShowDialog();
                        // calculatePurchases runs only after the line editor closes, mirroring
                        // calculatePayments for payment lines.
                        calculatePurchases();
                        break;
                    case 20:
                        gviewForm = new auxl.GridViewForm(this, gridPurchases.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchases, e.RowIndex, e.ColumnIndex));

                        gviewForm.setInvoiceStructureInvoiceSettlement();
                        gviewForm.ShowDialog();
                        break;
                    case 21:
                        gviewForm = new auxl.GridViewForm(this, gridPurchases.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchases, e.RowIndex, e.ColumnIndex));

                        gviewForm.setInvoiceStructureInvoiceDocumentTotals();
                        gviewForm.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the purchase invoice line grid from the InvoiceStructureInvoiceLine array in
        /// the PurchasesLines Tag of the current invoice row. The line-taxes grid is cleared too,
        /// and nothing in this handler refills it.
        /// </summary>
        private void gridPurchases_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridPurchases.CurrentCell != null)
            {
                gridPurchasesInvLine.Rows.Clear();
                gridPurchasesInvLineTaxes.Rows.Clear();
                object parent = gridPurchases.Rows[gridPurchases.CurrentCell.RowIndex].Cells["PurchasesLines"].Tag;
                if (parent != null)
                {
                    InvoiceStructureInvoiceLine[] isilArr = (InvoiceStructureInvoiceLine[])parent;
                    if (isilArr != null)
                    {
                        foreach (InvoiceStructureInvoiceLine isil in isilArr)
                        {
                            int r = gridPurchasesInvLine.Rows.Add();// inserts a row and returns the number of that row...
                            DataGridViewRow dgvr = gridPurchasesInvLine.Rows[r];

                            dgvr.Cells["PurchasesInvLineNumber"].Value = isil.LineNumber;
                            // The number cell's Tag keeps the whole line object, including fields
                            // that have no column here.
                            dgvr.Cells["PurchasesInvLineNumber"].Tag = isil;
                            dgvr.Cells["PurchasesInvLineAccountID"].Value = isil.AccountID;
                            // Analysis is shown only if the array has at least one element; the
                            // first element's AnalysisType is displayed and the full array kept in
                            // the Tag.
                            if (isil.Analysis != null && isil.Analysis.Length > 0)
                            {
                                dgvr.Cells["PurchasesInvLineAnalysis"].Value = isil.Analysis[0].AnalysisType;
                                dgvr.Cells["PurchasesInvLineAnalysis"].Tag = isil.Analysis;
                            }
                            // For order references, the first element's OriginatingON is displayed
                            // and the full array kept in the Tag.
                            if (isil.OrderReferences != null)
                            {
                                dgvr.Cells["PurchasesInvLineOrderReferences"].Value = isil.OrderReferences[0].OriginatingON;
                                dgvr.Cells["PurchasesInvLineOrderReferences"].Tag = isil.OrderReferences;
                            }
                            // The ship-to cell shows the first non-null of Address, DeliveryID and
                            // WarehouseID, checked in that order, using the address's City. For
                            // example, with no address but both IDs, the DeliveryID is shown. The
                            // Tag keeps the whole structure even when none of the three is set.
                            if (isil.ShipTo != null)
                            {
                                if (isil.ShipTo.Address != null)
                                    dgvr.Cells["PurchasesInvLineShipTo"].Value = isil.ShipTo.Address.City;
                                else if (isil.ShipTo.DeliveryID != null)
                                    dgvr.Cells["PurchasesInvLineShipTo"].Value = isil.ShipTo.DeliveryID;
                                else if (isil.ShipTo.WarehouseID != null)
                                    dgvr.Cells["PurchasesInvLineShipTo"].Value = isil.ShipTo.WarehouseID;
                                dgvr.Cells["PurchasesInvLineShipTo"].Tag = isil.ShipTo;
                            }

                            // Ship-from uses the same priority order as ship-to.
                            if (isil.ShipFrom != null)
                            {
                                if (isil.ShipFrom.Address != null)
                                    dgvr.Cells["PurchasesInvLineShipFrom"].Value = isil.ShipFrom.Address.City;
                                else if (isil.ShipFrom.DeliveryID != null)
                                    dgvr.Cells["PurchasesInvLineShipFrom"].Value = isil.ShipFrom.DeliveryID;
                                else if (isil.ShipFrom.WarehouseID != null)
                                    dgvr.Cells["PurchasesInvLineShipFrom"].Value = isil.ShipFrom.WarehouseID;
                                dgvr.Cells["PurchasesInvLineShipFrom"].Tag = isil.ShipFrom;
                            }
                            dgvr.Cells["PurchasesInvLineGoodsServicesID"].Value = isil.GoodsServicesID;
                            dgvr.Cells["PurchasesInvLineProductCode"].Value = isil.ProductCode;
                            dgvr.Cells["PurchasesInvLineProductDescription"].Value = isil.ProductDescription;

                            // Each Delivery item overwrites the same cell, so with several items
                            // the last one of a recognized type is what shows. A DateTime is shown
                            // as yyyy-MM-dd, a delivery period as its from and to dates joined by
                            // " - ", and a string as it is.
                            if (isil.Delivery != null)
                            {
                                foreach (object obj in isil.Delivery.Items)
                                {
                                    if (obj is DateTime)
                                        dgvr.Cells["PurchasesInvLineDelivery"].Value = ((DateTime)obj).ToString("yyyy-MM-dd");
                                    else if (obj is BG.SAFT.Schema.XSD.InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)
                                    {
                                        string ds = string.Format("{0} - {1}",
                                            ((BG.SAFT.Schema.XSD.InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)obj).FromDate.ToString("yyyy-MM-dd"),
                                            ((BG.SAFT.Schema.XSD.InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)obj).ToDate.ToString("yyyy-MM-dd"));
                                        dgvr.Cells["PurchasesInvLineDelivery"].Value = ds;
                                    }
                                    else if (obj is string)
                                        dgvr.Cells["PurchasesInvLineDelivery"].Value = obj.ToString();
                                }
                                dgvr.Cells["PurchasesInvLineDelivery"].Tag = isil.Delivery;
                            }

                            dgvr.Cells["PurchasesInvLineQuantity"].Value = isil.Quantity;
                            dgvr.Cells["PurchasesInvLineInvoiceUOM"].Value = isil.InvoiceUOM;
                            // The conversion factor appears only when its Specified flag is set,
                            // whereas TaxPointDate is formatted unconditionally.
                            if (isil.UOMToUOMBaseConversionFactorSpecified)
                                dgvr.Cells["PurchasesInvLineUOMtoUOMBaseConversionFactor"].Value = isil.UOMToUOMBaseConversionFactor;
                            dgvr.Cells["PurchasesInvLineUnitPrice"].Value = isil.UnitPrice;
                            dgvr.Cells["PurchasesInvLineTaxPointDate"].Value = isil.TaxPointDate.ToString("yyyy-MM-dd");
                            // References are displayed and tagged only when a credit note is
                            // present; a References object without one leaves both the cell and
                            // its Tag empty.
                            if (isil.References != null)
                            {
                                if (isil.References.CreditNote != null)
                                {
                                    dgvr.Cells["PurchasesInvLineReferences"].Value = isil.References.CreditNote.Reference;
                                    dgvr.Cells["PurchasesInvLineReferences"].Tag = isil.References;
                                }
                            }
                            dgvr.Cells["PurchasesInvLineDescription"].Value = isil.Description;

                            if (isil.InvoiceLineAmount != null)
                            {
                                dgvr.Cells["PurchasesInvLineAmount"].Value = isil.InvoiceLineAmount.Amount.ToString("0.00");
                                dgvr.Cells["PurchasesInvLineAmountCurrencyCode"].Value = isil.InvoiceLineAmount.CurrencyCode;
                                dgvr.Cells["PurchasesInvLineAmountCurrencyAmount"].Value = isil.InvoiceLineAmount.CurrencyAmount.ToString("0.00");
                                dgvr.Cells["PurchasesInvLineAmountExchangeRate"].Value = isil.InvoiceLineAmount.ExchangeRate;
                            }
                            // The debit/credit indicator shows the enum member name unchanged; the
                            // payment lines handler, by contrast, upper-cases it and filters for D
                            // or C.
                            dgvr.Cells["PurchasesInvLineDebitCreditIndicator"].Value = isil.DebitCreditIndicator.ToString();

                            // Shipping costs show the raw Amount without two-decimal formatting,
                            // while the Tag keeps the full amount structure.
                            if (isil.ShippingCostsAmount != null)
                            {
                                dgvr.Cells["PurchasesInvLineShippingCostsAmount"].Value = isil.ShippingCostsAmount.Amount;
                                dgvr.Cells["PurchasesInvLineShippingCostsAmount"].Tag = isil.ShippingCostsAmount;
                            }
                        }
                        // Once lines exist, the group box caption gives the invoice number and
                        // date and the 1-based position of the invoice row; for example, the first
                        // row shows 1.
                        if (gridPurchasesInvLine.Rows.Count > 0)
                        {
                            string invno = "";
                            string invdt = "";

                            if (gridPurchases.Rows[gridPurchases.CurrentCell.RowIndex].Cells["PurchasesInvoiceNo"].Value != null)
                                invno = gridPurchases.Rows[gridPurchases.CurrentCell.RowIndex].Cells["PurchasesInvoiceNo"].Value.ToString();
                            if (gridPurchases.Rows[gridPurchases.CurrentCell.RowIndex].Cells["PurchasesInvoiceDate"].Value != null)
                                invdt = gridPurchases.Rows[gridPurchases.CurrentCell.RowIndex].Cells["PurchasesInvoiceDate"].Value.ToString();
                            groupBoxPurchasesInvLines.Text = String.Format("Редове на фактура {0} от {1}  ( ^ ред {2} )", invno, invdt, gridPurchases.CurrentCell.RowIndex + 1);

                            // The first line ends up selected on the line-number cell if that
                            // column is visible, otherwise on the account cell. Setting
                            // CurrentCell raises the line grid's CurrentCellChanged event.
                            gridPurchasesInvLine.CurrentCell = gridPurchasesInvLine.Rows[0].Cells["PurchasesInvLineProductCode"];
                            if (gridPurchasesInvLine.Columns["PurchasesInvLineNumber"].Visible == true)
                                gridPurchasesInvLine.CurrentCell = gridPurchasesInvLine.Rows[0].Cells["PurchasesInvLineNumber"];
                            else
                                gridPurchasesInvLine.CurrentCell = gridPurchasesInvLine.Rows[0].Cells["PurchasesInvLineAccountID"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// F2 on the invoice-type column opens the NomDocuments lookup on that cell and suppresses
        /// the key so the grid does not start editing. The last-row commit then follows as in
        /// gridPayments_KeyDown.
        /// </summary>
        private void gridPurchases_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (gridPurchases.CurrentCell != null)
                {
                    if (gridPurchases.CurrentCell.ColumnIndex == gridPurchases.Columns["PurchasesInvoiceType"].Index)
                    {
                        var cr = gridPurchases.CurrentCell.RowIndex;
                        new noms.NomDocuments(this.gridPurchases.CurrentCell).ShowDialog();
                        e.SuppressKeyPress = true;
                        if (cr == gridPurchases.Rows.Count - 1)
                        {
                            if (!Util.isGridRowEmpty(gridPurchases, cr))
                            {
                                gridPurchases.NotifyCurrentCellDirty(true);
                                gridPurchases.NotifyCurrentCellDirty(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Invoice-line clicks pick an editor by column: 2 analysis, 3 order references, 4 and 5
        /// shipping points, 9 delivery, 15 references, 22 line amount. Because these are positions
        /// rather than names, they must stay aligned with the grid's column order.
        /// </summary>
        private void gridPurchasesInvLine_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                auxl.GridViewForm gviewForm;

                switch (e.ColumnIndex)
                {
                    case 2:
                        gviewForm = new auxl.GridViewForm(this.HideOptional, gridPurchasesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchasesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gviewForm.setAnalysisStructure();
                        gviewForm.ShowDialog();
                        break;
                    case 3:
                        gviewForm = new auxl.GridViewForm(this.HideOptional, gridPurchasesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchasesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gviewForm.setInvoiceStructureInvoiceLineOrderReferencesArr();
                        gviewForm.ShowDialog();
                        break;
                    case 4:
                    case 5:
                        gviewForm = new auxl.GridViewForm(this.HideOptional, gridPurchasesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchasesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gviewForm.setShippingPointStructure();
                        gviewForm.ShowDialog();
                        break;
                    case 9: //Delivery
                        gviewForm = new auxl.GridViewForm(this.HideOptional, gridPurchasesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchasesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gviewForm.setInvoiceStructureInvoiceLineDelivery();
                        gviewForm.ShowDialog();
                        break;
                    case 15:
                        gviewForm = new auxl.GridViewForm(this.HideOptional, gridPurchasesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchasesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gviewForm.setInvoiceStructureInvoiceLineReferences();
                        gviewForm.ShowDialog();
                        break;
                    case 22: //Invoice line Amount
                        gviewForm = new auxl.GridViewForm(this.HideOptional, gridPurchasesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridPurchasesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gviewForm.setAmountStructure();
                        gviewForm.ShowDialog();
                        break;
                    case 6:
                        break;
                    case 7:
                        break;
                    case 8:
                        break;
                }
            }
        }
    }
}
