/*
 * Handles user input on the main form's grids and menu. Clicks on certain cells open an
 * auxl.GridViewForm editor bound to the clicked cell, and F2 opens a noms picker for the current
 * cell. Moving the current row refills dependent grids from objects kept in cell Tag properties:
 * selecting a sales invoice reads its InvoiceStructureInvoiceLine array from the SalesLines Tag
 * and fills gridSalesInvLine, storing each line in its SalesInvLineNumber Tag; making a line
 * current then fills the tax grid from that line's TaxInformation. Form-level handlers save
 * splitter positions on close, reset them with Ctrl+R, check program components on first show and
 * enable firm-dependent menu items by FirmID.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using BG.SAFT.Schema.XSD;

namespace ZalteNor {
    public partial class MainForm : Form, interfaces.IExcelProps {
        //// Suppliers Title (Contragent на ляво) ////
        private void gridSuppliers_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // Header-row clicks arrive with RowIndex -1, so only data rows open an editor; only
            // column 0 has a case, and clicks on other columns fall through the switch without
            // action.
            if (e.RowIndex > -1) {
                auxl.GridViewForm gridForm;
                switch (e.ColumnIndex) {
                    case 0:
                        // The editor receives this form, the clicked cell and the result of
                        // Util.getCellXY for that cell; setCompanyStructure is called before
                        // ShowDialog, so the dialog is configured before it is shown modally.
                        gridForm = new auxl.GridViewForm(this, gridSuppliers.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSuppliers, e.RowIndex, e.ColumnIndex));
                        gridForm.setCompanyStructure();
                        gridForm.ShowDialog();
                        break;
                }
            }
        }
        //// Suppliers Title (Contragent на ляво) F2 to Nom.Contragent ///
        private void gridSuppliers_KeyDown(object sender, KeyEventArgs e) {
            // F2 opens the contragent nomenclature for the current cell, passing FirmID and
            // HideOptional along with the cell.
            if (e.KeyCode == Keys.F2) {
                // The row index is captured before the dialog opens; the test below compares it
                // with the row count as it stands after the dialog closes.
                int cri = gridSuppliers.CurrentCell.RowIndex;
                new noms.NomContragents(FirmID, this.HideOptional, gridSuppliers.CurrentCell).ShowDialog();
                // Suppressing the key press keeps the grid from also handling F2 itself, which in
                // DataGridView would start editing the cell.
                e.SuppressKeyPress = true;
                // Only the last row needs this: when the picker has left data in it, toggling the
                // dirty flag on and then off makes the grid register an edit of the current cell
                // without leaving it marked dirty.
                if (cri == gridSuppliers.Rows.Count - 1) {
                    if (!Util.isGridRowEmpty(gridSuppliers, cri)) {
                        gridSuppliers.NotifyCurrentCellDirty(true);
                        gridSuppliers.NotifyCurrentCellDirty(false);
                    }
                }
            }
        }
        //// Purchases Invoices ////
        // Purchases Invoices Lines
        private void gridPurchasesInvLine_CurrentCellChanged(object sender, EventArgs e) {
            // CurrentCell can be null, for instance while the grid has no rows, and then the
            // handler does nothing.
            if (gridPurchasesInvLine.CurrentCell != null) {
                // The tax grid is cleared first, so it shows only the newly selected line's taxes
                // and stays empty when that line has no stored object or no TaxInformation.
                gridPurchasesInvLineTaxes.Rows.Clear();
                int crPurchInvLine = gridPurchasesInvLine.CurrentCell.RowIndex;
                // The row's invoice-line object is expected in the Tag of the
                // PurchasesInvLineNumber cell; rows without it show no taxes.
                if (gridPurchasesInvLine.Rows[crPurchInvLine].Cells["PurchasesInvLineNumber"].Tag != null) {
                    InvoiceStructureInvoiceLine ivsl = (InvoiceStructureInvoiceLine)gridPurchasesInvLine.Rows[crPurchInvLine].Cells["PurchasesInvLineNumber"].Tag;
                    TaxInformationStructure[] ivsl_TaxInformation = ivsl.TaxInformation;
                    if (ivsl_TaxInformation != null) {
                        // One tax row is added per TaxInformation entry, in array order; Rows.Add
                        // returns the new row's index, which is used to fetch that row.
                        for (int i = 0; i < ivsl_TaxInformation.Length; i++) {
                            int x = gridPurchasesInvLineTaxes.Rows.Add();
                            DataGridViewRow gridPurchasesInvLineTaxes_Row = gridPurchasesInvLineTaxes.Rows[x];
                            gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxType"].Value = ivsl_TaxInformation[i].TaxType;
                            gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxCode"].Value = ivsl_TaxInformation[i].TaxCode;
                            // Percentage, base and exchange rate are written only when their
                            // Specified flag is true, otherwise their cells stay empty; the base
                            // description follows the TaxBase flag.
                            if (ivsl_TaxInformation[i].TaxPercentageSpecified) gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxPercentage"].Value = ivsl_TaxInformation[i].TaxPercentage;
                            if (ivsl_TaxInformation[i].TaxBaseSpecified) {
                                gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxBase"].Value = ivsl_TaxInformation[i].TaxBase;
                                gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxBaseDescription"].Value = ivsl_TaxInformation[i].TaxBaseDescription;
                            }
                            // When TaxAmount is absent, all amount, currency and exchange rate
                            // cells for this entry stay empty.
                            if (ivsl_TaxInformation[i].TaxAmount != null) {
                                // Amounts are written as text with two decimals, so 12.5 shows as
                                // 12.50 and 3.456 as 3.46, using the current culture's decimal
                                // separator.
                                gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxAmount"].Value = ivsl_TaxInformation[i].TaxAmount.Amount.ToString("0.00");
                                gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxAmountCurrencyCode"].Value = ivsl_TaxInformation[i].TaxAmount.CurrencyCode;
                                gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxAmountCurrencyAmount"].Value = ivsl_TaxInformation[i].TaxAmount.CurrencyAmount.ToString("0.00");
                                if (ivsl_TaxInformation[i].TaxAmount.ExchangeRateSpecified) gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxAmountExchangeRate"].Value = ivsl_TaxInformation[i].TaxAmount.ExchangeRate;
                            }
                            // Exemption reason and declaration period are copied as they are, null
                            // included.
                            gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxExemptionReason"].Value = ivsl_TaxInformation[i].TaxExemptionReason;
                            gridPurchasesInvLineTaxes_Row.Cells["PurchasesInvLineTaxDeclarationPeriod"].Value = ivsl_TaxInformation[i].TaxDeclarationPeriod;
                        }
                    }
                }
            }
        }
        //// Products ////
        //// Products F2 to Nom.UOM ////
        private void gridUom_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F2) {
                // Nothing happens when the grid has no current cell.
                if (gridUOM.CurrentCell != null) {
                    int cr = gridUOM.CurrentCell.RowIndex;
                    // The UOM picker gets FirmID and the current cell; after it closes, the same
                    // last-row dirty toggle as in the supplier grid is applied.
                    new noms.NomUOM(FirmID, gridUOM.CurrentCell).ShowDialog();
                    e.SuppressKeyPress = true;
                    if (cr == gridUOM.Rows.Count - 1) {
                        if (!Util.isGridRowEmpty(gridUOM, cr)) {
                            gridUOM.NotifyCurrentCellDirty(true);
                            gridUOM.NotifyCurrentCellDirty(false);
                        }
                    }
                }
            }
        }
        //// Taxes ////
        //// Taxes F2 to Nom.Taxes ////
        private void gridTaxes_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex > -1) {
                auxl.GridViewForm gridForm;
                switch (e.ColumnIndex) {
                    // Only column 2 of the tax grid opens an editor, configured by
                    // setTaxTableTaxTableEntryTaxCodeDetailsArr before it is shown modally.
                    case 2:
                        gridForm = new auxl.GridViewForm(this, gridTaxes.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridTaxes, e.RowIndex, e.ColumnIndex));
                        gridForm.setTaxTableTaxTableEntryTaxCodeDetailsArr();
                        gridForm.ShowDialog();
                        break;
                }
            }
        }
        private void gridTaxes_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F2) {
                if (gridTaxes.CurrentCell != null) {
                    int cr = gridTaxes.CurrentCell.RowIndex;
                    // The tax nomenclature gets only the current cell, with no FirmID, unlike the
                    // supplier and UOM pickers.
                    new noms.NomTaxes(gridTaxes.CurrentCell).ShowDialog();
                    e.SuppressKeyPress = true;
                    if (cr == gridTaxes.Rows.Count - 1) {
                        if (!Util.isGridRowEmpty(gridTaxes, cr)) {
                            gridTaxes.NotifyCurrentCellDirty(true);
                            gridTaxes.NotifyCurrentCellDirty(false);
                        }
                    }
                }
            }
        }
        //// Sales ////
        //// Sales Invoices ////
        private void gridSales_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex > -1) {
                auxl.GridViewForm gridForm;
                switch (e.ColumnIndex) {
                    case 1: // CustomerInfo
                        gridForm = new auxl.GridViewForm(this, gridSales.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSales, e.RowIndex, e.ColumnIndex));
                        gridForm.setInvoiceStructureCustomerInfo();
                        gridForm.ShowDialog();
                        break;
                    case 2: // SupplierInfo
                        gridForm = new auxl.GridViewForm(this, gridSales.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSales, e.RowIndex, e.ColumnIndex));
                        gridForm.setInvoiceStructureSupplierInfo();
                        gridForm.ShowDialog();
                        break;
                    // Columns 9 and 10 share one case, so both open the shipping point editor,
                    // each on its own clicked cell.
                    case 9:
                    case 10:
                        gridForm = new auxl.GridViewForm(this, gridSales.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSales, e.RowIndex, e.ColumnIndex));
                        gridForm.setShippingPointStructure();
                        gridForm.ShowDialog();
                        break;
                    case 19: // SalesLines
                        gridForm = new auxl.GridViewForm(this, gridSales.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSales, e.RowIndex, e.ColumnIndex));
                        // Invoice number and date default to empty strings when their cells hold
                        // null, so the lines editor always receives non-null text.
                        string invoiceNo = "";
                        string invoiceDate = "";
                        if (gridSales.Rows[e.RowIndex].Cells["SalesInvoiceNo"].Value != null) invoiceNo = gridSales.Rows[e.RowIndex].Cells["SalesInvoiceNo"].Value.ToString();
                        if (gridSales.Rows[e.RowIndex].Cells["SalesInvoiceDate"].Value != null) invoiceDate = gridSales.Rows[e.RowIndex].Cells["SalesInvoiceDate"].Value.ToString();
                        gridForm.setInvoiceStructureInvoiceLineArr(invoiceNo, invoiceDate);
                        gridForm.ShowDialog();
                        // calculateSales runs only after the modal lines editor closes, so it sees
                        // whatever the editor left in the cell.
                        calculateSales();
                        break;
                    case 20: // setInvoiceStructureInvoiceSettlement
                        gridForm = new auxl.GridViewForm(this, gridSales.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSales, e.RowIndex, e.ColumnIndex));
                        gridForm.setInvoiceStructureInvoiceSettlement();
                        gridForm.ShowDialog();
                        break;
                    case 21: // setInvoiceStructureInvoiceDocumentTotals
                        gridForm = new auxl.GridViewForm(this, gridSales.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSales, e.RowIndex, e.ColumnIndex));
                        gridForm.setInvoiceStructureInvoiceDocumentTotals();
                        gridForm.ShowDialog();
                        break;
                }
            }
        }
        //// Sales Invoices Lines ////
        private void gridSales_CurrentCellChanged(object sender, EventArgs e) {
            // Selecting a sales invoice rebuilds both dependent grids: lines are cleared and
            // refilled here, and taxes are cleared here and refilled when a line becomes current.
            if (gridSales.CurrentCell != null) {
                gridSalesInvLine.Rows.Clear();
                gridSalesInvLineTaxes.Rows.Clear();
                // The invoice's lines are stored as an InvoiceStructureInvoiceLine array in the
                // Tag of its SalesLines cell; with no Tag both dependent grids stay empty.
                object Tag = gridSales.Rows[gridSales.CurrentCell.RowIndex].Cells["SalesLines"].Tag;
                if (Tag != null) {
                    InvoiceStructureInvoiceLine[] invoiceLine = (InvoiceStructureInvoiceLine[])Tag;
                    if (invoiceLine != null) {
                        foreach (var il in invoiceLine) {
                            int x = gridSalesInvLine.Rows.Add();
                            DataGridViewRow gridSalesInvLineRow = gridSalesInvLine.Rows[x];
                            gridSalesInvLineRow.Cells["SalesInvLineNumber"].Value = il.LineNumber;
                            // gridSalesInvLine_CurrentCellChanged reads the line object from this
                            // Tag to fill the tax grid for the row.
                            gridSalesInvLineRow.Cells["SalesInvLineNumber"].Tag = il;
                            gridSalesInvLineRow.Cells["SalesInvLineAccountID"].Value = il.AccountID;
                            if (il.Analysis != null) {
                                if (il.Analysis.Length > 0) {
                                    // Only the first analysis entry's type is shown in the row.
                                    gridSalesInvLineRow.Cells["SalesInvLineAnalysis"].Value = il.Analysis[0].AnalysisType;
                                    // The whole Analysis array goes into the Tag, so entries
                                    // beyond the first are still held by the row.
                                    gridSalesInvLineRow.Cells["SalesInvLineAnalysis"].Tag = il.Analysis;
                                }
                            }
                            if (il.OrderReferences != null) {
                                // The visible value is the first order reference's OriginatingON,
                                // while the Tag keeps the full array.
                                gridSalesInvLineRow.Cells["SalesInvLineOrderReferences"].Value = il.OrderReferences[0].OriginatingON;
                                gridSalesInvLineRow.Cells["SalesInvLineOrderReferences"].Tag = il.OrderReferences;
                            }
                            if (il.ShipTo != null) {
                                // The shown value falls back in order: address city, then
                                // DeliveryID, then WarehouseID; the Tag holds the whole ShipTo
                                // object even when none of these is set.
                                if (il.ShipTo.Address != null) gridSalesInvLineRow.Cells["SalesInvLineShipTo"].Value = il.ShipTo.Address.City;
                                else if (il.ShipTo.DeliveryID != null) gridSalesInvLineRow.Cells["SalesInvLineShipTo"].Value = il.ShipTo.DeliveryID;
                                else if (il.ShipTo.WarehouseID != null) gridSalesInvLineRow.Cells["SalesInvLineShipTo"].Value = il.ShipTo.WarehouseID;
                                gridSalesInvLineRow.Cells["SalesInvLineShipTo"].Tag = il.ShipTo;
                            }
                            if (il.ShipFrom != null) {
                                // Same fallback order as for ShipTo: address city, then
                                // DeliveryID, then WarehouseID, with the whole ShipFrom object in
                                // the Tag.
                                if (il.ShipFrom.Address != null) gridSalesInvLineRow.Cells["SalesInvLineShipFrom"].Value = il.ShipFrom.Address.City;
                                else if (il.ShipFrom.DeliveryID != null) gridSalesInvLineRow.Cells["SalesInvLineShipFrom"].Value = il.ShipFrom.DeliveryID;
                                else if (il.ShipFrom.WarehouseID != null) gridSalesInvLineRow.Cells["SalesInvLineShipFrom"].Value = il.ShipFrom.WarehouseID;
                                gridSalesInvLineRow.Cells["SalesInvLineShipFrom"].Tag = il.ShipFrom;
                            }
                            gridSalesInvLineRow.Cells["SalesInvLineGoodsServicesID"].Value = il.GoodsServicesID;
                            gridSalesInvLineRow.Cells["SalesInvLineProductCode"].Value = il.ProductCode;
                            gridSalesInvLineRow.Cells["SalesInvLineProductDescription"].Value = il.ProductDescription;
                            if (il.Delivery != null) {
                                // Each delivery item overwrites the same cell, so with several
                                // items the last recognized one is shown; items of other types
                                // leave the cell unchanged.
                                foreach (var del in il.Delivery.Items) {
                                    if (del is DateTime) gridSalesInvLineRow.Cells["SalesInvLineDelivery"].Value = ((DateTime)del).ToString("yyyy-MM-dd");
                                    else {
                                        if (del is InvoiceStructureInvoiceLineDeliveryDeliveryPeriod) {
                                            // A delivery period shows as its from and to dates,
                                            // both as yyyy-MM-dd, joined by a spaced hyphen.
                                            string del_value = string.Format("{0} - {1}", ((InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)del).FromDate.ToString("yyyy-MM-dd"), ((InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)del).ToDate.ToString("yyyy-MM-dd"));
                                            gridSalesInvLineRow.Cells["SalesInvLineDelivery"].Value = del_value;
                                        } else if (del is string) gridSalesInvLineRow.Cells["SalesInvLineDelivery"].Value = del.ToString();
                                    }
                                }
                                gridSalesInvLineRow.Cells["SalesInvLineDelivery"].Tag = il.Delivery;
                            }
                            gridSalesInvLineRow.Cells["SalesInvLineQuantity"].Value = il.Quantity;
                            gridSalesInvLineRow.Cells["SalesInvLineInvoiceUOM"].Value = il.InvoiceUOM;
                            // The conversion factor is shown only when its Specified flag is set;
                            // quantity, UOM and unit price are copied without such checks.
                            if (il.UOMToUOMBaseConversionFactorSpecified) gridSalesInvLineRow.Cells["SalesInvLineUOMtoUOMBaseConversionFactor"].Value = il.UOMToUOMBaseConversionFactor;
                            gridSalesInvLineRow.Cells["SalesInvLineUnitPrice"].Value = il.UnitPrice;
                            // TaxPointDate is always written, formatted as yyyy-MM-dd.
                            gridSalesInvLineRow.Cells["SalesInvLineTaxPointDate"].Value = il.TaxPointDate.ToString("yyyy-MM-dd");
                            if (il.References != null) {
                                // References are shown only when a credit note is present: its
                                // Reference text is displayed and the whole References object is
                                // kept in the Tag.
                                if (il.References.CreditNote != null) {
                                    gridSalesInvLineRow.Cells["SalesInvLineReferences"].Value = il.References.CreditNote.Reference;
                                    gridSalesInvLineRow.Cells["SalesInvLineReferences"].Tag = il.References;
                                }
                            }
                            gridSalesInvLineRow.Cells["SalesInvLineDescription"].Value = il.Description;
                            // When the line amount object exists, all four amount cells are
                            // written, the two amounts as two-decimal text; otherwise they stay
                            // empty.
                            if (il.InvoiceLineAmount != null) {
                                gridSalesInvLineRow.Cells["SalesInvLineAmount"].Value = il.InvoiceLineAmount.Amount.ToString("0.00");
                                gridSalesInvLineRow.Cells["SalesInvLineAmountCurrencyCode"].Value = il.InvoiceLineAmount.CurrencyCode;
                                gridSalesInvLineRow.Cells["SalesInvLineAmountCurrencyAmount"].Value = il.InvoiceLineAmount.CurrencyAmount.ToString("0.00");
                                gridSalesInvLineRow.Cells["SalesInvLineAmountExchangeRate"].Value = il.InvoiceLineAmount.ExchangeRate;
                            }
                            // The debit/credit indicator is shown as its ToString text.
                            gridSalesInvLineRow.Cells["SalesInvLineDebitCreditIndicator"].Value = il.DebitCreditIndicator.ToString();
                            if (il.ShippingCostsAmount != null) {
                                // Only the shipping Amount is shown, while the full amount object
                                // is kept in the Tag.
                                gridSalesInvLineRow.Cells["SalesInvLineShippingCostsAmount"].Value = il.ShippingCostsAmount.Amount;
                                gridSalesInvLineRow.Cells["SalesInvLineShippingCostsAmount"].Tag = il.ShippingCostsAmount;
                            }
                        }
                        // The caption and current-cell updates run only when at least one line was
                        // added.
                        if (gridSalesInvLine.Rows.Count > 0) {
                            string invoiceNo = "";
                            string invoiceDate = "";
                            if (gridSales.Rows[gridSales.CurrentCell.RowIndex].Cells["SalesInvoiceNo"].Value != null) invoiceNo = gridSales.Rows[gridSales.CurrentCell.RowIndex].Cells["SalesInvoiceNo"].Value.ToString();
                            if (gridSales.Rows[gridSales.CurrentCell.RowIndex].Cells["SalesInvoiceDate"].Value != null) invoiceDate = gridSales.Rows[gridSales.CurrentCell.RowIndex].Cells["SalesInvoiceDate"].Value.ToString();
                            // The group box caption carries the invoice number and date and the
                            // 1-based position of the selected sales row, so row index 4 shows as
                            // 5.
                            groupBoxSalesInvLines.Text = string.Format("Редове на фактура {0} от {1}  ( ^ ред {2} )", invoiceNo, invoiceDate, gridSales.CurrentCell.RowIndex + 1);
                            gridSalesInvLine.CurrentCell = gridSalesInvLine.Rows[0].Cells["SalesInvLineProductCode"];
                            // The final cell is the line number when that column is visible,
                            // otherwise AccountID, since DataGridView cannot make a cell in a
                            // hidden column current.
                            if (gridSalesInvLine.Columns["SalesInvLineNumber"].Visible) gridSalesInvLine.CurrentCell = gridSalesInvLine.Rows[0].Cells["SalesInvLineNumber"];
                            else gridSalesInvLine.CurrentCell = gridSalesInvLine.Rows[0].Cells["SalesInvLineAccountID"];
                        }
                    }
                }
            }
        }
        //// Sales Invoices Lines F2 to Nom.Documents ////
        private void gridSales_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F2) {
                // F2 acts only in the SalesInvoiceType column, where it opens the document
                // nomenclature for that cell; elsewhere in this grid the key is left to the grid.
                if (gridSales.CurrentCell != null && gridSales.CurrentCell.ColumnIndex == gridSales.Columns["SalesInvoiceType"].Index) {
                    int crr = gridSales.CurrentCell.RowIndex;
                    new noms.NomDocuments(gridSales.CurrentCell).ShowDialog();
                    e.SuppressKeyPress = true;
                    // Same last-row dirty toggle as in the other F2 handlers, applied only when
                    // that row is not empty.
                    if (crr == gridSales.Rows.Count - 1) {
                        if (!Util.isGridRowEmpty(gridSales, crr)) {
                            gridSales.NotifyCurrentCellDirty(true);
                            gridSales.NotifyCurrentCellDirty(false);
                        }
                    }
                }
            }
        }
        //// Sales Invoice Lines ////
        private void gridSalesInvLine_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex > -1) {
                auxl.GridViewForm gridForm;
                switch (e.ColumnIndex) {
                    case 2: // setAnalysisStructure
                        // Line editors use the constructor that takes HideOptional and FirmID
                        // instead of this form.
                        gridForm = new auxl.GridViewForm(HideOptional, gridSalesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSalesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gridForm.setAnalysisStructure();
                        gridForm.ShowDialog();
                        break;
                    case 3: // setInvoiceStructureInvoiceLineOrderReferencesArr
                        gridForm = new auxl.GridViewForm(HideOptional, gridSalesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSalesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gridForm.setInvoiceStructureInvoiceLineOrderReferencesArr();
                        gridForm.ShowDialog();
                        break;
                    // Columns 4 and 5 both open the shipping point editor, each on its own clicked
                    // cell.
                    case 4:
                    case 5:
                        gridForm = new auxl.GridViewForm(HideOptional, gridSalesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSalesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gridForm.setShippingPointStructure();
                        gridForm.ShowDialog();
                        break;
                    case 9: // setInvoiceStructureInvoiceLineDelivery
                        gridForm = new auxl.GridViewForm(HideOptional, gridSalesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSalesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gridForm.setInvoiceStructureInvoiceLineDelivery();
                        gridForm.ShowDialog();
                        break;
                    case 15: // setInvoiceStructureInvoiceLineReferences
                        gridForm = new auxl.GridViewForm(HideOptional, gridSalesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSalesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gridForm.setInvoiceStructureInvoiceLineReferences();
                        gridForm.ShowDialog();
                        break;
                    case 22: // setAmountStructure
                        gridForm = new auxl.GridViewForm(HideOptional, gridSalesInvLine.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridSalesInvLine, e.RowIndex, e.ColumnIndex), FirmID);
                        gridForm.setAmountStructure();
                        gridForm.ShowDialog();
                        break;
                }
            }
        }
        /// <summary>
        /// Runs whenever the line grid's current cell moves, including when
        /// gridSales_CurrentCellChanged sets it after a refill.
        /// </summary>
        private void gridSalesInvLine_CurrentCellChanged(object sender, EventArgs e) {
            if (gridSalesInvLine.CurrentCell != null) {
                gridSalesInvLineTaxes.Rows.Clear();
                int crSaleInvLine = gridSalesInvLine.CurrentCell.RowIndex;
                // Only rows filled by gridSales_CurrentCellChanged carry the line object in this
                // Tag; other rows leave the tax grid empty.
                if (gridSalesInvLine.Rows[crSaleInvLine].Cells["SalesInvLineNumber"].Tag != null) {
                    InvoiceStructureInvoiceLine ivsl = (InvoiceStructureInvoiceLine)gridSalesInvLine.Rows[crSaleInvLine].Cells["SalesInvLineNumber"].Tag;
                    TaxInformationStructure[] ivsl_TaxInformation = ivsl.TaxInformation;
                    if (ivsl_TaxInformation != null) {
                        // Same mapping as the purchases tax grid: one row per TaxInformation
                        // entry, optional fields written only when their Specified flags are true,
                        // and amounts as two-decimal text.
                        for (int i = 0; i < ivsl_TaxInformation.Length; i++) {
                            int x = gridSalesInvLineTaxes.Rows.Add();
                            DataGridViewRow gridSalesInvLineTaxesRow = gridSalesInvLineTaxes.Rows[x];
                            gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxType"].Value = ivsl_TaxInformation[i].TaxType;
                            gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxCode"].Value = ivsl_TaxInformation[i].TaxCode;
                            if (ivsl_TaxInformation[i].TaxPercentageSpecified) gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxPercentage"].Value = ivsl_TaxInformation[i].TaxPercentage;
                            if (ivsl_TaxInformation[i].TaxBaseSpecified) {
                                gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxBase"].Value = ivsl_TaxInformation[i].TaxBase;
                                gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxBaseDescription"].Value = ivsl_TaxInformation[i].TaxBaseDescription;
                            }
                            if (ivsl_TaxInformation[i].TaxAmount != null) {
                                gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxAmount"].Value = ivsl_TaxInformation[i].TaxAmount.Amount.ToString("0.00");
                                gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxAmountCurrencyCode"].Value = ivsl_TaxInformation[i].TaxAmount.CurrencyCode;
                                gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxAmountCurrencyAmount"].Value = ivsl_TaxInformation[i].TaxAmount.CurrencyAmount.ToString("0.00");
                                if (ivsl_TaxInformation[i].TaxAmount.ExchangeRateSpecified) gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxAmountExchangeRate"].Value = ivsl_TaxInformation[i].TaxAmount.ExchangeRate;
                            }
                            gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxExemptionReason"].Value = ivsl_TaxInformation[i].TaxExemptionReason;
                            gridSalesInvLineTaxesRow.Cells["SalesInvLineTaxDeclarationPeriod"].Value = ivsl_TaxInformation[i].TaxDeclarationPeriod;
                        }
                    }
                }
            }
        }
        /// GLOBAL SECTION
        //// Exit & much more ////
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Twelve splitter positions are joined with semicolons in a fixed order, for example
            // 231;311;416;...; that order is the layout of the stored text, so reordering or
            // adding splitters changes its format.
            string s = $"{splitTrans.SplitterDistance};{splitTransTop.SplitterDistance};{splitTransBottom.SplitterDistance};{splitTransBottomTaxesAmounts.SplitterDistance};{splitTransBottomTaxesAmountsAmounts.SplitterDistance};{splitPayments.SplitterDistance};{splitPurchases.SplitterDistance};{splitPurchasesBottom.SplitterDistance};{splitSales.SplitterDistance};{splitSalesBottom.SplitterDistance};{splitMovementOfGoods.SplitterDistance};{splitMovementOfGoodsBottom.SplitterDistance}";
            // The layout is saved only when a firm is selected, and any exception from saving is
            // caught and ignored, so a storage failure does not stop the form from closing.
            if (FirmID > 0) {
                try {
                    db.setSetting(FirmID,-1, "SplitterDistance-ите от Split Layout-a", s);
                } catch (Exception) {
                }
            }
        }
        private void MainForm_KeyDown(object sender, KeyEventArgs e) {
            // Alt+F11 and Alt+F12 run the test routines and Ctrl+R restores the default splitter
            // layout; without the modifier these keys do nothing here.
            switch (e.KeyCode) {
                case Keys.F11: // Test XML
                    if (e.Alt) zTestFile();
                    break;
                case Keys.F12: // Test Contragenti
                    if (e.Alt) {
                        zCheckContragentsFromTabs();
                    }
                    break;
                case Keys.R: //SizeGrid
                    if (e.Control) {
                        // These are the same twelve splitters that FormClosing saves, set to fixed
                        // values, and the next close stores these values.
                        this.splitTrans.SplitterDistance = 231;
                        this.splitTransTop.SplitterDistance = 311;
                        this.splitTransBottom.SplitterDistance = 416;
                        this.splitTransBottomTaxesAmounts.SplitterDistance = 240;
                        this.splitTransBottomTaxesAmountsAmounts.SplitterDistance = 106;

                        this.splitPayments.SplitterDistance = 271;

                        this.splitPurchases.SplitterDistance = 207;
                        this.splitPurchasesBottom.SplitterDistance = 435;

                        this.splitSales.SplitterDistance = 207;
                        this.splitSalesBottom.SplitterDistance = 435;

                        this.splitMovementOfGoods.SplitterDistance = 207;
                        this.splitMovementOfGoodsBottom.SplitterDistance = 435;
                    }
                    break;
            }
        }
        private void MainForm_Shown(object sender, EventArgs e) {
            // DoEvents lets pending messages, such as painting, run so the form is drawn before
            // the blocking component check starts.
            Application.DoEvents();
            using (new auxl.WaitCursor()) {
                Stopwatch stw = new Stopwatch();
                stw.Start();
                // checkProgramComponents returns an empty string on success and an error message
                // otherwise; its run time is measured with the stopwatch and shown in the status
                // bar.
                string checkStatus = checkProgramComponents();
                stw.Stop();
                this.showStatus(string.Format("Време проверка/сваляне: {0}", stw.Elapsed));

                Application.DoEvents();
                // A non-empty result is fatal: the message is shown and Environment.Exit ends the
                // process with code -1, so the update check below runs only after a successful
                // component check.
                if (!checkStatus.Equals("")) {
                    System.Windows.Forms.MessageBox.Show(checkStatus, "ZalteNor - Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Environment.Exit(-1);
                }
            }
            zCheckForUpdate();
        }
        //// Title1 MENU ////
        private void MsMenuClick(object sender, EventArgs e) {
            // Runs when the menu is clicked and enables the four firm-dependent items only when
            // FirmID is at least 1; with 0 or a negative id they are disabled.
            if (FirmID < 1) {
                tsmiLoadXLS.Enabled = false;
                tsmiSaveToDB.Enabled = false;
                tsmiNoms.Enabled = false;
                tsmiSettings.Enabled = false;
            } else {
                tsmiLoadXLS.Enabled = true;
                tsmiSaveToDB.Enabled = true;
                tsmiNoms.Enabled = true;
                tsmiSettings.Enabled = true;
            }
        }
        private void tsmiAboutClick(object sender, EventArgs e) {
            // GetEntryAssembly can return null, for example when the process was started from
            // unmanaged code, so the finally block falls back to the executing assembly.
            Assembly myAssembly = null;
            try {
                myAssembly = Assembly.GetEntryAssembly();
            } finally {
                if (myAssembly == null)
                    myAssembly = Assembly.GetExecutingAssembly();
            }
            string assemblyLocation = myAssembly.Location;
            // The version shown is the file version read from the assembly file at its Location on
            // disk.
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(assemblyLocation);

            string rv = string.Format("{0}Стандартен одитен файл за данъчни цели{0}версия {1}", Environment.NewLine, version.FileVersion);
            MessageBox.Show("ZalteNor" + rv, "За нас", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void tsmiAccNRA_Main_Click(object sender, EventArgs e) {
            // DoEvents lets the menu close and the form repaint before the wait cursor appears and
            // the nomenclature dialog loads; the handlers below follow the same pattern.
            Application.DoEvents();
            using (new auxl.WaitCursor()) {
                new noms.NomAccNRA().ShowDialog();
            }
        }
        private void tsmiAccClient_Main_Click(object sender, EventArgs e) {
            Application.DoEvents();
            using (new auxl.WaitCursor()) {
                // The client accounts nomenclature is opened for the selected FirmID.
                new noms.NomAccClient(FirmID).ShowDialog();
            }
        }
        private void tsmiCheckForUpdateClick(object sender, EventArgs e) {
            zCheckForUpdate();
        }
        private void tsmiContragentsClick(object sender, EventArgs e) {
            Application.DoEvents();
            using (new auxl.WaitCursor()) {
                new noms.NomContragents(FirmID, HideOptional).ShowDialog();
            }
        }
        private void tsmiCurrencyClick(object sender, EventArgs e) {
            Application.DoEvents();
            using (new auxl.WaitCursor()) {
                new noms.NomCurrency(FirmID).ShowDialog();
            }
        }
        private void tsmiDocumentsClick(object sender, EventArgs e) {
            // This uses the parameterless constructor, whereas F2 in the sales grid passes the
            // current cell.
            new noms.NomDocuments().ShowDialog();
        }
        private void tsmiExitClick(object sender, EventArgs e) {
            this.Close();
        }
        private void tsmiFirmsClick(object sender, EventArgs e) {
            // The database handler is created on first use, with a status message shown while it
            // is constructed and cleared afterwards.
            if (db == null) {
                showStatus("Проверка на Базата Данни...");
                db = new DatabaseHandler();
                showStatus("");
            }
            new auxl.FirmSelection(this).ShowDialog();
            // FirmID is checked after the selection dialog closes; when it is positive, the
            // products grid is rebound to that firm's products and the splitter distances are
            // applied.
            if (FirmID > 0) {
                this.gridProducts.DataSource = db.getProducts(FirmID);
                setSplittersDistances();
            }
        }
        private void tsmiLoadLicenseClick(object sender, EventArgs e) {
            string result = "";
            bool isResult = false;
            using (System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog()) {
                openFileDialog1.Filter = "TXT files|*.txt";
                openFileDialog1.Title = "Зарежда лиценз от текстов файл";
                openFileDialog1.FilterIndex = 0;
                openFileDialog1.RestoreDirectory = true;
                // isResult becomes true when the dialog is not closed with OK; together with the
                // file name it decides the early return below.
                isResult |= !(openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK);
                result = openFileDialog1.FileName;
            }

            // Cancelling or an empty file name ends the handler without touching the database.
            if (isResult || result == "") return;
            if (System.IO.File.Exists(result)) {
                Cursor.Current = Cursors.WaitCursor;
                List<string> validations = new List<string>();
                using (StreamReader reader = new StreamReader(result)) {
                    try {
                        string line;
                        // Every non-blank line becomes one entry in file order; blank and
                        // whitespace-only lines are skipped.
                        while ((line = reader.ReadLine()) != null) {
                            if (!string.IsNullOrWhiteSpace(line)) {
                                validations.Add(line);
                            }
                        }
                    } catch (Exception ex) {
                        // A read error is reported in a message box, and the lines read before it
                        // are still passed on below.
                        MessageBox.Show("Възникна грешка при четене на файла: \n" + ex.Message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } finally {
                        reader.Close();
                    }
                }
                if (db == null) {
                    this.showStatus("Проверка на Базата Данни...");
                    db = new DatabaseHandler();
                    this.showStatus("");
                }
                // insertLicense is called only when at least one line was read; the wait cursor
                // set above is then reset to the default.
                if (validations.Count > 0) db.insertLicense(validations);
                Cursor.Current = Cursors.Default;
            }
        }
        private void tsmiLoadXLSClick(object sender, EventArgs e) {
            string fileName;
            using (OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog()) {
                openFileDialog1.Filter = "XLSX files|*.xlsx|XLS files|*.xls";
                openFileDialog1.Title = "Зарежда данни от Екселски файл";
                openFileDialog1.FilterIndex = 0;
                openFileDialog1.RestoreDirectory = true;

                // Cancelling returns before anything is loaded; the file name is copied out so the
                // dialog can be disposed first.
                if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                fileName = openFileDialog1.FileName;
            }

            if (string.IsNullOrWhiteSpace(fileName)) return;
            Application.DoEvents();
            // XlsToData is shown modally with the file name and this form, which implements
            // interfaces.IExcelProps.
            new auxl.XlsToData(fileName, this).ShowDialog();
        }
    }
}
