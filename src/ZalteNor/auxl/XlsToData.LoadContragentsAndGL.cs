/*
 * Reads rows of a chosen sheet of the loaded workbook into the counterparty and general-ledger
 * account grids, and appends further lines to the journal transaction held in the transactions
 * grid. Each loader takes the first row of a mapping grid as the sheet column for each field
 * position, builds schema structures kept in cell Tags, and puts short display text in the cell
 * Values. Account numbers can be translated by getAccNAP, which searches the GL accounts grid
 * before the database, so loading GL accounts first lets that grid answer later lookups.
 * Transaction lines add to the shared trDebit and trCredit totals and record tax codes in
 * dictTaxes and listWrongTaxesTransactions.
 */
using BG.SAFT.Schema.XSD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ZalteNor.auxl
{

    // import data from pseudo excel files

    public partial class XlsToData : Form
    {

        /// <summary>
        /// Treats the sheet row as one more line of the transaction in the grid row just before the
        /// last one. It returns false when that row is blank, when the first sheet cell's text
        /// differs from its TransactionID, or when no line array is stored in its TransactionLines
        /// Tag. Otherwise it builds a line from the sheet row, appends it if any field was read,
        /// and returns true, even when nothing was appended.
        /// </summary>
        private bool checkPrevLineTransactions(DataRow lineArray)
        {
            // With fewer than two grid rows there is no row at Count - 2 to compare with, so the
            // sheet row cannot continue anything.
            if (dgvTransactionsData.Rows.Count > 1)
            {
                if (Util.isGridRowEmpty(dgvTransactionsData, dgvTransactionsData.Rows.Count - 2))
                    return false;
            }
            else return false;

            DataGridViewRow row;

            row = dgvTransactionsData.Rows[dgvTransactionsData.Rows.Count - 2];

            object lineValue;
            object allValue;

            // The comparison uses ToString text, so an int 12 in the grid matches a sheet cell
            // that holds the string "12".
            lineValue = row.Cells["TransactionID"].Value;
            allValue = null;

            // A sheet with no columns leaves allValue null, and that matches only a grid row whose
            // TransactionID is also null.
            if (lineArray.Table.Columns.Count > 0)
                allValue = lineArray[0];


            if (lineValue != null)
            {
                if (allValue == null)
                    return false;

                if (!lineValue.ToString().Equals(allValue.ToString()))
                    return false;
            }
            else
            {
                if (allValue != null)
                    return false;
            }

            // The Tag holds the lines collected so far as an array. It is copied into a list so
            // that the new line can be appended and a fresh array stored back.
            if (row.Cells["TransactionLines"].Tag == null)
                return false;
            else
            {
                GeneralLedgerEntriesJournalTransactionTransactionLine[] transactionLinesRow = (GeneralLedgerEntriesJournalTransactionTransactionLine[])row.Cells["TransactionLines"].Tag;

                if (transactionLinesRow == null)
                    return false;
                else
                {
                    List<GeneralLedgerEntriesJournalTransactionTransactionLine> transactionLines = new List<GeneralLedgerEntriesJournalTransactionTransactionLine>();

                    foreach (GeneralLedgerEntriesJournalTransactionTransactionLine ttl in transactionLinesRow)
                    {
                        transactionLines.Add(ttl);
                    }

                    GeneralLedgerEntriesJournalTransactionTransactionLine transactionLine = new GeneralLedgerEntriesJournalTransactionTransactionLine();

                    // bEnter records whether any sheet cell was read for this line. A line with no
                    // field read is not appended.
                    bool bEnter = false;

                    // Column positions depend on the layout. When mf.HideOptional is set, the
                    // first two fields are read four columns earlier (13 becomes 9, 14 becomes 10)
                    // and all later fields seven columns earlier (18 becomes 11, 24 becomes 17).
                    int idx = 13;

                    if (mf.HideOptional)
                        idx = 9;

                    // Each field is read only when the sheet row has enough columns, so a shorter
                    // row leaves that field unset instead of failing.
                    if (lineArray.Table.Columns.Count > idx)
                    {
                        transactionLine.RecordID = lineArray[idx].ToString();
                        bEnter = true;
                    }

                    if (lineArray.Table.Columns.Count > idx)
                    {
                        // With chkTransactionsAccNapIsClient checked, the cell is taken as the
                        // client's account number and translated through getAccNAP. Otherwise it
                        // is used as written.
                        if (chkTransactionsAccNapIsClient.Checked)
                            transactionLine.AccountID = getAccNAP(lineArray[idx].ToString());
                        else
                            transactionLine.AccountID = lineArray[idx].ToString();

                        bEnter = true;
                    }


                    idx = 14;

                    if (mf.HideOptional)
                        idx = 10;

                    // This column supplies both AccountID and TaxpayerAccountID. Because it is
                    // read after the column above, its AccountID replaces the earlier one whenever
                    // both columns exist.
                    if (lineArray.Table.Columns.Count > idx)
                    {
                        if (chkTransactionsAccNapIsClient.Checked)
                            transactionLine.AccountID = getAccNAP(lineArray[idx].ToString());
                        else
                            transactionLine.AccountID = lineArray[idx].ToString();

                        // TaxpayerAccountID always keeps the raw cell text, even when AccountID
                        // was translated.
                        transactionLine.TaxpayerAccountID = lineArray[idx].ToString();
                        bEnter = true;
                    }

                    idx = 18;

                    if (mf.HideOptional)
                        idx = 11;

                    if (lineArray.Table.Columns.Count > idx)
                    {
                        transactionLine.CustomerID = lineArray[idx].ToString();
                        bEnter = true;
                    }

                    idx = 19;

                    if (mf.HideOptional)
                        idx = 12;

                    if (lineArray.Table.Columns.Count > idx)
                    {
                        transactionLine.SupplierID = lineArray[idx].ToString();
                        bEnter = true;
                    }

                    idx = 20;

                    if (mf.HideOptional)
                        idx = 13;

                    if (lineArray.Table.Columns.Count > idx)
                    {
                        transactionLine.Description = lineArray[idx].ToString();
                        bEnter = true;
                    }

                    idx = 21;

                    if (mf.HideOptional)
                        idx = 14;

                    if (lineArray.Table.Columns.Count > idx)
                    {
                        // A blank debit cell adds nothing. A non-blank cell that does not parse
                        // still gives a debit structure, which keeps its initial Amount and adds
                        // that Amount to trDebit.
                        if (!string.IsNullOrWhiteSpace(lineArray[idx].ToString()))
                        {
                            AmountStructure debitStructure = new AmountStructure();

                            decimal val;

                            if (decimal.TryParse(lineArray[idx].ToString(), out val))
                            {
                                // Formatting with "0.00" and parsing back rounds to two decimals,
                                // so 12.3 becomes 12.30 and 7.129 becomes 7.13. Both steps use the
                                // current culture, so the round trip agrees.
                                debitStructure.Amount = decimal.Parse(val.ToString("0.00"));
                            }

                            // The currency amount mirrors the amount under the fixed EUR code, so
                            // no exchange rate is applied.
                            debitStructure.CurrencyAmount = debitStructure.Amount;
                            debitStructure.CurrencyCode = "EUR";

                            transactionLine.Item = debitStructure;

                            // ItemElementName must match the structure placed in Item. Here it
                            // marks Item as a debit amount.
                            transactionLine.ItemElementName = ItemChoiceType5.DebitAmount;

                            bEnter = true;

                            // trDebit is a shared field, so every debit read through this method
                            // adds to one running total.
                            trDebit += debitStructure.Amount;
                        }
                    }

                    idx = 22;

                    if (mf.HideOptional)
                        idx = 15;

                    // Credit is read after debit. When both cells hold text, the credit structure
                    // replaces the debit one on the line, although both totals have already been
                    // increased.
                    if (lineArray.Table.Columns.Count > idx)
                    {
                        if (!string.IsNullOrWhiteSpace(lineArray[idx].ToString()))
                        {
                            AmountStructure creditStructure = new AmountStructure();

                            // Amount starts at 0.00, so an unparsable credit cell counts as zero
                            // in trCredit.
                            creditStructure.Amount = 0.00m;

                            decimal val;

                            if (decimal.TryParse(lineArray[idx].ToString(), out val))
                            {
                                creditStructure.Amount = decimal.Parse(val.ToString("0.00"));
                            }

                            creditStructure.CurrencyAmount = creditStructure.Amount;
                            creditStructure.CurrencyCode = "EUR";

                            transactionLine.Item = creditStructure;

                            transactionLine.ItemElementName = ItemChoiceType5.CreditAmount;

                            bEnter = true;

                            trCredit += creditStructure.Amount;
                        }
                    }

                    // The tax list starts as null so that the tax-amount step below can tell
                    // whether the tax-code step created an entry.
                    List<TaxInformationStructure> taxInformationStructures = null;

                    TaxInformationStructure taxInformationStructure = null;


                    idx = 23;

                    if (mf.HideOptional)
                        idx = 16;

                    // DBNull cells are skipped, so a missing tax code adds no tax information. A
                    // cell holding empty text still passes this check.
                    if (lineArray.Table.Columns.Count > idx && lineArray[idx] != DBNull.Value)
                    {
                        // A tax entry is created whenever the tax-code cell is filled, starting
                        // from the placeholders "000" and "000000". These are what remain when the
                        // code is unknown and bResetWrongTaxes is set.
                        taxInformationStructures = new List<TaxInformationStructure>();
                        taxInformationStructure = new TaxInformationStructure();

                        taxInformationStructures.Add(taxInformationStructure);

                        taxInformationStructure.TaxType = "000";

                        taxInformationStructure.TaxCode = "000000";

                        string taxCode = lineArray[idx].ToString();

                        // A code found by isTaxCodeExists is kept. Its TaxType becomes the first
                        // three characters only when they parse as an integer: "123456" gives type
                        // "123", while "AB1234" keeps type "000".
                        if (mf.getDbHandler().isTaxCodeExists(taxCode))
                        {
                            taxInformationStructure.TaxCode = taxCode;

                            if (taxInformationStructure.TaxCode.Length > 2)
                            {
                                string taxTypePrefix = taxInformationStructure.TaxCode.Substring(0, 3);

                                int taxTypeNumber;

                                if (int.TryParse(taxTypePrefix, out taxTypeNumber))
                                {
                                    taxInformationStructure.TaxType = taxTypePrefix;
                                }
                            }
                            else
                            {
                                // A known code of two characters or fewer is replaced by "000000"
                                // and reported in the same way as an unknown code.
                                taxInformationStructure.TaxCode = "000000";

                                string sb = lineArray[idx].ToString();

                                if (string.IsNullOrWhiteSpace(sb))
                                    sb = "______";

                                // Each report has the form "code -> TransactionID -> RecordID",
                                // with a blank code shown as underscores. The Contains check keeps
                                // identical reports from being listed twice.
                                sb = sb + " -> " + row.Cells["TransactionID"].Value.ToString() + " -> " + transactionLine.RecordID;

                                if (!listWrongTaxesTransactions.Contains(sb))
                                    listWrongTaxesTransactions.Add(sb);
                            }
                        }
                        else
                        {
                            string sb = lineArray[idx].ToString();

                            if (string.IsNullOrWhiteSpace(sb))
                                sb = "______";

                            sb = sb + " -> " + row.Cells["TransactionID"].Value.ToString() + " -> " + transactionLine.RecordID;

                            if (!listWrongTaxesTransactions.Contains(sb))
                                listWrongTaxesTransactions.Add(sb);

                            // Unless bResetWrongTaxes is set, an unknown code is kept as given.
                            // Its type is the numeric three-character prefix, or, for codes of two
                            // characters or fewer, the code itself, so "7" gives both type and
                            // code "7".
                            if (!bResetWrongTaxes)
                            {
                                taxInformationStructure.TaxCode = taxCode;

                                if (taxInformationStructure.TaxCode.Length > 2)
                                {
                                    string taxTypePrefix = taxInformationStructure.TaxCode.Substring(0, 3);

                                    int taxTypeNumber;

                                    if (int.TryParse(taxTypePrefix, out taxTypeNumber))
                                    {
                                        taxInformationStructure.TaxType = taxTypePrefix;
                                    }
                                }
                                else
                                    taxInformationStructure.TaxType = taxInformationStructure.TaxCode;
                            }
                        }

                        // dictTaxes collects the distinct codes seen for each tax type. The
                        // SortedSet drops repeats and keeps codes ordered, so "000000" under "000"
                        // appears once however many lines use it.
                        string taxType = taxInformationStructure.TaxType;

                        if (dictTaxes.ContainsKey(taxType))
                        {
                            dictTaxes[taxType].Add(taxInformationStructure.TaxCode);
                        }
                        else
                        {
                            // The first code seen for a type creates that type's set.
                            SortedSet<string> taxCodeSet = new SortedSet<string>();

                            taxCodeSet.Add(taxInformationStructure.TaxCode);

                            dictTaxes.Add(taxType, taxCodeSet);
                        }

                        transactionLine.TaxInformation = taxInformationStructures.ToArray();

                        bEnter = true;
                    }


                    idx = 24;

                    if (mf.HideOptional)
                        idx = 17;

                    if (lineArray.Table.Columns.Count > idx && lineArray[idx] != DBNull.Value)
                    {
                        // A tax amount with no tax code still needs an entry to hang on, so
                        // one is created with "-" as type and code.
                        if (taxInformationStructures == null)
                        {
                            taxInformationStructures = new List<TaxInformationStructure>();
                            taxInformationStructure = new TaxInformationStructure();
                            taxInformationStructure.TaxType = "-";
                            taxInformationStructure.TaxCode = "-";
                            taxInformationStructures.Add(taxInformationStructure);
                        }

                        // The tax amount goes on the entry made by the tax-code step, or on the
                        // "-" entry created just above.
                        AmountStructure taxCreditStructure = new AmountStructure();

                        taxInformationStructure.TaxAmount = taxCreditStructure;

                        taxCreditStructure.Amount = 0.00m;

                        decimal val;

                        // An unparsable tax amount stays 0.00. A parsable one is rounded to two
                        // decimals, as the debit and credit amounts are.
                        if (decimal.TryParse(lineArray[idx].ToString(), out val))
                        {
                            taxCreditStructure.Amount = decimal.Parse(val.ToString("0.00"));
                        }

                        taxCreditStructure.CurrencyCode = "EUR";

                        taxCreditStructure.CurrencyAmount = taxCreditStructure.Amount;

                        transactionLine.TaxInformation = taxInformationStructures.ToArray();

                        bEnter = true;
                    }

                    // idel always comes from the sheet row's last column, whatever the layout, and
                    // is set even when no other field was read.
                    transactionLine.idel = lineArray[lineArray.Table.Columns.Count - 1].ToString();

                    // Only a line with at least one field read is appended. Otherwise the grid row
                    // stays as it was, but the method still returns true.
                    if (bEnter)
                    {
                        // If both counterparty IDs are blank, both sides get mf.FirmRegNumber. If
                        // only one is given, the missing side becomes "0".
                        if (string.IsNullOrWhiteSpace(transactionLine.CustomerID) && string.IsNullOrWhiteSpace(transactionLine.SupplierID))
                        {
                            transactionLine.CustomerID = mf.FirmRegNumber;
                            transactionLine.SupplierID = mf.FirmRegNumber;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(transactionLine.CustomerID))
                                transactionLine.CustomerID = "0";

                            if (string.IsNullOrWhiteSpace(transactionLine.SupplierID))
                                transactionLine.SupplierID = "0";
                        }

                        transactionLines.Add(transactionLine);

                        // The Tag receives a new array that includes the appended line, and the
                        // cell Value shows the line count, for example 3 after two earlier lines.
                        row.Cells["TransactionLines"].Tag = transactionLines.ToArray();
                        row.Cells["TransactionLines"].Value = transactionLines.Count;
                    }

                    return true;
                }
            }
        }

        /// <summary>
        /// Returns the first table whose name equals name, compared through ToLower under the
        /// current culture, or null when no table matches. The loaders below use the result without
        /// a null check.
        /// </summary>
        private DataTable findChoosedTab(DataSet dataSet, String name)
        {
            DataTable dtMain = null;

            foreach (DataTable dt in dataSet.Tables)
            {
                if (dt.TableName.ToLower().Equals(name.ToLower()))
                {
                    dtMain = dt;
                    break;
                }
            }

            return dtMain;
        }

        /// <summary>
        /// Translates a client account number by first searching the GL accounts grid. It trims
        /// both sides, matches on TaxpayerAccountID and returns that row's AccountID. A matching
        /// row with a null AccountID is passed over and the search goes on.
        /// </summary>
        private string getAccNAP(string accClient)
        {
            for (int i = 0; i < dgvGLAccountsData.Rows.Count; i++)
            {
                if (dgvGLAccountsData.Rows[i].Cells["TaxpayerAccountID"].Value != null)
                {
                    if (accClient.Trim().Equals(dgvGLAccountsData.Rows[i].Cells["TaxpayerAccountID"].Value.ToString().Trim()))
                        if (dgvGLAccountsData.Rows[i].Cells["AccountID"].Value != null)
                            return dgvGLAccountsData.Rows[i].Cells["AccountID"].Value.ToString();
                }
            }

            // Only when no grid row answers is the database handler asked, keyed on the trimmed
            // number and mf.FirmID. A null answer becomes an empty string, so callers always
            // receive a string.
            string accNap = mf.getDbHandler().getAccNraFromAccClient(accClient.Trim(), mf.FirmID);

            return accNap != null ? accNap : "";
        }

        /// <summary>
        /// Returns the registration number of the first counterparty row whose idel matches. When
        /// none matches, or the idel is blank, it returns the idel itself.
        /// </summary>
        private string getRegNumFromIDEl(string idel)
        {
            if (string.IsNullOrWhiteSpace(idel)) return idel;
            for (int i = 0; i < dgvContragentsData.Rows.Count; i++)
            {
                // The match is exact and case-sensitive with no trimming, so " 12" does not find a
                // row whose idel is "12".
                if (dgvContragentsData.Rows[i].Cells["idel"].Value != null
                    && dgvContragentsData.Rows[i].Cells["idel"].Value.ToString().Equals(idel))
                    return dgvContragentsData.Rows[i].Cells["RegistrationNumber"].Value.ToString();
            }

            return idel;
        }

        /// <summary>
        /// Whether idel names a counterparty row, so that getRegNumFromIDEl gives its number.
        /// </summary>
        private bool isPartnerIDEl(string idel)
        {
            // A counterparty whose registration number is the same text as its idel is reported as
            // false, because that result cannot be told apart from the fallback.
            return !string.IsNullOrWhiteSpace(idel) && !getRegNumFromIDEl(idel).Equals(idel);
        }

        /// <summary>
        /// Collects the names in collection order. For a DataTable, ToString gives its TableName,
        /// followed by its DisplayExpression when one is set.
        /// </summary>
        private IList<string> getTableNames(DataTableCollection tables)
        {
            List<string> tableList = new List<string>(tables.Count);

            foreach (var table in tables)
            {
                tableList.Add(table.ToString());
            }

            return tableList;
        }

        /// <summary>
        /// Fills dgvContragentsData from the sheet chosen in cmbSheetsContragents. Row 0 of
        /// dgvContragents maps each field position to a sheet column. The position decides the
        /// field in the switch below, so reordering dgvContragents columns changes which field each
        /// mapping fills. Nothing happens if no sheet is chosen, the mapping grid has no rows, or
        /// every mapping cell is blank.
        /// </summary>
        private void loadToGridContragents()
        {
            if (cmbSheetsContragents.SelectedIndex < 0)
                return;

            if (dgvContragents.Rows.Count < 1)
                return;

            // columnNames is indexed by mapping column position. Blank mappings stay null and are
            // skipped for every sheet row.
            string[] columnNames = new string[dgvContragents.Columns.Count];
            bool bColLoad = false;

            for (int j = 0; j < dgvContragents.Columns.Count; j++)
            {
                object value = dgvContragents.Rows[0].Cells[j].Value;

                if (value != null)
                {
                    if (!string.IsNullOrWhiteSpace(value.ToString()))
                    {
                        columnNames[j] = value.ToString();
                        bColLoad = true;
                    }
                }
            }

            if (!bColLoad)
                return;

            using (new WaitCursor())
            {
                string sheetName = cmbSheetsContragents.SelectedItem.ToString();
                // The sheet is looked up by name ignoring case, and dtMain is used below without a
                // null check.
                DataTable dtMain = findChoosedTab(allSheets, sheetName);

                int startRow = 0;

                // A start row that is not a number leaves startRow at 0. The grid is still cleared
                // below, so the result is an empty grid.
                int.TryParse(txtStartRowContragents.Text, out startRow);

                // Clearing first means rows from an earlier load never mix with this one.
                dgvContragentsData.Rows.Clear();

                if (sheetName != null && startRow > 0)
                {
                    IEnumerable<DataRow> tableRowIdx;

                    // startRow counts from 1: a value of 1 takes every table row, and 3 skips the
                    // first two.
                    if (startRow <= 1)
                    {
                        IEnumerable<DataRow> tableTmp1 = dtMain.AsEnumerable();

                        tableRowIdx = tableTmp1;
                    }
                    else
                        tableRowIdx = dtMain.AsEnumerable().Skip(startRow - 1);

                    foreach (DataRow lineArray in tableRowIdx)
                    {
                        int idx = 0;

                        // A grid row is added before its cells are read, so a cancelled row has to
                        // be removed again.
                        int rowIdx = dgvContragentsData.Rows.Add();

                        DataGridViewRow dataRow = dgvContragentsData.Rows[rowIdx];

                        decimal openingDebitBalance = 0;
                        decimal openingCreditBalance = 0;
                        decimal closingDebitBalance = 0;
                        decimal closingCreditBalance = 0;

                        List<AddressStructure> addressStructures = null;
                        AddressStructure addressStructure = null;

                        List<ContactInformationStructure> contactInformationStructures = null;
                        ContactInformationStructure contactInformationStructure = null;
                        PersonNameStructure personNameStructure = null;

                        bool bCancel = false;

                        // Fields are filled in position order, which the address and contact cases
                        // depend on.
                        for (int i = 0; i < columnNames.Count(); i++)
                        {
                            if (columnNames[i] == null)
                                continue;

                            // Util.xlsColNameToNum turns the mapping text into a number, and
                            // subtracting one gives the index used on the DataRow.
                            idx = Util.xlsColNameToNum(columnNames[i]) - 1;


                            // A mapped column beyond the sheet row's width is skipped, leaving
                            // that field empty for this row.
                            if (lineArray.ItemArray.Count() > idx)
                            {
                                if (lineArray[idx] == null)
                                {
                                    dgvContragentsData.Rows.Remove(dataRow);

                                    bCancel = true;

                                    break;
                                }

                                // Each field is converted under its own try. A bad cell shows an
                                // error box while the rest of the row is still read, and the row
                                // is kept without that field.
                                try
                                {
                                    switch (i)
                                    {
                                        case 0:
                                            // A blank registration number falls back to
                                            // mf.FirmRegNumber. RegistrationNumberOnly mirrors
                                            // whichever value was stored.
                                            if (string.IsNullOrWhiteSpace(lineArray[idx].ToString()))
                                                dataRow.Cells["RegistrationNumber"].Value = mf.FirmRegNumber;
                                            else
                                                dataRow.Cells["RegistrationNumber"].Value = lineArray[idx].ToString();

                                            dataRow.Cells["RegistrationNumberOnly"].Value = dataRow.Cells["RegistrationNumber"].Value;

                                            break;

                                        case 1:

                                            dataRow.Cells["Name"].Value = lineArray[idx].ToString();

                                            break;

                                        case 2:

                                            dataRow.Cells["NameLatin"].Value = lineArray[idx].ToString();

                                            break;

                                        case 3:

                                            // The city starts a fresh one-item address list. The
                                            // Tag holds the array and the Value shows the city.
                                            addressStructures = new List<AddressStructure>();
                                            addressStructure = new AddressStructure();
                                            addressStructure.City = lineArray[idx].ToString();
                                            addressStructures.Add(addressStructure);
                                            dataRow.Cells["Address"].Tag = addressStructures.ToArray();
                                            dataRow.Cells["Address"].Value = ((AddressStructure[])dataRow.Cells["Address"].Tag)[0].City;

                                            break;

                                        case 4:

                                            // The country goes on the address built for the city,
                                            // which case 3 created earlier. If no city is mapped,
                                            // an address with City "-" is made to carry the
                                            // country.
                                            if (addressStructures == null)
                                            {
                                                addressStructures = new List<AddressStructure>();
                                                addressStructure = new AddressStructure();
                                                addressStructure.City = "-";
                                                addressStructures.Add(addressStructure);
                                            }

                                            addressStructure.Country = lineArray[idx].ToString();

                                            dataRow.Cells["Address"].Tag = addressStructures.ToArray();
                                            dataRow.Cells["Address"].Value = ((AddressStructure[])dataRow.Cells["Address"].Tag)[0].City;

                                            break;

                                        case 5:

                                            // A contact is built from the first name. Its Value is
                                            // "_" until a later last-name or title field replaces
                                            // it.
                                            contactInformationStructures = new List<ContactInformationStructure>();
                                            contactInformationStructure = new ContactInformationStructure();
                                            personNameStructure = new PersonNameStructure();
                                            personNameStructure.FirstName = lineArray[idx].ToString();
                                            contactInformationStructure.ContactPerson = personNameStructure;
                                            contactInformationStructures.Add(contactInformationStructure);
                                            dataRow.Cells["Contact"].Tag = contactInformationStructures.ToArray();
                                            dataRow.Cells["Contact"].Value = "_";

                                            break;

                                        case 6:

                                            // The last name goes on the contact from case 5, or on
                                            // a new contact if no first name was mapped. The Value
                                            // then shows the last name.
                                            if (contactInformationStructures == null)
                                            {
                                                contactInformationStructures = new List<ContactInformationStructure>();
                                                contactInformationStructure = new ContactInformationStructure();
                                                personNameStructure = new PersonNameStructure();
                                                personNameStructure.FirstName = "-";
                                                personNameStructure.FirstName = lineArray[idx].ToString();
                                                contactInformationStructure.ContactPerson = personNameStructure;
                                                contactInformationStructures.Add(contactInformationStructure);
                                            }

                                            personNameStructure.LastName = lineArray[idx].ToString();
                                            dataRow.Cells["Contact"].Tag = contactInformationStructures.ToArray();
                                            dataRow.Cells["Contact"].Value = ((ContactInformationStructure[])dataRow.Cells["Contact"].Tag)[0].ContactPerson.LastName;

                                            break;

                                        case 7:
                                            if (contactInformationStructures == null)
                                            {
                                                contactInformationStructures = new List<ContactInformationStructure>();
                                                contactInformationStructure = new ContactInformationStructure();
                                                personNameStructure = new PersonNameStructure();
                                                personNameStructure.FirstName = "-";
                                                personNameStructure.LastName = "-";
                                                personNameStructure.FirstName = lineArray[idx].ToString();
                                                contactInformationStructure.ContactPerson = personNameStructure;
                                                contactInformationStructures.Add(contactInformationStructure);
                                            }

                                            // The cell becomes the single entry of OtherTitles.
                                            // The displayed Value stays the contact's last name.
                                            personNameStructure.OtherTitles = new string[] { lineArray[idx].ToString() };
                                            dataRow.Cells["Contact"].Tag = contactInformationStructures.ToArray();
                                            dataRow.Cells["Contact"].Value = ((ContactInformationStructure[])dataRow.Cells["Contact"].Tag)[0].ContactPerson.LastName;

                                            break;

                                        case 8:

                                            List<TaxIDStructure> taxIDStructures = new List<TaxIDStructure>();
                                            TaxIDStructure taxIDStructure = new TaxIDStructure();
                                            taxIDStructure.TaxRegistrationNumber = lineArray[idx].ToString();

                                            // A blank tax registration number adds nothing and
                                            // leaves the cell's Tag and Value untouched.
                                            if (!string.IsNullOrWhiteSpace(taxIDStructure.TaxRegistrationNumber))
                                                taxIDStructures.Add(taxIDStructure);

                                            if (taxIDStructures.Count > 0)
                                            {
                                                dataRow.Cells["TaxRegistration"].Tag = taxIDStructures.ToArray();
                                                dataRow.Cells["TaxRegistration"].Value = ((TaxIDStructure[])dataRow.Cells["TaxRegistration"].Tag)[0].TaxRegistrationNumber;
                                            }

                                            break;

                                        case 9:

                                            List<BankAccountStructure> bankAccountStructures = new List<BankAccountStructure>();

                                            // Several IBANs can share one cell, separated by '|'.
                                            // Blank pieces are dropped, so "A||B" gives two
                                            // accounts, but pieces are not trimmed, so "A | B"
                                            // keeps the spaces. The Value shows the first IBAN.
                                            string[] iBans = lineArray[idx].ToString().Split('|');

                                            for (int iBanCounter = 0; iBanCounter < iBans.Length; iBanCounter++)
                                            {
                                                BankAccountStructure bankAccountStructure = new BankAccountStructure();
                                                bankAccountStructure.ItemsElementName = new ItemsChoiceType[] { ItemsChoiceType.IBANNumber };
                                                bankAccountStructure.Items = new string[] { iBans[iBanCounter] };
                                                if (!string.IsNullOrWhiteSpace(bankAccountStructure.Items[0].ToString()))
                                                    bankAccountStructures.Add(bankAccountStructure);
                                            }

                                            if (bankAccountStructures.Count > 0)
                                            {
                                                dataRow.Cells["BankAccount"].Tag = bankAccountStructures.ToArray();
                                                dataRow.Cells["BankAccount"].Value = ((BankAccountStructure[])dataRow.Cells["BankAccount"].Tag)[0].Items[0];
                                            }

                                            break;

                                        case 10:

                                            if (lineArray[idx] != null)
                                            {
                                                // Upper-casing makes the check case-insensitive. Yes
                                                // answers in Latin or Cyrillic letters become "Y",
                                                // and anything else, including an empty cell,
                                                // becomes "N".
                                                string sTemp = lineArray[idx].ToString().ToUpper();

                                                switch (sTemp)
                                                {
                                                    case "Y":
                                                    case "D":
                                                    case "DA":
                                                    case "Д":
                                                    case "ДА":
                                                        dataRow.Cells["RelatedParty"].Value = "Y";
                                                        break;

                                                    default:
                                                        dataRow.Cells["RelatedParty"].Value = "N";
                                                        break;
                                                }
                                            }

                                            break;

                                        case 11:

                                            DateTime sdRelatedPartyStartDate;

                                            // Dates are parsed with the current culture and stored
                                            // as yyyy-MM-dd text. An unparsable cell leaves the
                                            // date empty.
                                            if (DateTime.TryParse(lineArray[idx].ToString(), out sdRelatedPartyStartDate))
                                            {
                                                dataRow.Cells["RelatedPartyStartDate"].Value = sdRelatedPartyStartDate.ToString("yyyy-MM-dd");
                                            }

                                            break;

                                        case 12:

                                            DateTime sdRelatedPartyEndDate;

                                            if (DateTime.TryParse(lineArray[idx].ToString(), out sdRelatedPartyEndDate))
                                            {
                                                dataRow.Cells["RelatedPartyEndDate"].Value = sdRelatedPartyEndDate.ToString("yyyy-MM-dd");
                                            }

                                            break;

                                        case 13:

                                            dataRow.Cells["ID2"].Value = lineArray[idx].ToString();

                                            break;

                                        case 14:

                                            // Customer defaults to false and becomes true only for
                                            // "1" or "y"/"Y", so a word such as "yes" stays false.
                                            dataRow.Cells["Customer"].Value = false;

                                            string sCustomer = lineArray[idx].ToString().ToUpper();

                                            if (sCustomer.Equals("1") || sCustomer.Equals("Y"))
                                            {
                                                dataRow.Cells["Customer"].Value = true;
                                            }

                                            break;

                                        case 15:

                                            dataRow.Cells["Supplier"].Value = false;

                                            string sSupplier = lineArray[idx].ToString().ToUpper();

                                            if (sSupplier.Equals("1") || sSupplier.Equals("Y"))
                                            {
                                                dataRow.Cells["Supplier"].Value = true;
                                            }

                                            break;

                                        case 16:

                                            // When chkContragentsAccNapIsClient is checked, the
                                            // account is translated via getAccNAP. An account
                                            // found neither in the GL grid nor in the database
                                            // becomes an empty string.
                                            if (chkContragentsAccNapIsClient.Checked)
                                                dataRow.Cells["AccountID"].Value = getAccNAP(lineArray[idx].ToString());
                                            else
                                                dataRow.Cells["AccountID"].Value = lineArray[idx].ToString();

                                            break;

                                        case 17:

                                            decimal sdOpeningDebitBalance;

                                            // The four balance cells are only gathered here, with
                                            // an unparsable cell counting as 0. They are netted
                                            // after all fields are read.
                                            if (decimal.TryParse(lineArray[idx].ToString(), out sdOpeningDebitBalance))
                                                openingDebitBalance = sdOpeningDebitBalance;

                                            break;

                                        case 18:

                                            decimal sdOpeningCreditBalance;

                                            if (decimal.TryParse(lineArray[idx].ToString(), out sdOpeningCreditBalance))
                                                openingCreditBalance = sdOpeningCreditBalance;

                                            break;

                                        case 19:

                                            decimal sdClosingDebitBalance;

                                            if (decimal.TryParse(lineArray[idx].ToString(), out sdClosingDebitBalance))
                                                closingDebitBalance = sdClosingDebitBalance;

                                            break;

                                        case 20:

                                            decimal sdClosingCreditBalance;

                                            if (decimal.TryParse(lineArray[idx].ToString(), out sdClosingCreditBalance))
                                                closingCreditBalance = sdClosingCreditBalance;

                                            break;

                                        case 21:

                                            // idel is stored exactly as read, and
                                            // getRegNumFromIDEl later compares against it without
                                            // trimming.
                                            dataRow.Cells["idel"].Value = lineArray[idx].ToString();

                                            break;

                                    }
                                } catch (Exception ex)
                                {
                                    // The message names the cell value (DBNull shown by that
                                    // word), the mapping column's header and the exception texts.
                                    // Reading then continues with the next field.
                                    string sErr = lineArray[idx] == global::System.DBNull.Value ? "DBNull" : lineArray[idx].ToString();
                                    string sCol = dgvContragents.Columns[i].HeaderText;
                                    string sMess = ex.Message == null ? "" : ex.Message;
                                    string sMess2 = ex.InnerException == null ? "" : ex.InnerException.ToString();

                                    String sShow = String.Format("Възникна грешка при обработката на Контрагенти от екселския файл:\n'{0}'\n колона: \"{1}\"\n\n{2}\n{3}" , sErr, sCol, sMess, sMess2 );

                                    MessageBox.Show(sShow, "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }

                        if (!bCancel)
                        {
                            // Opening balances are netted onto one side. Debit 100 and credit 30
                            // give OpeningDebitBalance "70.00", debit 30 and credit 100 give
                            // OpeningCreditBalance "70.00", and equal amounts give a debit of
                            // "0.00".
                            if (openingDebitBalance - openingCreditBalance >= 0)
                            {
                                dataRow.Cells["OpeningDebitBalance"].Value = (openingDebitBalance - openingCreditBalance).ToString("0.00");
                                dataRow.Cells["OpeningCreditBalance"].Value = null;
                            }
                            else
                            {
                                dataRow.Cells["OpeningDebitBalance"].Value = null;
                                dataRow.Cells["OpeningCreditBalance"].Value = (openingCreditBalance - openingDebitBalance).ToString("0.00");
                            }

                            // Closing balances are netted the same way, except that a zero net
                            // follows the opening side. With the opening on the credit side and
                            // closing debit equal to closing credit, ClosingCreditBalance becomes
                            // "0.00".
                            if (closingDebitBalance - closingCreditBalance >= 0)
                            {
                                // OpeningDebitBalance is non-null exactly when the opening net is
                                // zero or more, because the step above sets it on that path.
                                if (dataRow.Cells["OpeningDebitBalance"].Value != null || closingDebitBalance > closingCreditBalance)
                                {
                                    dataRow.Cells["ClosingDebitBalance"].Value = (closingDebitBalance - closingCreditBalance).ToString("0.00");
                                    dataRow.Cells["ClosingCreditBalance"].Value = null;
                                }
                                else
                                {
                                    dataRow.Cells["ClosingDebitBalance"].Value = null;
                                    dataRow.Cells["ClosingCreditBalance"].Value = (closingCreditBalance - closingDebitBalance).ToString("0.00");
                                }
                            }
                            else
                            {
                                dataRow.Cells["ClosingDebitBalance"].Value = null;
                                dataRow.Cells["ClosingCreditBalance"].Value = (closingCreditBalance - closingDebitBalance).ToString("0.00");
                            }
                        }
                    }

                    // DoEvents runs once after all rows are added, letting the form repaint before
                    // the wait-cursor block ends.
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Fills dgvGLAccountsData from the sheet chosen in cmbSheetsGLAccounts, using row 0 of
        /// dgvGLAccounts as the field-to-column mapping, the same way the counterparty loader does.
        /// getAccNAP searches the rows it produces first, so reloading here changes later account
        /// translations.
        /// </summary>
        private void loadToGridGLAccounts()
        {
            if (cmbSheetsGLAccounts.SelectedIndex < 0)
                return;

            if (dgvGLAccounts.Rows.Count < 1)
                return;

            string[] columnNames = new string[dgvGLAccounts.Columns.Count];
            bool bColLoad = false;

            for (int j = 0; j < dgvGLAccounts.Columns.Count; j++)
            {
                object value = dgvGLAccounts.Rows[0].Cells[j].Value;

                if (value != null)
                {
                    if (!string.IsNullOrWhiteSpace(value.ToString()))
                    {
                        columnNames[j] = value.ToString();
                        bColLoad = true;
                    }
                }
            }

            if (!bColLoad)
                return;

            using (new WaitCursor())
            {

                string sheetName = cmbSheetsGLAccounts.SelectedItem.ToString();
                DataTable dtMain = findChoosedTab(allSheets, sheetName);

                int startRow = 0;

                int.TryParse(txtStartRowGLAccounts.Text, out startRow);

                // Clearing empties the grid that getAccNAP searches, so until rows are added again
                // its lookups fall through to the database.
                dgvGLAccountsData.Rows.Clear();

                if (sheetName != null && startRow > 0)
                {
                    IEnumerable<DataRow> tableRowIdx;

                    if (startRow <= 1)
                    {
                        IEnumerable<DataRow> tableTmp1 = dtMain.AsEnumerable();

                        tableRowIdx = tableTmp1;
                    }
                    else
                        tableRowIdx = dtMain.AsEnumerable().Skip(startRow - 1);

                    foreach (DataRow lineArray in tableRowIdx)
                    {
                        int idx = 0;

                        // As with counterparties, the grid row exists before its cells are read
                        // and is removed again if the row is cancelled.
                        int rowIdx = dgvGLAccountsData.Rows.Add();

                        DataGridViewRow dataRow = dgvGLAccountsData.Rows[rowIdx];

                        decimal openingDebitBalance = 0;
                        decimal openingCreditBalance = 0;
                        decimal closingDebitBalance = 0;
                        decimal closingCreditBalance = 0;

                        bool bCancel = false;

                        for (int i = 0; i < columnNames.Count(); i++)
                        {
                            if (columnNames[i] == null)
                                continue;

                            idx = Util.xlsColNameToNum(columnNames[i]) - 1;


                            // A mapped column beyond the sheet row's end leaves that field empty
                            // for this row.
                            if (lineArray.ItemArray.Count() > idx)
                            {
                                if (lineArray[idx] == null)
                                {
                                    dgvGLAccountsData.Rows.Remove(dataRow);

                                    bCancel = true;

                                    break;
                                }

                                try
                                {
                                    switch (i)
                                    {
                                        case 0:

                                            // TaxpayerAccountID holds the text that getAccNAP
                                            // later matches, after trimming.
                                            dataRow.Cells["TaxpayerAccountID"].Value = lineArray[idx].ToString();

                                            break;

                                        case 1:

                                            dataRow.Cells["AccountDescription"].Value = lineArray[idx].ToString();

                                            break;

                                        case 2:

                                            object objTmp = lineArray[idx];

                                            if (objTmp != null)
                                            {
                                                // AccountID is stored together with an AccountType
                                                // that the database handler looks up from the same
                                                // text.
                                                dataRow.Cells["AccountID"].Value = objTmp.ToString();

                                                dataRow.Cells["AccountType"].Value = mf.getDbHandler().getAccNraType(objTmp.ToString());
                                            }

                                            break;

                                        case 3:

                                            dataRow.Cells["GroupingCategory"].Value = lineArray[idx].ToString();

                                            break;

                                        case 4:

                                            dataRow.Cells["GroupingCode"].Value = lineArray[idx].ToString();

                                            break;

                                        case 5:

                                            DateTime sdAccountCreationDate;

                                            if (DateTime.TryParse(lineArray[idx].ToString(), out sdAccountCreationDate))
                                            {
                                                // The creation date is parsed with the current
                                                // culture and stored as yyyy-MM-dd. An unparsable
                                                // cell leaves it empty.
                                                dataRow.Cells["AccountCreationDate"].Value = sdAccountCreationDate.ToString("yyyy-MM-dd");
                                            }

                                            break;

                                        case 6:

                                            decimal sdOpeningDebitBalance;

                                            // The text of a DBNull cell is empty and does not
                                            // parse, so an empty balance cell counts as 0.
                                            if (lineArray[idx] != null)
                                                if (decimal.TryParse(lineArray[idx].ToString(), out sdOpeningDebitBalance))
                                                    openingDebitBalance = sdOpeningDebitBalance;

                                            break;

                                        case 7:

                                            decimal sdOpeningCreditBalance;

                                            if (lineArray[idx] != null)
                                                if (decimal.TryParse(lineArray[idx].ToString(), out sdOpeningCreditBalance))
                                                    openingCreditBalance = sdOpeningCreditBalance;

                                            break;

                                        case 8:

                                            decimal sdClosingDebitBalance;

                                            if (lineArray[idx] != null)
                                                if (decimal.TryParse(lineArray[idx].ToString(), out sdClosingDebitBalance))
                                                    closingDebitBalance = sdClosingDebitBalance;

                                            break;

                                        case 9:

                                            decimal sdClosingCreditBalance;

                                            if (lineArray[idx] != null)
                                                if (decimal.TryParse(lineArray[idx].ToString(), out sdClosingCreditBalance))
                                                    closingCreditBalance = sdClosingCreditBalance;

                                            break;


                                    }
                                }

                                catch (Exception ex)
                                {
                                    // Errors are reported as in the counterparty loader, here
                                    // naming the GL mapping column's header.
                                    string sErr = lineArray[idx] == global::System.DBNull.Value ? "DBNull" : lineArray[idx].ToString();
                                    string sCol = dgvGLAccounts.Columns[i].HeaderText;
                                    string sMess = ex.Message == null ? "" : ex.Message;
                                    string sMess2 = ex.InnerException == null ? "" : ex.InnerException.ToString();

                                    String sShow = String.Format("Възникна грешка при обработката на Сметките от екселския файл:\n'{0}'\n колона: \"{1}\"\n\n{2}\n{3}", sErr, sCol, sMess, sMess2);

                                    MessageBox.Show(sShow, "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                        }

                        // Balances are netted exactly as for counterparties. Opening debit 0 and
                        // credit 250 give OpeningCreditBalance "250.00", and closing amounts of 0
                        // and 0 then give ClosingCreditBalance "0.00".
                        if (!bCancel)
                        {
                            if (openingDebitBalance - openingCreditBalance >= 0)
                            {
                                dataRow.Cells["OpeningDebitBalance"].Value = (openingDebitBalance - openingCreditBalance).ToString("0.00");
                                dataRow.Cells["OpeningCreditBalance"].Value = null;
                            }
                            else
                            {
                                dataRow.Cells["OpeningDebitBalance"].Value = null;
                                dataRow.Cells["OpeningCreditBalance"].Value = (openingCreditBalance - openingDebitBalance).ToString("0.00");
                            }

                            if (closingDebitBalance - closingCreditBalance >= 0)
                            {
                                if (dataRow.Cells["OpeningDebitBalance"].Value != null || closingDebitBalance > closingCreditBalance)
                                {
                                    dataRow.Cells["ClosingDebitBalance"].Value = (closingDebitBalance - closingCreditBalance).ToString("0.00");
                                    dataRow.Cells["ClosingCreditBalance"].Value = null;
                                }
                                else
                                {
                                    dataRow.Cells["ClosingDebitBalance"].Value = null;
                                    dataRow.Cells["ClosingCreditBalance"].Value = (closingCreditBalance - closingDebitBalance).ToString("0.00");
                                }
                            }
                            else
                            {
                                dataRow.Cells["ClosingDebitBalance"].Value = null;
                                dataRow.Cells["ClosingCreditBalance"].Value = (closingCreditBalance - closingDebitBalance).ToString("0.00");
                            }
                        }
                    }

                    // A single DoEvents after the loop lets the form repaint before the
                    // wait-cursor block ends.
                    Application.DoEvents();
                }
            }
        }
    }
}
