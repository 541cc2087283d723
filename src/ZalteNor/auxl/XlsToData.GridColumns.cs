/*
 * Builds the column layouts of the form's DataGridView controls, and each method rebuilds its grid
 * from scratch every time it runs. Contragents, GL accounts and payments each have two grids. The
 * first is a text-only grid that is locked to a fixed set of rows and then handed to
 * Util.xlsSetColNamesToGrid. The Data variant uses check box, combo box and button columns, plus
 * hidden helper columns. Products has a text-only grid of the same kind. Each method checks
 * mf.HideOptional after adding its columns, and when it is true it hides a chosen set of columns.
 * A column's position in the AddRange array, not in the declarations, fixes its Index.
 */
using ExcelDataReader;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;

namespace ZalteNor.auxl
{
    public partial class XlsToData : Form
    {
        /// <summary>
        /// Fills dgvContragents with 22 text columns. Every column except AccountID and the four
        /// balance columns gets a DataPropertyName. Those five have only a Name, so binding a data
        /// source never fills them, and their cells are reached by name or index.
        /// </summary>
        private void setGridColumnsContragents()
        {
            // Clearing first makes a repeated call replace the old layout. Without it, AddRange
            // would append a second copy of every column.
            dgvContragents.Columns.Clear();

            // Every column is a new instance because a DataGridViewColumn can belong to only one
            // grid. Reusing these objects for dgvContragentsData would throw when they were added
            // there.
            DataGridViewTextBoxColumn dgvtbID2 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvRegistrationNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvNameLatin = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvAddressCity = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvAddressCountry = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvContactFirstName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvContactLastName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvContactOtherTitles = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvTaxRegistrationTaxRegistrationNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvBankAccountIBAN = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvRelatedParty = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvRelatedPartyStartDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvRelatedPartyEndDate = new DataGridViewTextBoxColumn();

            // Customer and Supplier are plain text columns here, so any cell text is kept as
            // typed. The Data grid renders the same names as check boxes.
            DataGridViewTextBoxColumn dgvCustomer = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvSupplier = new DataGridViewTextBoxColumn();

            // AccountID and the balances are declared without DataPropertyName further down; they
            // carry values only by Name.
            DataGridViewTextBoxColumn dgvAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvOpeningDebitBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvOpeningCreditBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvClosingDebitBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvClosingCreditBalance = new DataGridViewTextBoxColumn();

            // IDEl is bound and visible whatever mf.HideOptional says. The Data grid's counterpart
            // is a hidden, unbound column named idel in lower case.
            DataGridViewTextBoxColumn IDEl = new DataGridViewTextBoxColumn();

            // ID2 is configured first but is not first on screen; the AddRange array below puts it
            // at index 13.
            dgvtbID2.HeaderText = "ID2";
            dgvtbID2.Name = "ID2";
            dgvtbID2.DataPropertyName = "ID2";

            // Each block sets three things. HeaderText is the Bulgarian caption the user sees,
            // Name is the key for Columns[...] lookups, and DataPropertyName is the source
            // property used when the grid is bound.
            dgvRegistrationNumber.HeaderText = "Уникален ИД на компанията";
            dgvRegistrationNumber.Name = "RegistrationNumber";
            dgvRegistrationNumber.DataPropertyName = "RegistrationNumber";

            dgvName.HeaderText = "Име";
            dgvName.Name = "Name";
            dgvName.DataPropertyName = "Name";

            // This header starts with "/ " rather than the "*" marker, and the column is not in
            // the hidden set below.
            dgvNameLatin.HeaderText = "/ Име(латиница)";
            dgvNameLatin.Name = "NameLatin";
            dgvNameLatin.DataPropertyName = "NameLatin";

            dgvCustomer.HeaderText = "Клиент";
            dgvCustomer.Name = "Customer";
            dgvCustomer.DataPropertyName = "Customer";

            dgvSupplier.HeaderText = "Доставчик";
            dgvSupplier.Name = "Supplier";
            dgvSupplier.DataPropertyName = "Supplier";

            dgvAddressCity.HeaderText = "Адрес - Град";
            dgvAddressCity.Name = "AddressCity";
            dgvAddressCity.DataPropertyName = "AddressCity";

            dgvAddressCountry.HeaderText = "Адрес - Държава";
            dgvAddressCountry.Name = "AddressCountry";
            dgvAddressCountry.DataPropertyName = "AddressCountry";

            // The "*" prefix on this header and the six after it marks exactly the seven columns
            // that the mf.HideOptional branch hides in this method.
            dgvContactFirstName.HeaderText = "*Контакт - Име";
            dgvContactFirstName.Name = "ContactFirstName";
            dgvContactFirstName.DataPropertyName = "ContactFirstName";

            dgvContactLastName.HeaderText = "*Контакт - Фамилия";
            dgvContactLastName.Name = "ContactLastName";
            dgvContactLastName.DataPropertyName = "ContactLastName";

            dgvContactOtherTitles.HeaderText = "*Контакт - Длъжност";
            dgvContactOtherTitles.Name = "ContactOtherTitles";
            dgvContactOtherTitles.DataPropertyName = "ContactOtherTitles";

            dgvTaxRegistrationTaxRegistrationNumber.HeaderText = "*Данъчна регистрация - Дан. номер";
            dgvTaxRegistrationTaxRegistrationNumber.Name = "TaxRegistrationTaxRegistrationNumber";
            dgvTaxRegistrationTaxRegistrationNumber.DataPropertyName = "TaxRegistrationTaxRegistrationNumber";

            dgvBankAccountIBAN.HeaderText = "*Банкова с-ка - IBAN";
            dgvBankAccountIBAN.Name = "BankAccountIBAN";
            dgvBankAccountIBAN.DataPropertyName = "BankAccountIBAN";

            dgvRelatedParty.HeaderText = "Свързано лице";
            dgvRelatedParty.Name = "RelatedParty";
            dgvRelatedParty.DataPropertyName = "RelatedParty";

            dgvRelatedPartyStartDate.HeaderText = "*Свързано лице нач. дата";
            dgvRelatedPartyStartDate.Name = "RelatedPartyStartDate";
            dgvRelatedPartyStartDate.DataPropertyName = "RelatedPartyStartDate";

            dgvRelatedPartyEndDate.HeaderText = "*Свързано лице крайна дата";
            dgvRelatedPartyEndDate.Name = "RelatedPartyEndDate";
            dgvRelatedPartyEndDate.DataPropertyName = "RelatedPartyEndDate";

            // From here on the columns get no DataPropertyName, so binding leaves them empty.
            dgvAccountID.HeaderText = "Аналитична с-ка";
            dgvAccountID.Name = "AccountID";

            dgvOpeningDebitBalance.HeaderText = "Начално Дебитно салдо";
            dgvOpeningDebitBalance.Name = "OpeningDebitBalance";

            dgvOpeningCreditBalance.HeaderText = "Начално Кредитно салдо";
            dgvOpeningCreditBalance.Name = "OpeningCreditBalance";

            dgvClosingDebitBalance.HeaderText = "Крайно Дебитно салдо";
            dgvClosingDebitBalance.Name = "ClosingDebitBalance";

            dgvClosingCreditBalance.HeaderText = "Крайно Кредитно салдо";
            dgvClosingCreditBalance.Name = "ClosingCreditBalance";

            IDEl.HeaderText = "Уникален номер - Контрагент";
            IDEl.Name = "IDEl";
            IDEl.DataPropertyName = "IDEl";

            // Display order and Index follow this array: RegistrationNumber 0, Name 1, NameLatin
            // 2, AddressCity 3, AddressCountry 4, the contact fields 5–7, tax number 8, IBAN 9,
            // RelatedParty 10–12, ID2 13, Customer 14, Supplier 15, AccountID 16, balances 17–20,
            // IDEl 21.
            dgvContragents.Columns.AddRange(new DataGridViewColumn[]
            { dgvRegistrationNumber, dgvName, dgvNameLatin,
                dgvAddressCity, dgvAddressCountry,
                dgvContactFirstName, dgvContactLastName, dgvContactOtherTitles,
                dgvTaxRegistrationTaxRegistrationNumber,
                dgvBankAccountIBAN, dgvRelatedParty, dgvRelatedPartyStartDate, dgvRelatedPartyEndDate,
                dgvtbID2, dgvCustomer, dgvSupplier,
                dgvAccountID, dgvOpeningDebitBalance,
                dgvOpeningCreditBalance, dgvClosingDebitBalance, dgvClosingCreditBalance,
                IDEl

            });

            // Visible = false only hides a column. It stays in Columns with the same Index and
            // keeps its cell values, so index 21 is still IDEl with the optional columns hidden.
            if (mf.HideOptional)
            {
                dgvContactFirstName.Visible = false;
                dgvContactLastName.Visible = false;
                dgvContactOtherTitles.Visible = false;

                dgvTaxRegistrationTaxRegistrationNumber.Visible = false;
                dgvBankAccountIBAN.Visible = false;

                dgvRelatedPartyStartDate.Visible = false;
                dgvRelatedPartyEndDate.Visible = false;
            }

            // RowCount counts the new-row placeholder while AllowUserToAddRows is still true, and
            // disabling it afterwards removes that placeholder. Swapping these two lines changes
            // how many editable rows remain. Once this runs the user cannot add or delete rows.
            dgvContragents.RowCount = 2;
            dgvContragents.AllowUserToAddRows = false;
            dgvContragents.AllowUserToDeleteRows = false;

            // Called last, after columns, row count and row locking are all set, so it works on
            // the finished layout.
            Util.xlsSetColNamesToGrid(dgvContragents);
        }

