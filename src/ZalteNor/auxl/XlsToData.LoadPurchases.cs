/*
 * Reads the purchase rows of a chosen spreadsheet sheet into the dgvPurchasesData grid, one grid
 * row per sheet row, using the mapping held in the first row of dgvPurchases. Each mapping cell
 * position has a fixed meaning, and its cell holds the sheet column to read for that field. For
 * each sheet row, simple fields go straight into grid cells, and grouped fields build SAF-T schema
 * objects: supplier info, ship-to and ship-from points, one invoice line with one tax entry,
 * settlement and document totals. These objects are stored in each cell's Tag, with a short
 * display value in its Value. While reading tax codes, the method adds to listWrongTaxesPurchases
 * and dictTaxes, which it shares with the rest of the form, and the bResetWrongTaxes field decides
 * how unknown codes are kept.
 */
using BG.SAFT.Schema.XSD;
using ExcelDataReader;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ZalteNor.auxl
{
    public partial class XlsToData : Form
    {
        /// <summary>
        /// When false, a tax code that isDbHandler's isTaxCodeExists rejects is still copied into
        /// the tax entry, and its type is taken from it. When true, a rejected code leaves the
        /// "000"/"000000" defaults in place. In both cases the rejected code is recorded in
        /// listWrongTaxesPurchases.
        /// </summary>
        bool bResetWrongTaxes = false;

        /// <summary>
        /// Rebuilds dgvPurchasesData from the selected sheet. It returns early, leaving the data
        /// grid untouched, when no sheet is selected, when the mapping grid has no row, or when
        /// every mapping cell is empty. Otherwise it clears the grid first, so a start row that
        /// fails to parse leaves the grid empty rather than stale.
        /// </summary>
        private void loadToGridPurchases()
        {
            if (this.cmbSheetsPurchases.SelectedIndex < 0)
                return;

            if (this.dgvPurchases.Rows.Count < 1)
                return;

            // columns[i] holds the sheet column named in mapping cell i, or null when that cell is
            // empty. The array index, not the column header, later picks the switch case, so
            // reordering the dgvPurchases columns changes which field each mapping feeds.
            String[] columns = new String[this.dgvPurchases.Columns.Count];
            // Becomes true once any mapping cell has text. Without this, an all-empty mapping
            // would produce grid rows with no data.
            Boolean bNotEmpty = false;

            for (int i = 0; i < this.dgvPurchases.Columns.Count; ++i)
            {
                Object obj = this.dgvPurchases.Rows[0].Cells[i].Value;
                if (obj == null)
                    continue;

                // Whitespace-only mapping cells are treated like null cells, so the field stays
                // unmapped.
                if (String.IsNullOrWhiteSpace(obj.ToString()))
                    continue;

                columns[i] = obj.ToString();
                bNotEmpty = true;
            }

            if (!bNotEmpty)
                return;

            // All the loading runs inside this using block, so the WaitCursor object is disposed
            // even if an exception escapes the loop.
            using (new WaitCursor())
            {
                String selectedSheetRaw = this.cmbSheetsPurchases.SelectedItem.ToString();
                // The sheet's DataTable is looked up by the selected item's text among allSheets,
                // via findChoosedTab.
                DataTable sheetPurchases = this.findChoosedTab(this.allSheets, selectedSheetRaw);
                
                Int32 row_no = 0;
                // The start row is one-based. If the text fails to parse, row_no stays 0 and the
                // guard below skips loading entirely.
                Int32.TryParse(this.txtStartRowPurchases.Text, out row_no);

                this.dgvPurchasesData.Rows.Clear();

                if (selectedSheetRaw != null && row_no > 0)
                {
                    // Skips the rows before the start row. For example, row_no 3 skips two
                    // DataRows, so the first row read is the sheet's third; row_no 1 reads from
                    // the top.
                    IEnumerable<DataRow> query = row_no <= 1 ? sheetPurchases.AsEnumerable() : sheetPurchases.AsEnumerable().Skip(row_no - 1);
                    // lineNo counts from 1 at the start row, and it also counts rows that are
                    // skipped below. Error messages report this counter, not the absolute sheet
                    // row.
                    Int32 lineNo = 0;
                    foreach (DataRow dataRow in query)
                    {

                        ++lineNo;
                        // When checkPrevLinePurchases returns true for a row, no grid row is
                        // created for it.
                        if (this.checkPrevLinePurchases(dataRow))
                            continue;

                        // n is reused for every mapped column of the row, and it ends up as the
                        // zero-based index into dataRow.
                        Int32 n = 0;
                        Int32 rowIdx = this.dgvPurchasesData.Rows.Add();
                        DataGridViewRow dgvCurrRow = this.dgvPurchasesData.Rows[rowIdx];

                        // These locals are reset for every sheet row. Later columns of the same
                        // row add to the objects that earlier columns created, so each grid row
                        // ends up with at most one supplier, one invoice line and one tax entry.
                        InvoiceStructureSupplierInfo supplierInfo = null;
                        AddressStructure billingAddress = null;
                        ShippingPointStructure shipTo = null;
                        AddressStructure billingAddressTo = null;
                        ShippingPointStructure shipFrom = null;
                        AddressStructure billingAddressFrom = null;
                        List<InvoiceStructureInvoiceLine> listInvoiceLines = null;
                        InvoiceStructureInvoiceLine invoiceLine = null;
                        AmountStructure invoiceLineAmount = null;
                        List<TaxInformationStructure> listTaxInformation = null;
                        TaxInformationStructure taxInfo = null;
                        AmountStructure taxAmount = null;
                        InvoiceStructureInvoiceDocumentTotals docTotals = null;

                        // Columns are visited in ascending mapping order, and several cases depend
                        // on it. Column 1 creates the supplier that columns 2 to 4 extend, column
                        // 23 starts the invoice line that columns 24 to 32 fill, and column 36
                        // must be read before the supplier ID rewrite that follows the loop. Cases
                        // with no match, such as mapping positions above 36, are ignored.
                        for (int colIdx = 0; colIdx < columns.Count(); ++colIdx)
                        {
                            if (columns[colIdx] == null)
                                continue;

                            // The mapped column name is turned into a position by
                            // Util.xlsColNameToNum and then made zero-based. For example, a result
                            // of 3 gives n = 2, the third item of the row.
                            n = Util.xlsColNameToNum(columns[colIdx]) - 1;
                            // A mapping that points past the width of this row is skipped
                            // silently, and the field stays unset.
                            if (dataRow.ItemArray.Count() > n)
                            {
                                // A null cell removes the grid row being built and stops reading
                                // the row's remaining columns. The code after the loop still runs
                                // on the removed row object.
                                if (dataRow[n] == null)
                                {
                                    this.dgvPurchasesData.Rows.Remove(dgvCurrRow);
                                    break;
                                }
                                // Each field is parsed inside its own try, so one bad cell reports
                                // an error and the loop moves on to the next mapped column instead
                                // of abandoning the row.
                                try
                                {
                                    switch (colIdx)
                                    {
                                        case 0: //"PurchasesInvoiceNo",
                                            dgvCurrRow.Cells["PurchasesInvoiceNo"].Value = dataRow[n].ToString();
                                        break;
                                        case 1: //"PurchasesSupplierInfo",
                                            // Column 1 always starts a fresh supplier object, with
                                            // "-" as the name until column 2 supplies one. The
                                            // grid cell shows the ID until a later supplier column
                                            // replaces the display with the name.
                                            supplierInfo = new InvoiceStructureSupplierInfo();
                                            supplierInfo.SupplierID = dataRow[n].ToString();
                                            supplierInfo.Name = "-";
                                            dgvCurrRow.Cells["PurchasesSupplierInfo"].Tag = supplierInfo;
                                            dgvCurrRow.Cells["PurchasesSupplierInfo"].Value = supplierInfo.SupplierID;
                                        break;
                                        case 2: //"PurchasesSupplierInfo",
                                            // If column 1 is unmapped, a placeholder supplier with
                                            // ID "-" is created here, and column 2 fills in its
                                            // name.
                                            if (supplierInfo == null)
                                            {
                                                supplierInfo = new InvoiceStructureSupplierInfo();
                                                supplierInfo.SupplierID = "-";
                                            }
                                            supplierInfo.Name = dataRow[n].ToString();
                                            dgvCurrRow.Cells["PurchasesSupplierInfo"].Tag = supplierInfo;
                                            dgvCurrRow.Cells["PurchasesSupplierInfo"].Value = supplierInfo.Name;
                                        break;
                                        case 3: //"PurchasesSupplierInfo",
                                            // Columns 3 and 4 fill the supplier's billing address.
                                            // If earlier supplier columns are unmapped, "-"
                                            // placeholders stand in for the missing ID and name,
                                            // so the object always carries the values this loader
                                            // gives it.
                                            if (supplierInfo == null)
                                            {
                                                supplierInfo = new InvoiceStructureSupplierInfo();
                                                supplierInfo.SupplierID = "-";
                                                supplierInfo.Name = "-";
                                            }
                                            // The city column always replaces any billing address
                                            // object the supplier already has.
                                            billingAddress = new AddressStructure();
                                            billingAddress.City = dataRow[n].ToString();
                                            supplierInfo.BillingAddress = billingAddress;
                                            dgvCurrRow.Cells["PurchasesSupplierInfo"].Tag = supplierInfo;
                                            dgvCurrRow.Cells["PurchasesSupplierInfo"].Value = supplierInfo.Name;
                                            break;
                                        case 4: //"PurchasesSupplierInfo",
                                            if (supplierInfo == null)
                                            {
                                                supplierInfo = new InvoiceStructureSupplierInfo();
                                                supplierInfo.SupplierID = "-";
                                                supplierInfo.Name = "-";
                                            }
                                            // If the city column is unmapped, the address gets "-"
                                            // as its city before the country is set.
                                            if (billingAddress == null)
                                            {
                                                billingAddress = new AddressStructure();
                                                billingAddress.City = "-";
                                            }
                                            billingAddress.Country = dataRow[n].ToString();
                                            supplierInfo.BillingAddress = billingAddress;
                                            dgvCurrRow.Cells["PurchasesSupplierInfo"].Tag = supplierInfo;
                                            dgvCurrRow.Cells["PurchasesSupplierInfo"].Value = supplierInfo.Name;
                                        break;
                                        case 5: //"PurchasesAccountID",
                                            // When chkPurchasesAccNapIsClient is checked, the
                                            // sheet value goes through getAccNAP before display;
                                            // otherwise it is copied as is. Column 23 applies the
                                            // same rule to the line's account.
                                            if (this.chkPurchasesAccNapIsClient.Checked)
                                                dgvCurrRow.Cells["PurchasesAccountID"].Value = getAccNAP(dataRow[n].ToString());
                                            else
                                                dgvCurrRow.Cells["PurchasesAccountID"].Value = dataRow[n].ToString();
                                        break;
                                        case 6: //"PurchasesBranchStoreNumber",
                                            dgvCurrRow.Cells["PurchasesBranchStoreNumber"].Value = dataRow[n].ToString();
                                        break;
                                        case 7: //"PurchasesPeriod",
                                            dgvCurrRow.Cells["PurchasesPeriod"].Value = dataRow[n].ToString();
                                        break;
                                        case 8: //"PurchasesPeriodYear",
                                            dgvCurrRow.Cells["PurchasesPeriodYear"].Value = dataRow[n].ToString();
                                        break;
                                        case 9: //"PurchasesInvoiceDate",
                                            // An eight-character value is split as four-two-two
                                            // digits into a yyyy-MM-dd string without checking
                                            // that it is a real date. Any other value is parsed
                                            // with DateTime.TryParse, which uses the current
                                            // culture. If that parse fails, the cell stays empty.
                                            String sDate = dataRow[n].ToString();
                                            if (sDate.Length == 8)
                                            {
                                                dgvCurrRow.Cells["PurchasesInvoiceDate"].Value = $"{sDate.Substring(0, 4)}-{sDate.Substring(4, 2)}-{sDate.Substring(6, 2)}";
                                            }
                                            else
                                            {
                                                DateTime dateTime;
                                                if (DateTime.TryParse(dataRow[n].ToString(), out dateTime))
                                                    dgvCurrRow.Cells["PurchasesInvoiceDate"].Value = dateTime.ToString("yyyy-MM-dd");
                                            }
                                        break;
                                        case 10: //"PurchasesInvoiceType",
                                            dgvCurrRow.Cells["PurchasesInvoiceType"].Value = dataRow[n].ToString();
                                        break;
                                        case 11: //"PurchasesShipTo",
                                            // Columns 11 and 12 build the ship-to point, and
                                            // columns 13 and 14 build the ship-from point in the
                                            // same way. The city column always creates a new
                                            // point, and the country column reuses that point or
                                            // creates one with city "-". The cell displays the
                                            // city.
                                            shipTo = new ShippingPointStructure();
                                            billingAddressTo = new AddressStructure();
                                            billingAddressTo.City = dataRow[n].ToString();
                                            shipTo.Address = billingAddressTo;
                                            dgvCurrRow.Cells["PurchasesShipTo"].Tag = shipTo;
                                            dgvCurrRow.Cells["PurchasesShipTo"].Value = shipTo.Address.City;
                                        break;
                                        case 12: //"PurchasesShipTo",
                                            if (shipTo == null)
                                            {
                                                shipTo = new ShippingPointStructure();
                                                billingAddressTo = new AddressStructure();
                                                billingAddressTo.City = "-";
                                            }
                                            billingAddressTo.Country = dataRow[n].ToString();
                                            shipTo.Address = billingAddressTo;
                                            dgvCurrRow.Cells["PurchasesShipTo"].Tag = shipTo;
                                            dgvCurrRow.Cells["PurchasesShipTo"].Value = shipTo.Address.City;
                                        break;
                                        case 13: //"PurchasesShipFrom",
                                            shipFrom = new ShippingPointStructure();
                                            billingAddressFrom = new AddressStructure();
                                            billingAddressFrom.City = dataRow[n].ToString();
                                            shipFrom.Address = billingAddressFrom;
                                            dgvCurrRow.Cells["PurchasesShipFrom"].Tag = shipFrom;
                                            dgvCurrRow.Cells["PurchasesShipFrom"].Value = shipFrom.Address.City;
                                        break;
                                        case 14: //"PurchasesShipFrom",
                                            if (shipFrom == null)
                                            {
                                                shipFrom = new ShippingPointStructure();
                                                billingAddressFrom = new AddressStructure();
                                                billingAddressFrom.City = "-";
                                            }
                                            billingAddressFrom.Country = dataRow[n].ToString();
                                            shipFrom.Address = billingAddressFrom;
                                            dgvCurrRow.Cells["PurchasesShipFrom"].Tag = shipFrom;
                                            dgvCurrRow.Cells["PurchasesShipFrom"].Value = shipFrom.Address.City;
                                        break;
                                        case 15: //"PurchasesPaymentTerms",
                                            dgvCurrRow.Cells["PurchasesPaymentTerms"].Value = dataRow[n].ToString();
                                            break;
                                        case 16: //"PurchasesSelfBillingIndicator",
                                            // The value is upper-cased before the check, so "y" is
                                            // stored as "Y". Anything other than Y or N leaves the
                                            // cell empty.
                                            String strSelfBilling = dataRow[n].ToString().ToUpper();
                                            if (strSelfBilling.Equals("Y") || strSelfBilling.Equals("N"))
                                            {
                                                dgvCurrRow.Cells["PurchasesSelfBillingIndicator"].Value = strSelfBilling;
                                            }
                                            break;
                                        case 17: //"PurchasesSourceID",
                                            dgvCurrRow.Cells["PurchasesSourceID"].Value = dataRow[n].ToString();
                                        break;
                                        case 18: //"PurchasesGLPostingDate",
                                            DateTime dtGLPostingDate;
                                            // The posting date is parsed with DateTime.TryParse
                                            // only. An unparseable value leaves the cell empty,
                                            // and there is no eight-character branch here as there
                                            // is for the invoice date.
                                            if (DateTime.TryParse(dataRow[n].ToString(), out dtGLPostingDate))
                                            {
                                                dgvCurrRow.Cells["PurchasesGLPostingDate"].Value = dtGLPostingDate.ToString("yyyy-MM-dd");
                                            }
                                        break;
                                        case 19: //"PurchasesBatchID",
                                            dgvCurrRow.Cells["PurchasesBatchID"].Value = dataRow[n].ToString();
                                        break;
                                        case 20: //"PurchasesSystemID",
                                            dgvCurrRow.Cells["PurchasesSystemID"].Value = dataRow[n].ToString();
                                        break;
                                        case 21: //"PurchasesTransactionID",
                                            dgvCurrRow.Cells["PurchasesTransactionID"].Value = dataRow[n].ToString();
                                        break;
                                        case 22: //"PurchasesReceiptNumbers",
                                            dgvCurrRow.Cells["PurchasesReceiptNumbers"].Value = dataRow[n].ToString();
                                        break;
                                        case 23: //"PurchasesLines",
                                            // Column 23 always starts a new one-element list with
                                            // a new invoice line. Each later line column either
                                            // mutates that same line or, if column 23 is unmapped,
                                            // creates it with "-" and zero placeholders for every
                                            // field an earlier column would have set.
                                            listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                            invoiceLine = new InvoiceStructureInvoiceLine();
                                            if (this.chkPurchasesAccNapIsClient.Checked)
                                                invoiceLine.AccountID = getAccNAP(dataRow[n].ToString());
                                            else
                                                invoiceLine.AccountID = dataRow[n].ToString();

                                            listInvoiceLines.Add(invoiceLine);
                                            // The Tag receives a fresh array on every line column,
                                            // but each array holds the same invoiceLine reference,
                                            // so the cell ends up pointing at the fully built
                                            // line. Value shows the line count, which is always 1
                                            // here.
                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                        break;
                                        case 24: //"PurchasesLines"
                                            if (listInvoiceLines == null)
                                            {
                                                listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                                invoiceLine = new InvoiceStructureInvoiceLine();
                                                invoiceLine.AccountID = "-";
                                                listInvoiceLines.Add(invoiceLine);
                                            }
                                            invoiceLine.ProductCode = dataRow[n].ToString();
                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                            break;
                                        case 25: //"PurchasesLines",
                                            if (listInvoiceLines == null)
                                            {
                                                listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                                invoiceLine = new InvoiceStructureInvoiceLine();
                                                invoiceLine.AccountID = "-";
                                                invoiceLine.ProductCode = "-";
                                                listInvoiceLines.Add(invoiceLine);
                                            }
                                            decimal qty;
                                            // If the quantity cell does not parse as a decimal,
                                            // Quantity keeps its earlier value, which is the
                                            // type's default or the zero placeholder.
                                            if (decimal.TryParse(dataRow[n].ToString(), out qty))
                                                invoiceLine.Quantity = qty;
                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                        break;
                                        case 26: //"PurchasesLines",
                                            if (listInvoiceLines == null)
                                            {
                                                listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                                invoiceLine = new InvoiceStructureInvoiceLine();
                                                invoiceLine.AccountID = "-";
                                                invoiceLine.ProductCode = "-";
                                                invoiceLine.Quantity = 0;
                                                listInvoiceLines.Add(invoiceLine);
                                            }
                                            // The price is reset to zero first, so an unparseable
                                            // cell yields 0.00 and never a leftover value.
                                            invoiceLine.UnitPrice = 0.00m;

                                            decimal unitPrice;
                                            if (decimal.TryParse(dataRow[n].ToString(), out unitPrice))
                                            {
                                                // Rounds to two decimals by formatting and parsing
                                                // back in the current culture. For example, 12.3449
                                                // becomes "12.34" and then 12.34m. The same pattern
                                                // is used for the amounts below.
                                                string sUnitPrice = unitPrice.ToString("0.00");
                                                invoiceLine.UnitPrice = decimal.Parse(sUnitPrice);
                                            }
                                            
                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                        break;
                                        case 27: //"PurchasesLines",
                                            if (listInvoiceLines == null)
                                            {
                                                listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                                invoiceLine = new InvoiceStructureInvoiceLine();
                                                invoiceLine.AccountID = "-";
                                                invoiceLine.ProductCode = "-";
                                                invoiceLine.Quantity = 0;
                                                invoiceLine.UnitPrice = 0.00m;
                                                listInvoiceLines.Add(invoiceLine);
                                            }

                                            // Reuses sDate from column 9. An eight-character value
                                            // is read as year, month and day. A zero or
                                            // unparseable part leaves TaxPointDate unset, and an
                                            // out-of-range part such as month 13 makes the
                                            // DateTime constructor throw, which the catch below
                                            // reports. Other lengths go through DateTime.TryParse.
                                            sDate = dataRow[n].ToString();
                                            if (sDate.Length == 8)
                                            {
                                                Int32 year = 0;
                                                Int32 month = 0;
                                                Int32 day = 0;
                                                Int32.TryParse(sDate.Substring(0, 4), out year);
                                                Int32.TryParse(sDate.Substring(4, 2), out month);
                                                Int32.TryParse(sDate.Substring(6, 2), out day);

                                                if (year > 0 && month > 0 && day > 0)
                                                    invoiceLine.TaxPointDate = new DateTime(year, month, day);
                                            }
                                            else
                                            {
                                                DateTime dateTime;
                                                if (DateTime.TryParse(sDate, out dateTime))
                                                    invoiceLine.TaxPointDate = dateTime;
                                            }

                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                        break;
                                        case 28: //"PurchasesLines",
                                            if (listInvoiceLines == null)
                                            {
                                                listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                                invoiceLine = new InvoiceStructureInvoiceLine();
                                                invoiceLine.AccountID = "-";
                                                invoiceLine.ProductCode = "-";
                                                invoiceLine.Quantity = 0;
                                                invoiceLine.UnitPrice = 0.00m;
                                                // When the earlier line columns are unmapped, the
                                                // placeholder tax point date is the current local
                                                // time of the import.
                                                invoiceLine.TaxPointDate = DateTime.Now;
                                                listInvoiceLines.Add(invoiceLine);
                                            }
                                            invoiceLine.Description = dataRow[n].ToString();

                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                            break;
                                        case 29: //"PurchasesLines",
                                            if (listInvoiceLines == null)
                                            {
                                                listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                                invoiceLine = new InvoiceStructureInvoiceLine();
                                                invoiceLine.AccountID = "-";
                                                invoiceLine.ProductCode = "-";
                                                invoiceLine.Quantity = 0;
                                                invoiceLine.UnitPrice = 0.00m;
                                                invoiceLine.TaxPointDate = DateTime.Now;
                                                invoiceLine.Description = "-";
                                                listInvoiceLines.Add(invoiceLine);
                                            }
                                            // The line amount always gets a new object in EUR,
                                            // with both Amount and CurrencyAmount starting at zero
                                            // and then set to the same rounded value when the cell
                                            // parses.
                                            invoiceLineAmount = new AmountStructure();
                                            invoiceLine.InvoiceLineAmount = invoiceLineAmount;
                                            invoiceLineAmount.Amount = 0.00m;
                                            invoiceLineAmount.CurrencyCode = "EUR";
                                            invoiceLineAmount.CurrencyAmount = 0.00m;
                                            if (decimal.TryParse(dataRow[n].ToString(), out decimal nAmount))
                                            {
                                                invoiceLineAmount.Amount = decimal.Parse(nAmount.ToString("0.00"));
                                                invoiceLineAmount.CurrencyAmount = decimal.Parse(nAmount.ToString("0.00"));
                                            }

                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                        break;
                                        case 30: //"PurchasesLines",
                                            if (listInvoiceLines == null)
                                            {
                                                listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                                invoiceLine = new InvoiceStructureInvoiceLine();
                                                invoiceLine.AccountID = "-";
                                                invoiceLine.ProductCode = "-";
                                                invoiceLine.Quantity = 0;
                                                invoiceLine.UnitPrice = 0.00m;
                                                invoiceLine.TaxPointDate = DateTime.Now;
                                                invoiceLine.Description = "-";
                                                invoiceLineAmount = new AmountStructure();
                                                invoiceLine.InvoiceLineAmount = invoiceLineAmount;
                                                invoiceLineAmount.Amount = 0.00m;
                                                invoiceLineAmount.CurrencyCode = "EUR";
                                                invoiceLineAmount.CurrencyAmount = 0.00m;
                                                listInvoiceLines.Add(invoiceLine);
                                            }
                                            // Only "D" or "C" (after upper-casing) is converted
                                            // through Util.parseEnum. Any other value leaves
                                            // DebitCreditIndicator at whatever the line already
                                            // had.
                                            String strDebit = dataRow[n].ToString().ToUpper();
                                            if (strDebit.Equals("D") || strDebit.Equals("C"))
                                            {
                                                invoiceLine.DebitCreditIndicator = Util.parseEnum<InvoiceStructureInvoiceLineDebitCreditIndicator>(strDebit);
                                            }
                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                        break;
                                        case 31: //"PurchasesLines",
                                            if (listInvoiceLines == null)
                                            {
                                                listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                                invoiceLine = new InvoiceStructureInvoiceLine();
                                                invoiceLine.AccountID = "-";
                                                invoiceLine.ProductCode = "-";
                                                invoiceLine.Quantity = 0;
                                                invoiceLine.UnitPrice = 0.00m;
                                                invoiceLine.TaxPointDate = DateTime.Now;
                                                invoiceLine.Description = "-";
                                                invoiceLineAmount = new AmountStructure();
                                                invoiceLine.InvoiceLineAmount = invoiceLineAmount;
                                                invoiceLineAmount.Amount = 0.00m;
                                                invoiceLineAmount.CurrencyCode = "EUR";
                                                invoiceLineAmount.CurrencyAmount = 0.00m;
                                                listInvoiceLines.Add(invoiceLine);
                                            }
                                            // Column 31 always replaces the tax list with a new
                                            // single entry. Column 32, which adds the tax amount,
                                            // must come after it, or it would attach the amount to
                                            // the default entry created there.
                                            listTaxInformation = new List<TaxInformationStructure>();
                                            taxInfo = new TaxInformationStructure();
                                            listTaxInformation.Add(taxInfo);

                                            // Add tax default values
                                            taxInfo.TaxType = "000";
                                            taxInfo.TaxCode = "000000";

                                            String localTaxCode = dataRow[n].ToString();

                                            // A code accepted by isTaxCodeExists is kept. If it
                                            // has three or more characters and its first three
                                            // characters parse as an integer, those three become
                                            // TaxType; for example, "123456" gives type "123". A
                                            // code with three or more characters whose prefix is
                                            // not numeric keeps type "000".
                                            if (mf.getDbHandler().isTaxCodeExists(localTaxCode))
                                            {
                                                taxInfo.TaxCode = localTaxCode;

                                                if (taxInfo.TaxCode.Length > 2)
                                                {
                                                    string subTaxCode = taxInfo.TaxCode.Substring(0, 3);
                                                    if (int.TryParse(subTaxCode, out int subTaxCodeInt))
                                                    {
                                                        taxInfo.TaxType = subTaxCode;
                                                    }
                                                }
                                                else
                                                {
                                                    // An accepted code of at most two characters is
                                                    // reset to the default code, and it is still
                                                    // recorded as wrong. TaxType keeps "000".
                                                    taxInfo.TaxCode = "000000";
                                                    String noNull = dataRow[n].ToString();
                                                    if (String.IsNullOrWhiteSpace(noNull))
                                                        noNull = "______";

                                                    // Each wrong-tax entry reads "code -> invoice
                                                    // number", with "______" standing in for a blank
                                                    // code. The Contains check keeps one entry per code
                                                    // and invoice pair. The invoice number comes from
                                                    // the cell that column 0 filled earlier in this row.
                                                    noNull += $" -> {dgvCurrRow.Cells["PurchasesInvoiceNo"].Value.ToString()}";
                                                    if (!this.listWrongTaxesPurchases.Contains(noNull))
                                                        this.listWrongTaxesPurchases.Add(noNull);
                                                }
                                            }
                                            else
                                            {
                                                String noNull = dataRow[n].ToString();
                                                if (String.IsNullOrWhiteSpace(noNull))
                                                    noNull = "______";

                                                noNull += $" -> {dgvCurrRow.Cells["PurchasesInvoiceNo"].Value.ToString()}";
                                                if (!this.listWrongTaxesPurchases.Contains(noNull))
                                                    this.listWrongTaxesPurchases.Add(noNull);

                                                // A rejected code is kept unless bResetWrongTaxes is
                                                // set. Unlike accepted codes, a rejected code of at
                                                // most two characters becomes its own TaxType.
                                                if (!this.bResetWrongTaxes)
                                                {
                                                    taxInfo.TaxCode = localTaxCode;

                                                    if (taxInfo.TaxCode.Length > 2)
                                                    {
                                                        string subTaxCode = taxInfo.TaxCode.Substring(0, 3);
                                                        if (int.TryParse(subTaxCode, out int subTaxCodeInt))
                                                        {
                                                            taxInfo.TaxType = subTaxCode;
                                                        }
                                                    }
                                                    else
                                                        taxInfo.TaxType = taxInfo.TaxCode;
                                                }
                                            }

                                            // dictTaxes groups every tax code by its TaxType. The
                                            // SortedSet keeps each code once per type, in sorted
                                            // order, across all rows loaded.
                                            String title = taxInfo.TaxType;
                                            if (dictTaxes.ContainsKey(title))
                                            {
                                                dictTaxes[title].Add(taxInfo.TaxCode);
                                            }
                                            else
                                            {
                                                SortedSet<string> set = new SortedSet<string> { taxInfo.TaxCode };
                                                dictTaxes.Add(title, set);
                                            }


                                            invoiceLine.TaxInformation = listTaxInformation.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                        break;
                                        case 32: //"PurchasesLines",
                                            if (listInvoiceLines == null)
                                            {
                                                listInvoiceLines = new List<InvoiceStructureInvoiceLine>();
                                                invoiceLine = new InvoiceStructureInvoiceLine();
                                                invoiceLine.AccountID = "-";
                                                invoiceLine.ProductCode = "-";
                                                invoiceLine.Quantity = 0;
                                                invoiceLine.UnitPrice = 0.00m;
                                                invoiceLine.TaxPointDate = DateTime.Now;
                                                invoiceLine.Description = "-";
                                                invoiceLineAmount = new AmountStructure();
                                                invoiceLine.InvoiceLineAmount = invoiceLineAmount;
                                                invoiceLineAmount.Amount = 0.00m;
                                                invoiceLineAmount.CurrencyCode = "EUR";
                                                invoiceLineAmount.CurrencyAmount = 0.00m;
                                                listInvoiceLines.Add(invoiceLine);
                                            }
                                            // If column 31 is unmapped, a default tax entry with
                                            // type "000" and code "000000" is created so the
                                            // amount has somewhere to go.
                                            if (listTaxInformation == null)
                                            {
                                                listTaxInformation = new List<TaxInformationStructure>();
                                                taxInfo = new TaxInformationStructure();
                                                taxInfo.TaxType = "000";
                                                taxInfo.TaxCode = "000000";
                                                listTaxInformation.Add(taxInfo);
                                            }
                                            // The tax amount object is always replaced. Amount is
                                            // rounded to two decimals, and CurrencyAmount copies
                                            // it; a failed parse leaves both at zero.
                                            taxAmount = new AmountStructure();
                                            taxInfo.TaxAmount = taxAmount;
                                            taxAmount.Amount = 0.00m;
                                            taxAmount.CurrencyCode = "EUR";
                                            taxAmount.CurrencyAmount = 0.00m;
                                            if (decimal.TryParse(dataRow[n].ToString(), out nAmount))
                                            {
                                                taxAmount.Amount = decimal.Parse(nAmount.ToString("0.00"));
                                                taxAmount.CurrencyAmount = taxAmount.Amount;
                                            }
                                            invoiceLine.TaxInformation = listTaxInformation.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                            dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                                        break;
                                        case 33: //"PurchasesSettlement",
                                            // The settlement is kept only in this grid cell's Tag
                                            // and is not attached to the invoice line. The cell
                                            // shows its rounded amount.
                                            InvoiceStructureInvoiceSettlement settlement = new InvoiceStructureInvoiceSettlement();
                                            AmountStructure amount = new AmountStructure();
                                            settlement.SettlementAmount = amount;
                                            amount.Amount = 0.00m;
                                            amount.CurrencyCode = "EUR";
                                            amount.CurrencyAmount = 0.00m;
                                            if (decimal.TryParse(dataRow[n].ToString(), out nAmount))
                                            {
                                                amount.Amount = decimal.Parse(nAmount.ToString("0.00"));
                                                amount.CurrencyAmount = decimal.Parse(nAmount.ToString("0.00"));
                                            }
                                            dgvCurrRow.Cells["PurchasesSettlement"].Tag = settlement;
                                            dgvCurrRow.Cells["PurchasesSettlement"].Value = settlement.SettlementAmount.Amount;
                                        break;
                                        case 34: //"PurchasesDocumentTotals",
                                            // Column 34 creates new document totals with the
                                            // rounded net total. Until column 35 is read, the cell
                                            // shows the net total followed by "0.00" as the gross
                                            // part.
                                            docTotals = new InvoiceStructureInvoiceDocumentTotals();
                                            if (decimal.TryParse(dataRow[n].ToString(), out nAmount))
                                            {
                                                docTotals.NetTotal = decimal.Parse(nAmount.ToString("0.00"));
                                            }
                                            dgvCurrRow.Cells["PurchasesDocumentTotals"].Tag = docTotals;
                                            dgvCurrRow.Cells["PurchasesDocumentTotals"].Value = $"{docTotals.NetTotal.ToString("0.00")} -> {"0.00"}";
                                        break;
                                        case 35: //"PurchasesDocumentTotals",
                                            // Without column 34, net total is set to zero. The
                                            // gross total is stored exactly as parsed, with no
                                            // two-decimal rounding, and only the display string is
                                            // formatted to two places.
                                            if (docTotals == null)
                                            {
                                                docTotals = new InvoiceStructureInvoiceDocumentTotals();
                                                docTotals.NetTotal = 0.00m;
                                            }
                                            if (decimal.TryParse(dataRow[n].ToString(), out nAmount))
                                            {
                                                docTotals.GrossTotal = nAmount;
                                            }
                                            dgvCurrRow.Cells["PurchasesDocumentTotals"].Tag = docTotals;
                                            dgvCurrRow.Cells["PurchasesDocumentTotals"].Value = $"{docTotals.NetTotal.ToString("0.00")} -> {docTotals.GrossTotal.ToString("0.00")}";
                                        break;
                                        // IDEL
                                        case 36://"idel",
                                            // This cell is read after the loop, when an all-nines
                                            // supplier ID is rewritten.
                                            dgvCurrRow.Cells["idel"].Value = dataRow[n].ToString();
                                            break;
                                    }
                                }
                                catch (Exception ee)
                                {
                                    // The message shows the raw cell (or "DBNull"), lineNo counted
                                    // from the start row, the mapping column's header, and the
                                    // exception and inner exception text. After the user dismisses
                                    // the dialog, the loop continues with the next mapped column.
                                    String strValue = dataRow[n] == DBNull.Value ? "DBNull" : dataRow[n].ToString();
                                    String strColumn = dgvPurchases.Columns[colIdx].HeaderText;
                                    String strException = ee.Message == null ? "" : ee.Message;
                                    String strInnerException = ee.InnerException == null ? "" : ee.InnerException.ToString();

                                    String mess = $"Възникна грешка при обработката на Покупки от екселския файл:\n'{strValue}'\n ред: {lineNo}\n колона: \"{strColumn}\"\n\n{strException}\n{strInnerException}";
                                    MessageBox.Show(mess, "Грешка!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }

                        // After all columns are read, supplier IDs whose first nine characters are
                        // all '9' are rebuilt from the idel cell when it has text. The idel value
                        // is left-padded with '9' to 13 characters; for example, idel "1234" gives
                        // "999999999" followed by "1234".
                        Object objSupplierInfo = dgvCurrRow.Cells["PurchasesSupplierInfo"].Tag;
                        if (objSupplierInfo != null)
                        {
                            supplierInfo = (InvoiceStructureSupplierInfo)objSupplierInfo;
                            if (!String.IsNullOrWhiteSpace(supplierInfo.SupplierID) && supplierInfo.SupplierID.Length >= 9)
                            {
                                if (supplierInfo.SupplierID.Substring(0, 9).Equals("999999999"))
                                {
                                    if (dgvCurrRow.Cells["idel"].Value != null && !String.IsNullOrWhiteSpace(dgvCurrRow.Cells["idel"].Value.ToString()))
                                    {
                                        supplierInfo.SupplierID = new string('9', 13 - dgvCurrRow.Cells["idel"].Value.ToString().Length) + dgvCurrRow.Cells["idel"].Value.ToString();
                                        // The display switches to the supplier name, and the Tag
                                        // is reassigned to the same object whose ID was just
                                        // changed.
                                        dgvCurrRow.Cells["PurchasesSupplierInfo"].Value = supplierInfo.Name;
                                        dgvCurrRow.Cells["PurchasesSupplierInfo"].Tag = supplierInfo;
                                    }
                                }
                            }
                        }

                        // When an invoice line exists but neither tax column produced tax
                        // information, a default entry (type "000", code "000000", zero EUR
                        // amount) is attached. This way every line built here carries tax
                        // information.
                        if(invoiceLine != null)
                        {
                            if(invoiceLine.TaxInformation == null)
                            {
                                listTaxInformation = new List<TaxInformationStructure>();
                                taxInfo = new TaxInformationStructure();
                                taxInfo.TaxType = "000";
                                taxInfo.TaxCode = "000000";
                                listTaxInformation.Add(taxInfo);
                                taxAmount = new AmountStructure();
                                taxInfo.TaxAmount = taxAmount;
                                taxAmount.Amount = 0.00m;
                                taxAmount.CurrencyAmount = taxAmount.Amount;
                                taxAmount.CurrencyCode = "EUR";
                                invoiceLine.TaxInformation = listTaxInformation.ToArray();
                                dgvCurrRow.Cells["PurchasesLines"].Tag = listInvoiceLines.ToArray();
                                dgvCurrRow.Cells["PurchasesLines"].Value = listInvoiceLines.Count;
                            }
                        }

                    }

                    // Called once, after all sheet rows have been read, so queued window messages
                    // are processed only when loading ends and not between rows.
                    Application.DoEvents();
                }

            }
        }
    }
}
