/*
 * Decides whether a spreadsheet row continues the invoice held in the last filled row of the
 * purchases or sales grid, and if so adds the row's line data to that invoice. Each check method
 * compares the row's header fields with that grid row and returns false at the first mismatch.
 * Only when every header field matches does it build an InvoiceStructureInvoiceLine from the line
 * columns and write the grown array back into the grid row's Lines cell Tag, with the line count
 * as the cell's Value. Column positions move to a shorter layout when the main form's HideOptional
 * is set. Tax codes met along the way are gathered in dictTaxes, and unusable ones in the
 * wrong-tax lists, which are fields the rest of the form shares.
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
        /// Returns true when lineArray belongs to the same purchase invoice as the grid row at
        /// index Rows.Count - 2, adding a line to it when line columns are present. Returns false
        /// at the first header field that differs, before anything in the grid, dictTaxes or the
        /// wrong-tax list is changed.
        /// </summary>
        private bool checkPrevLinePurchases(DataRow lineArray) {
            // The row compared is the one at Rows.Count - 2. With fewer than two rows, or when
            // Util.isGridRowEmpty reports that row empty, there is nothing to continue and the
            // result is false.
            if ((dgvPurchasesData.Rows.Count - 2) >= 0) { if (Util.isGridRowEmpty(dgvPurchasesData, dgvPurchasesData.Rows.Count - 2)) return false; } else return false;

            // gridVal holds the grid side, dbVal the spreadsheet side and xmlVal a field of the
            // schema object kept in a cell Tag. Further down, gridVal is reused to hold the
            // billing country column.
            object gridVal, dbVal, xmlVal;
            DateTime aux_dt;
            int iFirstLineElem;

            //PurchasesInvoiceNo
            DataGridViewRow dgvrLast = dgvPurchasesData.Rows[dgvPurchasesData.Rows.Count - 2];
            // The invoice number is column 0 in both layouts. Both sides null, or equal text, lets
            // the checks go on; anything else ends them.
            gridVal = dgvrLast.Cells["PurchasesInvoiceNo"].Value;
            dbVal = null;
            if (lineArray.Table.Columns.Count > 0) dbVal = lineArray[0];
            if (gridVal != null) { if (dbVal == null) return false; if (!gridVal.ToString().Equals(dbVal.ToString())) return false; } else if (dbVal != null) return false;

            //SupplierInfo
            gridVal = dgvrLast.Cells["PurchasesSupplierInfo"].Tag;
            dbVal = null;
            // The supplier ID is column 1; the grid keeps the whole supplier object in the cell
            // Tag, not in its Value.
            if (lineArray.Table.Columns.Count > 1) dbVal = lineArray[1];

            // A row supplier ID that starts with nine 9s is replaced before comparing, when the
            // grid row's idel cell is not blank: idel is left-padded with 9s to 13 characters, so
            // idel "4521" gives "9999999994521".
            if ((dbVal != null) && (!string.IsNullOrWhiteSpace(dbVal.ToString()))) //FIXED PARA PARTNOS COM CONTRIBUINTES FALSOS (INICIADOS POR 999999)
                if (dbVal.ToString().Length >= 9 && dbVal.ToString().Substring(0, 9).Equals("999999999"))
                    if (dgvrLast.Cells["idel"].Value != null && !string.IsNullOrWhiteSpace(dgvrLast.Cells["idel"].Value.ToString()))
                        dbVal = new string('9', 13 - (dgvrLast.Cells["idel"].Value.ToString().Length)) + dgvrLast.Cells["idel"].Value.ToString();

            if (gridVal != null) {
                // The Tag is cast to InvoiceStructureSupplierInfo. Its SupplierID must equal
                // column 1, after the substitution above, and its Name must equal column 2.
                xmlVal = ((InvoiceStructureSupplierInfo)gridVal).SupplierID; //Supplier ID
                // A null on only one side is a mismatch.
                if ((xmlVal == null & dbVal != null) || (xmlVal != null & dbVal == null)) return false;
                if (!xmlVal.ToString().Equals(dbVal.ToString())) return false;

                xmlVal = ((InvoiceStructureSupplierInfo)gridVal).Name; //Supplier Name
                if (lineArray.Table.Columns.Count > 2) dbVal = lineArray[2]; else dbVal = null; if ((xmlVal == null & dbVal != null) || (xmlVal != null & dbVal == null)) return false;
                if (!xmlVal.ToString().Equals(dbVal.ToString())) return false;

                // Billing city comes from column 3 and country from column 4. gridVal is
                // overwritten here with the country value, so the supplier Tag is not read again
                // after this point.
                xmlVal = ((InvoiceStructureSupplierInfo)gridVal).BillingAddress; //Billging Address
                if (lineArray.Table.Columns.Count > 3) dbVal = lineArray[3]; else dbVal = null; // Billing City
                if (lineArray.Table.Columns.Count > 4) gridVal = lineArray[4]; else gridVal = null; // Billing Country
                // When the Tag has no billing address, any city or country in the row is a
                // mismatch.
                if (xmlVal == null & (dbVal != null || gridVal != null)) return false;
                if (xmlVal != null)
                {
                    // City and country are compared by exact, case-sensitive string equality, and
                    // a null on exactly one side fails.
                    if (((AddressStructure)xmlVal).City == null & dbVal != null) return false; //Billing City1
                    if (((AddressStructure)xmlVal).City != null)
                    {
                        if (dbVal == null) return false;
                        if (!((AddressStructure)xmlVal).City.Equals(dbVal.ToString())) return false;
                    }

                    if (((AddressStructure)xmlVal).Country == null & gridVal != null) return false; //Billing Country
                    if (((AddressStructure)xmlVal).Country != null)
                    {
                        if (gridVal == null) return false;
                        if (!((AddressStructure)xmlVal).Country.Equals(gridVal.ToString())) return false;
                    }
                }
            } else if (lineArray[1] != null || lineArray[2] != null || lineArray[3] != null || lineArray[4] != null) return false;

            //PurchasesInvoiceDate
            iFirstLineElem = 9; if (((MainForm)mf).HideOptional) iFirstLineElem = 6;
            // The invoice date is column 9, or 6 when HideOptional is set. Every later field
            // likewise has one position for the full layout and another for the reduced one.
            gridVal = dgvrLast.Cells["PurchasesInvoiceDate"].Value;
            dbVal = null;
            if (lineArray.Table.Columns.Count > iFirstLineElem) dbVal = lineArray[iFirstLineElem];
            if (gridVal != null) {
                if (dbVal == null) return false;
                string sAux = dbVal.ToString();//XLS was storing WRONG date format (length 8), instead of 2021-02-02 it was storing 20210202 
                if (sAux.Length == 8) dbVal = sAux.Substring(0, 4) + "-" + sAux.Substring(4, 2) + "-" + sAux.Substring(6, 2);//FIXED

                // The parsed date is reformatted as yyyy-MM-dd and compared as text with the grid
                // value, so the grid must hold dates in that form; "20230715" becomes "2023-07-15"
                // and matches a grid value of "2023-07-15".
                if (!DateTime.TryParse(dbVal.ToString(), out aux_dt)) return false;
                if (!gridVal.ToString().Equals(aux_dt.ToString("yyyy-MM-dd"))) return false;
            } else if (dbVal != null) return false;

            //PurchasesInvoiceType
            iFirstLineElem = 10; if (((MainForm)mf).HideOptional) iFirstLineElem = 7;
            // The invoice type is column 10, or 7 with HideOptional, checked by the same
            // null-or-equal-text rule as the invoice number.
            gridVal = dgvrLast.Cells["PurchasesInvoiceType"].Value;
            dbVal = null;
            if (lineArray.Table.Columns.Count > iFirstLineElem) dbVal = lineArray[iFirstLineElem];
            if (gridVal != null) { if (dbVal == null) return false; if (!gridVal.ToString().Equals(dbVal.ToString())) return false; } else if (dbVal != null) return false;

            //PurchasesTransactionID
            iFirstLineElem = 21; if (((MainForm)mf).HideOptional) iFirstLineElem = 9;
            // The transaction ID is column 21, or 9 with HideOptional, checked the same way.
            gridVal = dgvrLast.Cells["PurchasesTransactionID"].Value;
            dbVal = null;
            if (lineArray.Table.Columns.Count > iFirstLineElem) dbVal = lineArray[iFirstLineElem];
            if (gridVal != null) { if (dbVal == null) return false; if (!gridVal.ToString().Equals(dbVal.ToString())) return false; } else if (dbVal != null) return false;


            //INTERNAL VERIFICATIONS DONE: //PurchasesLines
            InvoiceStructureInvoiceLine[] gridInvoiceLineArray = (InvoiceStructureInvoiceLine[])dgvrLast.Cells["PurchasesLines"].Tag;

            // A grid row whose lines Tag is null is treated as not continuable.
            if(gridInvoiceLineArray == null) return false;
            else // ADD LINES
            {
                // Existing lines are copied into a new list so that a fresh, longer array can be
                // written back into the Tag; the old array itself is not changed.
                List<InvoiceStructureInvoiceLine> invoiceLineArray = new List<InvoiceStructureInvoiceLine>();
                foreach (InvoiceStructureInvoiceLine line in gridInvoiceLineArray) invoiceLineArray.Add(line);

                // Most line fields set this flag merely because their column exists, so any row
                // wide enough to reach the AccountID column adds a line.
                bool bShouldAddLine = false;
                InvoiceStructureInvoiceLine invoiceLine = new InvoiceStructureInvoiceLine();

                //AccountID
                iFirstLineElem = 23; if (((MainForm)mf).HideOptional) iFirstLineElem = 10;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // With chkPurchasesAccNapIsClient checked, the account cell text goes through
                    // getAccNAP; otherwise it is used as it stands.
                    if (chkPurchasesAccNapIsClient.Checked) invoiceLine.AccountID = getAccNAP(lineArray[iFirstLineElem].ToString()); else invoiceLine.AccountID = lineArray[iFirstLineElem].ToString();
                    bShouldAddLine = true;
                }
                //ProductCode
                iFirstLineElem = 24; if (((MainForm)mf).HideOptional) iFirstLineElem = 11;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    invoiceLine.ProductCode = lineArray[iFirstLineElem].ToString();
                    bShouldAddLine = true;
                }

                // auxNumericVal is the shared parse target for quantity, unit price and both
                // amounts.
                decimal auxNumericVal;
                //Quantity
                iFirstLineElem = 25; if (((MainForm)mf).HideOptional) iFirstLineElem = 12;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // Quantity is kept unrounded. It is set, and counts toward adding the line,
                    // only when the text parses as a decimal in the current culture.
                    if (decimal.TryParse(lineArray[iFirstLineElem].ToString(), out auxNumericVal)) { invoiceLine.Quantity = auxNumericVal; bShouldAddLine = true; }
                }
                //UnitPrice
                iFirstLineElem = 26; if (((MainForm)mf).HideOptional) iFirstLineElem = 13;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // Unit price is rounded to two decimals by formatting and parsing back, so
                    // 3.14159 becomes 3.14. Unparsable text leaves it unset.
                    if (decimal.TryParse(lineArray[iFirstLineElem].ToString(), out auxNumericVal)) { invoiceLine.UnitPrice = decimal.Parse(auxNumericVal.ToString("0.00")); bShouldAddLine = true; }
                }
                //TaxPointDate
                iFirstLineElem = 27; if (((MainForm)mf).HideOptional) iFirstLineElem = 14;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    string sAux = lineArray[iFirstLineElem].ToString();
                    // A value that DateTime.TryParse accepts is used directly. Otherwise an
                    // eight-character value is split as year, month and day.
                    if (DateTime.TryParse(sAux, out aux_dt)) { invoiceLine.TaxPointDate = aux_dt; bShouldAddLine = true; } else //XLS was storing WRONG date format (length 8), instead of 2021-02-02 it was storing 20210202 
                    {
                        if (sAux.Length == 8) //FIXED
                        {
                            int year = 0, month = 0, day = 0;

                            int.TryParse(sAux.Substring(0, 4), out year);
                            int.TryParse(sAux.Substring(4, 2), out month);
                            int.TryParse(sAux.Substring(6, 2), out day);

                            // The split date is used only when year, month and day are all
                            // positive. This path sets TaxPointDate but does not set
                            // bShouldAddLine itself.
                            if (year > 0 && month > 0 && day > 0) invoiceLine.TaxPointDate = new DateTime(year, month, day); // !!! Don't use other controls to verify successful conversion, app will crash
                        }
                    }
                }
                //Description
                iFirstLineElem = 28; if (((MainForm)mf).HideOptional) iFirstLineElem = 15;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // The description text is taken as it stands, and its column's presence alone
                    // flags the line.
                    invoiceLine.Description = lineArray[iFirstLineElem].ToString(); bShouldAddLine = true;
                }
                //InvoiceLineAmount 
                iFirstLineElem = 29; if (((MainForm)mf).HideOptional) iFirstLineElem = 16;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // The line amount defaults to 0.00 when the cell doesn't parse and is
                    // otherwise rounded to two decimals. It is always tagged EUR, with
                    // CurrencyAmount equal to Amount.
                    invoiceLine.InvoiceLineAmount = new AmountStructure { Amount = 0.00m };
                    if (decimal.TryParse(lineArray[iFirstLineElem].ToString(), out auxNumericVal)) { invoiceLine.InvoiceLineAmount.Amount = decimal.Parse(auxNumericVal.ToString("0.00")); }
                    invoiceLine.InvoiceLineAmount.CurrencyCode = "EUR";
                    invoiceLine.InvoiceLineAmount.CurrencyAmount = invoiceLine.InvoiceLineAmount.Amount;
                    bShouldAddLine = true;
                }
                //DebitCreditIndicator
                iFirstLineElem = 30; if (((MainForm)mf).HideOptional) iFirstLineElem = 17;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // The indicator is upper-cased, so "d" is accepted as D. Any value other than
                    // D or C leaves DebitCreditIndicator unset.
                    string auxStr = (lineArray[iFirstLineElem]).ToString().ToUpper();
                    if (auxStr.Equals("D") || auxStr.Equals("C")) { invoiceLine.DebitCreditIndicator = Util.parseEnum<InvoiceStructureInvoiceLineDebitCreditIndicator>(auxStr); bShouldAddLine = true; }
                }

                //TAXINFORMATION
                List<TaxInformationStructure> aux_listTaxInformationStructure = null;
                // These stay null unless the tax code column exists. The TaxAmount step below
                // writes into the same entry when they are set.
                TaxInformationStructure aux_taxInformationStructure = null;

                //TaxType and TaxCode
                iFirstLineElem = 31; if (((MainForm)mf).HideOptional) iFirstLineElem = 18;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    aux_listTaxInformationStructure = new List<TaxInformationStructure>();
                    aux_taxInformationStructure = new TaxInformationStructure();
                    aux_listTaxInformationStructure.Add(aux_taxInformationStructure);

                    // These defaults stay whenever the code in the row can't be used.
                    aux_taxInformationStructure.TaxType = "000";
                    aux_taxInformationStructure.TaxCode = "000000";

                    string taxAuxStr;
                    string typeAuxStr;
                    int typeaux;

                    taxAuxStr = lineArray[iFirstLineElem].ToString();

                    // A code the database handler knows is kept, and its first three characters
                    // become TaxType when they parse as an integer. For example, code "123ABC"
                    // gives type "123", while "ABC123" keeps type "000".
                    if (mf.getDbHandler().isTaxCodeExists(taxAuxStr))
                    {
                        aux_taxInformationStructure.TaxCode = taxAuxStr;
                        if (aux_taxInformationStructure.TaxCode.Length > 2)
                        {
                            typeAuxStr = aux_taxInformationStructure.TaxCode.Substring(0, 3);
                            if (int.TryParse(typeAuxStr, out typeaux))
                            {
                                aux_taxInformationStructure.TaxType = typeAuxStr;
                            }
                        }
                        else
                        {
                            // A known code of two characters or fewer is reset to "000000" and
                            // recorded as wrong.
                            aux_taxInformationStructure.TaxCode = "000000";

                            taxAuxStr = (lineArray[iFirstLineElem]).ToString(); if (string.IsNullOrWhiteSpace(taxAuxStr)) taxAuxStr = "______";
                            // Wrong-tax entries read "code -> invoice number", with a blank code
                            // shown as "______". The Contains check keeps each entry only once.
                            taxAuxStr = taxAuxStr + " -> " + dgvrLast.Cells["PurchasesInvoiceNo"].Value.ToString();
                            if (!listWrongTaxesPurchases.Contains(taxAuxStr)) listWrongTaxesPurchases.Add(taxAuxStr);
                        }
                    }
                    else
                    {
                        taxAuxStr = (lineArray[iFirstLineElem]).ToString(); if (string.IsNullOrWhiteSpace(taxAuxStr)) taxAuxStr = "______";
                        taxAuxStr = taxAuxStr + " -> " + dgvrLast.Cells["PurchasesInvoiceNo"].Value.ToString();
                        if (!listWrongTaxesPurchases.Contains(taxAuxStr)) listWrongTaxesPurchases.Add(taxAuxStr);

                        // Unless bResetWrongTaxes is set, an unknown code is still kept. Its type
                        // is derived as for known codes, and a code under three characters serves
                        // as its own type. With the flag set, the defaults "000" and "000000"
                        // stay.
                        if (!bResetWrongTaxes)
                        {
                            aux_taxInformationStructure.TaxCode = lineArray[iFirstLineElem].ToString();
                            if (aux_taxInformationStructure.TaxCode.Length > 2)
                            {
                                typeAuxStr = aux_taxInformationStructure.TaxCode.Substring(0, 3);
                                if (int.TryParse(typeAuxStr, out typeaux))
                                {
                                    aux_taxInformationStructure.TaxType = typeAuxStr;
                                }
                            }
                            else aux_taxInformationStructure.TaxType = aux_taxInformationStructure.TaxCode;
                        }
                    }

                    //for validation check
                    string ttype = aux_taxInformationStructure.TaxType;
                    // dictTaxes maps each tax type to the sorted set of codes seen with it. Both
                    // methods add to it, and the SortedSet drops repeated codes.
                    if (dictTaxes.ContainsKey(ttype))
                    {
                        dictTaxes[ttype].Add(aux_taxInformationStructure.TaxCode);
                    }
                    else
                    {
                        SortedSet<string> auxsortedlist = new SortedSet<string>() { aux_taxInformationStructure.TaxCode };
                        dictTaxes.Add(ttype, auxsortedlist);
                    }

                    invoiceLine.TaxInformation = aux_listTaxInformationStructure.ToArray(); bShouldAddLine = true;
                }
                //TaxAmount
                iFirstLineElem = 32; if (((MainForm)mf).HideOptional) iFirstLineElem = 19;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // When no tax entry exists yet, one is created with the "000" and "000000"
                    // defaults to carry the amount.
                    if (aux_listTaxInformationStructure == null)
                    {
                        aux_listTaxInformationStructure = new List<TaxInformationStructure>();
                        aux_taxInformationStructure = new TaxInformationStructure();

                        aux_taxInformationStructure.TaxType = "000";
                        aux_taxInformationStructure.TaxCode = "000000";

                        aux_listTaxInformationStructure.Add(aux_taxInformationStructure);
                    }
                    aux_taxInformationStructure.TaxAmount = new AmountStructure { Amount = 0.00m };
                    // The purchase tax amount keeps the parsed value without rounding and stays
                    // 0.00 when the cell doesn't parse. It is tagged EUR, with CurrencyAmount
                    // mirroring Amount.
                    if (decimal.TryParse(lineArray[iFirstLineElem].ToString(), out auxNumericVal)) { aux_taxInformationStructure.TaxAmount.Amount = auxNumericVal; }
                    aux_taxInformationStructure.TaxAmount.CurrencyCode = "EUR";
                    aux_taxInformationStructure.TaxAmount.CurrencyAmount = aux_taxInformationStructure.TaxAmount.Amount;
                    // The array is rebuilt from the list so it holds the entry when that entry was
                    // created just above; otherwise it holds the same object as before.
                    invoiceLine.TaxInformation = aux_listTaxInformationStructure.ToArray(); bShouldAddLine = true;
                }

                //finish line and add to key
                if (bShouldAddLine)
                {
                    // The new line goes after all existing lines. The Tag receives a new array and
                    // the Value shows the new count, so two existing lines become three.
                    invoiceLineArray.Add(invoiceLine);

                    dgvrLast.Cells["PurchasesLines"].Tag = invoiceLineArray.ToArray();
                    dgvrLast.Cells["PurchasesLines"].Value = invoiceLineArray.Count();
                }
                // True means the row belonged to this invoice, whether or not a line was added.
                return true;
            }
        }
        /// <summary>
        /// Sales counterpart of checkPrevLinePurchases. It compares against dgvSalesData, customer
        /// info and the Sales cells, and records bad codes in listWrongTaxesSales. It differs in
        /// the unit price default and in the placeholder and rounding used for the tax amount.
        /// </summary>
        private bool checkPrevLineSales(DataRow lineArray)
        {
            // Same rule as for purchases: with fewer than two rows, or an empty row at Rows.Count
            // - 2, the result is false.
            if ((dgvSalesData.Rows.Count - 2) >= 0) { if (Util.isGridRowEmpty(dgvSalesData, dgvSalesData.Rows.Count - 2)) return false; } else return false;

            object gridVal, dbVal, xmlVal;
            DateTime aux_dt;
            int iFirstLineElem;

            //SalesInvoiceNo
            DataGridViewRow dgvrLast = dgvSalesData.Rows[dgvSalesData.Rows.Count - 2];
            gridVal = dgvrLast.Cells["SalesInvoiceNo"].Value;
            dbVal = null;
            if (lineArray.Table.Columns.Count > 0) dbVal = lineArray[0];
            // The invoice number is column 0; only both sides null, or equal text, continues.
            if (gridVal != null) { if (dbVal == null) return false; if (!gridVal.ToString().Equals(dbVal.ToString())) return false; } else if (dbVal != null) return false;

            //SalesCustomerInfo
            gridVal = dgvrLast.Cells["SalesCustomerInfo"].Tag;
            dbVal = null;
            if (lineArray.Table.Columns.Count > 1) dbVal = lineArray[1];

            // Customer IDs get the same nine-9 substitution; idel "77" gives eleven 9s followed by
            // "77".
            if ((dbVal != null) && (!string.IsNullOrWhiteSpace(dbVal.ToString()))) //FIXED PARA PARTNOS COM CONTRIBUINTES FALSOS (INICIADOS POR 999999)
                if (dbVal.ToString().Length >= 9 && dbVal.ToString().Substring(0, 9).Equals("999999999"))
                    if (dgvrLast.Cells["idel"].Value != null && !string.IsNullOrWhiteSpace(dgvrLast.Cells["idel"].Value.ToString()))
                        dbVal = new string('9', 13 - (dgvrLast.Cells["idel"].Value.ToString().Length)) + dgvrLast.Cells["idel"].Value.ToString();

            if (gridVal != null)
            {
                // The Tag is cast to InvoiceStructureCustomerInfo. Customer ID, name, city and
                // country are checked against columns 1 to 4, as for suppliers.
                xmlVal = ((InvoiceStructureCustomerInfo)gridVal).CustomerID; //Customer ID
                if ((xmlVal == null & dbVal != null) || (xmlVal != null & dbVal == null)) return false;
                if (!xmlVal.ToString().Equals(dbVal.ToString())) return false;

                xmlVal = ((InvoiceStructureCustomerInfo)gridVal).Name; //Customer Name
                if (lineArray.Table.Columns.Count > 2) dbVal = lineArray[2]; else dbVal = null; if ((xmlVal == null & dbVal != null) || (xmlVal != null & dbVal == null)) return false;
                if (!xmlVal.ToString().Equals(dbVal.ToString())) return false;

                xmlVal = ((InvoiceStructureCustomerInfo)gridVal).BillingAddress; //Billging Address
                if (lineArray.Table.Columns.Count > 3) dbVal = lineArray[3]; else dbVal = null; // Billing City
                // gridVal is overwritten with the billing country, so the customer Tag is not read
                // again.
                if (lineArray.Table.Columns.Count > 4) gridVal = lineArray[4]; else gridVal = null; // Billing Country
                if (xmlVal == null & (dbVal != null || gridVal != null)) return false;
                if (xmlVal != null)
                {
                    if (((AddressStructure)xmlVal).City == null & dbVal != null) return false; //Billing City1
                    if (((AddressStructure)xmlVal).City != null)
                    {
                        if (dbVal == null) return false;
                        if (!((AddressStructure)xmlVal).City.Equals(dbVal.ToString())) return false;
                    }

                    if (((AddressStructure)xmlVal).Country == null & gridVal != null) return false; //Billing Country
                    if (((AddressStructure)xmlVal).Country != null)
                    {
                        if (gridVal == null) return false;
                        if (!((AddressStructure)xmlVal).Country.Equals(gridVal.ToString())) return false;
                    }
                }
            } else if (lineArray[1] != null || lineArray[2] != null || lineArray[3] != null || lineArray[4] != null) return false;

            //SalesInvoiceDate
            iFirstLineElem = 9; if (((MainForm)mf).HideOptional) iFirstLineElem = 6;
            // The sales invoice date is column 9, or 6 with HideOptional, compared as yyyy-MM-dd
            // text.
            gridVal = dgvrLast.Cells["SalesInvoiceDate"].Value;
            dbVal = null;
            if (lineArray.Table.Columns.Count > iFirstLineElem) dbVal = lineArray[iFirstLineElem];
            if (gridVal != null) {
                if (dbVal == null) return false;
                string sAux = dbVal.ToString();//XLS was storing WRONG date format (length 8), instead of 2021-02-02 it was storing 20210202 
                if (sAux.Length == 8) dbVal = sAux.Substring(0, 4) + "-" + sAux.Substring(4, 2) + "-" + sAux.Substring(6, 2);//FIXED

                if (!DateTime.TryParse(dbVal.ToString(), out aux_dt)) return false;
                // A cell already in yyyy-MM-dd form skips the eight-character split, parses, and
                // is reformatted to the same text before comparing.
                if (!gridVal.ToString().Equals(aux_dt.ToString("yyyy-MM-dd"))) return false;
            } else if (dbVal != null) return false;

            //SalesInvoiceType
            iFirstLineElem = 10; if (((MainForm)mf).HideOptional) iFirstLineElem = 7;
            // The sales invoice type is column 10, or 7 with HideOptional.
            gridVal = dgvrLast.Cells["SalesInvoiceType"].Value;
            dbVal = null;
            if (lineArray.Table.Columns.Count > iFirstLineElem) dbVal = lineArray[iFirstLineElem];
            if (gridVal != null) { if (dbVal == null) return false; if (!gridVal.ToString().Equals(dbVal.ToString())) return false; } else if (dbVal != null) return false;

            //SalesTransactionID
            iFirstLineElem = 21; if (((MainForm)mf).HideOptional) iFirstLineElem = 9;
            // The sales transaction ID is column 21, or 9 with HideOptional.
            gridVal = dgvrLast.Cells["SalesTransactionID"].Value;
            dbVal = null;
            if (lineArray.Table.Columns.Count > iFirstLineElem) dbVal = lineArray[iFirstLineElem];
            if (gridVal != null) { if (dbVal == null) return false; if (!gridVal.ToString().Equals(dbVal.ToString())) return false; } else if (dbVal != null) return false;


            //INTERNAL VERIFICATIONS DONE: //SalesLines
            InvoiceStructureInvoiceLine[] gridInvoiceLineArray = (InvoiceStructureInvoiceLine[])dgvrLast.Cells["SalesLines"].Tag;

            // A null lines Tag ends the check with false.
            if(gridInvoiceLineArray == null) return false;
            else // ADD LINES
            {
                // Existing sales lines are copied so that a longer array can replace the Tag.
                List<InvoiceStructureInvoiceLine> invoiceLineArray = new List<InvoiceStructureInvoiceLine>();
                foreach (InvoiceStructureInvoiceLine line in gridInvoiceLineArray) invoiceLineArray.Add(line);

                bool bShouldAddLine = false;
                InvoiceStructureInvoiceLine invoiceLine = new InvoiceStructureInvoiceLine();

                //AccountID
                iFirstLineElem = 23; if (((MainForm)mf).HideOptional) iFirstLineElem = 10;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // chkSalesAccNapIsClient decides whether the account cell goes through
                    // getAccNAP.
                    if (chkSalesAccNapIsClient.Checked) invoiceLine.AccountID = getAccNAP(lineArray[iFirstLineElem].ToString()); else invoiceLine.AccountID = lineArray[iFirstLineElem].ToString();
                    bShouldAddLine = true;
                }
                //ProductCode
                iFirstLineElem = 24; if (((MainForm)mf).HideOptional) iFirstLineElem = 11;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    invoiceLine.ProductCode = lineArray[iFirstLineElem].ToString();
                    bShouldAddLine = true;
                }

                decimal auxNumericVal;
                //Quantity
                iFirstLineElem = 25; if (((MainForm)mf).HideOptional) iFirstLineElem = 12;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    if (decimal.TryParse(lineArray[iFirstLineElem].ToString(), out auxNumericVal)) { invoiceLine.Quantity = auxNumericVal; bShouldAddLine = true; }
                }
                //UnitPrice
                iFirstLineElem = 26; if (((MainForm)mf).HideOptional) iFirstLineElem = 13;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // Unlike purchases, UnitPrice is first set to 0.00, so an unparsable cell
                    // leaves a zero price rather than none. Only a parsed price sets the flag.
                    invoiceLine.UnitPrice = 0.00m;
                    if (decimal.TryParse(lineArray[iFirstLineElem].ToString(), out auxNumericVal))
                    {
                        invoiceLine.UnitPrice = decimal.Parse(auxNumericVal.ToString("0.00")); bShouldAddLine = true;
                    }
                }
                //TaxPointDate
                iFirstLineElem = 27; if (((MainForm)mf).HideOptional) iFirstLineElem = 14;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    string sAux = lineArray[iFirstLineElem].ToString();
                    // Parsable dates are used directly; otherwise an eight-character value is
                    // split into year, month and day.
                    if (DateTime.TryParse(sAux, out aux_dt)) { invoiceLine.TaxPointDate = aux_dt; bShouldAddLine = true; } else //XLS was storing WRONG date format (length 8), instead of 2021-02-02 it was storing 20210202 
                    {
                        if (sAux.Length == 8)//FIXED
                        {
                            int year = 0, month = 0, day = 0;

                            int.TryParse(sAux.Substring(0, 4), out year);
                            int.TryParse(sAux.Substring(4, 2), out month);
                            int.TryParse(sAux.Substring(6, 2), out day);

                            // The split date is used only when all three parts are positive. This
                            // path doesn't set bShouldAddLine.
                            if (year > 0 && month > 0 && day > 0) invoiceLine.TaxPointDate = new DateTime(year, month, day); // !!! Don't use other controls to verify successful conversion, app will crash
                        }
                    }
                }
                //Description
                iFirstLineElem = 28; if (((MainForm)mf).HideOptional) iFirstLineElem = 15;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    invoiceLine.Description = lineArray[iFirstLineElem].ToString(); bShouldAddLine = true;
                }
                //InvoiceLineAmount 
                iFirstLineElem = 29; if (((MainForm)mf).HideOptional) iFirstLineElem = 16;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // The amount defaults to 0.00, is rounded to two decimals when it parses, and
                    // is tagged EUR with CurrencyAmount equal to Amount.
                    invoiceLine.InvoiceLineAmount = new AmountStructure { Amount = 0.00m };
                    if (decimal.TryParse(lineArray[iFirstLineElem].ToString(), out auxNumericVal)) { invoiceLine.InvoiceLineAmount.Amount = decimal.Parse(auxNumericVal.ToString("0.00")); }
                    invoiceLine.InvoiceLineAmount.CurrencyCode = "EUR";
                    invoiceLine.InvoiceLineAmount.CurrencyAmount = invoiceLine.InvoiceLineAmount.Amount;
                    bShouldAddLine = true;
                }
                //DebitCreditIndicator
                iFirstLineElem = 30; if (((MainForm)mf).HideOptional) iFirstLineElem = 17;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    string auxStr = (lineArray[iFirstLineElem]).ToString().ToUpper();
                    // Only D or C, after upper-casing, sets the indicator.
                    if (auxStr.Equals("D") || auxStr.Equals("C")) { invoiceLine.DebitCreditIndicator = Util.parseEnum<InvoiceStructureInvoiceLineDebitCreditIndicator>(auxStr); bShouldAddLine = true; }
                }

                //TAXINFORMATION
                List<TaxInformationStructure> aux_listTaxInformationStructure = null;
                TaxInformationStructure aux_taxInformationStructure = null;

                 //TaxType and TaxCode
                iFirstLineElem = 31; if (((MainForm)mf).HideOptional) iFirstLineElem = 18;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    aux_listTaxInformationStructure = new List<TaxInformationStructure>();
                    aux_taxInformationStructure = new TaxInformationStructure();
                    aux_listTaxInformationStructure.Add(aux_taxInformationStructure);
                    
                    aux_taxInformationStructure.TaxType = "000";
                    aux_taxInformationStructure.TaxCode = "000000";

                    string taxAuxStr;
                    string typeAuxStr;
                    int typeaux;

                    taxAuxStr = lineArray[iFirstLineElem].ToString();

                    // A known code of three or more characters is kept, and its first three
                    // characters become the type when they parse as an integer.
                    if (mf.getDbHandler().isTaxCodeExists(taxAuxStr))
                    {
                        aux_taxInformationStructure.TaxCode = taxAuxStr;
                        if(aux_taxInformationStructure.TaxCode.Length > 2)
                        {
                            typeAuxStr = aux_taxInformationStructure.TaxCode.Substring(0, 3);
                            if (int.TryParse(typeAuxStr, out typeaux))
                            {
                                aux_taxInformationStructure.TaxType = typeAuxStr;
                            }
                        }
                        else
                        {
                            // A known code of two characters or fewer is reset to "000000" and
                            // listed as wrong for this invoice.
                            aux_taxInformationStructure.TaxCode = "000000";

                            taxAuxStr = (lineArray[iFirstLineElem]).ToString(); if (string.IsNullOrWhiteSpace(taxAuxStr)) taxAuxStr = "______";
                            taxAuxStr = taxAuxStr + " -> " + dgvrLast.Cells["SalesInvoiceNo"].Value.ToString();
                            if (!listWrongTaxesSales.Contains(taxAuxStr)) listWrongTaxesSales.Add(taxAuxStr);
                         }
                    }
                    else
                    {
                        taxAuxStr = (lineArray[iFirstLineElem]).ToString(); if (string.IsNullOrWhiteSpace(taxAuxStr)) taxAuxStr = "______";
                        taxAuxStr = taxAuxStr + " -> " + dgvrLast.Cells["SalesInvoiceNo"].Value.ToString();
                        if (!listWrongTaxesSales.Contains(taxAuxStr)) listWrongTaxesSales.Add(taxAuxStr);

                        // Unless bResetWrongTaxes is set, an unknown code is kept, and a code
                        // shorter than three characters serves as its own type.
                        if (!bResetWrongTaxes)
                        {
                            aux_taxInformationStructure.TaxCode = lineArray[iFirstLineElem].ToString();
                            if (aux_taxInformationStructure.TaxCode.Length > 2)
                            {
                                typeAuxStr = aux_taxInformationStructure.TaxCode.Substring(0, 3);
                                if (int.TryParse(typeAuxStr, out typeaux))
                                {
                                    aux_taxInformationStructure.TaxType = typeAuxStr;
                                }
                            }
                            else aux_taxInformationStructure.TaxType = aux_taxInformationStructure.TaxCode;
                        }
                    }

                    //for validation check
                    string ttype = aux_taxInformationStructure.TaxType;
                    // Sales codes go into the same dictTaxes as purchase codes.
                    if (dictTaxes.ContainsKey(ttype))
                    {
                        dictTaxes[ttype].Add(aux_taxInformationStructure.TaxCode);
                    }
                    else
                    {
                        SortedSet<string> auxsortedlist = new SortedSet<string>() { aux_taxInformationStructure.TaxCode };
                        dictTaxes.Add(ttype, auxsortedlist);
                    }

                    invoiceLine.TaxInformation = aux_listTaxInformationStructure.ToArray(); bShouldAddLine = true;
                }
                //TaxAmount
                iFirstLineElem = 32; if (((MainForm)mf).HideOptional) iFirstLineElem = 19;
                if (lineArray.Table.Columns.Count > iFirstLineElem)
                {
                    // When no tax entry exists yet, sales uses "-" for type and code where
                    // purchases uses the zero defaults.
                    if (aux_listTaxInformationStructure == null)
                    {
                        aux_listTaxInformationStructure = new List<TaxInformationStructure>();
                        aux_taxInformationStructure = new TaxInformationStructure();

                        aux_taxInformationStructure.TaxType = "-";
                        aux_taxInformationStructure.TaxCode = "-";

                        aux_listTaxInformationStructure.Add(aux_taxInformationStructure);
                    }
                    aux_taxInformationStructure.TaxAmount = new AmountStructure { Amount = 0.00m };
                    // Unlike purchases, the sales tax amount is rounded to two decimals, so 4.567
                    // becomes 4.57.
                    if (decimal.TryParse(lineArray[iFirstLineElem].ToString(), out auxNumericVal)) { aux_taxInformationStructure.TaxAmount.Amount = decimal.Parse(auxNumericVal.ToString("0.00")); }
                    aux_taxInformationStructure.TaxAmount.CurrencyCode = "EUR";
                    aux_taxInformationStructure.TaxAmount.CurrencyAmount = aux_taxInformationStructure.TaxAmount.Amount;
                    invoiceLine.TaxInformation = aux_listTaxInformationStructure.ToArray(); bShouldAddLine = true;
                }

                //finish line and add to key
                if (bShouldAddLine)
                {
                    // The new line is appended after the existing ones, and the cell Value becomes
                    // the new count.
                    invoiceLineArray.Add(invoiceLine);

                    dgvrLast.Cells["SalesLines"].Tag = invoiceLineArray.ToArray();
                    dgvrLast.Cells["SalesLines"].Value = invoiceLineArray.Count();
                }
                // True means the row continued this sales invoice, even if no line was added.
                return true;
            }
        }
    }
}
