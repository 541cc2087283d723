/*
 * Main window for a SAF-T style audit file: it shows each section (customers, suppliers, ledger
 * accounts, journals, stock movements, payments, products, purchases, sales, taxes) in its own
 * grid and keeps the nested records in the cells' Tags. The populate methods copy rows from import
 * grids passed in by the caller, skipping empty rows, then recount totals and move the current
 * cell so that handlers tied to it run for the first row. setFormHeader builds the window title
 * from the firm properties. It loads either an old period's stored XML or the firm's current data
 * through the db handler, parses it into an AuditFile, and hands that to populateControls. The
 * Excel import settings are kept in shared fields written by setExcelProps and setExcelSettings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.ComponentModel;

using System.Xml.Linq;
using System.Xml.Schema;
using System.Diagnostics;

using System.Data.SQLite;
using ExcelDataReader;
using ZalteNor.interfaces;
using BG.SAFT.Schema.XSD;
using ZalteNor.Properties;

using System.Xml.XPath;
using System.CodeDom;
using System.Security.Policy;
using ZalteNor.auxl;
using AutoUpdaterDotNET;


namespace ZalteNor
{
    public partial class MainForm : Form, IExcelProps
    {
        /// <summary>
        /// A value of -1 means no firm is chosen: setFormHeader then sets a generic title and loads
        /// nothing.
        /// </summary>
        public int FirmID { get; set; }
        public string FirmName { get; set; }
        public string FirmRegNumber { get; set; }
        public string Period { get; set; }
        /// <summary>
        /// setFormHeader reads this as "m", "a" or "d" and shows it as monthly, annual or
        /// on-demand; any other value gives an empty type label in the title.
        /// </summary>
        public string FileType { get; set; }
        /// <summary>
        /// Values above -1 make setFormHeader load that stored record instead of the firm's current
        /// data.
        /// </summary>
        public int OldPeriodID { get; set; }

        /// <summary>
        /// Read live from the checkbox on each access, so the value always matches what the user
        /// sees.
        /// </summary>
        public bool HideOptional { get { return chkHideOptional.Checked; } }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Used by setFormHeader and populateGridTaxes, so it must be assigned before either of
        /// them runs.
        /// </summary>
        private DatabaseHandler db = null;

        /// <summary>
        /// Holds a parsed file only while setFormHeader runs; it is cleared before the load and
        /// again once the controls are filled.
        /// </summary>
        private AuditFile _auditFile = null;
        XNamespace xn = (XNamespace)"mf:nra:dgti:dxxxx:declaration:v1";
        private string XmlFile = "";

        private bool hasValue = false;
        private bool loadFromXML = false;
        /// <summary>
        /// Set only by setExcelProps, and only when it gets a sheet and a start row above zero.
        /// </summary>
        private DataTable excelDT = null;


        /// <summary>
        /// Any exception during setup is shown in a message box and swallowed, so the form still
        /// opens, possibly half set up.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            Icon = ZalteNor.Properties.Resources.saft;
            // Mono's products grid rebinds its table and makes its rows anew when its handle is made (its tab
            // first shown), which would drop the taxes that a loaded file or the Excel import keeps in the cells'
            // Tags; the handle is made here, before any fill.
            _ = gridProducts.Handle;

            try
            {
                using (new ZalteNor.auxl.WaitCursor()) // ползване на hourglass докато тече инициализацията и всичко се друсне на грида
                {
                    // setFields runs before initFields, and both run before the checkboxes and the
                    // menu are set.
                    setFields();

                    initFields();

                    allowSavingXMLtoFile(false); // данните за първо зареждане са виртуални, забраняваме запис.
                    // Pumps pending window messages so the form can repaint while the constructor
                    // is still running.
                    Application.DoEvents();

                    // The three filters start out checked; HideOptional reflects the first one
                    // from then on.
                    chkHideOptional.Checked = true;
                    chkHideAnnual.Checked = true;
                    chkHideOnDemand.Checked = true;

                    Application.DoEvents();

                    // The menu is added only after the fields are set up, inside the same guarded
                    // block.
                    this.Controls.Add(msMenu);
                }
            }
            catch (Exception e)
            {
                // The message shows the error text, the inner exception and the stack trace, so a
                // failure during setup can be traced.
                MessageBox.Show("Възникна грешка: " + e.Message + "\n\n" + e.InnerException + "\n\n" + e.StackTrace, "ZalteNor - Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Application.DoEvents();
        }
        /// <summary>
        /// Turns the save-to-XML button on or off; the constructor turns it off until real data is
        /// present.
        /// </summary>
        public void allowSavingXMLtoFile(bool allow)
        {
            btnSaveToXML.Enabled = allow;
        }

        /// <summary>
        /// Returns the handler as it is, which is null until it is assigned.
        /// </summary>
        public DatabaseHandler getDbHandler() { return db; }


        /// <summary>
        /// Sends each non-empty import row to customers, suppliers or both, based on its two flag
        /// cells.
        /// </summary>
        public void populateGridsContragents(DataGridView gridContragentsXLS)
        {
            // The source must have more than one row; otherwise both target grids keep their old
            // contents. A grid whose only row is the empty new-row placeholder counts as one row.
            if (gridContragentsXLS.Rows.Count > 1)
            {
                gridCustomers.Rows.Clear();
                gridSuppliers.Rows.Clear();


                for (int idx = 0; idx < gridContragentsXLS.Rows.Count; idx++)
                {
                    if (Util.isGridRowEmpty(gridContragentsXLS, idx)) continue;

                    // The Customer flag wins: a row with both flags set goes to customers only. A
                    // row with Supplier alone goes to suppliers, and a row with neither flag goes
                    // to both grids.
                    if ((bool)gridContragentsXLS.Rows[idx].Cells["Customer"].Value)
                    {
                        DataGridViewRow row = gridContragentsXLS.Rows[idx];
                        insertRowGridCustomers(row);

                    }
                    else
                    {
                        if ((bool)gridContragentsXLS.Rows[idx].Cells["Supplier"].Value)
                        {
                            DataGridViewRow row = gridContragentsXLS.Rows[idx];
                            insertRowGridSuppliers(row);
                        }
                        else
                        {
                            DataGridViewRow row = gridContragentsXLS.Rows[idx];
                            insertRowGridCustomers(row);
                            insertRowGridSuppliers(row);
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Cells are copied by column position, so the import grid's column order must match
        /// gridGeneralLedgerAccounts, and the target needs at least as many columns as the source.
        /// </summary>
        public void populateGridGLAccounts(DataGridView gridGLAccountsXLS)
        {
            if (gridGLAccountsXLS.Rows.Count > 1)
            {
                gridGeneralLedgerAccounts.Rows.Clear();

                for (int idx = 0; idx < gridGLAccountsXLS.Rows.Count; idx++)
                {
                    if (Util.isGridRowEmpty(gridGLAccountsXLS, idx)) continue;

                    int rindx = gridGeneralLedgerAccounts.Rows.Add();

                    DataGridViewRow dstrow = gridGeneralLedgerAccounts.Rows[rindx];

                    for (int colindx = 0; colindx < gridGLAccountsXLS.Columns.Count; colindx++)
                    {
                        dstrow.Cells[colindx].Value = gridGLAccountsXLS.Rows[idx].Cells[colindx].Value;
                    }
                }
            }
        }

        System.DateTime XSD_Ver_1_0_2_StartDate = new DateTime(2026,04,01);

        /// <summary>
        /// All transactions go into a single grid row. The Tag holds the full array and the visible
        /// value is the count. The debit and credit totals come in already computed by the caller.
        /// </summary>
        public void populateGridJournals(List<GeneralLedgerEntriesJournalTransaction> listTr, decimal debit, decimal credit)
        {
            // An empty list leaves the grid and the three labels as they were.
            if (listTr.Count > 0)
            {
                gridJournals.Rows.Clear();

                int rindx = gridJournals.Rows.Add();

                DataGridViewRow dstrow = gridJournals.Rows[rindx];
                dstrow.Cells["JournalsTransactionLines"].Tag = listTr.ToArray();
                dstrow.Cells["JournalsTransactionLines"].Value = listTr.Count;

                // Moving to column 1 and back to column 0 makes the grid raise a current-cell
                // change even when cell 0 of row 0 was already current. The handlers for that
                // change then run for the new row. This needs at least two columns.
                gridJournals.CurrentCell = gridJournals.Rows[0].Cells[1];
                gridJournals.CurrentCell = gridJournals.Rows[0].Cells[0];


                // These are the same labels, in the same format, that
                // setGeneralLedgerEntriesFields writes.
                lblNumberOfEntries.Text = "Брой записи: " + listTr.Count;
                lblTotalDebit.Text = "Сума Дебит:  " + debit.ToString("0.00");
                lblTotalCredit.Text = "Сума Кредит: " + credit.ToString("0.00");

            }
        }


        /// <summary>
        /// Both the lines grid and its taxes grid are cleared first, even when the array is null,
        /// so stale lines never stay behind.
        /// </summary>
        public void populateGridMovementOfGoodsLine(MovementOfGoodsStockMovementStockMovementLine[] tag)
        {
            gridMovementOfGoodsLine.Rows.Clear();
            gridMovementOfGoodsLineTaxes.Rows.Clear();

            if (tag != null)
            {
                foreach (MovementOfGoodsStockMovementStockMovementLine sml in tag)
                {
                    // Null entries are skipped, so grid row numbers can differ from array indexes.
                    if (sml == null) continue;

                    int rindx = gridMovementOfGoodsLine.Rows.Add();
                    DataGridViewRow dstrow = gridMovementOfGoodsLine.Rows[rindx];

                    dstrow.Cells["StockMovementLineNumber"].Value = sml.LineNumber;
                    dstrow.Cells["StockMovementLineAccountID"].Value = sml.AccountID;
                    dstrow.Cells["StockMovementLineTransactionID"].Value = sml.TransactionID;
                    dstrow.Cells["StockMovementLineCustomerID"].Value = sml.CustomerID;
                    dstrow.Cells["StockMovementLineSupplierID"].Value = sml.SupplierID;

                    // The Tag keeps the whole ShipTo structure while the cell shows a short label.
                    // The label is the city, or the country when no city is present, or BG when no
                    // address or country is present.
                    if (sml.ShipTo != null)
                    {
                        dstrow.Cells["StockMovementLineShipTo"].Tag = sml.ShipTo;
                        if (sml.ShipTo.Address != null && sml.ShipTo.Address.City != null)
                        {
                            dstrow.Cells["StockMovementLineShipTo"].Value = sml.ShipTo.Address.City;
                        }
                        else
                        {
                            if (sml.ShipTo.Address != null && sml.ShipTo.Address.Country != null )
                                dstrow.Cells["StockMovementLineShipTo"].Value = sml.ShipTo.Address.Country;
                            else
                                dstrow.Cells["StockMovementLineShipTo"].Value = BG.SAFT.Schema.XSD.CountryRegionCode.BG;
                        }
                    }
                    // Uses the same fallback as ShipTo: city, then country, then BG. The full
                    // structure stays in the Tag.
                    if (sml.ShipFrom != null)
                    {
                        dstrow.Cells["StockMovementLineShipFrom"].Tag = sml.ShipFrom;
                        if (sml.ShipFrom.Address != null && sml.ShipFrom.Address.City != null)
                        {
                            dstrow.Cells["StockMovementLineShipFrom"].Value = sml.ShipFrom.Address.City;
                        }
                        else
                        {
                            if (sml.ShipFrom.Address != null && sml.ShipFrom.Address.Country != null)
                                dstrow.Cells["StockMovementLineShipFrom"].Value = sml.ShipFrom.Address.Country;
                            else
                                dstrow.Cells["StockMovementLineShipFrom"].Value = BG.SAFT.Schema.XSD.CountryRegionCode.BG;
                        }
                    }

                    dstrow.Cells["StockMovementLineProductCode"].Value = sml.ProductCode;
                    dstrow.Cells["StockMovementLineStockAccountNo"].Value = sml.StockAccountNo;
                    dstrow.Cells["StockMovementLineQuantity"].Value = sml.Quantity;

                    dstrow.Cells["StockMovementLineUnitOfMeasure"].Value = sml.UnitOfMeasure;
                    dstrow.Cells["StockMovementLineUOMToUOMPhysicalStockConversion"].Value = sml.UOMToUOMPhysicalStockConversionFactor;
                    dstrow.Cells["StockMovementLineBookValue"].Value = sml.BookValue;
                    dstrow.Cells["StockMovementLineSubtype"].Value = sml.MovementSubType;

                    dstrow.Cells["StockMovementLineComments"].Value = sml.MovementComments;

                    // The tax array is kept only in the Tag, to be shown in the taxes grid.
                    dstrow.Cells["StockMovementLineTaxInformation"].Tag = sml.TaxInformation;
                }

                // The taxes grid shows the taxes of the first non-null line. If that line has null
                // TaxInformation, the grid stays empty even when a later line has taxes. For
                // example, with lines [null, A (no taxes), B (taxes)], the taxes grid stays empty.
                populateGridMovementOfGoodsLineTaxes(tag.Where(l => l != null).Select(l => l.TaxInformation).FirstOrDefault());
            }

        }
        /// <summary>
        /// Fills one row per tax entry. Percentage and base are written only when their Specified
        /// flags are set; otherwise those cells stay empty.
        /// </summary>
        public void populateGridMovementOfGoodsLineTaxes(TaxInformationStructure[] tag)
        {
            gridMovementOfGoodsLineTaxes.Rows.Clear();

            if (tag != null)
            {
                foreach (TaxInformationStructure ti in tag)
                {
                    int rindx = gridMovementOfGoodsLineTaxes.Rows.Add();
                    DataGridViewRow dstrow = gridMovementOfGoodsLineTaxes.Rows[rindx];

                    dstrow.Cells["StockMovementLineTaxType"].Value = ti.TaxType;
                    dstrow.Cells["StockMovementLineTaxCode"].Value = ti.TaxCode;
                    if (ti.TaxPercentageSpecified) dstrow.Cells["StockMovementLineTaxPercentage"].Value = ti.TaxPercentage;
                    if (ti.TaxBaseSpecified) dstrow.Cells["StockMovementLineTaxBase"].Value = ti.TaxBase;
                    dstrow.Cells["StockMovementLineTaxBaseDescription"].Value = ti.TaxBaseDescription;
                    // With no TaxAmount, the row gets text placeholders: zero amounts, EUR and a
                    // rate of 1.00. These are strings, not numbers.
                    if (ti.TaxAmount == null)
                    {
                        dstrow.Cells["StockMovementLineTaxAmount"].Value = "0.00";
                        dstrow.Cells["StockMovementLineTaxAmountCurrencyCode"].Value = "EUR";
                        dstrow.Cells["StockMovementLineTaxAmountCurrencyAmount"].Value = "0.00";
                        dstrow.Cells["StockMovementLineTaxAmountExchangeRate"].Value = "1.00";
                    }
                    else
                    {
                        dstrow.Cells["StockMovementLineTaxAmount"].Value = ti.TaxAmount.Amount;
                        dstrow.Cells["StockMovementLineTaxAmountCurrencyCode"].Value = ti.TaxAmount.CurrencyCode;
                        dstrow.Cells["StockMovementLineTaxAmountCurrencyAmount"].Value = ti.TaxAmount.CurrencyAmount;
                        // The exchange rate is cleared when it is not specified, so the cell is
                        // empty instead of showing a default zero.
                        if (ti.TaxAmount.ExchangeRateSpecified) dstrow.Cells["StockMovementLineTaxAmountExchangeRate"].Value = ti.TaxAmount.ExchangeRate;
                        else dstrow.Cells["StockMovementLineTaxAmountExchangeRate"].Value = null;
                    }
                    dstrow.Cells["StockMovementLineTaxExemptionReason"].Value = ti.TaxExemptionReason;
                    dstrow.Cells["StockMovementLineTaxDeclarationPeriod"].Value = ti.TaxDeclarationPeriod;

                }
            }
        }

        /// <summary>
        /// Copies the named payment columns along with the Tags that hold the lines, settlement and
        /// totals structures. The detail cells need their Tags to keep their data.
        /// </summary>
        public void populateGridPayments(DataGridView gridPaymentsXLS)
        {
            if (gridPaymentsXLS.Rows.Count > 1)
            {
                gridPayments.Rows.Clear();


                for (int idx = 0; idx < gridPaymentsXLS.Rows.Count; idx++)
                {
                    if (Util.isGridRowEmpty(gridPaymentsXLS, idx)) continue;

                    int rindx = gridPayments.Rows.Add();

                    DataGridViewRow dstrow = gridPayments.Rows[rindx];

                    dstrow.Cells["PaymentsRefNo"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsRefNo"].Value;

                    dstrow.Cells["PaymentsPeriod"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsPeriod"].Value;
                    dstrow.Cells["PaymentsPeriodYear"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsPeriodYear"].Value;

                    dstrow.Cells["PaymentsTransactionID"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsTransactionID"].Value;
                    dstrow.Cells["PaymentsTransactionDate"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsTransactionDate"].Value;

                    dstrow.Cells["PaymentsPaymentMethod"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsPaymentMethod"].Value;
                    dstrow.Cells["PaymentsDescription"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsDescription"].Value;

                    dstrow.Cells["PaymentsBatchID"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsBatchID"].Value;
                    dstrow.Cells["PaymentsSystemID"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsSystemID"].Value;
                    dstrow.Cells["PaymentsSourceID"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsSourceID"].Value;

                    dstrow.Cells["PaymentsLines"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsLines"].Value;
                    dstrow.Cells["PaymentsLines"].Tag = gridPaymentsXLS.Rows[idx].Cells["PaymentsLines"].Tag;
                    dstrow.Cells["PaymentsSettlement"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsSettlement"].Value;
                    dstrow.Cells["PaymentsSettlement"].Tag = gridPaymentsXLS.Rows[idx].Cells["PaymentsSettlement"].Tag;

                    dstrow.Cells["PaymentsDocumentTotals"].Value = gridPaymentsXLS.Rows[idx].Cells["PaymentsDocumentTotals"].Value;
                    dstrow.Cells["PaymentsDocumentTotals"].Tag = gridPaymentsXLS.Rows[idx].Cells["PaymentsDocumentTotals"].Tag;

                }

                // Recomputes the payment count and totals from the lines Tags just copied in.
                calculatePayments();

                if (gridPayments.Rows.Count > 0)
                {
                    // Moving to column 3 and back to 0 forces a current-cell change on row 0; this
                    // needs at least four columns.
                    gridPayments.CurrentCell = gridPayments.Rows[0].Cells[3];
                    gridPayments.CurrentCell = gridPayments.Rows[0].Cells[0];
                }
            }
        }
        /// <summary>
        /// Unlike the other populate methods, this one binds a DataTable built from the import grid
        /// instead of adding rows one by one.
        /// </summary>
        public void populateGridProducts(DataGridView gridProductsXLS)
        {
            if (gridProductsXLS.Rows.Count > 1)
            {
                DataTable dt = Util.getDataTableFromGrid(gridProductsXLS);
                gridProducts.DataSource = dt;

                // Tax Tags cannot travel through the DataTable, so they are copied row by row by
                // index. This relies on the bound grid's rows following the source row order. The
                // constructor creates the grid's handle early so that this binding keeps those
                // Tags.
                for (int idx = 0; idx < gridProductsXLS.Rows.Count; idx++)
                {
                    if (gridProductsXLS.Rows[idx].Cells["ProductTax"].Tag != null)
                        gridProducts.Rows[idx].Cells["ProductTax"].Tag = gridProductsXLS.Rows[idx].Cells["ProductTax"].Tag;
                }
            }

            // populateGridUOM runs even when the import grid held one row or fewer and nothing was
            // bound.
            Application.DoEvents();

            populateGridUOM();
        }

        /// <summary>
        /// Mirrors populateGridSales for supplier invoices: named cells are copied with their
        /// structure Tags, then totals are recalculated and the current cell is moved.
        /// </summary>
        public void populateGridPurchases(DataGridView gridPurchasesXLS)
        {
            if (gridPurchasesXLS.Rows.Count > 1)
            {
                gridPurchases.Rows.Clear();

                for (int idx = 0; idx < gridPurchasesXLS.Rows.Count; idx++)
                {
                    if (Util.isGridRowEmpty(gridPurchasesXLS, idx)) continue;

                    int rindx = gridPurchases.Rows.Add();

                    DataGridViewRow dstrow = gridPurchases.Rows[rindx];

                    dstrow.Cells["PurchasesInvoiceNo"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesInvoiceNo"].Value;
                    dstrow.Cells["PurchasesSupplierInfo"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesSupplierInfo"].Value;
                    dstrow.Cells["PurchasesSupplierInfo"].Tag = gridPurchasesXLS.Rows[idx].Cells["PurchasesSupplierInfo"].Tag;

                    dstrow.Cells["PurchasesAccountID"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesAccountID"].Value;
                    dstrow.Cells["PurchasesBranchStoreNumber"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesBranchStoreNumber"].Value;

                    dstrow.Cells["PurchasesPeriod"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesPeriod"].Value;
                    dstrow.Cells["PurchasesPeriodYear"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesPeriodYear"].Value;
                    dstrow.Cells["PurchasesInvoiceDate"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesInvoiceDate"].Value;
                    dstrow.Cells["PurchasesInvoiceType"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesInvoiceType"].Value;

                    dstrow.Cells["PurchasesShipTo"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesShipTo"].Value;
                    dstrow.Cells["PurchasesShipTo"].Tag = gridPurchasesXLS.Rows[idx].Cells["PurchasesShipTo"].Tag;

                    dstrow.Cells["PurchasesShipFrom"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesShipFrom"].Value;
                    dstrow.Cells["PurchasesShipFrom"].Tag = gridPurchasesXLS.Rows[idx].Cells["PurchasesShipFrom"].Tag;
                    dstrow.Cells["PurchasesPaymentTerms"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesPaymentTerms"].Value;
                    dstrow.Cells["PurchasesSelfBillingIndicator"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesSelfBillingIndicator"].Value;
                    dstrow.Cells["PurchasesSourceID"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesSourceID"].Value;

                    dstrow.Cells["PurchasesGLPostingDate"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesGLPostingDate"].Value;
                    dstrow.Cells["PurchasesBatchID"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesBatchID"].Value;
                    dstrow.Cells["PurchasesSystemID"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesSystemID"].Value;
                    dstrow.Cells["PurchasesTransactionID"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesTransactionID"].Value;

                    dstrow.Cells["PurchasesReceiptNumbers"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesReceiptNumbers"].Value;
                    dstrow.Cells["PurchasesLines"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesLines"].Value;
                    dstrow.Cells["PurchasesLines"].Tag = gridPurchasesXLS.Rows[idx].Cells["PurchasesLines"].Tag;
                    dstrow.Cells["PurchasesSettlement"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesSettlement"].Value;
                    dstrow.Cells["PurchasesSettlement"].Tag = gridPurchasesXLS.Rows[idx].Cells["PurchasesSettlement"].Tag;
                    dstrow.Cells["PurchasesDocumentTotals"].Value = gridPurchasesXLS.Rows[idx].Cells["PurchasesDocumentTotals"].Value;
                    dstrow.Cells["PurchasesDocumentTotals"].Tag = gridPurchasesXLS.Rows[idx].Cells["PurchasesDocumentTotals"].Tag;

                }

                // Totals are recomputed from the lines Tags after every row is copied.
                calculatePurchases();

                if (gridPurchases.Rows.Count > 0)
                {
                    // The move to column 3 and back to 0 forces the current-cell change for row 0.
                    gridPurchases.CurrentCell = gridPurchases.Rows[0].Cells[3];
                    gridPurchases.CurrentCell = gridPurchases.Rows[0].Cells[0];
                }

            }
        }
        /// <summary>
        /// Copies customer invoices by column name along with their structure Tags (customer,
        /// ship-to, ship-from, lines, settlement, totals). Then it recalculates the totals and
        /// moves the current cell.
        /// </summary>
        public void populateGridSales(DataGridView gridSalesXLS)
        {
            if (gridSalesXLS.Rows.Count > 1)
            {
                gridSales.Rows.Clear();

                for (int idx = 0; idx < gridSalesXLS.Rows.Count; idx++)
                {
                    if (Util.isGridRowEmpty(gridSalesXLS, idx)) continue;

                    int rindx = gridSales.Rows.Add();

                    DataGridViewRow dstrow = gridSales.Rows[rindx];

                    dstrow.Cells["SalesInvoiceNo"].Value = gridSalesXLS.Rows[idx].Cells["SalesInvoiceNo"].Value;
                    dstrow.Cells["SalesCustomerInfo"].Value = gridSalesXLS.Rows[idx].Cells["SalesCustomerInfo"].Value;
                    dstrow.Cells["SalesCustomerInfo"].Tag = gridSalesXLS.Rows[idx].Cells["SalesCustomerInfo"].Tag;

                    dstrow.Cells["SalesAccountID"].Value = gridSalesXLS.Rows[idx].Cells["SalesAccountID"].Value;
                    dstrow.Cells["SalesBranchStoreNumber"].Value = gridSalesXLS.Rows[idx].Cells["SalesBranchStoreNumber"].Value;

                    dstrow.Cells["SalesPeriod"].Value = gridSalesXLS.Rows[idx].Cells["SalesPeriod"].Value;
                    dstrow.Cells["SalesPeriodYear"].Value = gridSalesXLS.Rows[idx].Cells["SalesPeriodYear"].Value;
                    dstrow.Cells["SalesInvoiceDate"].Value = gridSalesXLS.Rows[idx].Cells["SalesInvoiceDate"].Value;

                    dstrow.Cells["SalesInvoiceType"].Value = gridSalesXLS.Rows[idx].Cells["SalesInvoiceType"].Value;

                    dstrow.Cells["SalesShipTo"].Value = gridSalesXLS.Rows[idx].Cells["SalesShipTo"].Value;
                    dstrow.Cells["SalesShipTo"].Tag = gridSalesXLS.Rows[idx].Cells["SalesShipTo"].Tag;

                    dstrow.Cells["SalesShipFrom"].Value = gridSalesXLS.Rows[idx].Cells["SalesShipFrom"].Value;
                    dstrow.Cells["SalesShipFrom"].Tag = gridSalesXLS.Rows[idx].Cells["SalesShipFrom"].Tag;

                    dstrow.Cells["SalesPaymentTerms"].Value = gridSalesXLS.Rows[idx].Cells["SalesPaymentTerms"].Value;

                    dstrow.Cells["SalesSelfBillingIndicator"].Value = gridSalesXLS.Rows[idx].Cells["SalesSelfBillingIndicator"].Value;
                    dstrow.Cells["SalesSourceID"].Value = gridSalesXLS.Rows[idx].Cells["SalesSourceID"].Value;

                    dstrow.Cells["SalesGLPostingDate"].Value = gridSalesXLS.Rows[idx].Cells["SalesGLPostingDate"].Value;
                    dstrow.Cells["SalesBatchID"].Value = gridSalesXLS.Rows[idx].Cells["SalesBatchID"].Value;
                    dstrow.Cells["SalesSystemID"].Value = gridSalesXLS.Rows[idx].Cells["SalesSystemID"].Value;
                    dstrow.Cells["SalesTransactionID"].Value = gridSalesXLS.Rows[idx].Cells["SalesTransactionID"].Value;

                    dstrow.Cells["SalesReceiptNumbers"].Value = gridSalesXLS.Rows[idx].Cells["SalesReceiptNumbers"].Value;
                    dstrow.Cells["SalesLines"].Value = gridSalesXLS.Rows[idx].Cells["SalesLines"].Value;
                    dstrow.Cells["SalesLines"].Tag = gridSalesXLS.Rows[idx].Cells["SalesLines"].Tag;
                    dstrow.Cells["SalesSettlement"].Value = gridSalesXLS.Rows[idx].Cells["SalesSettlement"].Value;
                    dstrow.Cells["SalesSettlement"].Tag = gridSalesXLS.Rows[idx].Cells["SalesSettlement"].Tag;
                    dstrow.Cells["SalesDocumentTotals"].Value = gridSalesXLS.Rows[idx].Cells["SalesDocumentTotals"].Value;
                    dstrow.Cells["SalesDocumentTotals"].Tag = gridSalesXLS.Rows[idx].Cells["SalesDocumentTotals"].Tag;

                }

                // Recomputes the sales totals from the lines Tags copied above.
                calculateSales();

                if (gridSales.Rows.Count > 0)
                {
                    gridSales.CurrentCell = gridSales.Rows[0].Cells[3];
                    gridSales.CurrentCell = gridSales.Rows[0].Cells[0];
                }

            }
        }
        /// <summary>
        /// Builds one row per tax type, sorted by key. Each row's Tag gets one detail per tax code,
        /// all with country BG. For example, a key with codes {"110", "120"} gives one row with a
        /// Tag of two details and the value 2.
        /// </summary>
        public void populateGridTaxes(Dictionary<string, SortedSet<string>> dict)
        {
            // An empty dictionary leaves the existing tax rows in place.
            if (dict.Count < 1) return;

            gridTaxes.Rows.Clear();



            foreach (KeyValuePair<string, SortedSet<string>> item in dict.OrderBy(x => x.Key))
            {
                List<TaxTableTaxTableEntryTaxCodeDetails> listDetails = new List<TaxTableTaxTableEntryTaxCodeDetails>();

                int rindx = gridTaxes.Rows.Add();

                DataGridViewRow dstrow = gridTaxes.Rows[rindx];

                dstrow.Cells["TaxesTaxType"].Value = item.Key;
                // The description is looked up in the database. When it comes back null or blank,
                // the tax type key is shown instead.
                dstrow.Cells["TaxesTaxTypeDescription"].Value = db.getTaxTypeDescrByTaxType(item.Key);

                if (dstrow.Cells["TaxesTaxTypeDescription"].Value == null
                    || string.IsNullOrWhiteSpace(dstrow.Cells["TaxesTaxTypeDescription"].Value.ToString()))
                    dstrow.Cells["TaxesTaxTypeDescription"].Value = item.Key;

                // A SortedSet hands the codes back in sorted order, so duplicate codes were
                // already merged before this point.
                foreach (string taxcode in item.Value)
                {
                    TaxTableTaxTableEntryTaxCodeDetails det = new TaxTableTaxTableEntryTaxCodeDetails();
                    det.Country = TaxTableTaxTableEntryTaxCodeDetailsCountry.BG;
                    det.TaxCode = taxcode;

                    listDetails.Add(det);
                }

                dstrow.Cells["TaxesDetails"].Tag = listDetails.ToArray();
                dstrow.Cells["TaxesDetails"].Value = listDetails.Count;
            }


        }
        /// <summary>
        /// Stores the import sheet, start row and column array only when all three are usable. A
        /// null array, a null sheet or a start row of zero or below leaves the earlier values in
        /// place.
        /// </summary>
        public void setExcelProps(DataTable sheet, int startRow, string[] retArr)
        {
            if (retArr == null) return;

            using (new ZalteNor.auxl.WaitCursor())
            {

                if (sheet != null && startRow > 0)
                {
                    excelArr = retArr;
                    excelStartRow = startRow;
                    excelDT = sheet;
                }
            }
        }
        /// <summary>
        /// Writes the same column array and start row as setExcelProps, so whichever runs last
        /// wins. This method also sets the sheet name but leaves excelDT unchanged.
        /// </summary>
        public void setExcelSettings(string[] arr, int row, string sheet)
        {
            excelArr = arr;
            excelStartRow = row;
            excelSheet = sheet;
        }

        private string[] excelArr = null;
        private int excelStartRow = 0;
        private string excelSheet = null;
        /// <summary>
        /// Resets the fields, then fills them from a stored audit file when one is found, or from
        /// the firm's data when none is found.
        /// </summary>
        public void setFormHeader()
        {
            if (FirmID == -1)
            {
                Text = @"ZalteNor - Стандартен одитен файл за данъчни цели";
            }
            else
            {
                using (new ZalteNor.auxl.WaitCursor())
                {
                    string ft = @"";

                    // The field is cleared first so that a file from an earlier call cannot be
                    // shown if this load finds nothing.
                    _auditFile = null;

                    initFields();

                    string oldperiod = "";

                    // An old period is loaded by its record ID. Its Period and FileType are then
                    // taken from the file itself, replacing the values set by the caller.
                    if (OldPeriodID > -1) //Old period
                    {
                        oldperiod = " / (минал период)";

                        DataTable dt = db.getDataByID(OldPeriodID);
                        if (dt.Rows.Count > 0)
                        {
                            // The "xml" column is parsed as an XML document. Invalid XML makes
                            // XDocument.Parse throw out of this method.
                            XDocument xdoc = XDocument.Parse(dt.Rows[0]["xml"].ToString());

                            _auditFile = new XmlToAF().loadXml(xdoc);
                            Period = Util.formPeriodFromAF(_auditFile);

                            // The header comment, lowercased, is used as the file type. It
                            // defaults to "m" when the file has no header or no comment. If no
                            // record is found, FileType keeps its earlier value and _auditFile
                            // stays null.
                            string ftp = @"m";
                            if ((_auditFile.Header != null) && (_auditFile.Header.HeaderComment != null))
                                ftp = _auditFile.Header.HeaderComment.ToString().ToLower();

                            FileType = ftp;  

                        }
                    }
                    else
                    {
                        // Current data is looked up by firm and file type. A null or blank result
                        // means nothing is cached, so the firm data is used instead.
                        string curdata = db.getCurrentData(FirmID, FileType);

                        if (!string.IsNullOrWhiteSpace(curdata))
                        {
                            XDocument xdoc = XDocument.Parse(curdata);

                            // The string passed to XmlToAF is a source label, unlike the
                            // old-period load, which passes none.
                            _auditFile = new XmlToAF("вътрешен кеш.").loadXml(xdoc);
                        }
                    }


                    // For example, FileType "a" on an old period gives the title ending "Годишен /
                    // (минал период)"; an unknown type leaves only the suffix.
                    switch (FileType)
                    {
                        case @"m": ft = "Месечен"; break;
                        case @"a": ft = "Годишен"; break;
                        case @"d": ft = "Поискан"; break;
                    }
                    Text = string.Format(@"ZalteNor / {0}({1}) / {2} / {3}",
                        FirmName, FirmRegNumber, Period, ft + oldperiod);

                    if (_auditFile != null)
                    {
                        populateControls(_auditFile);
                        // The parsed file is dropped once the controls hold its data, so the form
                        // keeps no copy of it.
                        _auditFile = null;
                    }
                    else
                    {
                        setFirmDataToControls();

                    }

                }
            }
        }

        /// <summary>
        /// Used when the caller computes ledger totals itself. Amounts are shown with two decimals,
        /// so 1234.5 appears as "1234.50".
        /// </summary>
        public void setGeneralLedgerEntriesFields(int rowCounts, decimal debit, decimal credit)
        {
            lblNumberOfEntries.Text = "Брой записи: " + rowCounts;
            lblTotalDebit.Text = "Сума Дебит:  " + debit.ToString("0.00");
            lblTotalCredit.Text = "Сума Кредит: " + credit.ToString("0.00");
        }

        /// <summary>
        /// DoEvents lets the status label repaint while long work is still running on the UI
        /// thread.
        /// </summary>
        public void showStatus(string status)
        {
            toolStripStatusLabel1.Text = status;
            Application.DoEvents();
        }


        /// <summary>
        /// Counts every payment line in every non-empty row and totals its amount as debit or
        /// credit by its indicator. For example, lines D 100, C 40 and one with no amount give 3
        /// entries, debit 100.00 and credit 40.00.
        /// </summary>
        private void calculatePayments()
        {
            int transactionscount = 0;
            decimal totDebit = 0, totCredit = 0;

            // This local refers to gridPayments; the rest of the method reads payment rows through
            // it.
            DataGridView gridSales = gridPayments;

            for (int rindx = 0; rindx < gridSales.Rows.Count; rindx++)
            {
                if (Util.isGridRowEmpty(gridSales, rindx)) continue;

                // A row with no lines Tag adds nothing to the count or the totals.
                PaymentsPaymentPaymentLine[] transLine = (PaymentsPaymentPaymentLine[])gridSales.Rows[rindx].Cells["PaymentsLines"].Tag;
                if (transLine != null)
                {
                    foreach (PaymentsPaymentPaymentLine row in transLine)
                    {
                        //ukupen oborot
                        if (row.PaymentLineAmount != null)
                        {
                            // Lines with any indicator other than D or C are counted but add no
                            // amount.
                            switch (row.DebitCreditIndicator)
                            {
                                case PaymentsPaymentPaymentLineDebitCreditIndicator.D:
                                    totDebit += row.PaymentLineAmount.Amount;
                                    break;
                                case PaymentsPaymentPaymentLineDebitCreditIndicator.C:
                                    totCredit += row.PaymentLineAmount.Amount;
                                    break;
                            }
                        }

                        transactionscount++;
                    }
                }
            }

            lblNumberOfPayments.Text = "Брой записи: " + transactionscount;
            lblTotalDebitPayments.Text = "Сума Дебит:  " + totDebit.ToString("0.00");
            lblTotalCreditPayments.Text = "Сума Кредит: " + totCredit.ToString("0.00");

        }
    }
}
