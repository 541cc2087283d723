/*
 * Builds the column layouts of four grids on the XlsToData form: a products grid, flat purchases
 * and sales grids with one column per field, and a grouped purchases grid that gathers related
 * fields into button columns. Each method clears its grid's columns and creates typed columns,
 * each with a Name key and a display header. It adds them in one AddRange, so their order fixes
 * their index, and when HideOptional is true it hides the columns whose header begins with an
 * asterisk. The two flat grids then get a row count, locked row adding and deleting, and a call to
 * ZalteNor.Util.xlsSetColNamesToGrid. Each method touches only its own grid, so they can run in
 * any order and be re-run when a file is reselected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ExcelDataReader;
using System.Linq;
using System.Xml.XPath;

namespace ZalteNor.auxl
{
    /// <summary>
    /// Class for reading data from xls file converted to datagrid.
    /// </summary>
    public partial class XlsToData : Form
    {
        /// <summary>
        /// Builds the 11-column products grid, the only grid here whose columns set
        /// DataPropertyName. When a data source is bound, each column shows the source member of
        /// that name; for example, the ProductCode column reads a ProductCode member. In every
        /// column Name and DataPropertyName are the same string, so one key serves both lookup and
        /// binding. The method creates no rows and leaves row adding and deleting as the grid
        /// already has them.
        /// </summary>
        void setGridColumnsProductsData()
        {
            //clear the old old invalid data if xls is reselected
            dgvProductsData.Columns.Clear();
            // Header texts that begin with "*" mark exactly the columns the HideOptional branch
            // below hides. Here those are the product/service, group, barcode, valuation method
            // and tax columns. When adding a column, keep the asterisk and the hide list in step.
            DataGridViewTextBoxColumn prodCode = new DataGridViewTextBoxColumn();
            prodCode.DataPropertyName = "ProductCode";
            prodCode.HeaderText = "Код";
            prodCode.Name = "ProductCode";
            DataGridViewTextBoxColumn prodServ = new DataGridViewTextBoxColumn();
            prodServ.DataPropertyName = "GoodsServicesID";
            prodServ.HeaderText = "*Продукт/Услуга";
            prodServ.Name = "GoodsServicesID";
            DataGridViewTextBoxColumn prodGroup = new DataGridViewTextBoxColumn();
            prodGroup.DataPropertyName = "ProductGroup";
            prodGroup.HeaderText = "*Група";
            prodGroup.Name = "ProductGroup";
            DataGridViewTextBoxColumn prodDesc = new DataGridViewTextBoxColumn();
            prodDesc.DataPropertyName = "ProductDescription";
            prodDesc.HeaderText = "Описание";
            prodDesc.Name = "ProductDescription";
            DataGridViewTextBoxColumn prodC = new DataGridViewTextBoxColumn();
            prodC.DataPropertyName = "ProductCommodityCode";
            prodC.HeaderText = "Код по NC8_TARIC";
            prodC.Name = "ProductCommodityCode";
            DataGridViewTextBoxColumn prodNum = new DataGridViewTextBoxColumn();
            prodNum.DataPropertyName = "ProductNumberCode";
            prodNum.HeaderText = "*EAN / баркод / код етикет";
            prodNum.Name = "ProductNumberCode";
            DataGridViewTextBoxColumn prodValMeth = new DataGridViewTextBoxColumn();
            prodValMeth.DataPropertyName = "ProductValuationMethod";
            prodValMeth.HeaderText = "*Метод за оценка";
            prodValMeth.Name = "ProductValuationMethod";

            // The three unit-of-measure columns carry no asterisk, so they stay visible even when
            // optional columns are hidden.
            DataGridViewTextBoxColumn prodBase = new DataGridViewTextBoxColumn();
            prodBase.DataPropertyName = "ProductUOMBase";
            prodBase.HeaderText = "Основна мерна единица";
            prodBase.Name = "ProductUOMBase";
            DataGridViewTextBoxColumn prodUOM = new DataGridViewTextBoxColumn();
            prodUOM.DataPropertyName = "ProductUOMStandard";
            prodUOM.HeaderText = "Стандартна мерна единица";
            prodUOM.Name = "ProductUOMStandard";
            // A plain text column with no ValueType or format set here, so the conversion factor
            // is shown as whatever value the cell receives, with no numeric check at this point.
            DataGridViewTextBoxColumn prodConCM = new DataGridViewTextBoxColumn();
            prodConCM.DataPropertyName = "ProductUOMToUOMBaseConversionFactor";
            prodConCM.HeaderText = "Коеф. на преобразуване мерни единици";
            prodConCM.Name = "ProductUOMToUOMBaseConversionFactor";
            // A button column rather than a text box. Since it is bound through DataPropertyName,
            // each button shows that row's ProductTax value as its text, and the cell cannot be
            // typed into. Its width of 150 pixels is the only width set in this grid; the other
            // columns keep the default.
            DataGridViewButtonColumn prodTax = new DataGridViewButtonColumn();
            prodTax.DataPropertyName = "ProductTax";
            prodTax.HeaderText = "*Данъци";
            prodTax.Name = "ProductTax";
            prodTax.Width=150;

            // AddRange appends in array order, so this order fixes each index: ProductCode is 0
            // and ProductTax is 10. Hiding later does not remove anything, so these indexes hold
            // whether or not optional columns are shown.
            dgvProductsData.Columns.AddRange(new DataGridViewColumn[] {
                    prodCode,
                    prodServ,
                    prodGroup,
                    prodDesc,
                    prodC,
                    prodNum,
                    prodValMeth,
                    prodBase,
                    prodUOM,
                    prodConCM,
                    prodTax
                });
            // Runs after AddRange and only switches Visible off, so the five starred columns stay
            // in the grid with their cells and indexes. When HideOptional is false nothing
            // changes. Because every call builds new column objects, whose Visible is true by
            // default, a column hidden on an earlier call shows again.
            if (mf.HideOptional)
            {
                prodServ.Visible = false;
                prodGroup.Visible = false;
                prodNum.Visible = false;
                prodValMeth.Visible = false;
                prodTax.Visible = false;
            }
        }

        /// <summary>
        /// Builds the flat purchases grid of 37 text columns. Invoice header, supplier, shipping,
        /// line, tax, settlement and total fields sit side by side, one column each. No
        /// DataPropertyName is set, so these columns are reached by Name or index rather than
        /// filled by binding. Because Columns.Clear runs first, a repeated call rebuilds the grid
        /// from nothing instead of appending another 37 columns. The method also creates its rows
        /// and locks row editing.
        /// </summary>
        void setGridColumnsPurchases()
        {
            //clear the old old invalid data if xls is reselected
            dgvPurchases.Columns.Clear();
            // Wherever a field exists in both purchases grids, its column Name is the same in
            // both, for example PurchasesInvoiceNo, PurchasesAccountID and
            // PurchasesSelfBillingIndicator. A lookup by Name therefore works in either grid even
            // though the indexes differ.
            DataGridViewTextBoxColumn purInvoiceID = new DataGridViewTextBoxColumn();
            purInvoiceID.HeaderText = "Номер на фактура";
            purInvoiceID.Name = "PurchasesInvoiceNo";
            // Supplier ID, name, city and country are four separate columns here, while the
            // grouped grid has one PurchasesSupplierInfo button column in their place.
            DataGridViewTextBoxColumn purSuppID = new DataGridViewTextBoxColumn();
            purSuppID.HeaderText = "Доставчик - уникален код(ДДС номер, ЕИК,...)";
            purSuppID.Name = "PurchasesSupplierID";
            DataGridViewTextBoxColumn purSuppCompName = new DataGridViewTextBoxColumn();
            purSuppCompName.HeaderText = "Доставчик - Име";
            purSuppCompName.Name = "PurchasesSupplierName";
            DataGridViewTextBoxColumn purSuppCity = new DataGridViewTextBoxColumn();
            purSuppCity.HeaderText = "Доставчик - Адрес - Град";
            purSuppCity.Name = "PurchasesSupplierAddressCity";
            DataGridViewTextBoxColumn purSuppCountry = new DataGridViewTextBoxColumn();
            purSuppCountry.HeaderText = "Доставчик - Адрес - Държава";
            purSuppCountry.Name = "PurchasesSupplierAddressCountry";
            DataGridViewTextBoxColumn purAccID = new DataGridViewTextBoxColumn();
            purAccID.HeaderText = "С-ка НАП";
            purAccID.Name = "PurchasesAccountID";
            DataGridViewTextBoxColumn purBranchNo = new DataGridViewTextBoxColumn();
            purBranchNo.HeaderText = "*Клон/Магазин";
            purBranchNo.Name = "PurchasesBranchStoreNumber";
            // Period and period year are separate columns, both starred, so they disappear
            // together under HideOptional.
            DataGridViewTextBoxColumn purPeriod = new DataGridViewTextBoxColumn();
            purPeriod.HeaderText = "*Счетоводен период";
            purPeriod.Name = "PurchasesPeriod";
            DataGridViewTextBoxColumn purPeriodyear = new DataGridViewTextBoxColumn();
            purPeriodyear.HeaderText = "*Година на счетоводния период";
            purPeriodyear.Name = "PurchasesPeriodYear";
            DataGridViewTextBoxColumn purInvDate = new DataGridViewTextBoxColumn();
            purInvDate.HeaderText = "Дата на фактура";
            purInvDate.Name = "PurchasesInvoiceDate";
            DataGridViewTextBoxColumn purInvType = new DataGridViewTextBoxColumn();
            purInvType.HeaderText = "Вид на документа";
            purInvType.Name = "PurchasesInvoiceType";
            // Ship-to and ship-from each take a city and a country column. All four are starred
            // and hidden under HideOptional, and the grouped grid shows each pair as a single
            // button column.
            DataGridViewTextBoxColumn purShpToCity = new DataGridViewTextBoxColumn();
            purShpToCity.HeaderText = "*Доставка до - Адрес - Град";
            purShpToCity.Name = "PurchasesShipToAddressCity";
            DataGridViewTextBoxColumn purShpToCntry = new DataGridViewTextBoxColumn();
            purShpToCntry.HeaderText = "*Доставка до - Адрес - Държава";
            purShpToCntry.Name = "PurchasesShipToAddressCountry";
            DataGridViewTextBoxColumn purShpFromCity = new DataGridViewTextBoxColumn();
            purShpFromCity.HeaderText = "*Доставка от - Адрес - Град";
            purShpFromCity.Name = "PurchasesShipFromAddressCity";
            DataGridViewTextBoxColumn purShpFromCntry = new DataGridViewTextBoxColumn();
            purShpFromCntry.HeaderText = "*Доставка от - Адрес - Държава";
            purShpFromCntry.Name = "PurchasesShipFromAddressCountry";
            DataGridViewTextBoxColumn purPayTerms = new DataGridViewTextBoxColumn();
            purPayTerms.HeaderText = "*Условия за плащане ";
            purPayTerms.Name = "PurchasesPaymentTerms";
            // Here self-billing is a free text column, so any text is accepted. In the grouped
            // grid the column with the same Name is a combo box limited to Y and N.
            DataGridViewTextBoxColumn purSlfBilling = new DataGridViewTextBoxColumn();
            purSlfBilling.HeaderText = "Самофактуриране";
            purSlfBilling.Name = "PurchasesSelfBillingIndicator";
            DataGridViewTextBoxColumn purSrcID = new DataGridViewTextBoxColumn();
            purSrcID.HeaderText = "*Source ID";
            purSrcID.Name = "PurchasesSourceID";
            DataGridViewTextBoxColumn purGLPostingDate = new DataGridViewTextBoxColumn();
            purGLPostingDate.HeaderText = "*Дата на осчетоводяване";
            purGLPostingDate.Name = "PurchasesGLPostingDate";
            DataGridViewTextBoxColumn purBatchID = new DataGridViewTextBoxColumn();
            purBatchID.HeaderText = "*Batch ID";
            purBatchID.Name = "PurchasesBatchID";
            DataGridViewTextBoxColumn purSysEntry = new DataGridViewTextBoxColumn();
            purSysEntry.HeaderText = "*System ID";
            purSysEntry.Name = "PurchasesSystemID";
            DataGridViewTextBoxColumn purTrsancID = new DataGridViewTextBoxColumn();
            purTrsancID.HeaderText = "Transaction ID";
            purTrsancID.Name = "PurchasesTransactionID";
            DataGridViewTextBoxColumn purRecNum = new DataGridViewTextBoxColumn();
            purRecNum.HeaderText = "*Номера на стокови разписки";
            purRecNum.Name = "PurchasesReceiptNumbers";
            // From here through the tax amount come the ten per-line fields, from the account to
            // the tax amount. Each has a Name beginning with PurchasesLines, the same prefix as
            // the grouped grid's single PurchasesLines button column.
            DataGridViewTextBoxColumn purL_AccID = new DataGridViewTextBoxColumn();
            purL_AccID.HeaderText = "Ред на фактурата - Сметка";
            purL_AccID.Name = "PurchasesLinesAccountID";
            DataGridViewTextBoxColumn purL_ProdCode = new DataGridViewTextBoxColumn();
            purL_ProdCode.HeaderText = "Ред на фактурата - Код на продукт";
            purL_ProdCode.Name = "PurchasesLinesProductCode";
            DataGridViewTextBoxColumn purL_Quantity = new DataGridViewTextBoxColumn();
            purL_Quantity.HeaderText = "Ред на фактурата - Количество";
            purL_Quantity.Name = "PurchasesLinesQuantity";
            DataGridViewTextBoxColumn purL_UnitPrice = new DataGridViewTextBoxColumn();
            purL_UnitPrice.HeaderText = "Ред на фактурата - Единична цена";
            purL_UnitPrice.Name = "PurchasesLinesUnitPrice";
            DataGridViewTextBoxColumn purL_DateTaxEv = new DataGridViewTextBoxColumn();
            purL_DateTaxEv.HeaderText = "Ред на фактурата - Дата на данъчното събитие";
            purL_DateTaxEv.Name = "PurchasesLinesTaxPointDate";
            DataGridViewTextBoxColumn purL_Desc = new DataGridViewTextBoxColumn();
            purL_Desc.HeaderText ="Ред на фактурата - Описание";
            purL_Desc.Name = "PurchasesLinesDescription";
            DataGridViewTextBoxColumn purL_LineAmt = new DataGridViewTextBoxColumn();
            purL_LineAmt.HeaderText = "Ред на фактурата - Сума на реда";
            purL_LineAmt.Name = "PurchasesLinesAmount";
            DataGridViewTextBoxColumn purL_DeCrInd = new DataGridViewTextBoxColumn();
            purL_DeCrInd.HeaderText = "Ред на фактурата - Дебитна или кредитна е сумата";
            purL_DeCrInd.Name = "PurchasesLinesDebitCreditIndicator";
            // Tax code and tax amount form a single pair of columns, so one row holds one tax
            // entry for its line.
            DataGridViewTextBoxColumn purL_TaxCode = new DataGridViewTextBoxColumn();
            purL_TaxCode.HeaderText = "Ред на фактурата - Данъци - Код";
            purL_TaxCode.Name = "PurchasesLinesTaxInformationTaxCode";
            DataGridViewTextBoxColumn purL_TaxAmount = new DataGridViewTextBoxColumn();
            purL_TaxAmount.HeaderText = "Ред на фактурата - Данъци - Сума";
            purL_TaxAmount.Name = "PurchasesLinesTaxInformationTaxAmount";
            // The settlement amount and the two document totals are starred, so all three are
            // hidden under HideOptional. In the grouped grid they correspond to the
            // PurchasesSettlement and PurchasesDocumentTotals button columns.
            DataGridViewTextBoxColumn purSetlmtAmt = new DataGridViewTextBoxColumn();
            purSetlmtAmt.HeaderText = "*Сетълмент - Сума";
            purSetlmtAmt.Name = "PurchasesSettlementAmount";
            DataGridViewTextBoxColumn purDocNetTotal = new DataGridViewTextBoxColumn();
            purDocNetTotal.HeaderText = "*Тотал - Контролна сума за фактурата, без данъци";
            purDocNetTotal.Name = "PurchasesDocumentNetTotal";
            DataGridViewTextBoxColumn purDocGrossTotal = new DataGridViewTextBoxColumn();
            purDocGrossTotal.HeaderText = "*Тотал - Контролна сума за фактурата, включително данъци";
            purDocGrossTotal.Name = "PurchasesDocumentGrossTotal";
            // The last column has no asterisk, so it stays visible in both modes. Its Name follows
            // the same IDEl pattern as SalesCustomerIDEl, the last column of the sales grid.
            DataGridViewTextBoxColumn purSuppIDEl = new DataGridViewTextBoxColumn();
            purSuppIDEl.HeaderText = "Уникален номер - Контрагент";
            purSuppIDEl.Name = "PurchasesSupplierIDEl";

            // Array order gives indexes 0 to 36. PurchasesInvoiceNo is 0, the line fields run from
            // 23 (PurchasesLinesAccountID) to 32 (PurchasesLinesTaxInformationTaxAmount), and
            // PurchasesSupplierIDEl is 36. Moving one entry shifts the index of every column after
            // it.
            dgvPurchases.Columns.AddRange(new DataGridViewColumn[] {
                purInvoiceID,
                purSuppID,
                purSuppCompName,
                purSuppCity,
                purSuppCountry,
                purAccID,
                purBranchNo,
                purPeriod,
                purPeriodyear,
                purInvDate,
                purInvType,
                purShpToCity,
                purShpToCntry,
                purShpFromCity,
                purShpFromCntry,
                purPayTerms,
                purSlfBilling,
                purSrcID,
                purGLPostingDate,
                purBatchID,
                purSysEntry,
                purTrsancID,
                purRecNum,
                purL_AccID,
                purL_ProdCode,
                purL_Quantity,
                purL_UnitPrice,
                purL_DateTaxEv,
                purL_Desc,
                purL_LineAmt,
                purL_DeCrInd,
                purL_TaxCode ,
                purL_TaxAmount,
                purSetlmtAmt,
                purDocNetTotal,
                purDocGrossTotal,
                purSuppIDEl
            });
            // Hides exactly the 16 starred columns, leaving 21 visible. Transaction ID and
            // self-billing have no asterisk, so they stay shown.
            if (mf.HideOptional)
            {
                purBranchNo.Visible=false ;
                purPeriod.Visible = false;
                purPeriodyear.Visible = false;
                purShpToCity.Visible = false;
                purShpToCntry.Visible = false;
                purShpFromCity.Visible = false;
                purShpFromCntry.Visible = false;
                purPayTerms.Visible = false;
                purSrcID.Visible = false;
                purGLPostingDate.Visible = false;
                purBatchID.Visible = false;
                purSysEntry.Visible = false;
                purRecNum.Visible = false;
                purSetlmtAmt.Visible = false;
                purDocNetTotal.Visible=false;
                purDocGrossTotal.Visible = false;
            }
            // Rows are created only after every column, hidden ones included, is in place, so each
            // row gets a cell for each of the 37 columns.
            dgvPurchases.RowCount = 2;
            // With adding and deleting switched off, the user cannot add or remove rows, so from
            // here on only code changes how many rows the grid has.
            dgvPurchases.AllowUserToAddRows = false;
            dgvPurchases.AllowUserToDeleteRows = false;
            // Called last, after the columns, their visibility and the rows are set, so the helper
            // receives the grid in its final layout.
            ZalteNor.Util.xlsSetColNamesToGrid(dgvPurchases);
        }

        /// <summary>
        /// Builds the 22-column grouped purchases grid. Simple header fields stay as text boxes,
        /// while the supplier, ship-to, ship-from, invoice-line, settlement and totals groups each
        /// become one of six button columns, and self-billing becomes a Y/N combo box. Unlike the
        /// flat grids, this method sets no row count, leaves row adding and deleting as they are,
        /// and makes no Util call.
        /// </summary>
        void setGridColumnsPurchasesData()
        {
            //clear the old old invalid data if xls is reselected
            dgvPurchasesData.Columns.Clear();
            DataGridViewTextBoxColumn purInvoiceNo = new DataGridViewTextBoxColumn();
            purInvoiceNo.HeaderText = "Номер на фактура";
            purInvoiceNo.Name = "PurchasesInvoiceNo";
            // Button cells show their value as button text and cannot be typed into, so the four
            // supplier fields the flat grid keeps in separate columns are not edited in place
            // here.
            DataGridViewButtonColumn purSupplierInfo = new DataGridViewButtonColumn();
            purSupplierInfo.HeaderText = "Доставчици";
            purSupplierInfo.Name = "PurchasesSupplierInfo";

            DataGridViewTextBoxColumn purAccID = new DataGridViewTextBoxColumn();
            purAccID.HeaderText = "С-ка НАП";
            purAccID.Name = "PurchasesAccountID";
            // Resizable set to True keeps this column resizable by the user even if the grid's own
            // column resizing is turned off. Columns left at the default follow the grid's
            // setting.
            purAccID.Resizable = DataGridViewTriState.True;
            DataGridViewTextBoxColumn purBranchNo = new DataGridViewTextBoxColumn();
            purBranchNo.HeaderText = "*Клон/Магазин";
            purBranchNo.Name = "PurchasesBranchStoreNumber";
            purBranchNo.Resizable = DataGridViewTriState.True;
            DataGridViewTextBoxColumn purPeriod = new DataGridViewTextBoxColumn();
            purPeriod.HeaderText = "*Счетоводен период";
            purPeriod.Name = "PurchasesPeriod";
            DataGridViewTextBoxColumn purPeriodYear = new DataGridViewTextBoxColumn();
            purPeriodYear.HeaderText = "*Година на счетоводния период";
            purPeriodYear.Name = "PurchasesPeriodYear";

            DataGridViewTextBoxColumn purInvDate = new DataGridViewTextBoxColumn();
            purInvDate.HeaderText = "Дата на фактура";
            purInvDate.Name = "PurchasesInvoiceDate";
            DataGridViewTextBoxColumn purInvType = new DataGridViewTextBoxColumn();
            purInvType.HeaderText = "Вид на документа";
            purInvType.Name = "PurchasesInvoiceType";
            // Ship-to is the only button column given SortMode Automatic, so clicking its header
            // sorts by button text. Button columns otherwise default to not sortable, as ship-from
            // stays. Both get a width of 110.
            DataGridViewButtonColumn purShipTo = new DataGridViewButtonColumn();
            purShipTo.HeaderText = "*Доставка до (детайли)";
            purShipTo.Name = "PurchasesShipTo";
            purShipTo.Resizable = DataGridViewTriState.True;
            purShipTo.SortMode = DataGridViewColumnSortMode.Automatic;
            purShipTo.Width = 110;
            DataGridViewButtonColumn purShipFrom = new DataGridViewButtonColumn();
            purShipFrom.HeaderText = "*Доставка от (детайли)";
            purShipFrom.Name = "PurchasesShipFrom";
            purShipFrom.Width = 110;
            // The header ends in a space, as in the flat purchases grid. The Name, not the header,
            // is the key the two grids share.
            DataGridViewTextBoxColumn purPaymentTerms = new DataGridViewTextBoxColumn();
            purPaymentTerms.HeaderText = "*Условия за плащане ";
            purPaymentTerms.Name = "PurchasesPaymentTerms";
            purPaymentTerms.Resizable = DataGridViewTriState.True;
            // A combo box column accepts only its listed items. A cell value other than exactly
            // "Y" or "N", such as "Yes", is not in the list, and the grid raises its DataError
            // event when it tries to show that value. Self-billing is not starred, so this column
            // stays visible in both modes.
            DataGridViewComboBoxColumn purSelfBillIn = new DataGridViewComboBoxColumn();
            purSelfBillIn.HeaderText = "Самофактуриране";
            purSelfBillIn.Items.AddRange("Y", "N");
            purSelfBillIn.Name = "PurchasesSelfBillingIndicator";
            DataGridViewTextBoxColumn purSrcID = new DataGridViewTextBoxColumn();
            purSrcID.HeaderText = "*Source ID";
            purSrcID.Name = "PurchasesSourceID";
            DataGridViewTextBoxColumn purGLPostingDate = new DataGridViewTextBoxColumn();
            purGLPostingDate.HeaderText = "*Дата на осчетоводяване";
            purGLPostingDate.Name = "PurchasesGLPostingDate";
            DataGridViewTextBoxColumn purBacthID = new DataGridViewTextBoxColumn();
            purBacthID.HeaderText = "*Batch ID";
            purBacthID.Name = "PurchasesBatchID";
            DataGridViewTextBoxColumn purSysId = new DataGridViewTextBoxColumn();
            purSysId.HeaderText = "*System ID";
            purSysId.Name = "PurchasesSystemID";
            DataGridViewTextBoxColumn purTransId = new DataGridViewTextBoxColumn();
            purTransId.HeaderText = "Transaction ID";
            purTransId.Name = "PurchasesTransactionID";
            // Transaction ID has no asterisk, so, as in the flat grids, it stays visible under
            // HideOptional.
            purTransId.Width = 110;
            DataGridViewTextBoxColumn purRecNum = new DataGridViewTextBoxColumn();
            purRecNum.HeaderText = "*Номера на стокови разписки";
            purRecNum.Name = "PurchasesReceiptNumbers";
            // Corresponds to the ten per-line columns of the flat purchases grid. It is not
            // starred, so it and PurchasesSupplierInfo are the two button columns still shown
            // under HideOptional.
            DataGridViewButtonColumn purLines = new DataGridViewButtonColumn();
            purLines.HeaderText = "Редове на фактурата";
            purLines.Name = "PurchasesLines";
            // Settlement and totals are button columns for the flat grid's settlement amount and
            // its two document totals. Both are starred, so both are hidden under HideOptional.
            DataGridViewButtonColumn purDocSetlmt = new DataGridViewButtonColumn();
            purDocSetlmt.HeaderText = "*Сетълмент";
            purDocSetlmt.Name = "PurchasesSettlement";
            DataGridViewButtonColumn purDocTotals = new DataGridViewButtonColumn();
            purDocTotals.HeaderText = "*Тотали";
            purDocTotals.Name = "PurchasesDocumentTotals";
            // Hidden whatever HideOptional is, and it has no header text. It is still a real
            // column at the last index, 21, so each row's cell can hold a value the user never
            // sees.
            DataGridViewTextBoxColumn purIDel = new DataGridViewTextBoxColumn();
            purIDel.Name = "idel";
            purIDel.Visible = false;//this is invisible column

            // Array order gives indexes 0 to 21: PurchasesSupplierInfo is 1, PurchasesLines is 18
            // and idel is 21. The indexes differ from the flat grid's (PurchasesAccountID is 2
            // here but 5 there), so when data moves between the two grids, columns must be matched
            // by Name, not position.
            dgvPurchasesData.Columns.AddRange(new DataGridViewColumn[] {
                purInvoiceNo,
                purSupplierInfo,
                purAccID,
                purBranchNo,
                purPeriod,
                purPeriodYear,
                purInvDate,
                purInvType,
                purShipTo,
                purShipFrom,
                purPaymentTerms,
                purSelfBillIn,
                purSrcID,
                purGLPostingDate,
                purBacthID,
                purSysId,
                purTransId,
                purRecNum,
                purLines,
                purDocSetlmt,
                purDocTotals,
                purIDel
            });
            // Hides the 13 starred columns. Together with the always-hidden idel column, that
            // leaves 8 shown: invoice number, supplier, account, invoice date, document type,
            // self-billing, transaction ID and invoice lines.
            if (mf.HideOptional)
            {
                purBranchNo.Visible = false;
                purPeriod.Visible = false;
                purPeriodYear.Visible = false;
                purShipTo.Visible = false;
                purShipFrom.Visible = false;
                purPaymentTerms.Visible = false;
                purSrcID.Visible = false;
                purGLPostingDate.Visible = false;
                purBacthID.Visible = false;
                purSysId.Visible = false;
                purRecNum.Visible = false;
                purDocSetlmt.Visible = false;
                purDocTotals.Visible = false;
            }
        }

        /// <summary>
        /// Builds the flat sales grid. It matches setGridColumnsPurchases column for column, with
        /// the customer in place of the supplier and Names prefixed Sales instead of Purchases.
        /// Both grids therefore have 37 columns with matching fields at the same index, for example
        /// the invoice number at 0 and the line quantity at 25. As in the purchases grid, no
        /// DataPropertyName is set, and a repeated call starts from an empty column set.
        /// </summary>
        void setGridColumnsSales()
        {
            //clear the old invalid data if xls is reselected
            dgvSales.Columns.Clear();
            //below are columns that match in order the column in file template
            DataGridViewTextBoxColumn invoiceID = new DataGridViewTextBoxColumn();
            invoiceID.HeaderText = "Номер на фактура";
            invoiceID.Name = "SalesInvoiceNo";
            DataGridViewTextBoxColumn custID = new DataGridViewTextBoxColumn();
            custID.HeaderText = "Клиент - уникален код(ДДС номер, ЕИК,...)";
            custID.Name = "SalesCustomerID";
            DataGridViewTextBoxColumn custName = new DataGridViewTextBoxColumn();
            custName.HeaderText = "Клиент - Име";
            custName.Name = "SalesCustomerName";
            DataGridViewTextBoxColumn custCity = new DataGridViewTextBoxColumn();
            custCity.HeaderText = "Клиент - Адрес - Град";
            custCity.Name = "SalesCustomerAddressCity";
            DataGridViewTextBoxColumn custCnty = new DataGridViewTextBoxColumn();
            custCnty.HeaderText = "Клиент - Адрес - Държава";
            custCnty.Name = "SalesCustomerAddressCountry";
            DataGridViewTextBoxColumn custAcID = new DataGridViewTextBoxColumn();
            custAcID.HeaderText = "С-ка НАП";
            custAcID.Name = "SalesAccountID";
            DataGridViewTextBoxColumn brachNo = new DataGridViewTextBoxColumn();
            brachNo.HeaderText = "*Клон/Магазин";
            brachNo.Name = "SalesBranchStoreNumber";
            DataGridViewTextBoxColumn period = new DataGridViewTextBoxColumn();
            period.HeaderText = "*Счетоводен период";
            period.Name = "SalesPeriod";
            DataGridViewTextBoxColumn periodYear = new DataGridViewTextBoxColumn();
            periodYear.HeaderText = "*Година на счетоводния период";
            periodYear.Name = "SalesPeriodYear";
            DataGridViewTextBoxColumn invDate = new DataGridViewTextBoxColumn();
            invDate.HeaderText = "Дата на фактура";
            invDate.Name = "SalesInvoiceDate";
            DataGridViewTextBoxColumn invType = new DataGridViewTextBoxColumn();
            invType.HeaderText = "Вид на документа";
            invType.Name = "SalesInvoiceType";
            DataGridViewTextBoxColumn shipToCity = new DataGridViewTextBoxColumn();
            shipToCity.HeaderText = "*Доставка до - Адрес - Град";
            shipToCity.Name = "SalesShipToAddressCity";
            DataGridViewTextBoxColumn shipToCntry = new DataGridViewTextBoxColumn();
            shipToCntry.HeaderText = "*Доставка до - Адрес - Държава";
            shipToCntry.Name = "SalesShipToAddressCountry";
            DataGridViewTextBoxColumn shipFromCity = new DataGridViewTextBoxColumn();
            shipFromCity.HeaderText = "*Доставка от - Адрес - Град";
            shipFromCity.Name = "SalesShipFromAddressCity";
            DataGridViewTextBoxColumn shipFromCnty = new DataGridViewTextBoxColumn();
            shipFromCnty.HeaderText = "*Доставка от - Адрес - Държава";
            shipFromCnty.Name = "SalesShipFromAddressCountry";
            DataGridViewTextBoxColumn payTerms = new DataGridViewTextBoxColumn();
            payTerms.HeaderText = "*Условия за плащане";
            payTerms.Name = "SalesPaymentTerms";
            // Self-billing is free text here, as in the flat purchases grid, so this grid does not
            // enforce the Y/N list.
            DataGridViewTextBoxColumn selfBilling = new DataGridViewTextBoxColumn();
            selfBilling.HeaderText = "Самофактуриране";
            selfBilling.Name = "SalesSelfBillingIndicator";
            DataGridViewTextBoxColumn sourceID = new DataGridViewTextBoxColumn();
            sourceID.HeaderText = "*Source ID";
            sourceID.Name = "SalesSourceID";
            DataGridViewTextBoxColumn glPostingDate = new DataGridViewTextBoxColumn();
            glPostingDate.HeaderText = "*Дата на осчетоводяване";
            glPostingDate.Name = "SalesGLPostingDate";
            DataGridViewTextBoxColumn batchID = new DataGridViewTextBoxColumn();
            batchID.HeaderText = "*Batch ID";
            batchID.Name = "SalesBatchID";
            // The variable name differs from the column it creates. The column's Name is
            // SalesSystemID, parallel to PurchasesSystemID, and its header matches the purchases
            // one.
            DataGridViewTextBoxColumn systEntryDate = new DataGridViewTextBoxColumn();
            systEntryDate.HeaderText = "*System ID";
            systEntryDate.Name = "SalesSystemID";
            DataGridViewTextBoxColumn systTransID = new DataGridViewTextBoxColumn();
            systTransID.HeaderText = "Transaction ID";
            systTransID.Name = "SalesTransactionID";
            DataGridViewTextBoxColumn receiptNo = new DataGridViewTextBoxColumn();
            receiptNo.HeaderText = "*Номера на стокови разписки";
            receiptNo.Name = "SalesReceiptNumbers";
            DataGridViewTextBoxColumn linesAccountID = new DataGridViewTextBoxColumn();
            linesAccountID.HeaderText = "Ред на фактурата - Сметка";
            linesAccountID.Name = "SalesLinesAccountID";
            DataGridViewTextBoxColumn linesProdCode = new DataGridViewTextBoxColumn();
            linesProdCode.HeaderText = "Ред на фактурата - Код на продукт";
            linesProdCode.Name = "SalesLinesProductCode";
            DataGridViewTextBoxColumn linesQuantity = new DataGridViewTextBoxColumn();
            linesQuantity.HeaderText = "Ред на фактурата - Количество";
            linesQuantity.Name = "SalesLinesQuantity";
            DataGridViewTextBoxColumn linesUnitPrice = new DataGridViewTextBoxColumn();
            linesUnitPrice.HeaderText = "Ред на фактурата - Единична цена";
            linesUnitPrice.Name = "SalesLinesUnitPrice";
            DataGridViewTextBoxColumn linesTaxEvDate = new DataGridViewTextBoxColumn();
            linesTaxEvDate.HeaderText = "Ред на фактурата - Дата на данъчното събитие";
            linesTaxEvDate.Name = "SalesLinesTaxPointDate";
            DataGridViewTextBoxColumn linesDesc = new DataGridViewTextBoxColumn();
            linesDesc.HeaderText = "Ред на фактурата - Описание";
            linesDesc.Name = "SalesLinesDescription";
            DataGridViewTextBoxColumn linesAmount = new DataGridViewTextBoxColumn();
            linesAmount.HeaderText = "Ред на фактурата - Сума на реда";
            linesAmount.Name = "SalesLinesAmount";
            DataGridViewTextBoxColumn linesDeCrno = new DataGridViewTextBoxColumn();
            linesDeCrno.HeaderText = "Ред на фактурата - Дебитна или кредитна е сумата";
            linesDeCrno.Name = "SalesLinesDebitCreditIndicator";
            DataGridViewTextBoxColumn linesTaxCode = new DataGridViewTextBoxColumn();
            linesTaxCode.HeaderText = "Ред на фактурата - Данъци - Код";
            linesTaxCode.Name = "SalesLinesTaxInformationTaxCode";
            DataGridViewTextBoxColumn linesTax = new DataGridViewTextBoxColumn();
            linesTax.HeaderText = "Ред на фактурата - Данъци - Сума";
            linesTax.Name = "SalesLinesTaxInformationTaxAmount";
            DataGridViewTextBoxColumn setlAmt = new DataGridViewTextBoxColumn();
            setlAmt.HeaderText = "*Сетълмент - Сума";
            setlAmt.Name = "SalesSettlementAmount";
            DataGridViewTextBoxColumn docNetTotal = new DataGridViewTextBoxColumn();
            docNetTotal.HeaderText = "*Тотал - Контролна сума за фактурата, без данъци";
            docNetTotal.Name = "SalesDocumentNetTotal";
            DataGridViewTextBoxColumn docGrossTotal = new DataGridViewTextBoxColumn();
            docGrossTotal.HeaderText = "*Тотал - Контролна сума за фактурата, включително данъци";
            docGrossTotal.Name = "SalesDocumentGrossTotal";
            // The last column, index 36, has no asterisk, so it stays visible in both modes, like
            // PurchasesSupplierIDEl in the purchases grid.
            DataGridViewTextBoxColumn custIDEl = new DataGridViewTextBoxColumn();
            custIDEl.HeaderText = "Уникален номер - Контрагент";
            custIDEl.Name = "SalesCustomerIDEl";
            // Appends in the same order as the flat purchases grid, so code that walks either grid
            // by index finds the parallel field at the same position in both.
            dgvSales.Columns.AddRange(new DataGridViewColumn[] {
                invoiceID,
                custID,
                custName,
                custCity,
                custCnty,
                custAcID,
                brachNo,
                period,
                periodYear,
                invDate,
                invType,
                shipToCity,
                shipToCntry,
                shipFromCity,
                shipFromCnty,
                payTerms,
                selfBilling,
                sourceID,
                glPostingDate,
                batchID,
                systEntryDate,
                systTransID,
                receiptNo,
                linesAccountID,
                linesProdCode,
                linesQuantity,
                linesUnitPrice,
                linesTaxEvDate,
                linesDesc,
                linesAmount,
                linesDeCrno,
                linesTaxCode,
                linesTax,
                setlAmt,
                docNetTotal,
                docGrossTotal,
                custIDEl
            });
            // Hides the same 16 starred columns as the flat purchases grid, leaving 21 shown, with
            // transaction ID and self-billing among those that stay visible.
            if (mf.HideOptional)
            {
                brachNo.Visible = false;
                period.Visible = false;
                periodYear.Visible = false;
                shipToCity.Visible = false;
                shipToCntry.Visible = false;
                shipFromCity.Visible = false;
                shipFromCnty.Visible = false;
                payTerms.Visible = false;
                sourceID.Visible = false;
                glPostingDate.Visible = false;
                batchID.Visible = false;
                systEntryDate.Visible = false;
                receiptNo.Visible = false;
                setlAmt.Visible = false;
                docNetTotal.Visible = false;
                docGrossTotal.Visible = false;
            }
            dgvSales.RowCount = 2; //default both to start from count 2
            // Row adding and deleting are locked here too, so only code changes the number of rows
            // in the sales grid.
            dgvSales.AllowUserToAddRows = false;
            dgvSales.AllowUserToDeleteRows = false;
            // As with the purchases grid, the helper receives the grid only after its columns,
            // their visibility and its rows are set.
            ZalteNor.Util.xlsSetColNamesToGrid(dgvSales);
        }
    }
}