        /// <summary>
        /// Builds dgvContragentsData with 20 typed columns. Unlike setGridColumnsContragents, it
        /// neither sets RowCount nor calls Util.xlsSetColNamesToGrid, so its rows come entirely
        /// from whatever fills the grid later. Where the text grid has separate address, contact,
        /// tax and bank fields, this grid has one button column per group.
        /// </summary>
        private void setGridColumnsContragentsData()
        {
            dgvContragentsData.Columns.Clear();

            DataGridViewTextBoxColumn dgvtbID2 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvRegistrationNumber = new DataGridViewTextBoxColumn();
            // RegistrationNumberOnly is bound but hidden and has no header, so a bound value is
            // carried in each row without being shown.
            DataGridViewTextBoxColumn dgvRegistrationNumberOnly = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvNameLatin = new DataGridViewTextBoxColumn();
            // Check box cells show the bound value as a check state, so Customer and Supplier
            // values must convert to a boolean for the grid to display them.
            DataGridViewCheckBoxColumn dgvCustomer = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxColumn dgvSupplier = new DataGridViewCheckBoxColumn();
            // A button cell shows its bound value as the button text. Editing happens through the
            // grid's cell-click events, not by typing in the cell.
            DataGridViewButtonColumn dgvAddress = new DataGridViewButtonColumn();
            DataGridViewButtonColumn dgvContact = new DataGridViewButtonColumn();
            DataGridViewButtonColumn dgvTaxRegistration = new DataGridViewButtonColumn();
            DataGridViewButtonColumn dgvBankAccount = new DataGridViewButtonColumn();
            DataGridViewComboBoxColumn dgvRelatedParty = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn dgvRelatedPartyStartDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvRelatedPartyEndDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvOpeningDebitBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvOpeningCreditBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvClosingDebitBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvClosingCreditBalance = new DataGridViewTextBoxColumn();
            // idel has no header and no DataPropertyName, and it is hidden below. It is reached
            // only by its Name or by index 19.
            DataGridViewTextBoxColumn idel = new DataGridViewTextBoxColumn();


            dgvtbID2.HeaderText = "ID2";
            dgvtbID2.Name = "ID2";
            dgvtbID2.DataPropertyName = "ID2";

            dgvRegistrationNumber.HeaderText = "Уникален ИД на компанията";
            dgvRegistrationNumber.Name = "RegistrationNumber";
            dgvRegistrationNumber.DataPropertyName = "RegistrationNumber";

            // Only Name, DataPropertyName and Visible are set, so the header stays blank; it is
            // never seen anyway.
            dgvRegistrationNumberOnly.Name = "RegistrationNumberOnly";
            dgvRegistrationNumberOnly.DataPropertyName = "RegistrationNumberOnly";
            dgvRegistrationNumberOnly.Visible = false;
            dgvName.HeaderText = "Име";
            dgvName.Name = "Name";
            dgvName.DataPropertyName = "Name";

            // The header carries the "*" marker, but the mf.HideOptional branch below does not
            // list this column, so it stays visible in every mode.
            dgvNameLatin.HeaderText = "*Име(латиница)";
            dgvNameLatin.Name = "NameLatin";
            dgvNameLatin.DataPropertyName = "NameLatin";

            dgvCustomer.HeaderText = "Клиент";
            dgvCustomer.Name = "Customer";
            dgvCustomer.DataPropertyName = "Customer";

            dgvSupplier.HeaderText = "Доставчик";
            dgvSupplier.Name = "Supplier";
            dgvSupplier.DataPropertyName = "Supplier";

            // Address replaces the AddressCity and AddressCountry text columns of dgvContragents
            // with a single button.
            dgvAddress.HeaderText = "Адрес";
            dgvAddress.Name = "Address";
            dgvAddress.DataPropertyName = "Address";

            dgvContact.HeaderText = "*Контакти";
            dgvContact.Name = "Contact";
            dgvContact.DataPropertyName = "Contact";

            dgvTaxRegistration.HeaderText = "*Данъчна регистрация";
            dgvTaxRegistration.Name = "TaxRegistration";
            dgvTaxRegistration.DataPropertyName = "TaxRegistration";

            dgvBankAccount.HeaderText = "*Банкови с-ки";
            dgvBankAccount.Name = "BankAccount";
            dgvBankAccount.DataPropertyName = "BankAccount";

            dgvRelatedParty.HeaderText = "Свързано лице";
            dgvRelatedParty.Name = "RelatedParty";
            // The combo offers only "N" and "Y". A bound value that is not in Items cannot be
            // displayed, and the grid reports it through its DataError event.
            dgvRelatedParty.Items.AddRange(new object[] { "N", "Y" });
            dgvRelatedParty.DataPropertyName = "RelatedParty";

            dgvRelatedPartyStartDate.HeaderText = "*Свързано лице нач. дата";
            dgvRelatedPartyStartDate.Name = "RelatedPartyStartDate";
            dgvRelatedPartyStartDate.DataPropertyName = "RelatedPartyStartDate";

            dgvRelatedPartyEndDate.HeaderText = "*Свързано лице крайна дата";
            dgvRelatedPartyEndDate.Name = "RelatedPartyEndDate";
            dgvRelatedPartyEndDate.DataPropertyName = "RelatedPartyEndDate";

            // As in the text grid, AccountID and the four balances are unbound and addressed by
            // Name.
            dgvAccountID.HeaderText = "Аналитична с-ка";
            dgvAccountID.Name = "AccountID";

            dgvOpeningDebitBalance.HeaderText = "Начално Дебитно салдо";
            dgvOpeningDebitBalance.Name = "OpeningDebitBalance";

            dgvOpeningCreditBalance.HeaderText = "Начално Кредитно салдо";
            dgvOpeningCreditBalance.Name = "OpeningCreditBalance";

            dgvClosingDebitBalance.HeaderText = "Крайно Дебитно салдо";
            dgvClosingDebitBalance.Name = "ClosingDebitBalance";

            dgvClosingCreditBalance.HeaderText = "Крайно Кредитно салдо";
            dgvClosingCreditBalance.Name = "ClosingCreditBalance";

            idel.Name = "idel";
            idel.Visible = false;


            // Indices here differ from dgvContragents: RegistrationNumberOnly takes index 1, the
            // four buttons sit at 4–7, RelatedParty is 8, ID2 is 11 and idel is 19. Code that
            // shares column numbers between the two grids would read the wrong cells.
            dgvContragentsData.Columns.AddRange(new DataGridViewColumn[]
            { dgvRegistrationNumber, dgvRegistrationNumberOnly, dgvName, dgvNameLatin,
                dgvAddress, dgvContact, dgvTaxRegistration, dgvBankAccount,
                dgvRelatedParty, dgvRelatedPartyStartDate,
                dgvRelatedPartyEndDate, dgvtbID2, dgvCustomer, dgvSupplier, dgvAccountID, dgvOpeningDebitBalance,
                dgvOpeningCreditBalance, dgvClosingDebitBalance, dgvClosingCreditBalance,
                idel
            });

            // Hides five columns, while the text grid hides seven. The three contact fields
            // collapse into the single Contact button here, and Address stays visible just as
            // AddressCity and AddressCountry do.
            if (mf.HideOptional)
            {
                dgvContact.Visible = false;
                dgvTaxRegistration.Visible = false;
                dgvBankAccount.Visible = false;
                dgvRelatedPartyStartDate.Visible = false;
                dgvRelatedPartyEndDate.Visible = false;
            }
        }

