/*
 * Cross-checks the contragents grid against the payments, purchases, sales and transactions grids.
 * It also links cell clicks in the invoice and transaction grids to GridViewForm dialogs that edit
 * the structured values held in the clicked cells. Alt+F12 runs checkContragentsFromTabs, which
 * gathers registration numbers from the contragents grid and lists IDs used elsewhere but absent
 * there; it then passes the distinct IDs of each tab to checkContragentsIntoTabs, which lists
 * contragents used nowhere. checkContragentsIntoSalesPurchases sets the Supplier and Customer
 * flags of contragent rows from ID/account keys found in purchases and sales.
 * checkPrevLinePayments merges an incoming data row into the previous payments row when its header
 * fields match, growing the PaymentsLines array held in that cell's Tag.
 */
using BG.SAFT.Schema.XSD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalteNor.args;

namespace ZalteNor.auxl
{
    public partial class XlsToData : Form
    {
        /// <summary>
        /// Opens an editing dialog for the clicked purchases cell and picks the structure it edits
        /// by column index. Each dialog gets the cell itself and its screen position from
        /// Util.getCellXY, and ShowDialog blocks until the dialog closes.
        /// </summary>
        private void DgvPurchasesDataCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row, so header clicks open nothing.
            if (e.RowIndex > -1)
                switch (e.ColumnIndex)
                {
                    case 1: // Supplier
                        GridViewForm gvFormSupp = new GridViewForm(mf, dgvPurchasesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                            Util.getCellXY(dgvPurchasesData, e.RowIndex, e.ColumnIndex));
                        gvFormSupp.setInvoiceStructureSupplierInfo();
                        gvFormSupp.ShowDialog();
                        break;
                    // The DispatchInfo and SpecialTerms columns fall through to the same
                    // shipping-point dialog.
                    case 8: //DispatchInfo
                    case 9: //SpecialTerms
                        GridViewForm gvFormDispInfo = new GridViewForm(mf, dgvPurchasesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                           Util.getCellXY(dgvPurchasesData, e.RowIndex, e.ColumnIndex));
                        gvFormDispInfo.setShippingPointStructure();
                        gvFormDispInfo.ShowDialog();
                        break;
                    case 18: //Lines
                        GridViewForm gvFormLines = new GridViewForm(mf, dgvPurchasesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                            Util.getCellXY(dgvPurchasesData, e.RowIndex, e.ColumnIndex));
                        // Invoice number and date default to empty strings when their cells are
                        // null, so the lines dialog is always given two non-null strings.
                        string invNo = "";
                        string invDate = "";
                        if (dgvPurchasesData.Rows[e.RowIndex].Cells["PurchasesInvoiceNo"].Value != null)
                            invNo = dgvPurchasesData.Rows[e.RowIndex].Cells["PurchasesInvoiceNo"].Value.ToString();
                        if (dgvPurchasesData.Rows[e.RowIndex].Cells["PurchasesInvoiceDate"].Value != null)
                            invDate = dgvPurchasesData.Rows[e.RowIndex].Cells["PurchasesInvoiceDate"].Value.ToString();
                        gvFormLines.setInvoiceStructureInvoiceLineArr(invNo, invDate);
                        gvFormLines.ShowDialog();
                        break;
                    case 19: //Settlement
                        GridViewForm gvFormSettl = new GridViewForm(mf, dgvPurchasesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                            Util.getCellXY(dgvPurchasesData, e.RowIndex, e.ColumnIndex));
                        gvFormSettl.setInvoiceStructureInvoiceSettlement();
                        gvFormSettl.ShowDialog();
                        break;
                    case 20: //DocumentTotals
                        GridViewForm gvFormDocTotals = new GridViewForm(mf, dgvPurchasesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                            Util.getCellXY(dgvPurchasesData, e.RowIndex, e.ColumnIndex));
                        gvFormDocTotals.setInvoiceStructureInvoiceDocumentTotals();
                        gvFormDocTotals.ShowDialog();
                        break;
                    // Clicks on any other column are ignored.
                    default:
                        break;
                }
        }

