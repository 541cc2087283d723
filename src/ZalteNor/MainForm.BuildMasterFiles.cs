/*
 * Builds the master-files and general-ledger-entries parts of the XML audit file from the rows of
 * the form's data grids, producing arrays of the generated schema classes. Each array builder
 * walks one grid by index, skips rows that Util.isGridRowEmpty reports as empty, copies every
 * non-null cell into the matching property, and keeps the object only if at least one cell gave a
 * value. That is tracked in the shared hasValue field, which is reset for every row. Numbers and
 * dates go through TryParse and are silently dropped when they fail, and optional columns are read
 * only when HideOptional is false. Nested data such as tax details, stock characteristics and
 * journal transactions are taken ready-built from cell Tag objects, and setMasterFilesOnDemand and
 * setGeneralLedgerEntries assemble larger parts from the row builders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;
using Process = System.Diagnostics.Process;
using System.Reflection;
using ZalteNor.interfaces;
using System.Security;
using System.Diagnostics;
using System.Data.SqlTypes;
using AutoUpdaterDotNET;
using Newtonsoft.Json;
using System.Data.OleDb;
using System.Data.SQLite;

namespace ZalteNor
{
    public partial class MainForm : Form, IExcelProps
    {
        /// <summary>
        /// Builds one general ledger account per non-empty row of gridGeneralLedgerAccounts. A row
        /// that passes the emptiness check but whose cells are all null or fail to convert is still
        /// dropped, because hasValue stays false. Returns null rather than an empty array when no
        /// account results.
        /// </summary>
        private BG.SAFT.Schema.XSD.GeneralLedgerAccountsAccount[] setGeneralLedgerAccounts()
        {
            List<BG.SAFT.Schema.XSD.GeneralLedgerAccountsAccount> list = new List<BG.SAFT.Schema.XSD.GeneralLedgerAccountsAccount>();
            for (int i = 0; i < gridGeneralLedgerAccounts.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridGeneralLedgerAccounts, i))
                {
                    continue;
                }
                BG.SAFT.Schema.XSD.GeneralLedgerAccountsAccount account = new BG.SAFT.Schema.XSD.GeneralLedgerAccountsAccount();
                // hasValue is a form field shared by every builder in this class, not a local. It
                // is cleared here for each row, so its value after the loop carries no meaning.
                hasValue = false;
                Object val = gridGeneralLedgerAccounts.Rows[i].Cells["AccountID"].Value;
                if (val != null)
                {
                    // Cells are copied with ToString and only null is tested, so an empty string
                    // counts as a value and sets hasValue; DBNull.Value would also pass this test
                    // and give an empty string.
                    account.AccountID = val.ToString();
                    hasValue = true;
                }
                val = gridGeneralLedgerAccounts.Rows[i].Cells["AccountDescription"].Value;
                if (val != null)
                {
                    account.AccountDescription = val.ToString();
                    hasValue = true;
                }
                val = gridGeneralLedgerAccounts.Rows[i].Cells["TaxpayerAccountID"].Value;
                if (val != null)
                {
                    account.TaxpayerAccountID = val.ToString();
                    hasValue = true;
                }
                // GroupingCategory and GroupingCode are read only when optional columns are shown.
                // With HideOptional true these properties stay unset, even if the hidden cells
                // still hold data.
                if(!HideOptional)
                {
                    val = gridGeneralLedgerAccounts.Rows[i].Cells["GroupingCategory"].Value;
                    if (val != null)
                    {
                        account.GroupingCategory = val.ToString();
                        hasValue = true;
                    }
                    val = gridGeneralLedgerAccounts.Rows[i].Cells["GroupingCode"].Value;
                    if (val != null)
                    {
                        account.GroupingCode = val.ToString();
                        hasValue = true;
                    }
                }

                val = gridGeneralLedgerAccounts.Rows[i].Cells["AccountType"].Value;
                if (val != null)
                {
                    // The displayed type text is first mapped by Util.getAccountTypeEN.
                    // Enum.IsDefined with a string matches member names exactly and
                    // case-sensitively, so AccountType is set only when the mapped text names a
                    // member; otherwise the cell is ignored and does not set hasValue.
                    if(Enum.IsDefined(typeof(BG.SAFT.Schema.XSD.GeneralLedgerAccountsAccountAccountType), Util.getAccountTypeEN(val.ToString())))
                    {
                        account.AccountType = Util.parseEnum<BG.SAFT.Schema.XSD.GeneralLedgerAccountsAccountAccountType>(Util.getAccountTypeEN(val.ToString()));
                        hasValue = true;
                    }
                }
                // The XML serializer writes an optional value-type element only when its Specified
                // flag is true. The flag starts false and turns true only after the date cell
                // parses, so a hidden or unparseable date is left out of the output.
                account.AccountCreationDateSpecified = false;
                if(!HideOptional)
                {
                    val = gridGeneralLedgerAccounts.Rows[i].Cells["AccountCreationDate"].Value;
                    if (val != null)
                    {
                        DateTime tmpVal;
                        // DateTime.TryParse uses the current culture; text that does not parse is
                        // skipped without any message.
                        if (DateTime.TryParse(val.ToString(), out tmpVal))
                        {
                            account.AccountCreationDate = tmpVal;
                            account.AccountCreationDateSpecified = true;
                            hasValue = true;
                        }
                    }
                }

                // The opening balance is a schema choice: Item holds the amount and
                // ItemElementName picks whether it is written as OpeningDebitBalance or
                // OpeningCreditBalance. The credit cell is read second, so when both cells parse,
                // the credit amount and name replace the debit ones; debit 100 with credit 40
                // gives OpeningCreditBalance 40.
                val = gridGeneralLedgerAccounts.Rows[i].Cells["OpeningDebitBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    // decimal.TryParse uses the current culture, so 1,5 reads as 1.5 under a
                    // comma-decimal culture but as 15 where the comma is a thousands separator;
                    // failures leave the balance unset.
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        account.Item = tmpVal;
                        account.ItemElementName = BG.SAFT.Schema.XSD.ItemChoiceType2.OpeningDebitBalance;
                        hasValue = true;
                    }
                }
                val = gridGeneralLedgerAccounts.Rows[i].Cells["OpeningCreditBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        account.Item = tmpVal;
                        account.ItemElementName = BG.SAFT.Schema.XSD.ItemChoiceType2.OpeningCreditBalance;
                        hasValue = true;
                    }
                }

                // The closing balance uses Item1 and Item1ElementName in the same way, and again a
                // parsed credit cell overrides a parsed debit cell.
                val = gridGeneralLedgerAccounts.Rows[i].Cells["ClosingDebitBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        account.Item1 = tmpVal;
                        account.Item1ElementName = BG.SAFT.Schema.XSD.Item1ChoiceType.ClosingDebitBalance;
                        hasValue = true;
                    }
                }
                val = gridGeneralLedgerAccounts.Rows[i].Cells["ClosingCreditBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        account.Item1 = tmpVal;
                        account.Item1ElementName = BG.SAFT.Schema.XSD.Item1ChoiceType.ClosingCreditBalance;
                        hasValue = true;
                    }
                }
                
                // A row is kept only if at least one cell produced a value; rows whose cells are
                // all null or all unparseable are discarded.
                if(hasValue)
                    list.Add(account);
            }

            // Null rather than an empty array means the caller gets no account list at all when no
            // row qualified.
            return list.Any() ? list.ToArray() : null;
        }
        /// <summary>
        /// Builds customers from gridCustomers using the same per-row rules as the account builder:
        /// skip empty rows, copy non-null cells, keep rows that gave at least one value, and return
        /// null when none did.
        /// </summary>
        private BG.SAFT.Schema.XSD.CustomersCustomer[] setCustomersCustomer()
        {
            List<BG.SAFT.Schema.XSD.CustomersCustomer> list = new List<BG.SAFT.Schema.XSD.CustomersCustomer>();

            for (int i = 0; i < gridCustomers.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridCustomers, i))
                {
                    continue;
                }
                BG.SAFT.Schema.XSD.CustomersCustomer customers = new BG.SAFT.Schema.XSD.CustomersCustomer();
                hasValue = false;
                // The CustomerCompany cell displays text while its Tag carries the
                // CompanyStructure object. The Tag is copied only when the displayed Value is
                // non-null, so a Tag left on a cleared cell is ignored.
                DataGridViewCell col = gridCustomers.Rows[i].Cells["CustomerCompany"];
                if (col.Value != null)
                {
                    customers.CompanyStructure = (BG.SAFT.Schema.XSD.CompanyStructure)col.Tag;
                    hasValue = true;
                }

                Object val = gridCustomers.Rows[i].Cells["CustomerID"].Value;
                if (val != null)
                {
                    customers.CustomerID = val.ToString();
                    hasValue = true;
                }
                // SelfBillingIndicator reaches the output only when its Specified flag is true.
                // That happens only when optional columns are visible and the cell text exactly
                // names an enum member.
                customers.SelfBillingIndicatorSpecified = false;
                if(!HideOptional)
                {
                    val = gridCustomers.Rows[i].Cells["CustomerSelfBillingIndicator"].Value;
                    if (val != null)
                    {
                        if (Enum.IsDefined(typeof(BG.SAFT.Schema.XSD.CustomersCustomerSelfBillingIndicator), val.ToString()))
                        {
                            customers.SelfBillingIndicatorSpecified = true;
                            customers.SelfBillingIndicator = Util.parseEnum<BG.SAFT.Schema.XSD.CustomersCustomerSelfBillingIndicator>(val.ToString());
                            hasValue = true;
                        }
                    }
                }

                val = gridCustomers.Rows[i].Cells["CustomerAccountID"].Value;
                if (val != null)
                {
                    customers.AccountID = val.ToString();
                    hasValue = true;
                }
                
                // Balances use the customer's own choice enums, ItemChoiceType3 and
                // Item1ChoiceType1. As with accounts, a parsed credit cell overrides a parsed
                // debit cell because it is read later.
                val = gridCustomers.Rows[i].Cells["CustomerOpeningDebitBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        customers.Item = tmpVal;
                        customers.ItemElementName = BG.SAFT.Schema.XSD.ItemChoiceType3.OpeningDebitBalance;
                        hasValue = true;
                    }
                }
                val = gridCustomers.Rows[i].Cells["CustomerOpeningCreditBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        customers.Item = tmpVal;
                        customers.ItemElementName = BG.SAFT.Schema.XSD.ItemChoiceType3.OpeningCreditBalance;
                        hasValue = true;
                    }
                }
                
                val = gridCustomers.Rows[i].Cells["CustomerClosingDebitBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        customers.Item1 = tmpVal;
                        customers.Item1ElementName = BG.SAFT.Schema.XSD.Item1ChoiceType1.ClosingDebitBalance;
                        hasValue = true;
                    }
                }
                val = gridCustomers.Rows[i].Cells["CustomerClosingCreditBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        customers.Item1 = tmpVal;
                        customers.Item1ElementName = BG.SAFT.Schema.XSD.Item1ChoiceType1.ClosingCreditBalance;
                        hasValue = true;
                    }
                }
                if (hasValue)
                    list.Add(customers);
            }

            return list.Count > 0 ? list.ToArray() : null;
        }
        /// <summary>
        /// Builds products from gridProducts. Everything after ProductCode is nested inside the
        /// ProductCode check, so a row with a null code is dropped entirely even when its other
        /// cells are filled.
        /// </summary>
        private BG.SAFT.Schema.XSD.ProductsProduct[] setProductsProduct()
        {
            List<BG.SAFT.Schema.XSD.ProductsProduct> list = new List<BG.SAFT.Schema.XSD.ProductsProduct>();

            for (int i = 0; i < gridProducts.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridProducts, i))
                {
                    continue;
                }
                BG.SAFT.Schema.XSD.ProductsProduct prod = new BG.SAFT.Schema.XSD.ProductsProduct();
                hasValue = false;
                Object val = gridProducts.Rows[i].Cells["ProductCode"].Value;
                if (val != null)
                {
                    prod.ProductCode = val.ToString();
                    hasValue = true;
                    // Optional product columns, including taxes, are read only when HideOptional
                    // is false.
                    if(!HideOptional)
                    {
                        val = gridProducts.Rows[i].Cells["GoodsServicesID"].Value;
                        if (val != null)
                        {
                            prod.GoodsServicesID = val.ToString();
                            hasValue = true;
                        }
                        val = gridProducts.Rows[i].Cells["ProductGroup"].Value;
                        if (val != null)
                        {
                            prod.ProductGroup = val.ToString();
                            hasValue = true;
                        }
                        val = gridProducts.Rows[i].Cells["ProductNumberCode"].Value;
                        if (val != null)
                        {
                            prod.ProductNumberCode = val.ToString();
                            hasValue = true;
                        }
                        val = gridProducts.Rows[i].Cells["ProductValuationMethod"].Value;
                        if (val != null)
                        {
                            prod.ValuationMethod = val.ToString();
                            hasValue = true;
                        }
                        // The tax editor and a loaded file keep the taxes in the cell's Tag; the cell shows their count.
                        val = gridProducts.Rows[i].Cells["ProductTax"].Tag ?? gridProducts.Rows[i].Cells["ProductTax"].Value;
                        // A Tag holding a ready tax array is used as is. It does not touch
                        // hasValue, which is already true from ProductCode.
                        if (val is BG.SAFT.Schema.XSD.ProductsProductTax[])
                            prod.Tax = (BG.SAFT.Schema.XSD.ProductsProductTax[])val;
                        else if (val != null && val != DBNull.Value)
                        {
                            List<BG.SAFT.Schema.XSD.ProductsProductTax> productTaxList = new List<BG.SAFT.Schema.XSD.ProductsProductTax>();
                            // Text form: entries are separated by '|' and each entry is
                            // 'TaxType;TaxCode'. For example 'A;1|B;2' gives two taxes, (A, 1) and
                            // (B, 2), while an entry without ';' gets only a TaxType.
                            string[] valArr = val.ToString().Split('|');
                            for (int j = 0; j < valArr.Length; j++)
                            {
                                string[] collectionString = valArr[j].ToString().Split(';');
                                BG.SAFT.Schema.XSD.ProductsProductTax productTax = new BG.SAFT.Schema.XSD.ProductsProductTax();
                                // The switch maps position 0 to TaxType and position 1 to TaxCode;
                                // any further ';' parts match no case and are ignored.
                                for (int k = 0; k < collectionString.Length; k++)
                                {
                                    switch (k)
                                    {
                                        case 0:
                                            productTax.TaxType = collectionString[k];
                                            break;
                                        case 1:
                                            productTax.TaxCode = collectionString[k];
                                            break;
                                    }
                                }
                                productTaxList.Add(productTax);

                            }
                            // Split always returns at least one element, so this list is never
                            // empty once the cell holds a value. Even an empty cell string yields
                            // one entry with an empty TaxType.
                            if (productTaxList.Count > 0)
                            {
                                prod.Tax = productTaxList.ToArray();
                                hasValue = true;
                            }
                        }
                    }
                    // Description, commodity code and units of measure are read whatever
                    // HideOptional is, but still only for rows that have a ProductCode.
                    val = gridProducts.Rows[i].Cells["ProductDescription"].Value;
                    if (val != null)
                    {
                        prod.Description = val.ToString();
                        hasValue = true;
                    }
                    val = gridProducts.Rows[i].Cells["ProductCommodityCode"].Value;
                    if (val != null)
                    {
                        prod.ProductCommodityCode = val.ToString();
                        hasValue = true;
                    }
                    val = gridProducts.Rows[i].Cells["ProductUOMBase"].Value;
                    if (val != null)
                    {
                        prod.UOMBase = val.ToString();
                        hasValue = true;
                    }
                    val = gridProducts.Rows[i].Cells["ProductUOMStandard"].Value;
                    if (val != null)
                    {
                        prod.UOMStandard = val.ToString();
                        hasValue = true;
                    }
                    // The conversion factor must parse as a decimal under the current culture;
                    // unparseable text leaves it unset.
                    val = gridProducts.Rows[i].Cells["ProductUOMToUOMBaseConversionFactor"].Value;
                    if (val != null)
                    {
                        decimal tmp;
                        if (decimal.TryParse(val.ToString(), out tmp))
                        {
                            prod.UOMToUOMBaseConversionFactor = tmp;
                            hasValue = true;
                        }

                    }
                    // hasValue is always true at this point because the ProductCode branch set it
                    // and nothing clears it, so every row with a code is added.
                    if (hasValue)
                        list.Add(prod);
                }
            }

            return list.Any() ? list.ToArray() : null;
        }
        /// <summary>
        /// Builds suppliers from gridSuppliers in the same way the customer builder works, using
        /// the supplier choice enums ItemChoiceType4 and Item1ChoiceType2.
        /// </summary>
        private BG.SAFT.Schema.XSD.SuppliersSupplier[] setSuppliersSupplier()
        {
            List<BG.SAFT.Schema.XSD.SuppliersSupplier> list = new List<BG.SAFT.Schema.XSD.SuppliersSupplier>();

            for (int i = 0; i < gridSuppliers.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridSuppliers, i))
                {
                    continue;
                }
                BG.SAFT.Schema.XSD.SuppliersSupplier suppliers = new BG.SAFT.Schema.XSD.SuppliersSupplier();
                hasValue = false;
                // As with customers, the CompanyStructure comes from the cell's Tag and is taken
                // only when the cell's displayed Value is non-null.
                DataGridViewCell col = gridSuppliers.Rows[i].Cells["SupplierCompany"];
                if (col.Value != null)
                {
                    suppliers.CompanyStructure = (BG.SAFT.Schema.XSD.CompanyStructure)col.Tag;
                    hasValue = true;
                }

                Object val = gridSuppliers.Rows[i].Cells["SupplierID"].Value;
                if (val != null)
                {
                    suppliers.SupplierID = val.ToString();
                    hasValue = true;
                }
                suppliers.SelfBillingIndicatorSpecified = false;
                if(!HideOptional)
                {
                    val = gridSuppliers.Rows[i].Cells["SupplierSelfBillingIndicator"].Value;
                    if (val != null)
                    {
                        if (Enum.IsDefined(typeof(BG.SAFT.Schema.XSD.SuppliersSupplierSelfBillingIndicator), val.ToString()))
                        {
                            suppliers.SelfBillingIndicatorSpecified = true;
                            suppliers.SelfBillingIndicator = Util.parseEnum<BG.SAFT.Schema.XSD.SuppliersSupplierSelfBillingIndicator>(val.ToString());
                            hasValue = true;
                        }
                    }
                }
                
                val = gridSuppliers.Rows[i].Cells["SupplierAccountID"].Value;
                if (val != null)
                {
                    suppliers.AccountID = val.ToString();
                    hasValue = true;
                }

                // For both opening and closing balances, a parsed credit cell again overrides a
                // parsed debit cell because it is read after it.
                val = gridSuppliers.Rows[i].Cells["SupplierOpeningDebitBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        suppliers.Item = tmpVal;
                        suppliers.ItemElementName = BG.SAFT.Schema.XSD.ItemChoiceType4.OpeningDebitBalance;
                        hasValue = true;
                    }
                }
                val = gridSuppliers.Rows[i].Cells["SupplierOpeningCreditBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        suppliers.Item = tmpVal;
                        suppliers.ItemElementName = BG.SAFT.Schema.XSD.ItemChoiceType4.OpeningCreditBalance;
                        hasValue = true;
                    }
                }
                val = gridSuppliers.Rows[i].Cells["SupplierClosingDebitBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        suppliers.Item1 = tmpVal;
                        suppliers.Item1ElementName = BG.SAFT.Schema.XSD.Item1ChoiceType2.ClosingDebitBalance;
                        hasValue = true;
                    }
                }
                val = gridSuppliers.Rows[i].Cells["SupplierClosingCreditBalance"].Value;
                if (val != null)
                {
                    decimal tmpVal;
                    if (decimal.TryParse(val.ToString(), out tmpVal))
                    {
                        suppliers.Item1 = tmpVal;
                        suppliers.Item1ElementName = BG.SAFT.Schema.XSD.Item1ChoiceType2.ClosingCreditBalance;
                        hasValue = true;
                    }
                }
                if (hasValue)
                    list.Add(suppliers);
            }

            return list.Count > 0 ? list.ToArray() : null;
        }
        /// <summary>
        /// Builds tax table entries from gridTaxes. The type and description come from cell text,
        /// while the per-code details come only from the TaxesDetails Tag as a ready-made array.
        /// </summary>
        private BG.SAFT.Schema.XSD.TaxTableTaxTableEntry[] setTaxTableEntry()
        {
            List<BG.SAFT.Schema.XSD.TaxTableTaxTableEntry> list = new List<BG.SAFT.Schema.XSD.TaxTableTaxTableEntry>();

            for (int i = 0; i < gridTaxes.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridTaxes, i))
                {
                    continue;
                }
                BG.SAFT.Schema.XSD.TaxTableTaxTableEntry taxTableEntry = new BG.SAFT.Schema.XSD.TaxTableTaxTableEntry();
                hasValue = false;
                Object val = gridTaxes.Rows[i].Cells["TaxesTaxType"].Value;
                if (val != null)
                {
                    taxTableEntry.TaxType = val.ToString();
                    hasValue = true;
                }

                val = gridTaxes.Rows[i].Cells["TaxesTaxTypeDescription"].Value;
                if (val != null)
                {
                    taxTableEntry.Description = val.ToString();
                    hasValue = true;
                }


                // Only the Tag is read here, so what the cell displays has no effect. The Tag must
                // hold a TaxTableTaxTableEntryTaxCodeDetails array; any other type makes the cast
                // throw InvalidCastException out of this method.
                val = gridTaxes.Rows[i].Cells["TaxesDetails"].Tag;
                if (val != null)
                {
                    taxTableEntry.TaxCodeDetails = (BG.SAFT.Schema.XSD.TaxTableTaxTableEntryTaxCodeDetails[])val;
                    hasValue = true;
                }


                if (hasValue)
                    list.Add(taxTableEntry);
            }

            return list.Any() ? list.ToArray() : null;
        }
        /// <summary>
        /// Builds unit-of-measure entries from the two text columns of gridUOM; a row is kept when
        /// either cell is non-null.
        /// </summary>
        private BG.SAFT.Schema.XSD.UOMTableUOMTableEntry[] setUOMTableEntry()
        {
            List<BG.SAFT.Schema.XSD.UOMTableUOMTableEntry> list = new List<BG.SAFT.Schema.XSD.UOMTableUOMTableEntry>();

            for (int i = 0; i < gridUOM.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridUOM, i))
                {
                    continue;
                }
                BG.SAFT.Schema.XSD.UOMTableUOMTableEntry tableUOM = new BG.SAFT.Schema.XSD.UOMTableUOMTableEntry();
                hasValue = false;
                Object val = gridUOM.Rows[i].Cells["UomUnitOfMeasure"].Value;
                if (val != null)
                {
                    tableUOM.UnitOfMeasure = val.ToString();
                    hasValue = true;
                }

                val = gridUOM.Rows[i].Cells["UomDescription"].Value;
                if (val != null)
                {
                    tableUOM.Description = val.ToString();
                    hasValue = true;
                }
                if (hasValue)
                    list.Add(tableUOM);
            }
            return list.Any() ? list.ToArray() : null;
        }
        /// <summary>
        /// Assembles the on-demand master files from four builders: movement types, units of
        /// measure, products and physical stock. Each member is null when its grid yields no rows.
        /// The account, customer, supplier and tax builders are not called from here.
        /// </summary>
        private BG.SAFT.Schema.XSD.MasterFilesOnDemand setMasterFilesOnDemand()
        {
            BG.SAFT.Schema.XSD.MasterFilesOnDemand masterFilesOnDemand = new BG.SAFT.Schema.XSD.MasterFilesOnDemand();
            masterFilesOnDemand.MovementTypeTable = setMovementTypeTable();
            masterFilesOnDemand.UOMTable = setUOMTableEntry();
            masterFilesOnDemand.Products = setProductsProduct();
            masterFilesOnDemand.PhysicalStock = setPhysicalStock();

            return masterFilesOnDemand;
        }
        /// <summary>
        /// Builds movement-type entries from the code and description columns of
        /// gridMovementTypeTable, with the usual rules of skipping empty rows and keeping a row if
        /// any cell gave a value.
        /// </summary>
        private BG.SAFT.Schema.XSD.MovementTypeTableMovementTypeTableEntry[] setMovementTypeTable()
        {
            List<BG.SAFT.Schema.XSD.MovementTypeTableMovementTypeTableEntry> list = new List<BG.SAFT.Schema.XSD.MovementTypeTableMovementTypeTableEntry>();

            for (int i = 0; i < gridMovementTypeTable.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridMovementTypeTable, i))
                {
                    continue;
                }
                BG.SAFT.Schema.XSD.MovementTypeTableMovementTypeTableEntry movementType = new BG.SAFT.Schema.XSD.MovementTypeTableMovementTypeTableEntry();
                hasValue = false;
                Object val = gridMovementTypeTable.Rows[i].Cells["MovementTypeTableCode"].Value;
                if (val != null)
                {
                    movementType.MovementType = val.ToString();
                    hasValue = true;
                }

                val = gridMovementTypeTable.Rows[i].Cells["MovementTypeTableDescription"].Value;
                if (val != null)
                {
                    movementType.Description = val.ToString();
                    hasValue = true;
                }
                if (hasValue)
                    list.Add(movementType);
            }
            return list.Any() ? list.ToArray() : null;
        }
        /// <summary>
        /// Builds stock entries from gridPhysicalStock. Identifier and status cells are copied as
        /// strings. The conversion factor, unit prices, and opening and closing quantities and
        /// values are parsed as decimals, and StockCharacteristics comes from a cell Tag.
        /// </summary>
        private BG.SAFT.Schema.XSD.PhysicalStockPhysicalStockEntry[] setPhysicalStock()
        {
            List<BG.SAFT.Schema.XSD.PhysicalStockPhysicalStockEntry> list = new List<BG.SAFT.Schema.XSD.PhysicalStockPhysicalStockEntry>();

            for (int i = 0; i < gridPhysicalStock.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridPhysicalStock, i))
                {
                    continue;
                }
                BG.SAFT.Schema.XSD.PhysicalStockPhysicalStockEntry physicalStock = new BG.SAFT.Schema.XSD.PhysicalStockPhysicalStockEntry();
                hasValue = false;
                Object val = gridPhysicalStock.Rows[i].Cells["PhysicalStockWarehouseID"].Value;
                if (val != null)
                {
                    physicalStock.WarehouseID = val.ToString();
                    hasValue = true;
                }
                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockLocationID"].Value;
                if (val != null)
                {
                    physicalStock.LocationID = val.ToString();
                    hasValue = true;
                }

                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockProductCode"].Value;
                if (val != null)
                {
                    physicalStock.ProductCode = val.ToString();
                    hasValue = true;
                }

                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockStockAccountNo"].Value;
                if (val != null)
                {
                    physicalStock.StockAccountNo = val.ToString();
                    hasValue = true;
                }

                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockProductType"].Value;
                if (val != null)
                {
                    physicalStock.ProductType = val.ToString();
                    hasValue = true;
                }

                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockProductStatus"].Value;
                if (val != null)
                {
                    physicalStock.ProductStatus = val.ToString();
                    hasValue = true;
                }

                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockStockAccountCommodityCode"].Value;
                if (val != null)
                {
                    physicalStock.StockAccountCommodityCode = val.ToString();
                    hasValue = true;
                }

                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockOwnerID"].Value;
                if (val != null)
                {
                    physicalStock.OwnerID = val.ToString();
                    hasValue = true;
                }

                // The unit of measure is read into its own variable val2 but is handled like the
                // other text cells.
                Object val2 = gridPhysicalStock.Rows[i].Cells["PhysicalStockUOMPhysicalStock"].Value;
                if (val2 != null)
                {
                    physicalStock.UOMPhysicalStock = val2.ToString();
                    hasValue = true;
                }

                // Each numeric cell is parsed on its own. A failed parse leaves only that property
                // unset and does not stop the row from being kept if another cell gave a value.
                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockUOMToUOMBaseConversionFactor"].Value;
                if (val != null)
                {
                    decimal tmp;
                    if (decimal.TryParse(val.ToString(), out tmp))
                    {
                        physicalStock.UOMToUOMBaseConversionFactor = tmp;
                        hasValue = true;
                    }
                }
                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockUnitPriceBegin"].Value;
                if (val != null)
                {
                    decimal tmp;
                    if (decimal.TryParse(val.ToString(), out tmp))
                    {
                        physicalStock.UnitPriceBegin = tmp;
                        hasValue = true;
                    }
                }
                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockUnitPriceEnd"].Value;
                if (val != null)
                {
                    decimal tmp;
                    if (decimal.TryParse(val.ToString(), out tmp))
                    {
                        physicalStock.UnitPriceEnd = tmp;
                        hasValue = true;
                    }
                }

                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockOpeningStockQuantity"].Value;
                if (val != null)
                {
                    decimal tmp;
                    if (decimal.TryParse(val.ToString(), out tmp))
                    {
                        physicalStock.OpeningStockQuantity = tmp;
                        hasValue = true;
                    }
                }
                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockOpeningStockValue"].Value;
                if (val != null)
                {
                    decimal tmp;
                    if (decimal.TryParse(val.ToString(), out tmp))
                    {
                        physicalStock.OpeningStockValue = tmp;
                        hasValue = true;
                    }
                }

                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockClosingStockQuantity"].Value;
                if (val != null)
                {
                    decimal tmp;
                    if (decimal.TryParse(val.ToString(), out tmp))
                    {
                        physicalStock.ClosingStockQuantity = tmp;
                        hasValue = true;
                    }
                }
                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockClosingStockValue"].Value;
                if (val != null)
                {
                    decimal tmp;
                    if (decimal.TryParse(val.ToString(), out tmp))
                    {
                        physicalStock.ClosingStockValue = tmp;
                        hasValue = true;
                    }
                }

                // The characteristics object is carried in the Tag. A Tag of another type makes
                // the cast throw; the catch swallows that, leaving StockCharacteristics unset and
                // hasValue unchanged, so the rest of the row is still used.
                val = gridPhysicalStock.Rows[i].Cells["PhysicalStockStockCharacteristics"].Tag;
                if (val != null)
                {
                    try
                    {
                        physicalStock.StockCharacteristics = (BG.SAFT.Schema.XSD.PhysicalStockPhysicalStockEntryStockCharacteristics)val;
                        hasValue = true;
                    }
                    catch (Exception)
                    {
                    }
                }
                if (hasValue)
                    list.Add(physicalStock);
            }

            return list.Any() ? list.ToArray() : null;
        }
        /// <summary>
        /// Builds the general ledger entries header from three status labels and then attaches the
        /// journals. Each label is expected as 'caption: value': splitting on ':' and trimming the
        /// second piece turns 'Entries: 42' into '42'. Only that piece is used, so text after a
        /// further colon is dropped, and a label without a colon leaves the field unset.
        /// </summary>
        private BG.SAFT.Schema.XSD.GeneralLedgerEntries setGeneralLedgerEntries()
        {
            BG.SAFT.Schema.XSD.GeneralLedgerEntries entries = new BG.SAFT.Schema.XSD.GeneralLedgerEntries();
            string[] tmpVal;
            // NumberOfEntries is a string property, so the label text is copied without being
            // parsed or checked.
            tmpVal = lblNumberOfEntries.Text.Split(':');
            if (tmpVal.Length > 1)
                entries.NumberOfEntries = tmpVal[1].Trim();
            // The totals must parse as decimals under the current culture; a label reading 'Debit:
            // 1500.00' gives TotalDebit 1500.00, while unparseable text leaves the total unset.
            tmpVal = lblTotalDebit.Text.Split(':');
            if (tmpVal.Length > 1)
            {
                decimal tmpD;
                if (decimal.TryParse(tmpVal[1].Trim(), out tmpD))
                    entries.TotalDebit = tmpD;
            }
            tmpVal = lblTotalCredit.Text.Split(':');
            if (tmpVal.Length > 1)
            {
                decimal tmpC;
                if (decimal.TryParse(tmpVal[1].Trim(), out tmpC))
                    entries.TotalCredit = tmpC;
            }
            // Journals are built last and may be null when no journal row carries transaction
            // data.
            entries.Journal = setJournal();

            return entries;
        }
        /// <summary>
        /// Builds journals from gridJournals. A row is included only when its
        /// JournalsTransactionLines Tag is set, with no Util.isGridRowEmpty or hasValue check. So a
        /// journal with an ID but no transactions is left out, and one with transactions but empty
        /// text cells is kept.
        /// </summary>
        private BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournal[] setJournal()
        {
            List<BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournal> list = new List<BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournal>();
            for (int i = 0; i < gridJournals.Rows.Count; i++)
            {
                if (gridJournals.Rows[i].Cells["JournalsTransactionLines"].Tag != null)
                {
                    BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournal journal = new BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournal();
                    Object val = gridJournals.Rows[i].Cells["JournalsJournalID"].Value;
                    if (val != null)
                    {
                        journal.JournalID = val.ToString();
                    }

                    val = gridJournals.Rows[i].Cells["JournalsJournalDescription"].Value;
                    if (val != null)
                    {
                        journal.Description = val.ToString();
                    }

                    val = gridJournals.Rows[i].Cells["JournalsJournalType"].Value;
                    if (val != null)
                    {
                        journal.Type = val.ToString();
                    }

                    // The cast reuses the array stored in the Tag rather than a copy, so the
                    // defaults written below also change the transaction objects that the grid
                    // holds.
                    journal.Transaction = (BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournalTransaction[])(gridJournals.Rows[i].Cells["JournalsTransactionLines"].Tag);
                    foreach (var transaction in journal.Transaction)
                    {
                        // A transaction with neither CustomerID nor SupplierID gets FirmRegNumber
                        // in both; if either one is set, both stay as they are. The
                        // non-short-circuit & gives the same result as && here, since both sides
                        // are side-effect-free checks.
                        if(string.IsNullOrWhiteSpace(transaction.CustomerID) & string.IsNullOrWhiteSpace(transaction.SupplierID))
                        {
                            transaction.CustomerID = FirmRegNumber;
                            transaction.SupplierID = FirmRegNumber;
                        }
                        // checkTaxTypeCode runs on each line's TaxInformation before the
                        // counterparty defaults, and then the same both-blank rule is applied to
                        // each line.
                        foreach (var transactionLine in transaction.TransactionLine)
                        {
                            checkTaxTypeCode(transactionLine.TaxInformation);

                            if (string.IsNullOrWhiteSpace(transactionLine.CustomerID) & string.IsNullOrWhiteSpace(transactionLine.SupplierID))
                            {
                                transactionLine.CustomerID = FirmRegNumber;
                                transactionLine.SupplierID = FirmRegNumber;
                            }
                            // A null Description becomes an empty string; text that is blank but
                            // not empty is kept as it is.
                            if (string.IsNullOrEmpty(transactionLine.Description))
                                transactionLine.Description = "";
                            
                        }
                    }

                    list.Add(journal);
                }
            }
            // As with the other builders, null stands for no qualifying journal.
            return list.Any() ? list.ToArray() : null;
        }
    }
}