        /// <summary>
        /// Fills dgvGLAccounts with 10 text columns, none of them bound, so every cell is read or
        /// written by Name or index. It ends with the same fixed-row setup and
        /// Util.xlsSetColNamesToGrid call as the contragents text grid.
        /// </summary>
        private void setGridColumnsGLAccounts()
        {
            dgvGLAccounts.Columns.Clear();

            DataGridViewTextBoxColumn dgvTaxpayerAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvAccountDescription = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvGroupingCategory = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvGroupingCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvAccountCreationDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvOpeningDebitBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvOpeningCreditBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvClosingDebitBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvClosingCreditBalance = new DataGridViewTextBoxColumn();

            // Two account-code columns sit side by side: TaxpayerAccountID is headed as the firm's
            // own account and AccountID as the НАП account.
            dgvTaxpayerAccountID.HeaderText = "С-ка от фирмата";
            dgvTaxpayerAccountID.Name = "TaxpayerAccountID";

            dgvAccountDescription.HeaderText = "Име с-ка от фирмата";
            dgvAccountDescription.Name = "AccountDescription";

            dgvAccountID.HeaderText = "С-ка НАП";
            dgvAccountID.Name = "AccountID";

            // The three "*" headers starting here are exactly the columns hidden when
            // mf.HideOptional is true.
            dgvGroupingCategory.HeaderText = "*Категория групиране";
            dgvGroupingCategory.Name = "GroupingCategory";

            dgvGroupingCode.HeaderText = "*Код категория групиране";
            dgvGroupingCode.Name = "GroupingCode";

            dgvAccountCreationDate.HeaderText = "*Дата създаване с-ка";
            dgvAccountCreationDate.Name = "AccountCreationDate";

            dgvOpeningDebitBalance.HeaderText = "Начално Дебитно салдо";
            dgvOpeningDebitBalance.Name = "OpeningDebitBalance";

            dgvOpeningCreditBalance.HeaderText = "Начално Кредитно салдо";
            dgvOpeningCreditBalance.Name = "OpeningCreditBalance";

            dgvClosingDebitBalance.HeaderText = "Крайно Дебитно салдо";
            dgvClosingDebitBalance.Name = "ClosingDebitBalance";

            dgvClosingCreditBalance.HeaderText = "Крайно Кредитно салдо";
            dgvClosingCreditBalance.Name = "ClosingCreditBalance";

            // Order fixes indices 0–9: TaxpayerAccountID 0, AccountDescription 1, AccountID 2,
            // GroupingCategory 3, GroupingCode 4, AccountCreationDate 5, then the four balances at
            // 6–9.
            dgvGLAccounts.Columns.AddRange(new DataGridViewColumn[]
            { dgvTaxpayerAccountID, dgvAccountDescription, dgvAccountID, dgvGroupingCategory,
                dgvGroupingCode, dgvAccountCreationDate, dgvOpeningDebitBalance,
                dgvOpeningCreditBalance, dgvClosingDebitBalance, dgvClosingCreditBalance
            });

            // Hiding keeps the indices from the array above, so the balances stay at 6–9 either
            // way.
            if (mf.HideOptional)
            {
                dgvGroupingCategory.Visible = false;
                dgvGroupingCode.Visible = false;
                dgvAccountCreationDate.Visible = false;
            }

            // Same order rule as in the contragents text grid: RowCount is set while the new-row
            // placeholder still counts, and then adding and deleting are switched off.
            dgvGLAccounts.RowCount = 2;
            dgvGLAccounts.AllowUserToAddRows = false;
            dgvGLAccounts.AllowUserToDeleteRows = false;

            // Runs after the grid is fully laid out and locked.
            Util.xlsSetColNamesToGrid(dgvGLAccounts);
        }

