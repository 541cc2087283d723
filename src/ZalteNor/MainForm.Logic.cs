/*
 * Event handlers for the main form: saving the assembled audit file to XML, validating any chosen
 * XML file against an XSD, showing or hiding optional fields and tab pages, sending context-menu
 * inserts to the right grid, and filling the journal master-detail grids. The save path runs in a
 * fixed order. populateAF builds _auditFile, TypeChecker.checkAF checks it, a file name is derived
 * from Period and the header comment, the file is written, and only then are the database calls
 * made. The save and validate handlers both report problems in gridValidation, rebuilding it as a
 * single "colErr" column. Journal grids pass data downward through cell Tags: each level stores
 * the next level's array in a Tag, and the next level's CurrentCellChanged handler reads it back.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Net.Http;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Schema;
using ExcelDataReader;
using System.IO;
using System.Data.SQLite;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using BG.SAFT.Schema.XSD;
using ZalteNor.interfaces;
using ZalteNor.auxl;
using ZalteNor.noms;

namespace ZalteNor
{
    public partial class MainForm : Form, IExcelProps
    {
        #region BUTTONS

        /// <summary>
        /// Runs the same reset that the save and validate handlers run first, without building or
        /// checking anything.
        /// </summary>
        void BtnClearValidationClick(object sender, EventArgs e)
        {
            clearValidation();
        }

        /// <summary>
        /// Builds the audit file, type-checks it, and writes it only if there are no errors. After
        /// a successful write it updates the database. Any error stops the flow before the save
        /// dialog opens.
        /// </summary>
        void BtnSaveToXMLClick(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            clearValidation();

            // Sets the creation date before populateAF runs, formatted as year-month-day with
            // dashes.
            txtAuditFileDateCreated.Text = DateTime.Today.ToString("yyyy-MM-dd");
            // _auditFile is a form field that stays set after this handler ends. A null result
            // means the form values are incomplete, and only a message is shown.
            _auditFile = populateAF();

            Cursor.Current = Cursors.Default;
            if (_auditFile == null)
            {
                MessageBox.Show("Не са попълнени стойностите на XML файла!");
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                // checkAF returns a list of messages. Any entry blocks saving, and each entry
                // becomes one row of gridValidation.
                var errors = TypeChecker.checkAF(_auditFile);
                if (errors.Count > 0)
                {
                    Cursor.Current = Cursors.Default;
                    // Both rows and columns are cleared so the grid holds exactly one message
                    // column, whatever it showed before.
                    gridValidation.Rows.Clear();
                    gridValidation.Columns.Clear();

                    DataGridViewTextBoxColumn colmsg = new DataGridViewTextBoxColumn();
                    {
                        // The column is 50 pixels narrower than the grid, so it fits without
                        // filling the whole width.
                        colmsg.Width = gridValidation.Width - 50;
                        colmsg.HeaderText = "";
                        // The loop below uses this name to address the cell in each new row.
                        colmsg.Name = "colErr";
                    }
                    gridValidation.Columns.AddRange(new DataGridViewColumn[] { colmsg });

                    for (int i = 0; i < errors.Count; i++)
                    {
                        int n = gridValidation.Rows.Add();
                        gridValidation.Rows[n].Cells["colErr"].Value = errors[i];
                    }

                    MessageBox.Show("Бяха открити грешки за корекция...", "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    // Period must contain a '-', and each side must have at least two '.'
                    // separators, or the indexing below throws. For example, a value of A.B.C -
                    // D.E.F gives fromPeriod {A,B,C} and toPeriod {D,E,F}.
                    string[] periodArr = Period.Split('-');
                    string[] fromPeriod = periodArr[0].Trim().Split('.');
                    string[] toPeriod = periodArr[1].Trim().Split('.');

                    // When there is no header or no header comment, "m" is used, which selects the
                    // first naming pattern.
                    string headerCommentCheck = "m";
                    if (_auditFile.Header != null && _auditFile.Header.HeaderComment != null)
                        headerCommentCheck = _auditFile.Header.HeaderComment.ToString().ToLower();

                    // With registration number R and fromPeriod {A,B,C}: "m" gives R_B_C.xml, "a"
                    // gives R_C.xml, and "d" gives R_A_B_C_D_E_F.xml. Any other value leaves
                    // XmlFile as it was before.
                    switch (headerCommentCheck)
                        {
                            case "m":
                                XmlFile = string.Format("{0}_{1}_{2}.xml", FirmRegNumber, fromPeriod[1], fromPeriod[2]);
                                break;
                            case "a":
                                XmlFile = string.Format("{0}_{1}.xml", FirmRegNumber, fromPeriod[2]);
                                break;
                            case "d":
                                XmlFile = string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}.xml", FirmRegNumber, fromPeriod[0], fromPeriod[1], fromPeriod[2], toPeriod[0], toPeriod[1], toPeriod[2]);
                                break;
                        }
                    // The derived name is only a suggestion in the dialog. The user may pick any
                    // path, and cancelling returns without writing anything.
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    {
                        saveFileDialog.Title = "Запис на XML файл";
                        saveFileDialog.CheckPathExists = true;
                        saveFileDialog.DefaultExt = "xml";
                        saveFileDialog.FileName = XmlFile;
                        saveFileDialog.Filter = "XML files|*.xml";
                        saveFileDialog.RestoreDirectory = true;
                    }
                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        // Lets the form repaint after the dialog closes, before the write starts.
                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;
                        // XmlFile now holds the full chosen path instead of the derived name, and
                        // the label shows that path.
                        XmlFile = saveFileDialog.FileName;
                        lblSaveToXML.Text = "файл: " + XmlFile;
                        // The database steps run only when Save returns true. On false, nothing is
                        // stored and no message is shown.
                        bool Ok = _auditFile.Save(XmlFile);
                        if (Ok)
                        {
                            // The database steps run in this order: store the saved file's data
                            // for the firm, delete the current data for the firm and file type,
                            // then call setFirmDataToDB.
                            db.insertDataXML(_auditFile, FirmID);
                            db.deleteCurrentData(FirmID, FileType);
                            setFirmDataToDB();
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Файлът беше записан успешно!", "Запис на файл", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Asks for an optional external XSD, then the XML file, and validates the XML against
        /// either the chosen XSD or the schema embedded in the assembly. Cancelling either dialog,
        /// or an empty file name, ends the handler before anything is loaded.
        /// </summary>
        void BtnValidateXmlFileClick(object sender, EventArgs e)
        {
            clearValidation();
            string xsdFile = "";
            string xmlFile = "";
            bool isAborted = false;

            gridValidation.Rows.Clear();
            gridValidation.Columns.Clear();
            
            // The checkbox is read twice: here to decide whether to ask for an XSD, and again
            // below to pick the schema source. Changing it between the two reads is not possible
            // because the dialogs are modal.
            if (chkExternalValidationFile.Checked)
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "XSD files|*.xsd";
                    ofd.Title = "Схема за проверка(XSD файл)";
                    ofd.FilterIndex = 0;
                    ofd.RestoreDirectory = true;
                    // The non-short-circuit | still evaluates ShowDialog, so the dialog always
                    // appears. A cancel turns isAborted true.
                    isAborted = isAborted | (ofd.ShowDialog() != DialogResult.OK);
                    xsdFile = ofd.FileName;
                }
                if (isAborted || xsdFile == "") return;
            }
            // Resets the flag so the XML dialog's result alone decides the second check.
            isAborted = false;

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "XML files|*.xml";
                ofd.Title = "Файл за проверка(XML файл)";
                ofd.FilterIndex = 0;
                ofd.RestoreDirectory = true;
                isAborted = isAborted | (ofd.ShowDialog() != DialogResult.OK);
                xmlFile = ofd.FileName;
            }
            if (isAborted || xmlFile == "") return;

            string msg = "";
            using (var wc = new auxl.WaitCursor()) 
            { 
                XDocument doc_to_check;
                // The reader prohibits DTDs and has no resolver, so a DTD in the file raises an
                // exception and external references are not fetched. IgnoreWhitespace drops
                // whitespace-only nodes from the loaded document.
                var xmlSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };
                using (var xmlReader = XmlReader.Create(xmlFile, xmlSettings))
                {
                    doc_to_check = XDocument.Load(xmlReader);
                }
                var dgti_schema = new XmlSchemaSet();
                if (chkExternalValidationFile.Checked)
                {
                    // The external file is added under the same target namespace as the embedded
                    // schema, so both sources validate the same kind of document.
                    dgti_schema.Add("mf:nra:dgti:dxxxx:declaration:v1", xsdFile);
                }
                else
                {
                    var thisAsm = Assembly.GetExecutingAssembly();
                    // The resource name must match the embedded file exactly. If it does not,
                    // GetManifestResourceStream returns null and the StreamReader constructor
                    // throws.
                    var reader = new StreamReader(thisAsm.GetManifestResourceStream("ZalteNor.model.NRA.saftShemaXSD.xsd"));
                    string body = reader.ReadToEnd();
                    dgti_schema.Add("mf:nra:dgti:dxxxx:declaration:v1", XmlReader.Create(new StringReader(body)));
                }
                // Because a handler is supplied, Validate passes each error and warning to the
                // lambda instead of throwing. Every message is appended with a newline.
                doc_to_check.Validate(dgti_schema, (o, err) => { msg += err.Message + Environment.NewLine; });
            }
            // An empty msg means the callback never fired, so the document passed against the
            // chosen schema.
            if (msg == "")
            {
                MessageBox.Show("Документът е валиден!", "Валидация", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                DataGridViewTextBoxColumn colmsg = new DataGridViewTextBoxColumn();
                {
                    colmsg.Width = gridValidation.Width - 50;
                    colmsg.HeaderText = "";
                    colmsg.Name = "colErr";
                }
                gridValidation.Columns.AddRange(new DataGridViewColumn[] { colmsg });
                // Splits the collected text back into one message per grid row.
                string[] arrMsg = msg.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                for (int i = 0; i < arrMsg.Length; i++)
                {
                    int n = gridValidation.Rows.Add();
                    gridValidation.Rows[n].Cells["colErr"].Value = arrMsg[i];
                }
                MessageBox.Show("Невалиден документ!", "Валидация", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region SETUP AND VISIBILITY

        /// <summary>
        /// Sets the visibility of every listed control, grid column and optional tab page to the
        /// inverse of the checkbox state, so one checkbox switches the form between its full and
        /// reduced layouts.
        /// </summary>
        void chkHideOptionalCheckedChanged(object sender, EventArgs e)
        {
            AddressType.Visible = !chkHideOptional.Checked;
            StreetName.Visible = !chkHideOptional.Checked;
            Number.Visible = !chkHideOptional.Checked;
            AdditionalAddressDetail.Visible = !chkHideOptional.Checked;
            Building.Visible = !chkHideOptional.Checked;
            PostalCode.Visible = !chkHideOptional.Checked;
            AddrRegion.Visible = !chkHideOptional.Checked;

            ContactPersonTitle.Visible = !chkHideOptional.Checked;
            ContactPersonInitials.Visible = !chkHideOptional.Checked;
            ContactPersonLastNamePrefix.Visible = !chkHideOptional.Checked;
            ContactPersonBirthName.Visible = !chkHideOptional.Checked;
            ContactPersonSalutation.Visible = !chkHideOptional.Checked;
            ContactPersonFax.Visible = !chkHideOptional.Checked;
            ContactPersonWebsite.Visible = !chkHideOptional.Checked;

            BankAccountAccountName.Visible = !chkHideOptional.Checked;

            BeneficialOwnerNameCyrillicBG.Visible = !chkHideOptional.Checked;
            BeneficialOwnerEGN.Visible = !chkHideOptional.Checked;
            BeneficialOwnerNameLatinForeign.Visible = !chkHideOptional.Checked;
            BeneficialCountryForeign.Visible = !chkHideOptional.Checked;
            BeneficialCountryForeignCode.Visible = !chkHideOptional.Checked;

            GroupingCategory.Visible = !chkHideOptional.Checked;
            GroupingCode.Visible = !chkHideOptional.Checked;
            AccountCreationDate.Visible = !chkHideOptional.Checked;
            CustomerSelfBillingIndicator.Visible = !chkHideOptional.Checked;
            SupplierSelfBillingIndicator.Visible = !chkHideOptional.Checked;

            // Columns are picked by position, so reordering gridProducts columns changes which
            // ones this hides.
            gridProducts.Columns[1].Visible = !chkHideOptional.Checked;
            gridProducts.Columns[2].Visible = !chkHideOptional.Checked;
            gridProducts.Columns[5].Visible = !chkHideOptional.Checked;
            gridProducts.Columns[6].Visible = !chkHideOptional.Checked;
            gridProducts.Columns[10].Visible = !chkHideOptional.Checked;

            SalesBranchStoreNumber.Visible = !chkHideOptional.Checked;
            PurchasesBranchStoreNumber.Visible = !chkHideOptional.Checked;

            SalesPeriod.Visible = !chkHideOptional.Checked;
            PurchasesPeriod.Visible = !chkHideOptional.Checked;
            SalesPeriodYear.Visible = !chkHideOptional.Checked;
            PurchasesPeriodYear.Visible = !chkHideOptional.Checked;

            SalesShipTo.Visible = !chkHideOptional.Checked;
            PurchasesShipTo.Visible = !chkHideOptional.Checked;

            SalesShipFrom.Visible = !chkHideOptional.Checked;
            PurchasesShipFrom.Visible = !chkHideOptional.Checked;

            SalesPaymentTerms.Visible = !chkHideOptional.Checked;
            PurchasesPaymentTerms.Visible = !chkHideOptional.Checked;

            SalesSourceID.Visible = !chkHideOptional.Checked;
            PurchasesSourceID.Visible = !chkHideOptional.Checked;

            SalesGLPostingDate.Visible = !chkHideOptional.Checked;
            PurchasesGLPostingDate.Visible = !chkHideOptional.Checked;

            SalesBatchID.Visible = !chkHideOptional.Checked;
            PurchasesBatchID.Visible = !chkHideOptional.Checked;

            SalesSystemID.Visible = !chkHideOptional.Checked;
            PurchasesSystemID.Visible = !chkHideOptional.Checked;

            SalesReceiptNumbers.Visible = !chkHideOptional.Checked;
            PurchasesReceiptNumbers.Visible = !chkHideOptional.Checked;

            SalesSettlement.Visible = !chkHideOptional.Checked;
            PurchasesSettlement.Visible = !chkHideOptional.Checked;

            SalesDocumentTotals.Visible = !chkHideOptional.Checked;
            PurchasesDocumentTotals.Visible = !chkHideOptional.Checked;

            PaymentsPeriod.Visible = !chkHideOptional.Checked;
            PaymentsPeriodYear.Visible = !chkHideOptional.Checked;

            PaymentsBatchID.Visible = !chkHideOptional.Checked;

            PaymentsSystemID.Visible = !chkHideOptional.Checked;

            PaymentsSourceID.Visible = !chkHideOptional.Checked;

            PaymentsSettlement.Visible = !chkHideOptional.Checked;

            PaymentsDocumentTotals.Visible = !chkHideOptional.Checked;

            lblAuditFileCountry.Visible = !chkHideOptional.Checked;
            txtAuditFileCountry.Visible = !chkHideOptional.Checked;
            lblAuditFileRegion.Visible = !chkHideOptional.Checked;
            cmbAuditFileRegion.Visible = !chkHideOptional.Checked;
            lblTaxEntity.Visible = !chkHideOptional.Checked;
            txtTaxEntity.Visible = !chkHideOptional.Checked;
            lblDocumentTypes.Visible = !chkHideOptional.Checked;
            txtDocumentTypes.Visible = !chkHideOptional.Checked;
            lblOtherCriteria.Visible = !chkHideOptional.Checked;
            txtOtherCriteria.Visible = !chkHideOptional.Checked;
            // Removed pages are kept in their fields and restored on uncheck. Insert puts two of
            // them back at positions 2 and 4, which assumes the tab controls hold at least that
            // many pages at that moment. Add appends the others after whatever pages are present
            // then.
            if (chkHideOptional.Checked)
            {
                tabCompanyControl2.TabPages.Remove(tabCompanyTaxReg);
                tabMainDataSub.TabPages.Remove(tabOwners);
                tabMainDataSub.TabPages.Remove(tabAnalysis);
                tabMainDataSub.TabPages.Remove(tabTaxonomies);
                tabGeneral.TabPages.Remove(tabCorespondingAccountsReport);
            }
            else
            {
                tabCompanyControl2.TabPages.Insert(2, tabCompanyTaxReg);
                tabMainDataSub.TabPages.Add(tabOwners);
                tabMainDataSub.TabPages.Add(tabAnalysis);
                tabMainDataSub.TabPages.Add(tabTaxonomies);
                tabGeneral.TabPages.Insert(4, tabCorespondingAccountsReport);
            }

            TransactionSourceID.Visible = !chkHideOptional.Checked;
            TransactionType.Visible = !chkHideOptional.Checked;
            TransactionBatchID.Visible = !chkHideOptional.Checked;
            TransactionSystemID.Visible = !chkHideOptional.Checked;

            TransLineAnalysis.Visible = !chkHideOptional.Checked;
            TransLineValueDate.Visible = !chkHideOptional.Checked;
            TransLineSourceDocumentID.Visible = !chkHideOptional.Checked;
            TransLineAmountsDebitExchangeRate.Visible = !chkHideOptional.Checked;
            TransLineAmountsCreditExchangeRate.Visible = !chkHideOptional.Checked;

            TransLineTaxPercentage.Visible = !chkHideOptional.Checked;
            TransLineTaxBase.Visible = !chkHideOptional.Checked;
            TransLineTaxBaseDescription.Visible = !chkHideOptional.Checked;
            TransLineTaxAmountExchangeRate.Visible = !chkHideOptional.Checked;
            TransLineTaxExemptionReason.Visible = !chkHideOptional.Checked;
            TransLineTaxDeclarationPeriod.Visible = !chkHideOptional.Checked;

            SalesInvLineNumber.Visible = !chkHideOptional.Checked;
            SalesInvLineAnalysis.Visible = !chkHideOptional.Checked;
            SalesInvLineOrderReferences.Visible = !chkHideOptional.Checked;
            SalesInvLineShipTo.Visible = !chkHideOptional.Checked;
            SalesInvLineShipFrom.Visible = !chkHideOptional.Checked;
            SalesInvLineGoodsServicesID.Visible = !chkHideOptional.Checked;
            SalesInvLineProductDescription.Visible = !chkHideOptional.Checked;
            SalesInvLineDelivery.Visible = !chkHideOptional.Checked;
            SalesInvLineInvoiceUOM.Visible = !chkHideOptional.Checked;
            SalesInvLineUOMtoUOMBaseConversionFactor.Visible = !chkHideOptional.Checked;
            SalesInvLineReferences.Visible = !chkHideOptional.Checked;
            SalesInvLineShippingCostsAmount.Visible = !chkHideOptional.Checked;
            SalesInvLineAmountExchangeRate.Visible = !chkHideOptional.Checked;
            
            SalesInvLineTaxPercentage.Visible = !chkHideOptional.Checked;
            SalesInvLineTaxBase.Visible = !chkHideOptional.Checked;
            SalesInvLineTaxBaseDescription.Visible = !chkHideOptional.Checked;
            SalesInvLineTaxAmountExchangeRate.Visible = !chkHideOptional.Checked;
            SalesInvLineTaxExemptionReason.Visible = !chkHideOptional.Checked;
            SalesInvLineTaxDeclarationPeriod.Visible = !chkHideOptional.Checked;


            PurchasesInvLineNumber.Visible = !chkHideOptional.Checked;
            PurchasesInvLineAnalysis.Visible = !chkHideOptional.Checked;
            PurchasesInvLineOrderReferences.Visible = !chkHideOptional.Checked;
            PurchasesInvLineShipTo.Visible = !chkHideOptional.Checked;
            PurchasesInvLineShipFrom.Visible = !chkHideOptional.Checked;
            PurchasesInvLineGoodsServicesID.Visible = !chkHideOptional.Checked;
            PurchasesInvLineProductDescription.Visible = !chkHideOptional.Checked;
            PurchasesInvLineDelivery.Visible = !chkHideOptional.Checked;
            PurchasesInvLineInvoiceUOM.Visible = !chkHideOptional.Checked;
            PurchasesInvLineUOMtoUOMBaseConversionFactor.Visible = !chkHideOptional.Checked;
            PurchasesInvLineReferences.Visible = !chkHideOptional.Checked;
            PurchasesInvLineShippingCostsAmount.Visible = !chkHideOptional.Checked;
            PurchasesInvLineAmountExchangeRate.Visible = !chkHideOptional.Checked;

            PurchasesInvLineTaxPercentage.Visible = !chkHideOptional.Checked;
            PurchasesInvLineTaxBase.Visible = !chkHideOptional.Checked;
            PurchasesInvLineTaxBaseDescription.Visible = !chkHideOptional.Checked;
            PurchasesInvLineTaxAmountExchangeRate.Visible = !chkHideOptional.Checked;
            PurchasesInvLineTaxExemptionReason.Visible = !chkHideOptional.Checked;
            PurchasesInvLineTaxDeclarationPeriod.Visible = !chkHideOptional.Checked;

            PaymentsLineNumber.Visible = !chkHideOptional.Checked;
            PaymentsLineSourceDocumentID.Visible = !chkHideOptional.Checked;
            PaymentsLineAnalysis.Visible = !chkHideOptional.Checked;
            PaymentsLineTaxPointDate.Visible = !chkHideOptional.Checked;
            PaymentsLineDescription.Visible = !chkHideOptional.Checked;
            PaymentsLineAmountExchangeRate.Visible = !chkHideOptional.Checked;
            PaymentTaxInformation.Visible = !chkHideOptional.Checked;

            
            PhysicalStockLocationID.Visible = !chkHideOptional.Checked;
            PhysicalStockStockAccountNo.Visible = !chkHideOptional.Checked;
            PhysicalStockProductStatus.Visible = !chkHideOptional.Checked;
            PhysicalStockStockCharacteristics.Visible = !chkHideOptional.Checked;

            
            StockMovementPostingDate.Visible = !chkHideOptional.Checked;
            StockMovementPostingTime.Visible = !chkHideOptional.Checked;
            StockMovementTaxPointDate.Visible = !chkHideOptional.Checked;

            StockMovementLineShipTo.Visible = !chkHideOptional.Checked;
            StockMovementLineShipFrom.Visible = !chkHideOptional.Checked;
            StockMovementLineStockAccountNo.Visible = !chkHideOptional.Checked;
            StockMovementLineComments.Visible = !chkHideOptional.Checked;

            StockMovementLineTaxPercentage.Visible = !chkHideOptional.Checked;
            StockMovementLineTaxBase.Visible = !chkHideOptional.Checked;
            StockMovementLineTaxBaseDescription.Visible = !chkHideOptional.Checked;
            StockMovementLineTaxAmountExchangeRate.Visible = !chkHideOptional.Checked;
            StockMovementLineTaxExemptionReason.Visible = !chkHideOptional.Checked;
            StockMovementLineTaxDeclarationPeriod.Visible = !chkHideOptional.Checked;
            // Lets the form repaint after the many visibility changes.
            Application.DoEvents();
        }

        /// <summary>
        /// Casts sender to CheckBox, so this handler is only valid on a CheckBox event. It removes
        /// the stock and movement-of-goods pages when checked and appends them again when
        /// unchecked.
        /// </summary>
        void chkHideOnDemandCheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                tabMainDataSub.TabPages.Remove(tabPhysicalStock);
                tabMainDataSub.TabPages.Remove(tabMovementStock);
                tabSourceDocumentsSub.TabPages.Remove(tabMovementOfGoods);
            }
            else
            {
                tabMainDataSub.TabPages.Add(tabPhysicalStock);
                tabMainDataSub.TabPages.Add(tabMovementStock);
                tabSourceDocumentsSub.TabPages.Add(tabMovementOfGoods);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Removes the asset pages when chkHideAnnual is checked and appends them again when
        /// unchecked, then updates the status through showStatus.
        /// </summary>
        void chkAnnualCheckedChanged(object sender, EventArgs e)
        {
            string tbCode = "";
            if (chkHideAnnual.Checked)
            {
                tabMainDataSub.TabPages.Remove(tabAssets);
                tabSourceDocumentsSub.TabPages.Remove(tabAssetTransactions);

            }
            else
            {
                tabMainDataSub.TabPages.Add(tabAssets);
                tabSourceDocumentsSub.TabPages.Add(tabAssetTransactions);
            }
            Application.DoEvents();
            showStatus(tbCode);

        }
        #endregion

        #region SOURCE DOCUMENTS: MOVEMENT OF GOODS

        /// <summary>
        /// The menu item's Owner is the ContextMenuStrip, and SourceControl is the control the menu
        /// was opened on. The insert is chosen by that control's Name, and any other control name
        /// is ignored.
        /// </summary>
        void ContextMenuInsert_Click(object sender, EventArgs e)
        {
            Control c = ((ContextMenuStrip)((ToolStripItem)sender).Owner).SourceControl;
            if (c != null)
            {
                switch (c.Name)
                {
                    case "gridMovementOfGoods":
                        insertRowGridMovementOfGoods();
                        break;
                    case "gridMovementOfGoodsLine":
                        insertRowGridMovementOfGoodsLine();
                        break;
                    case "gridMovementOfGoodsLineTaxes":
                        insertRowGridMovementOfGoodsLineTaxes();
                        break;
                }
            }
        }

        #endregion SOURCE DOCUMENTS: MOVEMENT OF GOODS

        private void gridAddressKeyDown(object sender, KeyEventArgs e)
        {

        }
        #region FORM CONTROLS 

        /// <summary>
        /// Only column 3 opens the dialog. A RowIndex of -1 is a header click and is skipped. The
        /// dialog receives the clicked cell and the position getCellXY reports for it.
        /// </summary>
        private void gridBankAccount_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex > -1)
            {
                GridViewForm groupForm = new GridViewForm(this, gridBankAccount.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridBankAccount, e.RowIndex, e.ColumnIndex));
                groupForm.setSortCodeStructure();
                groupForm.ShowDialog();
            }
        }

        /// <summary>
        /// Column 0 of a data row opens GridViewForm in its company-structure mode for the clicked
        /// cell. Other columns and header clicks do nothing.
        /// </summary>
        private void gridCustomers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                switch (e.ColumnIndex)
                {
                    case 0:  //company structure
                        GridViewForm groupForm = new GridViewForm(this, gridCustomers.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridCustomers, e.RowIndex, e.ColumnIndex));
                        groupForm.setCompanyStructure();
                        groupForm.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// F2 opens NomContragents for the current cell of gridCustomers and waits for it to close.
        /// </summary>
        private void gridCustomers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (gridCustomers.CurrentCell != null) {
                    int rI = gridCustomers.CurrentCell.RowIndex;
                    Form f = new NomContragents(FirmID, HideOptional, gridCustomers.CurrentCell);
                    f.ShowDialog();
                    // Suppressing the key press keeps F2 from reaching the grid, where it would
                    // start editing the cell.
                    e.SuppressKeyPress = true;
                    // The last row is the new-row placeholder when the grid lets users add rows.
                    // Setting the dirty flag on and then off after the dialog fills it makes the
                    // grid register the edit, as typing would.
                    if (rI == gridCustomers.Rows.Count - 1)
                    {
                        if (!Util.isGridRowEmpty(gridCustomers, rI))
                        {
                            gridCustomers.NotifyCurrentCellDirty(true);
                            gridCustomers.NotifyCurrentCellDirty(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only column 3 opens the dialog, and it passes the row's column 0 value to
        /// setTransactions.
        /// </summary>
        private void gridJournals_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex > -1)
            {
                switch (e.ColumnIndex)
                {
                    case 3:
                        GridViewForm groupForm = new GridViewForm(this, gridJournals.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(gridJournals, e.RowIndex, e.ColumnIndex));
                        groupForm.setTransactions(gridJournals.Rows[e.RowIndex].Cells[0].Value);
                        groupForm.ShowDialog();
                        break;
                }
            }
        }

        /// <summary>
        /// On each change of the current journal, all five detail grids are cleared first, so no
        /// stale lines, taxes or amounts remain from the previous journal. The transactions of the
        /// selected journal are then loaded from the Tag of its JournalsTransactionLines cell.
        /// </summary>
        private void gridJournals_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridJournals.CurrentCell != null)
            {
                gridJournalsTrans.Rows.Clear();
                gridJournalsTransLine.Rows.Clear();
                gridTransLineTaxes.Rows.Clear();
                gridTransLineAmountsDebit.Rows.Clear();
                gridTransLineAmountsCredit.Rows.Clear();

                var tags = gridJournals.Rows[gridJournals.CurrentCell.RowIndex].Cells["JournalsTransactionLines"].Tag;
                if (tags != null)
                {
                    // The Tag must hold a GeneralLedgerEntriesJournalTransaction array. Any other
                    // type throws here.
                    GeneralLedgerEntriesJournalTransaction[] itms = (GeneralLedgerEntriesJournalTransaction[])tags;
                    if (itms != null)
                    {
                        foreach (var itm in itms)
                        {
                            int n = gridJournalsTrans.Rows.Add();
                            DataGridViewRow row = gridJournalsTrans.Rows[n];
                            row.Cells["TransactionID"].Value = itm.TransactionID;
                            // Stores the transaction's line array on this cell, where
                            // gridJournalsTrans_CurrentCellChanged reads it when the row becomes
                            // current.
                            row.Cells["TransactionID"].Tag = itm.TransactionLine;

                            if (!String.IsNullOrEmpty(itm.Period))
                            {
                                // Pads a one-character period with a leading zero, so "3" becomes
                                // "03". Longer values are kept as they are.
                                String period = (itm.Period.Length == 1 ? "0" + itm.Period : itm.Period);
                                row.Cells["TransactionPeriod"].Value = period;
                            }
                            row.Cells["TransactionPeriodYear"].Value = itm.PeriodYear;
                            // Dates are shown as year-month-day with dashes, and the time part is
                            // dropped.
                            row.Cells["TransactionDate"].Value = itm.TransactionDate.ToString("yyyy-MM-dd");
                            row.Cells["TransactionSourceID"].Value = itm.SourceID;
                            row.Cells["TransactionType"].Value = itm.TransactionType;
                            row.Cells["TransactionDescription"].Value = itm.Description;

                            row.Cells["TransactionBatchID"].Value = itm.BatchID;
                            row.Cells["TransactionSystemEntryDate"].Value = itm.SystemEntryDate.ToString("yyyy-MM-dd");
                            row.Cells["TransactionGLPostingDate"].Value = itm.GLPostingDate.ToString("yyyy-MM-dd");
                            row.Cells["TransactionCustomerID"].Value = itm.CustomerID;
                            row.Cells["TransactionSupplierID"].Value = itm.SupplierID;
                            row.Cells["TransactionSystemID"].Value = itm.SystemID;
                        }
                        if (gridJournalsTrans.Rows.Count > 0)
                        {
                            groupBoxJournalsTrans.Text = String.Format("Трансакции за журнал {0}", gridJournals.Rows[gridJournals.CurrentCell.RowIndex].Cells[0].Value);
                            // If cell (0,0) is already current, setting it again raises no
                            // CurrentCellChanged. Moving to column 1 first and then back to column
                            // 0 forces the event, so the line grid fills for the first
                            // transaction.
                            gridJournalsTrans.CurrentCell = gridJournalsTrans.Rows[0].Cells[1];
                            gridJournalsTrans.CurrentCell = gridJournalsTrans.Rows[0].Cells[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the group title with the journal and the 1-based transaction row, then fills
        /// gridJournalsTransLine from the line array in the current transaction's TransactionID
        /// Tag. The tax and amount grids are not cleared here, only the line grid.
        /// </summary>
        private void gridJournalsTrans_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridJournalsTrans.CurrentCell != null)
            {
                groupBoxJournalsTrans.Text = String.Format("Трансакции за журнал {0}  ( ред {1} )", gridJournals.Rows[gridJournals.CurrentCell.RowIndex].Cells[0].Value, gridJournalsTrans.CurrentCell.RowIndex+1);
                gridJournalsTransLine.Rows.Clear();
                var tags = gridJournalsTrans.Rows[gridJournalsTrans.CurrentCell.RowIndex].Cells["TransactionID"].Tag;
                if (tags != null)
                {
                    // The Tag must hold a GeneralLedgerEntriesJournalTransactionTransactionLine
                    // array. Any other type throws here.
                    GeneralLedgerEntriesJournalTransactionTransactionLine[] itms = (GeneralLedgerEntriesJournalTransactionTransactionLine[])tags;
                    if (itms != null)
                    {
                        foreach (var itm in itms)
                        {
                            int n = gridJournalsTransLine.Rows.Add();
                            DataGridViewRow row = gridJournalsTransLine.Rows[n];
                            row.Cells["TransLineRecordID"].Value = itm.RecordID;

                            row.Cells["TransLineAccountID"].Value = itm.AccountID;
                            row.Cells["TransLineTaxpayerAccountID"].Value = itm.TaxpayerAccountID;
                            if (itm.Item != null)
                            {
                                // The line's Item and ItemElementName are kept as Tags on the
                                // RecordID and AccountID cells, so both values remain available to
                                // code that reads this row.
                                row.Cells["TransLineRecordID"].Tag = itm.Item;
                                row.Cells["TransLineAccountID"].Tag = itm.ItemElementName;
                            }
                            if (itm.TaxInformation != null)
                            {
                                // TaxInformation is kept as the Tag of the TaxpayerAccountID cell
                                // instead of being shown.
                                row.Cells["TransLineTaxpayerAccountID"].Tag = itm.TaxInformation;
                            }

                            if (itm.Analysis != null)
                            {
                                // The cell shows only the first entry's AnalysisType, which
                                // requires a non-empty array. The whole array stays in the Tag.
                                row.Cells["TransLineAnalysis"].Value = itm.Analysis[0].AnalysisType;
                                row.Cells["TransLineAnalysis"].Tag = (object)itm.Analysis;
                            }
                            
                            // Dates are shown as year-month-day with dashes, and the time part is
                            // dropped.
                            row.Cells["TransLineValueDate"].Value = itm.ValueDate.ToString("yyyy-MM-dd");
                            row.Cells["TransLineSourceDocumentID"].Value = itm.SourceDocumentID;
                            row.Cells["TransLineCustomerID"].Value = itm.CustomerID;
                            row.Cells["TransLineSupplierID"].Value = itm.SupplierID;
                            row.Cells["TransLineDescription"].Value = itm.Description;
                            // This block runs once for each added line. The title is built from
                            // the current transaction row's cells at positions 0, 3 and 6, and a
                            // null cell counts as empty.
                            if (gridJournalsTrans.Rows.Count > 0)
                            {
                                string trSource = "";
                                string trString = "";
                                string trDate = "";
                                object v = gridJournalsTrans.Rows[gridJournalsTrans.CurrentCell.RowIndex].Cells[0].Value;
                                if (v != null) trSource = v.ToString();
                                v = gridJournalsTrans.Rows[gridJournalsTrans.CurrentCell.RowIndex].Cells[3].Value;
                                if (v != null) trString = v.ToString();
                                v = gridJournalsTrans.Rows[gridJournalsTrans.CurrentCell.RowIndex].Cells[6].Value;
                                if (v != null) trDate = v.ToString();
                                groupBoxJournalsTransLine.Text = String.Format("Редове на трансакция {0} от {1} - {2}", trSource, trString, trDate);
                                // Row 0 exists because a line was just added. The move to column 1
                                // and back forces CurrentCellChanged on the line grid even if
                                // (0,0) was already current.
                                gridJournalsTransLine.CurrentCell = gridJournalsTransLine.Rows[0].Cells[1];
                                gridJournalsTransLine.CurrentCell = gridJournalsTransLine.Rows[0].Cells[0];
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
