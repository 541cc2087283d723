/*
 * Edits one schema structure kept in the Tag of a caller's DataGridView cell, in a modal grid. The
 * caller calls a set* method, which stores a key in grid.Tag, builds the columns and loads rows
 * from cell.Tag. The OK handler and most grid handlers switch on that key, so this call must run
 * before the form is shown. On OK the matching return* method rebuilds the structure into cell.Tag
 * with a summary in cell.Value, or clears both when required fields are missing. Button columns
 * open child forms on their own cells, so nested structures are edited recursively.
 */
namespace ZalteNor.auxl 
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using BG.SAFT.Schema.XSD;

    using ZalteNor.interfaces;
    using ZalteNor.model;
    using ZalteNor.noms;

    /// <summary>
    /// One instance edits one cell. Child instances are created for nested cells and get
    /// hideOptional and firmID from their parent. The IExcelProps members let a spreadsheet import
    /// fill the amount editor: setExcelSettings keeps the import choices, and setExcelProps
    /// converts a DataTable into grid rows.
    /// </summary>
    public class GridViewForm : Form, IExcelProps
    {
        /// <summary>
        /// The cell being edited, owned by the caller's grid. Each set* method casts its Tag to the
        /// structure type it handles, so Tag must be null or that type. Each return* method
        /// replaces Tag with a newly built structure and Value with a summary text or count, or
        /// sets both to null.
        /// </summary>
        private DataGridViewCell cell;
        /// <summary>
        /// Only the constructor that takes a MainForm assigns this.
        /// calculateGeneralLedgerEntriesFields reports transaction counts and debit and credit sums
        /// through it.
        /// </summary>
        private MainForm mf;
        /// <summary>
        /// Currency code given to the zero AmountStructure that setTaxInformationStructure creates
        /// for a tax line without a TaxAmount. This way every loaded tax row has an amount object
        /// behind its button cell.
        /// </summary>
        private const string CURRENCY = "EUR";

        /// <summary>
        /// Controls created in InitializeComponent. lblDebit and lblCredit start hidden and are
        /// shown only by calculateTransactionLines. toolStripStatusLabel1 reports how long
        /// processSheet took.
        /// </summary>
        private Button btnClose;
        private Button btnOK;
        private DataGridView grid;
        private Label lblDebit;
        private Label lblCredit;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;

        /// <summary>
        /// Import choices stored by setExcelSettings as part of the IExcelProps contract.
        /// </summary>
        private string[] excelArr = null;
        private int excelStartRow = 0;
        private string excelSheet = null;

        /// <summary>
        /// When true, many set* methods hide the columns they list right after adding them. Hidden
        /// columns keep their indices, so the positional checks in gridCellContentClick still
        /// match. The flag is handed to every child form.
        /// </summary>
        private bool hideOptional = false;

        /// <summary>
        /// Firm id passed to NomCurrency when F2 opens the currency lookup, and handed down to
        /// every child form.
        /// </summary>
        private int firmID = 0;

        /// <summary>
        /// Designer container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Base constructor that the other constructors chain to. It builds the controls, keeps the
        /// edited cell and the firm id, and places the form at the cell.
        /// </summary>
        public GridViewForm(DataGridViewCell cell, int firmID)
        {
            this.InitializeComponent();
            Icon = Properties.Resources.saft;
            this.cell = cell;
            // InitializeComponent sets CenterParent, under which Location is not used when the
            // dialog opens. Manual makes the point assigned below take effect.
            StartPosition = FormStartPosition.Manual;
            // Util.getCellXY receives the edited cell's grid, row and column. Its result becomes
            // the form's top-left corner.
            Point point = Util.getCellXY(cell.DataGridView, cell.RowIndex, cell.ColumnIndex);
            Location = point;
            this.firmID = firmID;
        }

        public GridViewForm(DataGridViewCell cell, Point location, int firmID)
            :this(cell, firmID)
        {
            
        }


        /// <summary>
        /// For an editor opened from MainForm. The firm id and hideOptional come from mf, and mf is
        /// kept so the Transactions editor can report totals back through
        /// calculateGeneralLedgerEntriesFields.
        /// </summary>
        public GridViewForm(MainForm mf, DataGridViewCell cell, Point location)
            : this(cell, location, mf.FirmID)
        {
            this.mf = mf;
            this.hideOptional = mf.HideOptional;
        }

        /// <summary>
        /// Used for every child editor in gridCellContentClick. It passes the parent's hideOptional
        /// and firmID on, so a whole chain of nested editors shares both settings.
        /// </summary>
        public GridViewForm(bool hideOptional, DataGridViewCell cell, Point location, int firmID)
            : this(cell, location, firmID)
        {
            this.hideOptional = hideOptional;
        }

        #region evt

        /// <summary>
        /// Closes without calling any return* method, so the edited cell keeps its earlier Tag and
        /// Value. Results that child editors already wrote live in this form's grid cells and are
        /// not copied anywhere.
        /// </summary>
        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Commits the edit. grid.Tag holds the key a set* method stored, and each case calls the
        /// return* method for that key, which reads the rows and writes cell.Tag and cell.Value.
        /// The key strings here and in the set* methods must match exactly. A key without a case
        /// only closes the form, and the cell keeps its old content.
        /// </summary>
        private void BtnOKClick(object sender, EventArgs e)
        {
            // grid.Tag is an object; ToString returns the key string assigned in the set* method.
            switch(grid.Tag.ToString())
            {
                case "AddressStructure":
                    returnAddressStructure();
                    break;
                case "AddressStructureArr":
                    returnAddressStructureArr();
                    break;
                case "AmountStructure":
                    returnAmountStructure();
                    break;
                case "AnalysisStructure":
                    returnAnalysisStructure();
                    break;
                case "BankAccountStructureArr":
                    returnBankAccountStructureArr();
                    break;
                case "CompanyStructure":
                    returnCompanyStructure();
                    break;
                case "ContactInformationStructureArr":
                    returnContactInformationStructureArr();
                    break;
                case "InvoiceStructureCustomerInfo":
                    returnInvoiceStructureCustomerInfo();
                    break;
                case "InvoiceStructureInvoiceDocumentTotals":
                    returnInvoiceStructureInvoiceDocumentTotals();
                    break;
                case "InvoiceStructureInvoiceLineArr":
                    returnInvoiceStructureInvoiceLineArr();
                    break;
                case "InvoiceStructureInvoiceLineDelivery":
                    returnInvoiceStructureInvoiceLineDelivery();
                    break;
                case "InvoiceStructureInvoiceLineDeliveryDeliveryPeriod":
                    returnInvoiceStructureInvoiceLineDeliveryDeliveryPeriod();
                    break;
                case "InvoiceStructureInvoiceLineOrderReferencesArr":
                    returnInvoiceStructureInvoiceLineOrderReferencesArr();
                    break;
                case "InvoiceStructureInvoiceLineReferences":
                    returnInvoiceStructureInvoiceLineReferences();
                    break;
                case "InvoiceStructureInvoiceLineReferencesCreditNote":
                    returnInvoiceStructureInvoiceLineReferencesCreditNote();
                    break;
                case "InvoiceStructureInvoiceSettlement":
                    returnInvoiceStructureInvoiceSettlement();
                    break;
                case "InvoiceStructureSupplierInfo":
                    returnInvoiceStructureSupplierInfo();
                    break;
                case "MovementOfGoodsStockMovementDocumentReference":
                    returnMovementOfGoodsStockMovementDocumentReference();
                    break;
                case "PaymentsPaymentPaymentDocumentTotals":
                    returnPaymentsPaymentPaymentDocumentTotals();
                    break;
                case "PaymentsPaymentPaymentLineArr":
                    returnPaymentsPaymentPaymentLineArr();
                    break;
                case "PaymentsPaymentPaymentSettlement":
                    returnPaymentsPaymentPaymentSettlement();
                    break;
                case "PersonNameStructure":
                    returnPersonNameStructure();
                    break;
                case "ShippingPointStructure":
                    returnShippingPointStructure();
                    break;
                case "PhysicalStockPhysicalStockEntryStockCharacteristics":
                    returnPhysicalStockPhysicalStockEntryStockCharacteristics();
                    break;
                case "SortCodeStructure":
                    returnSortCodeStructure();
                    break;
                case "TaxIDStructureArr":
                    returnTaxIDStructureArr();
                    break;
                case "TaxInformationStructure":
                    returnTaxInformationStructure();
                    break;
                case "TaxTableTaxTableEntryTaxCodeDetailsArr":
                    returnTaxTableTaxTableEntryTaxCodeDetailsArr();
                    break;
                case "TaxTypeCode":
                    returnTaxTypeCode();
                    break;
                case "Transactions":
                    returnTransactions();
                    break;
                case "TransactionLines":
                    returnTransactionLines();
                    break;
            }

            // Runs after the return* call, so when ShowDialog returns to the opener the cell
            // already holds the new structure and summary.
            Close();
        }

        /// <summary>
        /// Opens a nested editor when a button column that stands for an inner structure is
        /// clicked. The child is built on the clicked cell and loads that cell's Tag through the
        /// set* method chosen here. On OK it writes the new inner structure back into the same
        /// cell's Tag and a summary into its Value, where this form's return* method later picks it
        /// up. ShowDialog blocks until the child closes.
        /// </summary>
        private void gridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on column headers arrive with RowIndex -1 and open nothing.
            if (e.RowIndex >= 0)
            {
                GridViewForm gwf;
                // The column numbers below are positions in the AddRange lists of the matching
                // set* methods, counting hidden columns. Reordering those lists means updating
                // these numbers.
                switch(grid.Tag.ToString())
                {
                    // Column 2 is AnalysisAmount, the third column added by setAnalysisStructure.
                    case "AnalysisStructure":
                        if (e.ColumnIndex == 2)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setAmountStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    // Column 3 is SortCode. Its Tag holds the SortCodeStructure that
                    // returnBankAccountStructureArr reads.
                    case "BankAccountStructureArr":
                        if (e.ColumnIndex == 3)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setSortCodeStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    case "CompanyStructure":
                        // In setCompanyStructure order, 3 is Address, 4 Contact, 5 TaxRegistration
                        // and 6 BankAccount. Address opens the array editor because
                        // setCompanyStructure stores the whole AddressStructure array in that Tag.
                        switch(e.ColumnIndex)
                        {
                            case 3:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setAddressStructureArr();
                                gwf.ShowDialog();
                                break;
                            case 4:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setContactInformationStructureArr();
                                gwf.ShowDialog();
                                break;
                            case 5:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setTaxIDStructureArr();
                                gwf.ShowDialog();
                                break;
                            case 6:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setBankAccountStructureArr();
                                gwf.ShowDialog();
                                break;
                        }
                        break;
                    case "ContactInformationStructureArr":
                        // Column 0 is ContactPerson, whose Tag holds the PersonNameStructure that
                        // the person editor loads and replaces.
                        if (e.ColumnIndex == 0)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setPersonNameStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    case "InvoiceStructureInvoiceDocumentTotals":
                        // Column 0 is TaxInformationTotals, whose Tag holds a
                        // TaxInformationStructure array.
                        if (e.ColumnIndex == 0)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setTaxInformationStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    case "InvoiceStructureInvoiceLineArr":
                        // Positions in setInvoiceStructureInvoiceLineArr: 2 Analysis, 3
                        // OrderReferences, 4 ShipTo, 5 ShipFrom, 9 Delivery, 15 References, 17
                        // InvoiceLineAmount, 19 ShippingCostsAmount, 20 TaxInformation. ShipTo and
                        // ShipFrom share the shipping point editor, and the two amount columns
                        // share the amount editor.
                        switch(e.ColumnIndex)
                        {
                            case 2:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setAnalysisStructure();
                                gwf.ShowDialog();
                                break;
                            case 3:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setInvoiceStructureInvoiceLineOrderReferencesArr();
                                gwf.ShowDialog();
                                break;
                            case 4:
                            case 5:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setShippingPointStructure();
                                gwf.ShowDialog();
                                break;
                            case 9:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setInvoiceStructureInvoiceLineDelivery();
                                gwf.ShowDialog();
                                break;
                            case 15:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setInvoiceStructureInvoiceLineReferences();
                                gwf.ShowDialog();
                                break;
                            case 17:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setAmountStructure();
                                gwf.ShowDialog();
                                break;
                            case 19:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setAmountStructure();
                                gwf.ShowDialog();
                                break;
                            case 20:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setTaxInformationStructure();
                                gwf.ShowDialog();
                                break;
                        }
                        break;
                    case "InvoiceStructureInvoiceLineDelivery":
                        // Column 1 is DeliveryPeriod, whose Tag holds the period object.
                        if (e.ColumnIndex == 1)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setInvoiceStructureInvoiceLineDeliveryDeliveryPeriod();
                            gwf.ShowDialog();
                        }
                        break;
                    case "InvoiceStructureInvoiceLineReferences":
                        // Column 0 is CreditNote, whose Tag holds the credit note object.
                        if (e.ColumnIndex == 0)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setInvoiceStructureInvoiceLineReferencesCreditNote();
                            gwf.ShowDialog();
                        }
                        break;
                    case "InvoiceStructureInvoiceLineReferencesCreditNote":
                        if (e.ColumnIndex == 0)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setInvoiceStructureInvoiceLineReferencesCreditNote();
                            gwf.ShowDialog();
                        }
                        break;
                    case "InvoiceStructureInvoiceSettlement":
                        // Column 1 is SettlementAmount, whose Tag holds the AmountStructure.
                        if (e.ColumnIndex == 1)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setAmountStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    // The customer and supplier editors both place BillingAddress third, so one
                    // branch serves both.
                    case "InvoiceStructureCustomerInfo":
                    case "InvoiceStructureSupplierInfo":
                        if (e.ColumnIndex == 2)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setAddressStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    case "PaymentsPaymentPaymentDocumentTotals":
                        // Column 0 is TaxInformationTotals.
                        if (e.ColumnIndex == 0)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setTaxInformationStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    case "PaymentsPaymentPaymentLineArr":
                        // Positions in setPaymentsPaymentPaymentLineArr: 3 Analysis, 9
                        // PaymentLineAmount, 10 TaxInformation.
                        switch (e.ColumnIndex)
                        {
                            case 3:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setAnalysisStructure();
                                gwf.ShowDialog();
                                break;
                            case 9:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setAmountStructure();
                                gwf.ShowDialog();
                                break;
                            case 10:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setTaxInformationStructure();
                                gwf.ShowDialog();
                                break;
                        }
                        break;
                    case "PaymentsPaymentPaymentSettlement":
                        // Column 1 is SettlementAmount.
                        if (e.ColumnIndex == 1)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setAmountStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    case "ShippingPointStructure":
                        // Column 5 is Address, the last column of setShippingPointStructure.
                        if (e.ColumnIndex == 5)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setAddressStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    case "SortCodeStructure":
                        // Column 4 is Contact. Column 3, Address, is a plain text column holding a
                        // country code and opens nothing.
                        switch (e.ColumnIndex)
                        {
                            case 4:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setContactInformationStructureArr();
                                gwf.ShowDialog();
                                break;
                        }
                        break;
                    case "TaxInformationStructure":
                        // Column 5 is TaxAmount, whose Tag holds the AmountStructure.
                        if (e.ColumnIndex == 5)
                        {
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setAmountStructure();
                            gwf.ShowDialog();
                        }
                        break;
                    case "Transactions":
                        // Column 13 is TransactionLine. The transaction's id (column 0), date (3)
                        // and description (6) are read only to build the child's title, and empty
                        // cells give empty strings.
                        if (e.ColumnIndex == 13)
                        {
                            string transactionID = "", transactionDate = "", transactionDescr = "";
                            if (grid.Rows[e.RowIndex].Cells[0].Value != null)
                                transactionID = grid.Rows[e.RowIndex].Cells[0].Value.ToString();
                            if (grid.Rows[e.RowIndex].Cells[3].Value != null)
                                transactionDate = grid.Rows[e.RowIndex].Cells[3].Value.ToString();
                            if (grid.Rows[e.RowIndex].Cells[6].Value != null)
                                transactionDescr = grid.Rows[e.RowIndex].Cells[6].Value.ToString();
                            gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                            gwf.setTransactionLines(transactionID, transactionDate, transactionDescr);
                            gwf.ShowDialog();
                        }
                        break;
                    case "TransactionLines":
                        // Positions in setTransactionLines: 3 Analysis, 9 DebitAmount, 10
                        // CreditAmount, 11 TaxInformation. When a child amount editor returns, its
                        // new Value raises CellValueChanged, which re-totals the debit and credit
                        // labels.
                        switch (e.ColumnIndex)
                        {
                            case 3:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setAnalysisStructure();
                                gwf.ShowDialog();
                                break;
                            case 9:
                            case 10:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setAmountStructure();
                                gwf.ShowDialog();
                                break;
                            case 11:
                                gwf = new GridViewForm(hideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex],
                                               Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), firmID);
                                gwf.setTaxInformationStructure();
                                gwf.ShowDialog();
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on every value change, including values that set* methods write while loading and
        /// values child editors write on return. For tax columns 3 (TaxBase) and 5 (TaxAmount), and
        /// for AnalysisAmount, it rewrites a parseable value as text with two decimals. For
        /// transaction-line amounts it hands over to calculateTransactionLines.
        /// </summary>
        private void gridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            decimal dec;
            switch(grid.Tag.ToString())
            {
                case "TaxInformationStructure":
                    if (e.ColumnIndex == 3 || e.ColumnIndex == 5)
                    {
                        if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                        {
                            // The Equals check compares the formatted text with the stored object,
                            // so the rewrite happens only once. "12.5" becomes "12.50", which
                            // raises this event again, but "12.50" then equals its own formatting
                            // and nothing more is written. A decimal value never equals a string,
                            // so it is turned into text the same way. Parsing and formatting
                            // follow the current culture.
                            if(decimal.TryParse(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(),
                                out dec) && !dec.ToString("0.00").Equals(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
                                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dec.ToString("0.00");
                        }
                    }
                    break;
                case "TransactionLines":
                    // Only the DebitAmount and CreditAmount columns affect the totals.
                    if (e.ColumnIndex == 9 || e.ColumnIndex == 10)
                    {
                        calculateTransactionLines(e.RowIndex, e.ColumnIndex);
                    }
                    break;
                case "AnalysisStructure":
                    if (e.ColumnIndex == 2)
                    {
                        if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                        {
                            if (decimal.TryParse(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(),
                                out dec) && !dec.ToString("0.00").Equals(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
                                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dec.ToString("0.00");
                        }
                    }
                    break;
                default:
                    break;
            }

            
        }

        /// <summary>
        /// F2 opens a lookup for the current cell: the currency list in the amount editor's
        /// CurrencyCode column, or the payment method list in the invoice settlement's
        /// PaymentMechanism column. In every other editor or column the key is left to the grid.
        /// </summary>
        private void gridKeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.F2)
            {
                bool check;
                bool isPaymentMechanism = false;
                switch (grid.Tag.ToString())
                {
                    case "AmountStructure":
                        // The column is found by name, so this check does not depend on column
                        // order or hidden columns.
                        check = grid.CurrentCell != null && grid.CurrentCell.ColumnIndex == grid.Columns["CurrencyCode"].Index;
                        break;
                    case "InvoiceStructureInvoiceSettlement":
                        check = grid.CurrentCell != null && grid.CurrentCell.ColumnIndex == grid.Columns["PaymentMechanism"].Index;
                        isPaymentMechanism = true;
                        break;
                    default:
                        check = false;
                        break;
                }

                if(check)
                {
                    int ri = grid.CurrentCell.RowIndex;
                    if (isPaymentMechanism)
                        new NomPaymentMethod(grid.CurrentCell, true).ShowDialog();
                    else
                        new NomCurrency(firmID, grid.CurrentCell).ShowDialog();
                    // Keeps the F2 press from reaching the grid, where it would otherwise start
                    // editing the cell.
                    e.SuppressKeyPress = true;

                    // In these unbound grids the last row is the new-row line. If the lookup wrote
                    // a value there, marking the current cell dirty and then clean makes the grid
                    // register the change as an edit of that row.
                    if (ri == grid.Rows.Count - 1)
                    {
                        if (!Util.isGridRowEmpty(grid, ri))
                        {
                            grid.NotifyCurrentCellDirty(true);
                            grid.NotifyCurrentCellDirty(false);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Paints the 1-based row number centred in each row's header; for example, RowIndex 9
        /// draws "10". The header is widened to the text width plus 40 pixels whenever it is
        /// narrower and is never narrowed, so its width only grows as longer numbers appear.
        /// </summary>
        private void gridRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView gv = sender as DataGridView;
            string rowIndex = (e.RowIndex + 1).ToString();

            var centerFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            Size sTxt = TextRenderer.MeasureText(rowIndex, this.Font);
            if (gv.RowHeadersWidth < (sTxt.Width + 40))
            {
                gv.RowHeadersWidth = sTxt.Width + 40;
            }

            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, gv.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowIndex, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);

        }

        /// <summary>
        /// Re-totals after rows are deleted. The Transactions editor recomputes the main form's
        /// counts and sums, and the transaction-lines editor re-sums its debit and credit labels.
        /// </summary>
        private void gridRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            switch(grid.Tag.ToString())
            {
                case "Transactions":
                    calculateGeneralLedgerEntriesFields();
                    break;
                case "TransactionLines":
                    calculateTransactionLines();
                    break;
            }
        }
        #endregion

        #region IExcelProps

        /// <summary>
        /// IExcelProps entry for importing into the amount editor. A null column map ends the call
        /// at once. processSheet runs only for a non-null sheet and a startRow of at least 1.
        /// </summary>
        public void setExcelProps(DataTable sheet, int startRow, string[] retArr)
        {
            if (retArr == null)
                return;

            // The WaitCursor object is alive only inside this using block and is disposed when the
            // import returns or throws.
            using (new WaitCursor())
            {
                if (sheet != null && startRow > 0)
                {
                    processSheet(sheet, retArr, startRow);
                }
            }
        }

        /// <summary>
        /// Only stores the import choices; the conversion itself runs in setExcelProps.
        /// </summary>
        public void setExcelSettings(string[] arr, int row, string sheet)
        {
            excelArr = arr;
            excelStartRow = row;
            excelSheet = sheet;
        }
        #endregion
        #region aux


        /// <summary>
        /// Recomputes the figures the main form shows for the journal. tCount counts rows with at
        /// least one non-null cell, so the empty new-row line is not counted. Debit and Credit sum
        /// the Amount of every line stored in the TransactionLine Tags, with ItemElementName
        /// choosing the side. Example: two transactions, one with debit 100 and credit 100, the
        /// other with debit 50, credit 30 and credit 20, give tCount 2, Debit 150 and Credit 150.
        /// </summary>
        private void calculateGeneralLedgerEntriesFields()
        {
            decimal Debit, Credit;
            Debit = Credit = 0;
            int tCount = 0;
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                bool isEmpty = true;
                for (int j = 0; j < grid.Rows[i].Cells.Count; j++)
                {
                    // isEmpty stays true only while every cell seen so far is null. A single value
                    // in any column makes the row count.
                    isEmpty &= grid.Rows[i].Cells[j].Value == null;
                }
                if (!isEmpty)
                {
                    tCount++;
                }
            }
            for (int r = 0; r < grid.Rows.Count; r++)
            {
                if (grid.Rows[r].Cells["TransactionLine"].Tag != null)
                {
                    Object obj = grid.Rows[r].Cells["TransactionLine"].Tag;
                    GeneralLedgerEntriesJournalTransactionTransactionLine[] lineArr = (GeneralLedgerEntriesJournalTransactionTransactionLine[])obj;
                    foreach (GeneralLedgerEntriesJournalTransactionTransactionLine line in lineArr)
                    {
                        // Lines without an Item carry no amount and add nothing to either sum.
                        if (line.Item != null)
                        {
                            if (line.ItemElementName == ItemChoiceType5.DebitAmount)
                                Debit += line.Item.Amount;
                            else if (line.ItemElementName == ItemChoiceType5.CreditAmount)
                                Credit += line.Item.Amount;
                        }
                    }
                    // The button cell is rewritten with the line count, for example 3 for a
                    // three-line transaction, so it matches the array a child editor may have
                    // replaced.
                    grid.Rows[r].Cells["TransactionLine"].Value = lineArr.Length;
                }
            }
            // Sends the row count and both sums to the main form through mf.
            mf.setGeneralLedgerEntriesFields(tCount, Debit, Credit);
        }

        /// <summary>
        /// Refreshes the debit and credit labels of the transaction-lines editor and makes them
        /// visible, since they start hidden. When called from gridCellValueChanged with a row and
        /// column, it first rewrites that cell as two-decimal text. With the default -1 arguments,
        /// as from gridRowsRemoved, it only re-sums.
        /// </summary>
        private void calculateTransactionLines(int RowIndex = -1, int ColumnIndex = -1)
        {
            decimal cellVal;
            decimal Debit = 0;
            decimal Credit = 0;

            lblDebit.Visible = true;
            lblCredit.Visible = true;

            if (RowIndex > -1 && ColumnIndex > -1  && 
                grid.Rows[RowIndex].Cells[ColumnIndex].Value != null)
            {
                // Same one-time rewrite as in gridCellValueChanged: "20.5" becomes "20.50", and
                // the second change event finds the text already formatted.
                if (decimal.TryParse(grid.Rows[RowIndex].Cells[ColumnIndex].Value.ToString(), out cellVal) &&
                    !cellVal.ToString("0.00").Equals(grid.Rows[RowIndex].Cells[ColumnIndex].Value))
                    grid.Rows[RowIndex].Cells[ColumnIndex].Value = cellVal.ToString("0.00");
            }

            // Sums the displayed cell values, not the AmountStructure objects in the Tags, and
            // null or unparseable cells add nothing. Example: debit cells "100.00" and "20.50"
            // with one credit cell "120.50" give 120.50 on both labels.
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (grid.Rows[i].Cells["DebitAmount"].Value != null)
                    if (decimal.TryParse(grid.Rows[i].Cells["DebitAmount"].Value.ToString(), out cellVal))
                        Debit += cellVal;
                if (grid.Rows[i].Cells["CreditAmount"].Value != null)
                    if (decimal.TryParse(grid.Rows[i].Cells["CreditAmount"].Value.ToString(), out cellVal))
                        Credit += cellVal;
            }
            // Decimal addition keeps the larger scale, so totals of two-decimal cells print with
            // two decimals.
            lblDebit.Text = "Дебит:  " + Debit.ToString();
            lblCredit.Text = "Кредит: " + Credit.ToString();
        }

        /// <summary>
        /// Turns imported DataTable rows into Amount objects and binds the list to the grid. retArr
        /// holds one column reference per field, by position: 0 amount, 1 currency code, 2 currency
        /// amount, 3 exchange rate. Null entries are skipped.
        /// </summary>
        private void processSheet(DataTable fileTable, IList<string> retArr, int startRow = 0)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // startRow counts from 1, so startRow 3 skips the first two rows. A startRow of 0 or
            // below keeps every row.
            IEnumerable<DataRow> rows = startRow < 0
                                        ? fileTable.AsEnumerable()
                                        : fileTable.AsEnumerable().Skip(startRow - 1);

            List<Amount> amountList = new List<Amount>();
            foreach (DataRow dr in rows)
            {
                int cell;

                Amount amount = new Amount();

                bool hasAmount = false;
                // Entries past index 3 fall to the default case and are ignored. A shorter array
                // leaves the missing fields at their defaults.
                for (int i = 0; i < retArr.Count(); i++)
                {
                    if (retArr[i] == null)
                        continue;
                    // Util.xlsColNameToNum turns the reference into a number, and subtracting one
                    // gives the DataRow index used below.
                    cell = Util.xlsColNameToNum(retArr[i]) - 1;
                    // A row whose amount column is present but blank ends the column loop for that
                    // row. hasAmount stays false, so the row is dropped. Because position 0 is
                    // read first, nothing else of that row is read either.
                    if (i == 0 && dr.ItemArray.Count() > cell && string.IsNullOrWhiteSpace(dr[cell].ToString().Trim()))
                    {
                        break;
                    }


                    // Columns beyond the row's width are skipped, the amount's too.
                    if (dr.ItemArray.Count() <= cell)
                    {
                        continue;
                    }
                    decimal dec;
                    switch (i)
                    {
                        // An amount that does not parse also leaves hasAmount false, so only rows
                        // with a numeric amount reach the list. The other three fields are
                        // optional.
                        case 0: //amount
                            if (decimal.TryParse(dr[cell].ToString(), out dec))
                            {
                                amount.amount = dec;
                                hasAmount = true;
                            }
                            break;
                        case 1: //currency code
                            amount.currencyCode = dr[cell].ToString();
                            break;
                        case 2: //currency amount
                            if (decimal.TryParse(dr[cell].ToString(), out dec))
                                amount.currencyAmount = dec;
                            break;
                        case 3: //exchange rate
                            if (decimal.TryParse(dr[cell].ToString(), out dec))
                                amount.exchangeRate = dec;
                            break;
                        default:
                            break;
                    }
                }

                // With no amount column in retArr, hasAmount never becomes true and every row is
                // dropped.
                if (hasAmount)
                    amountList.Add(amount);
            }

            // Replaces the grid's rows with the list, one row per Amount.
            grid.DataSource = amountList;
            // Processes pending window messages so the grid is drawn before the timer stops and
            // the elapsed time is shown.
            Application.DoEvents();

            stopWatch.Stop();
            toolStripStatusLabel1.Text = string.Format("Време(excel): {0} ms", stopWatch.ElapsedMilliseconds);
        }

        /// <summary>
        /// Appends one address row; a null element adds nothing. AddressType is written only when
        /// AddressTypeSpecified is set, through Util.getAddressType. The column is a combo box, so
        /// that result has to be one of the items from Util.getAllAddressTypes.
        /// </summary>
        private void populateAddressFromStruct(AddressStructure element)
        {
            if (element == null)
                return;

            // Rows.Add returns the new row's index, and the row is then filled by column name.
            int rowIdx = grid.Rows.Add();
            DataGridViewRow dgvr = grid.Rows[rowIdx];
            
            if (element.AddressTypeSpecified == true)
                dgvr.Cells["AddressType"].Value = Util.getAddressType(element.AddressType.ToString());
            dgvr.Cells["StreetName"].Value = element.StreetName;
            dgvr.Cells["Number"].Value = element.Number;
            dgvr.Cells["AdditionalAddressDetail"].Value = element.AdditionalAddressDetail;
            dgvr.Cells["Building"].Value = element.Building;
            dgvr.Cells["City"].Value = element.City;
            dgvr.Cells["PostalCode"].Value = element.PostalCode;
            dgvr.Cells["Region"].Value = element.Region;
            dgvr.Cells["Country"].Value = element.Country;
            // A missing or blank country becomes "BG", so loaded addresses pass the Country check
            // in the return methods.
            if (dgvr.Cells["Country"].Value == null ||
                dgvr.Cells["Country"].Value.ToString().Trim().Equals(""))
                dgvr.Cells["Country"].Value = "BG";

        }

        /// <summary>
        /// Builds the address columns shared by the single and the array editor. The column names
        /// are the keys that populateAddressFromStruct and both return methods look up. With
        /// hideOptional set, only City and Country stay visible, the two fields the return methods
        /// require.
        /// </summary>
        private void setAddressStructureToGrid()
        {
            DataGridViewComboBoxColumn AddressType = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn StreetName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Number = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn AdditionalAddressDetail = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Building = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn City = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn PostalCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Region = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Country = new DataGridViewTextBoxColumn();

            // AddressType
            AddressType.HeaderText = "*Тип адрес";
            AddressType.Name = "AddressType";
            AddressType.Width = 150;
            AddressType.Items.AddRange(Util.getAllAddressTypes());
            // StreetName
            StreetName.HeaderText = "*Улица";
            StreetName.Name = "StreetName";
            StreetName.Width = 300;
            // Number
            Number.HeaderText = "*Номер";
            Number.Name = "Number";
            Number.Width = 50;
            // AdditionalAddressDetail
            AdditionalAddressDetail.HeaderText = "*Допълнителен адрес";
            AdditionalAddressDetail.Name = "AdditionalAddressDetail";
            // Building
            Building.HeaderText = "*Сграда";
            Building.Name = "Building";
            // City
            City.HeaderText = "Населено място";
            City.Name = "City";
            City.Width = 300;
            // PostalCode
            PostalCode.HeaderText = "*Пощенски код";
            PostalCode.Name = "PostalCode";
            // Region
            Region.HeaderText = "*Регион дан. админ.";
            Region.Name = "Region";
            // Country
            Country.HeaderText = "Двубуквен код държава";
            Country.Name = "Country";
            // Clearing first lets the same form rebuild its columns without keeping those of an
            // earlier layout.
            grid.Columns.Clear();
            grid.Columns.AddRange(new DataGridViewColumn[] {
                AddressType,
                StreetName,
                Number,
                AdditionalAddressDetail,
                Building,
                City,
                PostalCode,
                Region,
                Country});

            if(hideOptional)
            {
                AddressType.Visible = false;
                StreetName.Visible = false;
                Number.Visible = false;
                AdditionalAddressDetail.Visible = false;
                Building.Visible = false;

                PostalCode.Visible = false;
                Region.Visible = false;
            }
        }
        /// <summary>
        /// Single-address editor. cell.Tag must be null or an AddressStructure, and at most one row
        /// is loaded.
        /// </summary>
        public void setAddressStructure()
        {
            this.Text = "Адрес";
            grid.Tag = "AddressStructure";
            setAddressStructureToGrid();
            AddressStructure element = (AddressStructure) cell.Tag;
            populateAddressFromStruct(element);
        }
        /// <summary>
        /// Reads only row 0 and needs both City and Country, otherwise the cell is cleared. In an
        /// empty editor row 0 is the new-row line with null cells, which leads to that clearing
        /// branch. The cell then shows the City.
        /// </summary>
        private void returnAddressStructure()
        {
            if (grid.Rows[0].Cells["City"].Value != null && 
                grid.Rows[0].Cells["Country"].Value != null)
            {
                AddressStructure qt = new AddressStructure();
                
                // AddressType is written only when the shown text maps, through
                // Util.getAddressTypeEN, to a defined AddressStructureAddressType name. Otherwise
                // AddressTypeSpecified stays false, which under the XmlSerializer Specified
                // convention leaves the element out.
                qt.AddressTypeSpecified = false;
                object x = grid.Rows[0].Cells["AddressType"].Value;
                if(x!=null)
                {
                    if (!x.Equals(""))
                    {
                        string addrType = Util.getAddressTypeEN(x.ToString());
                        if (Enum.IsDefined(typeof(AddressStructureAddressType), addrType))
                        {
                            qt.AddressType = Util.parseEnum<AddressStructureAddressType>(addrType);
                            qt.AddressTypeSpecified = true;
                        }
                    }
                }

                x = grid.Rows[0].Cells["StreetName"].Value;
                if (x != null)
                    qt.StreetName = x.ToString();

                x = grid.Rows[0].Cells["Number"].Value;
                if (x != null)
                    qt.Number = x.ToString();

                x = grid.Rows[0].Cells["AdditionalAddressDetail"].Value;
                if (x != null)
                    qt.AdditionalAddressDetail = x.ToString();

                x = grid.Rows[0].Cells["Building"].Value;
                if (x != null)
                    qt.Building = x.ToString();
                x = grid.Rows[0].Cells["City"].Value;
                if (x != null)
                    qt.City = x.ToString();
                x = grid.Rows[0].Cells["PostalCode"].Value;
                if (x != null)
                    qt.PostalCode = x.ToString();
                x = grid.Rows[0].Cells["Region"].Value;
                if (x != null)
                    qt.Region = x.ToString();
                x = grid.Rows[0].Cells["Country"].Value;
                if (x != null)
                    qt.Country = x.ToString();

                // The city becomes the parent cell's text, and the full AddressStructure becomes
                // its Tag. This is what the customer, supplier and shipping point editors read
                // from their address columns.
                cell.Value = qt.City;
                cell.Tag = qt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Array editor. cell.Tag must be null or an AddressStructure array, with one row per
        /// element; null elements add no row.
        /// </summary>
        public void setAddressStructureArr()
        {
            this.Text = "Адреси";
            grid.Tag = "AddressStructureArr";
            setAddressStructureToGrid();
            AddressStructure[] qtArr = (AddressStructure[])cell.Tag;
            if(qtArr != null)
            {
                foreach (AddressStructure element in qtArr)
                {
                    populateAddressFromStruct(element);
                }
            }
        }
        /// <summary>
        /// The gate looks at row 0 only. Every row is then converted, and only those with both City
        /// and Country are kept, which also drops the empty new-row line. Example: three filled
        /// rows, the middle one without Country, give an array of two. The cell shows row 0's City.
        /// </summary>
        private void returnAddressStructureArr()
        {
            if (grid.Rows[0].Cells["City"].Value != null &&
                grid.Rows[0].Cells["Country"].Value != null)
            {
                List<AddressStructure> qtList = new List<AddressStructure>();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    AddressStructure qt = new AddressStructure();

                    qt.AddressTypeSpecified = false;
                    object x = grid.Rows[i].Cells["AddressType"].Value;
                    if (x != null)
                    {
                        if (!x.Equals(""))
                        {
                            string addrType = Util.getAddressTypeEN(x.ToString());
                            if (Enum.IsDefined(typeof(AddressStructureAddressType), addrType))
                            {
                                qt.AddressType = Util.parseEnum<AddressStructureAddressType>(addrType);
                                qt.AddressTypeSpecified = true;
                            }
                        }
                    }

                    x = grid.Rows[i].Cells["StreetName"].Value;
                    if (x != null)
                        qt.StreetName = x.ToString();

                    x = grid.Rows[i].Cells["Number"].Value;
                    if (x != null)
                        qt.Number = x.ToString();

                    x = grid.Rows[i].Cells["AdditionalAddressDetail"].Value;
                    if (x != null)
                        qt.AdditionalAddressDetail = x.ToString();

                    x = grid.Rows[i].Cells["Building"].Value;
                    if (x != null)
                        qt.Building = x.ToString();
                    x = grid.Rows[i].Cells["City"].Value;
                    if (x != null)
                        qt.City = x.ToString();
                    x = grid.Rows[i].Cells["PostalCode"].Value;
                    if (x != null)
                        qt.PostalCode = x.ToString();
                    x = grid.Rows[i].Cells["Region"].Value;
                    if (x != null)
                        qt.Region = x.ToString();
                    x = grid.Rows[i].Cells["Country"].Value;
                    if (x != null)
                        qt.Country = x.ToString();

                    if (qt.City != null && qt.Country != null)
                        qtList.Add(qt);
                }

                cell.Value = grid.Rows[0].Cells["City"].Value;
                cell.Tag = qtList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Amount editor with at most one row from cell.Tag. Each column's DataPropertyName is set
        /// to a property name, so the list that processSheet binds fills the same columns.
        /// ExchangeRate is shown with five decimals, and only when ExchangeRateSpecified is set.
        /// </summary>
        public void setAmountStructure()
        {
            this.Text = "Сума";
            grid.Tag = "AmountStructure";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn Amount = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn CurrencyCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn CurrencyAmount = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ExchangeRate = new DataGridViewTextBoxColumn();
            Amount.HeaderText = "Сума";
            Amount.Name = "Amount";
            Amount.DataPropertyName = "Amount";
            CurrencyCode.HeaderText = "Валута";
            CurrencyCode.Name = "CurrencyCode";
            CurrencyCode.DataPropertyName = "CurrencyCode";
            CurrencyAmount.HeaderText = "Сума в чужда валута";
            CurrencyAmount.Name = "CurrencyAmount";
            CurrencyAmount.DataPropertyName = "CurrencyAmount";
            ExchangeRate.HeaderText = "*Курс";
            ExchangeRate.Name = "ExchangeRate";
            ExchangeRate.DataPropertyName = "ExchangeRate";
            grid.Columns.AddRange(new DataGridViewColumn[] { Amount, CurrencyCode, CurrencyAmount, ExchangeRate });

            // hideOptional hides only the exchange rate.
            if(hideOptional)
                ExchangeRate.Visible = false;

            AmountStructure element = (AmountStructure) cell.Tag;

            if(element != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                // Amount and CurrencyAmount are shown with two decimals even when the stored value
                // has more. An amount of 12.3456 is shown as 12.35 and, once OK is pressed, saved
                // as 12.35.
                dgvr.Cells["Amount"].Value = element.Amount.ToString("0.00");
                dgvr.Cells["CurrencyCode"].Value = element.CurrencyCode;
                dgvr.Cells["CurrencyAmount"].Value = element.CurrencyAmount.ToString("0.00");

                if(element.ExchangeRateSpecified)
                    dgvr.Cells["ExchangeRate"].Value = element.ExchangeRate.ToString("0.00000");
            }
        }
        /// <summary>
        /// Saves row 0 only and needs a non-empty Amount, otherwise the cell is cleared. An amount
        /// text that fails to parse leaves Amount at 0 while the other fields are still saved;
        /// "abc" saves 0 and the cell shows "0.00". ExchangeRateSpecified is set only when the rate
        /// parses. After an import of several rows, only the first is saved.
        /// </summary>
        private void returnAmountStructure()
        {
            if (grid.Rows[0].Cells["Amount"].Value != null)
            {
                if (!grid.Rows[0].Cells["Amount"].Value.ToString().Equals(""))
                {
                    AmountStructure qt = new AmountStructure();
                    object x = grid.Rows[0].Cells["Amount"].Value;
                    decimal d;
                    if (decimal.TryParse(x.ToString(), out d)) 
                        qt.Amount = d;                    

                    x = grid.Rows[0].Cells["CurrencyCode"].Value;
                    if (x != null)
                        qt.CurrencyCode = x.ToString();

                    x = grid.Rows[0].Cells["CurrencyAmount"].Value;
                    if (x != null)
                        if (decimal.TryParse(x.ToString(), out d))
                            qt.CurrencyAmount = d;

                    x = grid.Rows[0].Cells["ExchangeRate"].Value;
                    if (x != null)
                        if (decimal.TryParse(x.ToString(), out d))
                        {
                            qt.ExchangeRate = d;
                            qt.ExchangeRateSpecified = true;
                        }

                    cell.Tag = qt;
                    cell.Value = qt.Amount.ToString("0.00");
                }
                else
                {
                    cell.Tag = null;
                    cell.Value = null;
                }
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Analysis editor, one row per AnalysisStructure. The AnalysisAmount button shows the
        /// amount and keeps the AmountStructure in its Tag for the child amount editor. Loading
        /// that value raises CellValueChanged, which formats it with two decimals.
        /// </summary>
        public void setAnalysisStructure()
        {
            this.Text = "Анализни структури за Счетоводния запис";
            grid.Tag = "AnalysisStructure";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn ANALYSISTYPE = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ANALYSISID = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn ANALYSISAMOUNT = new DataGridViewButtonColumn();
            ANALYSISTYPE.HeaderText = "Aнализен вид";
            ANALYSISTYPE.Name = "AnalysisType";
            ANALYSISID.HeaderText = "Aнализен код";
            ANALYSISID.Name = "AnalysisID";
            ANALYSISAMOUNT.HeaderText = "*Сума";
            ANALYSISAMOUNT.Name = "AnalysisAmount";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                ANALYSISTYPE,
                ANALYSISID,
                ANALYSISAMOUNT});
            
            // With hideOptional set, only type and ID remain visible.
            if(hideOptional)
            {
                ANALYSISAMOUNT.Visible = false;
            }

            AnalysisStructure[] aArr = (AnalysisStructure[]) cell.Tag;
            if (aArr != null)
            {
                foreach (AnalysisStructure element in aArr)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];
                    dgvr.Cells["AnalysisType"].Value = element.AnalysisType;
                    dgvr.Cells["AnalysisID"].Value = element.AnalysisID;
                    if(element.AnalysisAmount != null)
                    {
                        dgvr.Cells["AnalysisAmount"].Value = element.AnalysisAmount.Amount;
                        dgvr.Cells["AnalysisAmount"].Tag = element.AnalysisAmount;
                    }
                }
            }
        }
        /// <summary>
        /// Needs type and ID in row 0. Later rows missing either are skipped, which also skips the
        /// new-row line. The cell shows row 0's type.
        /// </summary>
        private void returnAnalysisStructure()
        {
            if (grid.Rows[0].Cells["AnalysisType"].Value != null &&
                grid.Rows[0].Cells["AnalysisID"].Value != null)
            {
                List<AnalysisStructure> asList = new List<AnalysisStructure>();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Cells["AnalysisType"].Value != null &&
                        grid.Rows[i].Cells["AnalysisID"].Value != null)
                    {
                        AnalysisStructure qt = new AnalysisStructure();

                        qt.AnalysisType = grid.Rows[i].Cells["AnalysisType"].Value.ToString();
                        qt.AnalysisID = grid.Rows[i].Cells["AnalysisID"].Value.ToString();
                        // The amount comes from the Tag set by the child editor, so a number typed
                        // straight into the button cell is not saved.
                        if (grid.Rows[i].Cells["AnalysisAmount"].Tag != null)
                            qt.AnalysisAmount = (AmountStructure)grid.Rows[i].Cells["AnalysisAmount"].Tag;

                        asList.Add(qt);
                    }
                }

                cell.Value = grid.Rows[0].Cells["AnalysisType"].Value;
                cell.Tag = asList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Bank account editor. Each BankAccountStructure holds two parallel arrays: Items with the
        /// values and ItemsElementName naming the kind of each, so Items[i] belongs to
        /// ItemsElementName[i]. Example: the names IBANNumber, AccountName and SortCode fill the
        /// IBAN, holder and sort code cells of one row.
        /// </summary>
        public void setBankAccountStructureArr()
        {
            this.Text = "Банкови сметки на фирмата";
            grid.Tag = "BankAccountStructureArr";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn IBANNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn AccountNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn AccountName = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn SortCode = new DataGridViewButtonColumn();
            IBANNumber.HeaderText = "IBAN";
            IBANNumber.Name = "IBANNumber";
            AccountNumber.HeaderText = "Платежна с-ка(ако няма IBAN)";
            AccountNumber.Name = "AccountNumber";
            AccountName.HeaderText = "*Титуляр";
            AccountName.Name = "AccountName";
            SortCode.HeaderText = "*Платежен оператор";
            SortCode.Name = "SortCode";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                IBANNumber,
                AccountNumber,
                AccountName,
                SortCode});
            // hideOptional leaves IBAN and account number visible, one of which the return method
            // requires.
            if(hideOptional)
            {
                AccountName.Visible = false;
                SortCode.Visible = false;
            }

            // Tag must be null or a BankAccountStructure array.
            BankAccountStructure[] bArr = (BankAccountStructure[])cell.Tag;
            if (bArr != null)
            {
                foreach (BankAccountStructure element in bArr)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];

                    // The loop runs over ItemsElementName, so Items needs at least as many
                    // entries.
                    for (int i = 0; i < element.ItemsElementName.Length; i++)
                    {
                        switch (element.ItemsElementName[i])
                        {
                            case ItemsChoiceType.IBANNumber:
                                dgvr.Cells["IBANNumber"].Value = element.Items[i].ToString();
                                break;
                            case ItemsChoiceType.AccountNumber:
                                dgvr.Cells["AccountNumber"].Value = element.Items[i].ToString();
                                break;
                            case ItemsChoiceType.AccountName:
                                dgvr.Cells["AccountName"].Value = element.Items[i].ToString();
                                break;
                            case ItemsChoiceType.SortCode:
                                // A SortCode item is a SortCodeStructure. The cell shows its Item
                                // and keeps the object in Tag.
                                dgvr.Cells["SortCode"].Value = ((SortCodeStructure)(element.Items[i])).Item;
                                dgvr.Cells["SortCode"].Tag = (SortCodeStructure)(element.Items[i]);
                                break;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// A row is kept if it has an IBAN or an account number. Its items are rebuilt in the fixed
        /// order IBAN, account number, holder, sort code, adding each value and its kind together
        /// so both arrays stay paired. The cell shows the number of accounts, for example 2.
        /// </summary>
        private void returnBankAccountStructureArr()
        {
            if (grid.Rows[0].Cells["IBANNumber"].Value != null ||
                grid.Rows[0].Cells["AccountNumber"].Value != null)
            {
                List<BankAccountStructure> baList = new List<BankAccountStructure>();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Cells["IBANNumber"].Value != null ||
                        grid.Rows[i].Cells["AccountNumber"].Value != null)
                    {
                        BankAccountStructure qt = new BankAccountStructure();
                        List<object> itemsList = new List<object>();
                        List<ItemsChoiceType> itemsElementNameList = new List<ItemsChoiceType>();
                        object x = grid.Rows[i].Cells["IBANNumber"].Value;
                        if (x != null)
                        {
                            itemsList.Add(x.ToString());
                            itemsElementNameList.Add(ItemsChoiceType.IBANNumber);
                        }
                        x = grid.Rows[i].Cells["AccountNumber"].Value;
                        if (x != null)
                        {
                            itemsList.Add(x.ToString());
                            itemsElementNameList.Add(ItemsChoiceType.AccountNumber);
                        }
                        x = grid.Rows[i].Cells["AccountName"].Value;
                        if (x != null)
                        {
                            itemsList.Add(x.ToString());
                            itemsElementNameList.Add(ItemsChoiceType.AccountName);
                        }
                        // The sort code comes from the Tag that the sort-code editor sets.
                        x = grid.Rows[i].Cells["SortCode"].Tag;
                        if (x != null)
                        {
                            itemsList.Add((SortCodeStructure)x);
                            itemsElementNameList.Add(ItemsChoiceType.SortCode);
                        }

                        if (itemsList.Count > 0)
                        {
                            qt.Items = itemsList.ToArray();
                            qt.ItemsElementName = itemsElementNameList.ToArray();
                            baList.Add(qt);
                        }

                    }
                }

                cell.Value = baList.Count;
                cell.Tag = baList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Company editor with at most one row. Name and NameLatin share one Item, and
        /// ItemElementName says which column shows it. Each nested array is summarised by its first
        /// element, or by its length for bank accounts, while the Tag keeps the whole array for the
        /// child editors. The related-party dates appear only when their Specified flags are set.
        /// </summary>
        public void setCompanyStructure()
        {
            this.Text = "Структура на компания";
            grid.Tag = "CompanyStructure";
            grid.Columns.Clear();
            
            DataGridViewTextBoxColumn RegistrationNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn NameLatin = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn Address = new DataGridViewButtonColumn();
            DataGridViewButtonColumn Contact = new DataGridViewButtonColumn();
            DataGridViewButtonColumn TaxRegistration = new DataGridViewButtonColumn();
            DataGridViewButtonColumn BankAccount = new DataGridViewButtonColumn();
            DataGridViewComboBoxColumn RelatedParty = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn RelatedPartyStartDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn RelatedPartyEndDate = new DataGridViewTextBoxColumn();
            RegistrationNumber.HeaderText = "Уникален ИД на компанията";
            RegistrationNumber.Name = "RegistrationNumber";
            Name.HeaderText = "Име";
            Name.Name = "Name";
            NameLatin.HeaderText = "*Име(латиница)";
            NameLatin.Name = "NameLatin";
            Address.HeaderText = "Адрес";
            Address.Name = "Address";
            Contact.HeaderText = "*Контакти";
            Contact.Name = "Contact";
            TaxRegistration.HeaderText = "*Данъчна регистрация";
            TaxRegistration.Name = "TaxRegistration";
            BankAccount.HeaderText = "*Банкови с-ки";
            BankAccount.Name = "BankAccount";
            RelatedParty.HeaderText = "Свързано лице";
            RelatedParty.Name = "RelatedParty";
            RelatedParty.Items.AddRange(new object[] {"N","Y"});
            RelatedPartyStartDate.HeaderText = "*Свързано лице нач. дата";
            RelatedPartyStartDate.Name = "RelatedPartyStartDate";
            RelatedPartyEndDate.HeaderText = "*Свързано лице крайна дата";
            RelatedPartyEndDate.Name = "RelatedPartyEndDate";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                RegistrationNumber,
                Name,
                NameLatin,
                Address,
                Contact,
                TaxRegistration,
                BankAccount,
                RelatedParty,
                RelatedPartyStartDate,
                RelatedPartyEndDate
            });
            // hideOptional hides contacts, tax registrations, bank accounts and the related-party
            // dates.
            if(hideOptional)
            {             
                Contact.Visible = false;
                TaxRegistration.Visible = false;
                BankAccount.Visible = false;
                RelatedPartyStartDate.Visible = false;
                RelatedPartyEndDate.Visible = false;
            }


            CompanyStructure element = (CompanyStructure) cell.Tag;
            if(element != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                dgvr.Cells["RegistrationNumber"].Value = element.RegistrationNumber;
                // Only the Name and NameLatin choices fill a cell.
                switch(element.ItemElementName)
                {
                    case ItemChoiceType.Name:
                        dgvr.Cells["Name"].Value = element.Item;
                        break;
                    case ItemChoiceType.NameLatin:
                        dgvr.Cells["NameLatin"].Value = element.Item;
                        break;
                }
                // The first address's City is shown. The whole array stays in the Tag, matching
                // the AddressStructure array that the child address editor expects.
                if(element.Address != null)
                {
                    dgvr.Cells["Address"].Value = element.Address[0].City;
                    dgvr.Cells["Address"].Tag = element.Address;
                }
                if (element.Contact != null)
                {
                    if(element.Contact[0].ContactPerson != null)
                        dgvr.Cells["Contact"].Value = element.Contact[0].ContactPerson.LastName;
                    dgvr.Cells["Contact"].Tag = element.Contact;
                }
                if (element.TaxRegistration != null)
                {
                    dgvr.Cells["TaxRegistration"].Value = element.TaxRegistration[0].TaxRegistrationNumber;
                    dgvr.Cells["TaxRegistration"].Tag = element.TaxRegistration;
                }
                if (element.BankAccount != null)
                {
                    dgvr.Cells["BankAccount"].Value = element.BankAccount.Length;
                    dgvr.Cells["BankAccount"].Tag = element.BankAccount;
                }
                // RelatedParty is written as its enum name. The combo offers only N and Y, so the
                // name has to be one of them for the cell to accept it.
                dgvr.Cells["RelatedParty"].Value = element.RelatedParty.ToString();
                if (element.RelatedPartyStartDateSpecified)
                {
                    dgvr.Cells["RelatedPartyStartDate"].Value = element.RelatedPartyStartDate.ToString("yyyy-MM-dd");
                }
                if(element.RelatedPartyEndDateSpecified)
                {
                    dgvr.Cells["RelatedPartyEndDate"].Value = element.RelatedPartyEndDate.ToString("yyyy-MM-dd");
                }
            }

        }
        /// <summary>
        /// Needs RegistrationNumber in row 0. If both Name and NameLatin are filled, NameLatin wins
        /// because it is assigned second: Name "A" with NameLatin "B" gives Item "B" with
        /// ItemElementName NameLatin. Nested arrays are copied from the Tags without their null
        /// entries, and an array holding only nulls leaves the property unset.
        /// </summary>
        private void returnCompanyStructure()
        {
            if(grid.Rows[0].Cells["RegistrationNumber"].Value != null)
            {
                CompanyStructure qt = new CompanyStructure();

                if (grid.Rows[0].Cells["RegistrationNumber"].Value != null)
                    qt.RegistrationNumber = grid.Rows[0].Cells["RegistrationNumber"].Value.ToString();

                if (grid.Rows[0].Cells["Name"].Value != null)
                {
                    qt.Item = grid.Rows[0].Cells["Name"].Value.ToString();
                    qt.ItemElementName = ItemChoiceType.Name;
                }

                if (grid.Rows[0].Cells["NameLatin"].Value != null)
                {
                    qt.Item = grid.Rows[0].Cells["NameLatin"].Value.ToString();
                    qt.ItemElementName = ItemChoiceType.NameLatin;
                }

                if(grid.Rows[0].Cells["Address"].Tag != null)
                {
                    AddressStructure[] element = (AddressStructure[])grid.Rows[0].Cells["Address"].Tag;
                    List<AddressStructure> ilist = new List<AddressStructure>();
                    for (int i = 0, len = element.Length; i < len; i++)
                    {
                        if(element[i]!=null)
                        {
                            ilist.Add(element[i]);
                        }
                    }
                    if (ilist.Count > 0)
                        qt.Address = ilist.ToArray();

                }

                if (grid.Rows[0].Cells["Contact"].Tag != null)
                {
                    ContactInformationStructure[] element = (ContactInformationStructure[])grid.Rows[0].Cells["Contact"].Tag;
                    List<ContactInformationStructure> ilist = new List<ContactInformationStructure>();
                    for (int i = 0, len = element.Length; i < len; i++)
                    {
                        if (element[i] != null)
                        {
                            ilist.Add(element[i]);
                        }
                    }
                    if (ilist.Count > 0)
                        qt.Contact = ilist.ToArray();
                }

                if (grid.Rows[0].Cells["TaxRegistration"].Tag != null)
                {
                    TaxIDStructure[] element = (TaxIDStructure[])grid.Rows[0].Cells["TaxRegistration"].Tag;
                    List<TaxIDStructure> ilist = new List<TaxIDStructure>();
                    for (int i = 0, len = element.Length; i < len; i++)
                    {
                        if (element[i] != null)
                        {
                            ilist.Add(element[i]);
                        }
                    }
                    if (ilist.Count > 0)
                        qt.TaxRegistration = ilist.ToArray();
                }

                if (grid.Rows[0].Cells["BankAccount"].Tag != null)
                {
                    BankAccountStructure[] element = (BankAccountStructure[])grid.Rows[0].Cells["BankAccount"].Tag;
                    List<BankAccountStructure> ilist = new List<BankAccountStructure>();
                    for (int i = 0, len = element.Length; i < len; i++)
                    {
                        if (element[i] != null)
                        {
                            ilist.Add(element[i]);
                        }
                    }
                    if (ilist.Count > 0)
                        qt.BankAccount = ilist.ToArray();

                }

                // RelatedParty is set only when the text is a defined enum name; otherwise it
                // keeps its default value.
                if(grid.Rows[0].Cells["RelatedParty"].Value != null)
                if (Enum.IsDefined(typeof(CompanyStructureRelatedParty), 
                    grid.Rows[0].Cells["RelatedParty"].Value.ToString()))
                        qt.RelatedParty = Util.parseEnum<CompanyStructureRelatedParty>(
                            grid.Rows[0].Cells["RelatedParty"].Value.ToString());
                

                // Dates parse with DateTime.TryParse under the current culture. A failed parse
                // leaves the Specified flag false, so the date is left out.
                if (grid.Rows[0].Cells["RelatedPartyStartDate"].Value != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(grid.Rows[0].Cells["RelatedPartyStartDate"].Value.ToString(),
                        out dt))
                    {
                        qt.RelatedPartyStartDate = dt;
                        qt.RelatedPartyStartDateSpecified = true;
                    }
                }

                if (grid.Rows[0].Cells["RelatedPartyEndDate"].Value != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(grid.Rows[0].Cells["RelatedPartyEndDate"].Value.ToString(),
                        out dt))
                    {
                        qt.RelatedPartyEndDate = dt;
                        qt.RelatedPartyEndDateSpecified = true;
                    }
                }

                // The cell shows whichever name, Latin or not, ended up in Item.
                cell.Tag = qt;
                cell.Value = qt.Item;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }

        }

        /// <summary>
        /// Contacts editor, one row per ContactInformationStructure. The Telephone, Email and
        /// Website arrays are each joined with commas into one cell, and the return method splits
        /// them again. A value that itself contains a comma therefore comes back as two entries.
        /// ContactPerson shows the last name and keeps the PersonNameStructure in its Tag.
        /// </summary>
        public void setContactInformationStructureArr()
        {
            this.Text = "Контакти на фирмата";
            grid.Tag = "ContactInformationStructureArr";

            DataGridViewButtonColumn colContactPerson = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colTelephone = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colFax = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colEmail = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colWebsite = new DataGridViewTextBoxColumn();
            colContactPerson.HeaderText = "Лице за контакт";
            colContactPerson.Name = "ContactPerson";
            colTelephone.HeaderText = "Телефон";
            colTelephone.Name = "Telephone";
            colFax.HeaderText = "*Факс";
            colFax.Name = "Fax";
            colEmail.HeaderText = "*Email";
            colEmail.Name = "Email";
            colWebsite.HeaderText = "*Website";
            colWebsite.Name = "Website";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colContactPerson,
                colTelephone,
                colFax,
                colEmail,
                colWebsite});
            // hideOptional leaves only the contact person visible.
            if(hideOptional)
            {
                colTelephone.Visible = false;
                colFax.Visible = false;
                colEmail.Visible = false;
                colWebsite.Visible = false;
            }

            // Tag must be null or a ContactInformationStructure array.
            ContactInformationStructure[] element = (ContactInformationStructure[])cell.Tag;
            if(element != null)
            {
                foreach (ContactInformationStructure ci in element)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];
                    dgvr.Cells["ContactPerson"].Value = ci.ContactPerson.LastName;
                    dgvr.Cells["ContactPerson"].Tag = ci.ContactPerson;
                    if (ci.Telephone != null)
                        dgvr.Cells["Telephone"].Value = string.Join(",", ci.Telephone);
                    dgvr.Cells["Fax"].Value = ci.Fax;
                    if (ci.Email != null)
                        dgvr.Cells["Email"].Value = string.Join(",", ci.Email);
                    if (ci.Website != null)
                        dgvr.Cells["Website"].Value = string.Join(",", ci.Website);

                }
            }

        }
        /// <summary>
        /// Needs a Telephone value and a ContactPerson Tag in row 0. Each row is kept only if it
        /// has both, which also drops the new-row line. The cell shows row 0's telephone text.
        /// </summary>
        private void returnContactInformationStructureArr()
        {
            List<ContactInformationStructure> ciList = new List<ContactInformationStructure>();
            if (grid.Rows[0].Cells["Telephone"].Value != null &&
                grid.Rows[0].Cells["ContactPerson"].Tag != null)
            {
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    ContactInformationStructure qt = new ContactInformationStructure();
                    DataGridViewCell dgvc = grid.Rows[i].Cells["ContactPerson"];

                    if (dgvc.Tag != null)
                    {
                        {
                            qt.ContactPerson = (PersonNameStructure)dgvc.Tag;
                        }

                        object x = grid.Rows[i].Cells["Telephone"].Value;
                        if (x != null)
                        {
                            // Splits on commas without trimming, so "1, 2" gives "1" and " 2".
                            qt.Telephone = x.ToString().Split(',');
                        }

                        x = grid.Rows[i].Cells["Fax"].Value;
                        if (x != null)
                            qt.Fax = x.ToString();

                        x = grid.Rows[i].Cells["Email"].Value;
                        if (x != null)
                        {
                            qt.Email = x.ToString().Split(',');
                        }

                        x = grid.Rows[i].Cells["Website"].Value;
                        if (x != null)
                        {
                            qt.Website = x.ToString().Split(',');
                        }

                        if (qt.ContactPerson != null && qt.Telephone != null)
                            ciList.Add(qt);
                    }

                }

                cell.Value = grid.Rows[0].Cells["Telephone"].Value;
                cell.Tag = ciList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Customer editor with at most one row. The name column is called colName, as in the
        /// supplier editor. BillingAddress shows the city and keeps the AddressStructure in its
        /// Tag.
        /// </summary>
        public void setInvoiceStructureCustomerInfo()
        {
            this.Text = "Клиент данни";
            grid.Tag = "InvoiceStructureCustomerInfo";
            grid.Columns.Clear();
            DataGridViewTextBoxColumn colCustomerID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colNameInv = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colBillingAddress = new DataGridViewButtonColumn();
            colCustomerID.HeaderText = "Уникален код на клиент";
            colCustomerID.Name = "CustomerID";
            colNameInv.HeaderText = "Име";
            colNameInv.Name = "colName";
            colBillingAddress.HeaderText = "Адрес за фактуриране";
            colBillingAddress.Name = "BillingAddress";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colCustomerID,
                colNameInv,
                colBillingAddress});

            InvoiceStructureCustomerInfo ici = (InvoiceStructureCustomerInfo) cell.Tag;
            if(ici!=null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];
                
                dgvr.Cells["CustomerID"].Value = ici.CustomerID;
                dgvr.Cells["colName"].Value = ici.Name;
                if(ici.BillingAddress != null)
                {
                    dgvr.Cells["BillingAddress"].Value = ici.BillingAddress.City;
                    dgvr.Cells["BillingAddress"].Tag = ici.BillingAddress;
                }
            }
        }
        /// <summary>
        /// All three fields are required: id, name, and a billing address set through the child
        /// editor. Otherwise the cell is cleared. The cell shows the name.
        /// </summary>
        private void returnInvoiceStructureCustomerInfo()
        {
            if(grid.Rows[0].Cells["CustomerID"].Value != null &&
                grid.Rows[0].Cells["colName"].Value != null && 
                grid.Rows[0].Cells["BillingAddress"].Tag != null)
            {
                InvoiceStructureCustomerInfo ici = new InvoiceStructureCustomerInfo();
                ici.CustomerID = grid.Rows[0].Cells["CustomerID"].Value.ToString();
                ici.Name = grid.Rows[0].Cells["colName"].Value.ToString();
                ici.BillingAddress = (AddressStructure)grid.Rows[0].Cells["BillingAddress"].Tag;
                
                cell.Value = ici.Name;
                cell.Tag = ici;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Invoice totals editor with at most one row. The tax totals show the first entry's
        /// TaxType and keep the whole array in the Tag. The shipping total appears only when its
        /// Specified flag is set.
        /// </summary>
        public void setInvoiceStructureInvoiceDocumentTotals()
        {
            this.Text = "Тотали Фактури";
            grid.Tag = "InvoiceStructureInvoiceDocumentTotals";
            grid.Columns.Clear();
            DataGridViewButtonColumn colTaxInformationTotals = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colShippingCostsAmountTotal = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colNetTotal = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colGrossTotal = new DataGridViewTextBoxColumn();
            colTaxInformationTotals.HeaderText = "*Контролни суми по вид и код на данък";
            colTaxInformationTotals.Name = "TaxInformationTotals";
            colShippingCostsAmountTotal.HeaderText = "*Контролни суми за транспортни разходи";
            colShippingCostsAmountTotal.Name = "ShippingCostsAmountTotal";
            colNetTotal.HeaderText = "Контролна сума за фактурата, без данъци, такси и транспортни разходи";
            colNetTotal.Name = "NetTotal";
            colGrossTotal.HeaderText = "Контролна сума за фактурата, включително данъци, такси и транспортни разходи";
            colGrossTotal.Name = "GrossTotal";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colTaxInformationTotals,
                colShippingCostsAmountTotal,
                colNetTotal,
                colGrossTotal});

            if(hideOptional)
            {
                colTaxInformationTotals.Visible = false;
                colShippingCostsAmountTotal.Visible = false;
            }


            InvoiceStructureInvoiceDocumentTotals idt = (InvoiceStructureInvoiceDocumentTotals) cell.Tag;
            if(idt != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];
                
                if(idt.TaxInformationTotals != null)
                {
                    dgvr.Cells["TaxInformationTotals"].Value = idt.TaxInformationTotals[0].TaxType;
                    dgvr.Cells["TaxInformationTotals"].Tag = idt.TaxInformationTotals;
                }
                if(idt.ShippingCostsAmountTotalSpecified)
                    dgvr.Cells["ShippingCostsAmountTotal"].Value = idt.ShippingCostsAmountTotal;
                dgvr.Cells["NetTotal"].Value = idt.NetTotal;
                dgvr.Cells["GrossTotal"].Value = idt.GrossTotal;
            }
        }
        /// <summary>
        /// Needs NetTotal and GrossTotal in row 0. A total that does not parse stays 0, and the
        /// shipping total is flagged specified only when it parses. The cell shows both totals with
        /// two decimals: net 250.5 and gross 300 give "250.50 -&gt; 300.00".
        /// </summary>
        private void returnInvoiceStructureInvoiceDocumentTotals()
        {
            if (grid.Rows[0].Cells["NetTotal"].Value != null &&
                grid.Rows[0].Cells["GrossTotal"].Value != null)
            {
                InvoiceStructureInvoiceDocumentTotals idt = new InvoiceStructureInvoiceDocumentTotals();
                if (grid.Rows[0].Cells["TaxInformationTotals"].Tag != null)
                    idt.TaxInformationTotals = (TaxInformationStructure[])grid.Rows[0].Cells["TaxInformationTotals"].Tag;
                idt.ShippingCostsAmountTotalSpecified = false;
                object x = grid.Rows[0].Cells["ShippingCostsAmountTotal"].Value;
                if (x != null)
                {
                    decimal d;
                    if (decimal.TryParse(x.ToString(), out d))
                    {
                        idt.ShippingCostsAmountTotal = d;
                        idt.ShippingCostsAmountTotalSpecified = true;
                    }
                }

                x = grid.Rows[0].Cells["NetTotal"].Value;
                if (x != null)
                {
                    decimal d;
                    if (decimal.TryParse(x.ToString(), out d))
                    {
                        idt.NetTotal = d;
                    }
                }

                x = grid.Rows[0].Cells["GrossTotal"].Value;
                if (x != null)
                {
                    decimal d;
                    if (decimal.TryParse(x.ToString(), out d))
                    {
                        idt.GrossTotal = d;
                    }
                }

                cell.Value = string.Format("{0} -> {1}", idt.NetTotal.ToString("0.00"), idt.GrossTotal.ToString("0.00"));
                cell.Tag = idt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Invoice line editor, titled with the invoice id and date, one row per line. Nested
        /// structures show one summary value and are kept whole in the Tag for the child editors.
        /// </summary>
        public void setInvoiceStructureInvoiceLineArr(string transID, string transDate)
        {
            this.Text = string.Format("Редове на фактура {0} от {1}", transID, transDate);
            grid.Tag = "InvoiceStructureInvoiceLineArr";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colLineNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colAccountID = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colAnalysis = new DataGridViewButtonColumn();
            DataGridViewButtonColumn colOrderReferences = new DataGridViewButtonColumn();
            DataGridViewButtonColumn colShipTo = new DataGridViewButtonColumn();
            DataGridViewButtonColumn colShipFrom = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colGoodsServicesID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colProductCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colProductDescription = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colDelivery = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colQuantity = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colInvoiceUOM = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colUOMToUOMBaseConversionFactor = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colUnitPrice = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxPointDate = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colReferences2 = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colInvoiceLineAmount = new DataGridViewButtonColumn();
            DataGridViewComboBoxColumn colDebitCreditIndicator = new DataGridViewComboBoxColumn();
            DataGridViewButtonColumn colShippingCostsAmount = new DataGridViewButtonColumn();
            DataGridViewButtonColumn colTaxInformation = new DataGridViewButtonColumn();
            colLineNumber.HeaderText = "*Номер на ред от фактура";
            colLineNumber.Name = "LineNumber";
            colAccountID.HeaderText = "Код на аналитична счетоводна сметка";
            colAccountID.Name = "AccountID";
            colAnalysis.HeaderText = "*Аналитични структури за Счетоводните записи";
            colAnalysis.Name = "Analysis";
            colOrderReferences.HeaderText = "*Референции към поръчки";
            colOrderReferences.Name = "OrderReferences";
            colShipTo.HeaderText = "*Доставка до (детайли)";
            colShipTo.Name = "ShipTo";
            colShipFrom.HeaderText = "*Доставка от (детайли)";
            colShipFrom.Name = "ShipFrom";
            colGoodsServicesID.HeaderText = "*Индикатор за стоки (01) или услуги (02)";
            colGoodsServicesID.Name = "GoodsServicesID";
            colProductCode.HeaderText = "Код на продукт";
            colProductCode.Name = "ProductCode";
            colProductDescription.HeaderText = "*Описание на продукта";
            colProductDescription.Name = "ProductDescription";
            colDelivery.HeaderText = "*Дата на доставка на стоките/услугите";
            colDelivery.Name = "Delivery";
            colQuantity.HeaderText = "Количество на доставените стоки/услуги";
            colQuantity.Name = "Quantity";
            colInvoiceUOM.HeaderText = "*Мерна единица";
            colInvoiceUOM.Name = "InvoiceUOM";
            colUOMToUOMBaseConversionFactor.HeaderText = "*Коефициент на преобразуване на Мерната единица в Базова мерна единица";
            colUOMToUOMBaseConversionFactor.Name = "UOMtoUOMBaseConversionFactor";
            colUnitPrice.HeaderText = "Единична цена за единица/група единици от Мерната единица(в основна валута)";
            colUnitPrice.Name = "UnitPrice";
            colTaxPointDate.HeaderText = "Дата на данъчното събитие";
            colTaxPointDate.Name = "TaxPointDate";
            colReferences2.HeaderText = "*Референции към кредитни известия";
            colReferences2.Name = "References";
            colDescription.HeaderText = "Описание на реда на фактурата";
            colDescription.Name = "Description";
            colInvoiceLineAmount.HeaderText = "Сума на реда, без данъци, такси и трансп. разходи";
            colInvoiceLineAmount.Name = "InvoiceLineAmount";
            colDebitCreditIndicator.HeaderText = "Показва дали сумите на ниво ред са дебитни или кредитни";
            colDebitCreditIndicator.Name = "DebitCreditIndicator";
            colDebitCreditIndicator.Items.AddRange(new object[] { "D", "C" });
            colShippingCostsAmount.HeaderText = "*Сума на транспортни разходи";
            colShippingCostsAmount.Name = "ShippingCostsAmount";
            colTaxInformation.HeaderText = "Данъци";
            colTaxInformation.Name = "TaxInformation";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colLineNumber,
                colAccountID,
                colAnalysis,
                colOrderReferences,
                colShipTo,
                colShipFrom,
                colGoodsServicesID,
                colProductCode,
                colProductDescription,
                colDelivery,
                colQuantity,
                colInvoiceUOM,
                colUOMToUOMBaseConversionFactor,
                colUnitPrice,
                colTaxPointDate,
                colReferences2,
                colDescription,
                colInvoiceLineAmount,
                colDebitCreditIndicator,
                colShippingCostsAmount,
                colTaxInformation});
            // hideOptional leaves account, product code, quantity, unit price, tax point date,
            // description, line amount, debit/credit indicator and tax information visible.
            if(hideOptional)
            {
                colLineNumber.Visible = false;
                colAnalysis.Visible = false;
                colOrderReferences.Visible = false;
                colShipTo.Visible = false;
                colShipFrom.Visible = false;
                colGoodsServicesID.Visible = false;
                colProductDescription.Visible = false;
                colDelivery.Visible = false;
                colInvoiceUOM.Visible = false;
                colUOMToUOMBaseConversionFactor.Visible = false;
                colReferences2.Visible = false;
                colShippingCostsAmount.Visible = false;
            }

            // Tag must be null or an InvoiceStructureInvoiceLine array.
            InvoiceStructureInvoiceLine[] ail = (InvoiceStructureInvoiceLine[]) cell.Tag;

            if(ail != null)
            {
                foreach (InvoiceStructureInvoiceLine ils in ail)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];

                    dgvr.Cells["LineNumber"].Value = ils.LineNumber;
                    dgvr.Cells["AccountID"].Value = ils.AccountID;
                    if(ils.Analysis != null)
                    {
                        dgvr.Cells["Analysis"].Value = ils.Analysis[0].AnalysisType;
                        dgvr.Cells["Analysis"].Tag = ils.Analysis;
                    }
                    if (ils.OrderReferences != null)
                    {
                        dgvr.Cells["OrderReferences"].Value = ils.OrderReferences[0].OriginatingON;
                        dgvr.Cells["OrderReferences"].Tag = ils.OrderReferences;
                    }
                    // A shipping point shows the first available of address city, delivery id and
                    // warehouse id. returnShippingPointStructure uses the same order for its
                    // summary.
                    if(ils.ShipTo != null)
                    {
                        if (ils.ShipTo.Address != null)
                            dgvr.Cells["ShipTo"].Value = ils.ShipTo.Address.City;
                        else if (ils.ShipTo.DeliveryID != null)
                            dgvr.Cells["ShipTo"].Value = ils.ShipTo.DeliveryID;
                        else if (ils.ShipTo.WarehouseID != null)
                            dgvr.Cells["ShipTo"].Value = ils.ShipTo.WarehouseID;

                        dgvr.Cells["ShipTo"].Tag = ils.ShipTo;
                    }
                    if(ils.ShipFrom != null)
                    {
                        if (ils.ShipFrom.Address != null)
                            dgvr.Cells["ShipFrom"].Value = ils.ShipFrom.Address.City;
                        else if (ils.ShipFrom.DeliveryID != null)
                            dgvr.Cells["ShipFrom"].Value = ils.ShipFrom.DeliveryID;
                        else if (ils.ShipFrom.WarehouseID != null)
                            dgvr.Cells["ShipFrom"].Value = ils.ShipFrom.WarehouseID;

                        dgvr.Cells["ShipFrom"].Tag = ils.ShipFrom;
                    }
                    dgvr.Cells["GoodsServicesID"].Value = ils.GoodsServicesID;
                    dgvr.Cells["ProductCode"].Value = ils.ProductCode;
                    dgvr.Cells["ProductDescription"].Value = ils.ProductDescription;
                    // Every recognised delivery item overwrites the display, so the last one wins.
                    // A date shows as yyyy-MM-dd, a period as "from - to", and a string as itself.
                    // The whole Delivery stays in the Tag.
                    if(ils.Delivery != null)
                    {
                        foreach(object o in ils.Delivery.Items)
                        {
                            if(o is DateTime)
                            {
                                dgvr.Cells["Delivery"].Value = ((DateTime) o).ToString("yyyy-MM-dd");
                            } else if (o is InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)
                            {
                                string deliveryPeriod = string.Format("{0} - {1}",
                                    ((InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)o).FromDate.ToString("yyyy-MM-dd"),
                                    ((InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)o).ToDate.ToString("yyyy-MM-dd")
                                    );
                                dgvr.Cells["Delivery"].Value = deliveryPeriod;
                            } else if(o is string)
                                dgvr.Cells["Delivery"].Value = o.ToString();
                        }

                        dgvr.Cells["Delivery"].Tag = ils.Delivery;
                    }
                    dgvr.Cells["Quantity"].Value = ils.Quantity;
                    dgvr.Cells["InvoiceUOM"].Value = ils.InvoiceUOM;
                    if(ils.UOMToUOMBaseConversionFactorSpecified)
                        dgvr.Cells["UOMToUOMBaseConversionFactor"].Value = ils.UOMToUOMBaseConversionFactor;
                    dgvr.Cells["UnitPrice"].Value = ils.UnitPrice;
                    dgvr.Cells["TaxPointDate"].Value = ils.TaxPointDate.ToString("yyyy-MM-dd");
                    // The reference is shown and stored only when a credit note is present.
                    if(ils.References != null)
                    {
                        if(ils.References.CreditNote != null)
                        {
                            dgvr.Cells["References"].Value = ils.References.CreditNote.Reference;
                            dgvr.Cells["References"].Tag = ils.References;
                        }

                    }
                    dgvr.Cells["Description"].Value = ils.Description;
                    if(ils.InvoiceLineAmount != null)
                    {
                        dgvr.Cells["InvoiceLineAmount"].Value = ils.InvoiceLineAmount.Amount.ToString("0.00");
                        dgvr.Cells["InvoiceLineAmount"].Tag = ils.InvoiceLineAmount;
                    }
                    // The indicator is written as its enum name into a combo that offers D and C.
                    dgvr.Cells["DebitCreditIndicator"].Value = ils.DebitCreditIndicator.ToString();
                    if(ils.ShippingCostsAmount != null)
                    {
                        dgvr.Cells["ShippingCostsAmount"].Value = ils.ShippingCostsAmount.Amount;
                        dgvr.Cells["ShippingCostsAmount"].Tag = ils.ShippingCostsAmount;
                    }
                    if(ils.TaxInformation != null)
                    {
                        dgvr.Cells["TaxInformation"].Value = ils.TaxInformation[0].TaxCode;
                        dgvr.Cells["TaxInformation"].Tag = ils.TaxInformation;
                    }
                    
                }
            }
        }

        /// <summary>
        /// A row is kept only if it has both AccountID and ProductCode, and row 0 must have both or
        /// the cell is cleared. Numbers and dates that fail to parse keep their defaults. Nested
        /// structures come from the Tags that the child editors set. The cell shows the number of
        /// lines kept.
        /// </summary>
        private void returnInvoiceStructureInvoiceLineArr()
        {
            if(grid.Rows[0].Cells["AccountID"].Value != null && 
                grid.Rows[0].Cells["ProductCode"].Value != null)
            {
                List<InvoiceStructureInvoiceLine> iilList = new List<InvoiceStructureInvoiceLine>();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    // Rows lacking either field, including the new-row line, are skipped without
                    // ending the loop.
                    if (grid.Rows[i].Cells["AccountID"].Value == null ||
                        grid.Rows[i].Cells["ProductCode"].Value == null)
                        continue;

                    InvoiceStructureInvoiceLine qt = new InvoiceStructureInvoiceLine();

                    object x = grid.Rows[i].Cells["LineNumber"].Value;
                    if (x != null)
                        qt.LineNumber = x.ToString();

                    qt.AccountID = grid.Rows[i].Cells["AccountID"].Value.ToString();

                    if (grid.Rows[i].Cells["Analysis"].Tag != null)
                        qt.Analysis = (AnalysisStructure[])grid.Rows[i].Cells["Analysis"].Tag;
                    if (grid.Rows[i].Cells["OrderReferences"].Tag != null)
                        qt.OrderReferences = (InvoiceStructureInvoiceLineOrderReferences[])grid.Rows[i].Cells["OrderReferences"].Tag;
                    if (grid.Rows[i].Cells["ShipTo"].Tag != null)
                        qt.ShipTo = (ShippingPointStructure)grid.Rows[i].Cells["ShipTo"].Tag;
                    if (grid.Rows[i].Cells["ShipFrom"].Tag != null)
                        qt.ShipFrom = (ShippingPointStructure)grid.Rows[i].Cells["ShipFrom"].Tag;

                    x = grid.Rows[i].Cells["GoodsServicesID"].Value;
                    if (x != null)
                        qt.GoodsServicesID = x.ToString();
                    x = grid.Rows[i].Cells["ProductCode"].Value;
                    if (x != null)
                        qt.ProductCode = x.ToString();
                    x = grid.Rows[i].Cells["ProductDescription"].Value;
                    if (x != null)
                        qt.ProductDescription = x.ToString();
                    if (grid.Rows[i].Cells["Delivery"].Tag != null)
                        qt.Delivery = (InvoiceStructureInvoiceLineDelivery)grid.Rows[i].Cells["Delivery"].Tag;
                    x = grid.Rows[i].Cells["Quantity"].Value;
                    if (x != null)
                    {
                        decimal d;
                        if (decimal.TryParse(x.ToString(), out d))
                            qt.Quantity = d;
                    }
                    x = grid.Rows[i].Cells["InvoiceUOM"].Value;
                    if (x != null)
                        qt.InvoiceUOM = x.ToString();
                    x = grid.Rows[i].Cells["UOMtoUOMBaseConversionFactor"].Value;
                    if (x != null)
                    {
                        decimal d;
                        if (decimal.TryParse(x.ToString(), out d))
                        {
                            qt.UOMToUOMBaseConversionFactor = d;
                            qt.UOMToUOMBaseConversionFactorSpecified = true;
                        }
                    }
                    x = grid.Rows[i].Cells["UnitPrice"].Value;
                    if (x != null)
                    {
                        decimal d;
                        if (decimal.TryParse(x.ToString(), out d))
                            qt.UnitPrice = d;
                    }
                    x = grid.Rows[i].Cells["TaxPointDate"].Value;
                    if (x != null)
                    {
                        // A text that is not a date leaves the date unset.
                        DateTime dt;
                        if (DateTime.TryParse(x.ToString(), out dt))
                            qt.TaxPointDate = dt;
                    }
                    // The references are copied into new objects that carry the credit note's
                    // Reference and Reason.
                    if (grid.Rows[i].Cells["References"].Tag != null)
                    {
                        x = grid.Rows[i].Cells["References"].Tag;
                        if (x != null)
                        {
                            InvoiceStructureInvoiceLineReferences r = new InvoiceStructureInvoiceLineReferences();
                            x = ((InvoiceStructureInvoiceLineReferences)x).CreditNote;
                            if (x != null)
                            {
                                InvoiceStructureInvoiceLineReferencesCreditNote cn = new InvoiceStructureInvoiceLineReferencesCreditNote();
                                cn.Reference = ((InvoiceStructureInvoiceLineReferencesCreditNote)x).Reference;
                                cn.Reason = ((InvoiceStructureInvoiceLineReferencesCreditNote)x).Reason;
                                r.CreditNote = cn;
                            }
                            qt.References = r;
                        }
                    }
                    x = grid.Rows[i].Cells["Description"].Value;
                    if (x != null)
                        qt.Description = x.ToString();
                    if (grid.Rows[i].Cells["InvoiceLineAmount"].Tag != null)
                        qt.InvoiceLineAmount = (AmountStructure)grid.Rows[i].Cells["InvoiceLineAmount"].Tag;
                    x = grid.Rows[i].Cells["DebitCreditIndicator"].Value;
                    if (x != null)
                        if (Enum.IsDefined(typeof(InvoiceStructureInvoiceLineDebitCreditIndicator), 
                            x.ToString()))
                            qt.DebitCreditIndicator = Util.parseEnum<InvoiceStructureInvoiceLineDebitCreditIndicator>(x.ToString());
                    if (grid.Rows[i].Cells["ShippingCostsAmount"].Tag != null)
                        qt.ShippingCostsAmount = (AmountStructure)grid.Rows[i].Cells["ShippingCostsAmount"].Tag;
                    if (grid.Rows[i].Cells["TaxInformation"].Tag != null)
                        qt.TaxInformation = (TaxInformationStructure[])grid.Rows[i].Cells["TaxInformation"].Tag;

                    iilList.Add(qt);
                }

                cell.Value = iilList.Count;
                cell.Tag = iilList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Delivery editor with at most one row. Items may hold a date, a period and a movement
        /// reference string, and each goes to its own column. The period object is also kept in the
        /// Tag for the child period editor, and its text here uses the default DateTime format.
        /// </summary>
        public void setInvoiceStructureInvoiceLineDelivery()
        {
            this.Text = "Информация за дата на доставката на стоките/услугите";
            grid.Tag = "InvoiceStructureInvoiceLineDelivery";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colDeliveryDate = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colDeliveryPeriod = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colMovementReference = new DataGridViewTextBoxColumn();
            colDeliveryDate.HeaderText = "Дата на доставка";
            colDeliveryDate.Name = "DeliveryDate";
            colDeliveryPeriod.HeaderText = "Период на доставка";
            colDeliveryPeriod.Name = "DeliveryPeriod";
            colMovementReference.HeaderText = "Уникален идентификатор на материалното движение";
            colMovementReference.Name = "MovementReference";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colDeliveryDate,
                colDeliveryPeriod,
                colMovementReference});

            InvoiceStructureInvoiceLineDelivery iild = (InvoiceStructureInvoiceLineDelivery) cell.Tag;
            if(iild != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                // Items is read in order, so when two items of the same kind exist, the later one
                // fills the cell.
                foreach(Object i in iild.Items)
                {
                    if (i is DateTime)
                    {
                        dgvr.Cells["DeliveryDate"].Value = ((DateTime)i).ToString("yyyy-MM-dd");
                    }
                    else if (i is InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)
                    {
                        if(i!=null)
                        {
                            string deliveryPeriod = string.Format("{0} - {1}", 
                                ((InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)i).FromDate,
                                ((InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)i).ToDate);
                            dgvr.Cells["DeliveryPeriod"].Value = deliveryPeriod;
                            dgvr.Cells["DeliveryPeriod"].Tag = i;
                        }
                        
                    }
                    else if (i is String)
                    {
                        dgvr.Cells["MovementReference"].Value = ((string)i).ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Needs any of the three values in row 0. Items are collected as date, period, reference,
        /// and resultSet remembers the last one added. That decides what the parent cell shows:
        /// reference over period over date. Example: a date and a reference give two Items, and the
        /// cell shows the reference.
        /// </summary>
        private void returnInvoiceStructureInvoiceLineDelivery()
        {
            if (grid.Rows[0].Cells["DeliveryDate"].Value != null ||
                grid.Rows[0].Cells["DeliveryPeriod"].Value != null ||
                grid.Rows[0].Cells["MovementReference"].Value != null)
            {
                List<object> results = new List<object>();
                int resultSet = 0;
                object x = grid.Rows[0].Cells["DeliveryDate"].Value;
                if (x != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(x.ToString(), out dt))
                    {
                        results.Add(dt);
                        resultSet = 1;
                    }
                }
                x = grid.Rows[0].Cells["DeliveryPeriod"].Tag;
                if(x!=null)
                {
                    results.Add((InvoiceStructureInvoiceLineDeliveryDeliveryPeriod)x);
                    resultSet = 2;
                }
                x = grid.Rows[0].Cells["MovementReference"].Value;
                if(x != null)
                {
                    results.Add(x.ToString());
                    resultSet = 3;
                }

                InvoiceStructureInvoiceLineDelivery qt = new InvoiceStructureInvoiceLineDelivery();
                // When nothing converts, for instance when the only value is a date text that does
                // not parse, neither Tag nor Value changes.
                if(results.Count > 0)
                {
                    qt.Items = results.ToArray();

                    cell.Tag = qt;
                    switch(resultSet)
                    {
                        case 1:
                            cell.Value = grid.Rows[0].Cells["DeliveryDate"].Value;
                            break;
                        case 2:
                            cell.Value = grid.Rows[0].Cells["DeliveryPeriod"].Value;
                            break;
                        case 3:
                            cell.Value = grid.Rows[0].Cells["MovementReference"].Value;
                            break;
                    }
                }

                
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Period editor with one row holding start and end dates as yyyy-MM-dd.
        /// </summary>
        public void setInvoiceStructureInvoiceLineDeliveryDeliveryPeriod()
        {
            this.Text = "Информация за период на доставката на стоките/услугите";
            grid.Tag = "InvoiceStructureInvoiceLineDeliveryDeliveryPeriod";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colFromDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colToDate = new DataGridViewTextBoxColumn();
            colFromDate.HeaderText = "Начална дата на доставките";
            colFromDate.Name = "FromDate";
            colToDate.HeaderText =  "Крайна дата на доставките";
            colToDate.Name = "ToDate";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colFromDate,
                colToDate});

            InvoiceStructureInvoiceLineDeliveryDeliveryPeriod iilddp = (InvoiceStructureInvoiceLineDeliveryDeliveryPeriod) cell.Tag;
            if(iilddp != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                dgvr.Cells["FromDate"].Value = iilddp.FromDate.ToString("yyyy-MM-dd");
                dgvr.Cells["ToDate"].Value = iilddp.ToDate.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// Both dates are required and must parse. If either fails, the cell is left unchanged. The
        /// cell shows the start date.
        /// </summary>
        private void returnInvoiceStructureInvoiceLineDeliveryDeliveryPeriod()
        {
            if (grid.Rows[0].Cells["FromDate"].Value != null &&
                grid.Rows[0].Cells["ToDate"].Value != null)
            {
                InvoiceStructureInvoiceLineDeliveryDeliveryPeriod qt = new InvoiceStructureInvoiceLineDeliveryDeliveryPeriod();
                DateTime dt;
                if (DateTime.TryParse(grid.Rows[0].Cells["FromDate"].Value.ToString(), out dt))
                {
                    DateTime dt1;
                    if (DateTime.TryParse(grid.Rows[0].Cells["ToDate"].Value.ToString(), out dt1))
                    {
                        qt.FromDate = dt;
                        qt.ToDate = dt1;

                        cell.Value = qt.FromDate.ToString("yyyy-MM-dd");
                        cell.Tag = qt;
                    }
                }                
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Order references editor, one row per reference. OrderDate appears only when its
        /// Specified flag is set.
        /// </summary>
        public void setInvoiceStructureInvoiceLineOrderReferencesArr()
        {
            this.Text = "Референции към поръчки";
            grid.Tag = "InvoiceStructureInvoiceLineOrderReferencesArr";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colOriginatingON = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colOrderDate = new DataGridViewTextBoxColumn();
            colOriginatingON.HeaderText = "*Номер на начална поръчка";
            colOriginatingON.Name = "OriginatingON";
            colOrderDate.HeaderText = "*Дата на поръчка";
            colOrderDate.Name = "OrderDate";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colOriginatingON,
                colOrderDate});


            InvoiceStructureInvoiceLineOrderReferences[] arr = (InvoiceStructureInvoiceLineOrderReferences[])cell.Tag;
            if(arr != null)
            {
                foreach (InvoiceStructureInvoiceLineOrderReferences element in arr)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];

                    dgvr.Cells["OriginatingON"].Value = element.OriginatingON;
                    if(element.OrderDateSpecified)
                        dgvr.Cells["OrderDate"].Value = element.OrderDate.ToString("yyyy-MM-dd");
                }
            }
        }
        /// <summary>
        /// A row is kept if it has an order number or any date text, even one that does not parse;
        /// in that case OrderDateSpecified stays false. The cell shows row 0's order number.
        /// </summary>
        private void returnInvoiceStructureInvoiceLineOrderReferencesArr()
        {
            List<InvoiceStructureInvoiceLineOrderReferences> oRefList = new List<InvoiceStructureInvoiceLineOrderReferences>();
            if (grid.Rows[0].Cells["OriginatingON"].Value != null ||
                grid.Rows[0].Cells["OrderDate"].Value != null)
            {
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Cells["OriginatingON"].Value == null &&
                        grid.Rows[i].Cells["OrderDate"].Value == null)
                        continue;

                    InvoiceStructureInvoiceLineOrderReferences qt = new InvoiceStructureInvoiceLineOrderReferences();

                    object x = grid.Rows[i].Cells["OriginatingON"].Value;
                    if (x != null)
                    {

                        qt.OriginatingON = x.ToString();
                    }

                    x = grid.Rows[i].Cells["OrderDate"].Value;
                    if (x != null)
                    {
                        DateTime dt;
                        if (DateTime.TryParse(x.ToString(), out dt))
                        {
                            qt.OrderDate = dt;
                            qt.OrderDateSpecified = true;
                        }
                    }

                    if (qt.OriginatingON != null || x != null)
                        oRefList.Add(qt);

                }

                cell.Value = grid.Rows[0].Cells["OriginatingON"].Value;
                cell.Tag = oRefList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// References editor with at most one row. The credit note's reference is shown and the
        /// credit note object is kept in the Tag; both are null when it is missing.
        /// </summary>
        public void setInvoiceStructureInvoiceLineReferences()
        {
            this.Text = "Референции към кредитни известия";
            grid.Tag = "InvoiceStructureInvoiceLineReferences";
            grid.Columns.Clear();

            DataGridViewButtonColumn colCreditNote = new DataGridViewButtonColumn();
            colCreditNote.HeaderText = "Кредитни известия";
            colCreditNote.Name = "CreditNote";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colCreditNote});

            InvoiceStructureInvoiceLineReferences iilr = (InvoiceStructureInvoiceLineReferences) cell.Tag;
            if(iilr != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                dgvr.Cells["CreditNote"].Value = iilr.CreditNote?.Reference;
                dgvr.Cells["CreditNote"].Tag = iilr.CreditNote;
            }
        }
        /// <summary>
        /// Needs the credit note in row 0's Tag, set either on load or by the child credit note
        /// editor.
        /// </summary>
        private void returnInvoiceStructureInvoiceLineReferences()
        {
            if (grid.Rows[0].Cells["CreditNote"].Tag != null)
            {
                InvoiceStructureInvoiceLineReferences qt = new InvoiceStructureInvoiceLineReferences();
                qt.CreditNote = (InvoiceStructureInvoiceLineReferencesCreditNote)
                    grid.Rows[0].Cells["CreditNote"].Tag;
                if (qt.CreditNote != null)
                    cell.Value = qt.CreditNote.Reference;
                cell.Tag = qt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }

        }

        /// <summary>
        /// Credit note editor with one row of reference and reason.
        /// </summary>
        public void setInvoiceStructureInvoiceLineReferencesCreditNote()
        {
            this.Text = "Кредитни известия";
            grid.Tag = "InvoiceStructureInvoiceLineReferencesCreditNote";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colReference = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colReason = new DataGridViewTextBoxColumn();
            colReference.HeaderText = "Референция";
            colReference.Name = "Reference";
            colReason.HeaderText = "Основание";
            colReason.Name = "Reason";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colReference,
                colReason});

            InvoiceStructureInvoiceLineReferencesCreditNote iilrcn = (InvoiceStructureInvoiceLineReferencesCreditNote) cell.Tag;

            if (iilrcn != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                dgvr.Cells["Reference"].Value = iilrcn.Reference;
                dgvr.Cells["Reason"].Value = iilrcn.Reason;
            }
        }
        /// <summary>
        /// Either value is enough. The cell's Value changes only when a reference is present; with
        /// only a reason, the Tag is updated and the old Value stays.
        /// </summary>
        private void returnInvoiceStructureInvoiceLineReferencesCreditNote()
        {
            if (grid.Rows[0].Cells["Reference"].Value != null ||
                grid.Rows[0].Cells["Reason"].Value != null)
            {
                InvoiceStructureInvoiceLineReferencesCreditNote qt = new InvoiceStructureInvoiceLineReferencesCreditNote();
                object x = grid.Rows[0].Cells["Reference"].Value;
                if (x != null)
                    qt.Reference = x.ToString();
                x = grid.Rows[0].Cells["Reason"].Value;
                if (x != null)
                    qt.Reason = x.ToString();

                if (qt.Reference != null)
                    cell.Value = qt.Reference;
                cell.Tag = qt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Invoice settlement editor with at most one row. The amount button shows the amount and
        /// keeps the AmountStructure in its Tag. PaymentMechanism can also be filled with the F2
        /// lookup in gridKeyDown.
        /// </summary>
        public void setInvoiceStructureInvoiceSettlement()
        {
            this.Text = "Сетълмент Фактури";
            grid.Tag = "InvoiceStructureInvoiceSettlement";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colSettlementDiscount = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colSettlementAmount = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colSettlementDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colPaymentMechanism = new DataGridViewTextBoxColumn();

            colSettlementDiscount.HeaderText = "*Описание на остъпката";
            colSettlementDiscount.Name = "SettlementDiscount";
            colSettlementAmount.HeaderText = "Сума на плащане по фактурата";
            colSettlementAmount.Name = "SettlementAmount";
            colSettlementDate.HeaderText = "*Дата на плащане";
            colSettlementDate.Name = "SettlementDate";
            colPaymentMechanism.HeaderText = "*Механизъм на плащане, съгласно номенклатура Nom_PaymentMethod";
            colPaymentMechanism.Name = "PaymentMechanism";

            grid.Columns.AddRange(new DataGridViewColumn[] {
                colSettlementDiscount,
                colSettlementAmount,
                colSettlementDate,
                colPaymentMechanism});
            if(hideOptional)
            {
                colSettlementDiscount.Visible = false;
                colSettlementDate.Visible = false;
                colPaymentMechanism.Visible = false;
            }

            InvoiceStructureInvoiceSettlement ipi = (InvoiceStructureInvoiceSettlement) cell.Tag;
            if(ipi != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                dgvr.Cells["SettlementDiscount"].Value = ipi.SettlementDiscount;
                if(ipi.SettlementAmount != null)
                {
                    dgvr.Cells["SettlementAmount"].Value = ipi.SettlementAmount.Amount;
                    dgvr.Cells["SettlementAmount"].Tag = ipi.SettlementAmount;
                }
                if (ipi.SettlementDateSpecified)
                    dgvr.Cells["SettlementDate"].Value = ipi.SettlementDate.ToString("yyyy-MM-dd");
                dgvr.Cells["PaymentMechanism"].Value = ipi.PaymentMechanism;
            }
        }
        /// <summary>
        /// Needs a value in the SettlementAmount cell; the saved amount is the AmountStructure from
        /// its Tag. The date is flagged specified only when it parses. The cell shows the
        /// settlement amount.
        /// </summary>
        private void returnInvoiceStructureInvoiceSettlement()
        {
            if (grid.Rows[0].Cells["SettlementAmount"].Value != null)
            {
                InvoiceStructureInvoiceSettlement qt = new InvoiceStructureInvoiceSettlement();
                object x = grid.Rows[0].Cells["SettlementDiscount"].Value;
                if(x!=null)
                    qt.SettlementDiscount = grid.Rows[0].Cells["SettlementDiscount"].Value.ToString();
                x = grid.Rows[0].Cells["SettlementAmount"].Tag;
                if (x != null)
                    qt.SettlementAmount = (AmountStructure)grid.Rows[0].Cells["SettlementAmount"].Tag;
                qt.SettlementDateSpecified = false;
                x = grid.Rows[0].Cells["SettlementDate"].Value;
                if (x != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(x.ToString(), out dt))
                    {
                        qt.SettlementDate = dt;
                        qt.SettlementDateSpecified = true;
                    }
                }

                x = grid.Rows[0].Cells["PaymentMechanism"].Value;
                if (x != null)
                    qt.PaymentMechanism = grid.Rows[0].Cells["PaymentMechanism"].Value.ToString();

                cell.Value = qt.SettlementAmount.Amount;
                cell.Tag = qt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Supplier editor, laid out like the customer editor with SupplierID first.
        /// </summary>
        public void setInvoiceStructureSupplierInfo()
        {
            this.Text = "Доставчик данни";
            grid.Tag = "InvoiceStructureSupplierInfo";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colSupplierID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colName3 = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colBillingAddress2 = new DataGridViewButtonColumn();
            colSupplierID.HeaderText = "Уникален код на доставчик";
            colSupplierID.Name = "SupplierID";
            colName3.HeaderText = "Име";
            colName3.Name = "colName";
            colBillingAddress2.HeaderText = "Адрес за фактуриране";
            colBillingAddress2.Name = "BillingAddress";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colSupplierID,
                colName3,
                colBillingAddress2
            });

            InvoiceStructureSupplierInfo isi = (InvoiceStructureSupplierInfo) cell.Tag;

            if(isi != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                dgvr.Cells["SupplierID"].Value = isi.SupplierID;
                dgvr.Cells["colName"].Value = isi.Name;
                if(isi.BillingAddress != null)
                {
                    dgvr.Cells["BillingAddress"].Value = isi.BillingAddress.City;
                    dgvr.Cells["BillingAddress"].Tag = isi.BillingAddress;
                }
            }
        }
        /// <summary>
        /// Needs id, name and a billing address Tag. The cell shows the name.
        /// </summary>
        private void returnInvoiceStructureSupplierInfo()
        {
            if (grid.Rows[0].Cells["SupplierID"].Value != null &&
                grid.Rows[0].Cells["colName"].Value != null &&
                grid.Rows[0].Cells["BillingAddress"].Tag != null)
            {
                InvoiceStructureSupplierInfo qt = new InvoiceStructureSupplierInfo();
                qt.SupplierID = grid.Rows[0].Cells["SupplierID"].Value.ToString();
                qt.Name = grid.Rows[0].Cells["colName"].Value.ToString();
                qt.BillingAddress = (AddressStructure) grid.Rows[0].Cells["BillingAddress"].Tag;
                cell.Value = qt.Name;
                cell.Tag = qt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Document reference editor with at most one row. Null fields leave their cells empty.
        /// </summary>
        public void setMovementOfGoodsStockMovementDocumentReference()
        {
            this.Text = "Референция към документ";
            grid.Tag = "MovementOfGoodsStockMovementDocumentReference";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colDocumentType = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colDocumentNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colDocumentLine = new DataGridViewTextBoxColumn();
            colDocumentType.HeaderText = "Вид документ, съгласно данните в системата на данъкоплатеца";
            colDocumentType.Name = "DocumentType";
            colDocumentNumber.HeaderText = "Номер на документа";
            colDocumentNumber.Name = "DocumentNumber";
            colDocumentLine.HeaderText = "*Номер на ред от документ";
            colDocumentLine.Name = "DocumentLine";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colDocumentType,
                colDocumentNumber,
                colDocumentLine});

            if(hideOptional)
            {
                colDocumentLine.Visible = false;
            }

            MovementOfGoodsStockMovementDocumentReference momsmdr = (MovementOfGoodsStockMovementDocumentReference) cell.Tag;

            if(momsmdr != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];
                if(momsmdr.DocumentType != null)
                    dgvr.Cells["DocumentType"].Value = momsmdr.DocumentType;
                if(momsmdr.DocumentNumber != null)
                    dgvr.Cells["DocumentNumber"].Value = momsmdr.DocumentNumber;
                if(momsmdr.DocumentLine != null)
                    dgvr.Cells["DocumentLine"].Value = momsmdr.DocumentLine;
            }
        }
        /// <summary>
        /// Saves whenever Util.isGridRowEmpty does not report row 0 as empty, copying each present
        /// field as text. The cell shows DocumentType.
        /// </summary>
        public void returnMovementOfGoodsStockMovementDocumentReference()
        {
            if (!Util.isGridRowEmpty(grid, 0))
            {
                MovementOfGoodsStockMovementDocumentReference qt = new MovementOfGoodsStockMovementDocumentReference();
                object x = grid.Rows[0].Cells["DocumentType"].Value;
                if (x != null)
                    qt.DocumentType = x.ToString();
                x = grid.Rows[0].Cells["DocumentNumber"].Value;
                if (x != null)
                    qt.DocumentNumber = x.ToString();
                x = grid.Rows[0].Cells["DocumentLine"].Value;
                if (x != null)
                    qt.DocumentLine = x.ToString();

                cell.Tag = qt;
                cell.Value = qt.DocumentType;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Payment totals editor. NetTotal appears only when its Specified flag is set.
        /// </summary>
        public void setPaymentsPaymentPaymentDocumentTotals()
        {
            this.Text = "Тотали Плащания";
            grid.Tag = "PaymentsPaymentPaymentDocumentTotals";
            grid.Columns.Clear();

            DataGridViewButtonColumn colTaxInformationTotals = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colNetTotal = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colGrossTotal = new DataGridViewTextBoxColumn();
            colTaxInformationTotals.HeaderText = "*Контролни суми по вид и код на данък";
            colTaxInformationTotals.Name = "TaxInformationTotals";
            colNetTotal.HeaderText = "*Обща сума, без данъци и такси (в основна валута)";
            colNetTotal.Name = "NetTotal";
            colGrossTotal.HeaderText = "Обща сума, вкл. данъци и такси (в основна валута)";
            colGrossTotal.Name = "GrossTotal";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colTaxInformationTotals,
                colNetTotal,
                colGrossTotal
            });
            if(hideOptional)
            {
                colTaxInformationTotals.Visible = false;
                colNetTotal.Visible = false;
            }


            PaymentsPaymentPaymentDocumentTotals pppt = (PaymentsPaymentPaymentDocumentTotals) cell.Tag;

            if(pppt != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                if(pppt.TaxInformationTotals != null)
                {
                    dgvr.Cells["TaxInformationTotals"].Value = pppt.TaxInformationTotals[0].TaxType;
                    dgvr.Cells["TaxInformationTotals"].Tag = pppt.TaxInformationTotals;
                }
                if(pppt.NetTotalSpecified)
                    dgvr.Cells["NetTotal"].Value = pppt.NetTotal;
                dgvr.Cells["GrossTotal"].Value = pppt.GrossTotal;
            }
        }
        /// <summary>
        /// Needs the gross total on row 0; the net total is optional and flagged as specified only
        /// when it parses. The cell shows both totals, for example "100.00 -&gt; 120.00".
        /// </summary>
        private void returnPaymentsPaymentPaymentDocumentTotals()
        {
            if (grid.Rows[0].Cells["GrossTotal"].Value != null)
            {
                PaymentsPaymentPaymentDocumentTotals pppt = new PaymentsPaymentPaymentDocumentTotals();
                if (grid.Rows[0].Cells["TaxInformationTotals"].Tag != null)
                    pppt.TaxInformationTotals = (TaxInformationStructure[])grid.Rows[0].Cells["TaxInformationTotals"].Tag;
                pppt.NetTotalSpecified = false;
                object x = grid.Rows[0].Cells["NetTotal"].Value;
                if (x != null)
                {
                    decimal d;
                    if (decimal.TryParse(x.ToString(), out d))
                    {
                        pppt.NetTotal = d;
                        pppt.NetTotalSpecified = true;
                    }
                }

                x = grid.Rows[0].Cells["GrossTotal"].Value;
                decimal g;
                // A gross total that does not parse stays 0.
                if (decimal.TryParse(x.ToString(), out g))
                {
                    pppt.GrossTotal = g;
                }

                cell.Value = string.Format("{0} -> {1}", pppt.NetTotal.ToString("0.00"), pppt.GrossTotal.ToString("0.00"));
                cell.Tag = pppt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Payment lines editor, one row per line. Analysis, amount and tax information are
        /// summarised in their button cells and kept whole in the Tags.
        /// </summary>
        public void setPaymentsPaymentPaymentLineArr()
        {
            this.Text = "Редове плащания";
            grid.Tag = "PaymentsPaymentPaymentLineArr";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colLineNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colSourceDocumentID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colAccountID = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colAnalysis = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colCustomerID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colSupplierID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxPointDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn();
            DataGridViewComboBoxColumn colDebitCreditIndicator = new DataGridViewComboBoxColumn();
            DataGridViewButtonColumn colPaymentLineAmount = new DataGridViewButtonColumn();
            DataGridViewButtonColumn colTaxInformation = new DataGridViewButtonColumn();
            colLineNumber.HeaderText = "*Номер на реда на плащането";
            colLineNumber.Name = "LineNumber";
            colSourceDocumentID.HeaderText = "*SourceDocumentID";
            colSourceDocumentID.Name = "SourceDocumentID";
            colAccountID.HeaderText = "Код на аналитична счетоводна сметка";
            colAccountID.Name = "AccountID";
            colAnalysis.HeaderText = "*Аналитични структури за Счетоводните записи";
            colAnalysis.Name = "Analysis";
            colCustomerID.HeaderText = "Уникален код на клиент";
            colCustomerID.Name = "CustomerID";
            colSupplierID.HeaderText = "Уникален код на доставчик";
            colSupplierID.Name = "SupplierID";
            colTaxPointDate.HeaderText = "*Дата на данъчното събитие";
            colTaxPointDate.Name = "TaxPointDate";
            colDescription.HeaderText = "*Описание на реда на плащането";
            colDescription.Name = "Description";
            colDebitCreditIndicator.HeaderText = "Показва дали сумите на ниво ред са дебитни или кредитни";
            colDebitCreditIndicator.Name = "DebitCreditIndicator";
            colDebitCreditIndicator.Items.AddRange(new object[] { "D", "C" });
            colPaymentLineAmount.HeaderText = "Сума на транзакцията";
            colPaymentLineAmount.Name = "PaymentLineAmount";
            colTaxInformation.HeaderText = "*Данъци";
            colTaxInformation.Name = "TaxInformation";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colLineNumber,
                colSourceDocumentID,
                colAccountID,
                colAnalysis,
                colCustomerID,
                colSupplierID,
                colTaxPointDate,
                colDescription,
                colDebitCreditIndicator,
                colPaymentLineAmount,
                colTaxInformation});

            // hideOptional hides line number, source document, analysis, tax point date,
            // description and tax information.
            if(hideOptional)
            {
                colLineNumber.Visible = false;
                colSourceDocumentID.Visible = false;
                colAnalysis.Visible = false;
                colTaxPointDate.Visible = false;
                colDescription.Visible = false;
                colTaxInformation.Visible = false;
            }
            PaymentsPaymentPaymentLine[] pppl = (PaymentsPaymentPaymentLine[]) cell.Tag;
            if(pppl != null)
            {
                foreach (PaymentsPaymentPaymentLine element in pppl)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];
                    
                    dgvr.Cells["LineNumber"].Value = element.LineNumber;
                    dgvr.Cells["SourceDocumentID"].Value = element.SourceDocumentID;
                    dgvr.Cells["AccountID"].Value = element.AccountID;
                    if(element.Analysis != null)
                    {
                        dgvr.Cells["Analysis"].Value = element.Analysis[0].AnalysisType;
                        dgvr.Cells["Analysis"].Tag = element.Analysis;
                    }
                    dgvr.Cells["CustomerID"].Value = element.CustomerID;
                    dgvr.Cells["SupplierID"].Value = element.SupplierID;
                    if (element.TaxPointDateSpecified)
                        dgvr.Cells["TaxPointDate"].Value = element.TaxPointDate.ToString("yyyy-MM-dd");
                    dgvr.Cells["Description"].Value = element.Description;
                    dgvr.Cells["DebitCreditIndicator"].Value = element.DebitCreditIndicator.ToString();
                    if(element.PaymentLineAmount != null)
                    {
                        dgvr.Cells["PaymentLineAmount"].Value = element.PaymentLineAmount.Amount.ToString("0.00");
                        dgvr.Cells["PaymentLineAmount"].Tag = element.PaymentLineAmount;
                    }
                    if(element.TaxInformation != null)
                    {
                        dgvr.Cells["TaxInformation"].Value = element.TaxInformation[0].TaxCode;
                        dgvr.Cells["TaxInformation"].Tag = element.TaxInformation;
                    }
                }
            }
        }
        /// <summary>
        /// A row is kept when it has an AccountID, and row 0 must have one or the cell is cleared.
        /// The tax point date and the indicator are set only when they convert. The cell shows the
        /// number of lines.
        /// </summary>
        private void returnPaymentsPaymentPaymentLineArr()
        {
            if (grid.Rows[0].Cells["AccountID"].Value != null)
            {
                List<PaymentsPaymentPaymentLine> pplList = new List<PaymentsPaymentPaymentLine>();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Cells["AccountID"].Value != null)
                    {
                        PaymentsPaymentPaymentLine qt = new PaymentsPaymentPaymentLine();
                        qt.AccountID = grid.Rows[i].Cells["AccountID"].Value.ToString();

                        object x = grid.Rows[i].Cells["LineNumber"].Value;
                        if (x != null)
                            qt.LineNumber = x.ToString();
                        x = grid.Rows[i].Cells["SourceDocumentID"].Value;
                        if (x != null)
                            qt.SourceDocumentID = x.ToString();
                        x = grid.Rows[i].Cells["Analysis"].Tag;
                        if (x != null)
                            qt.Analysis = (AnalysisStructure[])x;
                        x = grid.Rows[i].Cells["CustomerID"].Value;
                        if (x != null)
                            qt.CustomerID = x.ToString();
                        x = grid.Rows[i].Cells["SupplierID"].Value;
                        if (x != null)
                            qt.SupplierID = x.ToString();
                        qt.TaxPointDateSpecified = false;
                        x = grid.Rows[i].Cells["TaxPointDate"].Value;
                        if (x != null)
                        {
                            DateTime dt;
                            if (DateTime.TryParse(x.ToString(), out dt))
                            {
                                qt.TaxPointDate = dt;
                                qt.TaxPointDateSpecified = true;
                            }

                        }
                        x = grid.Rows[i].Cells["Description"].Value;
                        if (x != null)
                            qt.Description = x.ToString();
                        x = grid.Rows[i].Cells["DebitCreditIndicator"].Value;
                        if (x != null)
                            if (Enum.IsDefined(typeof(PaymentsPaymentPaymentLineDebitCreditIndicator),
                                x.ToString()))
                                qt.DebitCreditIndicator = Util.parseEnum<PaymentsPaymentPaymentLineDebitCreditIndicator>(x.ToString());
                        x = grid.Rows[i].Cells["PaymentLineAmount"].Tag;
                        if (x != null)
                            qt.PaymentLineAmount = (AmountStructure)x;
                        x = grid.Rows[i].Cells["TaxInformation"].Tag;
                        if (x != null)
                            qt.TaxInformation = (TaxInformationStructure[])x;

                        pplList.Add(qt);
                    }

                }

                cell.Value = pplList.Count;
                cell.Tag = pplList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Payment settlement editor, with the same layout and rules as the invoice settlement
        /// editor.
        /// </summary>
        public void setPaymentsPaymentPaymentSettlement()
        {
            this.Text = "Сетълмент Плащания";
            grid.Tag = "PaymentsPaymentPaymentSettlement";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colSettlementDiscount = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colSettlementAmount = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colSettlementDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colPaymentMechanism = new DataGridViewTextBoxColumn();
            colSettlementDiscount.HeaderText = "*Описание на отстъпка при плащане";
            colSettlementDiscount.Name = "SettlementDiscount";
            colSettlementAmount.HeaderText = "Сума на разплащане (сетълмент)";
            colSettlementAmount.Name = "SettlementAmount";
            colSettlementDate.HeaderText = "*Дата на разплащане (сетълмент)";
            colSettlementDate.Name = "SettlementDate";
            colPaymentMechanism.HeaderText = "*Механизъм на плащане, съгласно номенклатура Nom_PaymentMethod";
            colPaymentMechanism.Name = "PaymentMechanism";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colSettlementDiscount,
                colSettlementAmount,
                colSettlementDate,
                colPaymentMechanism
            });
            if(hideOptional)
            {
                colSettlementDiscount.Visible = false;
                colSettlementDate.Visible = false;
                colPaymentMechanism.Visible = false;
            }


            PaymentsPaymentPaymentSettlement pqt = (PaymentsPaymentPaymentSettlement) cell.Tag;

            if(pqt != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                dgvr.Cells["SettlementDiscount"].Value = pqt.SettlementDiscount;
                if(pqt.SettlementAmount != null)
                {
                    dgvr.Cells["SettlementAmount"].Value = pqt.SettlementAmount.Amount;
                    dgvr.Cells["SettlementAmount"].Tag = pqt.SettlementAmount;
                }
                if(pqt.SettlementDateSpecified)
                    dgvr.Cells["SettlementDate"].Value = pqt.SettlementDate.ToString("yyyy-MM-dd");
                dgvr.Cells["PaymentMechanism"].Value = pqt.PaymentMechanism;
            }
        }
        /// <summary>
        /// Needs a value in the SettlementAmount cell. The amount comes from its Tag, the date
        /// counts only when it parses, and the cell shows the amount.
        /// </summary>
        private void returnPaymentsPaymentPaymentSettlement()
        {
            if (grid.Rows[0].Cells["SettlementAmount"].Value != null)
            {
                PaymentsPaymentPaymentSettlement qt = new PaymentsPaymentPaymentSettlement();

                object x = grid.Rows[0].Cells["SettlementDiscount"].Value;
                if (x != null)
                    qt.SettlementDiscount = grid.Rows[0].Cells["SettlementDiscount"].Value.ToString();
                x = grid.Rows[0].Cells["SettlementAmount"].Tag;
                if (x != null)
                    qt.SettlementAmount = (AmountStructure)grid.Rows[0].Cells["SettlementAmount"].Tag;
                qt.SettlementDateSpecified = false;
                x = grid.Rows[0].Cells["SettlementDate"].Value;
                if (x != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(x.ToString(), out dt))
                    {
                        qt.SettlementDate = dt;
                        qt.SettlementDateSpecified = true;
                    }
                }

                x = grid.Rows[0].Cells["PaymentMechanism"].Value;
                if (x != null)
                    qt.PaymentMechanism = grid.Rows[0].Cells["PaymentMechanism"].Value.ToString();

                cell.Value = qt.SettlementAmount.Amount;
                cell.Tag = qt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }

        }
        
        /// <summary>
        /// Person name editor with at most one row. OtherTitles is joined with commas and split
        /// again on return.
        /// </summary>
        public void setPersonNameStructure()
        {
            this.Text = "Контрагент данни";
            grid.Tag = "PersonNameStructure";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colTitle = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colFirstName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colInitials = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colLastNamePrefix = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colLastName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colBirthName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colSalutation = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colOtherTitles = new DataGridViewTextBoxColumn();
            colTitle.HeaderText = "*Титла";
            colTitle.Name = "Title";
            colFirstName.HeaderText = "Първо име";
            colFirstName.Name = "FirstName";
            colInitials.HeaderText = "*Инициали";
            colInitials.Name = "Initials";
            colLastNamePrefix.HeaderText = "*Префикс";
            colLastNamePrefix.Name = "LastNamePrefix";
            colLastName.HeaderText = "Фамилия";
            colLastName.Name = "LastName";
            colBirthName.HeaderText = "*Рождено име";
            colBirthName.Name = "BirthName";
            colSalutation.HeaderText = "*Обръщение";
            colSalutation.Name = "Salutation";
            colOtherTitles.HeaderText = "Длъжност";
            colOtherTitles.Name = "OtherTitles";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colTitle,
                colFirstName,
                colInitials,
                colLastNamePrefix,
                colLastName,
                colBirthName,
                colSalutation,
                colOtherTitles});
            // hideOptional leaves first name, last name and titles visible.
            if(hideOptional)
            {
                colTitle.Visible = false;
                colInitials.Visible = false;
                colLastNamePrefix.Visible = false;
                colBirthName.Visible = false;
                colSalutation.Visible = false;
            }


            PersonNameStructure pns = (PersonNameStructure) cell.Tag;

            if(pns != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];
                dgvr.Cells["Title"].Value = pns.Title;
                dgvr.Cells["FirstName"].Value = pns.FirstName;
                dgvr.Cells["Initials"].Value = pns.Initials;
                dgvr.Cells["LastNamePrefix"].Value = pns.LastNamePrefix;
                dgvr.Cells["LastName"].Value = pns.LastName;
                dgvr.Cells["BirthName"].Value = pns.BirthName;
                dgvr.Cells["Salutation"].Value = pns.Salutation;
                if (pns.OtherTitles != null)
                    dgvr.Cells["OtherTitles"].Value = string.Join(",", pns.OtherTitles);
            }
        }
        /// <summary>
        /// Needs LastName. The cell shows it, the same summary the contact editors show for a
        /// person.
        /// </summary>
        private void returnPersonNameStructure()
        {
            if (grid.Rows[0].Cells["LastName"].Value != null)
            {
                PersonNameStructure qt = new PersonNameStructure();
                object x = grid.Rows[0].Cells["Title"].Value;
                if (x != null)
                    qt.Title = x.ToString();
                x = grid.Rows[0].Cells["FirstName"].Value;
                if (x != null)
                    qt.FirstName = x.ToString();
                x = grid.Rows[0].Cells["Initials"].Value;
                if (x != null)
                    qt.Initials = x.ToString();
                x = grid.Rows[0].Cells["LastNamePrefix"].Value;
                if (x != null)
                    qt.LastNamePrefix = x.ToString();
                x = grid.Rows[0].Cells["LastName"].Value;
                if (x != null)
                    qt.LastName = x.ToString();
                x = grid.Rows[0].Cells["BirthName"].Value;
                if (x != null)
                    qt.BirthName = x.ToString();
                x = grid.Rows[0].Cells["Salutation"].Value;
                if (x != null)
                    qt.Salutation = x.ToString();
                x = grid.Rows[0].Cells["OtherTitles"].Value;
                if (x != null)
                    qt.OtherTitles = x.ToString().Split(',');

                cell.Value = qt.LastName;
                cell.Tag = qt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        public void setPhysicalStockPhysicalStockEntryStockCharacteristics()
        {
            this.Text = "Характеристики";
            grid.Tag = "PhysicalStockPhysicalStockEntryStockCharacteristics";
            grid.Columns.Clear();
            DataGridViewTextBoxColumn colCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colValue = new DataGridViewTextBoxColumn();
            colCode.HeaderText = "Код на потребителска характеристика";
            colCode.Name = "Code";
            colValue.HeaderText = "Стойност на потребителска характеристика";
            colValue.Name = "Value";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colCode,
                colValue});

            // Codes and values are loaded from two parallel arrays, and the shorter (or missing)
            // one is padded with "" so row i pairs entry i of both. Example: 3 codes and 1 value
            // give 3 rows, with empty values in rows 2 and 3. Loading is skipped when Tag is null
            // or its text is blank.
            if(cell.Tag != null && !string.IsNullOrWhiteSpace(cell.Tag.ToString()))
            {
                PhysicalStockPhysicalStockEntryStockCharacteristics psses =
                    (PhysicalStockPhysicalStockEntryStockCharacteristics)cell.Tag;

                int longest = 0;
                if (psses.StockCharacteristic?.Length > 0)
                    longest = psses.StockCharacteristic.Length;
                if (psses.StockCharacteristicValue?.Length > longest)
                    longest = psses.StockCharacteristicValue.Length;

                for (int i = 0; i < longest; i++)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];
                    if (psses.StockCharacteristic?.Length > i)
                        dgvr.Cells["Code"].Value = psses.StockCharacteristic[i];
                    else
                        dgvr.Cells["Code"].Value = "";

                    if (psses.StockCharacteristicValue?.Length > i)
                        dgvr.Cells["Value"].Value = psses.StockCharacteristicValue[i];
                    else
                        dgvr.Cells["Value"].Value = "";
                }
            }

        }
        /// <summary>
        /// Each row that Util.isGridRowEmpty does not report as empty adds exactly one code and one
        /// value, with blanks becoming "". Both arrays therefore keep the same length and stay
        /// paired by index. Example: rows ("A", " ") and ("", "5") give codes ["A", ""] and values
        /// ["", "5"], and the cell shows 2. Without such rows the cell is cleared.
        /// </summary>
        private void returnPhysicalStockPhysicalStockEntryStockCharacteristics()
        {
            List<string> codeList = new List<string>();
            List<string> valList = new List<string>();
            string val = "";
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (!Util.isGridRowEmpty(grid, i))
                {
                    if (grid.Rows[i].Cells["Code"].Value == null)
                        val = "";
                    else
                        val = grid.Rows[i].Cells["Code"].Value.ToString();
                    if (string.IsNullOrWhiteSpace(val))
                        codeList.Add("");
                    else
                        codeList.Add(val);

                    if (grid.Rows[i].Cells["Value"].Value == null)
                        val = "";
                    else
                        val = grid.Rows[i].Cells["Value"].Value.ToString();
                    if (string.IsNullOrWhiteSpace(val))
                        valList.Add("");
                    else
                        valList.Add(val);
                }
            }

            if (codeList.Count > 0)
            {
                PhysicalStockPhysicalStockEntryStockCharacteristics qt = new PhysicalStockPhysicalStockEntryStockCharacteristics();
                qt.StockCharacteristic = codeList.ToArray();
                qt.StockCharacteristicValue = valList.ToArray();

                cell.Tag = qt;
                cell.Value = codeList.Count;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Shipping point editor with at most one row. The date appears only when its Specified
        /// flag is set, and the address button shows the city and keeps the AddressStructure in its
        /// Tag.
        /// </summary>
        public void setShippingPointStructure()
        {
            this.Text = "Доставка";
            grid.Tag = "ShippingPointStructure";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colDeliveryID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colDeliveryDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colWarehouseID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colLocationID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colUCR = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colAddress = new DataGridViewButtonColumn();
            colDeliveryID.HeaderText = "Идентификатор на доставката";
            colDeliveryID.Name = "DeliveryID";
            colDeliveryDate.HeaderText = "Дата на доставка";
            colDeliveryDate.Name = "DeliveryDate";
            colWarehouseID.HeaderText = "Склад";
            colWarehouseID.Name = "WarehouseID";
            colLocationID.HeaderText = "Локация в склада";
            colLocationID.Name = "LocationID";
            colUCR.HeaderText = "Уникален идентификатор на консигнационна стока";
            colUCR.Name = "UCR";
            colAddress.HeaderText = "Адрес";
            colAddress.Name = "Address";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colDeliveryID,
                colDeliveryDate,
                colWarehouseID,
                colLocationID,
                colUCR,
                colAddress});

            ShippingPointStructure spst = (ShippingPointStructure) cell.Tag;
            if(spst != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                dgvr.Cells["DeliveryID"].Value = spst.DeliveryID;
                if (spst.DeliveryDateSpecified)
                    dgvr.Cells["DeliveryDate"].Value = spst.DeliveryDate.ToString("yyyy-MM-dd");
                dgvr.Cells["WarehouseID"].Value = spst.WarehouseID;
                dgvr.Cells["LocationID"].Value = spst.LocationID;
                dgvr.Cells["UCR"].Value = spst.UCR;
                if(spst.Address != null)
                {
                    dgvr.Cells["Address"].Value = spst.Address.City;
                    dgvr.Cells["Address"].Tag = spst.Address;
                }
            }
        }
        /// <summary>
        /// Saves when row 0 is not empty or has an address Tag. A non-blank date is flagged
        /// specified only when it parses. The cell shows the address city, else the delivery id,
        /// else the warehouse id; with none of them, its old Value stays.
        /// </summary>
        private void returnShippingPointStructure()
        {
            if (!Util.isGridRowEmpty(grid, 0) ||
                grid.Rows[0].Cells["Address"].Tag != null)
            {
                ShippingPointStructure qt = new ShippingPointStructure();
                
                if (grid.Rows[0].Cells["DeliveryID"].Value != null)
                    qt.DeliveryID = grid.Rows[0].Cells["DeliveryID"].Value.ToString();
                if (grid.Rows[0].Cells["DeliveryDate"].Value != null &&
                    !string.IsNullOrWhiteSpace(grid.Rows[0].Cells["DeliveryDate"].Value.ToString()))
                {
                    DateTime dt;
                    if (DateTime.TryParse(grid.Rows[0].Cells["DeliveryDate"].Value.ToString(),
                        out dt))
                    {
                        qt.DeliveryDate = dt;
                        qt.DeliveryDateSpecified = true;
                    }
                }
                if (grid.Rows[0].Cells["WarehouseID"].Value != null)
                    qt.WarehouseID = grid.Rows[0].Cells["WarehouseID"].Value.ToString();
                if (grid.Rows[0].Cells["LocationID"].Value != null)
                    qt.LocationID = grid.Rows[0].Cells["LocationID"].Value.ToString();
                if (grid.Rows[0].Cells["UCR"].Value != null)
                    qt.UCR = grid.Rows[0].Cells["UCR"].Value.ToString();
                if (grid.Rows[0].Cells["Address"].Tag != null)
                    qt.Address = (AddressStructure)grid.Rows[0].Cells["Address"].Tag;

                if (qt.Address != null)
                    cell.Value = qt.Address.City;
                else if (qt.DeliveryID != null)
                    cell.Value = qt.DeliveryID;
                else if (qt.WarehouseID != null)
                    cell.Value = qt.WarehouseID;

                cell.Tag = qt;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Sort code editor with at most one row. Name and NameLatin share one Item as in the
        /// company editor. Address is a text column holding only the first AddressCountry code.
        /// Contacts show the first person's last name and keep the whole array in the Tag.
        /// </summary>
        public void setSortCodeStructure()
        {
            this.Text = "Данни за платежния оператор";
            grid.Tag = "SortCodeStructure";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colRegistrationNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colNameLatin = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colAddress = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colContact = new DataGridViewButtonColumn();
            colRegistrationNumber.HeaderText = "Уникален ИД на компанията";
            colRegistrationNumber.Name = "RegistrationNumber";
            colName.HeaderText = "Име";
            colName.Name = "Name";
            colNameLatin.HeaderText = "*Име(латиница)";
            colNameLatin.Name = "NameLatin";
            colAddress.HeaderText = "Код държава";
            colAddress.Name = "Address";
            colContact.HeaderText = "*Контакти";
            colContact.Name = "Contact";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colRegistrationNumber,
                colName,
                colNameLatin,
                colAddress,
                colContact
            });

            if(hideOptional)
            {
                colContact.Visible = false;
            }

            SortCodeStructure scs = (SortCodeStructure) cell.Tag;

            if(scs != null)
            {
                int rowIdx = grid.Rows.Add();
                DataGridViewRow dgvr = grid.Rows[rowIdx];

                dgvr.Cells["RegistrationNumber"].Value = scs.RegistrationNumber;
                switch(scs.ItemElementName)
                {
                    case ItemChoiceType.Name:
                        dgvr.Cells["Name"].Value = scs.Item;
                        break;
                    case ItemChoiceType.NameLatin:
                        dgvr.Cells["NameLatin"].Value = scs.Item;
                        break;
                }
                if(scs.AddressCountry != null && scs.AddressCountry.Length != 0)
                {
                    dgvr.Cells["Address"].Value = scs.AddressCountry[0];
                }
                if (scs.Contact != null)
                {
                    if (scs.Contact[0].ContactPerson != null)
                        dgvr.Cells["Contact"].Value = scs.Contact[0].ContactPerson.LastName;
                    dgvr.Cells["Contact"].Tag = scs.Contact;
                }

            }

        }
        /// <summary>
        /// Needs RegistrationNumber. NameLatin wins over Name when both are filled. A blank country
        /// leaves AddressCountry unset; otherwise it becomes a one-entry array. The cell shows the
        /// Item.
        /// </summary>
        private void returnSortCodeStructure()
        {
            if (grid.Rows[0].Cells["RegistrationNumber"].Value != null)
            {
                SortCodeStructure qt = new SortCodeStructure();

                if (grid.Rows[0].Cells["RegistrationNumber"].Value != null)
                    qt.RegistrationNumber = grid.Rows[0].Cells["RegistrationNumber"].Value.ToString();

                if (grid.Rows[0].Cells["Name"].Value != null)
                {
                    qt.Item = grid.Rows[0].Cells["Name"].Value.ToString();
                    qt.ItemElementName = ItemChoiceType.Name;
                }

                if (grid.Rows[0].Cells["NameLatin"].Value != null)
                {
                    qt.Item = grid.Rows[0].Cells["NameLatin"].Value.ToString();
                    qt.ItemElementName = ItemChoiceType.NameLatin;
                }
                if(grid.Rows[0].Cells["Address"].Value != null)
                {
                    string code = grid.Rows[0].Cells["Address"].Value.ToString();
                    List<string> ilist = new List<string>();
                    if(!string.IsNullOrWhiteSpace(code))
                        ilist.Add(code);
                    if (ilist.Count > 0)
                        qt.AddressCountry = ilist.ToArray();
                }

                if (grid.Rows[0].Cells["Contact"].Tag != null)
                {
                    ContactInformationStructure[] element = (ContactInformationStructure[])grid.Rows[0].Cells["Contact"].Tag;
                    List<ContactInformationStructure> ilist = new List<ContactInformationStructure>();
                    for (int i = 0, len = element.Length; i < len; i++)
                    {
                        if (element[i] != null)
                        {
                            ilist.Add(element[i]);
                        }
                    }
                    if (ilist.Count > 0)
                        qt.Contact = ilist.ToArray();
                }
                cell.Tag = qt;
                cell.Value = qt.Item;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Tax registration editor, one row per TaxIDStructure. TaxType is shown as the full name
        /// Util.getFullName finds among Util.getAllVatTaxTypes, the same list the combo holds. The
        /// return method turns it back with Util.getSimpleName.
        /// </summary>
        public void setTaxIDStructureArr()
        {
            this.Text = "Данъчна регистрация на фирмата";
            grid.Tag = "TaxIDStructureArr";
            grid.Columns.Clear();
            
            DataGridViewTextBoxColumn colTaxRegistrationNumber = new DataGridViewTextBoxColumn();
            DataGridViewComboBoxColumn colTaxType = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn colTaxNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxAuthority = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxVerificationDate = new DataGridViewTextBoxColumn();
            colTaxRegistrationNumber.HeaderText = "Рег. номер по ДДС";
            colTaxRegistrationNumber.Name = "TaxRegistrationNumber";
            colTaxType.HeaderText = "*Вид на данъчния режим";
            colTaxType.Name = "TaxType";
            colTaxType.Items.AddRange(Util.getAllVatTaxTypes());
            colTaxNumber.HeaderText = "*Данъчен номер";
            colTaxNumber.Name = "TaxNumber";
            colTaxAuthority.HeaderText = "*Данъчна администрация";
            colTaxAuthority.Name = "TaxAuthority";
            colTaxVerificationDate.HeaderText = "*Дата на последна проверка";
            colTaxVerificationDate.Name = "TaxVerificationDate";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colTaxRegistrationNumber,
                colTaxType,
                colTaxNumber,
                colTaxAuthority,
                colTaxVerificationDate});
            if(hideOptional)
            {
                colTaxType.Visible = false;
                colTaxNumber.Visible = false;
                colTaxAuthority.Visible = false;
                colTaxVerificationDate.Visible = false;
            }
            TaxIDStructure[] stsArr = (TaxIDStructure[]) cell.Tag;

            if(stsArr != null)
            {
                foreach (TaxIDStructure element in stsArr)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];

                    dgvr.Cells["TaxRegistrationNumber"].Value = element.TaxRegistrationNumber;
                    // A null TaxType leaves the combo cell empty.
                    if(element.TaxType != null)
                        dgvr.Cells["TaxType"].Value = Util.getFullName(element.TaxType, Util.getAllVatTaxTypes());
                    dgvr.Cells["TaxNumber"].Value = element.TaxNumber;
                    dgvr.Cells["TaxAuthority"].Value = element.TaxAuthority;
                    if(element.TaxVerificationDateSpecified)
                        dgvr.Cells["TaxVerificationDate"].Value = element.TaxVerificationDate.ToString("yyyy-MM-dd");
                }
            }
        }
        /// <summary>
        /// A row is kept when it has a registration number, and row 0 must have one. The
        /// verification date is flagged specified only when it parses. The cell shows row 0's
        /// registration number.
        /// </summary>
        private void returnTaxIDStructureArr()
        {
            if(grid.Rows[0].Cells["TaxRegistrationNumber"].Value != null)
            {
                List<TaxIDStructure> stsList = new List<TaxIDStructure>();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Cells["TaxRegistrationNumber"].Value != null)
                    {
                        TaxIDStructure qt = new TaxIDStructure();
                        qt.TaxRegistrationNumber = grid.Rows[i].Cells["TaxRegistrationNumber"].Value.ToString();
                        object x = grid.Rows[i].Cells["TaxType"].Value;
                        if(x!=null)
                        {
                            qt.TaxType = Util.getSimpleName(x.ToString());
                        }
                        x = grid.Rows[i].Cells["TaxNumber"].Value;
                        if (x != null)
                            qt.TaxNumber = x.ToString();
                        x = grid.Rows[i].Cells["TaxAuthority"].Value;
                        if (x != null)
                            qt.TaxAuthority = x.ToString();
                        qt.TaxVerificationDateSpecified = false;
                        x = grid.Rows[i].Cells["TaxVerificationDate"].Value;
                        if (x != null)
                        {
                            DateTime dt;
                            if (DateTime.TryParse(x.ToString(), out dt))
                            {
                                qt.TaxVerificationDate = dt;
                                qt.TaxVerificationDateSpecified = true;
                            }
                        }


                        stsList.Add(qt);
                    }
                }

                cell.Value = grid.Rows[0].Cells["TaxRegistrationNumber"].Value.ToString();
                cell.Tag = stsList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Tax information editor, one row per TaxInformationStructure. Writing the TaxBase and
        /// TaxAmount values raises CellValueChanged, which turns them into two-decimal text.
        /// </summary>
        public void setTaxInformationStructure()
        {
            this.Text = "Данъци";
            grid.Tag = "TaxInformationStructure";
            grid.Columns.Clear();
            
            DataGridViewTextBoxColumn colTaxType = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxPercentage = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxBase = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxBaseDescription = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colTaxAmount = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colTaxExemptionReason = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxDeclarationPeriod = new DataGridViewTextBoxColumn();
            colTaxType.HeaderText = "Вид";
            colTaxType.Name = "TaxType";
            colTaxCode.HeaderText = "Код";
            colTaxCode.Name = "TaxCode";
            colTaxPercentage.HeaderText = "*Данъчна ставка";
            colTaxPercentage.Name = "TaxPercentage";
            colTaxBase.HeaderText = "*Сума на основата";
            colTaxBase.Name = "TaxBase";
            colTaxBaseDescription.HeaderText = "*Описание";
            colTaxBaseDescription.Name = "TaxBaseDescription";
            colTaxAmount.HeaderText = "Сума на данъка";
            colTaxAmount.Name = "TaxAmount";
            colTaxExemptionReason.HeaderText = "*Причина за освобождаване от данък";
            colTaxExemptionReason.Name = "TaxExemptionReason";
            colTaxDeclarationPeriod.HeaderText = "*Номер на декларацията, в която е бил отчетен данъка";
            colTaxDeclarationPeriod.Name = "TaxDeclarationPeriod";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colTaxType,
                colTaxCode,
                colTaxPercentage,
                colTaxBase, 
                colTaxBaseDescription,
                colTaxAmount,
                colTaxExemptionReason,
                colTaxDeclarationPeriod});
            if(hideOptional)
            {
                colTaxPercentage.Visible = false;
                colTaxBase.Visible = false;
                colTaxBaseDescription.Visible = false;
                colTaxExemptionReason.Visible = false;
                colTaxDeclarationPeriod.Visible = false;
            }

            TaxInformationStructure[] stsArr = (TaxInformationStructure[]) cell.Tag;

            if(stsArr != null)
            {
                foreach (TaxInformationStructure element in stsArr)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];

                    dgvr.Cells["TaxType"].Value = element.TaxType;
                    dgvr.Cells["TaxCode"].Value = element.TaxCode;
                    if (element.TaxPercentageSpecified)
                        dgvr.Cells["TaxPercentage"].Value = element.TaxPercentage;
                    if (element.TaxBaseSpecified)
                        dgvr.Cells["TaxBase"].Value = element.TaxBase;
                    dgvr.Cells["TaxBaseDescription"].Value = element.TaxBaseDescription;

                    // A line without a TaxAmount gets a zero amount in CURRENCY, with
                    // CurrencyAmount 0. It is assigned to the element itself, so the object in the
                    // caller's Tag keeps it even if this editor is closed without OK.
                    if(element.TaxAmount == null)
                    {
                        AmountStructure tempAmount = new AmountStructure();
                        tempAmount.Amount = Decimal.Zero;
                        tempAmount.CurrencyCode = CURRENCY;
                        tempAmount.CurrencyAmount = tempAmount.Amount;
                        element.TaxAmount = tempAmount;
                    }

                    // The button shows the amount, and the AmountStructure in the Tag is what the
                    // child amount editor loads.
                    dgvr.Cells["TaxAmount"].Value = element.TaxAmount.Amount;
                    dgvr.Cells["TaxAmount"].Tag = element.TaxAmount;
                    dgvr.Cells["TaxExemptionReason"].Value = element.TaxExemptionReason;
                    dgvr.Cells["TaxDeclarationPeriod"].Value = element.TaxDeclarationPeriod;
                }
            }
        }
        /// <summary>
        /// Needs type, code and a TaxAmount value in row 0, and other rows missing any of them are
        /// skipped. Percentage and base are flagged specified only when they parse, and the amount
        /// comes from the TaxAmount Tag. The cell shows row 0's TaxCode.
        /// </summary>
        private void returnTaxInformationStructure()
        {
            if(grid.Rows[0].Cells["TaxType"].Value != null && 
                grid.Rows[0].Cells["TaxCode"].Value != null &&
                grid.Rows[0].Cells["TaxAmount"].Value != null)
            {
                List<TaxInformationStructure> stsList = new List<TaxInformationStructure>();
                decimal dec;
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Cells["TaxType"].Value != null &&
                        grid.Rows[i].Cells["TaxCode"].Value != null &&
                        grid.Rows[i].Cells["TaxAmount"].Value != null)
                    {
                        TaxInformationStructure qt = new TaxInformationStructure();
                        qt.TaxType = grid.Rows[i].Cells["TaxType"].Value.ToString();
                        qt.TaxCode = grid.Rows[i].Cells["TaxCode"].Value.ToString();
                        qt.TaxPercentageSpecified = false;
                        if(grid.Rows[i].Cells["TaxPercentage"].Value!=null)
                        {
                            if(decimal.TryParse(grid.Rows[i].Cells["TaxPercentage"].Value.ToString(),out dec))
                            {
                                qt.TaxPercentage = dec;
                                qt.TaxPercentageSpecified = true;
                            }
                        }
                        qt.TaxBaseSpecified = false;
                        if (grid.Rows[i].Cells["TaxBase"].Value != null)
                        {
                            if (decimal.TryParse(grid.Rows[i].Cells["TaxBase"].Value.ToString(), out dec))
                            {
                                qt.TaxBase = dec;
                                qt.TaxBaseSpecified = true;
                            }
                        }
                        if (grid.Rows[i].Cells["TaxBaseDescription"].Value != null)
                            qt.TaxBaseDescription = grid.Rows[i].Cells["TaxBaseDescription"].Value.ToString();
                        if (grid.Rows[i].Cells["TaxAmount"].Tag != null)
                            qt.TaxAmount = (AmountStructure)grid.Rows[i].Cells["TaxAmount"].Tag;
                        if (grid.Rows[i].Cells["TaxExemptionReason"].Value != null)
                            qt.TaxExemptionReason = grid.Rows[i].Cells["TaxExemptionReason"].Value.ToString();
                        if (grid.Rows[i].Cells["TaxDeclarationPeriod"].Value != null)
                            qt.TaxDeclarationPeriod = grid.Rows[i].Cells["TaxDeclarationPeriod"].Value.ToString();


                        stsList.Add(qt);
                    }
                }

                cell.Value = grid.Rows[0].Cells["TaxCode"].Value;
                cell.Tag = stsList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Tax table editor. Entries with an empty TaxCode are left out when loading. Item is shown
        /// as text in the percentage column, and Country is shown when its name is a defined enum
        /// value. Region goes through Util.getRegion into a combo filled from Util.getAllRegions.
        /// </summary>
        public void setTaxTableTaxTableEntryTaxCodeDetailsArr()
        {
            this.Text = "Данъци - Основни данни";
            grid.Tag = "TaxTableTaxTableEntryTaxCodeDetailsArr";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colTaxesTaxCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxesEffectiveDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxesExpirationDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxesTaxCodeDescription = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxesTaxPercentage = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colTaxesFlatTaxRate = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colTaxesBaseRate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxesCountry = new DataGridViewTextBoxColumn();
            DataGridViewComboBoxColumn colTaxesRegion = new DataGridViewComboBoxColumn();
            colTaxesTaxCode.HeaderText = "Код";
            colTaxesTaxCode.Name = "TaxesTaxCode";
            colTaxesEffectiveDate.HeaderText = "*Начална дата";
            colTaxesEffectiveDate.Name = "TaxesEffectiveDate";
            colTaxesExpirationDate.HeaderText = "*Крайна дата";
            colTaxesExpirationDate.Name = "TaxesExpirationDate";
            colTaxesTaxCodeDescription.HeaderText = "*Описание";
            colTaxesTaxCodeDescription.Name = "TaxesTaxCodeDescription";
            colTaxesTaxPercentage.HeaderText = "*Ставка";
            colTaxesTaxPercentage.Name = "TaxesTaxPercentage";
            colTaxesFlatTaxRate.HeaderText = "*FlatTaxRate";
            colTaxesFlatTaxRate.Name = "TaxesFlatTaxRate";
            colTaxesBaseRate.HeaderText = "*Коефициент";
            colTaxesBaseRate.Name = "TaxesBaseRate";
            colTaxesCountry.HeaderText = "Държава";
            colTaxesCountry.Name = "TaxesCountry";
            colTaxesRegion.HeaderText = "*Регион";
            colTaxesRegion.Name = "TaxesRegion";
            colTaxesRegion.Items.AddRange(Util.getAllRegions());
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colTaxesTaxCode,
                colTaxesEffectiveDate,
                colTaxesExpirationDate,
                colTaxesTaxCodeDescription,
                colTaxesTaxPercentage,
                colTaxesBaseRate,
                colTaxesCountry,
                colTaxesRegion});
            if(hideOptional)
            {
                colTaxesEffectiveDate.Visible = false;
                colTaxesExpirationDate.Visible = false;
                colTaxesTaxCodeDescription.Visible = false;
                colTaxesTaxPercentage.Visible = false;
                colTaxesFlatTaxRate.Visible = false;
                colTaxesBaseRate.Visible = false;
                colTaxesRegion.Visible = false;
            }

            TaxTableTaxTableEntryTaxCodeDetails[] ttttectdArr =
                (TaxTableTaxTableEntryTaxCodeDetails[]) cell.Tag;

            if(ttttectdArr != null)
            {
                foreach(TaxTableTaxTableEntryTaxCodeDetails element in ttttectdArr)
                {
                    if(string.IsNullOrEmpty(element.TaxCode))
                    {
                        continue;
                    }
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];

                    dgvr.Cells["TaxesTaxCode"].Value = element.TaxCode;
                    if (element.EffectiveDateSpecified)
                        dgvr.Cells["TaxesEffectiveDate"].Value =
                            element.EffectiveDate.ToString("yyyy-MM-dd");
                    if (element.ExpirationDateSpecified)
                        dgvr.Cells["TaxesExpirationDate"].Value =
                           element.ExpirationDate.ToString("yyyy-MM-dd");
                    dgvr.Cells["TaxesTaxCodeDescription"].Value = element.Description;
                    if(element.Item!=null)
                    {
                        dgvr.Cells["TaxesTaxPercentage"].Value = element.Item.ToString();
                    }
                    if (element.BaseRateSpecified)
                            dgvr.Cells["TaxesBaseRate"].Value = element.BaseRate;
                    if (Enum.IsDefined(typeof(TaxTableTaxTableEntryTaxCodeDetailsCountry),
                        element.Country.ToString()))
                        dgvr.Cells["TaxesCountry"].Value = Util.parseEnum<TaxTableTaxTableEntryTaxCodeDetailsCountry>
                            (element.Country.ToString());
                    dgvr.Cells["TaxesRegion"].Value = Util.getRegion(element.Region);
                }
            }
        }
        /// <summary>
        /// Keeps rows with a non-blank code, and row 0 must have a code. Dates and base rate are
        /// flagged specified only when they parse. A blank country becomes "BG" when that name is
        /// defined in the enum, and Region is turned back with Util.getSimpleName. The cell shows
        /// row 0's code.
        /// </summary>
        private void returnTaxTableTaxTableEntryTaxCodeDetailsArr()
        {
            if(grid.Rows[0].Cells["TaxesTaxCode"].Value!=null)
            {
                List<TaxTableTaxTableEntryTaxCodeDetails> ttttectdList =
                    new List<TaxTableTaxTableEntryTaxCodeDetails>();

                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Cells["TaxesTaxCode"].Value != null &&
                        !string.IsNullOrWhiteSpace(grid.Rows[i].Cells["TaxesTaxCode"].Value.ToString()))
                    {
                        TaxTableTaxTableEntryTaxCodeDetails qt = new TaxTableTaxTableEntryTaxCodeDetails();
                        qt.TaxCode = grid.Rows[i].Cells["TaxesTaxCode"].Value.ToString();
                        qt.EffectiveDateSpecified = false;
                        if (grid.Rows[i].Cells["TaxesEffectiveDate"].Value != null)
                        {
                            DateTime dt;
                            if(DateTime.TryParse(grid.Rows[i].Cells["TaxesEffectiveDate"].Value.ToString(),
                                out dt))
                            {
                                qt.EffectiveDate = dt;
                                qt.EffectiveDateSpecified = true;
                            }
                        }
                        qt.ExpirationDateSpecified = false;
                        if (grid.Rows[i].Cells["TaxesExpirationDate"].Value != null)
                        {
                            DateTime dt;
                            if (DateTime.TryParse(grid.Rows[i].Cells["TaxesExpirationDate"].Value.ToString(),
                                out dt))
                            {
                                qt.ExpirationDate = dt;
                                qt.ExpirationDateSpecified = true;
                            }
                        }
                        if (grid.Rows[i].Cells["TaxesTaxCodeDescription"].Value != null)
                            qt.Description = grid.Rows[i].Cells["TaxesTaxCodeDescription"].Value.ToString();
                        if(grid.Rows[i].Cells["TaxesTaxPercentage"].Value != null &&
                            !string.IsNullOrWhiteSpace(grid.Rows[i].Cells["TaxesTaxPercentage"].Value.ToString()))
                        {
                            qt.Item = grid.Rows[i].Cells["TaxesTaxPercentage"].Value.ToString();
                        }
                        qt.BaseRateSpecified = false;
                        if (grid.Rows[i].Cells["TaxesBaseRate"].Value != null)
                        {
                            decimal dec;
                            if (decimal.TryParse(grid.Rows[i].Cells["TaxesBaseRate"].Value.ToString(),
                                out dec))
                            {
                                qt.BaseRate = dec;
                                qt.BaseRateSpecified = true;
                            }
                        }
                        object x = grid.Rows[i].Cells["TaxesCountry"].Value;
                        if (x != null && !string.IsNullOrWhiteSpace(x.ToString()))
                        {
                            if (Enum.IsDefined(typeof(TaxTableTaxTableEntryTaxCodeDetailsCountry),
                                x.ToString()))
                                qt.Country = Util.parseEnum<TaxTableTaxTableEntryTaxCodeDetailsCountry>(
                                    x.ToString());
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(TaxTableTaxTableEntryTaxCodeDetailsCountry),
                                "BG"))
                                qt.Country = Util.parseEnum<TaxTableTaxTableEntryTaxCodeDetailsCountry>(
                                    "BG");
                        }
                        if (grid.Rows[i].Cells["TaxesRegion"].Value != null)
                        {
                            qt.Region = Util.getSimpleName(grid.Rows[i].Cells["TaxesRegion"].Value.ToString());
                        }

                        ttttectdList.Add(qt);
                    }
                }

                cell.Value = grid.Rows[0].Cells["TaxesTaxCode"].Value;
                cell.Tag = ttttectdList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// When the cell has no Tag but has a non-empty Value, the value is treated as a single tax code, and
        /// its first three characters become the type. "1234" gives type "123"; a code of two
        /// characters or fewer gives "000".
        /// </summary>
        public void setTaxTypeCode()
        {
            this.Text = "Данък - Вид и Код";
            grid.Tag = "TaxTypeCode";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colTaxType = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxCode = new DataGridViewTextBoxColumn();
            colTaxType.HeaderText = "Вид";
            colTaxType.Name = "TaxType";
            colTaxCode.HeaderText = "Код";
            colTaxCode.Name = "TaxCode";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colTaxType,
                colTaxCode});

            // A Tag, when present, must be a ProductsProductTax array, and a null entry gives an
            // empty row.
            if(cell.Tag != null)
            {
                ProductsProductTax[] ppts = (ProductsProductTax[])cell.Tag;

                for (int i = 0; i < ppts.Length; i++)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];

                    if (ppts[i] != null)
                    {
                        dgvr.Cells["TaxType"].Value = ppts[i].TaxType;
                        dgvr.Cells["TaxCode"].Value = ppts[i].TaxCode;
                    }
                }
            }
            else
            {
                if(cell.Value != null && cell.Value.ToString() != "")
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];

                    dgvr.Cells["TaxCode"].Value = cell.Value.ToString();
                    if (cell.Value.ToString().Length > 2)
                        dgvr.Cells["TaxType"].Value = cell.Value.ToString().Substring(0, 3);
                    else
                        dgvr.Cells["TaxType"].Value = "000";
                }
            }
        }
        /// <summary>
        /// Same editor, loaded from the given array instead of cell.Tag; null gives an empty grid.
        /// </summary>
        public void setTaxTypeCode(ProductsProductTax[] taxArr)
        {
            this.Text = "Данък - Вид и Код";
            grid.Tag = "TaxTypeCode";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colTaxType = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxCode = new DataGridViewTextBoxColumn();
            colTaxType.HeaderText = "Вид";
            colTaxType.Name = "TaxType";
            colTaxCode.HeaderText = "Код";
            colTaxCode.Name = "TaxCode";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colTaxType,
                colTaxCode});


            if(taxArr != null)
            {
                for (int i = 0; i < taxArr.Length; i++)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];

                    if (taxArr[i] != null)
                    {
                        dgvr.Cells["TaxType"].Value = taxArr[i].TaxType;
                        dgvr.Cells["TaxCode"].Value = taxArr[i].TaxCode;
                    }
                }
            }
        }
        /// <summary>
        /// Rows without a code are skipped, and a missing type is derived from the code as in
        /// setTaxTypeCode. The cell shows the count, as text, when there are several entries, otherwise the
        /// single code. Row 0 has a code here, so the list is never empty.
        /// </summary>
        private void returnTaxTypeCode()
        {
            if(grid.Rows[0].Cells["TaxCode"].Value != null)
            {
                List<ProductsProductTax> pptList = new List<ProductsProductTax>();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    ProductsProductTax qt = new ProductsProductTax();
                    if(grid.Rows[i].Cells["TaxCode"].Value != null)
                    {
                        qt.TaxCode = grid.Rows[i].Cells["TaxCode"].Value.ToString();
                        if (grid.Rows[i].Cells["TaxType"].Value != null)
                            qt.TaxType = grid.Rows[i].Cells["TaxType"].Value.ToString();
                        else
                        {
                            if (qt.TaxCode.Length > 2)
                                qt.TaxType = qt.TaxCode.Substring(0, 3);
                            else
                                qt.TaxType = "000";
                        }
                        pptList.Add(qt);
                    }
                }

                cell.Tag = pptList.ToArray();
                if (pptList.Count > 1)
                    cell.Value = pptList.Count.ToString();
                else
                    cell.Value = pptList[0].TaxCode;
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        
        /// <summary>
        /// Transactions editor for one journal, titled with journalID's text, one row per
        /// transaction. Dates are always shown as yyyy-MM-dd.
        /// </summary>
        public void setTransactions(Object journalID)
        {
            string tid = "";
            if (journalID != null)
                tid = journalID.ToString();

            this.Text = string.Format("Трансакции за журнал {0}", tid);
            grid.Tag = "Transactions";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colTransactionID2 = new DataGridViewTextBoxColumn();
            DataGridViewComboBoxColumn colPeriod = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn colPeriodYear = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTransactionDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colSourceID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTransactionType = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colBatchID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colSystemEntryDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colGLPostingDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colCustomerID2 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colSupplierID2 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colSystemID = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colTransactionLine = new DataGridViewButtonColumn();
            colTransactionID2.HeaderText = "TransactionID";
            colTransactionID2.Name = "TransactionID";
            colPeriod.HeaderText = "Счетоводен период";
            colPeriod.Items.AddRange(new object[] { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12" });
            colPeriod.Name = "Period";
            colPeriodYear.HeaderText = "Година на счетоводния период";
            colPeriodYear.Name = "PeriodYear";
            colTransactionDate.HeaderText = "Дата документ/транзакция";
            colTransactionDate.Name = "TransactionDate";
            colSourceID.HeaderText = "*SourceID";
            colSourceID.Name = "SourceID";
            colTransactionType.HeaderText = "*Вид на транзакцията";
            colTransactionType.Name = "TransactionType";
            colDescription.HeaderText = "Описание";
            colDescription.Name = "Description";
            colBatchID.HeaderText = "*BatchID";
            colBatchID.Name = "BatchID";
            colSystemEntryDate.HeaderText = "Дата на въвеждане";
            colSystemEntryDate.Name = "SystemEntryDate";
            colGLPostingDate.HeaderText = "Дата на осчетоводяване ";
            colGLPostingDate.Name = "GLPostingDate";
            colCustomerID2.HeaderText = "Уникален код на клиент";
            colCustomerID2.Name = "CustomerID";
            colSupplierID2.HeaderText = "Уникален код на доставчик";
            colSupplierID2.Name = "SupplierID";
            colSystemID.HeaderText = "*SystemID";
            colSystemID.Name = "SystemID";
            colTransactionLine.HeaderText = "Редове на трансакцията";
            colTransactionLine.Name = "TransactionLine";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colTransactionID2,
                colPeriod,
                colPeriodYear,
                colTransactionDate,
                colSourceID,
                colTransactionType,
                colDescription,
                colBatchID,
                colSystemEntryDate,
                colGLPostingDate,
                colCustomerID2,
                colSupplierID2,
                colSystemID,
                colTransactionLine});
            if(hideOptional)
            {
                colSourceID.Visible = false;
                colTransactionType.Visible = false;
                colBatchID.Visible = false;
                colSystemID.Visible = false;
            }

            GeneralLedgerEntriesJournalTransaction[] gleArr = 
                (GeneralLedgerEntriesJournalTransaction[]) cell.Tag;
            
            if(gleArr != null)
            {
                foreach (GeneralLedgerEntriesJournalTransaction element in gleArr)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];
                    dgvr.Cells["TransactionID"].Value = element.TransactionID;
                    // Period is padded to two digits and set only when it matches a combo item.
                    // "3" becomes "03", while "13" matches nothing and leaves the cell empty.
                    if(!string.IsNullOrEmpty(element.Period))
                    {
                        string val = element.Period.Length == 1 ? "0" + element.Period : element.Period;
                        foreach (object item in ((DataGridViewComboBoxCell)dgvr.Cells["Period"]).Items)
                        {
                            if (val.Equals(item))
                                dgvr.Cells["Period"].Value = val;
                        }
                    }
                    dgvr.Cells["PeriodYear"].Value = element.PeriodYear;
                    dgvr.Cells["TransactionDate"].Value = element.TransactionDate.ToString("yyyy-MM-dd");
                    dgvr.Cells["SourceID"].Value = element.SourceID;
                    dgvr.Cells["TransactionType"].Value = element.TransactionType;
                    dgvr.Cells["Description"].Value = element.Description;
                    dgvr.Cells["BatchID"].Value = element.BatchID;
                    dgvr.Cells["SystemEntryDate"].Value = element.SystemEntryDate.ToString("yyyy-MM-dd");
                    dgvr.Cells["GLPostingDate"].Value = element.GLPostingDate.ToString("yyyy-MM-dd");
                    dgvr.Cells["CustomerID"].Value = element.CustomerID;
                    dgvr.Cells["SupplierID"].Value = element.SupplierID;
                    dgvr.Cells["SystemID"].Value = element.SystemID;
                    // The lines column shows the line count and keeps the array in its Tag only
                    // for a non-empty array.
                    if(element.TransactionLine != null && element.TransactionLine.Length > 0)
                    {
                        dgvr.Cells["TransactionLine"].Value = element.TransactionLine.Length;
                        dgvr.Cells["TransactionLine"].Tag = element.TransactionLine;
                    }
                }
            }

        }
        /// <summary>
        /// Needs a non-blank TransactionID in row 0; later rows are kept when their ID cell is not
        /// null. Dates are set only when they parse, and the lines come from the Tags the child
        /// editors set. The cell shows the transaction count.
        /// </summary>
        private void returnTransactions()
        {
            if (grid.Rows[0].Cells["TransactionID"].Value != null && !string.IsNullOrWhiteSpace(
                grid.Rows[0].Cells["TransactionID"].Value.ToString()))
            {
                List<GeneralLedgerEntriesJournalTransaction> transactionList = new List<GeneralLedgerEntriesJournalTransaction>();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Cells["TransactionID"].Value != null)
                    {
                        GeneralLedgerEntriesJournalTransaction qt = new GeneralLedgerEntriesJournalTransaction();
                        qt.TransactionID = grid.Rows[i].Cells["TransactionID"].Value.ToString();
                        if (grid.Rows[i].Cells["Period"].Value != null)
                            qt.Period = grid.Rows[i].Cells["Period"].Value.ToString();
                        if (grid.Rows[i].Cells["PeriodYear"].Value != null)
                            qt.PeriodYear = grid.Rows[i].Cells["PeriodYear"].Value.ToString();
                        if (grid.Rows[i].Cells["TransactionDate"].Value != null)
                        {
                            DateTime dt;
                            if (DateTime.TryParse(grid.Rows[i].Cells["TransactionDate"].Value.ToString(),
                                out dt))
                            qt.TransactionDate = dt;
                        }
                        if (grid.Rows[i].Cells["SourceID"].Value != null)
                            qt.SourceID = grid.Rows[i].Cells["SourceID"].Value.ToString();
                        if (grid.Rows[i].Cells["TransactionType"].Value != null)
                            qt.TransactionType = grid.Rows[i].Cells["TransactionType"].Value.ToString();
                        if (grid.Rows[i].Cells["Description"].Value != null)
                            qt.Description = grid.Rows[i].Cells["Description"].Value.ToString();
                        if (grid.Rows[i].Cells["BatchID"].Value != null)
                            qt.BatchID = grid.Rows[i].Cells["BatchID"].Value.ToString();
                        if (grid.Rows[i].Cells["SystemEntryDate"].Value != null)
                        {
                            DateTime dt;
                            if (DateTime.TryParse(grid.Rows[i].Cells["SystemEntryDate"].Value.ToString(),
                                out dt))
                            qt.SystemEntryDate = dt;
                        }
                        if (grid.Rows[i].Cells["GLPostingDate"].Value != null)
                        {
                            DateTime dt;
                            if (DateTime.TryParse(grid.Rows[i].Cells["GLPostingDate"].Value.ToString(),
                                out dt))
                                qt.GLPostingDate = dt;
                        }
                        if (grid.Rows[i].Cells["CustomerID"].Value != null)
                            qt.CustomerID = grid.Rows[i].Cells["CustomerID"].Value.ToString();
                        if (grid.Rows[i].Cells["SupplierID"].Value != null)
                            qt.SupplierID = grid.Rows[i].Cells["SupplierID"].Value.ToString();
                        if (grid.Rows[i].Cells["SystemID"].Value != null)
                            qt.SystemID = grid.Rows[i].Cells["SystemID"].Value.ToString();
                        if (grid.Rows[i].Cells["TransactionLine"].Tag != null)
                            qt.TransactionLine = (GeneralLedgerEntriesJournalTransactionTransactionLine[])
                                grid.Rows[i].Cells["TransactionLine"].Tag;

                        transactionList.Add(qt);
                    }
                }

                cell.Value = transactionList.Count;
                cell.Tag = transactionList.ToArray();
                // The main form's count and totals are then recomputed from this grid.
                calculateGeneralLedgerEntriesFields();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }

        /// <summary>
        /// Transaction lines editor, titled with the transaction's id, date and description. Each
        /// line's Item goes to the debit or the credit column according to ItemElementName, with
        /// the AmountStructure in the Tag. Writing those values raises CellValueChanged, so the
        /// labels appear with totals right after loading.
        /// </summary>
        public void setTransactionLines(string transID, string transDate, string transDescr)
        {
            this.Text = string.Format("Редове на трансакция {0} от {1} - {2}", transID, transDate, transDescr);
            grid.Tag = "TransactionLines";
            grid.Columns.Clear();

            DataGridViewTextBoxColumn colRecordID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colTaxpayerAccountID = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colAnalysis = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn colValueDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colSourceDocumentID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colCustomerID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colSupplierID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn colDebitAmount = new DataGridViewButtonColumn();
            DataGridViewButtonColumn colCreditAmount = new DataGridViewButtonColumn();
            DataGridViewButtonColumn colTaxInformation = new DataGridViewButtonColumn();
            colRecordID.HeaderText = "ID на записа";
            colRecordID.Name = "RecordID";
            colAccountID.HeaderText = "С-ка НАП";
            colAccountID.Name = "AccountID";
            colTaxpayerAccountID.HeaderText = "С-ка от Фирмата";
            colTaxpayerAccountID.Name = "TaxpayerAccountID";
            colAnalysis.HeaderText = "*Анализа структ.";
            colAnalysis.Name = "Analysis";
            colValueDate.HeaderText = "*Вальор";
            colValueDate.Name = "ValueDate";
            colSourceDocumentID.HeaderText = "*SourceDocumentID";
            colSourceDocumentID.Name = "SourceDocumentID";
            colCustomerID.HeaderText = "Уникален код на клиент";
            colCustomerID.Name = "CustomerID";
            colSupplierID.HeaderText = "Уникален код на доставчик";
            colSupplierID.Name = "SupplierID";
            colDescription.HeaderText = "Описание";
            colDescription.Name = "Description";
            colDebitAmount.HeaderText = "Дебитна сума";
            colDebitAmount.Name = "DebitAmount";
            colCreditAmount.HeaderText = "Кредитна сума";
            colCreditAmount.Name = "CreditAmount";
            colTaxInformation.HeaderText = "Данъчна информация";
            colTaxInformation.Name = "TaxInformation";
            grid.Columns.AddRange(new DataGridViewColumn[] {
                colRecordID,
                colAccountID,
                colTaxpayerAccountID,
                colAnalysis,
                colValueDate,
                colSourceDocumentID,
                colCustomerID,
                colSupplierID,
                colDescription,
                colDebitAmount,
                colCreditAmount,
                colTaxInformation
            });

            if(hideOptional)
            {
                colAnalysis.Visible = false;
                colValueDate.Visible = false;
                colSourceDocumentID.Visible = false;
            }
            GeneralLedgerEntriesJournalTransactionTransactionLine[] lineArr = 
                (GeneralLedgerEntriesJournalTransactionTransactionLine[]) cell.Tag;

            if(lineArr != null)
            {
                foreach (GeneralLedgerEntriesJournalTransactionTransactionLine element in lineArr)
                {
                    int rowIdx = grid.Rows.Add();
                    DataGridViewRow dgvr = grid.Rows[rowIdx];
                    dgvr.Cells["RecordID"].Value = element.RecordID;
                    dgvr.Cells["AccountID"].Value = element.AccountID;
                    dgvr.Cells["TaxpayerAccountID"].Value = element.TaxpayerAccountID;
                    if(element.Analysis != null)
                    {
                        dgvr.Cells["Analysis"].Value = element.Analysis[0].AnalysisType;
                        dgvr.Cells["Analysis"].Tag = element.Analysis;
                    }
                    dgvr.Cells["ValueDate"].Value = element.ValueDate.ToString("yyyy-MM-dd");
                    dgvr.Cells["SourceDocumentID"].Value = element.SourceDocumentID;
                    dgvr.Cells["CustomerID"].Value = element.CustomerID;
                    dgvr.Cells["SupplierID"].Value = element.SupplierID;
                    dgvr.Cells["Description"].Value = element.Description;
                    // Only a line with an Item fills an amount column, and the other column stays
                    // empty.
                    if(element.Item != null)
                    {
                        if(element.ItemElementName.Equals(ItemChoiceType5.DebitAmount))
                        {
                            dgvr.Cells["DebitAmount"].Value = element.Item.Amount;
                            dgvr.Cells["DebitAmount"].Tag = element.Item;
                        }
                        else if (element.ItemElementName.Equals(ItemChoiceType5.CreditAmount))
                        {
                            dgvr.Cells["CreditAmount"].Value = element.Item.Amount;
                            dgvr.Cells["CreditAmount"].Tag = element.Item;
                        }
                    }
                    if(element.TaxInformation != null)
                    {
                        dgvr.Cells["TaxInformation"].Value = element.TaxInformation[0].TaxCode;
                        dgvr.Cells["TaxInformation"].Tag = element.TaxInformation;
                    }
                }
            }
        }
        /// <summary>
        /// Keeps rows with a non-empty RecordID, and row 0 needs one. The amount comes from the
        /// DebitAmount Tag when present, else from CreditAmount, so a row with both keeps only the
        /// debit. Analysis is taken from its Tag when its cell shows a value. The cell shows the
        /// number of lines.
        /// </summary>
        private void returnTransactionLines()
        {
            if(grid.Rows[0].Cells["RecordID"].Value != null)
            {
                List<GeneralLedgerEntriesJournalTransactionTransactionLine> ltlList =
                    new List<GeneralLedgerEntriesJournalTransactionTransactionLine>();
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Cells["RecordID"].Value != null)
                    {
                        if(!grid.Rows[i].Cells["RecordID"].Value.ToString().Equals(""))
                        {                                                        
                            GeneralLedgerEntriesJournalTransactionTransactionLine qt =
                                new GeneralLedgerEntriesJournalTransactionTransactionLine();
                            qt.RecordID = grid.Rows[i].Cells["RecordID"].Value.ToString();
                            if (grid.Rows[i].Cells["AccountID"].Value != null)
                                qt.AccountID = grid.Rows[i].Cells["AccountID"].Value.ToString();
                            if (grid.Rows[i].Cells["TaxpayerAccountID"].Value != null)
                                qt.TaxpayerAccountID = grid.Rows[i].Cells["TaxpayerAccountID"].Value.ToString();
                            if (grid.Rows[i].Cells["Analysis"].Value != null)
                                qt.Analysis = (AnalysisStructure[])grid.Rows[i].Cells["Analysis"].Tag;
                            if (grid.Rows[i].Cells["ValueDate"].Value != null)
                            {
                                DateTime dt;
                                if (DateTime.TryParse(grid.Rows[i].Cells["ValueDate"].Value.ToString(),
                                    out dt))
                                    qt.ValueDate = dt;
                            }
                            if (grid.Rows[i].Cells["SourceDocumentID"].Value != null)
                                qt.SourceDocumentID = grid.Rows[i].Cells["SourceDocumentID"].Value.ToString();
                            if (grid.Rows[i].Cells["CustomerID"].Value != null)
                                qt.CustomerID = grid.Rows[i].Cells["CustomerID"].Value.ToString();
                            if (grid.Rows[i].Cells["SupplierID"].Value != null)
                                qt.SupplierID = grid.Rows[i].Cells["SupplierID"].Value.ToString();
                            if (grid.Rows[i].Cells["Description"].Value != null)
                                qt.Description = grid.Rows[i].Cells["Description"].Value.ToString();
                            if (grid.Rows[i].Cells["DebitAmount"].Tag != null)
                            {
                                qt.Item = (AmountStructure)grid.Rows[i].Cells["DebitAmount"].Tag;
                                qt.ItemElementName = ItemChoiceType5.DebitAmount;
                            } else if (grid.Rows[i].Cells["CreditAmount"].Tag != null)
                            {
                                qt.Item = (AmountStructure)grid.Rows[i].Cells["CreditAmount"].Tag;
                                qt.ItemElementName = ItemChoiceType5.CreditAmount;
                            }
                            // The Tag is copied as is, so rows without tax data leave
                            // TaxInformation null.
                            qt.TaxInformation = (TaxInformationStructure[])grid.Rows[i].Cells["TaxInformation"].Tag;

                            ltlList.Add(qt);
                        }
                    }
                }

                cell.Value = ltlList.Count;
                cell.Tag = ltlList.ToArray();
            }
            else
            {
                cell.Tag = null;
                cell.Value = null;
            }
        }
        #endregion

        #region designer

        /// <summary>
        /// Releases the designer container on explicit disposal, then lets Form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The buttons and labels are anchored to the bottom so they follow
        /// resizing, and the grid is anchored on all sides. It wires the OK and close buttons and
        /// the five grid events that drive the editors.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.grid = new DataGridView();
            this.lblDebit = new Label();
            this.lblCredit = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // btnClose
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new Point(324, 187);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Изход";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.BtnCloseClick);
            // btnOK
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(243, 187);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "ОК";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.BtnOKClick);
            // grid
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.BackgroundColor = SystemColors.Window;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Location = new Point(3, 2);
            this.grid.Name = "grid";
            this.grid.Size = new Size(404, 166);
            this.grid.TabIndex = 0;
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.gridCellContentClick);
            this.grid.CellValueChanged += new DataGridViewCellEventHandler(this.gridCellValueChanged);
            this.grid.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.gridRowPostPaint);
            this.grid.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.gridRowsRemoved);
            this.grid.KeyDown += new KeyEventHandler(this.gridKeyDown);
            // lblDebit
            this.lblDebit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblDebit.AutoSize = true;
            this.lblDebit.Location = new Point(12, 175);
            this.lblDebit.Name = "lblDebit";
            this.lblDebit.Size = new Size(42, 13);
            this.lblDebit.TabIndex = 3;
            this.lblDebit.Text = "Дебит:";
            this.lblDebit.Visible = false;
            // lblCredit
            this.lblCredit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblCredit.AutoSize = true;
            this.lblCredit.Location = new Point(12, 197);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Size = new Size(46, 13);
            this.lblCredit.TabIndex = 4;
            this.lblCredit.Text = "Кредит:";
            this.lblCredit.Visible = false;
            // statusStrip1
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1});
            this.statusStrip1.Location = new Point(0, 221);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(411, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // toolStripStatusLabel1
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0, 17);
            // GridViewForm
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(411, 243);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lblCredit);
            this.Controls.Add(this.lblDebit);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Name = "GridViewForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "GridViewForm";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