        /// <summary>
        /// Builds dgvGLAccountsData from the same ten columns plus an AccountType combo at index 5.
        /// Every later column shifts by one compared with dgvGLAccounts, for example
        /// AccountCreationDate is 5 there and 6 here, and ClosingCreditBalance is 9 there and 10
        /// here.
        /// </summary>
        private void setGridColumnsGLAccountsData()
        {
            dgvGLAccountsData.Columns.Clear();

            DataGridViewTextBoxColumn dgvTaxpayerAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvAccountDescription = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvGroupingCategory = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvGroupingCode = new DataGridViewTextBoxColumn();
            DataGridViewComboBoxColumn dgvAccountType = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn dgvAccountCreationDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvOpeningDebitBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvOpeningCreditBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvClosingDebitBalance = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvClosingCreditBalance = new DataGridViewTextBoxColumn();

            dgvTaxpayerAccountID.HeaderText = "С-ка от фирмата";
            dgvTaxpayerAccountID.Name = "TaxpayerAccountID";
            // Text box columns sort automatically by default, so NotSortable keeps clicks on this
            // header from reordering the rows.
            dgvTaxpayerAccountID.Resizable = DataGridViewTriState.True;
            dgvTaxpayerAccountID.SortMode = DataGridViewColumnSortMode.NotSortable;

            dgvAccountDescription.HeaderText = "Име с-ка от фирмата";
            dgvAccountDescription.Name = "AccountDescription";

            dgvAccountID.HeaderText = "С-ка НАП";
            dgvAccountID.Name = "AccountID";

            dgvGroupingCategory.HeaderText = "*Категория групиране";
            dgvGroupingCategory.Name = "GroupingCategory";

            dgvGroupingCode.HeaderText = "*Код категория групиране";
            dgvGroupingCode.Name = "GroupingCode";

            dgvAccountType.HeaderText = "Тип сметка";
            dgvAccountType.Name = "AccountType";
            dgvAccountType.Resizable = DataGridViewTriState.True;
            // Combo box columns default to NotSortable, so Automatic opts this column into
            // header-click sorting. Among the explicitly configured columns it is the only one
            // made sortable.
            dgvAccountType.SortMode = DataGridViewColumnSortMode.Automatic;
            // The choices come from Util.getAllAccountType() and are copied into Items once, when
            // the grid is built. A cell value missing from that list raises the grid's DataError
            // event when displayed.
            dgvAccountType.Items.AddRange(Util.getAllAccountType());

            dgvAccountCreationDate.HeaderText = "*Дата създаване с-ка";
            dgvAccountCreationDate.Name = "AccountCreationDate";

            // Each balance column gets its own new style object, so changing one column's style
            // does not affect the others. "N2" applies only to numeric cell values: 1234.5 shows
            // with two decimals and culture-specific group and decimal separators, while a string
            // value is shown unchanged. A null NullValue leaves empty cells blank.
            dgvOpeningDebitBalance.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Format = "N2",
                NullValue = null
            };
            dgvOpeningDebitBalance.HeaderText = "Начално Дебитно салдо";
            dgvOpeningDebitBalance.Name = "OpeningDebitBalance";

