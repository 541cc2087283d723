/*
 * Turns the sheets of an Excel workbook into SAF-T general-ledger journal transactions for this
 * Windows Forms import screen. manageExcelFile reads the whole workbook into allSheets. It then
 * points each sheet picker at its expected sheet, with data starting on row 2.
 * loadToGridTransactions treats the column letters typed into the first row of dgvTransactions as
 * a field map. It fills dgvTransactionsData with one grid row per sheet row, hangs the transaction
 * lines it builds on each row's TransactionLines cell, and totals debits and credits in trDebit
 * and trCredit. populateGridJournals has to run after that load, because it reads the grid and
 * those totals back into journal transactions and hands them to mf.
 */
using BG.SAFT.Schema.XSD;
using ExcelDataReader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZalteNor.auxl {
    public partial class XlsToData : Form {

        #region Трансакции

        /// <summary>
        /// Fills dgvTransactionsData from the chosen sheet, one grid row per sheet row from the
        /// start row on. Field j is read from the Excel column whose letters sit in column j of the
        /// mapping grid's first row. Indexes 0–12 go to grid cells, 13–22 go to a single
        /// transaction line, 23–24 go to that line's tax entry, and 25 goes to both the grid and
        /// the line. The result is stored as an array in the TransactionLines cell's Tag, where
        /// populateGridJournals reads it.
        /// </summary>
        private void loadToGridTransactions() {
            // With no sheet selected there is nothing to load; manageExcelFile leaves no selection
            // when the expected sheet is missing.
            if (cmbSheetsTransactions.SelectedIndex < 0) return;
            // Row 0 of dgvTransactions holds the column map, so an empty mapping grid ends the
            // method here.
            if (dgvTransactions.Rows.Count < 1) return;

            // cell[j] holds the Excel column letters for field j, or stays null when that field is
            // not mapped.
            string[] cell = new string[dgvTransactions.Columns.Count];
            // Set once any field is mapped; an all-blank map ends the method before the data grid
            // is cleared.
            bool bLoad = false;

            for (int i = 0; i < dgvTransactions.Columns.Count; i++) {
                object obj = dgvTransactions.Rows[0].Cells[i].Value;
                if (obj != null) {
                    // Whitespace-only entries count as unmapped and leave cell[j] null.
                    if (!string.IsNullOrWhiteSpace(obj.ToString())) {
                        cell[i] = obj.ToString(); bLoad = true;
                    }
                }
            }
            if (!bLoad) return;

            // Everything below runs inside the using block, so the WaitCursor object is disposed
            // even if an exception escapes.
            using (new WaitCursor()) {
                string sheetName = cmbSheetsTransactions.SelectedItem.ToString();
                // findChoosedTab looks the sheet up by name in allSheets, which manageExcelFile
                // fills, so that method has to have run first.
                DataTable table = findChoosedTab(allSheets, sheetName);

                int startRowNumber = 0;
                // A blank or non-numeric start row leaves startRowNumber at 0, which the check
                // below treats as nothing to load.
                int.TryParse(txtStartRowTransactions.Text, out startRowNumber);
                // The data grid is cleared before the start row is checked, so an invalid start
                // row leaves it empty.
                dgvTransactionsData.Rows.Clear();

                if (sheetName != null && startRowNumber > 0) {
                    // The start row is 1-based: with 2 in the box one table row is skipped, and
                    // with 1 none are.
                    var rows = startRowNumber > 1 ? table.AsEnumerable().Skip(startRowNumber - 1)
                        : table.AsEnumerable();

                    // Totals are reset on each load and grow as debit and credit cells are parsed;
                    // populateGridJournals passes them on as they stand.
                    trDebit = 0;
                    trCredit = 0;
                    // linenum counts from the start row, so 1 is the start row itself; it is used
                    // only in the error message.
                    int linenum = 0;
                    foreach (DataRow row in rows) {
                        linenum++;
                        // Rows that checkPrevLineTransactions accepts get no grid row, but they
                        // are still counted in linenum.
                        if (checkPrevLineTransactions(row)) continue;

                        int curpos = 0;

                        // Each remaining sheet row gets a new grid row before any of its cells are
                        // read.
                        int i = dgvTransactionsData.Rows.Add();
                        DataGridViewRow gridRow = dgvTransactionsData.Rows[i];

                        // list collects the transaction lines for this sheet row; line is the
                        // current one that fields 13–22 write to.
                        List<GeneralLedgerEntriesJournalTransactionTransactionLine> list = new List<GeneralLedgerEntriesJournalTransactionTransactionLine>();
                        GeneralLedgerEntriesJournalTransactionTransactionLine line = null;
                        AmountStructure amountStructure = null;
                        // taxes and tax are shared between fields 23 and 24, so an amount read
                        // later lands on the tax entry built from the tax-type column.
                        List<TaxInformationStructure> taxes = null;
                        TaxInformationStructure tax = null;
                        // Fields are visited in index order, which is what lets field 13 open the
                        // line before the later line fields use it.
                        for (int j = 0; j < cell.Count(); j++) {
                            if (cell[j] == null) continue;

                            // The column number from the letters is shifted down by one to index
                            // the zero-based DataRow.
                            curpos = Util.xlsColNameToNum(cell[j]) - 1;
                            // A mapped column beyond this sheet's last column is skipped for this
                            // field instead of failing.
                            if (row.ItemArray.Count() <= curpos) continue;
                            if (row[curpos] == null) {
                                dgvTransactionsData.Rows.Remove(gridRow);
                                break;
                            }

                            // Each field is parsed in its own try, so one bad cell reports an
                            // error and the loop carries on with the next field of the same row.
                            try {
                                DateTime dtParsed;
                                String sValue;
                                switch (j) {
                                    // Fields 0–12 are transaction-header values, kept as text in
                                    // the grid's named cells.
                                    case 0:
                                        gridRow.Cells["TransactionID"].Value = row[curpos].ToString(); break;
                                    case 1:
                                        gridRow.Cells["Period"].Value = row[curpos].ToString(); break;
                                    case 2:
                                        gridRow.Cells["PeriodYear"].Value = row[curpos].ToString(); break;
                                    case 3:
                                        // Dates are stored as yyyy-MM-dd text. When
                                        // DateTime.TryParse rejects the text and it has exactly 8
                                        // characters, it is split 4-2-2, so 20240131 becomes
                                        // 2024-01-31. Any other unparsable text leaves the cell
                                        // empty.
                                        if (DateTime.TryParse(row[curpos].ToString(), out dtParsed)) {
                                            gridRow.Cells["TransactionDate"].Value = dtParsed.ToString("yyyy-MM-dd");
                                        } else {
                                            sValue = row[curpos].ToString();
                                            if (sValue.Length == 8) gridRow.Cells["TransactionDate"].Value =
                                                    sValue.Substring(0, 4) + "-" + sValue.Substring(4, 2) + "-" + sValue.Substring(6, 2);
                                        }
                                        break;
                                    case 4:
                                        gridRow.Cells["SourceID"].Value = row[curpos].ToString(); break;
                                    case 5:
                                        gridRow.Cells["TransactionType"].Value = row[curpos].ToString(); break;
                                    case 6:
                                        gridRow.Cells["Description"].Value = row[curpos].ToString(); break;
                                    case 7:
                                        gridRow.Cells["BatchID"].Value = row[curpos].ToString(); break;
                                    case 8:
                                        // Same date handling as TransactionDate: parsed and
                                        // reformatted, or split 4-2-2 when the text has 8
                                        // characters.
                                        if (DateTime.TryParse(row[curpos].ToString(), out dtParsed)) {
                                            gridRow.Cells["SystemEntryDate"].Value = dtParsed.ToString("yyyy-MM-dd");
                                        } else {
                                            sValue = row[curpos].ToString();
                                            if (sValue.Length == 8) gridRow.Cells["SystemEntryDate"].Value =
                                                    sValue.Substring(0, 4) + "-" + sValue.Substring(4, 2) + "-" + sValue.Substring(6, 2);
                                        }
                                        break;
                                    case 9:
                                        // Same date handling again; populateGridJournals later
                                        // parses these strings back into DateTime values.
                                        if (DateTime.TryParse(row[curpos].ToString(), out dtParsed)) {
                                            gridRow.Cells["GLPostingDate"].Value = dtParsed.ToString("yyyy-MM-dd");
                                        } else {
                                            sValue = row[curpos].ToString();
                                            if (sValue.Length == 8) gridRow.Cells["GLPostingDate"].Value =
                                                    sValue.Substring(0, 4) + "-" + sValue.Substring(4, 2) + "-" + sValue.Substring(6, 2);
                                        }
                                        break;
                                    case 10:
                                        gridRow.Cells["CustomerID"].Value = row[curpos].ToString(); break;
                                    case 11:
                                        gridRow.Cells["SupplierID"].Value = row[curpos].ToString(); break;
                                    case 12:
                                        gridRow.Cells["SystemID"].Value = row[curpos].ToString(); break;

                                    case 13:
                                        // Field 13 always starts a fresh line and adds it to list.
                                        // Each field index is visited only once per row, so a row
                                        // produces at most one line.
                                        line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                        list.Add(line);
                                        line.RecordID = row[curpos].ToString();
                                        break;
                                    case 14:
                                        // Fields 14–22 create the line on demand when no record-ID
                                        // column is mapped, so their values still have a line to
                                        // go on.
                                        if (line == null) {
                                            line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                            list.Add(line);
                                        }
                                        line.TaxpayerAccountID = row[curpos].ToString();
                                        // TaxpayerAccountID keeps the account as read from the
                                        // sheet; AccountID goes through getAccNAP only when the
                                        // box is ticked, as for the later lines.
                                        if (chkTransactionsAccNapIsClient.Checked)
                                            line.AccountID = getAccNAP(row[curpos].ToString());
                                        else
                                            line.AccountID = row[curpos].ToString();
                                        break;
                                    case 15:
                                        if (line == null) {
                                            line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                            list.Add(line);
                                        }

                                        // Only one analysis entry is built, and it holds just the
                                        // analysis type from the cell.
                                        List<AnalysisStructure> analysisStructureList = new List<AnalysisStructure>();
                                        AnalysisStructure analysisStructure = new AnalysisStructure();
                                        analysisStructureList.Add(analysisStructure);
                                        analysisStructure.AnalysisType = row[curpos].ToString();

                                        line.Analysis = analysisStructureList.ToArray();
                                        break;
                                    case 16:
                                        if (line == null) {
                                            line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                            list.Add(line);
                                        }

                                        // ValueDate is a DateTime, so the 8-character fallback is
                                        // rebuilt as yyyy-MM-dd and parsed again. Text that still
                                        // fails to parse leaves ValueDate unset.
                                        if (DateTime.TryParse(row[curpos].ToString(), out dtParsed)) {
                                            line.ValueDate = dtParsed;
                                        } else if (row[curpos].ToString().Length == 8) {
                                            sValue = row[curpos].ToString().Substring(0, 4) + "-" + row[curpos].ToString().Substring(4, 2) + "-" +
                                                row[curpos].ToString().Substring(6, 2);
                                            if (DateTime.TryParse(sValue, out dtParsed)) line.ValueDate = dtParsed;
                                        }
                                        break;

                                    case 17:
                                        if (line == null) {
                                            line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                            list.Add(line);
                                        }
                                        line.SourceDocumentID = row[curpos].ToString();
                                        break;
                                    case 18:
                                        if (line == null) {
                                            line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                            list.Add(line);
                                        }
                                        line.CustomerID = row[curpos].ToString();
                                        break;
                                    case 19:
                                        if (line == null) {
                                            line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                            list.Add(line);
                                        }
                                        line.SupplierID = row[curpos].ToString();
                                        break;
                                    case 20:
                                        if (line == null) {
                                            line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                            list.Add(line);
                                        }
                                        line.Description = row[curpos].ToString();
                                        break;
                                    case 21:
                                        if (line == null) {
                                            line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                            list.Add(line);
                                        }

                                        // retValue is declared here but is also used by the credit
                                        // and tax cases further down the switch.
                                        decimal retValue;
                                        if (row[curpos] != null) {
                                            // Blank or non-numeric debit cells leave the line
                                            // without an amount and add nothing to trDebit.
                                            if (!string.IsNullOrWhiteSpace(row[curpos].ToString())) {
                                                if (Decimal.TryParse(row[curpos].ToString(), out retValue)) {
                                                    amountStructure = new AmountStructure();
                                                    amountStructure.Amount = retValue;
                                                    amountStructure.CurrencyAmount = retValue;
                                                    amountStructure.CurrencyCode = "EUR";
                                                    line.Item = amountStructure;
                                                    // ItemElementName tells the XML serializer which
                                                    // choice element Item stands for, here DebitAmount.
                                                    line.ItemElementName = ItemChoiceType5.DebitAmount;
                                                    // The debit is counted in trDebit even if the credit
                                                    // field later replaces it on the line.
                                                    trDebit += amountStructure.Amount;
                                                }
                                            }
                                        }
                                        break;
                                    case 22:
                                        if (line == null) {
                                            line = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                                            list.Add(line);
                                        }

                                        if (row[curpos] != null) {
                                            if (!string.IsNullOrWhiteSpace(row[curpos].ToString())) {
                                                // A credit replaces a debit already on the line only
                                                // when it is non-zero. Debit 100 with credit 0 keeps
                                                // DebitAmount 100. Debit 0 with credit 50 ends as
                                                // CreditAmount 50, with 0 added to trDebit and 50 to
                                                // trCredit.
                                                if (Decimal.TryParse(row[curpos].ToString(), out retValue) && (retValue != 0 || line.Item == null)) {
                                                    amountStructure = new AmountStructure();
                                                    amountStructure.Amount = retValue;
                                                    amountStructure.CurrencyAmount = retValue;
                                                    amountStructure.CurrencyCode = "EUR";
                                                    line.Item = amountStructure;
                                                    line.ItemElementName = ItemChoiceType5.CreditAmount;
                                                    trCredit += amountStructure.Amount;
                                                }
                                            }
                                        }
                                        break;
                                    case 23: //TaxType
                                        // A DBNull tax cell adds no tax entry here; field 24 or
                                        // the fallback after the field loop then supplies the
                                        // default one.
                                        if (row[curpos] != DBNull.Value) {
                                            taxes = new List<TaxInformationStructure>();
                                            tax = new TaxInformationStructure();
                                            taxes.Add(tax);
                                            // The defaults 000 and 000000 stand until the code is
                                            // checked against the database.
                                            tax.TaxType = "000";
                                            tax.TaxCode = "000000";
                                            String sValue1 = row[curpos].ToString();
                                            String taxType;
                                            // A code known to the database is kept. If it is
                                            // longer than two characters, its first three
                                            // characters become the tax type when they parse as a
                                            // number, so 123456 gives type 123.
                                            if (mf.getDbHandler().isTaxCodeExists(sValue1)) {
                                                tax.TaxCode = sValue1;
                                                if (!string.IsNullOrEmpty(tax.TaxCode) && !tax.TaxCode.Equals("0")) {
                                                    if (tax.TaxCode.Length > 2) {
                                                        String strTaxType = tax.TaxCode.Substring(0, 3);

                                                        if (Decimal.TryParse(strTaxType, out retValue)) {
                                                            tax.TaxType = strTaxType;
                                                        }
                                                    } else {
                                                        // A known code of one or two characters, other than
                                                        // 0, is replaced by 000000 and reported.
                                                        tax.TaxCode = "000000";
                                                        String strTaxCode = row[curpos].ToString();
                                                        if (string.IsNullOrWhiteSpace(strTaxCode)) strTaxCode = "______";
                                                        // Reported entries read code -> TransactionID ->
                                                        // RecordID, with ______ standing for a blank code.
                                                        // Each entry is listed only once.
                                                        strTaxCode += " -> " + gridRow.Cells["TransactionID"].Value.ToString() + " -> " + line.RecordID;
                                                        if (!this.listWrongTaxesTransactions.Contains(strTaxCode)) this.listWrongTaxesTransactions.Add(strTaxCode);
                                                    }
                                                }
                                            } else {
                                                // A code unknown to the database is always reported.
                                                // With bResetWrongTaxes set, the entry keeps
                                                // 000/000000. Otherwise the code is kept, and its
                                                // type is derived as for known codes, or is the
                                                // whole code when it has at most two characters.
                                                String strTaxCode = row[curpos].ToString();
                                                if (string.IsNullOrWhiteSpace(strTaxCode)) strTaxCode = "______";
                                                strTaxCode += " -> " + gridRow.Cells["TransactionID"].Value.ToString() + " -> " + line.RecordID;
                                                if (!this.listWrongTaxesTransactions.Contains(strTaxCode)) this.listWrongTaxesTransactions.Add(strTaxCode);

                                                if (!bResetWrongTaxes) {
                                                    tax.TaxCode = sValue1;
                                                    if (tax.TaxCode.Length > 2) {
                                                        String strTaxType = tax.TaxCode.Substring(0, 3);
                                                        int iVal;
                                                        if (Int32.TryParse(strTaxType, out iVal)) {
                                                            tax.TaxType = strTaxType;
                                                        }
                                                    } else tax.TaxType = tax.TaxCode;
                                                }
                                            }

                                            // dictTaxes gathers the distinct codes seen for each
                                            // tax type; the SortedSet drops repeats, and nothing
                                            // here clears it between loads.
                                            taxType = tax.TaxType;
                                            if (dictTaxes.ContainsKey(taxType)) {
                                                dictTaxes[taxType].Add(tax.TaxCode);
                                            } else {
                                                SortedSet<String> set = new SortedSet<String> { tax.TaxCode };
                                                dictTaxes.Add(taxType, set);
                                            }

                                            // The line gets a single-entry tax array.
                                            line.TaxInformation = taxes.ToArray();
                                        }
                                        break;
                                    case 24: //TaxAmount
                                        // When field 23 is unmapped or DBNull, field 24 builds its
                                        // own default tax entry, so the amount always has an entry
                                        // to go on.
                                        amountStructure = new AmountStructure();
                                        if (taxes == null) {
                                            taxes = new List<TaxInformationStructure>();
                                            tax = new TaxInformationStructure();
                                            tax.TaxType = "000";
                                            tax.TaxCode = "000000";
                                            taxes.Add(tax);
                                        }
                                        // Only a parsable amount is attached to the tax entry.
                                        // Otherwise the entry keeps no TaxAmount, and the zero
                                        // structure built here is left unused.
                                        if (Decimal.TryParse(row[curpos].ToString(), out retValue)) {
                                            tax.TaxAmount = amountStructure;
                                            amountStructure.Amount = retValue;
                                        } else {
                                            amountStructure.Amount = 0.00m;
                                        }
                                        amountStructure.CurrencyAmount = amountStructure.Amount;
                                        amountStructure.CurrencyCode = "EUR";
                                        // The array is rebuilt here so that the line also carries
                                        // a default entry created above.
                                        line.TaxInformation = taxes.ToArray();
                                        break;
                                    case 25:
                                        // idel is kept in the grid, where the counterparty step
                                        // below reads it, and is also copied onto the line.
                                        gridRow.Cells["idel"].Value = row[curpos].ToString();
                                        line.idel = gridRow.Cells["idel"].Value.ToString();
                                        break;
                                }
                            } catch (Exception ex) {
                                // The message shows the offending value, the mapping column's
                                // header, the exception text and linenum. Processing then goes on
                                // with the next field.
                                string val = row[curpos] == DBNull.Value ? "DBNull" : row[curpos].ToString();
                                string header = dgvTransactions.Columns[j].HeaderText;
                                string sMessage = ex.Message == null ? "" : ex.Message;
                                string sInnerException = ex.InnerException == null ? "" : ex.InnerException.ToString();
                                string sValErr = String.Format("Възникна грешка при обработката на Трансакциите от екселския файл:\n'{0}'\n ред: {4}\nколона: \"{1}\"\n\n{2}\n{3}",
                                    val, header, sMessage, sInnerException, linenum);
                                MessageBox.Show(sValErr, "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // Counterparty defaults: when both IDs are missing, both are 0, or both
                        // are blank, the firm's own registration number from mf is used for both.
                        if (gridRow.Cells["CustomerID"].Value == null & gridRow.Cells["SupplierID"].Value == null) {
                            gridRow.Cells["CustomerID"].Value = mf.FirmRegNumber;
                            gridRow.Cells["SupplierID"].Value = mf.FirmRegNumber;
                        } else {
                            if (Convert.ToString(gridRow.Cells["CustomerID"].Value).Equals("0") & Convert.ToString(gridRow.Cells["SupplierID"].Value).Equals("0")) {
                                gridRow.Cells["CustomerID"].Value = mf.FirmRegNumber;
                                gridRow.Cells["SupplierID"].Value = mf.FirmRegNumber;
                            } else if (string.IsNullOrWhiteSpace(Convert.ToString(gridRow.Cells["CustomerID"].Value)) && string.IsNullOrWhiteSpace(Convert.ToString(gridRow.Cells["SupplierID"].Value))) {
                                gridRow.Cells["CustomerID"].Value = mf.FirmRegNumber;
                                gridRow.Cells["SupplierID"].Value = mf.FirmRegNumber;
                            } else {
                                // Otherwise each side is handled on its own, and a blank ID
                                // becomes 0.
                                if (gridRow.Cells["CustomerID"].Value == null || string.IsNullOrWhiteSpace(gridRow.Cells["CustomerID"].Value.ToString())) {
                                    gridRow.Cells["CustomerID"].Value = "0";
                                } else {
                                    // An ID whose first nine characters are 999999999 is replaced
                                    // by getRegNumFromIDEl, but only when an idel value was read
                                    // for this row.
                                    if (gridRow.Cells["CustomerID"].Value.ToString().Length >= 9 && gridRow.Cells["CustomerID"].Value.ToString().Substring(0, 9).Equals("999999999"))
                                        if (gridRow.Cells["idel"].Value != null && !string.IsNullOrWhiteSpace(gridRow.Cells["idel"].Value.ToString())) {
                                            gridRow.Cells["CustomerID"].Value = getRegNumFromIDEl(gridRow.Cells["idel"].Value.ToString());
                                        }
                                }

                                if (gridRow.Cells["SupplierID"].Value == null || string.IsNullOrWhiteSpace(gridRow.Cells["SupplierID"].Value.ToString())) {
                                    gridRow.Cells["SupplierID"].Value = "0";
                                } else {
                                    // The same rule is applied to SupplierID, using the same idel
                                    // cell.
                                    if (gridRow.Cells["SupplierID"].Value.ToString().Length >= 9 && gridRow.Cells["SupplierID"].Value.ToString().Substring(0, 9).Equals("999999999"))
                                        if (gridRow.Cells["idel"].Value != null && !string.IsNullOrWhiteSpace(gridRow.Cells["idel"].Value.ToString())) {
                                            gridRow.Cells["SupplierID"].Value = getRegNumFromIDEl(gridRow.Cells["idel"].Value.ToString());
                                        }
                                }
                            }
                        }

                        // The header IDs, after the defaults above, overwrite any line-level IDs
                        // read from fields 18 and 19.
                        if (line != null & list.Count > 0) {
                            line.CustomerID = gridRow.Cells["CustomerID"].Value.ToString();
                            line.SupplierID = gridRow.Cells["SupplierID"].Value.ToString();

                            // A line without tax data gets a 000/000000 entry with a zero EUR
                            // amount, so every stored line carries tax information.
                            if (line.TaxInformation == null) {
                                taxes = new List<TaxInformationStructure>();
                                tax = new TaxInformationStructure();
                                tax.TaxType = "000";
                                tax.TaxCode = "000000";
                                taxes.Add(tax);
                                amountStructure = new AmountStructure();
                                tax.TaxAmount = amountStructure;
                                amountStructure.Amount = 0;
                                amountStructure.CurrencyAmount = amountStructure.Amount;
                                amountStructure.CurrencyCode = "EUR";
                                line.TaxInformation = taxes.ToArray();
                            }

                            // The Tag carries the line array to populateGridJournals; the Value
                            // shows the count, which is 1 here.
                            gridRow.Cells["TransactionLines"].Tag = list.ToArray();
                            gridRow.Cells["TransactionLines"].Value = list.Count;
                        }
                    }

                    // DoEvents runs once, after all rows are read, letting the form process
                    // pending messages before the using block ends.
                    Application.DoEvents();
                }
            }
        }

        #endregion Трансакции

        /// <summary>
        /// Reads every sheet of the workbook at filePath into allSheets and reports the time taken.
        /// It then points each of the seven sheet pickers at its expected sheet name with data from
        /// row 2, or leaves a picker with no selection when that sheet is missing.
        /// </summary>
        private void manageExcelFile(string filePath) {
            long elapsedMsCreateReader;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // FileShare.ReadWrite lets the file be read while another program still has it open
            // for writing; this stream itself only reads.
            using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                // ExcelReaderFactory.CreateReader chooses the reader from the stream's content, so
                // both binary and OpenXml workbooks open here.
                using (IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(stream)) {
                    // The time up to this point is the reader-creation cost, which the status text
                    // shows separately from the total.
                    elapsedMsCreateReader = stopWatch.ElapsedMilliseconds;

                    // AsDataSet gives one DataTable per sheet; loadToGridTransactions later finds
                    // its sheet in this set by name.
                    this.allSheets = excelReader.AsDataSet();
                }
            }
            stopWatch.Stop();
            // The status shows the total elapsed time, including the full read, followed by the
            // reader-creation time in milliseconds.
            showStatus(String.Format("Време: {0}  (отваряне файл: {1} ms)", stopWatch.Elapsed, elapsedMsCreateReader));

            #region Контрагенти

            // Each picker gets the sheet names from its own getTableNames call; a null result
            // leaves that picker as it was.
            IList<String> sourceListContragents = getTableNames(this.allSheets.Tables);
            if (sourceListContragents != null) {
                cmbSheetsContragents.DataSource = sourceListContragents;
                if (cmbSheetsContragents.Items.Contains("Contragents")) {
                    cmbSheetsContragents.Text = "Contragents";
                    txtStartRowContragents.Text = "2"; // по подразбиране 2-ият ред
                } else { cmbSheetsContragents.SelectedIndex = -1; } // ако няма такъв лист - нищо не се зарежда
            }

            #endregion Контрагенти

            #region Плащания

            IList<String> sourceListPayments = getTableNames(this.allSheets.Tables);
            if (sourceListPayments != null) {
                cmbSheetsPayments.DataSource = sourceListPayments;
                if (cmbSheetsPayments.Items.Contains("Payments")) {
                    cmbSheetsPayments.Text = "Payments";
                    txtStartRowPayments.Text = "2"; // по подразбиране 2-ият ред
                } else { cmbSheetsPayments.SelectedIndex = -1; } // ако няма такъв лист - нищо не се зарежда
            }

            #endregion Плащания

            #region Закупени

            IList<String> sourceListPurchases = getTableNames(this.allSheets.Tables);
            if (sourceListPurchases != null) {
                cmbSheetsPurchases.DataSource = sourceListPurchases;
                if (cmbSheetsPurchases.Items.Contains("PurchaseInvoices")) {
                    cmbSheetsPurchases.Text = "PurchaseInvoices";
                    txtStartRowPurchases.Text = "2"; // по подразбиране 2-ият ред
                } else { cmbSheetsPurchases.SelectedIndex = -1; } // ако няма такъв лист - нищо не се зарежда
            }

            #endregion Закупени

            #region Продажби

            IList<String> sourceListSales = getTableNames(this.allSheets.Tables);
            if (sourceListSales != null) {
                cmbSheetsSales.DataSource = sourceListSales;
                if (cmbSheetsSales.Items.Contains("SaleInvoices")) {
                    cmbSheetsSales.Text = "SaleInvoices";
                    txtStartRowSales.Text = "2"; // по подразбиране 2-ият ред
                } else { cmbSheetsSales.SelectedIndex = -1; } // ако няма такъв лист - нищо не се зарежда
            }

            #endregion Продажби

            #region ПлановиСметки

            IList<String> sourceListGLAccounts = getTableNames(this.allSheets.Tables);
            if (sourceListGLAccounts != null) {
                cmbSheetsGLAccounts.DataSource = sourceListGLAccounts;
                if (cmbSheetsGLAccounts.Items.Contains("GeneralLedgerAccounts")) {
                    cmbSheetsGLAccounts.Text = "GeneralLedgerAccounts";
                    txtStartRowGLAccounts.Text = "2"; // по подразбиране 2-ият ред
                } else { cmbSheetsGLAccounts.SelectedIndex = -1; } // ако няма такъв лист - нищо не се зарежда
            }

            #endregion ПлановиСметки

            #region Трансакции

            IList<String> sourceListTransactions = getTableNames(this.allSheets.Tables);
            if (sourceListTransactions != null) {
                // With the GeneralLedgerEntries sheet missing, SelectedIndex stays at -1, and
                // loadToGridTransactions then returns at its first check.
                cmbSheetsTransactions.DataSource = sourceListTransactions;
                if (cmbSheetsTransactions.Items.Contains("GeneralLedgerEntries")) {
                    cmbSheetsTransactions.Text = "GeneralLedgerEntries";
                    txtStartRowTransactions.Text = "2"; // по подразбиране 2-ият ред
                } else { cmbSheetsTransactions.SelectedIndex = -1; } // ако няма такъв лист - нищо не се зарежда
            }

            #endregion Трансакции

            #region АртикулиУслуги

            IList<String> sourceListProducts = getTableNames(this.allSheets.Tables);
            if (sourceListProducts != null) {
                cmbSheetsProducts.DataSource = sourceListProducts;
                if (cmbSheetsProducts.Items.Contains("Products")) {
                    cmbSheetsProducts.Text = "Products";
                    txtStartRowProducts.Text = "2"; // по подразбиране 2-ият ред
                } else { cmbSheetsProducts.SelectedIndex = -1; } // ако няма такъв лист - нищо не се зарежда
            }

            #endregion АртикулиУслуги
        }

        /// <summary>
        /// Builds one journal transaction per non-empty row of dgvTransactionsData and passes them
        /// to mf.populateGridJournals with the debit and credit totals. It relies on
        /// loadToGridTransactions having stored the totals and the line arrays it reads.
        /// </summary>
        private void populateGridJournals() {
            List<GeneralLedgerEntriesJournalTransaction> source = new List<GeneralLedgerEntriesJournalTransaction>();
            for (int i = 0; i < this.dgvTransactionsData.Rows.Count; i++) {
                // Rows that Util.isGridRowEmpty reports as empty are skipped.
                if (Util.isGridRowEmpty(this.dgvTransactionsData, i)) continue;
                GeneralLedgerEntriesJournalTransaction trans = new GeneralLedgerEntriesJournalTransaction();

                // A null cell leaves the matching property unset.
                if (this.dgvTransactionsData.Rows[i].Cells["TransactionID"].Value != null)
                    trans.TransactionID = this.dgvTransactionsData.Rows[i].Cells["TransactionID"].Value.ToString();
                if (this.dgvTransactionsData.Rows[i].Cells["Period"].Value != null)
                    trans.Period = this.dgvTransactionsData.Rows[i].Cells["Period"].Value.ToString();
                if (this.dgvTransactionsData.Rows[i].Cells["PeriodYear"].Value != null)
                    trans.PeriodYear = this.dgvTransactionsData.Rows[i].Cells["PeriodYear"].Value.ToString();
                // Dates were stored as yyyy-MM-dd text and are parsed back here; text that does
                // not parse leaves the date unset.
                if (this.dgvTransactionsData.Rows[i].Cells["TransactionDate"].Value != null) {
                    DateTime dtResult;
                    if (DateTime.TryParse(this.dgvTransactionsData.Rows[i].Cells["TransactionDate"].Value.ToString(), out dtResult))
                        trans.TransactionDate = dtResult;
                }
                if (this.dgvTransactionsData.Rows[i].Cells["SourceID"].Value != null)
                    trans.SourceID = this.dgvTransactionsData.Rows[i].Cells["SourceID"].Value.ToString();
                if (this.dgvTransactionsData.Rows[i].Cells["TransactionType"].Value != null)
                    trans.TransactionType = this.dgvTransactionsData.Rows[i].Cells["TransactionType"].Value.ToString();
                if (this.dgvTransactionsData.Rows[i].Cells["Description"].Value != null)
                    trans.Description = this.dgvTransactionsData.Rows[i].Cells["Description"].Value.ToString();
                if (this.dgvTransactionsData.Rows[i].Cells["BatchID"].Value != null)
                    trans.BatchID = this.dgvTransactionsData.Rows[i].Cells["BatchID"].Value.ToString();
                if (this.dgvTransactionsData.Rows[i].Cells["SystemEntryDate"].Value != null) {
                    DateTime dtResult;
                    if (DateTime.TryParse(this.dgvTransactionsData.Rows[i].Cells["SystemEntryDate"].Value.ToString(), out dtResult))
                        trans.SystemEntryDate = dtResult;
                }
                if (this.dgvTransactionsData.Rows[i].Cells["GLPostingDate"].Value != null) {
                    DateTime dtResult;
                    if (DateTime.TryParse(this.dgvTransactionsData.Rows[i].Cells["GLPostingDate"].Value.ToString(), out dtResult))
                        trans.GLPostingDate = dtResult;
                }
                if (this.dgvTransactionsData.Rows[i].Cells["CustomerID"].Value != null)
                    trans.CustomerID = this.dgvTransactionsData.Rows[i].Cells["CustomerID"].Value.ToString();
                if (this.dgvTransactionsData.Rows[i].Cells["SupplierID"].Value != null)
                    trans.SupplierID = this.dgvTransactionsData.Rows[i].Cells["SupplierID"].Value.ToString();
                if (this.dgvTransactionsData.Rows[i].Cells["SystemID"].Value != null)
                    trans.SystemID = this.dgvTransactionsData.Rows[i].Cells["SystemID"].Value.ToString();

                // The cast expects the GeneralLedgerEntriesJournalTransactionTransactionLine array
                // that loadToGridTransactions stores in this Tag.
                if (this.dgvTransactionsData.Rows[i].Cells["TransactionLines"].Tag != null)
                    trans.TransactionLine = (GeneralLedgerEntriesJournalTransactionTransactionLine[])this.dgvTransactionsData.Rows[i].Cells["TransactionLines"].Tag;
                // Rows without a TransactionID are dropped, even when other cells are filled.
                if (!String.IsNullOrWhiteSpace(trans.TransactionID)) source.Add(trans);
            }

            // trDebit and trCredit are passed as the fields hold them; they are not recomputed
            // here from the transactions in source.
            this.mf.populateGridJournals(source, trDebit, trCredit);
        }
    }
}