        /// <summary>
        /// Mirrors DgvPurchasesDataCellContentClick for the sales grid. Column 1 holds customer
        /// info, and the Sales-prefixed cells supply the invoice number and date for the lines
        /// dialog.
        /// </summary>
        private void DgvSalesDataCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
                switch (e.ColumnIndex)
                {
                    case 1: // Customer
                        GridViewForm gvFormCust = new GridViewForm(mf, dgvSalesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                            Util.getCellXY(dgvSalesData, e.RowIndex, e.ColumnIndex));
                        gvFormCust.setInvoiceStructureCustomerInfo();
                        gvFormCust.ShowDialog();
                        break;
                    case 8: //DispatchInfo
                    case 9: //SpecialTerms
                        GridViewForm gvFormDispInfo = new GridViewForm(mf, dgvSalesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                           Util.getCellXY(dgvSalesData, e.RowIndex, e.ColumnIndex));
                        gvFormDispInfo.setShippingPointStructure();
                        gvFormDispInfo.ShowDialog();
                        break;
                    case 18: //Lines
                        GridViewForm gvFormLines = new GridViewForm(mf, dgvSalesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                           Util.getCellXY(dgvSalesData, e.RowIndex, e.ColumnIndex));
                        string invNo = "";
                        string invDate = "";
                        if (dgvSalesData.Rows[e.RowIndex].Cells["SalesInvoiceNo"].Value != null)
                            invNo = dgvSalesData.Rows[e.RowIndex].Cells["SalesInvoiceNo"].Value.ToString();
                        if (dgvSalesData.Rows[e.RowIndex].Cells["SalesInvoiceDate"].Value != null)
                            invDate = dgvSalesData.Rows[e.RowIndex].Cells["SalesInvoiceDate"].Value.ToString();
                        gvFormLines.setInvoiceStructureInvoiceLineArr(invNo, invDate);
                        gvFormLines.ShowDialog();
                        break;
                    case 19: //Settlement
                        GridViewForm gvFormSettl = new GridViewForm(mf, dgvSalesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                            Util.getCellXY(dgvSalesData, e.RowIndex, e.ColumnIndex));
                        gvFormSettl.setInvoiceStructureInvoiceSettlement();
                        gvFormSettl.ShowDialog();
                        break;
                    case 20: //DocumentTotals
                        GridViewForm gvFormDocTotals = new GridViewForm(mf, dgvSalesData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                           Util.getCellXY(dgvSalesData, e.RowIndex, e.ColumnIndex));
                        gvFormDocTotals.setInvoiceStructureInvoiceDocumentTotals();
                        gvFormDocTotals.ShowDialog();
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// Only column 13 opens a dialog here. It is built from mf.HideOptional and mf.FirmID
        /// instead of mf, and it is given the row's customer, supplier and transaction IDs.
        /// </summary>
        private void DgvTransactionsDataCellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex > -1)
                switch (e.ColumnIndex)
                {
                    case 13: // TransactionLines
                        string custId = "";
                        string suppId = "";
                        string transId = "";
                        // These IDs are read by position from columns 0, 3 and 6, so reordering
                        // the transactions grid columns changes what is passed; null cells become
                        // empty strings.
                        if (dgvTransactionsData.Rows[e.RowIndex].Cells[0].Value != null) //CustomerID
                            custId = dgvTransactionsData.Rows[e.RowIndex].Cells[0].Value.ToString(); //CustomerID
                        if (dgvTransactionsData.Rows[e.RowIndex].Cells[3].Value != null) //SupplierID
                            suppId = dgvTransactionsData.Rows[e.RowIndex].Cells[3].Value.ToString();
                        if (dgvTransactionsData.Rows[e.RowIndex].Cells[6].Value != null) //TransactionID
                            transId = dgvTransactionsData.Rows[e.RowIndex].Cells[6].Value.ToString();
                        GridViewForm formTransLines = new GridViewForm(mf.HideOptional, dgvTransactionsData.Rows[e.RowIndex].Cells[e.ColumnIndex],
                            Util.getCellXY(dgvTransactionsData, e.RowIndex, e.ColumnIndex), mf.FirmID);
                        formTransLines.setTransactionLines(custId, suppId, transId);
                        formTransLines.ShowDialog();
                        break;                    
                    default:
                        break;
                }
        }

        /// <summary>
        /// Alt+F12 starts the contragent cross-check, and its boolean result is discarded here; F12
        /// without Alt and all other keys do nothing.
        /// </summary>
        private void XlsToData_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F12:
                    if (e.Alt)
                        checkContragentsFromTabs();
                    break;                
                default:
                    break;
            }
        }

        /// <summary>
        /// Marks each contragent row as supplier, customer or both. It matches the row's
        /// RegistrationNumber/AccountID key against the ID/AccountID keys built from the purchases
        /// and sales grids.
        /// </summary>
        private void checkContragentsIntoSalesPurchases()
        {
            using (new WaitCursor())
            {                           
                // Each key is the supplier ID and the row's account ID joined by a slash, so one
                // supplier under two accounts yields two keys; the Contains check keeps each key
                // once.
                var dictPur = new List<String>();                
                for (int row = 0; row < dgvPurchasesData.Rows.Count; row++)
                {
                    object suppTag = dgvPurchasesData.Rows[row].Cells["PurchasesSupplierInfo"].Tag;
                    if (suppTag != null && !String.IsNullOrWhiteSpace(suppTag.ToString()))
                    {
                        // A non-blank Tag is cast directly, so purchases rows must hold
                        // InvoiceStructureSupplierInfo in that Tag.
                        InvoiceStructureSupplierInfo supp = (InvoiceStructureSupplierInfo)suppTag;
                        if (supp.SupplierID != null && !String.IsNullOrWhiteSpace(supp.SupplierID))
                        {
                            string supId = supp.SupplierID.ToString() + "/"+ dgvPurchasesData.Rows[row].Cells["PurchasesAccountID"].Value.ToString();
                            if (!dictPur.Contains(supId))
                                dictPur.Add(supId);
                        }
                    }
                }

                var dictSal = new List<String>();
                for (int row = 0; row < dgvSalesData.Rows.Count; row++)
                {
                    object custTag = dgvSalesData.Rows[row].Cells["SalesCustomerInfo"].Tag;
                    if (custTag != null && !String.IsNullOrWhiteSpace(custTag.ToString()))
                    {
                        // Likewise, sales rows must hold InvoiceStructureCustomerInfo in the
                        // SalesCustomerInfo Tag.
                        InvoiceStructureCustomerInfo cust = (InvoiceStructureCustomerInfo)custTag;
                        if (cust.CustomerID != null && !String.IsNullOrWhiteSpace(cust.CustomerID))
                        {
                            string custId = cust.CustomerID.ToString() + "/" + dgvSalesData.Rows[row].Cells["SalesAccountID"].Value.ToString();
                            if (!dictSal.Contains(custId))
                                dictSal.Add(custId);
                        }
                    }
                }
                // Example: a key found only in purchases sets Supplier true and Customer false,
                // and a key found in both sets both true. A key found in neither leaves the row's
                // flags as they were.
                for (int row = 0; row < dgvContragentsData.Rows.Count; row++)
                {
                    object regNoTag = dgvContragentsData.Rows[row].Cells["RegistrationNumber"].Value;
                    if (regNoTag != null && !String.IsNullOrWhiteSpace(regNoTag.ToString()))
                    {
                        // The contragent key uses the same slash format, so a hit needs
                        // RegistrationNumber to equal the supplier or customer ID and AccountID to
                        // equal the invoice row's account.
                        string regNo = regNoTag.ToString()+"/"+ dgvContragentsData.Rows[row].Cells["AccountID"].Value.ToString();
                        if (dictPur.Contains(regNo) && dictSal.Contains(regNo))
                        {
                            dgvContragentsData.Rows[row].Cells["Supplier"].Value = true;
                            dgvContragentsData.Rows[row].Cells["Customer"].Value = true;
                        }
                        else
                        {
                            if (dictPur.Contains(regNo))
                            {
                                dgvContragentsData.Rows[row].Cells["Supplier"].Value = true;
                                dgvContragentsData.Rows[row].Cells["Customer"].Value = false;
                            }
                            else
                            {
                                if (dictSal.Contains(regNo))
                                {
                                    dgvContragentsData.Rows[row].Cells["Customer"].Value = true;
                                    dgvContragentsData.Rows[row].Cells["Supplier"].Value = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports contragents that no other tab uses. It starts from the distinct contragent IDs
        /// and removes every ID that appears in the payments, purchases, sales or transactions
        /// list.
        /// </summary>
        private bool checkContragentsIntoTabs(List<string> lContragents, List<string> lPayments, List<string> lPurchases, List<string> lSales, List<string> lTransactions)
        {
            using (new WaitCursor())
            {
                // The HashSet also collapses repeated registration numbers, so each unused ID is
                // reported once.
                HashSet<string> hs = new HashSet<string>(lContragents);
                // Each Count guard skips the remaining scans once every contragent has been
                // accounted for.
                if (hs.Count > 0)
                    for (int i = 0; i < lPayments.Count; i++)
                    {
                        if (hs.Contains(lPayments[i]))
                            hs.Remove(lPayments[i]);
                    }
                if (hs.Count > 0)
                    for (int i = 0; i < lPurchases.Count; i++)
                    {
                        if (hs.Contains(lPurchases[i]))
                            hs.Remove(lPurchases[i]);
                    }
                if (hs.Count > 0)
                    for (int i = 0; i < lSales.Count; i++)
                    {
                        if (hs.Contains(lSales[i]))
                            hs.Remove(lSales[i]);
                    }
                if (hs.Count > 0)
                    for (int i = 0; i < lTransactions.Count; i++)
                    {
                        if (hs.Contains(lTransactions[i]))
                            hs.Remove(lTransactions[i]);
                    }
                // Example: with contragents A, B and C, payments using A and sales using C, only B
                // remains and is shown with a count of 1 in a ShowText dialog.
                if (hs.Count > 0)
                {
                    string mess = "";
                    string nl = Environment.NewLine;
                    mess = string.Format("В таб Контрагенти има елементи({2}), които не се използват в никой от останалите таб-ове:{0}{0}{1}",
                        nl, string.Join(nl, hs.ToArray()), hs.Count);
                    new ShowText("Контрагенти в повече", mess).ShowDialog();
                }
            }
            // Returns true whether or not anything was reported.
            return true;
        }

        /// <summary>
        /// Checks both directions between the contragents tab and the other four tabs. First it
        /// lists IDs used elsewhere but absent from contragents; then checkContragentsIntoTabs
        /// lists contragents used nowhere. It returns false when anything is missing from
        /// contragents.
        /// </summary>
        private bool checkContragentsFromTabs()
        {            
            using (new WaitCursor())
            {
                // Only non-blank RegistrationNumber values take part. This list is the reference
                // that every other tab is compared against.
                List<string> lContragents = new List<string>();
                for (int row = 0; row < dgvContragentsData.Rows.Count; row++)
                {
                    object regNoTag = dgvContragentsData.Rows[row].Cells["RegistrationNumber"].Value;
                    if (regNoTag != null && !String.IsNullOrWhiteSpace(regNoTag.ToString()))
                    {
                        lContragents.Add(regNoTag.ToString());
                    }
                }

                string mess = "";
                string nl = Environment.NewLine;
                // lPaym collects the current tab's IDs that are missing from contragents and is
                // reset before each tab. Each list ending in UA collects the distinct IDs its tab
                // uses, for the reverse check.
                List<string> lPaym = new List<string>();
                List<string> lPaymUA = new List<string>();
                for (int row = 0; row < dgvPaymentsData.Rows.Count; row++)
                {
                    object paymLinesTag = dgvPaymentsData.Rows[row].Cells["PaymentsLines"].Tag;
                    PaymentsPaymentPaymentLine[] linesArr;
                    if (paymLinesTag != null && !String.IsNullOrWhiteSpace(paymLinesTag.ToString()))
                    {
                        linesArr = (PaymentsPaymentPaymentLine[])paymLinesTag;
                        foreach (PaymentsPaymentPaymentLine line in linesArr)
                        {
                            // Blank IDs and the value "0" are skipped; "0" is what
                            // checkPrevLinePayments writes for the side of a payment line that was
                            // not filled.
                            if (line.SupplierID != null && !String.IsNullOrWhiteSpace(line.SupplierID) && !"0".Equals(line.SupplierID))
                            {
                                // A missing ID is added once per occurrence with no duplicate
                                // check, so the count in the message counts occurrences rather
                                // than distinct IDs.
                                if (!lContragents.Contains(line.SupplierID))
                                    lPaym.Add(line.SupplierID);
                                if (!lPaymUA.Contains(line.SupplierID))
                                    lPaymUA.Add(line.SupplierID);                                
                            }
                            if (line.CustomerID != null && !String.IsNullOrWhiteSpace(line.CustomerID) && !"0".Equals(line.CustomerID))
                            {
                                if (!lContragents.Contains(line.CustomerID))
                                    lPaym.Add(line.CustomerID);
                                if (!lPaymUA.Contains(line.CustomerID))
                                    lPaymUA.Add(line.CustomerID);
                            }
                        }
                    }
                }
                // A tab adds a section, headed with its count, only when it has missing IDs;
                // sections are appended to mess in tab order.
                if (lPaym.Count > 0)
                {
                    mess +=
                    string.Format("Плащания({2}):{0}{0}{1}",
                        nl, string.Join(nl, lPaym.ToArray()), lPaym.Count);
                }

                // Reset so the purchases section lists only its own missing IDs.
                lPaym = new List<string>();
                List<string> lPurchUA = new List<string>();
                for (int row = 0; row < dgvPurchasesData.Rows.Count; row++)
                {
                    // Purchases and sales read the ID from the info object in the Tag and, unlike
                    // payments and transactions, do not skip the value "0".
                    object suppTag = dgvPurchasesData.Rows[row].Cells["PurchasesSupplierInfo"].Tag;
                    if (suppTag != null && !String.IsNullOrWhiteSpace(suppTag.ToString()))
                    {
                        InvoiceStructureSupplierInfo supp = (InvoiceStructureSupplierInfo)suppTag;
                        if (supp.SupplierID != null && !String.IsNullOrWhiteSpace(supp.SupplierID))
                        {                            
                            if (!lContragents.Contains(supp.SupplierID))
                                lPaym.Add(supp.SupplierID);
                            if (!lPurchUA.Contains(supp.SupplierID))
                                lPurchUA.Add(supp.SupplierID);
                        }
                    }
                }
                if (lPaym.Count > 0)
                {
                    mess +=
                    string.Format("Покупки({2}):{0}{0}{1}",
                        nl, string.Join(nl, lPaym.ToArray()), lPaym.Count);
                }


                lPaym = new List<string>();
                List<string> lSalesUA = new List<string>();
                for (int row = 0; row < dgvSalesData.Rows.Count; row++)
                {
                    object custTag = dgvSalesData.Rows[row].Cells["SalesCustomerInfo"].Tag;
                    if (custTag != null && !String.IsNullOrWhiteSpace(custTag.ToString()))
                    {
                        InvoiceStructureCustomerInfo cust = (InvoiceStructureCustomerInfo)custTag;
                        if (cust.CustomerID != null && !String.IsNullOrWhiteSpace(cust.CustomerID))
                        {
                            if (!lContragents.Contains(cust.CustomerID))
                                lPaym.Add(cust.CustomerID);
                            if (!lSalesUA.Contains(cust.CustomerID))
                                lSalesUA.Add(cust.CustomerID);
                        }
                    }
                }
                if (lPaym.Count > 0)
                {
                    mess +=
                    string.Format("Продажби({2}):{0}{0}{1}",
                        nl, string.Join(nl, lPaym.ToArray()), lPaym.Count);
                }

                lPaym = new List<string>();
                List<string> lTransUA = new List<string>();
                // Transactions are checked on two levels: first the row's CustomerID and
                // SupplierID cells, then the IDs in each line of the array held in the
                // TransactionLines Tag.
                for (int row = 0; row < dgvTransactionsData.Rows.Count; row++)
                {
                    object regCustId = dgvTransactionsData.Rows[row].Cells["CustomerID"].Value;
                    if (regCustId != null && !String.IsNullOrWhiteSpace(regCustId.ToString()) &&
                        !"0".Equals(regCustId.ToString()))
                    {
                        if (!lContragents.Contains(regCustId.ToString()))
                            lPaym.Add(regCustId.ToString());
                        if (!lTransUA.Contains(regCustId.ToString()))
                            lTransUA.Add(regCustId.ToString());
                    }
                    regCustId = dgvTransactionsData.Rows[row].Cells["SupplierID"].Value;
                    if (regCustId != null && !String.IsNullOrWhiteSpace(regCustId.ToString()) &&
                        !"0".Equals(regCustId.ToString()))
                    {
                        if (!lContragents.Contains(regCustId.ToString()))
                            lPaym.Add(regCustId.ToString());
                        if (!lTransUA.Contains(regCustId.ToString()))
                            lTransUA.Add(regCustId.ToString());
                    }
                    object transLinesTag = dgvTransactionsData.Rows[row].Cells["TransactionLines"].Tag;
                    GeneralLedgerEntriesJournalTransactionTransactionLine[] transLinesArr;
                    if (transLinesTag != null && !String.IsNullOrWhiteSpace(transLinesTag.ToString()))
                    {
                        transLinesArr = (GeneralLedgerEntriesJournalTransactionTransactionLine[])transLinesTag;
                        foreach (GeneralLedgerEntriesJournalTransactionTransactionLine line in transLinesArr)
                        {
                            if (line.SupplierID != null && !String.IsNullOrWhiteSpace(line.SupplierID) && !"0".Equals(line.SupplierID))
                            {
                                if (!lContragents.Contains(line.SupplierID))
                                    lPaym.Add(line.SupplierID);
                                if (!lTransUA.Contains(line.SupplierID))
                                    lTransUA.Add(line.SupplierID);
                            }
                            if (line.CustomerID != null && !String.IsNullOrWhiteSpace(line.CustomerID) && !"0".Equals(line.CustomerID))
                            {
                                if (!lContragents.Contains(line.CustomerID))
                                    lPaym.Add(line.CustomerID);
                                if (!lTransUA.Contains(line.CustomerID))
                                    lTransUA.Add(line.CustomerID);
                            }
                        }
                    }
                }
                if (lPaym.Count > 0)
                {
                    mess +=
                    string.Format("Трансакции({2}):{0}{0}{1}",
                        nl, string.Join(nl, lPaym.ToArray()), lPaym.Count);
                }

                // A non-empty mess means at least one tab referenced an unknown ID. The reverse
                // check still runs, so both reports appear one dialog after the other.
                if (!"".Equals(mess))
                {
                    mess = string.Format("В таб Контрагенти липсват елементи, които са открити в останалите таб-ове:{0}{0}{1}", nl, mess);
                    new ShowText("Липсващи Контрагенти", mess).ShowDialog();

                    checkContragentsIntoTabs(lContragents, lPaymUA, lPurchUA, lSalesUA, lTransUA);
                    return false;
                }

                // When nothing is missing, the result depends only on the reverse check.
                if (!checkContragentsIntoTabs(lContragents, lPaymUA, lPurchUA, lSalesUA, lTransUA))
                    return false;
            }                               
            return true;
        }

        /// <summary>
        /// Decides whether an incoming data row continues the payment in the second-to-last
        /// payments grid row. If reference number, transaction ID, date and description all match,
        /// the row's line fields become a new PaymentsPaymentPaymentLine appended to that grid row.
        /// Any mismatch returns false before anything is changed.
        /// </summary>
        private bool checkPrevLinePayments(DataRow lineArray)
        {
            // Grids with fewer than two rows, or whose second-to-last row Util.isGridRowEmpty
            // reports as empty, have nothing to merge into.
            if (dgvPaymentsData.Rows.Count - 2 < 0)
                return false;

            if (Util.isGridRowEmpty(dgvPaymentsData, dgvPaymentsData.Rows.Count-2)==true)
                return false;
            
            DataGridViewRow gvRow = dgvPaymentsData.Rows[dgvPaymentsData.Rows.Count - 2];

            object cellValue = gvRow.Cells["PaymentsRefNo"].Value;
            Object dataCellValue = null;
            // Each header field follows the same rule: a column missing from the data row counts
            // as null, two nulls match, one null does not, and otherwise the string forms must be
            // equal.
            if (lineArray.Table.Columns.Count > 0)
                dataCellValue = lineArray[0]; //PaymentsRefNo
            if (cellValue != null)
            {
                if (dataCellValue == null)
                    return false;
                if (!cellValue.ToString().Equals(dataCellValue.ToString()))
                    return false;
            }
            else if (dataCellValue != null)
                return false;

            // Column positions in the data row depend on mf.HideOptional. With it off, the header
            // fields sit at 0, 3, 4 and 6 and the line fields at 10 to 14; with it on, they sit at
            // 0, 1, 2 and 4, and 5 to 9.
            int indexModifier = 3;
            if (mf.HideOptional)
                indexModifier = 1;
            cellValue = gvRow.Cells["PaymentsTransactionID"].Value;
            dataCellValue = null;
            if (lineArray.Table.Columns.Count > indexModifier)
                dataCellValue = lineArray[indexModifier]; //PaymentsTransactionID
            if (cellValue != null)
            {
                if (dataCellValue == null)
                    return false;
                if (!cellValue.ToString().Equals(dataCellValue.ToString()))
                    return false;
            }
            else if (dataCellValue != null)
                return false;

            indexModifier = 4;
            if (mf.HideOptional)
                indexModifier = 2;
            cellValue = gvRow.Cells["PaymentsTransactionDate"].Value;
            dataCellValue = null;
            if (lineArray.Table.Columns.Count > indexModifier)
                dataCellValue = lineArray[indexModifier]; //PaymentsTransactionDate                
            if (cellValue != null)
            {
                if (dataCellValue == null)
                    return false;
                // An 8-character date gets dashes after its 4th and 6th characters so it parses as
                // year-month-day. It is then compared with the grid cell in yyyy-MM-dd form, and
                // an unparseable date counts as a mismatch.
                string tDate = dataCellValue.ToString();
                if (tDate.Length == 8)
                    dataCellValue = tDate.Substring(0, 4) + "-" + tDate.Substring(4, 2) + "-" + tDate.Substring(6, 2);
                DateTime dt;
                if (!DateTime.TryParse(dataCellValue.ToString(), out dt))
                    return false;
                if (!cellValue.ToString().Equals(dt.ToString("yyyy-MM-dd")))
                    return false;
            }
            else if (dataCellValue != null)
                return false;

            indexModifier = 6;
            if (mf.HideOptional)
                indexModifier = 4;
            cellValue = gvRow.Cells["PaymentsDescription"].Value;
            dataCellValue = null;
            if (lineArray.Table.Columns.Count > indexModifier)
                dataCellValue = lineArray[indexModifier]; //PaymentsDescription
            if (cellValue != null)
            {
                if (dataCellValue == null)
                    return false;
                if (!cellValue.ToString().Equals(dataCellValue.ToString()))
                    return false;
            }
            else if (dataCellValue != null)
                return false;

            // A previous row with no lines array cannot be merged into. The existing lines are
            // copied into a list so the new line can be appended.
            PaymentsPaymentPaymentLine[] linesArr = (PaymentsPaymentPaymentLine[])gvRow.Cells["PaymentsLines"].Tag;
            if (linesArr == null)
                return false;

            List<PaymentsPaymentPaymentLine> lLinesArr = new List<PaymentsPaymentPaymentLine>();
            foreach (PaymentsPaymentPaymentLine line in linesArr)
            {
                lLinesArr.Add(line);
            }


            // checkForAdd becomes true once any line field is present in the data row. If none is
            // present, nothing is appended but the method still returns true.
            bool checkForAdd = false;
            PaymentsPaymentPaymentLine paimentLine = new PaymentsPaymentPaymentLine();
            indexModifier = 10;
            if (mf.HideOptional)
                indexModifier = 5;
            if (lineArray.Table.Columns.Count > indexModifier)
            {
                // When chkPaymentsAccNapIsClient is checked, the account ID is passed through
                // getAccNAP before it is stored.
                if (chkPaymentsAccNapIsClient.Checked)
                    paimentLine.AccountID = getAccNAP(lineArray[indexModifier].ToString());
                else
                    paimentLine.AccountID = lineArray[indexModifier].ToString(); //AccountID
                checkForAdd = true;
            }
            indexModifier = 11;
            if (mf.HideOptional)
                indexModifier = 6;
            if (lineArray.Table.Columns.Count > indexModifier)
            {
                paimentLine.CustomerID = lineArray[indexModifier].ToString(); //CustomerID
                checkForAdd = true;
            }
            indexModifier = 12;
            if (mf.HideOptional)
                indexModifier = 7;
            if (lineArray.Table.Columns.Count > indexModifier)
            {
                paimentLine.SupplierID = lineArray[indexModifier].ToString(); //SupplierID
                checkForAdd = true;
            }
            indexModifier = 13;
            if (mf.HideOptional)
                indexModifier = 8;
            if (lineArray.Table.Columns.Count > indexModifier)
            {
                // The indicator is upper-cased and only D or C is accepted; any other value leaves
                // it unset and does not count as a present field.
                String PaymentLineDC = lineArray[indexModifier].ToString().ToUpper();
                if (PaymentLineDC.Equals("D") || PaymentLineDC.Equals("C"))
                {
                    paimentLine.DebitCreditIndicator = Util.parseEnum<PaymentsPaymentPaymentLineDebitCreditIndicator>(PaymentLineDC);//PaymentLineDC
                    checkForAdd = true;
                }
            }
            indexModifier = 14;
            if (mf.HideOptional)
                indexModifier = 9;
            if (lineArray.Table.Columns.Count > indexModifier)
            {
                // The amount defaults to 0.00 when the text does not parse. A parsed value is
                // rounded to two places through its "0.00" text, so 7.5 is stored as 7.50. The
                // currency is fixed to EUR, and CurrencyAmount copies Amount.
                AmountStructure amount = new AmountStructure();
                paimentLine.PaymentLineAmount = amount;
                amount.Amount = 0.00m;
                decimal retVal;
                if (decimal.TryParse(lineArray[indexModifier].ToString(), out retVal))
                {
                    amount.Amount = decimal.Parse(retVal.ToString("0.00"));
                }
                amount.CurrencyCode = "EUR";
                amount.CurrencyAmount = amount.Amount;
                checkForAdd = true;
            }

            
            // The last column of the data row is stored in idel whatever the column count.
            paimentLine.idel = lineArray[lineArray.Table.Columns.Count - 1].ToString(); //PaymentsLineNumr
            if (checkForAdd)
            {
                // With neither party given, both are set to mf.FirmRegNumber. With one given, the
                // other becomes "0", which checkContragentsFromTabs skips when listing missing
                // contragents.
                if (String.IsNullOrWhiteSpace(paimentLine.CustomerID) & String.IsNullOrWhiteSpace(paimentLine.SupplierID))
                {
                    paimentLine.CustomerID = mf.FirmRegNumber;
                    paimentLine.SupplierID = mf.FirmRegNumber;
                }
                else
                {
                    if (String.IsNullOrWhiteSpace(paimentLine.CustomerID))
                        paimentLine.CustomerID = "0";
                    if (String.IsNullOrWhiteSpace(paimentLine.SupplierID))
                        paimentLine.SupplierID = "0";
                }
                // The grid cell's Tag receives the enlarged array, and its Value shows the new
                // line count.
                lLinesArr.Add(paimentLine);
                gvRow.Cells["PaymentsLines"].Tag = lLinesArr.ToArray();
                gvRow.Cells["PaymentsLines"].Value = lLinesArr.Count();
            }
            return true;
        }
    }
}