            dgvOpeningCreditBalance.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Format = "N2",
                NullValue = null
            };
            dgvOpeningCreditBalance.HeaderText = "Начално Кредитно салдо";
            dgvOpeningCreditBalance.Name = "OpeningCreditBalance";

            dgvClosingDebitBalance.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Format = "N2",
                NullValue = null
            };
            dgvClosingDebitBalance.HeaderText = "Крайно Дебитно салдо";
            dgvClosingDebitBalance.Name = "ClosingDebitBalance";

            dgvClosingCreditBalance.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Format = "N2",
                NullValue = null
            };
            dgvClosingCreditBalance.HeaderText = "Крайно Кредитно салдо";
            dgvClosingCreditBalance.Name = "ClosingCreditBalance";

            // Eleven columns in this order: AccountType is index 5 and the balances occupy 7–10.
            dgvGLAccountsData.Columns.AddRange(new DataGridViewColumn[]
            { dgvTaxpayerAccountID, dgvAccountDescription, dgvAccountID, dgvGroupingCategory,
                dgvGroupingCode, dgvAccountType, dgvAccountCreationDate, dgvOpeningDebitBalance,
                dgvOpeningCreditBalance, dgvClosingDebitBalance, dgvClosingCreditBalance
            });

            // Hides the same three "*" columns as dgvGLAccounts; AccountType stays visible.
            if (mf.HideOptional)
            {
                dgvGroupingCategory.Visible = false;
                dgvGroupingCode.Visible = false;
                dgvAccountCreationDate.Visible = false;
            }
        }

        /// <summary>
        /// Fills dgvPayments with 20 unbound text columns and locks it to a fixed set of rows.
        /// Fields that dgvPaymentsData groups behind buttons appear here as separate flat columns.
        /// </summary>
        private void setGridColumnsPayments()
        {
            dgvPayments.Columns.Clear();

            DataGridViewTextBoxColumn dgvPaymentsRefNo = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsPeriod = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsPeriodYear = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsTransactionID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsTransactionDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsPaymentMethod = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsDescription = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsBatchID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsSystemID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsSourceID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsLinesAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsLinesCustomerID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsLinesSupplierID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsLinesDebitCreditIndicator = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsLinesAmount = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsLinesCurrency = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsLinesForeignAmount = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsSettlementAmount = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsDocumentTotalsGrossTotal = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn IDEl = new DataGridViewTextBoxColumn();

            dgvPaymentsRefNo.HeaderText = "Референтен номер";
            dgvPaymentsRefNo.Name = "PaymentsRefNo";

            // Every "*" header in this method marks a column that the mf.HideOptional branch
            // hides. There are seven of them, the first two being the period fields.
            dgvPaymentsPeriod.HeaderText = "*Счетоводен период";
            dgvPaymentsPeriod.Name = "PaymentsPeriod";

            dgvPaymentsPeriodYear.HeaderText = "*Година на счетоводния период";
            dgvPaymentsPeriodYear.Name = "PaymentsPeriodYear";

            dgvPaymentsTransactionID.HeaderText = "Transaction ID";
            dgvPaymentsTransactionID.Name = "PaymentsTransactionID";

            dgvPaymentsTransactionDate.HeaderText = "Дата на документа";
            dgvPaymentsTransactionDate.Name = "PaymentsTransactionDate";

            dgvPaymentsPaymentMethod.HeaderText = "Метод на плащане";
            dgvPaymentsPaymentMethod.Name = "PaymentsPaymentMethod";

            dgvPaymentsDescription.HeaderText = "Описание на плащането";
            dgvPaymentsDescription.Name = "PaymentsDescription";

            dgvPaymentsBatchID.HeaderText = "*Batch ID";
            dgvPaymentsBatchID.Name = "PaymentsBatchID";

            dgvPaymentsSystemID.HeaderText = "*System ID";
            dgvPaymentsSystemID.Name = "PaymentsSystemID";

            dgvPaymentsSourceID.HeaderText = "*Source ID";
            dgvPaymentsSourceID.Name = "PaymentsSourceID";

            // The seven "Ред на плащане" (payment line) columns from here to
            // PaymentsLinesForeignAmount are flat fields that dgvPaymentsData shows behind its
            // single PaymentsLines button.
            dgvPaymentsLinesAccountID.HeaderText = "Ред на плащане - Код на счетоводна сметка";
            dgvPaymentsLinesAccountID.Name = "PaymentsLinesAccountID";

            dgvPaymentsLinesCustomerID.HeaderText = "Ред на плащане - Клиент - уникален код(ДДС номер, ЕИК,...)";
            dgvPaymentsLinesCustomerID.Name = "PaymentsLinesCustomerID";

            dgvPaymentsLinesSupplierID.HeaderText = "Ред на плащане - Доставчик - уникален код(ДДС номер, ЕИК,...)";
            dgvPaymentsLinesSupplierID.Name = "PaymentsLinesSupplierID";

            // The header asks for D or C, but this is a plain text column and nothing here
            // restricts what is typed.
            dgvPaymentsLinesDebitCreditIndicator.HeaderText = "Ред на плащане - Дебитна(D) или Кредитна(C) сума";
            dgvPaymentsLinesDebitCreditIndicator.Name = "PaymentsLinesDebitCreditIndicator";

            dgvPaymentsLinesAmount.HeaderText = "Ред на плащане - Сума на трансакцията";
            dgvPaymentsLinesAmount.Name = "PaymentsLinesAmount";

            dgvPaymentsLinesCurrency.HeaderText = "Ред на плащане - Валута";
            dgvPaymentsLinesCurrency.Name = "PaymentsLinesCurrency";

            dgvPaymentsLinesForeignAmount.HeaderText = "Ред на плащане - Сума в чужда валута";
            dgvPaymentsLinesForeignAmount.Name = "PaymentsLinesForeignAmount";

            // SettlementAmount and DocumentTotalsGrossTotal correspond to the PaymentsSettlement
            // and PaymentsDocumentTotals buttons of dgvPaymentsData. Both are optional and are
            // hidden below.
            dgvPaymentsSettlementAmount.HeaderText = "*Сетълмент - Сума";
            dgvPaymentsSettlementAmount.Name = "PaymentsSettlementAmount";

            dgvPaymentsDocumentTotalsGrossTotal.HeaderText = "*Тотали - Обща сума";
            dgvPaymentsDocumentTotalsGrossTotal.Name = "PaymentsDocumentTotalsGrossTotal";

            // IDEl uses the same header as in dgvContragents but has no DataPropertyName here, so
            // it is reached only by Name or index 19.
            IDEl.HeaderText = "Уникален номер - Контрагент";
            IDEl.Name = "IDEl";

            // Indices follow this array: RefNo 0, the period fields 1–2, TransactionID 3, the IDs
            // BatchID, SystemID and SourceID at 7–9, the line fields 10–16, SettlementAmount 17,
            // GrossTotal 18, IDEl 19.
            dgvPayments.Columns.AddRange(new DataGridViewColumn[]
            {
                dgvPaymentsRefNo, dgvPaymentsPeriod, dgvPaymentsPeriodYear, dgvPaymentsTransactionID,
                dgvPaymentsTransactionDate, dgvPaymentsPaymentMethod, dgvPaymentsDescription, dgvPaymentsBatchID,
                dgvPaymentsSystemID, dgvPaymentsSourceID, dgvPaymentsLinesAccountID, dgvPaymentsLinesCustomerID,
                dgvPaymentsLinesSupplierID, dgvPaymentsLinesDebitCreditIndicator, dgvPaymentsLinesAmount,
                dgvPaymentsLinesCurrency, dgvPaymentsLinesForeignAmount, dgvPaymentsSettlementAmount,
                dgvPaymentsDocumentTotalsGrossTotal, IDEl
            });

            // Hides the seven "*" columns but keeps their indices, so the payment-line fields stay
            // at 10–16.
            if (mf.HideOptional)
            {
                dgvPaymentsPeriod.Visible = false;
                dgvPaymentsPeriodYear.Visible = false;

                dgvPaymentsBatchID.Visible = false;
                dgvPaymentsSystemID.Visible = false;
                dgvPaymentsSourceID.Visible = false;

                dgvPaymentsSettlementAmount.Visible = false;
                dgvPaymentsDocumentTotalsGrossTotal.Visible = false;
            }

            // Same fixed-row setup as the other text grids; the user can neither add nor delete
            // rows afterwards.
            dgvPayments.RowCount = 2;
            dgvPayments.AllowUserToAddRows = false;
            dgvPayments.AllowUserToDeleteRows = false;

            Util.xlsSetColNamesToGrid(dgvPayments);
        }

        /// <summary>
        /// Builds dgvPaymentsData with 14 columns. The first ten text columns match indices 0–9 of
        /// dgvPayments, then come three button columns and a hidden idel. None of them is bound,
        /// and there is no row setup or Util.xlsSetColNamesToGrid call.
        /// </summary>
        private void setGridColumnsPaymentsData()
        {
            dgvPaymentsData.Columns.Clear();

            DataGridViewTextBoxColumn dgvPaymentsRefNo = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsPeriod = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsPeriodYear = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsTransactionID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsTransactionDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsPaymentMethod = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsDescription = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsBatchID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsSystemID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvPaymentsSourceID = new DataGridViewTextBoxColumn();
            // No Text is set and UseColumnTextForButtonValue keeps its default, so each button
            // shows its own cell value and stays blank until code stores one.
            DataGridViewButtonColumn dgvPaymentsLines = new DataGridViewButtonColumn();
            DataGridViewButtonColumn dgvPaymentsSettlement = new DataGridViewButtonColumn();
            DataGridViewButtonColumn dgvPaymentsDocumentTotals = new DataGridViewButtonColumn();
            // Here idel is a hidden button column, whereas in dgvContragentsData it is a text
            // column. Its cells are DataGridViewButtonCell objects even though they are never
            // shown.
            DataGridViewButtonColumn idel = new DataGridViewButtonColumn();

            dgvPaymentsRefNo.HeaderText = "Референтен номер";
            dgvPaymentsRefNo.Name = "PaymentsRefNo";

            dgvPaymentsPeriod.HeaderText = "*Счетоводен период";
            dgvPaymentsPeriod.Name = "PaymentsPeriod";

            dgvPaymentsPeriodYear.HeaderText = "*Година на счетоводния период";
            dgvPaymentsPeriodYear.Name = "PaymentsPeriodYear";

            dgvPaymentsTransactionID.HeaderText = "Transaction ID";
            dgvPaymentsTransactionID.Name = "PaymentsTransactionID";

            dgvPaymentsTransactionDate.HeaderText = "Дата на документа";
            dgvPaymentsTransactionDate.Name = "PaymentsTransactionDate";

            dgvPaymentsPaymentMethod.HeaderText = "Метод на плащане";
            dgvPaymentsPaymentMethod.Name = "PaymentsPaymentMethod";

            dgvPaymentsDescription.HeaderText = "Описание на плащането";
            dgvPaymentsDescription.Name = "PaymentsDescription";

            dgvPaymentsBatchID.HeaderText = "*Batch ID";
            dgvPaymentsBatchID.Name = "PaymentsBatchID";

            dgvPaymentsSystemID.HeaderText = "*System ID";
            dgvPaymentsSystemID.Name = "PaymentsSystemID";

            dgvPaymentsSourceID.HeaderText = "*Source ID";
            dgvPaymentsSourceID.Name = "PaymentsSourceID";

            dgvPaymentsLines.HeaderText = "Редове на плащането";
            dgvPaymentsLines.Name = "PaymentsLines";

            dgvPaymentsSettlement.HeaderText = "*Сетълмент";
            dgvPaymentsSettlement.Name = "PaymentsSettlement";

            dgvPaymentsDocumentTotals.HeaderText = "*Тотали";
            dgvPaymentsDocumentTotals.Name = "PaymentsDocumentTotals";

            idel.Name = "idel";
            idel.Visible = false;

            // PaymentsLines lands at index 10, PaymentsSettlement at 11, PaymentsDocumentTotals at
            // 12 and idel at 13. From index 10 onward these positions do not line up with
            // dgvPayments.
            dgvPaymentsData.Columns.AddRange(new DataGridViewColumn[]
            {
                dgvPaymentsRefNo, dgvPaymentsPeriod, dgvPaymentsPeriodYear, dgvPaymentsTransactionID, dgvPaymentsTransactionDate,
                dgvPaymentsPaymentMethod, dgvPaymentsDescription, dgvPaymentsBatchID, dgvPaymentsSystemID, dgvPaymentsSourceID,
                dgvPaymentsLines, dgvPaymentsSettlement, dgvPaymentsDocumentTotals, idel
            });

            // Hides the same optional groups as dgvPayments: five text columns plus the Settlement
            // and DocumentTotals buttons. PaymentsLines stays visible.
            if (mf.HideOptional)
            {
                dgvPaymentsPeriod.Visible = false;
                dgvPaymentsPeriodYear.Visible = false;
                dgvPaymentsBatchID.Visible = false;
                dgvPaymentsSystemID.Visible = false;
                dgvPaymentsSourceID.Visible = false;
                dgvPaymentsSettlement.Visible = false;
                dgvPaymentsDocumentTotals.Visible = false;
            }
        }

        /// <summary>
        /// Fills dgvProducts with 11 unbound text columns, hides the five "*" columns when
        /// mf.HideOptional is true, and then applies the same fixed-row lock and
        /// Util.xlsSetColNamesToGrid call as the other text grids.
        /// </summary>
        private void setGridColumnsProducts()
        {
            dgvProducts.Columns.Clear();

            DataGridViewTextBoxColumn dgvProductCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvGoodsServicesID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvProductGroup = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvProductDescription = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvProductCommodityCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvProductNumberCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvProductValuationMethod = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvProductUOMBase = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvProductUOMStandard = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvProductUOMToUOMBaseConversionFactor = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgvProductTaxCode = new DataGridViewTextBoxColumn();

            dgvProductCode.HeaderText = "Код";
            dgvProductCode.Name = "ProductCode";

            dgvGoodsServicesID.HeaderText = "*Продукт/Услуга";
            dgvGoodsServicesID.Name = "GoodsServicesID";

            dgvProductGroup.HeaderText = "*Група";
            dgvProductGroup.Name = "ProductGroup";

            dgvProductDescription.HeaderText = "Описание";
            dgvProductDescription.Name = "ProductDescription";

            dgvProductCommodityCode.HeaderText = "Код по NC8_TARIC";
            dgvProductCommodityCode.Name = "ProductCommodityCode";

            dgvProductNumberCode.HeaderText = "*EAN / баркод / код етикет";
            dgvProductNumberCode.Name = "ProductNumberCode";

            dgvProductValuationMethod.HeaderText = "*Метод за оценка";
            dgvProductValuationMethod.Name = "ProductValuationMethod";

            dgvProductUOMBase.HeaderText = "Основна мерна единица";
            dgvProductUOMBase.Name = "ProductUOMBase";

            dgvProductUOMStandard.HeaderText = "Стандартна мерна единица";
            dgvProductUOMStandard.Name = "ProductUOMStandard";

            // The conversion factor is plain text like every column here; no numeric format or
            // parsing is applied in this grid.
            dgvProductUOMToUOMBaseConversionFactor.HeaderText = "Коеф. на преобразуване мерни единици";
            dgvProductUOMToUOMBaseConversionFactor.Name = "ProductUOMToUOMBaseConversionFactor";

            dgvProductTaxCode.HeaderText = "*Данъци - Код";
            dgvProductTaxCode.Name = "ProductTaxCode";

            // Indices follow this array: ProductCode 0, GoodsServicesID 1, ProductGroup 2,
            // ProductDescription 3, ProductCommodityCode 4, ProductNumberCode 5,
            // ProductValuationMethod 6, the two units of measure 7–8, conversion factor 9,
            // ProductTaxCode 10.
            dgvProducts.Columns.AddRange(new DataGridViewColumn[]
            { dgvProductCode, dgvGoodsServicesID, dgvProductGroup,
                dgvProductDescription, dgvProductCommodityCode, dgvProductNumberCode, dgvProductValuationMethod,
                dgvProductUOMBase, dgvProductUOMStandard, dgvProductUOMToUOMBaseConversionFactor, dgvProductTaxCode
            });

            // Hides exactly the columns whose headers begin with "*", which are indices 1, 2, 5, 6
            // and 10.
            if (mf.HideOptional)
            {
                dgvGoodsServicesID.Visible = false;
                dgvProductGroup.Visible = false;
                dgvProductNumberCode.Visible = false;
                dgvProductValuationMethod.Visible = false;
                dgvProductTaxCode.Visible = false;
            }

            // Set after all columns exist; the user cannot grow or shrink the row set once
            // AllowUserToAddRows and AllowUserToDeleteRows are false.
            dgvProducts.RowCount = 2;
            dgvProducts.AllowUserToAddRows = false;
            dgvProducts.AllowUserToDeleteRows = false;

            // As with the other text grids, this runs only after the layout and row lock are
            // final.
            Util.xlsSetColNamesToGrid(dgvProducts);
        }
    }
}
