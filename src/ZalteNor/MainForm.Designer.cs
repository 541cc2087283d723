namespace ZalteNor
{
    public partial class MainForm : System.Windows.Forms.Form, ZalteNor.interfaces.IExcelProps
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsmiCheckForUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextMenuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTaric = new System.Windows.Forms.ToolStripMenuItem();
            this.tabGeneral = new System.Windows.Forms.TabControl();
            this.tabCompany = new System.Windows.Forms.TabPage();
            this.cmbAuditFileRegion = new System.Windows.Forms.ComboBox();
            this.lblAuditFileRegion = new System.Windows.Forms.Label();
            this.txtAuditFileVersion = new System.Windows.Forms.TextBox();
            this.lblAuditFileCountry = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabMainData = new System.Windows.Forms.TabPage();
            this.tabGeneralLedgerEntries = new System.Windows.Forms.TabPage();
            this.tabSourceDocuments = new System.Windows.Forms.TabPage();
            this.tabSaveXML = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAuditFileDateCreated = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbTaxAccountingBasis = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lblTaxEntity = new System.Windows.Forms.Label();
            this.txtTaxEntity = new System.Windows.Forms.TextBox();
            this.tabCompanyControl2 = new System.Windows.Forms.TabControl();
            this.tabCompanyAddress = new System.Windows.Forms.TabPage();
            this.tabCompanyContacts = new System.Windows.Forms.TabPage();
            this.tabCompanyTaxReg = new System.Windows.Forms.TabPage();
            this.tabCompanyBanReg = new System.Windows.Forms.TabPage();
            this.gridAddress = new System.Windows.Forms.DataGridView();
            this.StreetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddressType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.AdditionalAddressDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Building = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.City = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PostalCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddrRegion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Country = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabCompanyOwners = new System.Windows.Forms.TabPage();
            this.cmbIsPartOfGroup = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.BeneficialOwnerNameCyrillicBG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficialOwnerEGN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficialOwnerNameLatinForeign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeneficialCountryForeign = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.BeneficialCountryForeignCode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.UltimateOwnerNameCyrillicBG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UltimateOwnerUICBG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UltimateOwnerNameCyrillicForeign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UltimateOwnerNameLatinForeign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CountryForeign = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.gridOwnership = new System.Windows.Forms.DataGridView();
            this.tabMainDataSub = new System.Windows.Forms.TabControl();
            this.tabAccounts = new System.Windows.Forms.TabPage();
            this.tabCustomers = new System.Windows.Forms.TabPage();
            this.txtDefaultCurrencyCode = new System.Windows.Forms.TextBox();
            this.tabSuppliers = new System.Windows.Forms.TabPage();
            this.tabTaxes = new System.Windows.Forms.TabPage();
            this.tabUOM = new System.Windows.Forms.TabPage();
            this.tabProducts = new System.Windows.Forms.TabPage();
            this.tabAnalysis = new System.Windows.Forms.TabPage();
            this.tabPhysicalStock = new System.Windows.Forms.TabPage();
            this.tabMovementStock = new System.Windows.Forms.TabPage();
            this.tabAssets = new System.Windows.Forms.TabPage();
            this.tabOwners = new System.Windows.Forms.TabPage();
            this.tabTaxonomies = new System.Windows.Forms.TabPage();
            this.gridCustomers = new System.Windows.Forms.DataGridView();
            this.CustomerID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomerAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomerOpeningDebitBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomerClosingDebitBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomerCompany = new System.Windows.Forms.DataGridViewButtonColumn();
            this.CustomerSelfBillingIndicator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridSuppliers = new System.Windows.Forms.DataGridView();
            this.CustomerOpeningCreditBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomerClosingCreditBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridTaxes = new System.Windows.Forms.DataGridView();
            this.gridUOM = new System.Windows.Forms.DataGridView();
            this.UomUnitOfMeasure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UomDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridContactPerson = new System.Windows.Forms.DataGridView();
            this.gridTaxRegistration = new System.Windows.Forms.DataGridView();
            this.TaxRegistrationNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxRegistrationVatTaxType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.TaxRegistrationTaxNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxRegistrationTaxVerificationDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridBankAccount = new System.Windows.Forms.DataGridView();
            this.BankAccountIBANNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BankAccountAccountNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BankAccountAccountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BankAccountSortCode = new System.Windows.Forms.DataGridViewButtonColumn();
            this.lblSaveToXML = new System.Windows.Forms.Label();
            this.btnSaveToXML = new System.Windows.Forms.Button();
            this.gridProducts = new System.Windows.Forms.DataGridView();
            this.tabCorespondingAccountsReport = new System.Windows.Forms.TabPage();
            this.btnValidateXmlFile = new System.Windows.Forms.Button();
            this.lblNumberOfEntries = new System.Windows.Forms.Label();
            this.lblTotalDebit = new System.Windows.Forms.Label();
            this.lblTotalCredit = new System.Windows.Forms.Label();
            this.tabSourceDocumentsSub = new System.Windows.Forms.TabControl();
            this.tabSalesInvoices = new System.Windows.Forms.TabPage();
            this.tabPurchaseInvoices = new System.Windows.Forms.TabPage();
            this.tabPayments = new System.Windows.Forms.TabPage();
            this.tabMovementOfGoods = new System.Windows.Forms.TabPage();
            this.tabAssetTransactions = new System.Windows.Forms.TabPage();
            this.lblTotalCreditSales = new System.Windows.Forms.Label();
            this.lblTotalDebitSales = new System.Windows.Forms.Label();
            this.lblNumberOfSales = new System.Windows.Forms.Label();
            this.lblTotalCreditPurchases = new System.Windows.Forms.Label();
            this.lblTotalDebitPurchases = new System.Windows.Forms.Label();
            this.lblNumberOfPurchases = new System.Windows.Forms.Label();
            this.lblTotalCreditPayments = new System.Windows.Forms.Label();
            this.lblTotalDebitPayments = new System.Windows.Forms.Label();
            this.lblNumberOfPayments = new System.Windows.Forms.Label();
            this.msMenu = new System.Windows.Forms.MenuStrip();
            this.tsmiMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFirms = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadXML = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveToDB = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.txtAuditFileCountry = new System.Windows.Forms.TextBox();
            this.lblOtherCriteria = new System.Windows.Forms.Label();
            this.txtDocumentTypes = new System.Windows.Forms.TextBox();
            this.lblDocumentTypes = new System.Windows.Forms.Label();
            this.txtOtherCriteria = new System.Windows.Forms.TextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLoadLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.chkHideOnDemand = new System.Windows.Forms.CheckBox();
            this.chkHideOptional = new System.Windows.Forms.CheckBox();
            this.chkHideAnnual = new System.Windows.Forms.CheckBox();
            this.chkExternalValidationFile = new System.Windows.Forms.CheckBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiNoms = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiContragents = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTaxes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUOM = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAccNRA_Main = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAccClient_Main = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProducts = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tsmiDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.gridValidation = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClearValidation = new System.Windows.Forms.Button();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsmiCurrency = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadXLS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaymentMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.gridGeneralLedgerAccounts = new System.Windows.Forms.DataGridView();
            this.TaxpayerAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccountDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupingCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupingCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccountType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.AccountCreationDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpeningDebitBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpeningCreditBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClosingDebitBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClosingCreditBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SupplierCompany = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SupplierID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SupplierSelfBillingIndicator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SupplierAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SupplierOpeningDebitBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SupplierOpeningCreditBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SupplierClosingDebitBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SupplierClosingCreditBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GoodsServicesID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductCommodityCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductNumberCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductValuationMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductUOMBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductUOMStandard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductUOMToUOMBaseConversionFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductTax = new System.Windows.Forms.DataGridViewButtonColumn();
            this.TaxesTaxType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxesTaxTypeDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaxesDetails = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ContactPersonTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonInitials = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonLastNamePrefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonBirthName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonSalutation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonOtherTitles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonTelephones = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonFax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonWebsite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsmiSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.splitTrans = new System.Windows.Forms.SplitContainer();
            this.splitTransTop = new System.Windows.Forms.SplitContainer();
            this.splitTransBottom = new System.Windows.Forms.SplitContainer();
            this.groupBoxJournals = new System.Windows.Forms.GroupBox();
            this.gridJournals = new System.Windows.Forms.DataGridView();
            this.JournalsJournalID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JournalsJournalDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JournalsJournalType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JournalsTransactionLines = new System.Windows.Forms.DataGridViewButtonColumn();
            this.groupBoxJournalsTrans = new System.Windows.Forms.GroupBox();
            this.gridJournalsTrans = new System.Windows.Forms.DataGridView();
            this.groupBoxJournalsTransLine = new System.Windows.Forms.GroupBox();
            this.gridJournalsTransLine = new System.Windows.Forms.DataGridView();
            this.TransactionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionPeriodYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionSourceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionBatchID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionSystemEntryDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionGLPostingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionCustomerID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionSupplierID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransactionSystemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxJournalsTransLineAdditions = new System.Windows.Forms.GroupBox();
            this.splitTransBottomTaxesAmounts = new System.Windows.Forms.SplitContainer();
            this.splitTransBottomTaxesAmountsAmounts = new System.Windows.Forms.SplitContainer();
            this.groupBoxTransLineAmountsDebit = new System.Windows.Forms.GroupBox();
            this.gridTransLineAmountsDebit = new System.Windows.Forms.DataGridView();
            this.TransLineAmountsDebitAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineAmountsDebitCurrencyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineAmountsDebitCurrencyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineAmountsDebitExchangeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxTransLineAmountsCredit = new System.Windows.Forms.GroupBox();
            this.gridTransLineAmountsCredit = new System.Windows.Forms.DataGridView();
            this.TransLineAmountsCreditAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineAmountsCreditCurrencyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineAmountsCreditCurrencyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineAmountsCreditExchangeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxTransLineTaxes = new System.Windows.Forms.GroupBox();
            this.gridTransLineTaxes = new System.Windows.Forms.DataGridView();
            this.TransLineTaxType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxBaseDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxAmountCurrencyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxAmountCurrencyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxAmountExchangeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxExemptionReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxDeclarationPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitSales = new System.Windows.Forms.SplitContainer();
            this.gridSales = new System.Windows.Forms.DataGridView();
            this.splitSalesBottom = new System.Windows.Forms.SplitContainer();
            this.groupBoxSalesInvLines = new System.Windows.Forms.GroupBox();
            this.gridSalesInvLine = new System.Windows.Forms.DataGridView();
            this.groupBoxSalesInvLinesAdditions = new System.Windows.Forms.GroupBox();
            this.SalesInvoiceNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesCustomerInfo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesSupplierInfo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesBranchStoreNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesPeriodYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvoiceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvoiceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesShipTo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesShipFrom = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesPaymentTerms = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesSelfBillingIndicator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SalesSourceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesGLPostingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesBatchID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesSystemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesTransactionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesReceiptNumbers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesLines = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesSettlement = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesDocumentTotals = new System.Windows.Forms.DataGridViewButtonColumn();
            this.gridSalesInvLineTaxes = new System.Windows.Forms.DataGridView();
            this.SalesInvLineTaxType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxBaseDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxAmountCurrencyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxAmountCurrencyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxAmountExchangeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxExemptionReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxDeclarationPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineAnalysis = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesInvLineOrderReferences = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesInvLineShipTo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesInvLineShipFrom = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesInvLineGoodsServicesID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineProductDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineDelivery = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesInvLineQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineInvoiceUOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineUOMtoUOMBaseConversionFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineUnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineTaxPointDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineReferences = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SalesInvLineDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineDebitCreditIndicator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SalesInvLineAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineAmountCurrencyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineAmountCurrencyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineAmountExchangeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SalesInvLineShippingCostsAmount = new System.Windows.Forms.DataGridViewButtonColumn();
            this.TransLineRecordID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineTaxpayerAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineAnalysis = new System.Windows.Forms.DataGridViewButtonColumn();
            this.TransLineValueDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineSourceDocumentID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineCustomerID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineSupplierID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransLineDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitPurchases = new System.Windows.Forms.SplitContainer();
            this.gridPurchases = new System.Windows.Forms.DataGridView();
            this.splitPurchasesBottom = new System.Windows.Forms.SplitContainer();
            this.groupBoxPurchasesInvLines = new System.Windows.Forms.GroupBox();
            this.groupBoxPurchasesInvLinesAdditions = new System.Windows.Forms.GroupBox();
            this.gridPurchasesInvLineTaxes = new System.Windows.Forms.DataGridView();
            this.PurchasesInvLineTaxType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxBaseDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxAmountCurrencyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxAmountCurrencyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxAmountExchangeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxExemptionReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxDeclarationPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvoiceNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesCustomerInfo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesSupplierInfo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesBranchStoreNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesPeriodYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvoiceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvoiceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesShipTo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesShipFrom = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesPaymentTerms = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesSelfBillingIndicator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PurchasesSourceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesGLPostingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesBatchID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesSystemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesTransactionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesReceiptNumbers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesLines = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesSettlement = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesDocumentTotals = new System.Windows.Forms.DataGridViewButtonColumn();
            this.gridPurchasesInvLine = new System.Windows.Forms.DataGridView();
            this.PurchasesInvLineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineAnalysis = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesInvLineOrderReferences = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesInvLineShipTo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesInvLineShipFrom = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesInvLineGoodsServicesID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineProductDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineDelivery = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesInvLineQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineInvoiceUOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineUOMtoUOMBaseConversionFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineUnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineTaxPointDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineReferences = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PurchasesInvLineDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineDebitCreditIndicator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PurchasesInvLineAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineAmountCurrencyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineAmountCurrencyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineAmountExchangeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchasesInvLineShippingCostsAmount = new System.Windows.Forms.DataGridViewButtonColumn();
            this.splitPayments = new System.Windows.Forms.SplitContainer();
            this.gridPayments = new System.Windows.Forms.DataGridView();
            this.gridPaymentsLines = new System.Windows.Forms.DataGridView();
            this.PaymentsLineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineSourceDocumentID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineAnalysis = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PaymentsLineCustomerID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineSupplierID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineTaxPointDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineDebitCreditIndicator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PaymentsLineAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineAmountCurrencyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineAmountCurrencyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLineAmountExchangeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentTaxInformation = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PaymentsRefNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsPeriodYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsTransactionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsTransactionDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsPaymentMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsBatchID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsSystemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsSourceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaymentsLines = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PaymentsSettlement = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PaymentsDocumentTotals = new System.Windows.Forms.DataGridViewButtonColumn();
            this.gridMovementTypeTable = new System.Windows.Forms.DataGridView();
            this.MovementTypeTableCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MovementTypeTableDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridPhysicalStock = new System.Windows.Forms.DataGridView();
            this.PhysicalStockWarehouseID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockLocationID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockStockAccountNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockProductType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockProductStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockStockAccountCommodityCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockOwnerID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockUOMPhysicalStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockUOMToUOMBaseConversionFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockUnitPriceBegin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockUnitPriceEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockOpeningStockQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockOpeningStockValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockClosingStockQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockClosingStockValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhysicalStockStockCharacteristics = new System.Windows.Forms.DataGridViewButtonColumn();
            this.splitMovementOfGoods = new System.Windows.Forms.SplitContainer();
            this.gridMovementOfGoods = new System.Windows.Forms.DataGridView();
            this.splitMovementOfGoodsBottom = new System.Windows.Forms.SplitContainer();
            this.groupBoxStockMovementLine = new System.Windows.Forms.GroupBox();
            this.gridMovementOfGoodsLine = new System.Windows.Forms.DataGridView();
            this.groupBoxStockMovementLineAdditions = new System.Windows.Forms.GroupBox();
            this.gridMovementOfGoodsLineTaxes = new System.Windows.Forms.DataGridView();
            this.lblTotalQuantityIssuedMovementOfGoods = new System.Windows.Forms.Label();
            this.lblTotalQuantityReceivedMovementOfGoods = new System.Windows.Forms.Label();
            this.lblNumberOfMovementOfGoods = new System.Windows.Forms.Label();
            this.StockMovementReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementPostingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementPostingTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementTaxPointDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementSourceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementSystemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementDocumentReference = new System.Windows.Forms.DataGridViewButtonColumn();
            this.StockMovementLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineAccountID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTransactionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineCustomerID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineSupplierID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineShipTo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.StockMovementLineShipFrom = new System.Windows.Forms.DataGridViewButtonColumn();
            this.StockMovementLineProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineStockAccountNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineUnitOfMeasure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineUOMToUOMPhysicalStockConversion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineBookValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineSubtype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxInformation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxBaseDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxAmountCurrencyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxAmountCurrencyAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxAmountExchangeRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxExemptionReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StockMovementLineTaxDeclarationPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabGeneral.SuspendLayout();
            this.tabCompany.SuspendLayout();
            this.tabCompanyControl2.SuspendLayout();
            this.tabCompanyAddress.SuspendLayout();
            this.tabCompanyContacts.SuspendLayout();
            this.tabCompanyTaxReg.SuspendLayout();
            this.tabCompanyBanReg.SuspendLayout();
            this.tabCompanyOwners.SuspendLayout();
            this.tabMainData.SuspendLayout();
            this.tabMainDataSub.SuspendLayout();
            this.tabAccounts.SuspendLayout();
            this.tabCustomers.SuspendLayout();
            this.tabSuppliers.SuspendLayout();
            this.tabTaxes.SuspendLayout();
            this.tabUOM.SuspendLayout();
            this.tabProducts.SuspendLayout();
            this.tabAnalysis.SuspendLayout();
            this.tabPhysicalStock.SuspendLayout();
            this.tabMovementStock.SuspendLayout();
            this.tabAssets.SuspendLayout();
            this.tabOwners.SuspendLayout();
            this.tabTaxonomies.SuspendLayout();
            this.tabGeneralLedgerEntries.SuspendLayout();
            this.splitTrans.Panel1.SuspendLayout();
            this.splitTrans.Panel2.SuspendLayout();
            this.splitTrans.SuspendLayout();
            this.splitTransTop.Panel1.SuspendLayout();
            this.splitTransTop.Panel2.SuspendLayout();
            this.splitTransTop.SuspendLayout();
            this.groupBoxJournals.SuspendLayout();
            this.groupBoxJournalsTrans.SuspendLayout();
            this.splitTransBottom.Panel1.SuspendLayout();
            this.splitTransBottom.Panel2.SuspendLayout();
            this.splitTransBottom.SuspendLayout();
            this.groupBoxJournalsTransLine.SuspendLayout();
            this.groupBoxJournalsTransLineAdditions.SuspendLayout();
            this.splitTransBottomTaxesAmounts.Panel1.SuspendLayout();
            this.splitTransBottomTaxesAmounts.Panel2.SuspendLayout();
            this.splitTransBottomTaxesAmounts.SuspendLayout();
            this.splitTransBottomTaxesAmountsAmounts.Panel1.SuspendLayout();
            this.splitTransBottomTaxesAmountsAmounts.Panel2.SuspendLayout();
            this.splitTransBottomTaxesAmountsAmounts.SuspendLayout();
            this.groupBoxTransLineAmountsDebit.SuspendLayout();
            this.groupBoxTransLineAmountsCredit.SuspendLayout();
            this.groupBoxTransLineTaxes.SuspendLayout();
            this.tabSourceDocuments.SuspendLayout();
            this.tabSourceDocumentsSub.SuspendLayout();
            this.tabSalesInvoices.SuspendLayout();
            this.splitSales.Panel1.SuspendLayout();
            this.splitSales.Panel2.SuspendLayout();
            this.splitSales.SuspendLayout();
            this.splitSalesBottom.Panel1.SuspendLayout();
            this.splitSalesBottom.Panel2.SuspendLayout();
            this.splitSalesBottom.SuspendLayout();
            this.groupBoxSalesInvLines.SuspendLayout();
            this.groupBoxSalesInvLinesAdditions.SuspendLayout();
            this.tabPurchaseInvoices.SuspendLayout();
            this.splitPurchases.Panel1.SuspendLayout();
            this.splitPurchases.Panel2.SuspendLayout();
            this.splitPurchases.SuspendLayout();
            this.splitPurchasesBottom.Panel1.SuspendLayout();
            this.splitPurchasesBottom.Panel2.SuspendLayout();
            this.splitPurchasesBottom.SuspendLayout();
            this.groupBoxPurchasesInvLines.SuspendLayout();
            this.groupBoxPurchasesInvLinesAdditions.SuspendLayout();
            this.tabPayments.SuspendLayout();
            this.splitPayments.Panel1.SuspendLayout();
            this.splitPayments.Panel2.SuspendLayout();
            this.splitPayments.SuspendLayout();
            this.tabMovementOfGoods.SuspendLayout();
            this.splitMovementOfGoods.Panel1.SuspendLayout();
            this.splitMovementOfGoods.Panel2.SuspendLayout();
            this.splitMovementOfGoods.SuspendLayout();
            this.splitMovementOfGoodsBottom.Panel1.SuspendLayout();
            this.splitMovementOfGoodsBottom.Panel2.SuspendLayout();
            this.splitMovementOfGoodsBottom.SuspendLayout();
            this.groupBoxStockMovementLine.SuspendLayout();
            this.groupBoxStockMovementLineAdditions.SuspendLayout();
            this.tabAssetTransactions.SuspendLayout();
            this.tabCorespondingAccountsReport.SuspendLayout();
            this.tabSaveXML.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.msMenu.SuspendLayout();
            this.contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContactPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTaxRegistration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBankAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOwnership)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGeneralLedgerAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSuppliers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTaxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPhysicalStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovementTypeTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJournals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJournalsTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJournalsTransLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransLineAmountsDebit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransLineAmountsCredit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransLineTaxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSalesInvLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSalesInvLineTaxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchasesInvLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchasesInvLineTaxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPayments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPaymentsLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovementOfGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovementOfGoodsLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovementOfGoodsLineTaxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValidation)).BeginInit();
            this.SuspendLayout();
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.tabCompany);
            this.tabGeneral.Controls.Add(this.tabMainData);
            this.tabGeneral.Controls.Add(this.tabGeneralLedgerEntries);
            this.tabGeneral.Controls.Add(this.tabSourceDocuments);
            this.tabGeneral.Controls.Add(this.tabCorespondingAccountsReport);
            this.tabGeneral.Controls.Add(this.tabSaveXML);
            this.tabGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGeneral.Location = new System.Drawing.Point(0, 24);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.SelectedIndex = 0;
            this.tabGeneral.Size = new System.Drawing.Size(1184, 654);
            this.tabGeneral.TabIndex = 0;
            // 
            // tabCompany
            // 
            this.tabCompany.Controls.Add(this.label3);
            this.tabCompany.Controls.Add(this.txtAuditFileVersion);
            this.tabCompany.Controls.Add(this.label7);
            this.tabCompany.Controls.Add(this.txtAuditFileDateCreated);
            this.tabCompany.Controls.Add(this.label6);
            this.tabCompany.Controls.Add(this.txtDefaultCurrencyCode);
            this.tabCompany.Controls.Add(this.label12);
            this.tabCompany.Controls.Add(this.cmbTaxAccountingBasis);
            this.tabCompany.Controls.Add(this.lblTaxEntity);
            this.tabCompany.Controls.Add(this.txtTaxEntity);
            this.tabCompany.Controls.Add(this.lblAuditFileCountry);
            this.tabCompany.Controls.Add(this.txtAuditFileCountry);
            this.tabCompany.Controls.Add(this.lblAuditFileRegion);
            this.tabCompany.Controls.Add(this.cmbAuditFileRegion);
            this.tabCompany.Controls.Add(this.lblDocumentTypes);
            this.tabCompany.Controls.Add(this.txtDocumentTypes);
            this.tabCompany.Controls.Add(this.lblOtherCriteria);
            this.tabCompany.Controls.Add(this.txtOtherCriteria);
            this.tabCompany.Controls.Add(this.tabCompanyControl2);
            this.tabCompany.Location = new System.Drawing.Point(4, 22);
            this.tabCompany.Name = "tabCompany";
            this.tabCompany.Size = new System.Drawing.Size(1176, 628);
            this.tabCompany.TabIndex = 0;
            this.tabCompany.Text = "Фирма";
            this.tabCompany.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Версия на файла:";
            // 
            // txtAuditFileVersion
            // 
            this.txtAuditFileVersion.Location = new System.Drawing.Point(158, 9);
            this.txtAuditFileVersion.Name = "txtAuditFileVersion";
            this.txtAuditFileVersion.Size = new System.Drawing.Size(220, 20);
            this.txtAuditFileVersion.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Дата на създаване:";
            // 
            // txtAuditFileDateCreated
            // 
            this.txtAuditFileDateCreated.Location = new System.Drawing.Point(158, 36);
            this.txtAuditFileDateCreated.Name = "txtAuditFileDateCreated";
            this.txtAuditFileDateCreated.Size = new System.Drawing.Size(220, 20);
            this.txtAuditFileDateCreated.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Валута по подразбиране:";
            // 
            // txtDefaultCurrencyCode
            // 
            this.txtDefaultCurrencyCode.Location = new System.Drawing.Point(158, 63);
            this.txtDefaultCurrencyCode.Name = "txtDefaultCurrencyCode";
            this.txtDefaultCurrencyCode.Size = new System.Drawing.Size(220, 20);
            this.txtDefaultCurrencyCode.TabIndex = 5;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(398, 12);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(130, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Счетоводна основа:";
            // 
            // cmbTaxAccountingBasis
            // 
            this.cmbTaxAccountingBasis.FormattingEnabled = true;
            this.cmbTaxAccountingBasis.Location = new System.Drawing.Point(548, 9);
            this.cmbTaxAccountingBasis.Name = "cmbTaxAccountingBasis";
            this.cmbTaxAccountingBasis.Size = new System.Drawing.Size(220, 21);
            this.cmbTaxAccountingBasis.TabIndex = 7;
            // 
            // lblTaxEntity
            // 
            this.lblTaxEntity.AutoSize = true;
            this.lblTaxEntity.Location = new System.Drawing.Point(398, 39);
            this.lblTaxEntity.Name = "lblTaxEntity";
            this.lblTaxEntity.Size = new System.Drawing.Size(109, 13);
            this.lblTaxEntity.TabIndex = 8;
            this.lblTaxEntity.Text = "Данъчен субект:";
            // 
            // txtTaxEntity
            // 
            this.txtTaxEntity.Location = new System.Drawing.Point(548, 36);
            this.txtTaxEntity.Name = "txtTaxEntity";
            this.txtTaxEntity.Size = new System.Drawing.Size(220, 20);
            this.txtTaxEntity.TabIndex = 9;
            // 
            // lblAuditFileCountry
            // 
            this.lblAuditFileCountry.AutoSize = true;
            this.lblAuditFileCountry.Location = new System.Drawing.Point(398, 66);
            this.lblAuditFileCountry.Name = "lblAuditFileCountry";
            this.lblAuditFileCountry.Size = new System.Drawing.Size(60, 13);
            this.lblAuditFileCountry.TabIndex = 10;
            this.lblAuditFileCountry.Text = "Държава:";
            // 
            // txtAuditFileCountry
            // 
            this.txtAuditFileCountry.Location = new System.Drawing.Point(548, 63);
            this.txtAuditFileCountry.Name = "txtAuditFileCountry";
            this.txtAuditFileCountry.Size = new System.Drawing.Size(220, 20);
            this.txtAuditFileCountry.TabIndex = 11;
            // 
            // lblAuditFileRegion
            // 
            this.lblAuditFileRegion.AutoSize = true;
            this.lblAuditFileRegion.Location = new System.Drawing.Point(788, 12);
            this.lblAuditFileRegion.Name = "lblAuditFileRegion";
            this.lblAuditFileRegion.Size = new System.Drawing.Size(53, 13);
            this.lblAuditFileRegion.TabIndex = 12;
            this.lblAuditFileRegion.Text = "Област:";
            // 
            // cmbAuditFileRegion
            // 
            this.cmbAuditFileRegion.FormattingEnabled = true;
            this.cmbAuditFileRegion.Location = new System.Drawing.Point(938, 9);
            this.cmbAuditFileRegion.Name = "cmbAuditFileRegion";
            this.cmbAuditFileRegion.Size = new System.Drawing.Size(220, 21);
            this.cmbAuditFileRegion.TabIndex = 13;
            // 
            // lblDocumentTypes
            // 
            this.lblDocumentTypes.AutoSize = true;
            this.lblDocumentTypes.Location = new System.Drawing.Point(788, 39);
            this.lblDocumentTypes.Name = "lblDocumentTypes";
            this.lblDocumentTypes.Size = new System.Drawing.Size(123, 13);
            this.lblDocumentTypes.TabIndex = 14;
            this.lblDocumentTypes.Text = "Видове документи:";
            // 
            // txtDocumentTypes
            // 
            this.txtDocumentTypes.Location = new System.Drawing.Point(938, 36);
            this.txtDocumentTypes.Name = "txtDocumentTypes";
            this.txtDocumentTypes.Size = new System.Drawing.Size(220, 20);
            this.txtDocumentTypes.TabIndex = 15;
            // 
            // lblOtherCriteria
            // 
            this.lblOtherCriteria.AutoSize = true;
            this.lblOtherCriteria.Location = new System.Drawing.Point(788, 66);
            this.lblOtherCriteria.Name = "lblOtherCriteria";
            this.lblOtherCriteria.Size = new System.Drawing.Size(109, 13);
            this.lblOtherCriteria.TabIndex = 16;
            this.lblOtherCriteria.Text = "Други критерии:";
            // 
            // txtOtherCriteria
            // 
            this.txtOtherCriteria.Location = new System.Drawing.Point(938, 63);
            this.txtOtherCriteria.Name = "txtOtherCriteria";
            this.txtOtherCriteria.Size = new System.Drawing.Size(220, 20);
            this.txtOtherCriteria.TabIndex = 17;
            // 
            // tabCompanyControl2
            // 
            this.tabCompanyControl2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.tabCompanyControl2.Controls.Add(this.tabCompanyAddress);
            this.tabCompanyControl2.Controls.Add(this.tabCompanyContacts);
            this.tabCompanyControl2.Controls.Add(this.tabCompanyTaxReg);
            this.tabCompanyControl2.Controls.Add(this.tabCompanyBanReg);
            this.tabCompanyControl2.Controls.Add(this.tabCompanyOwners);
            this.tabCompanyControl2.Location = new System.Drawing.Point(3, 92);
            this.tabCompanyControl2.Name = "tabCompanyControl2";
            this.tabCompanyControl2.SelectedIndex = 0;
            this.tabCompanyControl2.Size = new System.Drawing.Size(1170, 533);
            this.tabCompanyControl2.TabIndex = 18;
            // 
            // tabCompanyAddress
            // 
            this.tabCompanyAddress.Controls.Add(this.gridAddress);
            this.tabCompanyAddress.Location = new System.Drawing.Point(4, 22);
            this.tabCompanyAddress.Name = "tabCompanyAddress";
            this.tabCompanyAddress.Size = new System.Drawing.Size(1162, 507);
            this.tabCompanyAddress.TabIndex = 0;
            this.tabCompanyAddress.Text = "Адреси";
            this.tabCompanyAddress.UseVisualStyleBackColor = true;
            // 
            // StreetName
            // 
            this.StreetName.HeaderText = "StreetName";
            this.StreetName.Name = "StreetName";
            // 
            // Number
            // 
            this.Number.HeaderText = "Number";
            this.Number.Name = "Number";
            // 
            // AddressType
            // 
            this.AddressType.HeaderText = "AddressType";
            this.AddressType.Name = "AddressType";
            // 
            // AdditionalAddressDetail
            // 
            this.AdditionalAddressDetail.HeaderText = "AdditionalAddressDetail";
            this.AdditionalAddressDetail.Name = "AdditionalAddressDetail";
            // 
            // Building
            // 
            this.Building.HeaderText = "Building";
            this.Building.Name = "Building";
            // 
            // City
            // 
            this.City.HeaderText = "City";
            this.City.Name = "City";
            // 
            // PostalCode
            // 
            this.PostalCode.HeaderText = "PostalCode";
            this.PostalCode.Name = "PostalCode";
            // 
            // AddrRegion
            // 
            this.AddrRegion.HeaderText = "AddrRegion";
            this.AddrRegion.Name = "AddrRegion";
            // 
            // Country
            // 
            this.Country.HeaderText = "Country";
            this.Country.Name = "Country";
            // 
            // gridAddress
            // 
            this.gridAddress.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAddress.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StreetName,
            this.Number,
            this.AddressType,
            this.AdditionalAddressDetail,
            this.Building,
            this.City,
            this.PostalCode,
            this.AddrRegion,
            this.Country});
            this.gridAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAddress.Location = new System.Drawing.Point(0, 0);
            this.gridAddress.Name = "gridAddress";
            this.gridAddress.Size = new System.Drawing.Size(1162, 507);
            this.gridAddress.TabIndex = 0;
            this.gridAddress.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridAddressKeyDown);
            // 
            // tabCompanyContacts
            // 
            this.tabCompanyContacts.Controls.Add(this.gridContactPerson);
            this.tabCompanyContacts.Location = new System.Drawing.Point(4, 22);
            this.tabCompanyContacts.Name = "tabCompanyContacts";
            this.tabCompanyContacts.Size = new System.Drawing.Size(1162, 507);
            this.tabCompanyContacts.TabIndex = 1;
            this.tabCompanyContacts.Text = "Лица за контакт";
            this.tabCompanyContacts.UseVisualStyleBackColor = true;
            // 
            // ContactPersonTitle
            // 
            this.ContactPersonTitle.HeaderText = "ContactPersonTitle";
            this.ContactPersonTitle.Name = "ContactPersonTitle";
            // 
            // ContactPersonFirstName
            // 
            this.ContactPersonFirstName.HeaderText = "ContactPersonFirstName";
            this.ContactPersonFirstName.Name = "ContactPersonFirstName";
            // 
            // ContactPersonInitials
            // 
            this.ContactPersonInitials.HeaderText = "ContactPersonInitials";
            this.ContactPersonInitials.Name = "ContactPersonInitials";
            // 
            // ContactPersonLastNamePrefix
            // 
            this.ContactPersonLastNamePrefix.HeaderText = "ContactPersonLastNamePrefix";
            this.ContactPersonLastNamePrefix.Name = "ContactPersonLastNamePrefix";
            // 
            // ContactPersonLastName
            // 
            this.ContactPersonLastName.HeaderText = "ContactPersonLastName";
            this.ContactPersonLastName.Name = "ContactPersonLastName";
            // 
            // ContactPersonBirthName
            // 
            this.ContactPersonBirthName.HeaderText = "ContactPersonBirthName";
            this.ContactPersonBirthName.Name = "ContactPersonBirthName";
            // 
            // ContactPersonSalutation
            // 
            this.ContactPersonSalutation.HeaderText = "ContactPersonSalutation";
            this.ContactPersonSalutation.Name = "ContactPersonSalutation";
            // 
            // ContactPersonOtherTitles
            // 
            this.ContactPersonOtherTitles.HeaderText = "ContactPersonOtherTitles";
            this.ContactPersonOtherTitles.Name = "ContactPersonOtherTitles";
            // 
            // ContactPersonTelephones
            // 
            this.ContactPersonTelephones.HeaderText = "ContactPersonTelephones";
            this.ContactPersonTelephones.Name = "ContactPersonTelephones";
            // 
            // ContactPersonFax
            // 
            this.ContactPersonFax.HeaderText = "ContactPersonFax";
            this.ContactPersonFax.Name = "ContactPersonFax";
            // 
            // ContactPersonEmail
            // 
            this.ContactPersonEmail.HeaderText = "ContactPersonEmail";
            this.ContactPersonEmail.Name = "ContactPersonEmail";
            // 
            // ContactPersonWebsite
            // 
            this.ContactPersonWebsite.HeaderText = "ContactPersonWebsite";
            this.ContactPersonWebsite.Name = "ContactPersonWebsite";
            // 
            // gridContactPerson
            // 
            this.gridContactPerson.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridContactPerson.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ContactPersonTitle,
            this.ContactPersonFirstName,
            this.ContactPersonInitials,
            this.ContactPersonLastNamePrefix,
            this.ContactPersonLastName,
            this.ContactPersonBirthName,
            this.ContactPersonSalutation,
            this.ContactPersonOtherTitles,
            this.ContactPersonTelephones,
            this.ContactPersonFax,
            this.ContactPersonEmail,
            this.ContactPersonWebsite});
            this.gridContactPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridContactPerson.Location = new System.Drawing.Point(0, 0);
            this.gridContactPerson.Name = "gridContactPerson";
            this.gridContactPerson.Size = new System.Drawing.Size(1162, 507);
            this.gridContactPerson.TabIndex = 0;
            this.gridContactPerson.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // tabCompanyTaxReg
            // 
            this.tabCompanyTaxReg.Controls.Add(this.gridTaxRegistration);
            this.tabCompanyTaxReg.Location = new System.Drawing.Point(4, 22);
            this.tabCompanyTaxReg.Name = "tabCompanyTaxReg";
            this.tabCompanyTaxReg.Size = new System.Drawing.Size(1162, 507);
            this.tabCompanyTaxReg.TabIndex = 2;
            this.tabCompanyTaxReg.Text = "Данъчни регистрации";
            this.tabCompanyTaxReg.UseVisualStyleBackColor = true;
            // 
            // TaxRegistrationNumber
            // 
            this.TaxRegistrationNumber.HeaderText = "TaxRegistrationNumber";
            this.TaxRegistrationNumber.Name = "TaxRegistrationNumber";
            // 
            // TaxRegistrationVatTaxType
            // 
            this.TaxRegistrationVatTaxType.HeaderText = "TaxRegistrationVatTaxType";
            this.TaxRegistrationVatTaxType.Name = "TaxRegistrationVatTaxType";
            // 
            // TaxRegistrationTaxNumber
            // 
            this.TaxRegistrationTaxNumber.HeaderText = "TaxRegistrationTaxNumber";
            this.TaxRegistrationTaxNumber.Name = "TaxRegistrationTaxNumber";
            // 
            // TaxRegistrationTaxVerificationDate
            // 
            this.TaxRegistrationTaxVerificationDate.HeaderText = "TaxRegistrationTaxVerificationDate";
            this.TaxRegistrationTaxVerificationDate.Name = "TaxRegistrationTaxVerificationDate";
            // 
            // gridTaxRegistration
            // 
            this.gridTaxRegistration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTaxRegistration.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TaxRegistrationNumber,
            this.TaxRegistrationVatTaxType,
            this.TaxRegistrationTaxNumber,
            this.TaxRegistrationTaxVerificationDate});
            this.gridTaxRegistration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTaxRegistration.Location = new System.Drawing.Point(0, 0);
            this.gridTaxRegistration.Name = "gridTaxRegistration";
            this.gridTaxRegistration.Size = new System.Drawing.Size(1162, 507);
            this.gridTaxRegistration.TabIndex = 0;
            this.gridTaxRegistration.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // tabCompanyBanReg
            // 
            this.tabCompanyBanReg.Controls.Add(this.gridBankAccount);
            this.tabCompanyBanReg.Location = new System.Drawing.Point(4, 22);
            this.tabCompanyBanReg.Name = "tabCompanyBanReg";
            this.tabCompanyBanReg.Size = new System.Drawing.Size(1162, 507);
            this.tabCompanyBanReg.TabIndex = 3;
            this.tabCompanyBanReg.Text = "Банкови сметки";
            this.tabCompanyBanReg.UseVisualStyleBackColor = true;
            // 
            // BankAccountIBANNumber
            // 
            this.BankAccountIBANNumber.HeaderText = "BankAccountIBANNumber";
            this.BankAccountIBANNumber.Name = "BankAccountIBANNumber";
            // 
            // BankAccountAccountNumber
            // 
            this.BankAccountAccountNumber.HeaderText = "BankAccountAccountNumber";
            this.BankAccountAccountNumber.Name = "BankAccountAccountNumber";
            // 
            // BankAccountAccountName
            // 
            this.BankAccountAccountName.HeaderText = "BankAccountAccountName";
            this.BankAccountAccountName.Name = "BankAccountAccountName";
            // 
            // BankAccountSortCode
            // 
            this.BankAccountSortCode.HeaderText = "BankAccountSortCode";
            this.BankAccountSortCode.Name = "BankAccountSortCode";
            // 
            // gridBankAccount
            // 
            this.gridBankAccount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBankAccount.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BankAccountIBANNumber,
            this.BankAccountAccountNumber,
            this.BankAccountAccountName,
            this.BankAccountSortCode});
            this.gridBankAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBankAccount.Location = new System.Drawing.Point(0, 0);
            this.gridBankAccount.Name = "gridBankAccount";
            this.gridBankAccount.Size = new System.Drawing.Size(1162, 507);
            this.gridBankAccount.TabIndex = 0;
            this.gridBankAccount.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridBankAccount.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridBankAccount_CellContentClick);
            // 
            // tabCompanyOwners
            // 
            this.tabCompanyOwners.Controls.Add(this.label23);
            this.tabCompanyOwners.Controls.Add(this.cmbIsPartOfGroup);
            this.tabCompanyOwners.Controls.Add(this.gridOwnership);
            this.tabCompanyOwners.Location = new System.Drawing.Point(4, 22);
            this.tabCompanyOwners.Name = "tabCompanyOwners";
            this.tabCompanyOwners.Size = new System.Drawing.Size(1162, 507);
            this.tabCompanyOwners.TabIndex = 4;
            this.tabCompanyOwners.Text = "Собственост";
            this.tabCompanyOwners.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 9);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(102, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Част от група:";
            // 
            // cmbIsPartOfGroup
            // 
            this.cmbIsPartOfGroup.FormattingEnabled = true;
            this.cmbIsPartOfGroup.Location = new System.Drawing.Point(168, 6);
            this.cmbIsPartOfGroup.Name = "cmbIsPartOfGroup";
            this.cmbIsPartOfGroup.Size = new System.Drawing.Size(300, 21);
            this.cmbIsPartOfGroup.TabIndex = 1;
            // 
            // BeneficialOwnerNameCyrillicBG
            // 
            this.BeneficialOwnerNameCyrillicBG.HeaderText = "BeneficialOwnerNameCyrillicBG";
            this.BeneficialOwnerNameCyrillicBG.Name = "BeneficialOwnerNameCyrillicBG";
            // 
            // BeneficialOwnerEGN
            // 
            this.BeneficialOwnerEGN.HeaderText = "BeneficialOwnerEGN";
            this.BeneficialOwnerEGN.Name = "BeneficialOwnerEGN";
            // 
            // BeneficialOwnerNameLatinForeign
            // 
            this.BeneficialOwnerNameLatinForeign.HeaderText = "BeneficialOwnerNameLatinForeign";
            this.BeneficialOwnerNameLatinForeign.Name = "BeneficialOwnerNameLatinForeign";
            // 
            // BeneficialCountryForeign
            // 
            this.BeneficialCountryForeign.HeaderText = "BeneficialCountryForeign";
            this.BeneficialCountryForeign.Name = "BeneficialCountryForeign";
            // 
            // BeneficialCountryForeignCode
            // 
            this.BeneficialCountryForeignCode.HeaderText = "BeneficialCountryForeignCode";
            this.BeneficialCountryForeignCode.Name = "BeneficialCountryForeignCode";
            // 
            // UltimateOwnerNameCyrillicBG
            // 
            this.UltimateOwnerNameCyrillicBG.HeaderText = "UltimateOwnerNameCyrillicBG";
            this.UltimateOwnerNameCyrillicBG.Name = "UltimateOwnerNameCyrillicBG";
            // 
            // UltimateOwnerUICBG
            // 
            this.UltimateOwnerUICBG.HeaderText = "UltimateOwnerUICBG";
            this.UltimateOwnerUICBG.Name = "UltimateOwnerUICBG";
            // 
            // UltimateOwnerNameCyrillicForeign
            // 
            this.UltimateOwnerNameCyrillicForeign.HeaderText = "UltimateOwnerNameCyrillicForeign";
            this.UltimateOwnerNameCyrillicForeign.Name = "UltimateOwnerNameCyrillicForeign";
            // 
            // UltimateOwnerNameLatinForeign
            // 
            this.UltimateOwnerNameLatinForeign.HeaderText = "UltimateOwnerNameLatinForeign";
            this.UltimateOwnerNameLatinForeign.Name = "UltimateOwnerNameLatinForeign";
            // 
            // CountryForeign
            // 
            this.CountryForeign.HeaderText = "CountryForeign";
            this.CountryForeign.Name = "CountryForeign";
            // 
            // gridOwnership
            // 
            this.gridOwnership.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.gridOwnership.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridOwnership.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BeneficialOwnerNameCyrillicBG,
            this.BeneficialOwnerEGN,
            this.BeneficialOwnerNameLatinForeign,
            this.BeneficialCountryForeign,
            this.BeneficialCountryForeignCode,
            this.UltimateOwnerNameCyrillicBG,
            this.UltimateOwnerUICBG,
            this.UltimateOwnerNameCyrillicForeign,
            this.UltimateOwnerNameLatinForeign,
            this.CountryForeign});
            this.gridOwnership.Location = new System.Drawing.Point(3, 33);
            this.gridOwnership.Name = "gridOwnership";
            this.gridOwnership.Size = new System.Drawing.Size(1156, 471);
            this.gridOwnership.TabIndex = 2;
            this.gridOwnership.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // tabMainData
            // 
            this.tabMainData.Controls.Add(this.tabMainDataSub);
            this.tabMainData.Location = new System.Drawing.Point(4, 22);
            this.tabMainData.Name = "tabMainData";
            this.tabMainData.Size = new System.Drawing.Size(1176, 628);
            this.tabMainData.TabIndex = 1;
            this.tabMainData.Text = "Основни данни";
            this.tabMainData.UseVisualStyleBackColor = true;
            // 
            // tabMainDataSub
            // 
            this.tabMainDataSub.Controls.Add(this.tabAccounts);
            this.tabMainDataSub.Controls.Add(this.tabCustomers);
            this.tabMainDataSub.Controls.Add(this.tabSuppliers);
            this.tabMainDataSub.Controls.Add(this.tabTaxes);
            this.tabMainDataSub.Controls.Add(this.tabUOM);
            this.tabMainDataSub.Controls.Add(this.tabProducts);
            this.tabMainDataSub.Controls.Add(this.tabAnalysis);
            this.tabMainDataSub.Controls.Add(this.tabPhysicalStock);
            this.tabMainDataSub.Controls.Add(this.tabMovementStock);
            this.tabMainDataSub.Controls.Add(this.tabAssets);
            this.tabMainDataSub.Controls.Add(this.tabOwners);
            this.tabMainDataSub.Controls.Add(this.tabTaxonomies);
            this.tabMainDataSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMainDataSub.Location = new System.Drawing.Point(0, 0);
            this.tabMainDataSub.Name = "tabMainDataSub";
            this.tabMainDataSub.SelectedIndex = 0;
            this.tabMainDataSub.Size = new System.Drawing.Size(1176, 628);
            this.tabMainDataSub.TabIndex = 0;
            // 
            // tabAccounts
            // 
            this.tabAccounts.Controls.Add(this.gridGeneralLedgerAccounts);
            this.tabAccounts.Location = new System.Drawing.Point(4, 22);
            this.tabAccounts.Name = "tabAccounts";
            this.tabAccounts.Size = new System.Drawing.Size(1168, 602);
            this.tabAccounts.TabIndex = 0;
            this.tabAccounts.Text = "Сметки";
            this.tabAccounts.UseVisualStyleBackColor = true;
            // 
            // TaxpayerAccountID
            // 
            this.TaxpayerAccountID.HeaderText = "TaxpayerAccountID";
            this.TaxpayerAccountID.Name = "TaxpayerAccountID";
            // 
            // AccountDescription
            // 
            this.AccountDescription.HeaderText = "AccountDescription";
            this.AccountDescription.Name = "AccountDescription";
            // 
            // AccountID
            // 
            this.AccountID.HeaderText = "AccountID";
            this.AccountID.Name = "AccountID";
            // 
            // GroupingCategory
            // 
            this.GroupingCategory.HeaderText = "GroupingCategory";
            this.GroupingCategory.Name = "GroupingCategory";
            // 
            // GroupingCode
            // 
            this.GroupingCode.HeaderText = "GroupingCode";
            this.GroupingCode.Name = "GroupingCode";
            // 
            // AccountType
            // 
            this.AccountType.HeaderText = "AccountType";
            this.AccountType.Name = "AccountType";
            // 
            // AccountCreationDate
            // 
            this.AccountCreationDate.HeaderText = "AccountCreationDate";
            this.AccountCreationDate.Name = "AccountCreationDate";
            // 
            // OpeningDebitBalance
            // 
            this.OpeningDebitBalance.HeaderText = "OpeningDebitBalance";
            this.OpeningDebitBalance.Name = "OpeningDebitBalance";
            // 
            // OpeningCreditBalance
            // 
            this.OpeningCreditBalance.HeaderText = "OpeningCreditBalance";
            this.OpeningCreditBalance.Name = "OpeningCreditBalance";
            // 
            // ClosingDebitBalance
            // 
            this.ClosingDebitBalance.HeaderText = "ClosingDebitBalance";
            this.ClosingDebitBalance.Name = "ClosingDebitBalance";
            // 
            // ClosingCreditBalance
            // 
            this.ClosingCreditBalance.HeaderText = "ClosingCreditBalance";
            this.ClosingCreditBalance.Name = "ClosingCreditBalance";
            // 
            // gridGeneralLedgerAccounts
            // 
            this.gridGeneralLedgerAccounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridGeneralLedgerAccounts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TaxpayerAccountID,
            this.AccountDescription,
            this.AccountID,
            this.GroupingCategory,
            this.GroupingCode,
            this.AccountType,
            this.AccountCreationDate,
            this.OpeningDebitBalance,
            this.OpeningCreditBalance,
            this.ClosingDebitBalance,
            this.ClosingCreditBalance});
            this.gridGeneralLedgerAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGeneralLedgerAccounts.Location = new System.Drawing.Point(0, 0);
            this.gridGeneralLedgerAccounts.Name = "gridGeneralLedgerAccounts";
            this.gridGeneralLedgerAccounts.Size = new System.Drawing.Size(1168, 602);
            this.gridGeneralLedgerAccounts.TabIndex = 0;
            this.gridGeneralLedgerAccounts.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // tabCustomers
            // 
            this.tabCustomers.Controls.Add(this.gridCustomers);
            this.tabCustomers.Location = new System.Drawing.Point(4, 22);
            this.tabCustomers.Name = "tabCustomers";
            this.tabCustomers.Size = new System.Drawing.Size(1168, 602);
            this.tabCustomers.TabIndex = 1;
            this.tabCustomers.Text = "Клиенти";
            this.tabCustomers.UseVisualStyleBackColor = true;
            // 
            // CustomerCompany
            // 
            this.CustomerCompany.HeaderText = "CustomerCompany";
            this.CustomerCompany.Name = "CustomerCompany";
            // 
            // CustomerID
            // 
            this.CustomerID.HeaderText = "CustomerID";
            this.CustomerID.Name = "CustomerID";
            // 
            // CustomerSelfBillingIndicator
            // 
            this.CustomerSelfBillingIndicator.HeaderText = "CustomerSelfBillingIndicator";
            this.CustomerSelfBillingIndicator.Name = "CustomerSelfBillingIndicator";
            // 
            // CustomerAccountID
            // 
            this.CustomerAccountID.HeaderText = "CustomerAccountID";
            this.CustomerAccountID.Name = "CustomerAccountID";
            // 
            // CustomerOpeningDebitBalance
            // 
            this.CustomerOpeningDebitBalance.HeaderText = "CustomerOpeningDebitBalance";
            this.CustomerOpeningDebitBalance.Name = "CustomerOpeningDebitBalance";
            // 
            // CustomerOpeningCreditBalance
            // 
            this.CustomerOpeningCreditBalance.HeaderText = "CustomerOpeningCreditBalance";
            this.CustomerOpeningCreditBalance.Name = "CustomerOpeningCreditBalance";
            // 
            // CustomerClosingDebitBalance
            // 
            this.CustomerClosingDebitBalance.HeaderText = "CustomerClosingDebitBalance";
            this.CustomerClosingDebitBalance.Name = "CustomerClosingDebitBalance";
            // 
            // CustomerClosingCreditBalance
            // 
            this.CustomerClosingCreditBalance.HeaderText = "CustomerClosingCreditBalance";
            this.CustomerClosingCreditBalance.Name = "CustomerClosingCreditBalance";
            // 
            // gridCustomers
            // 
            this.gridCustomers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCustomers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CustomerCompany,
            this.CustomerID,
            this.CustomerSelfBillingIndicator,
            this.CustomerAccountID,
            this.CustomerOpeningDebitBalance,
            this.CustomerOpeningCreditBalance,
            this.CustomerClosingDebitBalance,
            this.CustomerClosingCreditBalance});
            this.gridCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCustomers.Location = new System.Drawing.Point(0, 0);
            this.gridCustomers.Name = "gridCustomers";
            this.gridCustomers.Size = new System.Drawing.Size(1168, 602);
            this.gridCustomers.TabIndex = 0;
            this.gridCustomers.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridCustomers.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCustomers_CellContentClick);
            this.gridCustomers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridCustomers_KeyDown);
            // 
            // tabSuppliers
            // 
            this.tabSuppliers.Controls.Add(this.gridSuppliers);
            this.tabSuppliers.Location = new System.Drawing.Point(4, 22);
            this.tabSuppliers.Name = "tabSuppliers";
            this.tabSuppliers.Size = new System.Drawing.Size(1168, 602);
            this.tabSuppliers.TabIndex = 2;
            this.tabSuppliers.Text = "Доставчици";
            this.tabSuppliers.UseVisualStyleBackColor = true;
            // 
            // SupplierCompany
            // 
            this.SupplierCompany.HeaderText = "SupplierCompany";
            this.SupplierCompany.Name = "SupplierCompany";
            // 
            // SupplierID
            // 
            this.SupplierID.HeaderText = "SupplierID";
            this.SupplierID.Name = "SupplierID";
            // 
            // SupplierSelfBillingIndicator
            // 
            this.SupplierSelfBillingIndicator.HeaderText = "SupplierSelfBillingIndicator";
            this.SupplierSelfBillingIndicator.Name = "SupplierSelfBillingIndicator";
            // 
            // SupplierAccountID
            // 
            this.SupplierAccountID.HeaderText = "SupplierAccountID";
            this.SupplierAccountID.Name = "SupplierAccountID";
            // 
            // SupplierOpeningDebitBalance
            // 
            this.SupplierOpeningDebitBalance.HeaderText = "SupplierOpeningDebitBalance";
            this.SupplierOpeningDebitBalance.Name = "SupplierOpeningDebitBalance";
            // 
            // SupplierOpeningCreditBalance
            // 
            this.SupplierOpeningCreditBalance.HeaderText = "SupplierOpeningCreditBalance";
            this.SupplierOpeningCreditBalance.Name = "SupplierOpeningCreditBalance";
            // 
            // SupplierClosingDebitBalance
            // 
            this.SupplierClosingDebitBalance.HeaderText = "SupplierClosingDebitBalance";
            this.SupplierClosingDebitBalance.Name = "SupplierClosingDebitBalance";
            // 
            // SupplierClosingCreditBalance
            // 
            this.SupplierClosingCreditBalance.HeaderText = "SupplierClosingCreditBalance";
            this.SupplierClosingCreditBalance.Name = "SupplierClosingCreditBalance";
            // 
            // gridSuppliers
            // 
            this.gridSuppliers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSuppliers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SupplierCompany,
            this.SupplierID,
            this.SupplierSelfBillingIndicator,
            this.SupplierAccountID,
            this.SupplierOpeningDebitBalance,
            this.SupplierOpeningCreditBalance,
            this.SupplierClosingDebitBalance,
            this.SupplierClosingCreditBalance});
            this.gridSuppliers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSuppliers.Location = new System.Drawing.Point(0, 0);
            this.gridSuppliers.Name = "gridSuppliers";
            this.gridSuppliers.Size = new System.Drawing.Size(1168, 602);
            this.gridSuppliers.TabIndex = 0;
            this.gridSuppliers.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridSuppliers.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSuppliers_CellContentClick);
            this.gridSuppliers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridSuppliers_KeyDown);
            // 
            // tabTaxes
            // 
            this.tabTaxes.Controls.Add(this.gridTaxes);
            this.tabTaxes.Location = new System.Drawing.Point(4, 22);
            this.tabTaxes.Name = "tabTaxes";
            this.tabTaxes.Size = new System.Drawing.Size(1168, 602);
            this.tabTaxes.TabIndex = 3;
            this.tabTaxes.Text = "Данъци";
            this.tabTaxes.UseVisualStyleBackColor = true;
            // 
            // TaxesTaxType
            // 
            this.TaxesTaxType.HeaderText = "TaxesTaxType";
            this.TaxesTaxType.Name = "TaxesTaxType";
            // 
            // TaxesTaxTypeDescription
            // 
            this.TaxesTaxTypeDescription.HeaderText = "TaxesTaxTypeDescription";
            this.TaxesTaxTypeDescription.Name = "TaxesTaxTypeDescription";
            // 
            // TaxesDetails
            // 
            this.TaxesDetails.HeaderText = "TaxesDetails";
            this.TaxesDetails.Name = "TaxesDetails";
            // 
            // gridTaxes
            // 
            this.gridTaxes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTaxes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TaxesTaxType,
            this.TaxesTaxTypeDescription,
            this.TaxesDetails});
            this.gridTaxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTaxes.Location = new System.Drawing.Point(0, 0);
            this.gridTaxes.Name = "gridTaxes";
            this.gridTaxes.Size = new System.Drawing.Size(1168, 602);
            this.gridTaxes.TabIndex = 0;
            this.gridTaxes.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridTaxes.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridTaxes_CellContentClick);
            this.gridTaxes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridTaxes_KeyDown);
            // 
            // tabUOM
            // 
            this.tabUOM.Controls.Add(this.gridUOM);
            this.tabUOM.Location = new System.Drawing.Point(4, 22);
            this.tabUOM.Name = "tabUOM";
            this.tabUOM.Size = new System.Drawing.Size(1168, 602);
            this.tabUOM.TabIndex = 4;
            this.tabUOM.Text = "Мерни единици";
            this.tabUOM.UseVisualStyleBackColor = true;
            // 
            // UomUnitOfMeasure
            // 
            this.UomUnitOfMeasure.HeaderText = "UomUnitOfMeasure";
            this.UomUnitOfMeasure.Name = "UomUnitOfMeasure";
            // 
            // UomDescription
            // 
            this.UomDescription.HeaderText = "UomDescription";
            this.UomDescription.Name = "UomDescription";
            // 
            // gridUOM
            // 
            this.gridUOM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridUOM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UomUnitOfMeasure,
            this.UomDescription});
            this.gridUOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUOM.Location = new System.Drawing.Point(0, 0);
            this.gridUOM.Name = "gridUOM";
            this.gridUOM.Size = new System.Drawing.Size(1168, 602);
            this.gridUOM.TabIndex = 0;
            this.gridUOM.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridUOM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridUom_KeyDown);
            // 
            // tabProducts
            // 
            this.tabProducts.Controls.Add(this.gridProducts);
            this.tabProducts.Location = new System.Drawing.Point(4, 22);
            this.tabProducts.Name = "tabProducts";
            this.tabProducts.Size = new System.Drawing.Size(1168, 602);
            this.tabProducts.TabIndex = 5;
            this.tabProducts.Text = "Продукти";
            this.tabProducts.UseVisualStyleBackColor = true;
            // 
            // ProductCode
            // 
            this.ProductCode.DataPropertyName = "ProductCode";
            this.ProductCode.HeaderText = "ProductCode";
            this.ProductCode.Name = "ProductCode";
            // 
            // GoodsServicesID
            // 
            this.GoodsServicesID.DataPropertyName = "GoodsServicesID";
            this.GoodsServicesID.HeaderText = "GoodsServicesID";
            this.GoodsServicesID.Name = "GoodsServicesID";
            // 
            // ProductGroup
            // 
            this.ProductGroup.DataPropertyName = "ProductGroup";
            this.ProductGroup.HeaderText = "ProductGroup";
            this.ProductGroup.Name = "ProductGroup";
            // 
            // ProductDescription
            // 
            this.ProductDescription.DataPropertyName = "ProductDescription";
            this.ProductDescription.HeaderText = "ProductDescription";
            this.ProductDescription.Name = "ProductDescription";
            // 
            // ProductCommodityCode
            // 
            this.ProductCommodityCode.DataPropertyName = "ProductCommodityCode";
            this.ProductCommodityCode.HeaderText = "ProductCommodityCode";
            this.ProductCommodityCode.Name = "ProductCommodityCode";
            // 
            // ProductNumberCode
            // 
            this.ProductNumberCode.DataPropertyName = "ProductNumberCode";
            this.ProductNumberCode.HeaderText = "ProductNumberCode";
            this.ProductNumberCode.Name = "ProductNumberCode";
            // 
            // ProductValuationMethod
            // 
            this.ProductValuationMethod.DataPropertyName = "ProductValuationMethod";
            this.ProductValuationMethod.HeaderText = "ProductValuationMethod";
            this.ProductValuationMethod.Name = "ProductValuationMethod";
            // 
            // ProductUOMBase
            // 
            this.ProductUOMBase.DataPropertyName = "ProductUOMBase";
            this.ProductUOMBase.HeaderText = "ProductUOMBase";
            this.ProductUOMBase.Name = "ProductUOMBase";
            // 
            // ProductUOMStandard
            // 
            this.ProductUOMStandard.DataPropertyName = "ProductUOMStandard";
            this.ProductUOMStandard.HeaderText = "ProductUOMStandard";
            this.ProductUOMStandard.Name = "ProductUOMStandard";
            // 
            // ProductUOMToUOMBaseConversionFactor
            // 
            this.ProductUOMToUOMBaseConversionFactor.DataPropertyName = "ProductUOMToUOMBaseConversionFactor";
            this.ProductUOMToUOMBaseConversionFactor.HeaderText = "ProductUOMToUOMBaseConversionFactor";
            this.ProductUOMToUOMBaseConversionFactor.Name = "ProductUOMToUOMBaseConversionFactor";
            // 
            // ProductTax
            // 
            this.ProductTax.DataPropertyName = "ProductTax";
            this.ProductTax.HeaderText = "ProductTax";
            this.ProductTax.Name = "ProductTax";
            // 
            // gridProducts
            // 
            this.gridProducts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProducts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProductCode,
            this.GoodsServicesID,
            this.ProductGroup,
            this.ProductDescription,
            this.ProductCommodityCode,
            this.ProductNumberCode,
            this.ProductValuationMethod,
            this.ProductUOMBase,
            this.ProductUOMStandard,
            this.ProductUOMToUOMBaseConversionFactor,
            this.ProductTax});
            this.gridProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProducts.Location = new System.Drawing.Point(0, 0);
            this.gridProducts.Name = "gridProducts";
            this.gridProducts.Size = new System.Drawing.Size(1168, 602);
            this.gridProducts.TabIndex = 0;
            this.gridProducts.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridProducts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProducts_CellContentClick);
            this.gridProducts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProducts_CellValueChanged);
            this.gridProducts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridProducts_KeyDown);
            this.gridProducts.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.gridProducts_RowsRemoved);
            // 
            // tabAnalysis
            // 
            this.tabAnalysis.Location = new System.Drawing.Point(4, 22);
            this.tabAnalysis.Name = "tabAnalysis";
            this.tabAnalysis.Size = new System.Drawing.Size(1168, 602);
            this.tabAnalysis.TabIndex = 6;
            this.tabAnalysis.Text = "Аналитични";
            this.tabAnalysis.UseVisualStyleBackColor = true;
            // 
            // tabPhysicalStock
            // 
            this.tabPhysicalStock.Controls.Add(this.gridPhysicalStock);
            this.tabPhysicalStock.Location = new System.Drawing.Point(4, 22);
            this.tabPhysicalStock.Name = "tabPhysicalStock";
            this.tabPhysicalStock.Size = new System.Drawing.Size(1168, 602);
            this.tabPhysicalStock.TabIndex = 7;
            this.tabPhysicalStock.Text = "Наличности";
            this.tabPhysicalStock.UseVisualStyleBackColor = true;
            // 
            // PhysicalStockWarehouseID
            // 
            this.PhysicalStockWarehouseID.HeaderText = "PhysicalStockWarehouseID";
            this.PhysicalStockWarehouseID.Name = "PhysicalStockWarehouseID";
            // 
            // PhysicalStockLocationID
            // 
            this.PhysicalStockLocationID.HeaderText = "PhysicalStockLocationID";
            this.PhysicalStockLocationID.Name = "PhysicalStockLocationID";
            // 
            // PhysicalStockProductCode
            // 
            this.PhysicalStockProductCode.HeaderText = "PhysicalStockProductCode";
            this.PhysicalStockProductCode.Name = "PhysicalStockProductCode";
            // 
            // PhysicalStockStockAccountNo
            // 
            this.PhysicalStockStockAccountNo.HeaderText = "PhysicalStockStockAccountNo";
            this.PhysicalStockStockAccountNo.Name = "PhysicalStockStockAccountNo";
            // 
            // PhysicalStockProductType
            // 
            this.PhysicalStockProductType.HeaderText = "PhysicalStockProductType";
            this.PhysicalStockProductType.Name = "PhysicalStockProductType";
            // 
            // PhysicalStockProductStatus
            // 
            this.PhysicalStockProductStatus.HeaderText = "PhysicalStockProductStatus";
            this.PhysicalStockProductStatus.Name = "PhysicalStockProductStatus";
            // 
            // PhysicalStockStockAccountCommodityCode
            // 
            this.PhysicalStockStockAccountCommodityCode.HeaderText = "PhysicalStockStockAccountCommodityCode";
            this.PhysicalStockStockAccountCommodityCode.Name = "PhysicalStockStockAccountCommodityCode";
            // 
            // PhysicalStockOwnerID
            // 
            this.PhysicalStockOwnerID.HeaderText = "PhysicalStockOwnerID";
            this.PhysicalStockOwnerID.Name = "PhysicalStockOwnerID";
            // 
            // PhysicalStockUOMPhysicalStock
            // 
            this.PhysicalStockUOMPhysicalStock.HeaderText = "PhysicalStockUOMPhysicalStock";
            this.PhysicalStockUOMPhysicalStock.Name = "PhysicalStockUOMPhysicalStock";
            // 
            // PhysicalStockUOMToUOMBaseConversionFactor
            // 
            this.PhysicalStockUOMToUOMBaseConversionFactor.HeaderText = "PhysicalStockUOMToUOMBaseConversionFactor";
            this.PhysicalStockUOMToUOMBaseConversionFactor.Name = "PhysicalStockUOMToUOMBaseConversionFactor";
            // 
            // PhysicalStockUnitPriceBegin
            // 
            this.PhysicalStockUnitPriceBegin.HeaderText = "PhysicalStockUnitPriceBegin";
            this.PhysicalStockUnitPriceBegin.Name = "PhysicalStockUnitPriceBegin";
            // 
            // PhysicalStockUnitPriceEnd
            // 
            this.PhysicalStockUnitPriceEnd.HeaderText = "PhysicalStockUnitPriceEnd";
            this.PhysicalStockUnitPriceEnd.Name = "PhysicalStockUnitPriceEnd";
            // 
            // PhysicalStockOpeningStockQuantity
            // 
            this.PhysicalStockOpeningStockQuantity.HeaderText = "PhysicalStockOpeningStockQuantity";
            this.PhysicalStockOpeningStockQuantity.Name = "PhysicalStockOpeningStockQuantity";
            // 
            // PhysicalStockOpeningStockValue
            // 
            this.PhysicalStockOpeningStockValue.HeaderText = "PhysicalStockOpeningStockValue";
            this.PhysicalStockOpeningStockValue.Name = "PhysicalStockOpeningStockValue";
            // 
            // PhysicalStockClosingStockQuantity
            // 
            this.PhysicalStockClosingStockQuantity.HeaderText = "PhysicalStockClosingStockQuantity";
            this.PhysicalStockClosingStockQuantity.Name = "PhysicalStockClosingStockQuantity";
            // 
            // PhysicalStockClosingStockValue
            // 
            this.PhysicalStockClosingStockValue.HeaderText = "PhysicalStockClosingStockValue";
            this.PhysicalStockClosingStockValue.Name = "PhysicalStockClosingStockValue";
            // 
            // PhysicalStockStockCharacteristics
            // 
            this.PhysicalStockStockCharacteristics.HeaderText = "PhysicalStockStockCharacteristics";
            this.PhysicalStockStockCharacteristics.Name = "PhysicalStockStockCharacteristics";
            // 
            // gridPhysicalStock
            // 
            this.gridPhysicalStock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPhysicalStock.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PhysicalStockWarehouseID,
            this.PhysicalStockLocationID,
            this.PhysicalStockProductCode,
            this.PhysicalStockStockAccountNo,
            this.PhysicalStockProductType,
            this.PhysicalStockProductStatus,
            this.PhysicalStockStockAccountCommodityCode,
            this.PhysicalStockOwnerID,
            this.PhysicalStockUOMPhysicalStock,
            this.PhysicalStockUOMToUOMBaseConversionFactor,
            this.PhysicalStockUnitPriceBegin,
            this.PhysicalStockUnitPriceEnd,
            this.PhysicalStockOpeningStockQuantity,
            this.PhysicalStockOpeningStockValue,
            this.PhysicalStockClosingStockQuantity,
            this.PhysicalStockClosingStockValue,
            this.PhysicalStockStockCharacteristics});
            this.gridPhysicalStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPhysicalStock.Location = new System.Drawing.Point(0, 0);
            this.gridPhysicalStock.Name = "gridPhysicalStock";
            this.gridPhysicalStock.Size = new System.Drawing.Size(1168, 602);
            this.gridPhysicalStock.TabIndex = 0;
            this.gridPhysicalStock.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridPhysicalStock.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPhysicalStock_CellContentClick);
            // 
            // tabMovementStock
            // 
            this.tabMovementStock.Controls.Add(this.gridMovementTypeTable);
            this.tabMovementStock.Location = new System.Drawing.Point(4, 22);
            this.tabMovementStock.Name = "tabMovementStock";
            this.tabMovementStock.Size = new System.Drawing.Size(1168, 602);
            this.tabMovementStock.TabIndex = 8;
            this.tabMovementStock.Text = "Видове движения";
            this.tabMovementStock.UseVisualStyleBackColor = true;
            // 
            // MovementTypeTableCode
            // 
            this.MovementTypeTableCode.HeaderText = "MovementTypeTableCode";
            this.MovementTypeTableCode.Name = "MovementTypeTableCode";
            // 
            // MovementTypeTableDescription
            // 
            this.MovementTypeTableDescription.HeaderText = "MovementTypeTableDescription";
            this.MovementTypeTableDescription.Name = "MovementTypeTableDescription";
            // 
            // gridMovementTypeTable
            // 
            this.gridMovementTypeTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMovementTypeTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MovementTypeTableCode,
            this.MovementTypeTableDescription});
            this.gridMovementTypeTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMovementTypeTable.Location = new System.Drawing.Point(0, 0);
            this.gridMovementTypeTable.Name = "gridMovementTypeTable";
            this.gridMovementTypeTable.Size = new System.Drawing.Size(1168, 602);
            this.gridMovementTypeTable.TabIndex = 0;
            this.gridMovementTypeTable.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // tabAssets
            // 
            this.tabAssets.Location = new System.Drawing.Point(4, 22);
            this.tabAssets.Name = "tabAssets";
            this.tabAssets.Size = new System.Drawing.Size(1168, 602);
            this.tabAssets.TabIndex = 9;
            this.tabAssets.Text = "Активи";
            this.tabAssets.UseVisualStyleBackColor = true;
            // 
            // tabOwners
            // 
            this.tabOwners.Location = new System.Drawing.Point(4, 22);
            this.tabOwners.Name = "tabOwners";
            this.tabOwners.Size = new System.Drawing.Size(1168, 602);
            this.tabOwners.TabIndex = 10;
            this.tabOwners.Text = "Собственици";
            this.tabOwners.UseVisualStyleBackColor = true;
            // 
            // tabTaxonomies
            // 
            this.tabTaxonomies.Location = new System.Drawing.Point(4, 22);
            this.tabTaxonomies.Name = "tabTaxonomies";
            this.tabTaxonomies.Size = new System.Drawing.Size(1168, 602);
            this.tabTaxonomies.TabIndex = 11;
            this.tabTaxonomies.Text = "Таксономии";
            this.tabTaxonomies.UseVisualStyleBackColor = true;
            // 
            // tabGeneralLedgerEntries
            // 
            this.tabGeneralLedgerEntries.Controls.Add(this.splitTrans);
            this.tabGeneralLedgerEntries.Controls.Add(this.lblNumberOfEntries);
            this.tabGeneralLedgerEntries.Controls.Add(this.lblTotalDebit);
            this.tabGeneralLedgerEntries.Controls.Add(this.lblTotalCredit);
            this.tabGeneralLedgerEntries.Location = new System.Drawing.Point(4, 22);
            this.tabGeneralLedgerEntries.Name = "tabGeneralLedgerEntries";
            this.tabGeneralLedgerEntries.Size = new System.Drawing.Size(1176, 628);
            this.tabGeneralLedgerEntries.TabIndex = 2;
            this.tabGeneralLedgerEntries.Text = "Главна книга";
            this.tabGeneralLedgerEntries.UseVisualStyleBackColor = true;
            // 
            // splitTrans
            // 
            this.splitTrans.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.splitTrans.Location = new System.Drawing.Point(0, 0);
            this.splitTrans.Name = "splitTrans";
            this.splitTrans.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitTrans.Panel1.Controls.Add(this.splitTransTop);
            this.splitTrans.Panel2.Controls.Add(this.splitTransBottom);
            this.splitTrans.Size = new System.Drawing.Size(1176, 603);
            this.splitTrans.SplitterDistance = 231;
            this.splitTrans.TabIndex = 0;
            // 
            // splitTransTop
            // 
            this.splitTransTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTransTop.Location = new System.Drawing.Point(0, 0);
            this.splitTransTop.Name = "splitTransTop";
            this.splitTransTop.Panel1.Controls.Add(this.groupBoxJournals);
            this.splitTransTop.Panel2.Controls.Add(this.groupBoxJournalsTrans);
            this.splitTransTop.Size = new System.Drawing.Size(1176, 231);
            this.splitTransTop.SplitterDistance = 311;
            this.splitTransTop.TabIndex = 0;
            // 
            // groupBoxJournals
            // 
            this.groupBoxJournals.Controls.Add(this.gridJournals);
            this.groupBoxJournals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxJournals.Location = new System.Drawing.Point(0, 0);
            this.groupBoxJournals.Name = "groupBoxJournals";
            this.groupBoxJournals.Size = new System.Drawing.Size(311, 231);
            this.groupBoxJournals.TabIndex = 0;
            this.groupBoxJournals.TabStop = false;
            this.groupBoxJournals.Text = "Журнали";
            // 
            // JournalsJournalID
            // 
            this.JournalsJournalID.HeaderText = "JournalsJournalID";
            this.JournalsJournalID.Name = "JournalsJournalID";
            // 
            // JournalsJournalDescription
            // 
            this.JournalsJournalDescription.HeaderText = "JournalsJournalDescription";
            this.JournalsJournalDescription.Name = "JournalsJournalDescription";
            // 
            // JournalsJournalType
            // 
            this.JournalsJournalType.HeaderText = "JournalsJournalType";
            this.JournalsJournalType.Name = "JournalsJournalType";
            // 
            // JournalsTransactionLines
            // 
            this.JournalsTransactionLines.HeaderText = "JournalsTransactionLines";
            this.JournalsTransactionLines.Name = "JournalsTransactionLines";
            // 
            // gridJournals
            // 
            this.gridJournals.AllowUserToAddRows = false;
            this.gridJournals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridJournals.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.JournalsJournalID,
            this.JournalsJournalDescription,
            this.JournalsJournalType,
            this.JournalsTransactionLines});
            this.gridJournals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridJournals.Location = new System.Drawing.Point(0, 0);
            this.gridJournals.Name = "gridJournals";
            this.gridJournals.Size = new System.Drawing.Size(305, 212);
            this.gridJournals.TabIndex = 0;
            this.gridJournals.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridJournals.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridJournals_CellContentClick);
            this.gridJournals.CurrentCellChanged += new System.EventHandler(this.gridJournals_CurrentCellChanged);
            // 
            // groupBoxJournalsTrans
            // 
            this.groupBoxJournalsTrans.Controls.Add(this.gridJournalsTrans);
            this.groupBoxJournalsTrans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxJournalsTrans.Location = new System.Drawing.Point(0, 0);
            this.groupBoxJournalsTrans.Name = "groupBoxJournalsTrans";
            this.groupBoxJournalsTrans.Size = new System.Drawing.Size(861, 231);
            this.groupBoxJournalsTrans.TabIndex = 0;
            this.groupBoxJournalsTrans.TabStop = false;
            this.groupBoxJournalsTrans.Text = "Трансакции";
            // 
            // TransactionID
            // 
            this.TransactionID.HeaderText = "TransactionID";
            this.TransactionID.Name = "TransactionID";
            // 
            // TransactionPeriod
            // 
            this.TransactionPeriod.HeaderText = "TransactionPeriod";
            this.TransactionPeriod.Name = "TransactionPeriod";
            // 
            // TransactionPeriodYear
            // 
            this.TransactionPeriodYear.HeaderText = "TransactionPeriodYear";
            this.TransactionPeriodYear.Name = "TransactionPeriodYear";
            // 
            // TransactionDate
            // 
            this.TransactionDate.HeaderText = "TransactionDate";
            this.TransactionDate.Name = "TransactionDate";
            // 
            // TransactionSourceID
            // 
            this.TransactionSourceID.HeaderText = "TransactionSourceID";
            this.TransactionSourceID.Name = "TransactionSourceID";
            // 
            // TransactionType
            // 
            this.TransactionType.HeaderText = "TransactionType";
            this.TransactionType.Name = "TransactionType";
            // 
            // TransactionDescription
            // 
            this.TransactionDescription.HeaderText = "TransactionDescription";
            this.TransactionDescription.Name = "TransactionDescription";
            // 
            // TransactionBatchID
            // 
            this.TransactionBatchID.HeaderText = "TransactionBatchID";
            this.TransactionBatchID.Name = "TransactionBatchID";
            // 
            // TransactionSystemEntryDate
            // 
            this.TransactionSystemEntryDate.HeaderText = "TransactionSystemEntryDate";
            this.TransactionSystemEntryDate.Name = "TransactionSystemEntryDate";
            // 
            // TransactionGLPostingDate
            // 
            this.TransactionGLPostingDate.HeaderText = "TransactionGLPostingDate";
            this.TransactionGLPostingDate.Name = "TransactionGLPostingDate";
            // 
            // TransactionCustomerID
            // 
            this.TransactionCustomerID.HeaderText = "TransactionCustomerID";
            this.TransactionCustomerID.Name = "TransactionCustomerID";
            // 
            // TransactionSupplierID
            // 
            this.TransactionSupplierID.HeaderText = "TransactionSupplierID";
            this.TransactionSupplierID.Name = "TransactionSupplierID";
            // 
            // TransactionSystemID
            // 
            this.TransactionSystemID.HeaderText = "TransactionSystemID";
            this.TransactionSystemID.Name = "TransactionSystemID";
            // 
            // gridJournalsTrans
            // 
            this.gridJournalsTrans.AllowUserToAddRows = false;
            this.gridJournalsTrans.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridJournalsTrans.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TransactionID,
            this.TransactionPeriod,
            this.TransactionPeriodYear,
            this.TransactionDate,
            this.TransactionSourceID,
            this.TransactionType,
            this.TransactionDescription,
            this.TransactionBatchID,
            this.TransactionSystemEntryDate,
            this.TransactionGLPostingDate,
            this.TransactionCustomerID,
            this.TransactionSupplierID,
            this.TransactionSystemID});
            this.gridJournalsTrans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridJournalsTrans.Location = new System.Drawing.Point(0, 0);
            this.gridJournalsTrans.Name = "gridJournalsTrans";
            this.gridJournalsTrans.Size = new System.Drawing.Size(855, 212);
            this.gridJournalsTrans.TabIndex = 0;
            this.gridJournalsTrans.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridJournalsTrans.CurrentCellChanged += new System.EventHandler(this.gridJournalsTrans_CurrentCellChanged);
            // 
            // splitTransBottom
            // 
            this.splitTransBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTransBottom.Location = new System.Drawing.Point(0, 0);
            this.splitTransBottom.Name = "splitTransBottom";
            this.splitTransBottom.Panel1.Controls.Add(this.groupBoxJournalsTransLine);
            this.splitTransBottom.Panel2.Controls.Add(this.groupBoxJournalsTransLineAdditions);
            this.splitTransBottom.Size = new System.Drawing.Size(1176, 368);
            this.splitTransBottom.SplitterDistance = 416;
            this.splitTransBottom.TabIndex = 0;
            // 
            // groupBoxJournalsTransLine
            // 
            this.groupBoxJournalsTransLine.Controls.Add(this.gridJournalsTransLine);
            this.groupBoxJournalsTransLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxJournalsTransLine.Location = new System.Drawing.Point(0, 0);
            this.groupBoxJournalsTransLine.Name = "groupBoxJournalsTransLine";
            this.groupBoxJournalsTransLine.Size = new System.Drawing.Size(416, 368);
            this.groupBoxJournalsTransLine.TabIndex = 0;
            this.groupBoxJournalsTransLine.TabStop = false;
            this.groupBoxJournalsTransLine.Text = "Редове на трансакцията";
            // 
            // TransLineRecordID
            // 
            this.TransLineRecordID.HeaderText = "TransLineRecordID";
            this.TransLineRecordID.Name = "TransLineRecordID";
            // 
            // TransLineAccountID
            // 
            this.TransLineAccountID.HeaderText = "TransLineAccountID";
            this.TransLineAccountID.Name = "TransLineAccountID";
            // 
            // TransLineTaxpayerAccountID
            // 
            this.TransLineTaxpayerAccountID.HeaderText = "TransLineTaxpayerAccountID";
            this.TransLineTaxpayerAccountID.Name = "TransLineTaxpayerAccountID";
            // 
            // TransLineAnalysis
            // 
            this.TransLineAnalysis.HeaderText = "TransLineAnalysis";
            this.TransLineAnalysis.Name = "TransLineAnalysis";
            // 
            // TransLineValueDate
            // 
            this.TransLineValueDate.HeaderText = "TransLineValueDate";
            this.TransLineValueDate.Name = "TransLineValueDate";
            // 
            // TransLineSourceDocumentID
            // 
            this.TransLineSourceDocumentID.HeaderText = "TransLineSourceDocumentID";
            this.TransLineSourceDocumentID.Name = "TransLineSourceDocumentID";
            // 
            // TransLineCustomerID
            // 
            this.TransLineCustomerID.HeaderText = "TransLineCustomerID";
            this.TransLineCustomerID.Name = "TransLineCustomerID";
            // 
            // TransLineSupplierID
            // 
            this.TransLineSupplierID.HeaderText = "TransLineSupplierID";
            this.TransLineSupplierID.Name = "TransLineSupplierID";
            // 
            // TransLineDescription
            // 
            this.TransLineDescription.HeaderText = "TransLineDescription";
            this.TransLineDescription.Name = "TransLineDescription";
            // 
            // gridJournalsTransLine
            // 
            this.gridJournalsTransLine.AllowUserToAddRows = false;
            this.gridJournalsTransLine.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridJournalsTransLine.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TransLineRecordID,
            this.TransLineAccountID,
            this.TransLineTaxpayerAccountID,
            this.TransLineAnalysis,
            this.TransLineValueDate,
            this.TransLineSourceDocumentID,
            this.TransLineCustomerID,
            this.TransLineSupplierID,
            this.TransLineDescription});
            this.gridJournalsTransLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridJournalsTransLine.Location = new System.Drawing.Point(0, 0);
            this.gridJournalsTransLine.Name = "gridJournalsTransLine";
            this.gridJournalsTransLine.Size = new System.Drawing.Size(410, 349);
            this.gridJournalsTransLine.TabIndex = 0;
            this.gridJournalsTransLine.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridJournalsTransLine.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridJournalsTransLine_CellContentClick);
            this.gridJournalsTransLine.CurrentCellChanged += new System.EventHandler(this.gridJournalsTransLine_CurrentCellChanged);
            // 
            // groupBoxJournalsTransLineAdditions
            // 
            this.groupBoxJournalsTransLineAdditions.Controls.Add(this.splitTransBottomTaxesAmounts);
            this.groupBoxJournalsTransLineAdditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxJournalsTransLineAdditions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxJournalsTransLineAdditions.Name = "groupBoxJournalsTransLineAdditions";
            this.groupBoxJournalsTransLineAdditions.Size = new System.Drawing.Size(756, 368);
            this.groupBoxJournalsTransLineAdditions.TabIndex = 0;
            this.groupBoxJournalsTransLineAdditions.TabStop = false;
            this.groupBoxJournalsTransLineAdditions.Text = "Суми и данъци на реда";
            // 
            // splitTransBottomTaxesAmounts
            // 
            this.splitTransBottomTaxesAmounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTransBottomTaxesAmounts.Location = new System.Drawing.Point(0, 0);
            this.splitTransBottomTaxesAmounts.Name = "splitTransBottomTaxesAmounts";
            this.splitTransBottomTaxesAmounts.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitTransBottomTaxesAmounts.Panel1.Controls.Add(this.splitTransBottomTaxesAmountsAmounts);
            this.splitTransBottomTaxesAmounts.Panel2.Controls.Add(this.groupBoxTransLineTaxes);
            this.splitTransBottomTaxesAmounts.Size = new System.Drawing.Size(750, 349);
            this.splitTransBottomTaxesAmounts.SplitterDistance = 240;
            this.splitTransBottomTaxesAmounts.TabIndex = 0;
            // 
            // splitTransBottomTaxesAmountsAmounts
            // 
            this.splitTransBottomTaxesAmountsAmounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTransBottomTaxesAmountsAmounts.Location = new System.Drawing.Point(0, 0);
            this.splitTransBottomTaxesAmountsAmounts.Name = "splitTransBottomTaxesAmountsAmounts";
            this.splitTransBottomTaxesAmountsAmounts.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitTransBottomTaxesAmountsAmounts.Panel1.Controls.Add(this.groupBoxTransLineAmountsDebit);
            this.splitTransBottomTaxesAmountsAmounts.Panel2.Controls.Add(this.groupBoxTransLineAmountsCredit);
            this.splitTransBottomTaxesAmountsAmounts.Size = new System.Drawing.Size(750, 240);
            this.splitTransBottomTaxesAmountsAmounts.SplitterDistance = 106;
            this.splitTransBottomTaxesAmountsAmounts.TabIndex = 0;
            // 
            // groupBoxTransLineAmountsDebit
            // 
            this.groupBoxTransLineAmountsDebit.Controls.Add(this.gridTransLineAmountsDebit);
            this.groupBoxTransLineAmountsDebit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTransLineAmountsDebit.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTransLineAmountsDebit.Name = "groupBoxTransLineAmountsDebit";
            this.groupBoxTransLineAmountsDebit.Size = new System.Drawing.Size(750, 106);
            this.groupBoxTransLineAmountsDebit.TabIndex = 0;
            this.groupBoxTransLineAmountsDebit.TabStop = false;
            this.groupBoxTransLineAmountsDebit.Text = "Дебит";
            // 
            // TransLineAmountsDebitAmount
            // 
            this.TransLineAmountsDebitAmount.HeaderText = "TransLineAmountsDebitAmount";
            this.TransLineAmountsDebitAmount.Name = "TransLineAmountsDebitAmount";
            // 
            // TransLineAmountsDebitCurrencyCode
            // 
            this.TransLineAmountsDebitCurrencyCode.HeaderText = "TransLineAmountsDebitCurrencyCode";
            this.TransLineAmountsDebitCurrencyCode.Name = "TransLineAmountsDebitCurrencyCode";
            // 
            // TransLineAmountsDebitCurrencyAmount
            // 
            this.TransLineAmountsDebitCurrencyAmount.HeaderText = "TransLineAmountsDebitCurrencyAmount";
            this.TransLineAmountsDebitCurrencyAmount.Name = "TransLineAmountsDebitCurrencyAmount";
            // 
            // TransLineAmountsDebitExchangeRate
            // 
            this.TransLineAmountsDebitExchangeRate.HeaderText = "TransLineAmountsDebitExchangeRate";
            this.TransLineAmountsDebitExchangeRate.Name = "TransLineAmountsDebitExchangeRate";
            // 
            // gridTransLineAmountsDebit
            // 
            this.gridTransLineAmountsDebit.AllowUserToAddRows = false;
            this.gridTransLineAmountsDebit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTransLineAmountsDebit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TransLineAmountsDebitAmount,
            this.TransLineAmountsDebitCurrencyCode,
            this.TransLineAmountsDebitCurrencyAmount,
            this.TransLineAmountsDebitExchangeRate});
            this.gridTransLineAmountsDebit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTransLineAmountsDebit.Location = new System.Drawing.Point(0, 0);
            this.gridTransLineAmountsDebit.Name = "gridTransLineAmountsDebit";
            this.gridTransLineAmountsDebit.Size = new System.Drawing.Size(744, 87);
            this.gridTransLineAmountsDebit.TabIndex = 0;
            this.gridTransLineAmountsDebit.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // groupBoxTransLineAmountsCredit
            // 
            this.groupBoxTransLineAmountsCredit.Controls.Add(this.gridTransLineAmountsCredit);
            this.groupBoxTransLineAmountsCredit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTransLineAmountsCredit.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTransLineAmountsCredit.Name = "groupBoxTransLineAmountsCredit";
            this.groupBoxTransLineAmountsCredit.Size = new System.Drawing.Size(750, 130);
            this.groupBoxTransLineAmountsCredit.TabIndex = 0;
            this.groupBoxTransLineAmountsCredit.TabStop = false;
            this.groupBoxTransLineAmountsCredit.Text = "Кредит";
            // 
            // TransLineAmountsCreditAmount
            // 
            this.TransLineAmountsCreditAmount.HeaderText = "TransLineAmountsCreditAmount";
            this.TransLineAmountsCreditAmount.Name = "TransLineAmountsCreditAmount";
            // 
            // TransLineAmountsCreditCurrencyCode
            // 
            this.TransLineAmountsCreditCurrencyCode.HeaderText = "TransLineAmountsCreditCurrencyCode";
            this.TransLineAmountsCreditCurrencyCode.Name = "TransLineAmountsCreditCurrencyCode";
            // 
            // TransLineAmountsCreditCurrencyAmount
            // 
            this.TransLineAmountsCreditCurrencyAmount.HeaderText = "TransLineAmountsCreditCurrencyAmount";
            this.TransLineAmountsCreditCurrencyAmount.Name = "TransLineAmountsCreditCurrencyAmount";
            // 
            // TransLineAmountsCreditExchangeRate
            // 
            this.TransLineAmountsCreditExchangeRate.HeaderText = "TransLineAmountsCreditExchangeRate";
            this.TransLineAmountsCreditExchangeRate.Name = "TransLineAmountsCreditExchangeRate";
            // 
            // gridTransLineAmountsCredit
            // 
            this.gridTransLineAmountsCredit.AllowUserToAddRows = false;
            this.gridTransLineAmountsCredit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTransLineAmountsCredit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TransLineAmountsCreditAmount,
            this.TransLineAmountsCreditCurrencyCode,
            this.TransLineAmountsCreditCurrencyAmount,
            this.TransLineAmountsCreditExchangeRate});
            this.gridTransLineAmountsCredit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTransLineAmountsCredit.Location = new System.Drawing.Point(0, 0);
            this.gridTransLineAmountsCredit.Name = "gridTransLineAmountsCredit";
            this.gridTransLineAmountsCredit.Size = new System.Drawing.Size(744, 111);
            this.gridTransLineAmountsCredit.TabIndex = 0;
            this.gridTransLineAmountsCredit.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // groupBoxTransLineTaxes
            // 
            this.groupBoxTransLineTaxes.Controls.Add(this.gridTransLineTaxes);
            this.groupBoxTransLineTaxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTransLineTaxes.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTransLineTaxes.Name = "groupBoxTransLineTaxes";
            this.groupBoxTransLineTaxes.Size = new System.Drawing.Size(750, 105);
            this.groupBoxTransLineTaxes.TabIndex = 0;
            this.groupBoxTransLineTaxes.TabStop = false;
            this.groupBoxTransLineTaxes.Text = "Данъци";
            // 
            // TransLineTaxType
            // 
            this.TransLineTaxType.HeaderText = "TransLineTaxType";
            this.TransLineTaxType.Name = "TransLineTaxType";
            // 
            // TransLineTaxCode
            // 
            this.TransLineTaxCode.HeaderText = "TransLineTaxCode";
            this.TransLineTaxCode.Name = "TransLineTaxCode";
            // 
            // TransLineTaxPercentage
            // 
            this.TransLineTaxPercentage.HeaderText = "TransLineTaxPercentage";
            this.TransLineTaxPercentage.Name = "TransLineTaxPercentage";
            // 
            // TransLineTaxBase
            // 
            this.TransLineTaxBase.HeaderText = "TransLineTaxBase";
            this.TransLineTaxBase.Name = "TransLineTaxBase";
            // 
            // TransLineTaxBaseDescription
            // 
            this.TransLineTaxBaseDescription.HeaderText = "TransLineTaxBaseDescription";
            this.TransLineTaxBaseDescription.Name = "TransLineTaxBaseDescription";
            // 
            // TransLineTaxAmount
            // 
            this.TransLineTaxAmount.HeaderText = "TransLineTaxAmount";
            this.TransLineTaxAmount.Name = "TransLineTaxAmount";
            // 
            // TransLineTaxAmountCurrencyCode
            // 
            this.TransLineTaxAmountCurrencyCode.HeaderText = "TransLineTaxAmountCurrencyCode";
            this.TransLineTaxAmountCurrencyCode.Name = "TransLineTaxAmountCurrencyCode";
            // 
            // TransLineTaxAmountCurrencyAmount
            // 
            this.TransLineTaxAmountCurrencyAmount.HeaderText = "TransLineTaxAmountCurrencyAmount";
            this.TransLineTaxAmountCurrencyAmount.Name = "TransLineTaxAmountCurrencyAmount";
            // 
            // TransLineTaxAmountExchangeRate
            // 
            this.TransLineTaxAmountExchangeRate.HeaderText = "TransLineTaxAmountExchangeRate";
            this.TransLineTaxAmountExchangeRate.Name = "TransLineTaxAmountExchangeRate";
            // 
            // TransLineTaxExemptionReason
            // 
            this.TransLineTaxExemptionReason.HeaderText = "TransLineTaxExemptionReason";
            this.TransLineTaxExemptionReason.Name = "TransLineTaxExemptionReason";
            // 
            // TransLineTaxDeclarationPeriod
            // 
            this.TransLineTaxDeclarationPeriod.HeaderText = "TransLineTaxDeclarationPeriod";
            this.TransLineTaxDeclarationPeriod.Name = "TransLineTaxDeclarationPeriod";
            // 
            // gridTransLineTaxes
            // 
            this.gridTransLineTaxes.AllowUserToAddRows = false;
            this.gridTransLineTaxes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTransLineTaxes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TransLineTaxType,
            this.TransLineTaxCode,
            this.TransLineTaxPercentage,
            this.TransLineTaxBase,
            this.TransLineTaxBaseDescription,
            this.TransLineTaxAmount,
            this.TransLineTaxAmountCurrencyCode,
            this.TransLineTaxAmountCurrencyAmount,
            this.TransLineTaxAmountExchangeRate,
            this.TransLineTaxExemptionReason,
            this.TransLineTaxDeclarationPeriod});
            this.gridTransLineTaxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTransLineTaxes.Location = new System.Drawing.Point(0, 0);
            this.gridTransLineTaxes.Name = "gridTransLineTaxes";
            this.gridTransLineTaxes.Size = new System.Drawing.Size(744, 86);
            this.gridTransLineTaxes.TabIndex = 0;
            this.gridTransLineTaxes.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // lblNumberOfEntries
            // 
            this.lblNumberOfEntries.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblNumberOfEntries.AutoSize = true;
            this.lblNumberOfEntries.Location = new System.Drawing.Point(8, 609);
            this.lblNumberOfEntries.Name = "lblNumberOfEntries";
            this.lblNumberOfEntries.Size = new System.Drawing.Size(88, 13);
            this.lblNumberOfEntries.TabIndex = 1;
            this.lblNumberOfEntries.Text = "Брой записи:";
            // 
            // lblTotalDebit
            // 
            this.lblTotalDebit.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalDebit.AutoSize = true;
            this.lblTotalDebit.Location = new System.Drawing.Point(308, 609);
            this.lblTotalDebit.Name = "lblTotalDebit";
            this.lblTotalDebit.Size = new System.Drawing.Size(81, 13);
            this.lblTotalDebit.TabIndex = 2;
            this.lblTotalDebit.Text = "Сума Дебит:";
            // 
            // lblTotalCredit
            // 
            this.lblTotalCredit.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalCredit.AutoSize = true;
            this.lblTotalCredit.Location = new System.Drawing.Point(608, 609);
            this.lblTotalCredit.Name = "lblTotalCredit";
            this.lblTotalCredit.Size = new System.Drawing.Size(88, 13);
            this.lblTotalCredit.TabIndex = 3;
            this.lblTotalCredit.Text = "Сума Кредит:";
            // 
            // tabSourceDocuments
            // 
            this.tabSourceDocuments.Controls.Add(this.tabSourceDocumentsSub);
            this.tabSourceDocuments.Location = new System.Drawing.Point(4, 22);
            this.tabSourceDocuments.Name = "tabSourceDocuments";
            this.tabSourceDocuments.Size = new System.Drawing.Size(1176, 628);
            this.tabSourceDocuments.TabIndex = 3;
            this.tabSourceDocuments.Text = "Първични документи";
            this.tabSourceDocuments.UseVisualStyleBackColor = true;
            // 
            // tabSourceDocumentsSub
            // 
            this.tabSourceDocumentsSub.Controls.Add(this.tabSalesInvoices);
            this.tabSourceDocumentsSub.Controls.Add(this.tabPurchaseInvoices);
            this.tabSourceDocumentsSub.Controls.Add(this.tabPayments);
            this.tabSourceDocumentsSub.Controls.Add(this.tabMovementOfGoods);
            this.tabSourceDocumentsSub.Controls.Add(this.tabAssetTransactions);
            this.tabSourceDocumentsSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSourceDocumentsSub.Location = new System.Drawing.Point(0, 0);
            this.tabSourceDocumentsSub.Name = "tabSourceDocumentsSub";
            this.tabSourceDocumentsSub.SelectedIndex = 0;
            this.tabSourceDocumentsSub.Size = new System.Drawing.Size(1176, 628);
            this.tabSourceDocumentsSub.TabIndex = 0;
            // 
            // tabSalesInvoices
            // 
            this.tabSalesInvoices.Controls.Add(this.splitSales);
            this.tabSalesInvoices.Controls.Add(this.lblNumberOfSales);
            this.tabSalesInvoices.Controls.Add(this.lblTotalDebitSales);
            this.tabSalesInvoices.Controls.Add(this.lblTotalCreditSales);
            this.tabSalesInvoices.Location = new System.Drawing.Point(4, 22);
            this.tabSalesInvoices.Name = "tabSalesInvoices";
            this.tabSalesInvoices.Size = new System.Drawing.Size(1168, 602);
            this.tabSalesInvoices.TabIndex = 0;
            this.tabSalesInvoices.Text = "Фактури за продажби";
            this.tabSalesInvoices.UseVisualStyleBackColor = true;
            // 
            // splitSales
            // 
            this.splitSales.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.splitSales.Location = new System.Drawing.Point(0, 0);
            this.splitSales.Name = "splitSales";
            this.splitSales.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitSales.Panel1.Controls.Add(this.gridSales);
            this.splitSales.Panel2.Controls.Add(this.splitSalesBottom);
            this.splitSales.Size = new System.Drawing.Size(1168, 577);
            this.splitSales.SplitterDistance = 207;
            this.splitSales.TabIndex = 0;
            // 
            // SalesInvoiceNo
            // 
            this.SalesInvoiceNo.HeaderText = "SalesInvoiceNo";
            this.SalesInvoiceNo.Name = "SalesInvoiceNo";
            // 
            // SalesCustomerInfo
            // 
            this.SalesCustomerInfo.HeaderText = "SalesCustomerInfo";
            this.SalesCustomerInfo.Name = "SalesCustomerInfo";
            // 
            // SalesSupplierInfo
            // 
            this.SalesSupplierInfo.HeaderText = "SalesSupplierInfo";
            this.SalesSupplierInfo.Name = "SalesSupplierInfo";
            // 
            // SalesAccountID
            // 
            this.SalesAccountID.HeaderText = "SalesAccountID";
            this.SalesAccountID.Name = "SalesAccountID";
            // 
            // SalesBranchStoreNumber
            // 
            this.SalesBranchStoreNumber.HeaderText = "SalesBranchStoreNumber";
            this.SalesBranchStoreNumber.Name = "SalesBranchStoreNumber";
            // 
            // SalesPeriod
            // 
            this.SalesPeriod.HeaderText = "SalesPeriod";
            this.SalesPeriod.Name = "SalesPeriod";
            // 
            // SalesPeriodYear
            // 
            this.SalesPeriodYear.HeaderText = "SalesPeriodYear";
            this.SalesPeriodYear.Name = "SalesPeriodYear";
            // 
            // SalesInvoiceDate
            // 
            this.SalesInvoiceDate.HeaderText = "SalesInvoiceDate";
            this.SalesInvoiceDate.Name = "SalesInvoiceDate";
            // 
            // SalesInvoiceType
            // 
            this.SalesInvoiceType.HeaderText = "SalesInvoiceType";
            this.SalesInvoiceType.Name = "SalesInvoiceType";
            // 
            // SalesShipTo
            // 
            this.SalesShipTo.HeaderText = "SalesShipTo";
            this.SalesShipTo.Name = "SalesShipTo";
            // 
            // SalesShipFrom
            // 
            this.SalesShipFrom.HeaderText = "SalesShipFrom";
            this.SalesShipFrom.Name = "SalesShipFrom";
            // 
            // SalesPaymentTerms
            // 
            this.SalesPaymentTerms.HeaderText = "SalesPaymentTerms";
            this.SalesPaymentTerms.Name = "SalesPaymentTerms";
            // 
            // SalesSelfBillingIndicator
            // 
            this.SalesSelfBillingIndicator.HeaderText = "SalesSelfBillingIndicator";
            this.SalesSelfBillingIndicator.Items.AddRange(new object[] {
            "N",
            "Y"});
            this.SalesSelfBillingIndicator.Name = "SalesSelfBillingIndicator";
            // 
            // SalesSourceID
            // 
            this.SalesSourceID.HeaderText = "SalesSourceID";
            this.SalesSourceID.Name = "SalesSourceID";
            // 
            // SalesGLPostingDate
            // 
            this.SalesGLPostingDate.HeaderText = "SalesGLPostingDate";
            this.SalesGLPostingDate.Name = "SalesGLPostingDate";
            // 
            // SalesBatchID
            // 
            this.SalesBatchID.HeaderText = "SalesBatchID";
            this.SalesBatchID.Name = "SalesBatchID";
            // 
            // SalesSystemID
            // 
            this.SalesSystemID.HeaderText = "SalesSystemID";
            this.SalesSystemID.Name = "SalesSystemID";
            // 
            // SalesTransactionID
            // 
            this.SalesTransactionID.HeaderText = "SalesTransactionID";
            this.SalesTransactionID.Name = "SalesTransactionID";
            // 
            // SalesReceiptNumbers
            // 
            this.SalesReceiptNumbers.HeaderText = "SalesReceiptNumbers";
            this.SalesReceiptNumbers.Name = "SalesReceiptNumbers";
            // 
            // SalesLines
            // 
            this.SalesLines.HeaderText = "SalesLines";
            this.SalesLines.Name = "SalesLines";
            // 
            // SalesSettlement
            // 
            this.SalesSettlement.HeaderText = "SalesSettlement";
            this.SalesSettlement.Name = "SalesSettlement";
            // 
            // SalesDocumentTotals
            // 
            this.SalesDocumentTotals.HeaderText = "SalesDocumentTotals";
            this.SalesDocumentTotals.Name = "SalesDocumentTotals";
            // 
            // gridSales
            // 
            this.gridSales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SalesInvoiceNo,
            this.SalesCustomerInfo,
            this.SalesSupplierInfo,
            this.SalesAccountID,
            this.SalesBranchStoreNumber,
            this.SalesPeriod,
            this.SalesPeriodYear,
            this.SalesInvoiceDate,
            this.SalesInvoiceType,
            this.SalesShipTo,
            this.SalesShipFrom,
            this.SalesPaymentTerms,
            this.SalesSelfBillingIndicator,
            this.SalesSourceID,
            this.SalesGLPostingDate,
            this.SalesBatchID,
            this.SalesSystemID,
            this.SalesTransactionID,
            this.SalesReceiptNumbers,
            this.SalesLines,
            this.SalesSettlement,
            this.SalesDocumentTotals});
            this.gridSales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSales.Location = new System.Drawing.Point(0, 0);
            this.gridSales.Name = "gridSales";
            this.gridSales.Size = new System.Drawing.Size(1168, 207);
            this.gridSales.TabIndex = 0;
            this.gridSales.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridSales.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSales_CellContentClick);
            this.gridSales.CurrentCellChanged += new System.EventHandler(this.gridSales_CurrentCellChanged);
            this.gridSales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridSales_KeyDown);
            // 
            // splitSalesBottom
            // 
            this.splitSalesBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitSalesBottom.Location = new System.Drawing.Point(0, 0);
            this.splitSalesBottom.Name = "splitSalesBottom";
            this.splitSalesBottom.Panel1.Controls.Add(this.groupBoxSalesInvLines);
            this.splitSalesBottom.Panel2.Controls.Add(this.groupBoxSalesInvLinesAdditions);
            this.splitSalesBottom.Size = new System.Drawing.Size(1168, 366);
            this.splitSalesBottom.SplitterDistance = 435;
            this.splitSalesBottom.TabIndex = 0;
            // 
            // groupBoxSalesInvLines
            // 
            this.groupBoxSalesInvLines.Controls.Add(this.gridSalesInvLine);
            this.groupBoxSalesInvLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSalesInvLines.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSalesInvLines.Name = "groupBoxSalesInvLines";
            this.groupBoxSalesInvLines.Size = new System.Drawing.Size(435, 366);
            this.groupBoxSalesInvLines.TabIndex = 0;
            this.groupBoxSalesInvLines.TabStop = false;
            this.groupBoxSalesInvLines.Text = "Редове на фактурата";
            // 
            // SalesInvLineNumber
            // 
            this.SalesInvLineNumber.HeaderText = "SalesInvLineNumber";
            this.SalesInvLineNumber.Name = "SalesInvLineNumber";
            // 
            // SalesInvLineAccountID
            // 
            this.SalesInvLineAccountID.HeaderText = "SalesInvLineAccountID";
            this.SalesInvLineAccountID.Name = "SalesInvLineAccountID";
            // 
            // SalesInvLineAnalysis
            // 
            this.SalesInvLineAnalysis.HeaderText = "SalesInvLineAnalysis";
            this.SalesInvLineAnalysis.Name = "SalesInvLineAnalysis";
            // 
            // SalesInvLineOrderReferences
            // 
            this.SalesInvLineOrderReferences.HeaderText = "SalesInvLineOrderReferences";
            this.SalesInvLineOrderReferences.Name = "SalesInvLineOrderReferences";
            // 
            // SalesInvLineShipTo
            // 
            this.SalesInvLineShipTo.HeaderText = "SalesInvLineShipTo";
            this.SalesInvLineShipTo.Name = "SalesInvLineShipTo";
            // 
            // SalesInvLineShipFrom
            // 
            this.SalesInvLineShipFrom.HeaderText = "SalesInvLineShipFrom";
            this.SalesInvLineShipFrom.Name = "SalesInvLineShipFrom";
            // 
            // SalesInvLineGoodsServicesID
            // 
            this.SalesInvLineGoodsServicesID.HeaderText = "SalesInvLineGoodsServicesID";
            this.SalesInvLineGoodsServicesID.Name = "SalesInvLineGoodsServicesID";
            // 
            // SalesInvLineProductCode
            // 
            this.SalesInvLineProductCode.HeaderText = "SalesInvLineProductCode";
            this.SalesInvLineProductCode.Name = "SalesInvLineProductCode";
            // 
            // SalesInvLineProductDescription
            // 
            this.SalesInvLineProductDescription.HeaderText = "SalesInvLineProductDescription";
            this.SalesInvLineProductDescription.Name = "SalesInvLineProductDescription";
            // 
            // SalesInvLineDelivery
            // 
            this.SalesInvLineDelivery.HeaderText = "SalesInvLineDelivery";
            this.SalesInvLineDelivery.Name = "SalesInvLineDelivery";
            // 
            // SalesInvLineQuantity
            // 
            this.SalesInvLineQuantity.HeaderText = "SalesInvLineQuantity";
            this.SalesInvLineQuantity.Name = "SalesInvLineQuantity";
            // 
            // SalesInvLineInvoiceUOM
            // 
            this.SalesInvLineInvoiceUOM.HeaderText = "SalesInvLineInvoiceUOM";
            this.SalesInvLineInvoiceUOM.Name = "SalesInvLineInvoiceUOM";
            // 
            // SalesInvLineUOMtoUOMBaseConversionFactor
            // 
            this.SalesInvLineUOMtoUOMBaseConversionFactor.HeaderText = "SalesInvLineUOMtoUOMBaseConversionFactor";
            this.SalesInvLineUOMtoUOMBaseConversionFactor.Name = "SalesInvLineUOMtoUOMBaseConversionFactor";
            // 
            // SalesInvLineUnitPrice
            // 
            this.SalesInvLineUnitPrice.HeaderText = "SalesInvLineUnitPrice";
            this.SalesInvLineUnitPrice.Name = "SalesInvLineUnitPrice";
            // 
            // SalesInvLineTaxPointDate
            // 
            this.SalesInvLineTaxPointDate.HeaderText = "SalesInvLineTaxPointDate";
            this.SalesInvLineTaxPointDate.Name = "SalesInvLineTaxPointDate";
            // 
            // SalesInvLineReferences
            // 
            this.SalesInvLineReferences.HeaderText = "SalesInvLineReferences";
            this.SalesInvLineReferences.Name = "SalesInvLineReferences";
            // 
            // SalesInvLineDescription
            // 
            this.SalesInvLineDescription.HeaderText = "SalesInvLineDescription";
            this.SalesInvLineDescription.Name = "SalesInvLineDescription";
            // 
            // SalesInvLineDebitCreditIndicator
            // 
            this.SalesInvLineDebitCreditIndicator.HeaderText = "SalesInvLineDebitCreditIndicator";
            this.SalesInvLineDebitCreditIndicator.Items.AddRange(new object[] {
            "D",
            "C"});
            this.SalesInvLineDebitCreditIndicator.Name = "SalesInvLineDebitCreditIndicator";
            // 
            // SalesInvLineAmount
            // 
            this.SalesInvLineAmount.HeaderText = "SalesInvLineAmount";
            this.SalesInvLineAmount.Name = "SalesInvLineAmount";
            // 
            // SalesInvLineAmountCurrencyCode
            // 
            this.SalesInvLineAmountCurrencyCode.HeaderText = "SalesInvLineAmountCurrencyCode";
            this.SalesInvLineAmountCurrencyCode.Name = "SalesInvLineAmountCurrencyCode";
            // 
            // SalesInvLineAmountCurrencyAmount
            // 
            this.SalesInvLineAmountCurrencyAmount.HeaderText = "SalesInvLineAmountCurrencyAmount";
            this.SalesInvLineAmountCurrencyAmount.Name = "SalesInvLineAmountCurrencyAmount";
            // 
            // SalesInvLineAmountExchangeRate
            // 
            this.SalesInvLineAmountExchangeRate.HeaderText = "SalesInvLineAmountExchangeRate";
            this.SalesInvLineAmountExchangeRate.Name = "SalesInvLineAmountExchangeRate";
            // 
            // SalesInvLineShippingCostsAmount
            // 
            this.SalesInvLineShippingCostsAmount.HeaderText = "SalesInvLineShippingCostsAmount";
            this.SalesInvLineShippingCostsAmount.Name = "SalesInvLineShippingCostsAmount";
            // 
            // gridSalesInvLine
            // 
            this.gridSalesInvLine.AllowUserToAddRows = false;
            this.gridSalesInvLine.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSalesInvLine.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SalesInvLineNumber,
            this.SalesInvLineAccountID,
            this.SalesInvLineAnalysis,
            this.SalesInvLineOrderReferences,
            this.SalesInvLineShipTo,
            this.SalesInvLineShipFrom,
            this.SalesInvLineGoodsServicesID,
            this.SalesInvLineProductCode,
            this.SalesInvLineProductDescription,
            this.SalesInvLineDelivery,
            this.SalesInvLineQuantity,
            this.SalesInvLineInvoiceUOM,
            this.SalesInvLineUOMtoUOMBaseConversionFactor,
            this.SalesInvLineUnitPrice,
            this.SalesInvLineTaxPointDate,
            this.SalesInvLineReferences,
            this.SalesInvLineDescription,
            this.SalesInvLineDebitCreditIndicator,
            this.SalesInvLineAmount,
            this.SalesInvLineAmountCurrencyCode,
            this.SalesInvLineAmountCurrencyAmount,
            this.SalesInvLineAmountExchangeRate,
            this.SalesInvLineShippingCostsAmount});
            this.gridSalesInvLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSalesInvLine.Location = new System.Drawing.Point(0, 0);
            this.gridSalesInvLine.Name = "gridSalesInvLine";
            this.gridSalesInvLine.Size = new System.Drawing.Size(429, 347);
            this.gridSalesInvLine.TabIndex = 0;
            this.gridSalesInvLine.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridSalesInvLine.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSalesInvLine_CellContentClick);
            this.gridSalesInvLine.CurrentCellChanged += new System.EventHandler(this.gridSalesInvLine_CurrentCellChanged);
            // 
            // groupBoxSalesInvLinesAdditions
            // 
            this.groupBoxSalesInvLinesAdditions.Controls.Add(this.gridSalesInvLineTaxes);
            this.groupBoxSalesInvLinesAdditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSalesInvLinesAdditions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSalesInvLinesAdditions.Name = "groupBoxSalesInvLinesAdditions";
            this.groupBoxSalesInvLinesAdditions.Size = new System.Drawing.Size(729, 366);
            this.groupBoxSalesInvLinesAdditions.TabIndex = 0;
            this.groupBoxSalesInvLinesAdditions.TabStop = false;
            this.groupBoxSalesInvLinesAdditions.Text = "Данъци на реда";
            // 
            // SalesInvLineTaxType
            // 
            this.SalesInvLineTaxType.HeaderText = "SalesInvLineTaxType";
            this.SalesInvLineTaxType.Name = "SalesInvLineTaxType";
            // 
            // SalesInvLineTaxCode
            // 
            this.SalesInvLineTaxCode.HeaderText = "SalesInvLineTaxCode";
            this.SalesInvLineTaxCode.Name = "SalesInvLineTaxCode";
            // 
            // SalesInvLineTaxPercentage
            // 
            this.SalesInvLineTaxPercentage.HeaderText = "SalesInvLineTaxPercentage";
            this.SalesInvLineTaxPercentage.Name = "SalesInvLineTaxPercentage";
            // 
            // SalesInvLineTaxBase
            // 
            this.SalesInvLineTaxBase.HeaderText = "SalesInvLineTaxBase";
            this.SalesInvLineTaxBase.Name = "SalesInvLineTaxBase";
            // 
            // SalesInvLineTaxBaseDescription
            // 
            this.SalesInvLineTaxBaseDescription.HeaderText = "SalesInvLineTaxBaseDescription";
            this.SalesInvLineTaxBaseDescription.Name = "SalesInvLineTaxBaseDescription";
            // 
            // SalesInvLineTaxAmount
            // 
            this.SalesInvLineTaxAmount.HeaderText = "SalesInvLineTaxAmount";
            this.SalesInvLineTaxAmount.Name = "SalesInvLineTaxAmount";
            // 
            // SalesInvLineTaxAmountCurrencyCode
            // 
            this.SalesInvLineTaxAmountCurrencyCode.HeaderText = "SalesInvLineTaxAmountCurrencyCode";
            this.SalesInvLineTaxAmountCurrencyCode.Name = "SalesInvLineTaxAmountCurrencyCode";
            // 
            // SalesInvLineTaxAmountCurrencyAmount
            // 
            this.SalesInvLineTaxAmountCurrencyAmount.HeaderText = "SalesInvLineTaxAmountCurrencyAmount";
            this.SalesInvLineTaxAmountCurrencyAmount.Name = "SalesInvLineTaxAmountCurrencyAmount";
            // 
            // SalesInvLineTaxAmountExchangeRate
            // 
            this.SalesInvLineTaxAmountExchangeRate.HeaderText = "SalesInvLineTaxAmountExchangeRate";
            this.SalesInvLineTaxAmountExchangeRate.Name = "SalesInvLineTaxAmountExchangeRate";
            // 
            // SalesInvLineTaxExemptionReason
            // 
            this.SalesInvLineTaxExemptionReason.HeaderText = "SalesInvLineTaxExemptionReason";
            this.SalesInvLineTaxExemptionReason.Name = "SalesInvLineTaxExemptionReason";
            // 
            // SalesInvLineTaxDeclarationPeriod
            // 
            this.SalesInvLineTaxDeclarationPeriod.HeaderText = "SalesInvLineTaxDeclarationPeriod";
            this.SalesInvLineTaxDeclarationPeriod.Name = "SalesInvLineTaxDeclarationPeriod";
            // 
            // gridSalesInvLineTaxes
            // 
            this.gridSalesInvLineTaxes.AllowUserToAddRows = false;
            this.gridSalesInvLineTaxes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSalesInvLineTaxes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SalesInvLineTaxType,
            this.SalesInvLineTaxCode,
            this.SalesInvLineTaxPercentage,
            this.SalesInvLineTaxBase,
            this.SalesInvLineTaxBaseDescription,
            this.SalesInvLineTaxAmount,
            this.SalesInvLineTaxAmountCurrencyCode,
            this.SalesInvLineTaxAmountCurrencyAmount,
            this.SalesInvLineTaxAmountExchangeRate,
            this.SalesInvLineTaxExemptionReason,
            this.SalesInvLineTaxDeclarationPeriod});
            this.gridSalesInvLineTaxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSalesInvLineTaxes.Location = new System.Drawing.Point(0, 0);
            this.gridSalesInvLineTaxes.Name = "gridSalesInvLineTaxes";
            this.gridSalesInvLineTaxes.Size = new System.Drawing.Size(723, 347);
            this.gridSalesInvLineTaxes.TabIndex = 0;
            this.gridSalesInvLineTaxes.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // lblNumberOfSales
            // 
            this.lblNumberOfSales.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblNumberOfSales.AutoSize = true;
            this.lblNumberOfSales.Location = new System.Drawing.Point(8, 583);
            this.lblNumberOfSales.Name = "lblNumberOfSales";
            this.lblNumberOfSales.Size = new System.Drawing.Size(88, 13);
            this.lblNumberOfSales.TabIndex = 1;
            this.lblNumberOfSales.Text = "Брой записи:";
            // 
            // lblTotalDebitSales
            // 
            this.lblTotalDebitSales.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalDebitSales.AutoSize = true;
            this.lblTotalDebitSales.Location = new System.Drawing.Point(308, 583);
            this.lblTotalDebitSales.Name = "lblTotalDebitSales";
            this.lblTotalDebitSales.Size = new System.Drawing.Size(81, 13);
            this.lblTotalDebitSales.TabIndex = 2;
            this.lblTotalDebitSales.Text = "Сума Дебит:";
            // 
            // lblTotalCreditSales
            // 
            this.lblTotalCreditSales.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalCreditSales.AutoSize = true;
            this.lblTotalCreditSales.Location = new System.Drawing.Point(608, 583);
            this.lblTotalCreditSales.Name = "lblTotalCreditSales";
            this.lblTotalCreditSales.Size = new System.Drawing.Size(88, 13);
            this.lblTotalCreditSales.TabIndex = 3;
            this.lblTotalCreditSales.Text = "Сума Кредит:";
            // 
            // tabPurchaseInvoices
            // 
            this.tabPurchaseInvoices.Controls.Add(this.splitPurchases);
            this.tabPurchaseInvoices.Controls.Add(this.lblNumberOfPurchases);
            this.tabPurchaseInvoices.Controls.Add(this.lblTotalDebitPurchases);
            this.tabPurchaseInvoices.Controls.Add(this.lblTotalCreditPurchases);
            this.tabPurchaseInvoices.Location = new System.Drawing.Point(4, 22);
            this.tabPurchaseInvoices.Name = "tabPurchaseInvoices";
            this.tabPurchaseInvoices.Size = new System.Drawing.Size(1168, 602);
            this.tabPurchaseInvoices.TabIndex = 1;
            this.tabPurchaseInvoices.Text = "Фактури за покупки";
            this.tabPurchaseInvoices.UseVisualStyleBackColor = true;
            // 
            // splitPurchases
            // 
            this.splitPurchases.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.splitPurchases.Location = new System.Drawing.Point(0, 0);
            this.splitPurchases.Name = "splitPurchases";
            this.splitPurchases.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitPurchases.Panel1.Controls.Add(this.gridPurchases);
            this.splitPurchases.Panel2.Controls.Add(this.splitPurchasesBottom);
            this.splitPurchases.Size = new System.Drawing.Size(1168, 577);
            this.splitPurchases.SplitterDistance = 207;
            this.splitPurchases.TabIndex = 0;
            // 
            // PurchasesInvoiceNo
            // 
            this.PurchasesInvoiceNo.HeaderText = "PurchasesInvoiceNo";
            this.PurchasesInvoiceNo.Name = "PurchasesInvoiceNo";
            // 
            // PurchasesCustomerInfo
            // 
            this.PurchasesCustomerInfo.HeaderText = "PurchasesCustomerInfo";
            this.PurchasesCustomerInfo.Name = "PurchasesCustomerInfo";
            // 
            // PurchasesSupplierInfo
            // 
            this.PurchasesSupplierInfo.HeaderText = "PurchasesSupplierInfo";
            this.PurchasesSupplierInfo.Name = "PurchasesSupplierInfo";
            // 
            // PurchasesAccountID
            // 
            this.PurchasesAccountID.HeaderText = "PurchasesAccountID";
            this.PurchasesAccountID.Name = "PurchasesAccountID";
            // 
            // PurchasesBranchStoreNumber
            // 
            this.PurchasesBranchStoreNumber.HeaderText = "PurchasesBranchStoreNumber";
            this.PurchasesBranchStoreNumber.Name = "PurchasesBranchStoreNumber";
            // 
            // PurchasesPeriod
            // 
            this.PurchasesPeriod.HeaderText = "PurchasesPeriod";
            this.PurchasesPeriod.Name = "PurchasesPeriod";
            // 
            // PurchasesPeriodYear
            // 
            this.PurchasesPeriodYear.HeaderText = "PurchasesPeriodYear";
            this.PurchasesPeriodYear.Name = "PurchasesPeriodYear";
            // 
            // PurchasesInvoiceDate
            // 
            this.PurchasesInvoiceDate.HeaderText = "PurchasesInvoiceDate";
            this.PurchasesInvoiceDate.Name = "PurchasesInvoiceDate";
            // 
            // PurchasesInvoiceType
            // 
            this.PurchasesInvoiceType.HeaderText = "PurchasesInvoiceType";
            this.PurchasesInvoiceType.Name = "PurchasesInvoiceType";
            // 
            // PurchasesShipTo
            // 
            this.PurchasesShipTo.HeaderText = "PurchasesShipTo";
            this.PurchasesShipTo.Name = "PurchasesShipTo";
            // 
            // PurchasesShipFrom
            // 
            this.PurchasesShipFrom.HeaderText = "PurchasesShipFrom";
            this.PurchasesShipFrom.Name = "PurchasesShipFrom";
            // 
            // PurchasesPaymentTerms
            // 
            this.PurchasesPaymentTerms.HeaderText = "PurchasesPaymentTerms";
            this.PurchasesPaymentTerms.Name = "PurchasesPaymentTerms";
            // 
            // PurchasesSelfBillingIndicator
            // 
            this.PurchasesSelfBillingIndicator.HeaderText = "PurchasesSelfBillingIndicator";
            this.PurchasesSelfBillingIndicator.Items.AddRange(new object[] {
            "N",
            "Y"});
            this.PurchasesSelfBillingIndicator.Name = "PurchasesSelfBillingIndicator";
            // 
            // PurchasesSourceID
            // 
            this.PurchasesSourceID.HeaderText = "PurchasesSourceID";
            this.PurchasesSourceID.Name = "PurchasesSourceID";
            // 
            // PurchasesGLPostingDate
            // 
            this.PurchasesGLPostingDate.HeaderText = "PurchasesGLPostingDate";
            this.PurchasesGLPostingDate.Name = "PurchasesGLPostingDate";
            // 
            // PurchasesBatchID
            // 
            this.PurchasesBatchID.HeaderText = "PurchasesBatchID";
            this.PurchasesBatchID.Name = "PurchasesBatchID";
            // 
            // PurchasesSystemID
            // 
            this.PurchasesSystemID.HeaderText = "PurchasesSystemID";
            this.PurchasesSystemID.Name = "PurchasesSystemID";
            // 
            // PurchasesTransactionID
            // 
            this.PurchasesTransactionID.HeaderText = "PurchasesTransactionID";
            this.PurchasesTransactionID.Name = "PurchasesTransactionID";
            // 
            // PurchasesReceiptNumbers
            // 
            this.PurchasesReceiptNumbers.HeaderText = "PurchasesReceiptNumbers";
            this.PurchasesReceiptNumbers.Name = "PurchasesReceiptNumbers";
            // 
            // PurchasesLines
            // 
            this.PurchasesLines.HeaderText = "PurchasesLines";
            this.PurchasesLines.Name = "PurchasesLines";
            // 
            // PurchasesSettlement
            // 
            this.PurchasesSettlement.HeaderText = "PurchasesSettlement";
            this.PurchasesSettlement.Name = "PurchasesSettlement";
            // 
            // PurchasesDocumentTotals
            // 
            this.PurchasesDocumentTotals.HeaderText = "PurchasesDocumentTotals";
            this.PurchasesDocumentTotals.Name = "PurchasesDocumentTotals";
            // 
            // gridPurchases
            // 
            this.gridPurchases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPurchases.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PurchasesInvoiceNo,
            this.PurchasesCustomerInfo,
            this.PurchasesSupplierInfo,
            this.PurchasesAccountID,
            this.PurchasesBranchStoreNumber,
            this.PurchasesPeriod,
            this.PurchasesPeriodYear,
            this.PurchasesInvoiceDate,
            this.PurchasesInvoiceType,
            this.PurchasesShipTo,
            this.PurchasesShipFrom,
            this.PurchasesPaymentTerms,
            this.PurchasesSelfBillingIndicator,
            this.PurchasesSourceID,
            this.PurchasesGLPostingDate,
            this.PurchasesBatchID,
            this.PurchasesSystemID,
            this.PurchasesTransactionID,
            this.PurchasesReceiptNumbers,
            this.PurchasesLines,
            this.PurchasesSettlement,
            this.PurchasesDocumentTotals});
            this.gridPurchases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPurchases.Location = new System.Drawing.Point(0, 0);
            this.gridPurchases.Name = "gridPurchases";
            this.gridPurchases.Size = new System.Drawing.Size(1168, 207);
            this.gridPurchases.TabIndex = 0;
            this.gridPurchases.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridPurchases.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPurchases_CellContentClick);
            this.gridPurchases.CurrentCellChanged += new System.EventHandler(this.gridPurchases_CurrentCellChanged);
            this.gridPurchases.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPurchases_KeyDown);
            // 
            // splitPurchasesBottom
            // 
            this.splitPurchasesBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPurchasesBottom.Location = new System.Drawing.Point(0, 0);
            this.splitPurchasesBottom.Name = "splitPurchasesBottom";
            this.splitPurchasesBottom.Panel1.Controls.Add(this.groupBoxPurchasesInvLines);
            this.splitPurchasesBottom.Panel2.Controls.Add(this.groupBoxPurchasesInvLinesAdditions);
            this.splitPurchasesBottom.Size = new System.Drawing.Size(1168, 366);
            this.splitPurchasesBottom.SplitterDistance = 435;
            this.splitPurchasesBottom.TabIndex = 0;
            // 
            // groupBoxPurchasesInvLines
            // 
            this.groupBoxPurchasesInvLines.Controls.Add(this.gridPurchasesInvLine);
            this.groupBoxPurchasesInvLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPurchasesInvLines.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPurchasesInvLines.Name = "groupBoxPurchasesInvLines";
            this.groupBoxPurchasesInvLines.Size = new System.Drawing.Size(435, 366);
            this.groupBoxPurchasesInvLines.TabIndex = 0;
            this.groupBoxPurchasesInvLines.TabStop = false;
            this.groupBoxPurchasesInvLines.Text = "Редове на фактурата";
            // 
            // PurchasesInvLineNumber
            // 
            this.PurchasesInvLineNumber.HeaderText = "PurchasesInvLineNumber";
            this.PurchasesInvLineNumber.Name = "PurchasesInvLineNumber";
            // 
            // PurchasesInvLineAccountID
            // 
            this.PurchasesInvLineAccountID.HeaderText = "PurchasesInvLineAccountID";
            this.PurchasesInvLineAccountID.Name = "PurchasesInvLineAccountID";
            // 
            // PurchasesInvLineAnalysis
            // 
            this.PurchasesInvLineAnalysis.HeaderText = "PurchasesInvLineAnalysis";
            this.PurchasesInvLineAnalysis.Name = "PurchasesInvLineAnalysis";
            // 
            // PurchasesInvLineOrderReferences
            // 
            this.PurchasesInvLineOrderReferences.HeaderText = "PurchasesInvLineOrderReferences";
            this.PurchasesInvLineOrderReferences.Name = "PurchasesInvLineOrderReferences";
            // 
            // PurchasesInvLineShipTo
            // 
            this.PurchasesInvLineShipTo.HeaderText = "PurchasesInvLineShipTo";
            this.PurchasesInvLineShipTo.Name = "PurchasesInvLineShipTo";
            // 
            // PurchasesInvLineShipFrom
            // 
            this.PurchasesInvLineShipFrom.HeaderText = "PurchasesInvLineShipFrom";
            this.PurchasesInvLineShipFrom.Name = "PurchasesInvLineShipFrom";
            // 
            // PurchasesInvLineGoodsServicesID
            // 
            this.PurchasesInvLineGoodsServicesID.HeaderText = "PurchasesInvLineGoodsServicesID";
            this.PurchasesInvLineGoodsServicesID.Name = "PurchasesInvLineGoodsServicesID";
            // 
            // PurchasesInvLineProductCode
            // 
            this.PurchasesInvLineProductCode.HeaderText = "PurchasesInvLineProductCode";
            this.PurchasesInvLineProductCode.Name = "PurchasesInvLineProductCode";
            // 
            // PurchasesInvLineProductDescription
            // 
            this.PurchasesInvLineProductDescription.HeaderText = "PurchasesInvLineProductDescription";
            this.PurchasesInvLineProductDescription.Name = "PurchasesInvLineProductDescription";
            // 
            // PurchasesInvLineDelivery
            // 
            this.PurchasesInvLineDelivery.HeaderText = "PurchasesInvLineDelivery";
            this.PurchasesInvLineDelivery.Name = "PurchasesInvLineDelivery";
            // 
            // PurchasesInvLineQuantity
            // 
            this.PurchasesInvLineQuantity.HeaderText = "PurchasesInvLineQuantity";
            this.PurchasesInvLineQuantity.Name = "PurchasesInvLineQuantity";
            // 
            // PurchasesInvLineInvoiceUOM
            // 
            this.PurchasesInvLineInvoiceUOM.HeaderText = "PurchasesInvLineInvoiceUOM";
            this.PurchasesInvLineInvoiceUOM.Name = "PurchasesInvLineInvoiceUOM";
            // 
            // PurchasesInvLineUOMtoUOMBaseConversionFactor
            // 
            this.PurchasesInvLineUOMtoUOMBaseConversionFactor.HeaderText = "PurchasesInvLineUOMtoUOMBaseConversionFactor";
            this.PurchasesInvLineUOMtoUOMBaseConversionFactor.Name = "PurchasesInvLineUOMtoUOMBaseConversionFactor";
            // 
            // PurchasesInvLineUnitPrice
            // 
            this.PurchasesInvLineUnitPrice.HeaderText = "PurchasesInvLineUnitPrice";
            this.PurchasesInvLineUnitPrice.Name = "PurchasesInvLineUnitPrice";
            // 
            // PurchasesInvLineTaxPointDate
            // 
            this.PurchasesInvLineTaxPointDate.HeaderText = "PurchasesInvLineTaxPointDate";
            this.PurchasesInvLineTaxPointDate.Name = "PurchasesInvLineTaxPointDate";
            // 
            // PurchasesInvLineReferences
            // 
            this.PurchasesInvLineReferences.HeaderText = "PurchasesInvLineReferences";
            this.PurchasesInvLineReferences.Name = "PurchasesInvLineReferences";
            // 
            // PurchasesInvLineDescription
            // 
            this.PurchasesInvLineDescription.HeaderText = "PurchasesInvLineDescription";
            this.PurchasesInvLineDescription.Name = "PurchasesInvLineDescription";
            // 
            // PurchasesInvLineDebitCreditIndicator
            // 
            this.PurchasesInvLineDebitCreditIndicator.HeaderText = "PurchasesInvLineDebitCreditIndicator";
            this.PurchasesInvLineDebitCreditIndicator.Items.AddRange(new object[] {
            "D",
            "C"});
            this.PurchasesInvLineDebitCreditIndicator.Name = "PurchasesInvLineDebitCreditIndicator";
            // 
            // PurchasesInvLineAmount
            // 
            this.PurchasesInvLineAmount.HeaderText = "PurchasesInvLineAmount";
            this.PurchasesInvLineAmount.Name = "PurchasesInvLineAmount";
            // 
            // PurchasesInvLineAmountCurrencyCode
            // 
            this.PurchasesInvLineAmountCurrencyCode.HeaderText = "PurchasesInvLineAmountCurrencyCode";
            this.PurchasesInvLineAmountCurrencyCode.Name = "PurchasesInvLineAmountCurrencyCode";
            // 
            // PurchasesInvLineAmountCurrencyAmount
            // 
            this.PurchasesInvLineAmountCurrencyAmount.HeaderText = "PurchasesInvLineAmountCurrencyAmount";
            this.PurchasesInvLineAmountCurrencyAmount.Name = "PurchasesInvLineAmountCurrencyAmount";
            // 
            // PurchasesInvLineAmountExchangeRate
            // 
            this.PurchasesInvLineAmountExchangeRate.HeaderText = "PurchasesInvLineAmountExchangeRate";
            this.PurchasesInvLineAmountExchangeRate.Name = "PurchasesInvLineAmountExchangeRate";
            // 
            // PurchasesInvLineShippingCostsAmount
            // 
            this.PurchasesInvLineShippingCostsAmount.HeaderText = "PurchasesInvLineShippingCostsAmount";
            this.PurchasesInvLineShippingCostsAmount.Name = "PurchasesInvLineShippingCostsAmount";
            // 
            // gridPurchasesInvLine
            // 
            this.gridPurchasesInvLine.AllowUserToAddRows = false;
            this.gridPurchasesInvLine.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPurchasesInvLine.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PurchasesInvLineNumber,
            this.PurchasesInvLineAccountID,
            this.PurchasesInvLineAnalysis,
            this.PurchasesInvLineOrderReferences,
            this.PurchasesInvLineShipTo,
            this.PurchasesInvLineShipFrom,
            this.PurchasesInvLineGoodsServicesID,
            this.PurchasesInvLineProductCode,
            this.PurchasesInvLineProductDescription,
            this.PurchasesInvLineDelivery,
            this.PurchasesInvLineQuantity,
            this.PurchasesInvLineInvoiceUOM,
            this.PurchasesInvLineUOMtoUOMBaseConversionFactor,
            this.PurchasesInvLineUnitPrice,
            this.PurchasesInvLineTaxPointDate,
            this.PurchasesInvLineReferences,
            this.PurchasesInvLineDescription,
            this.PurchasesInvLineDebitCreditIndicator,
            this.PurchasesInvLineAmount,
            this.PurchasesInvLineAmountCurrencyCode,
            this.PurchasesInvLineAmountCurrencyAmount,
            this.PurchasesInvLineAmountExchangeRate,
            this.PurchasesInvLineShippingCostsAmount});
            this.gridPurchasesInvLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPurchasesInvLine.Location = new System.Drawing.Point(0, 0);
            this.gridPurchasesInvLine.Name = "gridPurchasesInvLine";
            this.gridPurchasesInvLine.Size = new System.Drawing.Size(429, 347);
            this.gridPurchasesInvLine.TabIndex = 0;
            this.gridPurchasesInvLine.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridPurchasesInvLine.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPurchasesInvLine_CellContentClick);
            this.gridPurchasesInvLine.CurrentCellChanged += new System.EventHandler(this.gridPurchasesInvLine_CurrentCellChanged);
            // 
            // groupBoxPurchasesInvLinesAdditions
            // 
            this.groupBoxPurchasesInvLinesAdditions.Controls.Add(this.gridPurchasesInvLineTaxes);
            this.groupBoxPurchasesInvLinesAdditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPurchasesInvLinesAdditions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPurchasesInvLinesAdditions.Name = "groupBoxPurchasesInvLinesAdditions";
            this.groupBoxPurchasesInvLinesAdditions.Size = new System.Drawing.Size(729, 366);
            this.groupBoxPurchasesInvLinesAdditions.TabIndex = 0;
            this.groupBoxPurchasesInvLinesAdditions.TabStop = false;
            this.groupBoxPurchasesInvLinesAdditions.Text = "Данъци на реда";
            // 
            // PurchasesInvLineTaxType
            // 
            this.PurchasesInvLineTaxType.HeaderText = "PurchasesInvLineTaxType";
            this.PurchasesInvLineTaxType.Name = "PurchasesInvLineTaxType";
            // 
            // PurchasesInvLineTaxCode
            // 
            this.PurchasesInvLineTaxCode.HeaderText = "PurchasesInvLineTaxCode";
            this.PurchasesInvLineTaxCode.Name = "PurchasesInvLineTaxCode";
            // 
            // PurchasesInvLineTaxPercentage
            // 
            this.PurchasesInvLineTaxPercentage.HeaderText = "PurchasesInvLineTaxPercentage";
            this.PurchasesInvLineTaxPercentage.Name = "PurchasesInvLineTaxPercentage";
            // 
            // PurchasesInvLineTaxBase
            // 
            this.PurchasesInvLineTaxBase.HeaderText = "PurchasesInvLineTaxBase";
            this.PurchasesInvLineTaxBase.Name = "PurchasesInvLineTaxBase";
            // 
            // PurchasesInvLineTaxBaseDescription
            // 
            this.PurchasesInvLineTaxBaseDescription.HeaderText = "PurchasesInvLineTaxBaseDescription";
            this.PurchasesInvLineTaxBaseDescription.Name = "PurchasesInvLineTaxBaseDescription";
            // 
            // PurchasesInvLineTaxAmount
            // 
            this.PurchasesInvLineTaxAmount.HeaderText = "PurchasesInvLineTaxAmount";
            this.PurchasesInvLineTaxAmount.Name = "PurchasesInvLineTaxAmount";
            // 
            // PurchasesInvLineTaxAmountCurrencyCode
            // 
            this.PurchasesInvLineTaxAmountCurrencyCode.HeaderText = "PurchasesInvLineTaxAmountCurrencyCode";
            this.PurchasesInvLineTaxAmountCurrencyCode.Name = "PurchasesInvLineTaxAmountCurrencyCode";
            // 
            // PurchasesInvLineTaxAmountCurrencyAmount
            // 
            this.PurchasesInvLineTaxAmountCurrencyAmount.HeaderText = "PurchasesInvLineTaxAmountCurrencyAmount";
            this.PurchasesInvLineTaxAmountCurrencyAmount.Name = "PurchasesInvLineTaxAmountCurrencyAmount";
            // 
            // PurchasesInvLineTaxAmountExchangeRate
            // 
            this.PurchasesInvLineTaxAmountExchangeRate.HeaderText = "PurchasesInvLineTaxAmountExchangeRate";
            this.PurchasesInvLineTaxAmountExchangeRate.Name = "PurchasesInvLineTaxAmountExchangeRate";
            // 
            // PurchasesInvLineTaxExemptionReason
            // 
            this.PurchasesInvLineTaxExemptionReason.HeaderText = "PurchasesInvLineTaxExemptionReason";
            this.PurchasesInvLineTaxExemptionReason.Name = "PurchasesInvLineTaxExemptionReason";
            // 
            // PurchasesInvLineTaxDeclarationPeriod
            // 
            this.PurchasesInvLineTaxDeclarationPeriod.HeaderText = "PurchasesInvLineTaxDeclarationPeriod";
            this.PurchasesInvLineTaxDeclarationPeriod.Name = "PurchasesInvLineTaxDeclarationPeriod";
            // 
            // gridPurchasesInvLineTaxes
            // 
            this.gridPurchasesInvLineTaxes.AllowUserToAddRows = false;
            this.gridPurchasesInvLineTaxes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPurchasesInvLineTaxes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PurchasesInvLineTaxType,
            this.PurchasesInvLineTaxCode,
            this.PurchasesInvLineTaxPercentage,
            this.PurchasesInvLineTaxBase,
            this.PurchasesInvLineTaxBaseDescription,
            this.PurchasesInvLineTaxAmount,
            this.PurchasesInvLineTaxAmountCurrencyCode,
            this.PurchasesInvLineTaxAmountCurrencyAmount,
            this.PurchasesInvLineTaxAmountExchangeRate,
            this.PurchasesInvLineTaxExemptionReason,
            this.PurchasesInvLineTaxDeclarationPeriod});
            this.gridPurchasesInvLineTaxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPurchasesInvLineTaxes.Location = new System.Drawing.Point(0, 0);
            this.gridPurchasesInvLineTaxes.Name = "gridPurchasesInvLineTaxes";
            this.gridPurchasesInvLineTaxes.Size = new System.Drawing.Size(723, 347);
            this.gridPurchasesInvLineTaxes.TabIndex = 0;
            this.gridPurchasesInvLineTaxes.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // lblNumberOfPurchases
            // 
            this.lblNumberOfPurchases.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblNumberOfPurchases.AutoSize = true;
            this.lblNumberOfPurchases.Location = new System.Drawing.Point(8, 583);
            this.lblNumberOfPurchases.Name = "lblNumberOfPurchases";
            this.lblNumberOfPurchases.Size = new System.Drawing.Size(88, 13);
            this.lblNumberOfPurchases.TabIndex = 1;
            this.lblNumberOfPurchases.Text = "Брой записи:";
            // 
            // lblTotalDebitPurchases
            // 
            this.lblTotalDebitPurchases.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalDebitPurchases.AutoSize = true;
            this.lblTotalDebitPurchases.Location = new System.Drawing.Point(308, 583);
            this.lblTotalDebitPurchases.Name = "lblTotalDebitPurchases";
            this.lblTotalDebitPurchases.Size = new System.Drawing.Size(81, 13);
            this.lblTotalDebitPurchases.TabIndex = 2;
            this.lblTotalDebitPurchases.Text = "Сума Дебит:";
            // 
            // lblTotalCreditPurchases
            // 
            this.lblTotalCreditPurchases.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalCreditPurchases.AutoSize = true;
            this.lblTotalCreditPurchases.Location = new System.Drawing.Point(608, 583);
            this.lblTotalCreditPurchases.Name = "lblTotalCreditPurchases";
            this.lblTotalCreditPurchases.Size = new System.Drawing.Size(88, 13);
            this.lblTotalCreditPurchases.TabIndex = 3;
            this.lblTotalCreditPurchases.Text = "Сума Кредит:";
            // 
            // tabPayments
            // 
            this.tabPayments.Controls.Add(this.splitPayments);
            this.tabPayments.Controls.Add(this.lblNumberOfPayments);
            this.tabPayments.Controls.Add(this.lblTotalDebitPayments);
            this.tabPayments.Controls.Add(this.lblTotalCreditPayments);
            this.tabPayments.Location = new System.Drawing.Point(4, 22);
            this.tabPayments.Name = "tabPayments";
            this.tabPayments.Size = new System.Drawing.Size(1168, 602);
            this.tabPayments.TabIndex = 2;
            this.tabPayments.Text = "Плащания";
            this.tabPayments.UseVisualStyleBackColor = true;
            // 
            // splitPayments
            // 
            this.splitPayments.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.splitPayments.Location = new System.Drawing.Point(0, 0);
            this.splitPayments.Name = "splitPayments";
            this.splitPayments.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitPayments.Panel1.Controls.Add(this.gridPayments);
            this.splitPayments.Panel2.Controls.Add(this.gridPaymentsLines);
            this.splitPayments.Size = new System.Drawing.Size(1168, 577);
            this.splitPayments.SplitterDistance = 271;
            this.splitPayments.TabIndex = 0;
            // 
            // PaymentsRefNo
            // 
            this.PaymentsRefNo.HeaderText = "PaymentsRefNo";
            this.PaymentsRefNo.Name = "PaymentsRefNo";
            // 
            // PaymentsPeriod
            // 
            this.PaymentsPeriod.HeaderText = "PaymentsPeriod";
            this.PaymentsPeriod.Name = "PaymentsPeriod";
            // 
            // PaymentsPeriodYear
            // 
            this.PaymentsPeriodYear.HeaderText = "PaymentsPeriodYear";
            this.PaymentsPeriodYear.Name = "PaymentsPeriodYear";
            // 
            // PaymentsTransactionID
            // 
            this.PaymentsTransactionID.HeaderText = "PaymentsTransactionID";
            this.PaymentsTransactionID.Name = "PaymentsTransactionID";
            // 
            // PaymentsTransactionDate
            // 
            this.PaymentsTransactionDate.HeaderText = "PaymentsTransactionDate";
            this.PaymentsTransactionDate.Name = "PaymentsTransactionDate";
            // 
            // PaymentsPaymentMethod
            // 
            this.PaymentsPaymentMethod.HeaderText = "PaymentsPaymentMethod";
            this.PaymentsPaymentMethod.Name = "PaymentsPaymentMethod";
            // 
            // PaymentsDescription
            // 
            this.PaymentsDescription.HeaderText = "PaymentsDescription";
            this.PaymentsDescription.Name = "PaymentsDescription";
            // 
            // PaymentsBatchID
            // 
            this.PaymentsBatchID.HeaderText = "PaymentsBatchID";
            this.PaymentsBatchID.Name = "PaymentsBatchID";
            // 
            // PaymentsSystemID
            // 
            this.PaymentsSystemID.HeaderText = "PaymentsSystemID";
            this.PaymentsSystemID.Name = "PaymentsSystemID";
            // 
            // PaymentsSourceID
            // 
            this.PaymentsSourceID.HeaderText = "PaymentsSourceID";
            this.PaymentsSourceID.Name = "PaymentsSourceID";
            // 
            // PaymentsLines
            // 
            this.PaymentsLines.HeaderText = "PaymentsLines";
            this.PaymentsLines.Name = "PaymentsLines";
            // 
            // PaymentsSettlement
            // 
            this.PaymentsSettlement.HeaderText = "PaymentsSettlement";
            this.PaymentsSettlement.Name = "PaymentsSettlement";
            // 
            // PaymentsDocumentTotals
            // 
            this.PaymentsDocumentTotals.HeaderText = "PaymentsDocumentTotals";
            this.PaymentsDocumentTotals.Name = "PaymentsDocumentTotals";
            // 
            // gridPayments
            // 
            this.gridPayments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPayments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PaymentsRefNo,
            this.PaymentsPeriod,
            this.PaymentsPeriodYear,
            this.PaymentsTransactionID,
            this.PaymentsTransactionDate,
            this.PaymentsPaymentMethod,
            this.PaymentsDescription,
            this.PaymentsBatchID,
            this.PaymentsSystemID,
            this.PaymentsSourceID,
            this.PaymentsLines,
            this.PaymentsSettlement,
            this.PaymentsDocumentTotals});
            this.gridPayments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPayments.Location = new System.Drawing.Point(0, 0);
            this.gridPayments.Name = "gridPayments";
            this.gridPayments.Size = new System.Drawing.Size(1168, 271);
            this.gridPayments.TabIndex = 0;
            this.gridPayments.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridPayments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPayments_CellContentClick);
            this.gridPayments.CurrentCellChanged += new System.EventHandler(this.gridPayments_CurrentCellChanged);
            this.gridPayments.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPayments_KeyDown);
            // 
            // PaymentsLineNumber
            // 
            this.PaymentsLineNumber.HeaderText = "PaymentsLineNumber";
            this.PaymentsLineNumber.Name = "PaymentsLineNumber";
            // 
            // PaymentsLineSourceDocumentID
            // 
            this.PaymentsLineSourceDocumentID.HeaderText = "PaymentsLineSourceDocumentID";
            this.PaymentsLineSourceDocumentID.Name = "PaymentsLineSourceDocumentID";
            // 
            // PaymentsLineAccountID
            // 
            this.PaymentsLineAccountID.HeaderText = "PaymentsLineAccountID";
            this.PaymentsLineAccountID.Name = "PaymentsLineAccountID";
            // 
            // PaymentsLineAnalysis
            // 
            this.PaymentsLineAnalysis.HeaderText = "PaymentsLineAnalysis";
            this.PaymentsLineAnalysis.Name = "PaymentsLineAnalysis";
            // 
            // PaymentsLineCustomerID
            // 
            this.PaymentsLineCustomerID.HeaderText = "PaymentsLineCustomerID";
            this.PaymentsLineCustomerID.Name = "PaymentsLineCustomerID";
            // 
            // PaymentsLineSupplierID
            // 
            this.PaymentsLineSupplierID.HeaderText = "PaymentsLineSupplierID";
            this.PaymentsLineSupplierID.Name = "PaymentsLineSupplierID";
            // 
            // PaymentsLineTaxPointDate
            // 
            this.PaymentsLineTaxPointDate.HeaderText = "PaymentsLineTaxPointDate";
            this.PaymentsLineTaxPointDate.Name = "PaymentsLineTaxPointDate";
            // 
            // PaymentsLineDescription
            // 
            this.PaymentsLineDescription.HeaderText = "PaymentsLineDescription";
            this.PaymentsLineDescription.Name = "PaymentsLineDescription";
            // 
            // PaymentsLineDebitCreditIndicator
            // 
            this.PaymentsLineDebitCreditIndicator.HeaderText = "PaymentsLineDebitCreditIndicator";
            this.PaymentsLineDebitCreditIndicator.Items.AddRange(new object[] {
            "D",
            "C"});
            this.PaymentsLineDebitCreditIndicator.Name = "PaymentsLineDebitCreditIndicator";
            // 
            // PaymentsLineAmount
            // 
            this.PaymentsLineAmount.HeaderText = "PaymentsLineAmount";
            this.PaymentsLineAmount.Name = "PaymentsLineAmount";
            // 
            // PaymentsLineAmountCurrencyCode
            // 
            this.PaymentsLineAmountCurrencyCode.HeaderText = "PaymentsLineAmountCurrencyCode";
            this.PaymentsLineAmountCurrencyCode.Name = "PaymentsLineAmountCurrencyCode";
            // 
            // PaymentsLineAmountCurrencyAmount
            // 
            this.PaymentsLineAmountCurrencyAmount.HeaderText = "PaymentsLineAmountCurrencyAmount";
            this.PaymentsLineAmountCurrencyAmount.Name = "PaymentsLineAmountCurrencyAmount";
            // 
            // PaymentsLineAmountExchangeRate
            // 
            this.PaymentsLineAmountExchangeRate.HeaderText = "PaymentsLineAmountExchangeRate";
            this.PaymentsLineAmountExchangeRate.Name = "PaymentsLineAmountExchangeRate";
            // 
            // PaymentTaxInformation
            // 
            this.PaymentTaxInformation.HeaderText = "PaymentTaxInformation";
            this.PaymentTaxInformation.Name = "PaymentTaxInformation";
            // 
            // gridPaymentsLines
            // 
            this.gridPaymentsLines.AllowUserToAddRows = false;
            this.gridPaymentsLines.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPaymentsLines.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PaymentsLineNumber,
            this.PaymentsLineSourceDocumentID,
            this.PaymentsLineAccountID,
            this.PaymentsLineAnalysis,
            this.PaymentsLineCustomerID,
            this.PaymentsLineSupplierID,
            this.PaymentsLineTaxPointDate,
            this.PaymentsLineDescription,
            this.PaymentsLineDebitCreditIndicator,
            this.PaymentsLineAmount,
            this.PaymentsLineAmountCurrencyCode,
            this.PaymentsLineAmountCurrencyAmount,
            this.PaymentsLineAmountExchangeRate,
            this.PaymentTaxInformation});
            this.gridPaymentsLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPaymentsLines.Location = new System.Drawing.Point(0, 0);
            this.gridPaymentsLines.Name = "gridPaymentsLines";
            this.gridPaymentsLines.Size = new System.Drawing.Size(1168, 302);
            this.gridPaymentsLines.TabIndex = 0;
            this.gridPaymentsLines.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridPaymentsLines.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPaymentsLine_CellContentClick);
            // 
            // lblNumberOfPayments
            // 
            this.lblNumberOfPayments.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblNumberOfPayments.AutoSize = true;
            this.lblNumberOfPayments.Location = new System.Drawing.Point(8, 583);
            this.lblNumberOfPayments.Name = "lblNumberOfPayments";
            this.lblNumberOfPayments.Size = new System.Drawing.Size(88, 13);
            this.lblNumberOfPayments.TabIndex = 1;
            this.lblNumberOfPayments.Text = "Брой записи:";
            // 
            // lblTotalDebitPayments
            // 
            this.lblTotalDebitPayments.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalDebitPayments.AutoSize = true;
            this.lblTotalDebitPayments.Location = new System.Drawing.Point(308, 583);
            this.lblTotalDebitPayments.Name = "lblTotalDebitPayments";
            this.lblTotalDebitPayments.Size = new System.Drawing.Size(81, 13);
            this.lblTotalDebitPayments.TabIndex = 2;
            this.lblTotalDebitPayments.Text = "Сума Дебит:";
            // 
            // lblTotalCreditPayments
            // 
            this.lblTotalCreditPayments.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalCreditPayments.AutoSize = true;
            this.lblTotalCreditPayments.Location = new System.Drawing.Point(608, 583);
            this.lblTotalCreditPayments.Name = "lblTotalCreditPayments";
            this.lblTotalCreditPayments.Size = new System.Drawing.Size(88, 13);
            this.lblTotalCreditPayments.TabIndex = 3;
            this.lblTotalCreditPayments.Text = "Сума Кредит:";
            // 
            // tabMovementOfGoods
            // 
            this.tabMovementOfGoods.Controls.Add(this.splitMovementOfGoods);
            this.tabMovementOfGoods.Controls.Add(this.lblNumberOfMovementOfGoods);
            this.tabMovementOfGoods.Controls.Add(this.lblTotalQuantityReceivedMovementOfGoods);
            this.tabMovementOfGoods.Controls.Add(this.lblTotalQuantityIssuedMovementOfGoods);
            this.tabMovementOfGoods.Location = new System.Drawing.Point(4, 22);
            this.tabMovementOfGoods.Name = "tabMovementOfGoods";
            this.tabMovementOfGoods.Size = new System.Drawing.Size(1168, 602);
            this.tabMovementOfGoods.TabIndex = 3;
            this.tabMovementOfGoods.Text = "Движение на стоки";
            this.tabMovementOfGoods.UseVisualStyleBackColor = true;
            // 
            // splitMovementOfGoods
            // 
            this.splitMovementOfGoods.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.splitMovementOfGoods.Location = new System.Drawing.Point(0, 0);
            this.splitMovementOfGoods.Name = "splitMovementOfGoods";
            this.splitMovementOfGoods.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitMovementOfGoods.Panel1.Controls.Add(this.gridMovementOfGoods);
            this.splitMovementOfGoods.Panel2.Controls.Add(this.splitMovementOfGoodsBottom);
            this.splitMovementOfGoods.Size = new System.Drawing.Size(1168, 577);
            this.splitMovementOfGoods.SplitterDistance = 207;
            this.splitMovementOfGoods.TabIndex = 0;
            // 
            // StockMovementReference
            // 
            this.StockMovementReference.HeaderText = "StockMovementReference";
            this.StockMovementReference.Name = "StockMovementReference";
            // 
            // StockMovementDate
            // 
            this.StockMovementDate.HeaderText = "StockMovementDate";
            this.StockMovementDate.Name = "StockMovementDate";
            // 
            // StockMovementPostingDate
            // 
            this.StockMovementPostingDate.HeaderText = "StockMovementPostingDate";
            this.StockMovementPostingDate.Name = "StockMovementPostingDate";
            // 
            // StockMovementPostingTime
            // 
            this.StockMovementPostingTime.HeaderText = "StockMovementPostingTime";
            this.StockMovementPostingTime.Name = "StockMovementPostingTime";
            // 
            // StockMovementTaxPointDate
            // 
            this.StockMovementTaxPointDate.HeaderText = "StockMovementTaxPointDate";
            this.StockMovementTaxPointDate.Name = "StockMovementTaxPointDate";
            // 
            // StockMovementType
            // 
            this.StockMovementType.HeaderText = "StockMovementType";
            this.StockMovementType.Name = "StockMovementType";
            // 
            // StockMovementSourceID
            // 
            this.StockMovementSourceID.HeaderText = "StockMovementSourceID";
            this.StockMovementSourceID.Name = "StockMovementSourceID";
            // 
            // StockMovementSystemID
            // 
            this.StockMovementSystemID.HeaderText = "StockMovementSystemID";
            this.StockMovementSystemID.Name = "StockMovementSystemID";
            // 
            // StockMovementDocumentReference
            // 
            this.StockMovementDocumentReference.HeaderText = "StockMovementDocumentReference";
            this.StockMovementDocumentReference.Name = "StockMovementDocumentReference";
            // 
            // StockMovementLine
            // 
            this.StockMovementLine.HeaderText = "StockMovementLine";
            this.StockMovementLine.Name = "StockMovementLine";
            // 
            // gridMovementOfGoods
            // 
            this.gridMovementOfGoods.AllowUserToAddRows = false;
            this.gridMovementOfGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMovementOfGoods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StockMovementReference,
            this.StockMovementDate,
            this.StockMovementPostingDate,
            this.StockMovementPostingTime,
            this.StockMovementTaxPointDate,
            this.StockMovementType,
            this.StockMovementSourceID,
            this.StockMovementSystemID,
            this.StockMovementDocumentReference,
            this.StockMovementLine});
            this.gridMovementOfGoods.ContextMenuStrip = this.contextMenu;
            this.gridMovementOfGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMovementOfGoods.Location = new System.Drawing.Point(0, 0);
            this.gridMovementOfGoods.Name = "gridMovementOfGoods";
            this.gridMovementOfGoods.Size = new System.Drawing.Size(1168, 207);
            this.gridMovementOfGoods.TabIndex = 0;
            this.gridMovementOfGoods.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridMovementOfGoods.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridMovementOfGoods_CellContentClick);
            this.gridMovementOfGoods.CurrentCellChanged += new System.EventHandler(this.gridMovementOfGoods_CurrentCellChanged);
            // 
            // splitMovementOfGoodsBottom
            // 
            this.splitMovementOfGoodsBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMovementOfGoodsBottom.Location = new System.Drawing.Point(0, 0);
            this.splitMovementOfGoodsBottom.Name = "splitMovementOfGoodsBottom";
            this.splitMovementOfGoodsBottom.Panel1.Controls.Add(this.groupBoxStockMovementLine);
            this.splitMovementOfGoodsBottom.Panel2.Controls.Add(this.groupBoxStockMovementLineAdditions);
            this.splitMovementOfGoodsBottom.Size = new System.Drawing.Size(1168, 366);
            this.splitMovementOfGoodsBottom.SplitterDistance = 435;
            this.splitMovementOfGoodsBottom.TabIndex = 0;
            // 
            // groupBoxStockMovementLine
            // 
            this.groupBoxStockMovementLine.Controls.Add(this.gridMovementOfGoodsLine);
            this.groupBoxStockMovementLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStockMovementLine.Location = new System.Drawing.Point(0, 0);
            this.groupBoxStockMovementLine.Name = "groupBoxStockMovementLine";
            this.groupBoxStockMovementLine.Size = new System.Drawing.Size(435, 366);
            this.groupBoxStockMovementLine.TabIndex = 0;
            this.groupBoxStockMovementLine.TabStop = false;
            this.groupBoxStockMovementLine.Text = "Редове на движението";
            // 
            // StockMovementLineNumber
            // 
            this.StockMovementLineNumber.HeaderText = "StockMovementLineNumber";
            this.StockMovementLineNumber.Name = "StockMovementLineNumber";
            // 
            // StockMovementLineAccountID
            // 
            this.StockMovementLineAccountID.HeaderText = "StockMovementLineAccountID";
            this.StockMovementLineAccountID.Name = "StockMovementLineAccountID";
            // 
            // StockMovementLineTransactionID
            // 
            this.StockMovementLineTransactionID.HeaderText = "StockMovementLineTransactionID";
            this.StockMovementLineTransactionID.Name = "StockMovementLineTransactionID";
            // 
            // StockMovementLineCustomerID
            // 
            this.StockMovementLineCustomerID.HeaderText = "StockMovementLineCustomerID";
            this.StockMovementLineCustomerID.Name = "StockMovementLineCustomerID";
            // 
            // StockMovementLineSupplierID
            // 
            this.StockMovementLineSupplierID.HeaderText = "StockMovementLineSupplierID";
            this.StockMovementLineSupplierID.Name = "StockMovementLineSupplierID";
            // 
            // StockMovementLineShipTo
            // 
            this.StockMovementLineShipTo.HeaderText = "StockMovementLineShipTo";
            this.StockMovementLineShipTo.Name = "StockMovementLineShipTo";
            // 
            // StockMovementLineShipFrom
            // 
            this.StockMovementLineShipFrom.HeaderText = "StockMovementLineShipFrom";
            this.StockMovementLineShipFrom.Name = "StockMovementLineShipFrom";
            // 
            // StockMovementLineProductCode
            // 
            this.StockMovementLineProductCode.HeaderText = "StockMovementLineProductCode";
            this.StockMovementLineProductCode.Name = "StockMovementLineProductCode";
            // 
            // StockMovementLineStockAccountNo
            // 
            this.StockMovementLineStockAccountNo.HeaderText = "StockMovementLineStockAccountNo";
            this.StockMovementLineStockAccountNo.Name = "StockMovementLineStockAccountNo";
            // 
            // StockMovementLineQuantity
            // 
            this.StockMovementLineQuantity.HeaderText = "StockMovementLineQuantity";
            this.StockMovementLineQuantity.Name = "StockMovementLineQuantity";
            // 
            // StockMovementLineUnitOfMeasure
            // 
            this.StockMovementLineUnitOfMeasure.HeaderText = "StockMovementLineUnitOfMeasure";
            this.StockMovementLineUnitOfMeasure.Name = "StockMovementLineUnitOfMeasure";
            // 
            // StockMovementLineUOMToUOMPhysicalStockConversion
            // 
            this.StockMovementLineUOMToUOMPhysicalStockConversion.HeaderText = "StockMovementLineUOMToUOMPhysicalStockConversion";
            this.StockMovementLineUOMToUOMPhysicalStockConversion.Name = "StockMovementLineUOMToUOMPhysicalStockConversion";
            // 
            // StockMovementLineBookValue
            // 
            this.StockMovementLineBookValue.HeaderText = "StockMovementLineBookValue";
            this.StockMovementLineBookValue.Name = "StockMovementLineBookValue";
            // 
            // StockMovementLineSubtype
            // 
            this.StockMovementLineSubtype.HeaderText = "StockMovementLineSubtype";
            this.StockMovementLineSubtype.Name = "StockMovementLineSubtype";
            // 
            // StockMovementLineComments
            // 
            this.StockMovementLineComments.HeaderText = "StockMovementLineComments";
            this.StockMovementLineComments.Name = "StockMovementLineComments";
            // 
            // StockMovementLineTaxInformation
            // 
            this.StockMovementLineTaxInformation.HeaderText = "StockMovementLineTaxInformation";
            this.StockMovementLineTaxInformation.Name = "StockMovementLineTaxInformation";
            // 
            // gridMovementOfGoodsLine
            // 
            this.gridMovementOfGoodsLine.AllowUserToAddRows = false;
            this.gridMovementOfGoodsLine.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMovementOfGoodsLine.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StockMovementLineNumber,
            this.StockMovementLineAccountID,
            this.StockMovementLineTransactionID,
            this.StockMovementLineCustomerID,
            this.StockMovementLineSupplierID,
            this.StockMovementLineShipTo,
            this.StockMovementLineShipFrom,
            this.StockMovementLineProductCode,
            this.StockMovementLineStockAccountNo,
            this.StockMovementLineQuantity,
            this.StockMovementLineUnitOfMeasure,
            this.StockMovementLineUOMToUOMPhysicalStockConversion,
            this.StockMovementLineBookValue,
            this.StockMovementLineSubtype,
            this.StockMovementLineComments,
            this.StockMovementLineTaxInformation});
            this.gridMovementOfGoodsLine.ContextMenuStrip = this.contextMenu;
            this.gridMovementOfGoodsLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMovementOfGoodsLine.Location = new System.Drawing.Point(0, 0);
            this.gridMovementOfGoodsLine.Name = "gridMovementOfGoodsLine";
            this.gridMovementOfGoodsLine.Size = new System.Drawing.Size(429, 347);
            this.gridMovementOfGoodsLine.TabIndex = 0;
            this.gridMovementOfGoodsLine.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            this.gridMovementOfGoodsLine.CurrentCellChanged += new System.EventHandler(this.gridMovementOfGoodsLine_CurrentCellChanged);
            // 
            // groupBoxStockMovementLineAdditions
            // 
            this.groupBoxStockMovementLineAdditions.Controls.Add(this.gridMovementOfGoodsLineTaxes);
            this.groupBoxStockMovementLineAdditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStockMovementLineAdditions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxStockMovementLineAdditions.Name = "groupBoxStockMovementLineAdditions";
            this.groupBoxStockMovementLineAdditions.Size = new System.Drawing.Size(729, 366);
            this.groupBoxStockMovementLineAdditions.TabIndex = 0;
            this.groupBoxStockMovementLineAdditions.TabStop = false;
            this.groupBoxStockMovementLineAdditions.Text = "Данъци на реда";
            // 
            // StockMovementLineTaxType
            // 
            this.StockMovementLineTaxType.HeaderText = "StockMovementLineTaxType";
            this.StockMovementLineTaxType.Name = "StockMovementLineTaxType";
            // 
            // StockMovementLineTaxCode
            // 
            this.StockMovementLineTaxCode.HeaderText = "StockMovementLineTaxCode";
            this.StockMovementLineTaxCode.Name = "StockMovementLineTaxCode";
            // 
            // StockMovementLineTaxPercentage
            // 
            this.StockMovementLineTaxPercentage.HeaderText = "StockMovementLineTaxPercentage";
            this.StockMovementLineTaxPercentage.Name = "StockMovementLineTaxPercentage";
            // 
            // StockMovementLineTaxBase
            // 
            this.StockMovementLineTaxBase.HeaderText = "StockMovementLineTaxBase";
            this.StockMovementLineTaxBase.Name = "StockMovementLineTaxBase";
            // 
            // StockMovementLineTaxBaseDescription
            // 
            this.StockMovementLineTaxBaseDescription.HeaderText = "StockMovementLineTaxBaseDescription";
            this.StockMovementLineTaxBaseDescription.Name = "StockMovementLineTaxBaseDescription";
            // 
            // StockMovementLineTaxAmount
            // 
            this.StockMovementLineTaxAmount.HeaderText = "StockMovementLineTaxAmount";
            this.StockMovementLineTaxAmount.Name = "StockMovementLineTaxAmount";
            // 
            // StockMovementLineTaxAmountCurrencyCode
            // 
            this.StockMovementLineTaxAmountCurrencyCode.HeaderText = "StockMovementLineTaxAmountCurrencyCode";
            this.StockMovementLineTaxAmountCurrencyCode.Name = "StockMovementLineTaxAmountCurrencyCode";
            // 
            // StockMovementLineTaxAmountCurrencyAmount
            // 
            this.StockMovementLineTaxAmountCurrencyAmount.HeaderText = "StockMovementLineTaxAmountCurrencyAmount";
            this.StockMovementLineTaxAmountCurrencyAmount.Name = "StockMovementLineTaxAmountCurrencyAmount";
            // 
            // StockMovementLineTaxAmountExchangeRate
            // 
            this.StockMovementLineTaxAmountExchangeRate.HeaderText = "StockMovementLineTaxAmountExchangeRate";
            this.StockMovementLineTaxAmountExchangeRate.Name = "StockMovementLineTaxAmountExchangeRate";
            // 
            // StockMovementLineTaxExemptionReason
            // 
            this.StockMovementLineTaxExemptionReason.HeaderText = "StockMovementLineTaxExemptionReason";
            this.StockMovementLineTaxExemptionReason.Name = "StockMovementLineTaxExemptionReason";
            // 
            // StockMovementLineTaxDeclarationPeriod
            // 
            this.StockMovementLineTaxDeclarationPeriod.HeaderText = "StockMovementLineTaxDeclarationPeriod";
            this.StockMovementLineTaxDeclarationPeriod.Name = "StockMovementLineTaxDeclarationPeriod";
            // 
            // gridMovementOfGoodsLineTaxes
            // 
            this.gridMovementOfGoodsLineTaxes.AllowUserToAddRows = false;
            this.gridMovementOfGoodsLineTaxes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMovementOfGoodsLineTaxes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StockMovementLineTaxType,
            this.StockMovementLineTaxCode,
            this.StockMovementLineTaxPercentage,
            this.StockMovementLineTaxBase,
            this.StockMovementLineTaxBaseDescription,
            this.StockMovementLineTaxAmount,
            this.StockMovementLineTaxAmountCurrencyCode,
            this.StockMovementLineTaxAmountCurrencyAmount,
            this.StockMovementLineTaxAmountExchangeRate,
            this.StockMovementLineTaxExemptionReason,
            this.StockMovementLineTaxDeclarationPeriod});
            this.gridMovementOfGoodsLineTaxes.ContextMenuStrip = this.contextMenu;
            this.gridMovementOfGoodsLineTaxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMovementOfGoodsLineTaxes.Location = new System.Drawing.Point(0, 0);
            this.gridMovementOfGoodsLineTaxes.Name = "gridMovementOfGoodsLineTaxes";
            this.gridMovementOfGoodsLineTaxes.Size = new System.Drawing.Size(723, 347);
            this.gridMovementOfGoodsLineTaxes.TabIndex = 0;
            this.gridMovementOfGoodsLineTaxes.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // lblNumberOfMovementOfGoods
            // 
            this.lblNumberOfMovementOfGoods.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblNumberOfMovementOfGoods.AutoSize = true;
            this.lblNumberOfMovementOfGoods.Location = new System.Drawing.Point(8, 583);
            this.lblNumberOfMovementOfGoods.Name = "lblNumberOfMovementOfGoods";
            this.lblNumberOfMovementOfGoods.Size = new System.Drawing.Size(88, 13);
            this.lblNumberOfMovementOfGoods.TabIndex = 1;
            this.lblNumberOfMovementOfGoods.Text = "Брой записи:";
            // 
            // lblTotalQuantityReceivedMovementOfGoods
            // 
            this.lblTotalQuantityReceivedMovementOfGoods.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalQuantityReceivedMovementOfGoods.AutoSize = true;
            this.lblTotalQuantityReceivedMovementOfGoods.Location = new System.Drawing.Point(308, 583);
            this.lblTotalQuantityReceivedMovementOfGoods.Name = "lblTotalQuantityReceivedMovementOfGoods";
            this.lblTotalQuantityReceivedMovementOfGoods.Size = new System.Drawing.Size(144, 13);
            this.lblTotalQuantityReceivedMovementOfGoods.TabIndex = 2;
            this.lblTotalQuantityReceivedMovementOfGoods.Text = "Получено количество:";
            // 
            // lblTotalQuantityIssuedMovementOfGoods
            // 
            this.lblTotalQuantityIssuedMovementOfGoods.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotalQuantityIssuedMovementOfGoods.AutoSize = true;
            this.lblTotalQuantityIssuedMovementOfGoods.Location = new System.Drawing.Point(608, 583);
            this.lblTotalQuantityIssuedMovementOfGoods.Name = "lblTotalQuantityIssuedMovementOfGoods";
            this.lblTotalQuantityIssuedMovementOfGoods.Size = new System.Drawing.Size(144, 13);
            this.lblTotalQuantityIssuedMovementOfGoods.TabIndex = 3;
            this.lblTotalQuantityIssuedMovementOfGoods.Text = "Издадено количество:";
            // 
            // tabAssetTransactions
            // 
            this.tabAssetTransactions.Location = new System.Drawing.Point(4, 22);
            this.tabAssetTransactions.Name = "tabAssetTransactions";
            this.tabAssetTransactions.Size = new System.Drawing.Size(1168, 602);
            this.tabAssetTransactions.TabIndex = 4;
            this.tabAssetTransactions.Text = "Транзакции с активи";
            this.tabAssetTransactions.UseVisualStyleBackColor = true;
            // 
            // tabCorespondingAccountsReport
            // 
            this.tabCorespondingAccountsReport.Location = new System.Drawing.Point(4, 22);
            this.tabCorespondingAccountsReport.Name = "tabCorespondingAccountsReport";
            this.tabCorespondingAccountsReport.Size = new System.Drawing.Size(1176, 628);
            this.tabCorespondingAccountsReport.TabIndex = 4;
            this.tabCorespondingAccountsReport.Text = "Кореспондиращи сметки";
            this.tabCorespondingAccountsReport.UseVisualStyleBackColor = true;
            // 
            // tabSaveXML
            // 
            this.tabSaveXML.Controls.Add(this.btnSaveToXML);
            this.tabSaveXML.Controls.Add(this.lblSaveToXML);
            this.tabSaveXML.Controls.Add(this.btnValidateXmlFile);
            this.tabSaveXML.Controls.Add(this.chkExternalValidationFile);
            this.tabSaveXML.Controls.Add(this.btnClearValidation);
            this.tabSaveXML.Controls.Add(this.groupBox1);
            this.tabSaveXML.Controls.Add(this.label1);
            this.tabSaveXML.Controls.Add(this.gridValidation);
            this.tabSaveXML.Location = new System.Drawing.Point(4, 22);
            this.tabSaveXML.Name = "tabSaveXML";
            this.tabSaveXML.Size = new System.Drawing.Size(1176, 628);
            this.tabSaveXML.TabIndex = 5;
            this.tabSaveXML.Text = "Запис в XML";
            this.tabSaveXML.UseVisualStyleBackColor = true;
            // 
            // btnSaveToXML
            // 
            this.btnSaveToXML.Location = new System.Drawing.Point(8, 8);
            this.btnSaveToXML.Name = "btnSaveToXML";
            this.btnSaveToXML.Size = new System.Drawing.Size(170, 27);
            this.btnSaveToXML.TabIndex = 0;
            this.btnSaveToXML.Text = "Запис в XML файл";
            this.btnSaveToXML.UseVisualStyleBackColor = true;
            this.btnSaveToXML.Click += new System.EventHandler(this.BtnSaveToXMLClick);
            // 
            // lblSaveToXML
            // 
            this.lblSaveToXML.AutoSize = true;
            this.lblSaveToXML.Location = new System.Drawing.Point(186, 15);
            this.lblSaveToXML.Name = "lblSaveToXML";
            this.lblSaveToXML.Size = new System.Drawing.Size(39, 13);
            this.lblSaveToXML.TabIndex = 1;
            this.lblSaveToXML.Text = "файл:";
            // 
            // btnValidateXmlFile
            // 
            this.btnValidateXmlFile.Location = new System.Drawing.Point(8, 41);
            this.btnValidateXmlFile.Name = "btnValidateXmlFile";
            this.btnValidateXmlFile.Size = new System.Drawing.Size(170, 27);
            this.btnValidateXmlFile.TabIndex = 2;
            this.btnValidateXmlFile.Text = "Проверка на XML файл";
            this.btnValidateXmlFile.UseVisualStyleBackColor = true;
            this.btnValidateXmlFile.Click += new System.EventHandler(this.BtnValidateXmlFileClick);
            // 
            // chkExternalValidationFile
            // 
            this.chkExternalValidationFile.AutoSize = true;
            this.chkExternalValidationFile.Location = new System.Drawing.Point(186, 46);
            this.chkExternalValidationFile.Name = "chkExternalValidationFile";
            this.chkExternalValidationFile.Size = new System.Drawing.Size(206, 17);
            this.chkExternalValidationFile.TabIndex = 3;
            this.chkExternalValidationFile.Text = "Проверка с външен XSD файл";
            this.chkExternalValidationFile.UseVisualStyleBackColor = true;
            // 
            // btnClearValidation
            // 
            this.btnClearValidation.Location = new System.Drawing.Point(8, 74);
            this.btnClearValidation.Name = "btnClearValidation";
            this.btnClearValidation.Size = new System.Drawing.Size(170, 27);
            this.btnClearValidation.TabIndex = 4;
            this.btnClearValidation.Text = "Изчистване";
            this.btnClearValidation.UseVisualStyleBackColor = true;
            this.btnClearValidation.Click += new System.EventHandler(this.BtnClearValidationClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkHideOptional);
            this.groupBox1.Controls.Add(this.chkHideOnDemand);
            this.groupBox1.Controls.Add(this.chkHideAnnual);
            this.groupBox1.Location = new System.Drawing.Point(640, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 95);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Изглед";
            // 
            // chkHideOptional
            // 
            this.chkHideOptional.AutoSize = true;
            this.chkHideOptional.Location = new System.Drawing.Point(10, 20);
            this.chkHideOptional.Name = "chkHideOptional";
            this.chkHideOptional.Size = new System.Drawing.Size(269, 17);
            this.chkHideOptional.TabIndex = 0;
            this.chkHideOptional.Text = "Скриване на незадължителните полета";
            this.chkHideOptional.UseVisualStyleBackColor = true;
            this.chkHideOptional.CheckedChanged += new System.EventHandler(this.chkHideOptionalCheckedChanged);
            // 
            // chkHideOnDemand
            // 
            this.chkHideOnDemand.AutoSize = true;
            this.chkHideOnDemand.Location = new System.Drawing.Point(10, 44);
            this.chkHideOnDemand.Name = "chkHideOnDemand";
            this.chkHideOnDemand.Size = new System.Drawing.Size(255, 17);
            this.chkHideOnDemand.TabIndex = 1;
            this.chkHideOnDemand.Text = "Скриване на данните при поискване";
            this.chkHideOnDemand.UseVisualStyleBackColor = true;
            this.chkHideOnDemand.CheckedChanged += new System.EventHandler(this.chkHideOnDemandCheckedChanged);
            // 
            // chkHideAnnual
            // 
            this.chkHideAnnual.AutoSize = true;
            this.chkHideAnnual.Location = new System.Drawing.Point(10, 68);
            this.chkHideAnnual.Name = "chkHideAnnual";
            this.chkHideAnnual.Size = new System.Drawing.Size(213, 17);
            this.chkHideAnnual.TabIndex = 2;
            this.chkHideAnnual.Text = "Скриване на годишните данни";
            this.chkHideAnnual.UseVisualStyleBackColor = true;
            this.chkHideAnnual.CheckedChanged += new System.EventHandler(this.chkAnnualCheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Резултат от проверката:";
            // 
            // gridValidation
            // 
            this.gridValidation.AllowUserToAddRows = false;
            this.gridValidation.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.gridValidation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridValidation.Location = new System.Drawing.Point(3, 127);
            this.gridValidation.Name = "gridValidation";
            this.gridValidation.ReadOnly = true;
            this.gridValidation.Size = new System.Drawing.Size(1170, 498);
            this.gridValidation.TabIndex = 7;
            this.gridValidation.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.setGridRowsNumbers);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1184, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // msMenu
            // 
            this.msMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMenu,
            this.tsmiNoms,
            this.tsmiLicense,
            this.tsmiCheckForUpdate,
            this.tsmiAbout});
            this.msMenu.Location = new System.Drawing.Point(0, 0);
            this.msMenu.Name = "msMenu";
            this.msMenu.Size = new System.Drawing.Size(1184, 24);
            this.msMenu.TabIndex = 2;
            this.msMenu.Text = "msMenu";
            this.msMenu.Click += new System.EventHandler(this.MsMenuClick);
            // 
            // tsmiMenu
            // 
            this.tsmiMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFirms,
            this.toolStripSeparator2,
            this.tsmiLoadXML,
            this.tsmiLoadXLS,
            this.tsmiSaveToDB,
            this.toolStripSeparator3,
            this.tsmiSettings,
            this.toolStripSeparator4,
            this.tsmiExit});
            this.tsmiMenu.Name = "tsmiMenu";
            this.tsmiMenu.Size = new System.Drawing.Size(44, 20);
            this.tsmiMenu.Text = "Меню";
            // 
            // tsmiFirms
            // 
            this.tsmiFirms.Name = "tsmiFirms";
            this.tsmiFirms.Size = new System.Drawing.Size(220, 22);
            this.tsmiFirms.Text = "Избор на фирма";
            this.tsmiFirms.Click += new System.EventHandler(this.tsmiFirmsClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
            // 
            // tsmiLoadXML
            // 
            this.tsmiLoadXML.Name = "tsmiLoadXML";
            this.tsmiLoadXML.Size = new System.Drawing.Size(220, 22);
            this.tsmiLoadXML.Text = "Зареждане от XML файл";
            this.tsmiLoadXML.Click += new System.EventHandler(this.tsmiLoadXMLClick);
            // 
            // tsmiLoadXLS
            // 
            this.tsmiLoadXLS.Name = "tsmiLoadXLS";
            this.tsmiLoadXLS.Size = new System.Drawing.Size(220, 22);
            this.tsmiLoadXLS.Text = "Зареждане от Excel файл";
            this.tsmiLoadXLS.Click += new System.EventHandler(this.tsmiLoadXLSClick);
            // 
            // tsmiSaveToDB
            // 
            this.tsmiSaveToDB.Name = "tsmiSaveToDB";
            this.tsmiSaveToDB.Size = new System.Drawing.Size(220, 22);
            this.tsmiSaveToDB.Text = "Запис в базата данни";
            this.tsmiSaveToDB.Click += new System.EventHandler(this.tsmiSaveToDBClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(217, 6);
            // 
            // tsmiSettings
            // 
            this.tsmiSettings.Name = "tsmiSettings";
            this.tsmiSettings.Size = new System.Drawing.Size(220, 22);
            this.tsmiSettings.Text = "Настройки";
            this.tsmiSettings.Click += new System.EventHandler(this.tsmiSettings_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(217, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(220, 22);
            this.tsmiExit.Text = "Изход";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExitClick);
            // 
            // tsmiNoms
            // 
            this.tsmiNoms.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiContragents,
            this.tsmiTaxes,
            this.tsmiUOM,
            this.tsmiAccNRA_Main,
            this.tsmiAccClient_Main,
            this.tsmiProducts,
            this.tsmiDocuments,
            this.tsmiCurrency,
            this.tsmiPaymentMethod,
            this.tsmiTaric});
            this.tsmiNoms.Name = "tsmiNoms";
            this.tsmiNoms.Size = new System.Drawing.Size(108, 20);
            this.tsmiNoms.Text = "Номенклатури";
            // 
            // tsmiContragents
            // 
            this.tsmiContragents.Name = "tsmiContragents";
            this.tsmiContragents.Size = new System.Drawing.Size(220, 22);
            this.tsmiContragents.Text = "Контрагенти";
            this.tsmiContragents.Click += new System.EventHandler(this.tsmiContragentsClick);
            // 
            // tsmiTaxes
            // 
            this.tsmiTaxes.Name = "tsmiTaxes";
            this.tsmiTaxes.Size = new System.Drawing.Size(220, 22);
            this.tsmiTaxes.Text = "Данъци";
            this.tsmiTaxes.Click += new System.EventHandler(this.tsmiTaxеsClick);
            // 
            // tsmiUOM
            // 
            this.tsmiUOM.Name = "tsmiUOM";
            this.tsmiUOM.Size = new System.Drawing.Size(220, 22);
            this.tsmiUOM.Text = "Мерни единици";
            this.tsmiUOM.Click += new System.EventHandler(this.tsmiUomClick);
            // 
            // tsmiAccNRA_Main
            // 
            this.tsmiAccNRA_Main.Name = "tsmiAccNRA_Main";
            this.tsmiAccNRA_Main.Size = new System.Drawing.Size(220, 22);
            this.tsmiAccNRA_Main.Text = "Сметки на НАП";
            this.tsmiAccNRA_Main.Click += new System.EventHandler(this.tsmiAccNRA_Main_Click);
            // 
            // tsmiAccClient_Main
            // 
            this.tsmiAccClient_Main.Name = "tsmiAccClient_Main";
            this.tsmiAccClient_Main.Size = new System.Drawing.Size(220, 22);
            this.tsmiAccClient_Main.Text = "Сметки на фирмата";
            this.tsmiAccClient_Main.Click += new System.EventHandler(this.tsmiAccClient_Main_Click);
            // 
            // tsmiProducts
            // 
            this.tsmiProducts.Name = "tsmiProducts";
            this.tsmiProducts.Size = new System.Drawing.Size(220, 22);
            this.tsmiProducts.Text = "Продукти";
            this.tsmiProducts.Click += new System.EventHandler(this.tsmiProductsClick);
            // 
            // tsmiDocuments
            // 
            this.tsmiDocuments.Name = "tsmiDocuments";
            this.tsmiDocuments.Size = new System.Drawing.Size(220, 22);
            this.tsmiDocuments.Text = "Видове документи";
            this.tsmiDocuments.Click += new System.EventHandler(this.tsmiDocumentsClick);
            // 
            // tsmiCurrency
            // 
            this.tsmiCurrency.Name = "tsmiCurrency";
            this.tsmiCurrency.Size = new System.Drawing.Size(220, 22);
            this.tsmiCurrency.Text = "Валути";
            this.tsmiCurrency.Click += new System.EventHandler(this.tsmiCurrencyClick);
            // 
            // tsmiPaymentMethod
            // 
            this.tsmiPaymentMethod.Name = "tsmiPaymentMethod";
            this.tsmiPaymentMethod.Size = new System.Drawing.Size(220, 22);
            this.tsmiPaymentMethod.Text = "Начини на плащане";
            this.tsmiPaymentMethod.Click += new System.EventHandler(this.tsmiPaymentMethodClick);
            // 
            // tsmiTaric
            // 
            this.tsmiTaric.Name = "tsmiTaric";
            this.tsmiTaric.Size = new System.Drawing.Size(220, 22);
            this.tsmiTaric.Text = "Кодове по TARIC";
            this.tsmiTaric.Click += new System.EventHandler(this.tsmiTaricClick);
            // 
            // tsmiLicense
            // 
            this.tsmiLicense.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLoadLicense,
            this.tsmiShowLicense});
            this.tsmiLicense.Name = "tsmiLicense";
            this.tsmiLicense.Size = new System.Drawing.Size(60, 20);
            this.tsmiLicense.Text = "Лиценз";
            // 
            // tsmiLoadLicense
            // 
            this.tsmiLoadLicense.Name = "tsmiLoadLicense";
            this.tsmiLoadLicense.Size = new System.Drawing.Size(220, 22);
            this.tsmiLoadLicense.Text = "Зареждане на лиценз";
            this.tsmiLoadLicense.Click += new System.EventHandler(this.tsmiLoadLicenseClick);
            // 
            // tsmiShowLicense
            // 
            this.tsmiShowLicense.Name = "tsmiShowLicense";
            this.tsmiShowLicense.Size = new System.Drawing.Size(220, 22);
            this.tsmiShowLicense.Text = "Преглед на лиценза";
            this.tsmiShowLicense.Click += new System.EventHandler(this.tsmiShowLicenseClick);
            // 
            // tsmiCheckForUpdate
            // 
            this.tsmiCheckForUpdate.Name = "tsmiCheckForUpdate";
            this.tsmiCheckForUpdate.Size = new System.Drawing.Size(188, 20);
            this.tsmiCheckForUpdate.Text = "Проверка за обновяване";
            this.tsmiCheckForUpdate.Click += new System.EventHandler(this.tsmiCheckForUpdateClick);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(68, 20);
            this.tsmiAbout.Text = "Относно";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAboutClick);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuInsert,
            this.ContextMenuEdit});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(221, 48);
            // 
            // ContextMenuInsert
            // 
            this.ContextMenuInsert.Name = "ContextMenuInsert";
            this.ContextMenuInsert.Size = new System.Drawing.Size(220, 22);
            this.ContextMenuInsert.Text = "Добавяне";
            this.ContextMenuInsert.Click += new System.EventHandler(this.ContextMenuInsert_Click);
            // 
            // ContextMenuEdit
            // 
            this.ContextMenuEdit.Enabled = false;
            this.ContextMenuEdit.Name = "ContextMenuEdit";
            this.ContextMenuEdit.Size = new System.Drawing.Size(220, 22);
            this.ContextMenuEdit.Text = "Редактиране";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 700);
            this.Controls.Add(this.tabGeneral);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.msMenu);
            this.KeyPreview = true;
            this.MainMenuStrip = this.msMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZalteNor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.contextMenu.ResumeLayout(false);
            this.msMenu.ResumeLayout(false);
            this.msMenu.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabSaveXML.ResumeLayout(false);
            this.tabSaveXML.PerformLayout();
            this.tabCorespondingAccountsReport.ResumeLayout(false);
            this.tabCorespondingAccountsReport.PerformLayout();
            this.tabAssetTransactions.ResumeLayout(false);
            this.tabAssetTransactions.PerformLayout();
            this.groupBoxStockMovementLineAdditions.ResumeLayout(false);
            this.groupBoxStockMovementLineAdditions.PerformLayout();
            this.groupBoxStockMovementLine.ResumeLayout(false);
            this.groupBoxStockMovementLine.PerformLayout();
            this.splitMovementOfGoodsBottom.Panel1.ResumeLayout(false);
            this.splitMovementOfGoodsBottom.Panel2.ResumeLayout(false);
            this.splitMovementOfGoodsBottom.ResumeLayout(false);
            this.splitMovementOfGoods.Panel1.ResumeLayout(false);
            this.splitMovementOfGoods.Panel2.ResumeLayout(false);
            this.splitMovementOfGoods.ResumeLayout(false);
            this.tabMovementOfGoods.ResumeLayout(false);
            this.tabMovementOfGoods.PerformLayout();
            this.splitPayments.Panel1.ResumeLayout(false);
            this.splitPayments.Panel2.ResumeLayout(false);
            this.splitPayments.ResumeLayout(false);
            this.tabPayments.ResumeLayout(false);
            this.tabPayments.PerformLayout();
            this.groupBoxPurchasesInvLinesAdditions.ResumeLayout(false);
            this.groupBoxPurchasesInvLinesAdditions.PerformLayout();
            this.groupBoxPurchasesInvLines.ResumeLayout(false);
            this.groupBoxPurchasesInvLines.PerformLayout();
            this.splitPurchasesBottom.Panel1.ResumeLayout(false);
            this.splitPurchasesBottom.Panel2.ResumeLayout(false);
            this.splitPurchasesBottom.ResumeLayout(false);
            this.splitPurchases.Panel1.ResumeLayout(false);
            this.splitPurchases.Panel2.ResumeLayout(false);
            this.splitPurchases.ResumeLayout(false);
            this.tabPurchaseInvoices.ResumeLayout(false);
            this.tabPurchaseInvoices.PerformLayout();
            this.groupBoxSalesInvLinesAdditions.ResumeLayout(false);
            this.groupBoxSalesInvLinesAdditions.PerformLayout();
            this.groupBoxSalesInvLines.ResumeLayout(false);
            this.groupBoxSalesInvLines.PerformLayout();
            this.splitSalesBottom.Panel1.ResumeLayout(false);
            this.splitSalesBottom.Panel2.ResumeLayout(false);
            this.splitSalesBottom.ResumeLayout(false);
            this.splitSales.Panel1.ResumeLayout(false);
            this.splitSales.Panel2.ResumeLayout(false);
            this.splitSales.ResumeLayout(false);
            this.tabSalesInvoices.ResumeLayout(false);
            this.tabSalesInvoices.PerformLayout();
            this.tabSourceDocumentsSub.ResumeLayout(false);
            this.tabSourceDocuments.ResumeLayout(false);
            this.tabSourceDocuments.PerformLayout();
            this.groupBoxTransLineTaxes.ResumeLayout(false);
            this.groupBoxTransLineTaxes.PerformLayout();
            this.groupBoxTransLineAmountsCredit.ResumeLayout(false);
            this.groupBoxTransLineAmountsCredit.PerformLayout();
            this.groupBoxTransLineAmountsDebit.ResumeLayout(false);
            this.groupBoxTransLineAmountsDebit.PerformLayout();
            this.splitTransBottomTaxesAmountsAmounts.Panel1.ResumeLayout(false);
            this.splitTransBottomTaxesAmountsAmounts.Panel2.ResumeLayout(false);
            this.splitTransBottomTaxesAmountsAmounts.ResumeLayout(false);
            this.splitTransBottomTaxesAmounts.Panel1.ResumeLayout(false);
            this.splitTransBottomTaxesAmounts.Panel2.ResumeLayout(false);
            this.splitTransBottomTaxesAmounts.ResumeLayout(false);
            this.groupBoxJournalsTransLineAdditions.ResumeLayout(false);
            this.groupBoxJournalsTransLineAdditions.PerformLayout();
            this.groupBoxJournalsTransLine.ResumeLayout(false);
            this.groupBoxJournalsTransLine.PerformLayout();
            this.splitTransBottom.Panel1.ResumeLayout(false);
            this.splitTransBottom.Panel2.ResumeLayout(false);
            this.splitTransBottom.ResumeLayout(false);
            this.groupBoxJournalsTrans.ResumeLayout(false);
            this.groupBoxJournalsTrans.PerformLayout();
            this.groupBoxJournals.ResumeLayout(false);
            this.groupBoxJournals.PerformLayout();
            this.splitTransTop.Panel1.ResumeLayout(false);
            this.splitTransTop.Panel2.ResumeLayout(false);
            this.splitTransTop.ResumeLayout(false);
            this.splitTrans.Panel1.ResumeLayout(false);
            this.splitTrans.Panel2.ResumeLayout(false);
            this.splitTrans.ResumeLayout(false);
            this.tabGeneralLedgerEntries.ResumeLayout(false);
            this.tabGeneralLedgerEntries.PerformLayout();
            this.tabTaxonomies.ResumeLayout(false);
            this.tabTaxonomies.PerformLayout();
            this.tabOwners.ResumeLayout(false);
            this.tabOwners.PerformLayout();
            this.tabAssets.ResumeLayout(false);
            this.tabAssets.PerformLayout();
            this.tabMovementStock.ResumeLayout(false);
            this.tabMovementStock.PerformLayout();
            this.tabPhysicalStock.ResumeLayout(false);
            this.tabPhysicalStock.PerformLayout();
            this.tabAnalysis.ResumeLayout(false);
            this.tabAnalysis.PerformLayout();
            this.tabProducts.ResumeLayout(false);
            this.tabProducts.PerformLayout();
            this.tabUOM.ResumeLayout(false);
            this.tabUOM.PerformLayout();
            this.tabTaxes.ResumeLayout(false);
            this.tabTaxes.PerformLayout();
            this.tabSuppliers.ResumeLayout(false);
            this.tabSuppliers.PerformLayout();
            this.tabCustomers.ResumeLayout(false);
            this.tabCustomers.PerformLayout();
            this.tabAccounts.ResumeLayout(false);
            this.tabAccounts.PerformLayout();
            this.tabMainDataSub.ResumeLayout(false);
            this.tabMainData.ResumeLayout(false);
            this.tabMainData.PerformLayout();
            this.tabCompanyOwners.ResumeLayout(false);
            this.tabCompanyOwners.PerformLayout();
            this.tabCompanyBanReg.ResumeLayout(false);
            this.tabCompanyBanReg.PerformLayout();
            this.tabCompanyTaxReg.ResumeLayout(false);
            this.tabCompanyTaxReg.PerformLayout();
            this.tabCompanyContacts.ResumeLayout(false);
            this.tabCompanyContacts.PerformLayout();
            this.tabCompanyAddress.ResumeLayout(false);
            this.tabCompanyAddress.PerformLayout();
            this.tabCompanyControl2.ResumeLayout(false);
            this.tabCompany.ResumeLayout(false);
            this.tabCompany.PerformLayout();
            this.tabGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContactPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTaxRegistration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBankAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOwnership)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGeneralLedgerAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSuppliers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTaxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPhysicalStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovementTypeTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJournals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJournalsTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJournalsTransLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransLineAmountsDebit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransLineAmountsCredit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransLineTaxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSalesInvLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSalesInvLineTaxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchasesInvLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPurchasesInvLineTaxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPayments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPaymentsLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovementOfGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovementOfGoodsLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovementOfGoodsLineTaxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValidation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem tsmiCheckForUpdate;

        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuInsert;
        private System.Windows.Forms.ToolStripMenuItem ContextMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiTaric;
    
        private System.Windows.Forms.TabControl tabGeneral;
    
        /// <summary>
        /// Company Tab page
        /// </summary>
        private System.Windows.Forms.TabPage tabCompany;
        private System.Windows.Forms.ComboBox cmbAuditFileRegion;
        private System.Windows.Forms.Label lblAuditFileRegion;
        private System.Windows.Forms.TextBox txtAuditFileVersion;
        private System.Windows.Forms.Label lblAuditFileCountry;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Main Data Tab page
        /// </summary>
        private System.Windows.Forms.TabPage tabMainData;
        private System.Windows.Forms.TabPage tabGeneralLedgerEntries;
        private System.Windows.Forms.TabPage tabSourceDocuments;
        private System.Windows.Forms.TabPage tabSaveXML;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAuditFileDateCreated;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbTaxAccountingBasis;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblTaxEntity;
        private System.Windows.Forms.TextBox txtTaxEntity;
        private System.Windows.Forms.TabControl tabCompanyControl2;
        private System.Windows.Forms.TabPage tabCompanyAddress;
        private System.Windows.Forms.TabPage tabCompanyContacts;
        private System.Windows.Forms.TabPage tabCompanyTaxReg;
        private System.Windows.Forms.TabPage tabCompanyBanReg;
        private System.Windows.Forms.DataGridView gridAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn StreetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Number;
        private System.Windows.Forms.DataGridViewComboBoxColumn AddressType;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdditionalAddressDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn Building;
        private System.Windows.Forms.DataGridViewTextBoxColumn City;
        private System.Windows.Forms.DataGridViewTextBoxColumn PostalCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddrRegion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Country;
        private System.Windows.Forms.TabPage tabCompanyOwners;
        private System.Windows.Forms.ComboBox cmbIsPartOfGroup;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeneficialOwnerNameCyrillicBG;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeneficialOwnerEGN;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeneficialOwnerNameLatinForeign;
        private System.Windows.Forms.DataGridViewComboBoxColumn BeneficialCountryForeign;
        private System.Windows.Forms.DataGridViewComboBoxColumn BeneficialCountryForeignCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimateOwnerNameCyrillicBG;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimateOwnerUICBG;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimateOwnerNameCyrillicForeign;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimateOwnerNameLatinForeign;
        private System.Windows.Forms.DataGridViewComboBoxColumn CountryForeign;
        private System.Windows.Forms.DataGridView gridOwnership;
        private System.Windows.Forms.TabControl tabMainDataSub;
        private System.Windows.Forms.TabPage tabAccounts;
        private System.Windows.Forms.TabPage tabCustomers;
        private System.Windows.Forms.TextBox txtDefaultCurrencyCode;
        private System.Windows.Forms.TabPage tabSuppliers;
        private System.Windows.Forms.TabPage tabTaxes;
        private System.Windows.Forms.TabPage tabUOM;
        private System.Windows.Forms.TabPage tabProducts;
        private System.Windows.Forms.TabPage tabAnalysis;
        private System.Windows.Forms.TabPage tabPhysicalStock;
        private System.Windows.Forms.TabPage tabMovementStock;
        private System.Windows.Forms.TabPage tabAssets;
        private System.Windows.Forms.TabPage tabOwners;
        private System.Windows.Forms.TabPage tabTaxonomies;
        private System.Windows.Forms.DataGridView gridCustomers;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomerID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomerAccountID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomerOpeningDebitBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomerClosingDebitBalance;
        private System.Windows.Forms.DataGridViewButtonColumn CustomerCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomerSelfBillingIndicator;
        private System.Windows.Forms.DataGridView gridSuppliers;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomerOpeningCreditBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomerClosingCreditBalance;
        private System.Windows.Forms.DataGridView gridTaxes;
        private System.Windows.Forms.DataGridView gridUOM;
        private System.Windows.Forms.DataGridViewTextBoxColumn UomUnitOfMeasure;
        private System.Windows.Forms.DataGridViewTextBoxColumn UomDescription;
        private System.Windows.Forms.DataGridView gridContactPerson;
        private System.Windows.Forms.DataGridView gridTaxRegistration;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxRegistrationNumber;
        private System.Windows.Forms.DataGridViewComboBoxColumn TaxRegistrationVatTaxType;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxRegistrationTaxNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxRegistrationTaxVerificationDate;
        private System.Windows.Forms.DataGridView gridBankAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn BankAccountIBANNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn BankAccountAccountNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn BankAccountAccountName;
        private System.Windows.Forms.DataGridViewButtonColumn BankAccountSortCode;
        private System.Windows.Forms.Label lblSaveToXML;
        private System.Windows.Forms.Button btnSaveToXML;
        private System.Windows.Forms.DataGridView gridProducts;
        private System.Windows.Forms.TabPage tabCorespondingAccountsReport;
        private System.Windows.Forms.Button btnValidateXmlFile;
        private System.Windows.Forms.Label lblNumberOfEntries;
        private System.Windows.Forms.Label lblTotalDebit;
        private System.Windows.Forms.Label lblTotalCredit;
        private System.Windows.Forms.TabControl tabSourceDocumentsSub;
        private System.Windows.Forms.TabPage tabSalesInvoices;
        private System.Windows.Forms.TabPage tabPurchaseInvoices;
        private System.Windows.Forms.TabPage tabPayments;
        private System.Windows.Forms.TabPage tabMovementOfGoods;
        private System.Windows.Forms.TabPage tabAssetTransactions;
        private System.Windows.Forms.Label lblTotalCreditSales;
        private System.Windows.Forms.Label lblTotalDebitSales;
        private System.Windows.Forms.Label lblNumberOfSales;
        private System.Windows.Forms.Label lblTotalCreditPurchases;
        private System.Windows.Forms.Label lblTotalDebitPurchases;
        private System.Windows.Forms.Label lblNumberOfPurchases;
        private System.Windows.Forms.Label lblTotalCreditPayments;
        private System.Windows.Forms.Label lblTotalDebitPayments;
        private System.Windows.Forms.Label lblNumberOfPayments;
        //menus
        private System.Windows.Forms.MenuStrip msMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiFirms;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadXML;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveToDB;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.TextBox txtAuditFileCountry;
        private System.Windows.Forms.Label lblOtherCriteria;
        private System.Windows.Forms.TextBox txtDocumentTypes;
        private System.Windows.Forms.Label lblDocumentTypes;
        private System.Windows.Forms.TextBox txtOtherCriteria;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadLicense;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiLicense;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowLicense;
        private System.Windows.Forms.CheckBox chkHideOnDemand;
        private System.Windows.Forms.CheckBox chkHideOptional;
        private System.Windows.Forms.CheckBox chkHideAnnual;
        private System.Windows.Forms.CheckBox chkExternalValidationFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmiNoms;
        private System.Windows.Forms.ToolStripMenuItem tsmiContragents;
        private System.Windows.Forms.ToolStripMenuItem tsmiTaxes;
        private System.Windows.Forms.ToolStripMenuItem tsmiUOM;
        private System.Windows.Forms.ToolStripMenuItem tsmiAccNRA_Main;
        private System.Windows.Forms.ToolStripMenuItem tsmiAccClient_Main;
        private System.Windows.Forms.ToolStripMenuItem tsmiProducts;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripMenuItem tsmiDocuments;

        private System.Windows.Forms.DataGridView gridValidation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClearValidation;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurrency;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadXLS;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaymentMethod;
        private System.Windows.Forms.DataGridView gridGeneralLedgerAccounts;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxpayerAccountID;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountID;
        private System.Windows.Forms.DataGridViewTextBoxColumn GroupingCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn GroupingCode;
        private System.Windows.Forms.DataGridViewComboBoxColumn AccountType;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountCreationDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn OpeningDebitBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn OpeningCreditBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClosingDebitBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClosingCreditBalance;
        private System.Windows.Forms.DataGridViewButtonColumn SupplierCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn SupplierID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SupplierSelfBillingIndicator;
        private System.Windows.Forms.DataGridViewTextBoxColumn SupplierAccountID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SupplierOpeningDebitBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn SupplierOpeningCreditBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn SupplierClosingDebitBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn SupplierClosingCreditBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn GoodsServicesID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductCommodityCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductNumberCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductValuationMethod;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductUOMBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductUOMStandard;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductUOMToUOMBaseConversionFactor;
        private System.Windows.Forms.DataGridViewButtonColumn ProductTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxesTaxType;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxesTaxTypeDescription;
        private System.Windows.Forms.DataGridViewButtonColumn TaxesDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonFirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonInitials;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonLastNamePrefix;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonBirthName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonSalutation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonOtherTitles;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonTelephones;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonFax;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonWebsite;
        private System.Windows.Forms.ToolStripMenuItem tsmiSettings;
        private System.Windows.Forms.SplitContainer splitTrans;
        private System.Windows.Forms.SplitContainer splitTransTop;
        private System.Windows.Forms.SplitContainer splitTransBottom;
        private System.Windows.Forms.GroupBox groupBoxJournals;
        private System.Windows.Forms.DataGridView gridJournals;
        private System.Windows.Forms.DataGridViewTextBoxColumn JournalsJournalID;
        private System.Windows.Forms.DataGridViewTextBoxColumn JournalsJournalDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn JournalsJournalType;
        private System.Windows.Forms.DataGridViewButtonColumn JournalsTransactionLines;
        private System.Windows.Forms.GroupBox groupBoxJournalsTrans;
        private System.Windows.Forms.DataGridView gridJournalsTrans;
        private System.Windows.Forms.GroupBox groupBoxJournalsTransLine;
        private System.Windows.Forms.DataGridView gridJournalsTransLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionPeriodYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionSourceID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionBatchID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionSystemEntryDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionGLPostingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionCustomerID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionSupplierID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransactionSystemID;
        private System.Windows.Forms.GroupBox groupBoxJournalsTransLineAdditions;
        private System.Windows.Forms.SplitContainer splitTransBottomTaxesAmounts;
        private System.Windows.Forms.SplitContainer splitTransBottomTaxesAmountsAmounts;
        private System.Windows.Forms.GroupBox groupBoxTransLineAmountsDebit;
        private System.Windows.Forms.DataGridView gridTransLineAmountsDebit;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineAmountsDebitAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineAmountsDebitCurrencyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineAmountsDebitCurrencyAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineAmountsDebitExchangeRate;
        private System.Windows.Forms.GroupBox groupBoxTransLineAmountsCredit;
        private System.Windows.Forms.DataGridView gridTransLineAmountsCredit;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineAmountsCreditAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineAmountsCreditCurrencyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineAmountsCreditCurrencyAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineAmountsCreditExchangeRate;
        private System.Windows.Forms.GroupBox groupBoxTransLineTaxes;
        private System.Windows.Forms.DataGridView gridTransLineTaxes;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxType;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxPercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxBaseDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxAmountCurrencyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxAmountCurrencyAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxAmountExchangeRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxExemptionReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxDeclarationPeriod;
        private System.Windows.Forms.SplitContainer splitSales;
        private System.Windows.Forms.DataGridView gridSales;
        private System.Windows.Forms.SplitContainer splitSalesBottom;
        private System.Windows.Forms.GroupBox groupBoxSalesInvLines;
        private System.Windows.Forms.DataGridView gridSalesInvLine;
        private System.Windows.Forms.GroupBox groupBoxSalesInvLinesAdditions;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvoiceNo;
        private System.Windows.Forms.DataGridViewButtonColumn SalesCustomerInfo;
        private System.Windows.Forms.DataGridViewButtonColumn SalesSupplierInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesAccountID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesBranchStoreNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesPeriodYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvoiceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvoiceType;
        private System.Windows.Forms.DataGridViewButtonColumn SalesShipTo;
        private System.Windows.Forms.DataGridViewButtonColumn SalesShipFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesPaymentTerms;
        private System.Windows.Forms.DataGridViewComboBoxColumn SalesSelfBillingIndicator;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesSourceID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesGLPostingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesBatchID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesSystemID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesTransactionID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesReceiptNumbers;
        private System.Windows.Forms.DataGridViewButtonColumn SalesLines;
        private System.Windows.Forms.DataGridViewButtonColumn SalesSettlement;
        private System.Windows.Forms.DataGridViewButtonColumn SalesDocumentTotals;
        private System.Windows.Forms.DataGridView gridSalesInvLineTaxes;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxType;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxPercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxBaseDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxAmountCurrencyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxAmountCurrencyAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxAmountExchangeRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxExemptionReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxDeclarationPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineAccountID;
        private System.Windows.Forms.DataGridViewButtonColumn SalesInvLineAnalysis;
        private System.Windows.Forms.DataGridViewButtonColumn SalesInvLineOrderReferences;
        private System.Windows.Forms.DataGridViewButtonColumn SalesInvLineShipTo;
        private System.Windows.Forms.DataGridViewButtonColumn SalesInvLineShipFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineGoodsServicesID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineProductDescription;
        private System.Windows.Forms.DataGridViewButtonColumn SalesInvLineDelivery;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineInvoiceUOM;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineUOMtoUOMBaseConversionFactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineUnitPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineTaxPointDate;
        private System.Windows.Forms.DataGridViewButtonColumn SalesInvLineReferences;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineDescription;
        private System.Windows.Forms.DataGridViewComboBoxColumn SalesInvLineDebitCreditIndicator;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineAmountCurrencyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineAmountCurrencyAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesInvLineAmountExchangeRate;
        private System.Windows.Forms.DataGridViewButtonColumn SalesInvLineShippingCostsAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineRecordID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineAccountID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineTaxpayerAccountID;
        private System.Windows.Forms.DataGridViewButtonColumn TransLineAnalysis;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineValueDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineSourceDocumentID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineCustomerID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineSupplierID;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransLineDescription;
        private System.Windows.Forms.SplitContainer splitPurchases;
        private System.Windows.Forms.DataGridView gridPurchases;
        private System.Windows.Forms.SplitContainer splitPurchasesBottom;
        private System.Windows.Forms.GroupBox groupBoxPurchasesInvLines;
        private System.Windows.Forms.GroupBox groupBoxPurchasesInvLinesAdditions;
        private System.Windows.Forms.DataGridView gridPurchasesInvLineTaxes;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxType;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxPercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxBaseDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxAmountCurrencyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxAmountCurrencyAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxAmountExchangeRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxExemptionReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxDeclarationPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvoiceNo;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesCustomerInfo;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesSupplierInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesAccountID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesBranchStoreNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesPeriodYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvoiceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvoiceType;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesShipTo;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesShipFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesPaymentTerms;
        private System.Windows.Forms.DataGridViewComboBoxColumn PurchasesSelfBillingIndicator;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesSourceID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesGLPostingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesBatchID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesSystemID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesTransactionID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesReceiptNumbers;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesLines;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesSettlement;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesDocumentTotals;
        private System.Windows.Forms.DataGridView gridPurchasesInvLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineAccountID;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesInvLineAnalysis;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesInvLineOrderReferences;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesInvLineShipTo;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesInvLineShipFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineGoodsServicesID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineProductDescription;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesInvLineDelivery;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineInvoiceUOM;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineUOMtoUOMBaseConversionFactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineUnitPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineTaxPointDate;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesInvLineReferences;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineDescription;
        private System.Windows.Forms.DataGridViewComboBoxColumn PurchasesInvLineDebitCreditIndicator;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineAmountCurrencyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineAmountCurrencyAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchasesInvLineAmountExchangeRate;
        private System.Windows.Forms.DataGridViewButtonColumn PurchasesInvLineShippingCostsAmount;
        private System.Windows.Forms.SplitContainer splitPayments;
        private System.Windows.Forms.DataGridView gridPayments;
        private System.Windows.Forms.DataGridView gridPaymentsLines;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineSourceDocumentID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineAccountID;
        private System.Windows.Forms.DataGridViewButtonColumn PaymentsLineAnalysis;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineCustomerID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineSupplierID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineTaxPointDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineDescription;
        private System.Windows.Forms.DataGridViewComboBoxColumn PaymentsLineDebitCreditIndicator;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineAmountCurrencyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineAmountCurrencyAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsLineAmountExchangeRate;
        private System.Windows.Forms.DataGridViewButtonColumn PaymentTaxInformation;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsRefNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsPeriodYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsTransactionID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsTransactionDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsPaymentMethod;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsBatchID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsSystemID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaymentsSourceID;
        private System.Windows.Forms.DataGridViewButtonColumn PaymentsLines;
        private System.Windows.Forms.DataGridViewButtonColumn PaymentsSettlement;
        private System.Windows.Forms.DataGridViewButtonColumn PaymentsDocumentTotals;
        private System.Windows.Forms.DataGridView gridMovementTypeTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn MovementTypeTableCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn MovementTypeTableDescription;
        private System.Windows.Forms.DataGridView gridPhysicalStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockWarehouseID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockLocationID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockStockAccountNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockProductType;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockProductStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockStockAccountCommodityCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockOwnerID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockUOMPhysicalStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockUOMToUOMBaseConversionFactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockUnitPriceBegin;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockUnitPriceEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockOpeningStockQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockOpeningStockValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockClosingStockQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhysicalStockClosingStockValue;
        private System.Windows.Forms.DataGridViewButtonColumn PhysicalStockStockCharacteristics;
        private System.Windows.Forms.SplitContainer splitMovementOfGoods;
        private System.Windows.Forms.DataGridView gridMovementOfGoods;
        private System.Windows.Forms.SplitContainer splitMovementOfGoodsBottom;
        private System.Windows.Forms.GroupBox groupBoxStockMovementLine;
        private System.Windows.Forms.DataGridView gridMovementOfGoodsLine;
        private System.Windows.Forms.GroupBox groupBoxStockMovementLineAdditions;
        private System.Windows.Forms.DataGridView gridMovementOfGoodsLineTaxes;
        private System.Windows.Forms.Label lblTotalQuantityIssuedMovementOfGoods;
        private System.Windows.Forms.Label lblTotalQuantityReceivedMovementOfGoods;
        private System.Windows.Forms.Label lblNumberOfMovementOfGoods;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementPostingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementPostingTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementTaxPointDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementType;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementSourceID;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementSystemID;
        private System.Windows.Forms.DataGridViewButtonColumn StockMovementDocumentReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineAccountID;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTransactionID;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineCustomerID;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineSupplierID;
        private System.Windows.Forms.DataGridViewButtonColumn StockMovementLineShipTo;
        private System.Windows.Forms.DataGridViewButtonColumn StockMovementLineShipFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineStockAccountNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineUnitOfMeasure;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineUOMToUOMPhysicalStockConversion;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineBookValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineSubtype;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineComments;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxInformation;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxType;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxPercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxBaseDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxAmountCurrencyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxAmountCurrencyAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxAmountExchangeRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxExemptionReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn StockMovementLineTaxDeclarationPeriod;
    }
}
