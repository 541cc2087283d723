/*
 * Turns the rows of a chosen worksheet into rows of the dgvSalesData grid, one grid row per sheet
 * row, and stores the invoice schema objects each row needs in cell tags. The first row of
 * dgvSales is a mapping: each of its cells names the sheet column to read, and that cell's column
 * index picks which invoice field the value feeds. For every sheet row, fields are handled in
 * ascending index order and share a set of local objects, so later fields attach to objects made
 * by earlier ones, or create placeholder-filled ones when those fields are unmapped. Tax codes met
 * along the way are grouped in dictTaxes, and unrecognised ones are listed in listWrongTaxesSales;
 * both are class members that this method adds to but never clears. A field that throws shows an
 * error dialog, and the row then carries on with its next field.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using BG.SAFT.Schema.XSD;

#endregion

namespace ZalteNor.auxl
{
    public partial class XlsToData : Form
    {
        /// <summary>
        /// Rebuilds dgvSalesData from the selected sheet. It does nothing unless a sheet is chosen,
        /// the mapping grid has a row and at least one mapping cell is non-blank.
        /// </summary>
        private void loadToGridSales()
        {
            if (cmbSheetsSales.SelectedIndex < 0)
                return;

            // Row 0 of dgvSales is read as the mapping row below, so an empty grid means there is
            // no mapping.
            if (dgvSales.Rows.Count < 1)
                return;

            // salesHeader[k] holds the sheet column name mapped to field k, or null when that
            // mapping cell is null or whitespace. Its length equals the dgvSales column count, so
            // the position k, not the header text, selects the field in the switch below, and
            // reordering the dgvSales columns changes which field each one feeds.
            var salesHeader = new string[dgvSales.Columns.Count];
            var hasSalesMapping = false;
            for (var k = 0; k < dgvSales.Columns.Count; k++)
            {
                // Only the first dgvSales row is consulted; values in any further rows of that
                // grid are ignored.
                var o = dgvSales.Rows[0].Cells[k].Value;
                if (o == null)
                    continue;
                if (string.IsNullOrWhiteSpace(o.ToString()))
                    continue;

                salesHeader[k] = o.ToString();
                hasSalesMapping = true;
            }

            // Without any mapping, the method returns before the data grid is cleared, so its old
            // rows stay.
            if (!hasSalesMapping)
                return;

            // The WaitCursor instance is disposed when this block ends, including on the early
            // return below.
            using (new WaitCursor())
            {
                var sheetName = cmbSheetsSales.SelectedItem.ToString();
                // tbl is the DataTable for the chosen sheet, looked up by name in allSheets
                // through findChoosedTab.
                var tbl = findChoosedTab(allSheets, sheetName);
                var startRow = 0;
                // A non-numeric start row leaves startRow at 0, which ends the load at the check
                // below.
                Int32.TryParse(txtStartRowSales.Text, out startRow);

                // Clearing happens before the start-row check, so an invalid start row still
                // empties the grid.
                dgvSalesData.Rows.Clear();

                // A zero or negative start row ends the load here, with the data grid left empty.
                if (sheetName == null || startRow <= 0)
                    return;
                // startRow is one-based: 1 keeps every DataRow, while 5 skips four rows and starts
                // at the fifth.
                IEnumerable<DataRow> rows = startRow <= 1 ? tbl.AsEnumerable() : tbl.AsEnumerable().Skip(startRow - 1);
                // rowNum counts enumerated rows from 1 at startRow, including rows skipped by
                // checkPrevLineSales. It is used only in the error message.
                var rowNum = 0;
                foreach (var row in rows)
                {
                    rowNum++;
                    // Rows for which checkPrevLineSales returns true get no grid row at all.
                    if (checkPrevLineSales(row))
                        continue;
                    var colNum = 0;
                    var rowIdx = dgvSalesData.Rows.Add();
                    // rowData is the new empty row that the switch fills cell by cell. Every cell
                    // name used below must exist as a column of dgvSalesData.
                    var rowData = dgvSalesData.Rows[rowIdx];

                    // These locals are reset for every sheet row, so no object is shared between
                    // rows. The cases below fill them in ascending k order, and each "if null"
                    // branch covers an earlier field that is unmapped or beyond the end of the
                    // row.
                    InvoiceStructureCustomerInfo invoiceStructureCustomerInfo = null;
                    AddressStructure addressStructureCustomer = null;
                    ShippingPointStructure shippingPointStructureCustomer = null;
                    AddressStructure addressStructureCustomerShipTo = null;
                    ShippingPointStructure shippingPointStructureCustomerShipFrom = null;
                    AddressStructure addressStructureCustomerShipFrom = null;
                    List<InvoiceStructureInvoiceLine> isil = null;
                    InvoiceStructureInvoiceLine invoiceStructureInvoiceLine = null;
                    AmountStructure amountStructureAmountLine = null;
                    List<TaxInformationStructure> taxInformationStructureList = null;
                    TaxInformationStructure taxInformationStructureTaxLine = null;
                    AmountStructure amountStructureAmountTax = null;
                    InvoiceStructureInvoiceDocumentTotals invoiceStructureInvoiceDocumentTotals = null;
                    for (var k = 0; k < salesHeader.Count(); k++)
                    {
                        if (salesHeader[k] == null)
                            continue;
                        // The converted column number is treated as one-based; subtracting one
                        // gives the index into the row's ItemArray.
                        colNum = Util.xlsColNameToNum(salesHeader[k]) - 1;
                        // A mapping that points past the end of this row's items is silently
                        // skipped, leaving that field empty.
                        if (row.ItemArray.Count() <= colNum)
                            continue;
                        // On a null cell the half-built grid row is removed, and no further fields
                        // of this sheet row are read.
                        if (row[colNum] == null)
                        {
                            dgvSalesData.Rows.Remove(rowData);
                            break;
                        }

                        // The try covers one field at a time, so a bad value reports an error and
                        // the loop moves on to the next mapped field of the same row.
                        try
                        {
                            switch (k)
                            {
                                case 0: // ИН
                                    // Case numbers are positions in the mapping row, so case 0 is
                                    // the first dgvSales column. Empty cells arrive as DBNull,
                                    // whose text is an empty string, so text fields like this one
                                    // are stored empty rather than skipped.
                                    rowData.Cells["SalesInvoiceNo"].Value = row[colNum].ToString();
                                    break;
                                case 1: // КодДдс
                                    // Each time this case runs it makes a fresh customer object
                                    // with Name set to "-", so the name is never empty even when
                                    // case 2 is unmapped. The grid cell shows the ID until a later
                                    // customer case replaces the shown value.
                                    invoiceStructureCustomerInfo = new InvoiceStructureCustomerInfo();
                                    invoiceStructureCustomerInfo.CustomerID = row[colNum].ToString();
                                    invoiceStructureCustomerInfo.Name = "-";
                                    rowData.Cells["SalesCustomerInfo"].Tag = invoiceStructureCustomerInfo;
                                    rowData.Cells["SalesCustomerInfo"].Value = invoiceStructureCustomerInfo.CustomerID;
                                    break;
                                case 2: // НаимДдс
                                    // When case 1 ran first, its CustomerID is kept; otherwise the
                                    // ID becomes "-". From here on the cell shows the name instead
                                    // of the ID.
                                    if (invoiceStructureCustomerInfo == null)
                                    {
                                        invoiceStructureCustomerInfo = new InvoiceStructureCustomerInfo();
                                        invoiceStructureCustomerInfo.CustomerID = "-";
                                    }

                                    invoiceStructureCustomerInfo.Name = row[colNum].ToString();
                                    rowData.Cells["SalesCustomerInfo"].Tag = invoiceStructureCustomerInfo;
                                    rowData.Cells["SalesCustomerInfo"].Value = invoiceStructureCustomerInfo.Name;
                                    break;
                                case 3:
                                    if (invoiceStructureCustomerInfo == null)
                                    {
                                        invoiceStructureCustomerInfo = new InvoiceStructureCustomerInfo();
                                        invoiceStructureCustomerInfo.CustomerID = "-";
                                        invoiceStructureCustomerInfo.Name = "-";
                                    }

                                    // Each run of case 3 starts a new billing address holding only
                                    // the city; case 4 adds the country to it.
                                    addressStructureCustomer = new AddressStructure();
                                    addressStructureCustomer.City = row[colNum].ToString();
                                    invoiceStructureCustomerInfo.BillingAddress = addressStructureCustomer;
                                    rowData.Cells["SalesCustomerInfo"].Tag = invoiceStructureCustomerInfo;
                                    rowData.Cells["SalesCustomerInfo"].Value = invoiceStructureCustomerInfo.Name;
                                    break;
                                case 4:
                                    if (invoiceStructureCustomerInfo == null)
                                    {
                                        invoiceStructureCustomerInfo = new InvoiceStructureCustomerInfo();
                                        invoiceStructureCustomerInfo.CustomerID = "-";
                                        invoiceStructureCustomerInfo.Name = "-";
                                    }

                                    // When case 3 is unmapped the address gets a "-" city, so case
                                    // 4 still yields an address with both parts set.
                                    if (addressStructureCustomer == null)
                                    {
                                        addressStructureCustomer = new AddressStructure();
                                        addressStructureCustomer.City = "-";
                                    }

                                    addressStructureCustomer.Country = row[colNum].ToString();
                                    invoiceStructureCustomerInfo.BillingAddress = addressStructureCustomer;
                                    rowData.Cells["SalesCustomerInfo"].Tag = invoiceStructureCustomerInfo;
                                    rowData.Cells["SalesCustomerInfo"].Value = invoiceStructureCustomerInfo.Name;
                                    break;
                                case 5:
                                    // With chkSalesAccNapIsClient checked, the value is passed
                                    // through getAccNAP before being stored. The same checkbox
                                    // also governs the line account in case 23.
                                    if (chkSalesAccNapIsClient.Checked)
                                        rowData.Cells["SalesAccountID"].Value = getAccNAP(row[colNum].ToString());
                                    else
                                        rowData.Cells["SalesAccountID"].Value = row[colNum].ToString();
                                    break;
                                // Cases 6 to 8, 10, 15, 17 and 19 to 22 copy the cell text
                                // unchanged into the matching grid column.
                                case 6:
                                    rowData.Cells["SalesBranchStoreNumber"].Value = row[colNum].ToString();
                                    break;
                                case 7:
                                    rowData.Cells["SalesPeriod"].Value = row[colNum].ToString();
                                    break;
                                case 8:
                                    rowData.Cells["SalesPeriodYear"].Value = row[colNum].ToString();
                                    break;
                                case 9:
                                    // An eight-character value is split 4-2-2 into a
                                    // dash-separated year-month-day string, without checking that
                                    // the parts are digits. Any other length goes through
                                    // DateTime.TryParse with the current culture, and a failed
                                    // parse leaves the cell empty.
                                    var tmp = row[colNum].ToString();
                                    if (tmp.Length == 8)
                                    {
                                        rowData.Cells["SalesInvoiceDate"].Value = tmp.Substring(0, 4) + "-" + tmp.Substring(4, 2) + "-" + tmp.Substring(6, 2);
                                    }
                                    else
                                    {
                                        DateTime dt;
                                        if (DateTime.TryParse(row[colNum].ToString(), out dt))
                                            rowData.Cells["SalesInvoiceDate"].Value = dt.ToString("yyyy-MM-dd");
                                    }
                                    break;
                                case 10:
                                    rowData.Cells["SalesInvoiceType"].Value = row[colNum].ToString();
                                    break;
                                case 11:
                                    // Ship-to data is a shipping point wrapping an address; the
                                    // cell tag keeps the object and the cell shows only the city.
                                    shippingPointStructureCustomer = new ShippingPointStructure();
                                    addressStructureCustomerShipTo = new AddressStructure();
                                    addressStructureCustomerShipTo.City = row[colNum].ToString();
                                    shippingPointStructureCustomer.Address = addressStructureCustomerShipTo;
                                    rowData.Cells["SalesShipTo"].Tag = shippingPointStructureCustomer;
                                    rowData.Cells["SalesShipTo"].Value = shippingPointStructureCustomer.Address.City;
                                    break;
                                case 12:
                                    // If case 11 is unmapped, a shipping point with city "-" is
                                    // made, so the country from case 12 always has an address to
                                    // land in.
                                    if (shippingPointStructureCustomer == null)
                                    {
                                        shippingPointStructureCustomer = new ShippingPointStructure();
                                        addressStructureCustomerShipTo = new AddressStructure();
                                        addressStructureCustomerShipTo.City = "-";
                                    }

                                    addressStructureCustomerShipTo.Country = row[colNum].ToString();
                                    shippingPointStructureCustomer.Address = addressStructureCustomerShipTo;
                                    rowData.Cells["SalesShipTo"].Tag = shippingPointStructureCustomer;
                                    rowData.Cells["SalesShipTo"].Value = shippingPointStructureCustomer.Address.City;
                                    break;
                                case 13:
                                    // Ship-from follows the same pattern as ship-to in cases 11
                                    // and 12, but with its own objects and its own cell.
                                    shippingPointStructureCustomerShipFrom = new ShippingPointStructure();
                                    addressStructureCustomerShipFrom = new AddressStructure();
                                    addressStructureCustomerShipFrom.City = row[colNum].ToString();
                                    shippingPointStructureCustomerShipFrom.Address = addressStructureCustomerShipFrom;
                                    rowData.Cells["SalesShipFrom"].Tag = shippingPointStructureCustomerShipFrom;
                                    rowData.Cells["SalesShipFrom"].Value = shippingPointStructureCustomerShipFrom.Address.City;
                                    break;
                                case 14:
                                    if (shippingPointStructureCustomerShipFrom == null)
                                    {
                                        shippingPointStructureCustomerShipFrom = new ShippingPointStructure();
                                        addressStructureCustomerShipFrom = new AddressStructure();
                                        addressStructureCustomerShipFrom.City = "-";
                                    }

                                    addressStructureCustomerShipFrom.Country = row[colNum].ToString();
                                    shippingPointStructureCustomerShipFrom.Address = addressStructureCustomerShipFrom;
                                    rowData.Cells["SalesShipFrom"].Tag = shippingPointStructureCustomerShipFrom;
                                    rowData.Cells["SalesShipFrom"].Value = shippingPointStructureCustomerShipFrom.Address.City;
                                    break;
                                case 15:
                                    rowData.Cells["SalesPaymentTerms"].Value = row[colNum].ToString();
                                    break;
                                case 16:
                                    // The value is upper-cased, so "y" is stored as "Y". Anything
                                    // other than Y or N leaves the cell empty.
                                    tmp = row[colNum].ToString().ToUpper();
                                    if (tmp.Equals("Y") || tmp.Equals("N"))
                                    {
                                        rowData.Cells["SalesSelfBillingIndicator"].Value = tmp;
                                    }

                                    break;
                                case 17:
                                    rowData.Cells["SalesSourceID"].Value = row[colNum].ToString();
                                    break;
                                case 18:
                                    // The posting date is normalised to yyyy-MM-dd only when
                                    // DateTime.TryParse succeeds. Unlike case 9, there is no
                                    // eight-character branch here.
                                    if (DateTime.TryParse(row[colNum].ToString(), out DateTime dt2))
                                    {
                                        rowData.Cells["SalesGLPostingDate"].Value = dt2.ToString("yyyy-MM-dd");
                                    }

                                    break;
                                case 19:
                                    rowData.Cells["SalesBatchID"].Value = row[colNum].ToString();
                                    break;
                                case 20:
                                    rowData.Cells["SalesSystemID"].Value = row[colNum].ToString();
                                    break;
                                case 21:
                                    rowData.Cells["SalesTransactionID"].Value = row[colNum].ToString();
                                    break;
                                case 22:
                                    rowData.Cells["SalesReceiptNumbers"].Value = row[colNum].ToString();
                                    break;
                                case 23:
                                    // Each sheet row yields exactly one invoice line: the list
                                    // only ever holds that single element, so SalesLines always
                                    // shows 1.
                                    isil = new List<InvoiceStructureInvoiceLine>();
                                    invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                    if (chkSalesAccNapIsClient.Checked)
                                        invoiceStructureInvoiceLine.AccountID = getAccNAP(row[colNum].ToString());
                                    else
                                        invoiceStructureInvoiceLine.AccountID = row[colNum].ToString();
                                    isil.Add(invoiceStructureInvoiceLine);
                                    // Every line case re-assigns the Tag from the list and the
                                    // Value from its count, so whichever line field runs last
                                    // leaves both set.
                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 24:
                                    // The default line made when case 23 is unmapped carries "-"
                                    // as AccountID. Each later case adds defaults for every line
                                    // field before it, so the placeholder set grows with k.
                                    if (isil == null)
                                    {
                                        isil = new List<InvoiceStructureInvoiceLine>();
                                        invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                        invoiceStructureInvoiceLine.AccountID = "-";
                                        isil.Add(invoiceStructureInvoiceLine);
                                    }

                                    // Only ProductCode is written here; when case 23 is mapped,
                                    // this updates the line made there.
                                    invoiceStructureInvoiceLine.ProductCode = row[colNum].ToString();
                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 25:
                                    if (isil == null)
                                    {
                                        isil = new List<InvoiceStructureInvoiceLine>();
                                        invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                        invoiceStructureInvoiceLine.AccountID = "-";
                                        invoiceStructureInvoiceLine.ProductCode = "-";
                                        isil.Add(invoiceStructureInvoiceLine);
                                    }

                                    decimal decTemp;
                                    // Quantity is set only if the text parses as a decimal under
                                    // the current culture; otherwise it is left unchanged.
                                    if (decimal.TryParse(row[colNum].ToString(), out decTemp))
                                        invoiceStructureInvoiceLine.Quantity = decTemp;
                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 26:
                                    if (isil == null)
                                    {
                                        isil = new List<InvoiceStructureInvoiceLine>();
                                        invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                        invoiceStructureInvoiceLine.AccountID = "-";
                                        invoiceStructureInvoiceLine.ProductCode = "-";
                                        invoiceStructureInvoiceLine.Quantity = 0;
                                        isil.Add(invoiceStructureInvoiceLine);
                                    }

                                    if (decimal.TryParse(row[colNum].ToString(), out decTemp))
                                    {
                                        // Rounding goes through a two-decimal string and back:
                                        // 12.349 becomes "12.35" and then 12.35. Both steps use
                                        // the current culture, so the round trip parses.
                                        var strT = decTemp.ToString("0.00");
                                        invoiceStructureInvoiceLine.UnitPrice = decimal.Parse(strT);
                                    }

                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 27:
                                    if (isil == null)
                                    {
                                        isil = new List<InvoiceStructureInvoiceLine>();
                                        invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                        invoiceStructureInvoiceLine.AccountID = "-";
                                        invoiceStructureInvoiceLine.ProductCode = "-";
                                        invoiceStructureInvoiceLine.Quantity = 0;
                                        invoiceStructureInvoiceLine.UnitPrice = 0;
                                        isil.Add(invoiceStructureInvoiceLine);
                                    }

                                    tmp = row[colNum].ToString();
                                    // An eight-character value is read as year, month and day
                                    // digits. If every part parses and is positive, a DateTime is
                                    // built. An impossible date such as month 13 throws, and the
                                    // catch below reports it.
                                    if (tmp.Length == 8)
                                    {
                                        int y = 0,
                                            m = 0,
                                            d = 0;
                                        Int32.TryParse(tmp.Substring(0, 4), out y);
                                        Int32.TryParse(tmp.Substring(4, 2), out m);
                                        Int32.TryParse(tmp.Substring(6, 2), out d);
                                        if (y > 0 && m > 0 && d > 0)
                                            invoiceStructureInvoiceLine.TaxPointDate = new DateTime(y, m, d);
                                    }
                                    else
                                    {
                                        DateTime dt;
                                        if (DateTime.TryParse(tmp, out dt))
                                            invoiceStructureInvoiceLine.TaxPointDate = dt;
                                    }

                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 28:
                                    if (isil == null)
                                    {
                                        isil = new List<InvoiceStructureInvoiceLine>();
                                        invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                        invoiceStructureInvoiceLine.AccountID = "-";
                                        invoiceStructureInvoiceLine.ProductCode = "-";
                                        invoiceStructureInvoiceLine.Quantity = 0;
                                        invoiceStructureInvoiceLine.UnitPrice = 0;
                                        // Placeholder lines made from case 28 onward get the
                                        // current time as their TaxPointDate.
                                        invoiceStructureInvoiceLine.TaxPointDate = DateTime.Now;
                                        isil.Add(invoiceStructureInvoiceLine);
                                    }

                                    // Description takes the text as it is, so an empty cell gives
                                    // an empty description.
                                    invoiceStructureInvoiceLine.Description = row[colNum].ToString();
                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 29:
                                    if (isil == null)
                                    {
                                        isil = new List<InvoiceStructureInvoiceLine>();
                                        invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                        invoiceStructureInvoiceLine.AccountID = "-";
                                        invoiceStructureInvoiceLine.ProductCode = "-";
                                        invoiceStructureInvoiceLine.Quantity = 0;
                                        invoiceStructureInvoiceLine.UnitPrice = 0;
                                        invoiceStructureInvoiceLine.TaxPointDate = DateTime.Now;
                                        invoiceStructureInvoiceLine.Description = "-";
                                        isil.Add(invoiceStructureInvoiceLine);
                                    }

                                    // A new amount is attached before parsing, so an unparsable
                                    // value still leaves 0.00 on the line. CurrencyAmount copies
                                    // Amount, and unlike the unit price it is not rounded.
                                    amountStructureAmountLine = new AmountStructure();
                                    invoiceStructureInvoiceLine.InvoiceLineAmount = amountStructureAmountLine;
                                    amountStructureAmountLine.Amount = 0.00m;
                                    // Every amount built in this method uses the fixed currency
                                    // code EUR.
                                    amountStructureAmountLine.CurrencyCode = "EUR";
                                    if (decimal.TryParse(row[colNum].ToString(), out decTemp))
                                    {
                                        amountStructureAmountLine.Amount = decTemp;
                                    }

                                    amountStructureAmountLine.CurrencyAmount = amountStructureAmountLine.Amount;
                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 30:
                                    if (isil == null)
                                    {
                                        isil = new List<InvoiceStructureInvoiceLine>();
                                        invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                        invoiceStructureInvoiceLine.AccountID = "-";
                                        invoiceStructureInvoiceLine.ProductCode = "-";
                                        invoiceStructureInvoiceLine.Quantity = 0;
                                        invoiceStructureInvoiceLine.UnitPrice = 0;
                                        invoiceStructureInvoiceLine.TaxPointDate = DateTime.Now;
                                        invoiceStructureInvoiceLine.Description = "-";
                                        amountStructureAmountLine = new AmountStructure();
                                        invoiceStructureInvoiceLine.InvoiceLineAmount = amountStructureAmountLine;
                                        amountStructureAmountLine.Amount = 0;
                                        amountStructureAmountLine.CurrencyCode = "EUR";
                                        amountStructureAmountLine.CurrencyAmount = 0;
                                        isil.Add(invoiceStructureInvoiceLine);
                                    }

                                    // Only D or C, after upper-casing, is converted through
                                    // Util.parseEnum; any other value leaves DebitCreditIndicator
                                    // unset.
                                    tmp = row[colNum].ToString().ToUpper();
                                    if (tmp.Equals("D") || tmp.Equals("C"))
                                    {
                                        invoiceStructureInvoiceLine.DebitCreditIndicator = Util.parseEnum<InvoiceStructureInvoiceLineDebitCreditIndicator>(tmp);
                                    }

                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 31:
                                    if (isil == null)
                                    {
                                        isil = new List<InvoiceStructureInvoiceLine>();
                                        invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                        invoiceStructureInvoiceLine.AccountID = "-";
                                        invoiceStructureInvoiceLine.ProductCode = "-";
                                        invoiceStructureInvoiceLine.Quantity = 0;
                                        invoiceStructureInvoiceLine.UnitPrice = 0.00m;
                                        invoiceStructureInvoiceLine.TaxPointDate = DateTime.Now;
                                        invoiceStructureInvoiceLine.Description = "-";
                                        amountStructureAmountLine = new AmountStructure();
                                        invoiceStructureInvoiceLine.InvoiceLineAmount = amountStructureAmountLine;
                                        amountStructureAmountLine.Amount = 0.00m;
                                        amountStructureAmountLine.CurrencyCode = "EUR";
                                        amountStructureAmountLine.CurrencyAmount = 0.00m;
                                        isil.Add(invoiceStructureInvoiceLine);
                                    }

                                    // The tax entry starts as type "000" and code "000000". These
                                    // values remain when the code is known but shorter than three
                                    // characters, or unknown while bResetWrongTaxes is set.
                                    taxInformationStructureList = new List<TaxInformationStructure>();
                                    taxInformationStructureTaxLine = new TaxInformationStructure();
                                    taxInformationStructureList.Add(taxInformationStructureTaxLine);
                                    taxInformationStructureTaxLine.TaxType = "000";
                                    taxInformationStructureTaxLine.TaxCode = "000000";
                                    var taxType = row[colNum].ToString();
                                    // For a code that the handler from mf reports as existing, the
                                    // code is kept, and its first three characters become the type
                                    // if they parse as a decimal; for example, "123456" gives type
                                    // "123".
                                    if (mf.getDbHandler().isTaxCodeExists(taxType))
                                    {
                                        taxInformationStructureTaxLine.TaxCode = taxType;
                                        // The length test guards Substring(0, 3).
                                        if (taxInformationStructureTaxLine.TaxCode.Length > 2)
                                        {
                                            var taxNumS = taxInformationStructureTaxLine.TaxCode.Substring(0, 3);
                                            if (decimal.TryParse(taxNumS, out decTemp))
                                            {
                                                taxInformationStructureTaxLine.TaxType = taxNumS;
                                            }
                                        }
                                        else
                                        {
                                            // A known code of at most two characters is reset to
                                            // "000000", keeps type "000" and is still listed as
                                            // wrong.
                                            taxInformationStructureTaxLine.TaxCode = "000000";
                                            var sDdsN = row[colNum].ToString();
                                            // Blank values are listed as underscores. Each entry
                                            // is the value, an arrow and the invoice number, and
                                            // the Contains check keeps one entry per value and
                                            // invoice pair.
                                            if (string.IsNullOrWhiteSpace(sDdsN))
                                                sDdsN = "______";
                                            // This reads SalesInvoiceNo from case 0. When that
                                            // cell is null the call throws and the catch reports
                                            // it, so the entry reaches neither the line nor
                                            // dictTaxes.
                                            sDdsN += " -> " + rowData.Cells["SalesInvoiceNo"].Value.ToString();
                                            if (!listWrongTaxesSales.Contains(sDdsN))
                                                listWrongTaxesSales.Add(sDdsN);
                                        }
                                    }
                                    else
                                    {
                                        var sDdsN = row[colNum].ToString();
                                        if (string.IsNullOrWhiteSpace(sDdsN))
                                            sDdsN = "______";
                                        sDdsN += " -> " + rowData.Cells["SalesInvoiceNo"].Value.ToString();
                                        if (!listWrongTaxesSales.Contains(sDdsN))
                                            listWrongTaxesSales.Add(sDdsN);

                                        // Unknown codes are always listed. They stay on the line
                                        // only when bResetWrongTaxes is false, with the type taken
                                        // from the first three characters if those parse as an
                                        // integer, or set to the whole code when it has two
                                        // characters or fewer.
                                        if (!bResetWrongTaxes)
                                        {
                                            taxInformationStructureTaxLine.TaxCode = taxType;
                                            if (taxInformationStructureTaxLine.TaxCode.Length > 2)
                                            {
                                                var taxNumS = taxInformationStructureTaxLine.TaxCode.Substring(0, 3);
                                                int taxNumI;
                                                if (Int32.TryParse(taxNumS, out taxNumI))
                                                {
                                                    taxInformationStructureTaxLine.TaxType = taxNumS;
                                                }
                                            }
                                            else
                                                taxInformationStructureTaxLine.TaxType = taxInformationStructureTaxLine.TaxCode;
                                        }
                                    }

                                    // dictTaxes groups tax codes under their tax type. SortedSet
                                    // ignores a repeated code, so each type keeps its distinct
                                    // codes in sorted order, and default entries from this case
                                    // add "000000" under "000".
                                    var sDds = taxInformationStructureTaxLine.TaxType;
                                    if (dictTaxes.ContainsKey(sDds))
                                    {
                                        dictTaxes[sDds].Add(taxInformationStructureTaxLine.TaxCode);
                                    }
                                    else
                                    {
                                        var ss = new SortedSet<string> {taxInformationStructureTaxLine.TaxCode};
                                        dictTaxes.Add(sDds, ss);
                                    }

                                    invoiceStructureInvoiceLine.TaxInformation = taxInformationStructureList.ToArray();
                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 32:
                                    if (isil == null)
                                    {
                                        // This placeholder line uses "000" and "000000" for
                                        // account and product, where the other cases use "-".
                                        isil = new List<InvoiceStructureInvoiceLine>();
                                        invoiceStructureInvoiceLine = new InvoiceStructureInvoiceLine();
                                        invoiceStructureInvoiceLine.AccountID = "000";
                                        invoiceStructureInvoiceLine.ProductCode = "000000";
                                        invoiceStructureInvoiceLine.Quantity = 0;
                                        invoiceStructureInvoiceLine.UnitPrice = 0;
                                        invoiceStructureInvoiceLine.TaxPointDate = DateTime.Now;
                                        invoiceStructureInvoiceLine.Description = "-";
                                        amountStructureAmountLine = new AmountStructure();
                                        invoiceStructureInvoiceLine.InvoiceLineAmount = amountStructureAmountLine;
                                        amountStructureAmountLine.Amount = 0.00m;
                                        amountStructureAmountLine.CurrencyCode = "EUR";
                                        amountStructureAmountLine.CurrencyAmount = 0.00m;
                                        isil.Add(invoiceStructureInvoiceLine);
                                    }

                                    // Without case 31, a default "000"/"000000" tax entry is made
                                    // to hold the amount; unlike case 31, it is not added to
                                    // dictTaxes.
                                    if (taxInformationStructureList == null)
                                    {
                                        taxInformationStructureList = new List<TaxInformationStructure>();
                                        taxInformationStructureTaxLine = new TaxInformationStructure();
                                        taxInformationStructureTaxLine.TaxType = "000";
                                        taxInformationStructureTaxLine.TaxCode = "000000";
                                        taxInformationStructureList.Add(taxInformationStructureTaxLine);
                                    }

                                    // The tax amount defaults to 0.00 and is rounded to two
                                    // decimals by the same string round trip used for the unit
                                    // price.
                                    amountStructureAmountTax = new AmountStructure();
                                    taxInformationStructureTaxLine.TaxAmount = amountStructureAmountTax;
                                    amountStructureAmountTax.Amount = 0.00m;
                                    amountStructureAmountTax.CurrencyCode = "EUR";
                                    amountStructureAmountTax.CurrencyAmount = 0.00m;
                                    if (decimal.TryParse(row[colNum].ToString(), out decTemp))
                                    {
                                        amountStructureAmountTax.Amount = decimal.Parse(decTemp.ToString("0.00"));
                                        amountStructureAmountTax.CurrencyAmount = amountStructureAmountTax.Amount;
                                    }

                                    invoiceStructureInvoiceLine.TaxInformation = taxInformationStructureList.ToArray();
                                    rowData.Cells["SalesLines"].Tag = isil.ToArray();
                                    rowData.Cells["SalesLines"].Value = isil.Count;
                                    break;
                                case 33: // LineSettlementAmount
                                    // Settlement does not depend on the line objects: each mapped
                                    // value makes a new settlement, whose 0 default amount is
                                    // replaced by the parsed decimal.
                                    var invisSet = new InvoiceStructureInvoiceSettlement();
                                    var asSet = new AmountStructure();
                                    invisSet.SettlementAmount = asSet;
                                    asSet.Amount = 0;
                                    asSet.CurrencyCode = "EUR";
                                    asSet.CurrencyAmount = 0;
                                    if (decimal.TryParse(row[colNum].ToString(), out decTemp))
                                    {
                                        asSet.Amount = decTemp;
                                        asSet.CurrencyAmount = decTemp;
                                    }

                                    // The tag keeps the settlement object, and the cell shows its
                                    // amount.
                                    rowData.Cells["SalesSettlement"].Tag = invisSet;
                                    rowData.Cells["SalesSettlement"].Value = invisSet.SettlementAmount.Amount;
                                    break;
                                case 34: // DocumentTotals
                                    // Totals start here. Until case 35 runs, the cell shows the
                                    // net total against a fixed "0.00" gross, for example "100.00
                                    // -> 0.00".
                                    invoiceStructureInvoiceDocumentTotals = new InvoiceStructureInvoiceDocumentTotals();
                                    if (decimal.TryParse(row[colNum].ToString(), out decTemp))
                                    {
                                        invoiceStructureInvoiceDocumentTotals.NetTotal = decTemp;
                                    }

                                    rowData.Cells["SalesDocumentTotals"].Tag = invoiceStructureInvoiceDocumentTotals;
                                    rowData.Cells["SalesDocumentTotals"].Value = String.Format("{0} -> {1}", invoiceStructureInvoiceDocumentTotals.NetTotal.ToString("0.00"),
                                        "0.00");
                                    break;
                                case 35:
                                    // A gross total without case 34 pairs with a net total of 0.
                                    // The cell then reads net against gross, for example "100.00
                                    // -> 120.00".
                                    if (invoiceStructureInvoiceDocumentTotals == null)
                                    {
                                        invoiceStructureInvoiceDocumentTotals = new InvoiceStructureInvoiceDocumentTotals();
                                        invoiceStructureInvoiceDocumentTotals.NetTotal = 0;
                                    }

                                    if (decimal.TryParse(row[colNum].ToString(), out decTemp))
                                    {
                                        invoiceStructureInvoiceDocumentTotals.GrossTotal = decTemp;
                                    }

                                    rowData.Cells["SalesDocumentTotals"].Tag = invoiceStructureInvoiceDocumentTotals;
                                    rowData.Cells["SalesDocumentTotals"].Value = String.Format("{0} -> {1}", invoiceStructureInvoiceDocumentTotals.NetTotal.ToString("0.00"),
                                        invoiceStructureInvoiceDocumentTotals.GrossTotal.ToString("0.00"));
                                    break;
                                case 36: // idel
                                    // The raw value is kept for the customer ID rewrite that runs
                                    // after the field loop.
                                    rowData.Cells["idel"].Value = row[colNum].ToString();
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // The raw cell text (or "DBNull"), the dgvSales header text of field k
                            // and the row counter identify the failing cell in the dialog. One
                            // modal dialog appears for each failing field.
                            var sRowVal = row[colNum] == DBNull.Value ? "DBNull" : row[colNum].ToString();
                            var sCol = dgvSales.Columns[k].HeaderText;
                            // A missing message or inner exception becomes empty text, so every
                            // format slot gets a string.
                            var sEx = ex.Message == null ? "" : ex.Message;
                            var sEx2 = ex.InnerException == null ? "" : ex.InnerException.ToString();
                            // Slot 4 holds the row counter, so the placeholders do not follow
                            // argument order.
                            var sMsg = String.Format("Възникна грешка при обработката на Продажби от екселския файл:\n'{0}'\n ред: {4}\n колона: \"{1}\"\n\n{2}\n{3}",
                                sRowVal, sCol, sEx, sEx2, rowNum);
                            MessageBox.Show(sMsg,
                                "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // After all fields, a customer ID whose first nine characters are all "9" is
                    // rebuilt from the idel cell. IDs shorter than nine characters, or a blank
                    // idel, leave it unchanged.
                    var invoicestructureret = rowData.Cells["SalesCustomerInfo"].Tag;
                    if (invoicestructureret != null)
                    {
                        // The tag is cast back to the customer object built in cases 1 to 4, so
                        // any change there must keep that type.
                        invoiceStructureCustomerInfo = (InvoiceStructureCustomerInfo) invoicestructureret;
                        if (!(String.IsNullOrWhiteSpace(invoiceStructureCustomerInfo.CustomerID)))
                        {
                            if (!(invoiceStructureCustomerInfo.CustomerID.Length < 9) && invoiceStructureCustomerInfo.CustomerID.Substring(0, 9).Equals("999999999"))
                            {
                                // The idel cell is filled only by case 36, so without that mapping
                                // the rewrite never happens.
                                if (rowData.Cells["idel"].Value != null && !string.IsNullOrWhiteSpace(rowData.Cells["idel"].Value.ToString()))
                                {
                                    // The padding length is 13 minus the idel length: idel "4567"
                                    // gives nine 9s followed by "4567", and a 13-character idel
                                    // gets no padding.
                                    invoiceStructureCustomerInfo.CustomerID = new string('9', 13 - rowData.Cells["idel"].Value.ToString().Length) +
                                                                              rowData.Cells["idel"].Value.ToString();
                                    rowData.Cells["SalesCustomerInfo"].Tag = invoiceStructureCustomerInfo;
                                    rowData.Cells["SalesCustomerInfo"].Value = invoiceStructureCustomerInfo.Name;
                                }
                            }
                        }
                    }

                    // Any line that got no tax data from cases 31 or 32 receives a zero
                    // "000"/"000000" tax entry, so every built line carries TaxInformation. isil
                    // is non-null here because every branch that creates the line also creates the
                    // list.
                    if (invoiceStructureInvoiceLine != null)
                    {
                        if (invoiceStructureInvoiceLine.TaxInformation == null)
                        {
                            taxInformationStructureList = new List<TaxInformationStructure>();
                            taxInformationStructureTaxLine = new TaxInformationStructure();
                            taxInformationStructureTaxLine.TaxType = "000";
                            taxInformationStructureTaxLine.TaxCode = "000000";
                            taxInformationStructureList.Add(taxInformationStructureTaxLine);
                            amountStructureAmountTax = new AmountStructure();
                            taxInformationStructureTaxLine.TaxAmount = amountStructureAmountTax;
                            amountStructureAmountTax.Amount = 0;
                            amountStructureAmountTax.CurrencyAmount = amountStructureAmountTax.Amount;
                            amountStructureAmountTax.CurrencyCode = "EUR";
                            invoiceStructureInvoiceLine.TaxInformation = taxInformationStructureList.ToArray();
                            rowData.Cells["SalesLines"].Tag = isil.ToArray();
                            rowData.Cells["SalesLines"].Value = isil.Count;
                        }
                    }
                }

                // DoEvents runs once, after the whole sheet is loaded, so pending UI messages are
                // processed before the wait-cursor block ends.
                Application.DoEvents();
            }
        }
    }
}
