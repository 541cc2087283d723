/*
 * Loads a processed SAF-T XML file into the main form and spreads its contents over the form's
 * grids, combo boxes and labels; the same partial class also holds the menu handlers that open the
 * nomenclature, settings and licence dialogs or save the current data. The load handler parses the
 * file into an audit-file object, checks that the file's company name and registration number are
 * registered, sets the firm fields and window title, binds the firm's product table, and then
 * calls populateControls, which sends each item of the audit file to a matching fill method. Most
 * grid fills turn on user row adding, cut the grid down to its new-row placeholder and append one
 * row per input record, so rows from an earlier load are dropped. The shared _auditFile field
 * carries the parsed file from the load into the fill methods and is cleared once filling is done;
 * the save handler rebuilds it from the controls.
 */
using ZalteNor.auxl;
using ZalteNor.interfaces;
using ZalteNor.noms;
using AutoUpdaterDotNET;
using BG.SAFT.Schema.XSD;
using ExcelDataReader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
namespace ZalteNor
{
    public partial class MainForm : Form, IExcelProps
    {
        /// <summary>
        /// Зарежда обработен XML файл с SAF-T
        /// </summary>
        private void tsmiLoadXMLClick(object sender, EventArgs e)
        {
            // This marks a file load in progress. It is lowered at the end of the method and on a cancel.
            loadFromXML = true;
            // Declared outside the using block so the dialog can be disposed before the result is
            // checked; it is true for any dialog result other than OK.
            bool _cancelled = false;
            using (OpenFileDialog ofDialog = new OpenFileDialog())
            {
                ofDialog.Filter = "XML files|*.xml";
                ofDialog.Title = "Зарежда XML файл";
                ofDialog.FilterIndex = 0;
                ofDialog.RestoreDirectory = true;
                _cancelled = !ofDialog.ShowDialog().Equals(DialogResult.OK);
                // The file name is read while the dialog still exists; after a cancel it is
                // normally empty, and the check below treats an empty name the same as a cancel.
                XmlFile = ofDialog.FileName;
            }
            // A cancel or an empty name returns before any form field is touched, so the form
            // keeps whatever was loaded before; only the load flag is lowered.
            if (_cancelled || XmlFile.Equals(""))
            {
                loadFromXML = false;
                return;
            }

            // Lets pending paint messages run once the dialog has closed, before the long load
            // starts under the wait cursor.
            Application.DoEvents();
            using (new WaitCursor())
            {
                // The stopwatch covers parsing, the licence check and every grid fill; its total
                // goes to the status bar when the block ends.
                var sw = new Stopwatch();
                sw.Start();
                initFields();

                // Cleared here and set to true only after the licence check passes; it alone
                // decides whether the error branch after this block runs.
                hasValue = false;

                // The whole file is parsed into memory here, and XmlToAF then maps that document
                // into the typed audit-file object.
                XDocument xd = XDocument.Load(XmlFile);

                // A null result skips all filling and falls through to the licence error below,
                // just as an unregistered company does.
                _auditFile = new XmlToAF(XmlFile).loadXml(xd);
                if (_auditFile != null)
                {
                    if (_auditFile.Header != null && _auditFile.Header.Company != null)
                    {
                        string fName = _auditFile.Header.Company.Name;
                        string fRegNum = _auditFile.Header.Company.RegistrationNumber;

                        // Both values are needed because the licence lookup key is built from
                        // them; a file missing either one ends in the licence error.
                        if (fName != null && fRegNum != null)
                        {
                            if (db == null)
                            {
                                showStatus("Проверка на Базата Данни...");
                                db = new DatabaseHandler();
                                showStatus("");
                            }

                            //Коментарът може да е m - месечен, a - годишен или d - поискан.
                            if (db.isFirmExists($"{fName}/{fRegNum}"))
                            {
                                // The lookup key joins name and number with a slash, so name X and
                                // number 123 give "X/123"; only on a match are the firm fields set
                                // and hasValue raised.
                                hasValue = true;
                                FirmID = db.getFirmID(fName, fRegNum);
                                FirmName = fName;
                                FirmRegNumber = fRegNum;
                                Period = Util.formPeriodFromAF(_auditFile);
                                // A missing or whitespace-only header comment falls back to "m";
                                // any other comment is lower-cased, so "M" and "m" both select the
                                // monthly label.
                                var e1 = _auditFile.Header.HeaderComment;
                                if (e1 != null && !string.IsNullOrWhiteSpace(e1.ToString()))
                                {
                                    FileType = e1.ToString().ToLower();
                                }
                                else
                                    FileType = "m";
                                // Holds the label for the title; a FileType other than m, a or d
                                // leaves it empty, so the title then ends with "/ ".
                                string empty = "";
                                switch (FileType)
                                {
                                    case "m":
                                        empty = "Месечен";
                                        break;

                                    case "a":
                                        empty = "Годишен";
                                        break;

                                    case "d":
                                        empty = "Поискан";
                                        break;
                                }
                                // Example title: "ZalteNor / Name(RegNum) / period / Месечен".
                                this.Text = $"ZalteNor / {FirmName}({FirmRegNumber}) / {Period} / {empty}";

                                // Must come before populateControls: populateProducts casts this
                                // DataSource to a DataTable and refills it, so it needs the table
                                // bound here.
                                gridProducts.DataSource = db.getProducts(FirmID);

                                populateControls(_auditFile);

                                // Saving to XML is switched on only on this licensed path; the
                                // error branch below switches it off again.
                                allowSavingXMLtoFile(true);
                            }
                        }
                    }
                    // The controls now hold the data, so the parsed object is dropped; the save
                    // handler later rebuilds it from the controls through populateAF.
                    _auditFile = null;
                }
                sw.Stop();
                // The status line shows whole milliseconds, for example 850 ms for a load that
                // took 850.4 ms.
                showStatus($"Време(зареждане): {sw.ElapsedMilliseconds} ms");
            }

            // Reached when the company is not registered and also when the parsed file, its
            // header, company, name or registration number is null; all of these show the same
            // licence message.
            if (!hasValue)
            {
                MessageBox.Show("Нямате лиценз за тази фирма!", "Грешка!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Minus one is below 1, which makes tsmiSaveToDBClick refuse to save until a
                // licensed file has been loaded.
                FirmID = -1;
                FirmName = null;
                FirmRegNumber = null;
                Period = null;
                FileType = null;
                setFormHeader();
                allowSavingXMLtoFile(false);
            }
            // Lowered on both the success and the failure path; only the early cancel return
            // lowers it before this point.
            loadFromXML = false;
        }

        /// <summary>
        /// Обработва натискането на PaymentMethods - зарежда формата за методи за плащане
        /// </summary>
        private void tsmiPaymentMethodClick(object sender, EventArgs e)
        {
            // Lets pending paint messages run first; the using block spans the whole modal
            // ShowDialog, so the wait cursor scope ends only when the dialog closes.
            Application.DoEvents();
            using (new WaitCursor())
            {
                new NomPaymentMethod().ShowDialog();
            }
        }

        /// <summary>
        /// Обработва натискането на Products - зарежда формата за продукти
        /// </summary>
        private void tsmiProductsClick(object sender, EventArgs e)
        {
            Application.DoEvents();
            using (new WaitCursor())
            {
                // The dialog gets the current FirmID, which is -1 after a failed load, together
                // with the HideOptional setting.
                new NomProducts(FirmID, HideOptional).ShowDialog();
            }
        }

        /// <summary>
        /// Обработва натискането на SaveToDB - зарежда всички контроли в БД
        /// </summary>
        private void tsmiSaveToDBClick(object sender, EventArgs e)
        {
            // IDs below 1 mean no licensed firm is loaded; this also stops a save before any file
            // has been loaded at all.
            if (FirmID < 1)
            {
                MessageBox.Show("Не е избрана фирма!", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Application.DoEvents();
            // The audit file is rebuilt from the controls; a null result skips the database write
            // without a message.
            _auditFile = populateAF();
            if (_auditFile != null)
            {
                // The cursor is set and reset by hand around the two database calls instead of
                // through a WaitCursor block.
                Cursor.Current = Cursors.WaitCursor;
                db.insertCurrentData(_auditFile, FirmID);
                setFirmDataToDB();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Обработва натискането на Settings - зарежда формата за настройки
        /// </summary>
        private void tsmiSettings_Click(object sender, EventArgs e)
        {
            Form _settForm = new Settings(this);
            _settForm.ShowDialog();
        }

        /// <summary>
        /// Обработва натискането на Фирми - извежда фирмите, за които има валиден лиценз
        /// </summary>
        private void tsmiShowLicenseClick(object sender, EventArgs e)
        {
            // Same on-first-use creation as in the load handler, so the licence list also works
            // before any file has been loaded.
            if (db == null)
            {
                showStatus("Проверка на Базата Данни...");
                db = new DatabaseHandler();
                showStatus("");
            }

            // Only the dictionary keys are shown; the int values are not used here.
            Dictionary<string, int> firmList = db.getFirms();
            List<string> keys = new List<string>(firmList.Keys);
            // List.Sort uses the default culture-aware string comparer, so keys "B/2" and "A/1"
            // are shown as "A/1" above "B/2", one per line.
            keys.Sort();
            MessageBox.Show($"{string.Join("\n", keys.ToArray())}", "Фирми", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Обработва натискането на Taric - зарежда формата за номенклатура кодове Taric
        /// </summary>
        private void tsmiTaricClick(object sender, EventArgs e)
        {
            Application.DoEvents();
            using (new WaitCursor())
            {
                new NomTaric().ShowDialog();
            }
        }

        /// <summary>
        /// Обработва натискането на Taxes - зарежда формата за методи за начисляване на данъци и отчетни групи
        /// </summary>
        private void tsmiTaxеsClick(object sender, EventArgs e)
        {
            Application.DoEvents();
            using (new WaitCursor())
            {
                new NomTaxes().ShowDialog();
            }
        }

        /// <summary>
        /// Обработва натискането на Uom - зарежда формата за мерни единици
        /// </summary>
        private void tsmiUomClick(object sender, EventArgs e)
        {
            // Unlike most other dialog handlers here, this one opens without DoEvents or a wait
            // cursor; it gets the current FirmID.
            Form _settForm = new NomUOM(FirmID);
            _settForm.ShowDialog();
        }

        /// <summary>
        /// Попълва формата с данни от SAFT файла
        /// </summary>
        /// <param name="auditFile"></param>
        private void populateControls(AuditFile auditFile)
        {
            // The header comes from the parameter, but the items below are read from the
            // _auditFile field, so the caller must leave that field set to the same object while
            // this runs.
            populateControlsHeader(auditFile);

            // A file with no items fills only the header controls.
            if (_auditFile.Items == null || _auditFile.Items.Length < 1) return;

            // Each item is tested by type: monthly and on-demand master files are exclusive
            // branches, general ledger entries are checked on their own, and source documents pick
            // the monthly or on-demand display.
            foreach (var vAF in _auditFile.Items)
            {
                if (vAF is MasterFilesMonthly)
                {
                    populateControlsGeneralLedgerAcounts((MasterFilesMonthly)vAF);
                    populateControlsCustomers((MasterFilesMonthly)vAF);
                    populateControlsSuppliers((MasterFilesMonthly)vAF);
                    populateControlsTaxTable((MasterFilesMonthly)vAF);
                    // Units of measure and products are filled from both master-file kinds; since
                    // each fill clears its target first, a file holding both kinds keeps the
                    // values of the later item.
                    populateUOM(((MasterFilesMonthly)vAF).UOMTable);
                    populateProducts(((MasterFilesMonthly)vAF).Products);
                }
                else if (vAF is BG.SAFT.Schema.XSD.MasterFilesOnDemand)
                {
                    // On-demand master files add the movement types and physical stock, which
                    // monthly master files do not carry.
                    populateMovementTypeTable((BG.SAFT.Schema.XSD.MasterFilesOnDemand)vAF);
                    populatePhysicalStock((BG.SAFT.Schema.XSD.MasterFilesOnDemand)vAF);
                    populateUOM(((BG.SAFT.Schema.XSD.MasterFilesOnDemand)vAF).UOMTable);
                    populateProducts(((BG.SAFT.Schema.XSD.MasterFilesOnDemand)vAF).Products);
                }

                if (vAF is GeneralLedgerEntries)
                {
                    populateGeneralLedgerEntries((GeneralLedgerEntries)vAF);
                }

                // Source documents go to the monthly or the on-demand display depending on their
                // type.
                if (vAF is SourceDocumentsMonthly)
                {
                    populateControlsSourceDocumentsMonthly((SourceDocumentsMonthly)vAF);
                } //зареждане на документите
                else if (vAF is SourceDocumentsOnDemand)
                {
                    populateControlsSourceDocumentsOnDemand((SourceDocumentsOnDemand)vAF);
                }
            }
        }

        /// <summary>
        /// Зарежда данните от таг-а Header в контрлите от формата
        /// </summary>
        /// <param name="auditFile"></param>
        private void populateControlsHeader(AuditFile auditFile)
        {
            // Only the audit file itself is checked here; the load handler has already confirmed
            // that Header and Company are not null before this runs.
            if (auditFile == null) return;

            txtAuditFileCountry.Text = auditFile.Header.AuditFileCountry;
            Util.setComboValue(cmbAuditFileRegion, auditFile.Header.AuditFileRegion);
            // Formatted as four-digit year, two-digit month and two-digit day, separated by
            // hyphens.
            txtAuditFileDateCreated.Text = auditFile.Header.AuditFileDateCreated.ToString("yyyy-MM-dd");

            // Address and contact fills do their own null checks; tax registrations and bank
            // accounts are checked for null and empty here before their fill is called.
            populateControlsHeaderCompanyAddress(auditFile.Header.Company.Address);
            populateControlsHeaderCompanyContact(auditFile.Header.Company.Contact);
            if (auditFile.Header.Company.TaxRegistration != null &&
                auditFile.Header.Company.TaxRegistration.Length != 0)
                populateControlsHeaderCompanyTaxRegistration(auditFile.Header.Company.TaxRegistration);
            if (auditFile.Header.Company.BankAccount != null)
                if (auditFile.Header.Company.BankAccount.Length != 0)
                    populateControlsHeaderCompanyBankAccount(auditFile.Header.Company.BankAccount);
            populateControlsHeaderOwnership(auditFile.Header.Ownership);

            txtDefaultCurrencyCode.Text = auditFile.Header.DefaultCurrencyCode.ToString();

            // The criteria array is joined with commas into one text box, so values x and y become
            // "x,y".
            if (auditFile.Header.SelectionCriteria.OtherCriteria != null)
                txtOtherCriteria.Text = string.Join(",", auditFile.Header.SelectionCriteria.OtherCriteria);
            if (auditFile.Header.SelectionCriteria.DocumentType != null)
                txtDocumentTypes.Text = auditFile.Header.SelectionCriteria.DocumentType;

            // The tax accounting basis code is turned into its full display name through the
            // lookup list before the combo box is set to it.
            Util.setComboValue(cmbTaxAccountingBasis, Util.getFullName(auditFile.Header.TaxAccountingBasis.ToString(), Util.getAllTaxAccounts()));
            txtTaxEntity.Text = auditFile.Header.TaxEntity;
        }

        /// <summary>
        /// Зарежда данните за Адреси в таблицата в драйвера за Компанията в Хедъра
        /// </summary>
        /// <param name="addressArr"></param>
        private void populateControlsHeaderCompanyAddress(AddressStructure[] addressArr)
        {
            if (addressArr == null) return;

            // ToList on a non-null array never gives null, so only the empty test matters; an
            // empty array returns before the grid is touched and its previous rows stay.
            List<AddressStructure> aList = addressArr.ToList();
            if (aList == null || aList.Count == 0) return;

            // With row adding on, RowCount 1 removes every data row and leaves only the new-row
            // placeholder; Rows.Add then inserts each new row above that placeholder.
            gridAddress.AllowUserToAddRows = true;
            gridAddress.RowCount = 1;

            foreach (AddressStructure addrItem in aList)
            {
                // Rows.Add returns the index of the inserted row, which is used to fetch the row
                // and set its cells by column name.
                int rowID = gridAddress.Rows.Add();
                DataGridViewRow newRow = gridAddress.Rows[rowID];

                // The address type enum is turned into the value the AddressType column displays
                // through Util.getAddressType.
                newRow.Cells["AddressType"].Value = Util.getAddressType(addrItem.AddressType.ToString());
                newRow.Cells["StreetName"].Value = addrItem.StreetName;
                newRow.Cells["Number"].Value = addrItem.Number;
                newRow.Cells["AdditionalAddressDetail"].Value = addrItem.AdditionalAddressDetail;
                newRow.Cells["Building"].Value = addrItem.Building;
                newRow.Cells["City"].Value = addrItem.City;
                newRow.Cells["PostalCode"].Value = addrItem.PostalCode;
                newRow.Cells["AddrRegion"].Value = addrItem.Region;
                newRow.Cells["Country"].Value = addrItem.Country;
            }
        }

        /// <summary>
        /// Зарежда данните за Контакти в таблицата в драйвера за Компанията в Хедъра
        /// </summary>
        /// <param name="contactArr"></param>
        private void populateControlsHeaderCompanyContact(ContactInformationStructure[] contactArr)
        {
            // There is no empty check here, so an empty contact array still clears the grid,
            // unlike an empty address array.
            if (contactArr == null) return;

            gridContactPerson.AllowUserToAddRows = true;
            gridContactPerson.RowCount = 1;

            foreach (var contactItem in contactArr)
            {
                int rowID = gridContactPerson.Rows.Add();
                DataGridViewRow newRow = gridContactPerson.Rows[rowID];

                newRow.Cells["ContactPersonTitle"].Value = contactItem.ContactPerson.Title;
                newRow.Cells["ContactPersonFirstName"].Value = contactItem.ContactPerson.FirstName;
                newRow.Cells["ContactPersonInitials"].Value = contactItem.ContactPerson.Initials;
                newRow.Cells["ContactPersonLastNamePrefix"].Value = contactItem.ContactPerson.LastNamePrefix;
                newRow.Cells["ContactPersonLastName"].Value = contactItem.ContactPerson.LastName;
                newRow.Cells["ContactPersonBirthName"].Value = contactItem.ContactPerson.BirthName;
                newRow.Cells["ContactPersonSalutation"].Value = contactItem.ContactPerson.Salutation;
                // Array fields are joined with commas into a single cell, so two phone numbers
                // become "a,b"; Fax is stored as it is.
                if (contactItem.ContactPerson.OtherTitles != null)
                    newRow.Cells["ContactPersonOtherTitles"].Value = string.Join(",", contactItem.ContactPerson.OtherTitles);
                if (contactItem.Telephone != null)
                    newRow.Cells["ContactPersonTelephones"].Value = string.Join(",", contactItem.Telephone);
                if (contactItem.Fax != null)
                    newRow.Cells["ContactPersonFax"].Value = contactItem.Fax;
                if (contactItem.Email != null)
                    newRow.Cells["ContactPersonEmail"].Value = string.Join(",", contactItem.Email);
                if (contactItem.Website != null)
                    newRow.Cells["ContactPersonWebsite"].Value = string.Join(",", contactItem.Website);
            }
        }

        /// <summary>
        /// Зарежда данните за Данъчна регистрация в таблицата в драйвера за Компанията в Хедъра
        /// </summary>
        /// <param name="taxesArr"></param>
        private void populateControlsHeaderCompanyTaxRegistration(TaxIDStructure[] taxesArr)
        {
            if (taxesArr == null) return;

            List<TaxIDStructure> aList = taxesArr.ToList();
            if (aList == null || aList.Count < 1) return;

            gridTaxRegistration.AllowUserToAddRows = true;
            gridTaxRegistration.RowCount = 1;

            foreach (TaxIDStructure taxItem in aList)
            {
                int rowID = gridTaxRegistration.Rows.Add();
                DataGridViewRow newRow = gridTaxRegistration.Rows[rowID];

                newRow.Cells["TaxRegistrationNumber"].Value = taxItem.TaxRegistrationNumber;
                // The code is expanded to its full name and set only when the combo cell's item
                // list holds that exact name; otherwise the cell stays empty, since a combo cell
                // value outside its items raises a DataError.
                if (!string.IsNullOrEmpty(taxItem.TaxType))
                {
                    var taxType = Util.getFullName(taxItem.TaxType, Util.getAllVatTaxTypes());
                    var taxcomboBoxValues = ((DataGridViewComboBoxCell)newRow.Cells["TaxRegistrationVatTaxType"]).Items;
                    foreach (var item in taxcomboBoxValues)
                    {
                        if (taxType.Equals(item))
                            newRow.Cells["TaxRegistrationVatTaxType"].Value = taxType;
                    }
                };
                newRow.Cells["TaxRegistrationTaxNumber"].Value = taxItem.TaxNumber;
                // The Specified flag tells whether the date was present in the XML; without it the
                // cell stays empty instead of showing the default date.
                if (taxItem.TaxVerificationDateSpecified)
                    newRow.Cells["TaxRegistrationTaxVerificationDate"].Value = taxItem.TaxVerificationDate;
            }
        }

        /// <summary>
        /// Зарежда данните за Банкови сметки в таблицата в драйвера за Компанията в Хедъра
        /// </summary>
        /// <param name="banksArr"></param>
        private void populateControlsHeaderCompanyBankAccount(BankAccountStructure[] banksArr)
        {
            if (banksArr == null) return;

            List<BankAccountStructure> aList = banksArr.ToList();
            if (aList == null || aList.Count < 1) return;

            gridBankAccount.AllowUserToAddRows = true;
            gridBankAccount.RowCount = 1;

            foreach (BankAccountStructure banksItem in aList)
            {
                // Accounts with no choice elements add no row at all.
                if (banksItem.Items.Length == 0 || banksItem.ItemsElementName.Length == 0) continue;

                int rowID = gridBankAccount.Rows.Add();
                DataGridViewRow newRow = gridBankAccount.Rows[rowID];

                // ItemsElementName and Items are parallel arrays: the i-th name says what Items[i]
                // holds, so names IBANNumber and AccountName with items "P" and "Q" put "P" in the
                // IBAN cell and "Q" in the name cell.
                for (int i = 0; i < banksItem.ItemsElementName.Length; i++)
                {
                    switch (banksItem.ItemsElementName[i])
                    {
                        case ItemsChoiceType.IBANNumber:
                            newRow.Cells["BankAccountIBANNumber"].Value = banksItem.Items[i].ToString();
                            break;
                        case ItemsChoiceType.AccountName:
                            newRow.Cells["BankAccountAccountName"].Value = banksItem.Items[i].ToString();
                            break;
                        case ItemsChoiceType.AccountNumber:
                            newRow.Cells["BankAccountAccountNumber"].Value = banksItem.Items[i].ToString();
                            break;
                        case ItemsChoiceType.SortCode:
                            newRow.Cells["BankAccountSortCode"].Value = ((SortCodeStructure)banksItem.Items[i]).Item;
                            // The sort code structure is kept in the cell's Tag; the cell shows its
                            // name, as the sort-code editor does.
                            newRow.Cells["BankAccountSortCode"].Tag = banksItem.Items[i];
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Зарежда данните от Собственост в драйвера в Хедъра
        /// </summary>
        /// <param name="ownership"></param>
        private void populateControlsHeaderOwnership(OwnershipStructure ownership)
        {
            if (ownership == null) return;

            // The IsPartOfGroup code is mapped through Util.getPartsOfGroup to the value the combo
            // box shows.
            Util.setComboValue(cmbIsPartOfGroup, Util.getPartsOfGroup(ownership.IsPartOfGroup.ToString()));

            // Starts at -1, but every entry of arrLength is 0 or more, so after the loop it is at
            // least 0 and an all-empty ownership adds no rows while the grid is still cleared.
            int maxArrLength = -1;
            //Намира най-големия брой записи в масивите за данни за собствеността на компанията
            int[] arrLength = new int[] {(ownership.BeneficialOwnerNameCyrillicBG != null)?ownership.BeneficialOwnerNameCyrillicBG.Length:0,
                                            (ownership.BeneficialOwnerEGN != null)?ownership.BeneficialOwnerEGN.Length:0,
                                            (ownership.BeneficialOwnerNameLatinForeign != null)?ownership.BeneficialOwnerNameLatinForeign.Length:0,
                                            (ownership.BeneficialCountryForeign != null)?ownership.BeneficialCountryForeign.Length:0,
                                            (ownership.BeneficialCountryForeignCode != null)?ownership.BeneficialCountryForeignCode.Length:0,
                                            (ownership.UltimateOwnerNameCyrillicBG != null)?ownership.UltimateOwnerNameCyrillicBG.Length:0,
                                            (ownership.UltimateOwnerUICBG != null)?ownership.UltimateOwnerUICBG.Length:0,
                                            (ownership.UltimateOwnerNameCyrillicForeign != null)?ownership.UltimateOwnerNameCyrillicForeign.Length:0,
                                            (ownership.UltimateOwnerNameLatinForeign != null)?ownership.UltimateOwnerNameLatinForeign.Length:0,
                                            (ownership.CountryForeign != null)?ownership.CountryForeign.Length:0};
            // With two beneficial owner names and three ultimate owner names the maximum is 3, so
            // three rows are added and the third row's beneficial cells stay empty.
            for (int i = 0; i < arrLength.Length; i++)
            {
                if (maxArrLength < arrLength[i]) maxArrLength = arrLength[i];
            }

            gridOwnership.AllowUserToAddRows = true;
            gridOwnership.RowCount = 1;
            // Row ind takes the ind-th element of every array that is long enough, so owners line
            // up by their position in each array.
            for (int ind = 0; ind < maxArrLength; ind++)
            {
                int rowID = gridOwnership.Rows.Add();
                DataGridViewRow newRow = gridOwnership.Rows[rowID];

                if (ownership.BeneficialOwnerNameCyrillicBG != null)
                    if (ownership.BeneficialOwnerNameCyrillicBG.Length > ind)
                        newRow.Cells["BeneficialOwnerNameCyrillicBG"].Value = ownership.BeneficialOwnerNameCyrillicBG[ind];
                if (ownership.BeneficialOwnerEGN != null)
                    if (ownership.BeneficialOwnerEGN.Length > ind)
                        newRow.Cells["BeneficialOwnerEGN"].Value = ownership.BeneficialOwnerEGN[ind];
                if (ownership.BeneficialOwnerNameLatinForeign != null)
                    if (ownership.BeneficialOwnerNameLatinForeign.Length > ind)
                        newRow.Cells["BeneficialOwnerNameLatinForeign"].Value = ownership.BeneficialOwnerNameLatinForeign[ind];
                // Country columns pass through Util.getCountry before display, while name and ID
                // columns are stored as they are.
                if (ownership.BeneficialCountryForeign != null)
                    if (ownership.BeneficialCountryForeign.Length > ind)
                        newRow.Cells["BeneficialCountryForeign"].Value = Util.getCountry(ownership.BeneficialCountryForeign[ind]);
                if (ownership.BeneficialCountryForeignCode != null)
                    if (ownership.BeneficialCountryForeignCode.Length > ind)
                        newRow.Cells["BeneficialCountryForeignCode"].Value = Util.getCountry(ownership.BeneficialCountryForeignCode[ind]);
                if (ownership.UltimateOwnerNameCyrillicBG != null)
                    if (ownership.UltimateOwnerNameCyrillicBG.Length > ind)
                        newRow.Cells["UltimateOwnerNameCyrillicBG"].Value = ownership.UltimateOwnerNameCyrillicBG[ind];
                if (ownership.UltimateOwnerUICBG != null)
                    if (ownership.UltimateOwnerUICBG.Length > ind)
                        newRow.Cells["UltimateOwnerUICBG"].Value = ownership.UltimateOwnerUICBG[ind];
                if (ownership.UltimateOwnerNameCyrillicForeign != null)
                    if (ownership.UltimateOwnerNameCyrillicForeign.Length > ind)
                        newRow.Cells["UltimateOwnerNameCyrillicForeign"].Value = ownership.UltimateOwnerNameCyrillicForeign[ind];
                if (ownership.UltimateOwnerNameLatinForeign != null)
                    if (ownership.UltimateOwnerNameLatinForeign.Length > ind)
                        newRow.Cells["UltimateOwnerNameLatinForeign"].Value = ownership.UltimateOwnerNameLatinForeign[ind];
                if (ownership.CountryForeign != null)
                    if (ownership.CountryForeign.Length > ind)
                        newRow.Cells["CountryForeign"].Value = Util.getCountry(ownership.CountryForeign[ind]);
            }
        }

        /// <summary>
        /// Зарежда данните за сметки от МАСТЕР ФАЙЛА в драйвера Сметки
        /// </summary>
        /// <param name="mf"></param>
        private void populateControlsGeneralLedgerAcounts(MasterFilesMonthly mf)
        {
            // The grid is reset before the accounts null check, so a null account list still
            // clears old rows, whereas the customer and supplier fills return first and keep them.
            if (mf == null) return;

            gridGeneralLedgerAccounts.AllowUserToAddRows = true;
            gridGeneralLedgerAccounts.RowCount = 1;

            if (mf.GeneralLedgerAccounts == null) return;

            foreach (GeneralLedgerAccountsAccount glAccount in mf.GeneralLedgerAccounts)
            {
                int rowID = gridGeneralLedgerAccounts.Rows.Add();
                DataGridViewRow newRow = gridGeneralLedgerAccounts.Rows[rowID];

                newRow.Cells["TaxpayerAccountID"].Value = glAccount.TaxpayerAccountID;
                newRow.Cells["AccountDescription"].Value = glAccount.AccountDescription;
                newRow.Cells["AccountID"].Value = glAccount.AccountID;
                newRow.Cells["GroupingCategory"].Value = glAccount.GroupingCategory;
                newRow.Cells["GroupingCode"].Value = glAccount.GroupingCode;
                newRow.Cells["AccountType"].Value = Util.getAccountType(glAccount.AccountType.ToString());
                if (glAccount.AccountCreationDateSpecified)
                    newRow.Cells["AccountCreationDate"].Value = glAccount.AccountCreationDate.ToString("yyyy-MM-dd");
                // ItemElementName says whether Item is the opening debit or the opening credit, so
                // only one of the two cells is filled for each account; Item1ElementName does the
                // same for the closing balance.
                if (glAccount.ItemElementName.ToString().Equals("OpeningDebitBalance"))
                    newRow.Cells["OpeningDebitBalance"].Value = glAccount.Item.ToString();
                if (glAccount.ItemElementName.ToString().Equals("OpeningCreditBalance"))
                    newRow.Cells["OpeningCreditBalance"].Value = glAccount.Item.ToString();
                if (glAccount.Item1ElementName.ToString().Equals("ClosingDebitBalance"))
                    newRow.Cells["ClosingDebitBalance"].Value = glAccount.Item1.ToString();
                if (glAccount.Item1ElementName.ToString().Equals("ClosingCreditBalance"))
                    newRow.Cells["ClosingCreditBalance"].Value = glAccount.Item1.ToString();
            }
        }

        /// <summary>
        /// Зарежда данните за клиенти от МАСТЕР ФАЙЛА в драйвера Customers
        /// </summary>
        /// <param name="mf"></param>
        private void populateControlsCustomers(MasterFilesMonthly mf)
        {
            if (mf == null) return;
            if (mf.Customers == null) return;

            gridCustomers.AllowUserToAddRows = true;
            gridCustomers.RowCount = 1;

            foreach (CustomersCustomer cCust in mf.Customers)
            {
                int rowID = gridCustomers.Rows.Add();
                DataGridViewRow newRow = gridCustomers.Rows[rowID];

                // The cell shows only CompanyStructure.Item, while the whole structure is kept in
                // the cell's Tag.
                newRow.Cells["CustomerCompany"].Value = cCust.CompanyStructure.Item;
                newRow.Cells["CustomerCompany"].Tag = cCust.CompanyStructure;
                newRow.Cells["CustomerID"].Value = cCust.CustomerID;
                if (cCust.SelfBillingIndicatorSpecified)
                    newRow.Cells["CustomerSelfBillingIndicator"].Value = cCust.SelfBillingIndicator;
                newRow.Cells["CustomerAccountID"].Value = cCust.AccountID;
                // The choice enum decides whether Item lands in the opening credit or the opening
                // debit cell; the other stays empty, and Item1 works the same way for the closing
                // balance.
                switch (cCust.ItemElementName)
                {
                    case ItemChoiceType3.OpeningCreditBalance:
                        newRow.Cells["CustomerOpeningCreditBalance"].Value = cCust.Item;
                        break;

                    case ItemChoiceType3.OpeningDebitBalance:
                        newRow.Cells["CustomerOpeningDebitBalance"].Value = cCust.Item;
                        break;
                }
                switch (cCust.Item1ElementName)
                {
                    case Item1ChoiceType1.ClosingCreditBalance:
                        newRow.Cells["CustomerClosingCreditBalance"].Value = cCust.Item1;
                        break;
                    case Item1ChoiceType1.ClosingDebitBalance:
                        newRow.Cells["CustomerClosingDebitBalance"].Value = cCust.Item1;
                        break;
                }
            }
        }

        /// <summary>
        /// Зарежда данните за доставчици от МАСТЕР ФАЙЛА в драйвера Suppliers
        /// </summary>
        private void populateControlsSuppliers(MasterFilesMonthly mf)
        {
            if (mf == null) return;
            if (mf.Suppliers == null) return;

            gridSuppliers.AllowUserToAddRows = true;
            gridSuppliers.RowCount = 1;

            foreach (SuppliersSupplier sSupp in mf.Suppliers)
            {
                int rowID = gridSuppliers.Rows.Add();
                DataGridViewRow newRow = gridSuppliers.Rows[rowID];

                // Same layout as for customers: the cell shows the company Item and its Tag keeps
                // the full structure.
                newRow.Cells["SupplierCompany"].Value = sSupp.CompanyStructure.Item;
                newRow.Cells["SupplierCompany"].Tag = sSupp.CompanyStructure;
                newRow.Cells["SupplierID"].Value = sSupp.SupplierID;
                if (sSupp.SelfBillingIndicatorSpecified)
                    newRow.Cells["SupplierSelfBillingIndicator"].Value = sSupp.SelfBillingIndicator;
                newRow.Cells["SupplierAccountID"].Value = sSupp.AccountID;
                switch (sSupp.ItemElementName)
                {
                    case ItemChoiceType4.OpeningCreditBalance:
                        newRow.Cells["SupplierOpeningCreditBalance"].Value = sSupp.Item;
                        break;

                    case ItemChoiceType4.OpeningDebitBalance:
                        newRow.Cells["SupplierOpeningDebitBalance"].Value = sSupp.Item;
                        break;
                }
                switch (sSupp.Item1ElementName)
                {
                    case Item1ChoiceType2.ClosingCreditBalance:
                        newRow.Cells["SupplierClosingCreditBalance"].Value = sSupp.Item1;
                        break;
                    case Item1ChoiceType2.ClosingDebitBalance:
                        newRow.Cells["SupplierClosingDebitBalance"].Value = sSupp.Item1;
                        break;
                }
            }
        }

        /// <summary>
        /// Зарежда данните за начисляване на данъци от МАСТЕР ФАЙЛА в драйвера Taxes
        /// </summary>
        private void populateControlsTaxTable(MasterFilesMonthly mf)
        {
            if (mf == null) return;
            if (mf.TaxTable == null) return;

            gridTaxes.AllowUserToAddRows = true;
            gridTaxes.RowCount = 1;

            foreach (TaxTableTaxTableEntry sTax in mf.TaxTable)
            {
                int rowID = gridTaxes.Rows.Add();
                DataGridViewRow newRow = gridTaxes.Rows[rowID];

                newRow.Cells["TaxesTaxType"].Value = sTax.TaxType;
                newRow.Cells["TaxesTaxTypeDescription"].Value = sTax.Description;

                // Only the first tax code is shown; the whole detail array is kept in the Tag, so
                // an entry with three codes shows the first and keeps all three.
                if (sTax.TaxCodeDetails.Length != 0)
                {
                    newRow.Cells["TaxesDetails"].Value = sTax.TaxCodeDetails[0].TaxCode;
                    newRow.Cells["TaxesDetails"].Tag = sTax.TaxCodeDetails;
                }
            }
        }

        /// <summary>
        /// Зарежда мерните единици в драйвера UOM
        /// </summary>
        private void populateUOM(UOMTableUOMTableEntry[] uomTable)
        {
            // A null table leaves the grid as it is; a non-null table, even an empty one, clears
            // it first.
            if (uomTable == null) return;

            gridUOM.AllowUserToAddRows = true;
            gridUOM.RowCount = 1;

            foreach (UOMTableUOMTableEntry vUom in uomTable)
            {
                int rowID = gridUOM.Rows.Add();
                DataGridViewRow newRow = gridUOM.Rows[rowID];

                newRow.Cells["UomUnitOfMeasure"].Value = vUom.UnitOfMeasure;
                newRow.Cells["UomDescription"].Value = vUom.Description;
            }
        }

        /// <summary>
        /// Зарежда продуктите в драйвера Products
        /// </summary>
        private void populateProducts(ProductsProduct[] products)
        {
            if (products == null) return;

            // The new-row placeholder comes back after the fill: with it in place, Mono's grid shows
            // rows added to the bound table one row late.
            gridProducts.AllowUserToAddRows = false;
            // Needs the DataTable the load handler bound before populateControls; clearing its
            // rows also drops the products that were bound from the database.
            DataTable dt = (DataTable)gridProducts.DataSource; //Таблицата с пълен профил на номенклатурите
            dt.Rows.Clear();

            foreach (ProductsProduct vProd in products)
            {
                // The row is added to the table before its fields are set, so it is already the
                // last table row and its grid row exists when the Tag is set below.
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
                dr["ProductCode"] = vProd.ProductCode;
                dr["GoodsServicesID"] = vProd.GoodsServicesID;
                dr["ProductGroup"] = vProd.ProductGroup;
                dr["ProductDescription"] = vProd.Description;
                dr["ProductCommodityCode"] = vProd.ProductCommodityCode;
                dr["ProductNumberCode"] = vProd.ProductNumberCode;
                dr["ProductValuationMethod"] = vProd.ValuationMethod;
                dr["ProductUOMBase"] = vProd.UOMBase;
                dr["ProductUOMStandard"] = vProd.UOMStandard;
                // The conversion factor is stored as text rather than as a number.
                dr["ProductUOMToUOMBaseConversionFactor"] = vProd.UOMToUOMBaseConversionFactor.ToString();
                if (vProd.Tax != null)
                {
                    // Copies of each tax's TaxType and TaxCode are made, so the Tag holds new
                    // objects rather than the parsed schema objects.
                    List<ProductsProductTax> _tax = new List<ProductsProductTax>();
                    for (int k = 0; k < vProd.Tax.Length; k++)
                    {
                        ProductsProductTax itemTax = new ProductsProductTax();
                        itemTax.TaxType = vProd.Tax[k].TaxType;
                        itemTax.TaxCode = vProd.Tax[k].TaxCode;
                        _tax.Add(itemTax);
                    }

                    // The column shows how many tax entries the product has, for example 2, while
                    // the entries themselves sit in the Tag of the matching grid cell.
                    dr["ProductTax"] = vProd.Tax.Length;
                    if (_tax.Count > 0)
                        gridProducts.Rows[dt.Rows.Count - 1].Cells["ProductTax"].Tag = _tax.ToArray();
                }
            }
            // Brings back the new-row placeholder now that every product row is in the table.
            gridProducts.AllowUserToAddRows = true;
        }

        /// <summary>
        /// Зарежда каталог с видовете движения в МФ за конкретна дата
        /// </summary>
        private void populateMovementTypeTable(MasterFilesOnDemand mf)
        {
            if (mf == null) return;
            if (mf.MovementTypeTable == null) return;

            gridMovementTypeTable.AllowUserToAddRows = true;
            gridMovementTypeTable.RowCount = 1;

            foreach (MovementTypeTableMovementTypeTableEntry vMt in mf.MovementTypeTable)
            {
                // Rows.Add returns the new row's index, which is used inline to fetch the row.
                DataGridViewRow newRow = gridMovementTypeTable.Rows[gridMovementTypeTable.Rows.Add()];
                newRow.Cells["MovementTypeTableCode"].Value = vMt.MovementType;
                newRow.Cells["MovementTypeTableDescription"].Value = vMt.Description;
            }
        }

        /// <summary>
        /// Зарежда каталог с наличностите към дадена дата в МФ за конкретна дата
        /// </summary>
        private void populatePhysicalStock(MasterFilesOnDemand mf)
        {
            if (mf == null) return;
            if (mf.PhysicalStock == null) return;

            gridPhysicalStock.AllowUserToAddRows = true;
            gridPhysicalStock.RowCount = 1;

            foreach (PhysicalStockPhysicalStockEntry vPs in mf.PhysicalStock)
            {
                // Same inline add as the movement type fill; numeric values below are stored raw,
                // with no formatting.
                DataGridViewRow newRow = gridPhysicalStock.Rows[gridPhysicalStock.Rows.Add()];
                newRow.Cells["PhysicalStockWarehouseID"].Value = vPs.WarehouseID;
                newRow.Cells["PhysicalStockLocationID"].Value = vPs.LocationID;
                newRow.Cells["PhysicalStockProductCode"].Value = vPs.ProductCode;
                newRow.Cells["PhysicalStockStockAccountNo"].Value = vPs.StockAccountNo;
                newRow.Cells["PhysicalStockProductType"].Value = vPs.ProductType;
                newRow.Cells["PhysicalStockProductStatus"].Value = vPs.ProductStatus;
                newRow.Cells["PhysicalStockStockAccountCommodityCode"].Value = vPs.StockAccountCommodityCode;
                newRow.Cells["PhysicalStockOwnerID"].Value = vPs.OwnerID;
                newRow.Cells["PhysicalStockUOMPhysicalStock"].Value = vPs.UOMPhysicalStock;
                newRow.Cells["PhysicalStockUOMToUOMBaseConversionFactor"].Value = vPs.UOMToUOMBaseConversionFactor;
                newRow.Cells["PhysicalStockUnitPriceBegin"].Value = vPs.UnitPriceBegin;
                newRow.Cells["PhysicalStockUnitPriceEnd"].Value = vPs.UnitPriceEnd;
                newRow.Cells["PhysicalStockOpeningStockQuantity"].Value = vPs.OpeningStockQuantity;
                newRow.Cells["PhysicalStockOpeningStockValue"].Value = vPs.OpeningStockValue;
                newRow.Cells["PhysicalStockClosingStockQuantity"].Value = vPs.ClosingStockQuantity;
                newRow.Cells["PhysicalStockClosingStockValue"].Value = vPs.ClosingStockValue;
                // Stock characteristics go only into the Tag, so that cell shows no value.
                newRow.Cells["PhysicalStockStockCharacteristics"].Tag = vPs.StockCharacteristics;
            }
        }

        /// <summary>
        /// Извежда инфо за дневниците на преводите, дебита и кредита в таблицата
        /// </summary>
        private void populateGeneralLedgerEntries(GeneralLedgerEntries gle)
        {
            if (gle == null) return;

            // The count and totals use their default ToString form, so the decimal separator
            // follows the current culture.
            lblNumberOfEntries.Text = "Брой записи: " + gle.NumberOfEntries;
            lblTotalDebit.Text = "Сума Дебит:  " + gle.TotalDebit.ToString();
            lblTotalCredit.Text = "Сума Кредит: " + gle.TotalCredit.ToString();

            // This grid is not reset in this method; journal rows are appended after any rows
            // already in it.
            if (gle.Journal != null)
            {
                foreach (GeneralLedgerEntriesJournal vJournal in gle.Journal)
                {
                    int rowID = gridJournals.Rows.Add();
                    DataGridViewRow newRow = gridJournals.Rows[rowID];

                    newRow.Cells["JournalsJournalID"].Value = vJournal.JournalID;
                    newRow.Cells["JournalsJournalDescription"].Value = vJournal.Description;
                    newRow.Cells["JournalsJournalType"].Value = vJournal.Type;
                    // The cell shows how many transactions the journal has, and the Tag keeps the
                    // transaction array itself.
                    newRow.Cells["JournalsTransactionLines"].Value = vJournal.Transaction.Length;
                    newRow.Cells["JournalsTransactionLines"].Tag = vJournal.Transaction;
                }
                if (gridJournals.Rows.Count > 0)
                {
                    // Setting CurrentCell to the cell it already holds changes nothing, so the hop
                    // through column 1 makes sure the first journal row ends up current through a
                    // real cell change; this needs at least two columns.
                    gridJournals.CurrentCell = gridJournals.Rows[0].Cells[1];
                    gridJournals.CurrentCell = gridJournals.Rows[0].Cells[0];
                }
            }
        }
    }
}
