/*
 * Fills the payments and products data grids from a chosen sheet of a loaded workbook. Each loader
 * reads the Excel column letters typed into the first row of a mapping grid. It then walks the
 * sheet's rows from a start row the user enters and writes each mapped cell, after conversion,
 * into a named cell of the matching data grid. Built schema objects such as payment lines,
 * settlement, totals and tax entries go into cell Tags, with a short summary in Value. Values that
 * fail a database lookup are collected into listWrongPaymentMethods or listWrongTARIK, and can be
 * swapped for fixed codes when the matching reset flag is set.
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
        #region Плащания(касови операции)

        /// <summary>
        /// Rebuilds dgvPaymentsData from the selected sheet, one grid row per sheet row that
        /// checkPrevLinePayments does not skip. Each row holds at most one payment line, built from
        /// whichever line-related columns are mapped.
        /// </summary>
        private void loadToGridPayments()
        {
            // Nothing is loaded until a sheet is selected and the mapping grid has its row of
            // column letters.
            if (cmbSheetsPayments.SelectedIndex < 0) return;
            if (this.dgvPayments.Rows.Count < 1) return;

            // cols[i] holds the Excel column letters for mapping-grid column i, or null if that
            // column is left blank. The index i is later matched against PaymentsTabFields, so the
            // mapping grid's column order must follow that enum.
            string[] cols = new string[dgvPayments.Columns.Count];
            bool b = false;
            for (int i = 0; i < dgvPayments.Columns.Count; i++)
            {
                object o = dgvPayments.Rows[0].Cells[i].Value;
                if (o != null) if (!string.IsNullOrWhiteSpace(o.ToString()))
                    {
                        cols[i] = o.ToString();
                        b = true;
                    }
            }
            // With no column mapped there is nothing to read, so the data grid is left as it was.
            if (!b) return;

            using (new WaitCursor())
            {
                string sheet = cmbSheetsPayments.SelectedItem.ToString();
                DataTable table = findChoosedTab(allSheets, sheet);
                int startRow = 0;
                // A failed parse leaves startRow at 0, which the check below treats as "load
                // nothing". By that point the data grid has already been cleared.
                int.TryParse(txtStartRowPayments.Text, out startRow);
                this.dgvPaymentsData.Rows.Clear();
                if (sheet != null && startRow > 0)
                {
                    // The start row is one-based. For example, startRow 3 skips the first two
                    // DataTable rows, while 1 reads all of them.
                    foreach (DataRow row in (startRow <= 1 ? table.AsEnumerable() : table.AsEnumerable().Skip(startRow - 1)))
                    {
                        // Rows for which checkPrevLinePayments returns true are dropped before any
                        // grid row is created for them.
                        if (checkPrevLinePayments(row)) continue;

                        // The grid row is added before any cell is read, so every row that gets
                        // past the check above produces a grid row, even if all its mapped values
                        // are empty.
                        int rowInd = 0, newRowIdx = dgvPaymentsData.Rows.Add();
                        DataGridViewRow xsdRow = dgvPaymentsData.Rows[newRowIdx];
                        // lines and line are reset for each sheet row. The cases below share them
                        // so that several columns fill the same single payment line.
                        List<PaymentsPaymentPaymentLine> lines = null;
                        PaymentsPaymentPaymentLine line = null;
                        // Columns are visited in ascending mapping order. A case that reads a cell
                        // another case wrote sees only what earlier iterations have already set.
                        for (int i = 0; i < cols.Count(); i++)
                        {
                            if (cols[i] == null) continue;

                            // The converted column number is reduced by one so it can index
                            // ItemArray.
                            rowInd = Util.xlsColNameToNum(cols[i]) - 1;
                            // A mapped column that lies beyond this row's width is skipped without
                            // a message.
                            if (row.ItemArray.Count() > rowInd)
                            {
                                // If the cell reads as null, the half-filled grid row is removed
                                // and the remaining columns of this sheet row are not read.
                                if (row[rowInd] == null){ dgvPaymentsData.Rows.Remove(xsdRow); break;}
                                try
                                {
                                    switch (i)
                                    {
                                        case (int)PaymentsTabFields.чпЕлемент1:
                                            xsdRow.Cells["PaymentsRefNo"].Value = row[rowInd].ToString(); break;
                                        case (int)PaymentsTabFields.чпКолона1:
                                            xsdRow.Cells["PaymentsPeriod"].Value = row[rowInd].ToString(); break;
                                        case (int)PaymentsTabFields.чпКолона2:
                                            xsdRow.Cells["PaymentsPeriodYear"].Value = row[rowInd].ToString(); break;
                                        case (int)PaymentsTabFields.чпКолона3:
                                            xsdRow.Cells["PaymentsTransactionID"].Value = row[rowInd].ToString();
                                            // If no reference number has been written yet, the
                                            // transaction ID is reused as the reference number.
                                            if (string.IsNullOrWhiteSpace(Convert.ToString(xsdRow.Cells["PaymentsRefNo"].Value))) xsdRow.Cells["PaymentsRefNo"].Value = xsdRow.Cells["PaymentsTransactionID"].Value; //ако е празно копирай от ID транзакция
                                            break;
                                        case (int)PaymentsTabFields.чпКолона4:
                                            string date = row[rowInd].ToString();
                                            // Only an eight-character value is accepted, and it is
                                            // split as 4-2-2 with dashes. For example, 12345678
                                            // becomes 1234-56-78. Any other length leaves the date
                                            // cell empty.
                                            if (date.Length == 8) xsdRow.Cells["PaymentsTransactionDate"].Value = date.Substring(0, 4) + "-" + date.Substring(4, 2) + "-" + date.Substring(6, 2);
                                            break;
                                        case (int)PaymentsTabFields.чпКолона5:
                                            // Without mf the payment method cell stays empty,
                                            // because the mapping needs its database handler.
                                            if (mf != null)
                                            {
                                                string mechanizm = row[rowInd].ToString();
                                                // The raw mechanism text from the sheet is
                                                // translated through the database. An empty result
                                                // means there is no mapping for it.
                                                xsdRow.Cells["PaymentsPaymentMethod"].Value = mf.getDbHandler().getPaymentMethodFromMechanism(mechanizm);
                                                if ("".Equals(xsdRow.Cells["PaymentsPaymentMethod"].Value.ToString())) // няма такова преведение
                                                {
                                                    // A blank mechanism is shown as underscores so the
                                                    // entry in the list is still readable.
                                                    if (string.IsNullOrWhiteSpace(mechanizm)) mechanizm = "______";
                                                    mechanizm += " -> " + Convert.ToString(xsdRow.Cells["PaymentsRefNo"].Value) + " -> " + Convert.ToString(xsdRow.Cells["PaymentsTransactionID"].Value);
                                                    // Each entry is "mechanism -> RefNo ->
                                                    // TransactionID", built from whatever those cells
                                                    // hold at this point. Contains keeps duplicates out
                                                    // of the list.
                                                    if (!listWrongPaymentMethods.Contains(mechanizm)) listWrongPaymentMethods.Add(mechanizm);
                                                    if (bResetWrongPaymentMethods)
                                                    {
                                                        // With the reset flag on, the unmapped method is
                                                        // replaced by the fixed code "03". Otherwise the
                                                        // cell keeps the empty lookup result.
                                                        xsdRow.Cells["PaymentsPaymentMethod"].Value = "03";
                                                    }
                                                }
                                            }
                                            break;
                                            case (int)PaymentsTabFields.чпКолона6:
                                                xsdRow.Cells["PaymentsDescription"].Value = row[rowInd].ToString();
                                                break;
                                            case (int)PaymentsTabFields.чпКолона7:
                                                xsdRow.Cells["PaymentsBatchID"].Value = row[rowInd].ToString();
                                                break;
                                            case (int)PaymentsTabFields.чпКолона8:
                                                xsdRow.Cells["PaymentsSystemID"].Value = row[rowInd].ToString();
                                                break;
                                            case (int)PaymentsTabFields.чпКолона9:
                                                xsdRow.Cells["PaymentsSourceID"].Value = row[rowInd].ToString();
                                                break;
                                            case (int)PaymentsTabFields.чпКолона10:
                                                // Starts the row's single payment line. AccountID
                                                // comes from getAccNAP when the checkbox is ticked,
                                                // and is the raw cell text otherwise.
                                                lines = new List<PaymentsPaymentPaymentLine>();
                                                line = new PaymentsPaymentPaymentLine();
                                                if (chkPaymentsAccNapIsClient.Checked) line.AccountID = getAccNAP(row[rowInd].ToString());
                                                else line.AccountID = row[rowInd].ToString();
                                                lines.Add(line);
                                                break;
                                            case (int)PaymentsTabFields.чпКолона11:
                                                // When no AccountID column has created the line yet,
                                                // a placeholder line with AccountID "-" is made so
                                                // the customer can still be stored.
                                                if (lines == null)
                                                {
                                                    lines = new List<PaymentsPaymentPaymentLine>();
                                                    line = new PaymentsPaymentPaymentLine();
                                                    line.AccountID = "-";
                                                    lines.Add(line);
                                                }
                                                line.CustomerID = row[rowInd].ToString();
                                                break;
                                            case (int)PaymentsTabFields.чпКолона12:
                                                // Each later line-related case builds the same kind
                                                // of placeholder if needed. Fields that belong to
                                                // columns not yet reached are pre-filled with "-" or
                                                // "0".
                                                if (lines == null)
                                                {
                                                    lines = new List<PaymentsPaymentPaymentLine>();
                                                    line = new PaymentsPaymentPaymentLine();
                                                    line.AccountID = "-";
                                                    line.CustomerID = "0";
                                                    lines.Add(line);
                                                }
                                                line.SupplierID = row[rowInd].ToString();
                                                break;
                                            case (int)PaymentsTabFields.чпКолона13:
                                                if (lines == null)
                                                {
                                                    lines = new List<PaymentsPaymentPaymentLine>();
                                                    line = new PaymentsPaymentPaymentLine();
                                                    line.AccountID = "-";
                                                    line.CustomerID = "0";
                                                    line.SupplierID = "0";
                                                    lines.Add(line);
                                                }
                                                // Only D or C, in any case, sets the indicator. Any
                                                // other text leaves DebitCreditIndicator at its
                                                // default.
                                                string typeStr = row[rowInd].ToString().ToUpper();
                                                if (typeStr.Equals("D") || typeStr.Equals("C"))
                                                {
                                                    line.DebitCreditIndicator = Util.parseEnum<PaymentsPaymentPaymentLineDebitCreditIndicator>(typeStr);
                                                }
                                                break;
                                            case (int)PaymentsTabFields.чпКолона14:
                                                if (lines == null)
                                                {
                                                    lines = new List<PaymentsPaymentPaymentLine>();
                                                    line = new PaymentsPaymentPaymentLine();
                                                    line.AccountID = "-";
                                                    line.CustomerID = "0";
                                                    line.SupplierID = "0";
                                                    lines.Add(line);
                                                }
                                                // The amount starts at 0.00 EUR. A value that parses
                                                // sets both Amount and CurrencyAmount to the same
                                                // number, and text that fails to parse keeps the
                                                // zeros.
                                                AmountStructure cell = new AmountStructure();
                                                line.PaymentLineAmount = cell;
                                                cell.Amount = 0.00m;
                                                cell.CurrencyCode = "EUR";
                                                cell.CurrencyAmount = 0.00m;
                                                decimal d;
                                                if (decimal.TryParse(row[rowInd].ToString(), out d))
                                                {
                                                    cell.Amount = d;
                                                    cell.CurrencyAmount = d;
                                                }
                                                break;
                                            case (int)PaymentsTabFields.чпКолона15:
                                                // A placeholder line made here also gets a 0.00 EUR
                                                // amount, because the currency code below is written
                                                // into PaymentLineAmount.
                                                if (lines == null)
                                                {
                                                    lines = new List<PaymentsPaymentPaymentLine>();
                                                    line = new PaymentsPaymentPaymentLine();
                                                    line.AccountID = "-";
                                                    line.CustomerID = "0";
                                                    line.SupplierID = "0";
                                                    lines.Add(line);
                                                    AmountStructure cell2 = new AmountStructure();
                                                    line.PaymentLineAmount = cell2;
                                                    cell2.Amount = 0.00m;
                                                    cell2.CurrencyCode = "EUR";
                                                    cell2.CurrencyAmount = cell2.Amount;
                                                }
                                                // A blank cell keeps the existing currency code.
                                                if (!string.IsNullOrWhiteSpace(row[rowInd].ToString()))
                                                {
                                                    string valCode = row[rowInd].ToString().ToUpper().Trim();
                                                    // The code is upper-cased, trimmed and cut to three
                                                    // characters. For example, " euro " becomes "EUR".
                                                    if (valCode.Length > 3) line.PaymentLineAmount.CurrencyCode = valCode.Substring(0, 3);
                                                    else line.PaymentLineAmount.CurrencyCode = valCode;
                                                }
                                                break;
                                            case (int)PaymentsTabFields.чпКолона16:
                                                if (lines == null)
                                                {
                                                    lines = new List<PaymentsPaymentPaymentLine>();
                                                    line = new PaymentsPaymentPaymentLine();
                                                    line.AccountID = "-";
                                                    line.CustomerID = "0";
                                                    line.SupplierID = "0";
                                                    lines.Add(line);
                                                    AmountStructure cell2 = new AmountStructure();
                                                    line.PaymentLineAmount = cell2;
                                                    cell2.Amount = 0.00m;
                                                    cell2.CurrencyCode = "EUR";
                                                    cell2.CurrencyAmount = cell2.Amount;
                                                }
                                                // CurrencyAmount is set separately from Amount, and
                                                // it replaces the copy written by the amount column
                                                // whenever that column was handled earlier in the
                                                // loop.
                                                if (!string.IsNullOrWhiteSpace(row[rowInd].ToString()))
                                                {
                                                    decimal d2;
                                                    if (decimal.TryParse(row[rowInd].ToString(), out d2))
                                                    {
                                                        // Formatting with "0.00" and parsing again rounds to
                                                        // two decimals. For example, 12.344 becomes 12.34.
                                                        line.PaymentLineAmount.CurrencyAmount = decimal.Parse(d2.ToString("0.00"));
                                                    }
                                                }
                                                break;
                                            case (int)PaymentsTabFields.чпКолона17:
                                                // The settlement object goes into the cell Tag and
                                                // its amount into the visible Value. Unparseable
                                                // text gives a 0.00 EUR settlement.
                                                PaymentsPaymentPaymentSettlement settle = new PaymentsPaymentPaymentSettlement();
                                                AmountStructure cell3 = new AmountStructure();
                                                settle.SettlementAmount = cell3;
                                                cell3.Amount = 0.00m;
                                                cell3.CurrencyCode = "EUR";
                                                cell3.CurrencyAmount = 0.00m;
                                                decimal d3;
                                                if (decimal.TryParse(row[rowInd].ToString(), out d3))
                                                {
                                                    cell3.Amount = decimal.Parse(d3.ToString("0.00"));
                                                    cell3.CurrencyAmount = decimal.Parse(d3.ToString("0.00"));
                                                }
                                                xsdRow.Cells["PaymentsSettlement"].Tag = settle;
                                                xsdRow.Cells["PaymentsSettlement"].Value = settle.SettlementAmount.Amount;
                                                break;
                                            case (int)PaymentsTabFields.чпКолона18:
                                                // GrossTotal is set only when the text parses,
                                                // rounded to two decimals as above. Otherwise it
                                                // keeps its default, which is then shown in the
                                                // cell.
                                                PaymentsPaymentPaymentDocumentTotals tots = new PaymentsPaymentPaymentDocumentTotals();
                                                decimal d4;
                                                if (decimal.TryParse(row[rowInd].ToString(), out d4))
                                                {
                                                    tots.GrossTotal = decimal.Parse(d4.ToString("0.00"));
                                                }
                                                xsdRow.Cells["PaymentsDocumentTotals"].Tag = tots;
                                                xsdRow.Cells["PaymentsDocumentTotals"].Value = tots.GrossTotal;
                                                break;
                                            case (int)PaymentsTabFields.чпКолона19:
                                                // The idel value is kept both in the grid cell and
                                                // on the payment line. The grid copy is read again
                                                // after the column loop.
                                                xsdRow.Cells["idel"].Value = row[rowInd].ToString();
                                                line.idel = xsdRow.Cells["idel"].Value.ToString();
                                                break;
                                        }
                                }
                                catch (Exception ex)
                                {
                                    // A failure in one cell shows a message box naming the value
                                    // and the mapping column header. The loop then goes on with
                                    // the next column of the same row, so one bad row can show
                                    // several messages.
                                    string badValue = row[rowInd] == DBNull.Value ? "DBNull" : row[rowInd].ToString();
                                    string badColName = this.dgvPayments.Columns[i].HeaderText;
                                    string exMsg = ex.Message == null ? "" : ex.Message;
                                    string exInnerMsg = ex.InnerException == null ? "" : ex.InnerException.ToString();
                                    string badLine = string.Format("Възникна грешка при обработката на Плащания от екселския файл:\n'{0}'\n колона: \"{1}\"\n\n{2}\n{3}", badValue, badColName, exMsg, exInnerMsg);
                                    MessageBox.Show(badLine, "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        // Party IDs are normalised once all columns of the row have been read, so
                        // the order of the mapped columns does not affect this step.
                        if (line != null)
                        {
                            // When neither customer nor supplier was given, both are set to the
                            // firm's registration number.
                            if (string.IsNullOrWhiteSpace(line.CustomerID) & string.IsNullOrWhiteSpace(line.SupplierID))
                            {
                                line.CustomerID = mf.FirmRegNumber; // ако няма клиент и доставчик копираме фирмения
                                line.SupplierID = mf.FirmRegNumber; // ако няма клиент и доставчик копираме фирмения
                            }
                            else
                            {
                                // Otherwise a blank side becomes "0".
                                if (string.IsNullOrWhiteSpace(line.CustomerID)) line.CustomerID = "0";
                                // An ID that starts with nine 9s is rebuilt from idel, left-padded
                                // with 9s to thirteen characters. For example, idel "123" gives
                                // ten 9s followed by "123".
                                if (line.CustomerID != null) if (line.CustomerID.Length >= 9) if (line.CustomerID.Substring(0, 9).Equals("999999999"))
                                        {
                                            if (xsdRow.Cells["idel"].Value != null && !string.IsNullOrWhiteSpace(xsdRow.Cells["idel"].Value.ToString())) line.CustomerID = new string('9', 13 - xsdRow.Cells["idel"].Value.ToString().Length) + xsdRow.Cells["idel"].Value.ToString();
                                        }
                                if (string.IsNullOrWhiteSpace(line.SupplierID)) line.SupplierID = "0";
                                // The same nine-9s rebuilding is applied to the supplier ID.
                                if (line.SupplierID.Length >= 9) if (line.SupplierID.Substring(0, 9).Equals("999999999"))
                                        {
                                            if (xsdRow.Cells["idel"].Value != null && !string.IsNullOrWhiteSpace(xsdRow.Cells["idel"].Value.ToString())) line.SupplierID = new string('9', 13 - xsdRow.Cells["idel"].Value.ToString().Length) + xsdRow.Cells["idel"].Value.ToString();
                                        }
                            }
                        }

                        if (lines != null && lines.Count > 0)
                        {
                            // The line array is kept in the Tag for later use. Value shows how
                            // many lines there are, which is 1 whenever a line was built.
                            xsdRow.Cells["PaymentsLines"].Tag = lines.ToArray();
                            xsdRow.Cells["PaymentsLines"].Value = lines.Count;
                        }
                    }
                    // Runs once after all rows have been added, letting the form process pending
                    // window messages.
                    Application.DoEvents();
                }
            }
        }

        #endregion Плащания(касови операции)

        #region Общи неща за таб Продукти
        /// <summary>
        /// Rebuilds dgvProductsData from the selected sheet. It uses the same column-letter mapping
        /// and start-row rules as the payments loader, but has no row-skipping check.
        /// </summary>
        private void loadToGridProducts()
        {
            if (cmbSheetsProducts.SelectedIndex < 0) return;
            if (this.dgvProducts.Rows.Count < 1) return;

            // cols[i] holds the Excel letters for mapping column i. Index i is matched against
            // ProductsTabFields, so the column order must follow that enum.
            string[] cols = new string[dgvProducts.Columns.Count];
            bool b = false;
            for (int i = 0; i < dgvProducts.Columns.Count; i++)
            {
                object o = dgvProducts.Rows[0].Cells[i].Value;
                if (o != null) if (!string.IsNullOrWhiteSpace(o.ToString()))
                    {
                        cols[i] = o.ToString();
                        b = true;
                    }
            }
            if (!b) return;

            using (new WaitCursor())
            {
                string sheet = cmbSheetsProducts.SelectedItem.ToString();
                DataTable table = findChoosedTab(allSheets, sheet);
                int startRow = 0;
                int.TryParse(txtStartRowProducts.Text, out startRow);
                this.dgvProductsData.Rows.Clear();
                if (sheet != null && startRow > 0)
                {
                    // The wrong-TARIC list is emptied at the start of each load, so it only
                    // reflects the rows of this run.
                    listWrongTARIK.Clear(); // за грешен тарик
                    foreach (DataRow row in (startRow <= 1 ? table.AsEnumerable() : table.AsEnumerable().Skip(startRow - 1)))
                    {
                        // Every sheet row from the start row onward gets a grid row before its
                        // cells are read.
                        int rowInd = 0, newRowIdx = dgvProductsData.Rows.Add();
                        DataGridViewRow xsdRow = dgvProductsData.Rows[newRowIdx];
                        for (int i = 0; i < cols.Count(); i++)
                        {
                            if (cols[i] == null) continue;

                            rowInd = Util.xlsColNameToNum(cols[i]) - 1;
                            if (row.ItemArray.Count() > rowInd)
                            {
                                // If the cell reads as null, the grid row is removed and the rest
                                // of this sheet row is skipped.
                                if (row[rowInd] == null){ dgvProductsData.Rows.Remove(xsdRow); break;}
                                try
                                {
                                    switch (i)
                                    {
                                        case (int)ProductsTabFields.сПродукти_кПродукт:
                                            xsdRow.Cells["ProductCode"].Value = row[rowInd].ToString(); break;
                                        case (int)ProductsTabFields.сПродукти_кСтокНомер:
                                            xsdRow.Cells["GoodsServicesID"].Value = row[rowInd].ToString(); break;
                                        case (int)ProductsTabFields.сПродукти_кПродуктГрупа:
                                            xsdRow.Cells["ProductGroup"].Value = row[rowInd].ToString(); break;
                                        case (int)ProductsTabFields.сПродукти_кПродуктНаименование:
                                            xsdRow.Cells["ProductDescription"].Value = row[rowInd].ToString(); break;
                                        case (int)ProductsTabFields.сПродукти_кТАРИКкод:
                                            string taric = row[rowInd].ToString();
                                            // A code found in the database is copied as it is.
                                            if (mf.getDbHandler().isTaricCodeExists(taric))
                                            {
                                                xsdRow.Cells["ProductCommodityCode"].Value = taric;
                                            }
                                            else
                                            {
                                                // An unknown code becomes "00000000" when the reset
                                                // flag is set, and is kept unchanged otherwise. In
                                                // both cases it is recorded.
                                                if (bResetWrongTARIK) xsdRow.Cells["ProductCommodityCode"].Value = "00000000";
                                                else xsdRow.Cells["ProductCommodityCode"].Value = taric;
                                                if (string.IsNullOrWhiteSpace(taric)) taric = "________";
                                                // The entry is "code -> ProductCode", with
                                                // underscores for a blank code. ProductCode is added
                                                // only if it was already filled earlier in the
                                                // column loop.
                                                if (xsdRow.Cells["ProductCode"].Value != null) taric += " -> " + xsdRow.Cells["ProductCode"].Value.ToString();
                                                if (!listWrongTARIK.Contains(taric)) listWrongTARIK.Add(taric);
                                            }
                                            break;
                                        case (int)ProductsTabFields.сПродукти_кПродуктКод:
                                            xsdRow.Cells["ProductNumberCode"].Value = row[rowInd].ToString(); break;
                                        case (int)ProductsTabFields.сПродукти_кПродуктОценка:
                                            xsdRow.Cells["ProductValuationMethod"].Value = row[rowInd].ToString(); break;
                                        case (int)ProductsTabFields.сПродукти_кПродуктМерна:
                                            xsdRow.Cells["ProductUOMBase"].Value = row[rowInd].ToString(); break;
                                        case (int)ProductsTabFields.сПродукти_кПродуктМернаСтандарт:
                                            xsdRow.Cells["ProductUOMStandard"].Value = row[rowInd].ToString(); break;
                                        case (int)ProductsTabFields.сПродукти_кПродуктМернаБазаКонвертФактор:
                                            xsdRow.Cells["ProductUOMToUOMBaseConversionFactor"].Value = row[rowInd].ToString(); break;
                                        case (int)ProductsTabFields.сПродукти_кПродуктДДС:
                                            // Every product with a mapped VAT column gets exactly
                                            // one tax entry. It starts at TaxType "000" and
                                            // TaxCode "000000", and keeps those values unless the
                                            // code is found in the database.
                                            List<ProductsProductTax> tax = new List<ProductsProductTax>();
                                            ProductsProductTax t = new ProductsProductTax();
                                            tax.Add(t);
                                            t.TaxType = "000";
                                            t.TaxCode = "000000";

                                            string taxcode = row[rowInd].ToString();
                                            if (mf.getDbHandler().isTaxCodeExists(taxcode))
                                            {
                                                t.TaxCode = taxcode;
                                                // For a known code longer than two characters, the
                                                // first three characters become TaxType if they are
                                                // numeric. For example, 123456 gives type "123".
                                                if (t.TaxCode.Length > 2)
                                                {
                                                    string taxType = t.TaxCode.Substring(0, 3);
                                                    int test;
                                                    if (int.TryParse(taxType, out test))
                                                    {
                                                        t.TaxType = taxType;
                                                    }
                                                }
                                                else t.TaxCode = "000000";
                                            }

                                            // The tax array goes into the Tag, and Value shows the
                                            // entry count, which is 1.
                                            xsdRow.Cells["ProductTax"].Tag = tax.ToArray();
                                            xsdRow.Cells["ProductTax"].Value = tax.Count;
                                            break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Errors are reported per cell, naming the product mapping
                                    // column header, and reading continues with the next column.
                                    string badValue = row[rowInd] == DBNull.Value ? "DBNull" : row[rowInd].ToString();
                                    string badColName = this.dgvProducts.Columns[i].HeaderText;
                                    string exMsg = ex.Message == null ? "" : ex.Message;
                                    string exInnerMsg = ex.InnerException == null ? "" : ex.InnerException.ToString();
                                    string badLine = string.Format("Възникна грешка при обработката на Продуктите от екселския файл:\n'{0}'\n колона: \"{1}\"\n\n{2}\n{3}", badValue, badColName, exMsg, exInnerMsg);
                                    MessageBox.Show(badLine, "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                    // Called once after the whole sheet has been read, so pending UI messages are
                    // processed before returning.
                    Application.DoEvents();
                }
            }
        }
        #endregion Общи неща за таб Продукти
    }
}
