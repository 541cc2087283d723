/*
 * Builds the column layouts of the sales grid, the flat dgvTransactions grid and the transactions
 * data grid, draws row numbers in grid row headers, and rewrites partner IDs across the loaded
 * grids into typed form. setTypeToID runs only when firm setting 2 is the string "true". It calls
 * the contragents, payments, purchases, sales and transactions passes in that order, and each pass
 * walks its grid row by row, rewriting cell values or the objects held in cell Tags. The
 * contragents pass runs first and refills the dictRegNumType field; the later passes resolve row
 * and line idel values through isPartnerIDEl and getRegNumFromIDEl. The column Name strings set in
 * the grid builders, such as idel, CustomerID and SalesCustomerInfo, are the keys the passes use
 * to read cells, so the builders and the passes must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalteNor.auxl
{
    public partial class XlsToData : Form
    {
        /// <summary>
        /// Rebuilds dgvSalesData from scratch with twenty-one data columns plus a hidden idel
        /// column. They are added in one AddRange, so the display order is the array order, not the
        /// order in which the columns are configured below. setTypeToIdSales later reads the
        /// customer info object from the Tag of the SalesCustomerInfo cell and the key from the
        /// idel cell.
        /// </summary>
        private void setGridColumnsSalesData()
        {
            // Clearing first lets the method be called again on the same grid without duplicating
            // columns.
            dgvSalesData.Columns.Clear();
            DataGridViewTextBoxColumn SalesInvoiceNo = new DataGridViewTextBoxColumn();
            // The six button columns (customer info, ship to, ship from, lines, settlement and
            // totals) carry structured data in their cell Tags. The text columns carry plain
            // values.
            DataGridViewButtonColumn SalesCustomerInfo = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn SalesAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesBranchStoreNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesPeriod = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesPeriodYear = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesInvoiceDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesInvoiceType = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn SalesShipTo = new DataGridViewButtonColumn();
            DataGridViewButtonColumn SalesShipFrom = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn SalesPaymentTerms = new DataGridViewTextBoxColumn();
            DataGridViewComboBoxColumn SalesSelfBillingIndicator = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn SalesSourceID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesGLPostingDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesBatchID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesSystemID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesTransactionID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SalesReceiptNumbers = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn SalesLines = new DataGridViewButtonColumn();
            DataGridViewButtonColumn SalesSettlement = new DataGridViewButtonColumn();
            DataGridViewButtonColumn SalesDocumentTotals = new DataGridViewButtonColumn();

            // idel gets no header text and is hidden no matter what HideOptional says. It carries
            // the per-row key that setTypeToIdSales passes to getRegNumFromIDEl.
            DataGridViewTextBoxColumn idel = new DataGridViewTextBoxColumn();
            // 
            // SalesInvoiceNo
            // 
            SalesInvoiceNo.HeaderText = "Номер на фактура";
            SalesInvoiceNo.Name = "SalesInvoiceNo";
            // 
            // SalesCustomerInfo
            // 
            SalesCustomerInfo.HeaderText = "Клиенти";
            // Cell lookups go by Name, not by header text. setTypeToIdSales reads
            // Cells["SalesCustomerInfo"], so renaming this Name breaks that pass while changing
            // the header does not.
            SalesCustomerInfo.Name = "SalesCustomerInfo";
            // 
            // SalesAccountID
            // 
            SalesAccountID.HeaderText = "С-ка НАП";
            SalesAccountID.Name = "SalesAccountID";
            SalesAccountID.Resizable = DataGridViewTriState.True;
            // 
            // SalesBranchStoreNumber
            // 
            SalesBranchStoreNumber.HeaderText = "*Клон/Магазин";
            // A leading asterisk in a header marks a column that the HideOptional block at the end
            // hides. In this method the thirteen starred headers are exactly the thirteen hidden
            // columns, so adding an optional column means starring its header and hiding it there.
            SalesBranchStoreNumber.Name = "SalesBranchStoreNumber";
            SalesBranchStoreNumber.Resizable = DataGridViewTriState.True;
            // 
            // SalesPeriod
            // 
            SalesPeriod.HeaderText = "*Счетоводен период";
            SalesPeriod.Name = "SalesPeriod";
            // 
            // SalesPeriodYear
            // 
            SalesPeriodYear.HeaderText = "*Година на счетоводния период";
            SalesPeriodYear.Name = "SalesPeriodYear";
            // 
            // SalesInvoiceDate
            // 
            SalesInvoiceDate.HeaderText = "Дата на фактура";
            SalesInvoiceDate.Name = "SalesInvoiceDate";
            // 
            // SalesInvoiceType
            // 
            SalesInvoiceType.HeaderText = "Вид на документа";
            SalesInvoiceType.Name = "SalesInvoiceType";
            // 
            // SalesShipTo
            // 
            SalesShipTo.HeaderText = "*Доставка до (детайли)";
            SalesShipTo.Name = "SalesShipTo";
            SalesShipTo.Resizable = DataGridViewTriState.True;
            // Button columns are not sortable by default. Among the button columns here, only this
            // one is set to sort when its header is clicked.
            SalesShipTo.SortMode = DataGridViewColumnSortMode.Automatic;
            // Widths are in pixels. ShipTo, ShipFrom and TransactionID are the only sales columns
            // given a starting width; the rest keep the default width.
            SalesShipTo.Width = 110;
            // 
            // SalesShipFrom
            // 
            SalesShipFrom.HeaderText = "*Доставка от (детайли)";
            SalesShipFrom.Name = "SalesShipFrom";
            SalesShipFrom.Width = 110;
            // 
            // SalesPaymentTerms
            // 
            SalesPaymentTerms.HeaderText = "*Условия за плащане ";
            SalesPaymentTerms.Name = "SalesPaymentTerms";
            SalesPaymentTerms.Resizable = DataGridViewTriState.True;
            // 
            // SalesSelfBillingIndicator
            // 
            SalesSelfBillingIndicator.HeaderText = "Самофактуриране";
            // The combo offers only the strings "Y" and "N". A cell value equal to neither is not
            // among the Items, and the grid raises its DataError event when it formats such a
            // cell.
            SalesSelfBillingIndicator.Items.AddRange(new object[] { "Y", "N" });
            SalesSelfBillingIndicator.Name = "SalesSelfBillingIndicator";
            // 
            // SalesSourceID
            // 
            SalesSourceID.HeaderText = "*Source ID";
            SalesSourceID.Name = "SalesSourceID";
            // 
            // SalesGLPostingDate
            // 
            SalesGLPostingDate.HeaderText = "*Дата на осчетоводяване";
            SalesGLPostingDate.Name = "SalesGLPostingDate";
            // 
            // SalesBatchID
            // 
            SalesBatchID.HeaderText = "*Batch ID";
            SalesBatchID.Name = "SalesBatchID";
            // 
            // SalesSystemID
            // 
            SalesSystemID.HeaderText = "*System ID";
            SalesSystemID.Name = "SalesSystemID";
            // 
            // SalesTransactionID
            // 
            SalesTransactionID.HeaderText = "Transaction ID";
            SalesTransactionID.Name = "SalesTransactionID";
            SalesTransactionID.Width = 110;
            // 
            // SalesReceiptNumbers
            // 
            SalesReceiptNumbers.HeaderText = "*Номера на стокови разписки";
            SalesReceiptNumbers.Name = "SalesReceiptNumbers";
            // 
            // SalesLines
            // 
            SalesLines.HeaderText = "Редове на фактурата";
            SalesLines.Name = "SalesLines";
            // 
            // SalesSettlement
            // 
            SalesSettlement.HeaderText = "*Сетълмент";
            SalesSettlement.Name = "SalesSettlement";
            // 
            // SalesDocumentTotals
            // 
            SalesDocumentTotals.HeaderText = "*Тотали";
            SalesDocumentTotals.Name = "SalesDocumentTotals";

            // The Name "idel" must match what setTypeToIdSales reads, and Visible false keeps the
            // key off screen while it stays readable by name.
            idel.Name = "idel";
            idel.Visible = false;

            // The array order becomes the column index order. HideOptional is applied only after
            // the columns are in the grid.
            dgvSalesData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                SalesInvoiceNo,
                SalesCustomerInfo,
                SalesAccountID,
                SalesBranchStoreNumber,
                SalesPeriod,
                SalesPeriodYear,
                SalesInvoiceDate,
                SalesInvoiceType,
                SalesShipTo,
                SalesShipFrom,
                SalesPaymentTerms,
                SalesSelfBillingIndicator,
                SalesSourceID,
                SalesGLPostingDate,
                SalesBatchID,
                SalesSystemID,
                SalesTransactionID,
                SalesReceiptNumbers,
                SalesLines,
                SalesSettlement,
                SalesDocumentTotals,
                idel});

            // mf.HideOptional only hides columns and never removes them, so their cells stay
            // addressable by name and keep their values.
            if (mf.HideOptional)
            {
                SalesBranchStoreNumber.Visible = false;
                SalesPeriod.Visible = false;
                SalesPeriodYear.Visible = false;

                SalesShipTo.Visible = false;
                SalesShipFrom.Visible = false;
                SalesPaymentTerms.Visible = false;
                SalesSourceID.Visible = false;
                SalesGLPostingDate.Visible = false;
                SalesBatchID.Visible = false;
                SalesSystemID.Visible = false;

                SalesReceiptNumbers.Visible = false;
                SalesSettlement.Visible = false;
                SalesDocumentTotals.Visible = false;
            }
        }

        /// <summary>
        /// Builds dgvTransactions as one flat layout of plain text columns: thirteen transaction
        /// header fields, twelve fields whose names start with TransactionLine, and a
        /// TransactionContragentIDEL column.
        /// </summary>
        private void setGridColumnsTransactions()
        {
            dgvTransactions.Columns.Clear();

            DataGridViewTextBoxColumn TransactionID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Period = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn PeriodYear = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SourceID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionType = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Description = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn BatchID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SystemEntryDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn GLPostingDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn CustomerID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SupplierID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SystemID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineRecordID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineTaxpayerAccountID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineAnalysis = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineValueDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineSourceDocumentID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineCustomerID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineSupplierID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineDescription = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineDebitAmount = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineCreditAmount = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineTaxInformationTaxCode = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionLineTaxInformationTaxAmount = new DataGridViewTextBoxColumn();

            // Unlike the hidden idel columns of the data grids, this contragent key column has a
            // header and is never hidden.
            DataGridViewTextBoxColumn TransactionContragentIDEL = new DataGridViewTextBoxColumn();

            // 
            // TransactionID
            // 
            TransactionID.HeaderText = "TransactionID";
            TransactionID.Name = "TransactionID";
            // 
            // Period
            // 
            Period.HeaderText = "Счетоводен период";
            Period.Name = "Period";
            // 
            // PeriodYear
            // 
            PeriodYear.HeaderText = "Година на счетоводния период";
            PeriodYear.Name = "PeriodYear";
            // 
            // TransactionDate
            // 
            TransactionDate.HeaderText = "Дата документ/транзакция";
            TransactionDate.Name = "TransactionDate";
            // 
            // SourceID
            // 
            SourceID.HeaderText = "*SourceID";
            SourceID.Name = "SourceID";
            // 
            // TransactionType
            // 
            TransactionType.HeaderText = "*Вид на транзакцията";
            TransactionType.Name = "TransactionType";
            // 
            // Description
            // 
            Description.HeaderText = "Описание";
            Description.Name = "Description";
            // 
            // BatchID
            // 
            BatchID.HeaderText = "*BatchID";
            BatchID.Name = "BatchID";
            // 
            // SystemEntryDate
            // 
            SystemEntryDate.HeaderText = "Дата на въвеждане";
            SystemEntryDate.Name = "SystemEntryDate";
            // 
            // GLPostingDate
            // 
            GLPostingDate.HeaderText = "Дата на осчетоводяване ";
            GLPostingDate.Name = "GLPostingDate";
            // 
            // CustomerID
            // 
            CustomerID.HeaderText = "Уникален код на клиент";
            CustomerID.Name = "CustomerID";
            // 
            // SupplierID
            // 
            SupplierID.HeaderText = "Уникален код на доставчик";
            SupplierID.Name = "SupplierID";
            // 
            // SystemID
            // 
            SystemID.HeaderText = "*SystemID";
            SystemID.Name = "SystemID";
            // 
            // TransactionLineRecordID
            // 
            TransactionLineRecordID.HeaderText = "Ред на трансакцията - ID на записа";
            TransactionLineRecordID.Name = "TransactionLineRecordID";
            // 
            // TransactionLineTaxpayerAccountID
            // 
            TransactionLineTaxpayerAccountID.HeaderText = "Ред на трансакцията - С-ка от фирмата";
            TransactionLineTaxpayerAccountID.Name = "TransactionLineTaxpayerAccountID";
            // 
            // TransactionLineAnalysis
            // 
            TransactionLineAnalysis.HeaderText = "*Ред на трансакцията - Анализа структ.";
            TransactionLineAnalysis.Name = "TransactionLineAnalysis";
            // 
            // TransactionLineValueDate
            // 
            TransactionLineValueDate.HeaderText = "*Ред на трансакцията - Вальор";
            TransactionLineValueDate.Name = "TransactionLineValueDate";
            // 
            // TransactionLineSourceDocumentID
            // 
            TransactionLineSourceDocumentID.HeaderText = "*Ред на трансакцията - SourceDocumentID";
            TransactionLineSourceDocumentID.Name = "TransactionLineSourceDocumentID";
            // 
            // TransactionLineCustomerID
            // 
            TransactionLineCustomerID.HeaderText = "Ред на трансакцията - Уникален код на клиент";
            TransactionLineCustomerID.Name = "TransactionLineCustomerID";
            // 
            // TransactionLineSupplierID
            // 
            TransactionLineSupplierID.HeaderText = "Ред на трансакцията - Уникален код на доставчик";
            TransactionLineSupplierID.Name = "TransactionLineSupplierID";
            // 
            // TransactionLineDescription
            // 
            TransactionLineDescription.HeaderText = "Ред на трансакцията - Описание";
            TransactionLineDescription.Name = "TransactionLineDescription";
            // 
            // TransactionLineDebitAmount
            // 
            TransactionLineDebitAmount.HeaderText = "Ред на трансакцията - Дебитна сума";
            TransactionLineDebitAmount.Name = "TransactionLineDebitAmount";
            // 
            // TransactionLineCreditAmount
            // 
            TransactionLineCreditAmount.HeaderText = "Ред на трансакцията - Кредитна сума";
            TransactionLineCreditAmount.Name = "TransactionLineCreditAmount";
            // 
            // TransactionLineTaxInformationTaxCode
            // 
            TransactionLineTaxInformationTaxCode.HeaderText = "Ред на трансакцията - Данъци - Код";
            TransactionLineTaxInformationTaxCode.Name = "TransactionLineTaxInformationTaxCode";
            // 
            // TransactionLineTaxInformationTaxAmount
            // 
            TransactionLineTaxInformationTaxAmount.HeaderText = "Ред на трансакцията - Данъци - Сума";
            TransactionLineTaxInformationTaxAmount.Name = "TransactionLineTaxInformationTaxAmount";
            // 
            // TransactionContragentIDEL
            // 
            TransactionContragentIDEL.HeaderText = "Уникален номер - Контрагент";
            TransactionContragentIDEL.Name = "TransactionContragentIDEL";

            // The twenty-six columns appear in this order: the transaction header fields first,
            // then the line fields, then the contragent key.
            dgvTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                TransactionID,
                Period,
                PeriodYear,
                TransactionDate,
                SourceID,
                TransactionType,
                Description,
                BatchID,
                SystemEntryDate,
                GLPostingDate,
                CustomerID,
                SupplierID,
                SystemID,
                TransactionLineRecordID,
                TransactionLineTaxpayerAccountID,
                TransactionLineAnalysis,
                TransactionLineValueDate,
                TransactionLineSourceDocumentID,
                TransactionLineCustomerID,
                TransactionLineSupplierID,
                TransactionLineDescription,
                TransactionLineDebitAmount,
                TransactionLineCreditAmount,
                TransactionLineTaxInformationTaxCode,
                TransactionLineTaxInformationTaxAmount,
                TransactionContragentIDEL});


            // The seven starred headers in this grid are exactly the seven columns hidden here,
            // the same rule as in the sales grid.
            if (mf.HideOptional)
            {
                SourceID.Visible = false;
                TransactionType.Visible = false;
                BatchID.Visible = false;
                SystemID.Visible = false;
                TransactionLineAnalysis.Visible = false;
                TransactionLineValueDate.Visible = false;
                TransactionLineSourceDocumentID.Visible = false;
            }

            // The row count is set before user adding and deleting are switched off, which leaves
            // a set number of rows the user cannot change.
            dgvTransactions.RowCount = 2;
            dgvTransactions.AllowUserToAddRows = false;
            dgvTransactions.AllowUserToDeleteRows = false;
            // Util.xlsSetColNamesToGrid is called last, once both the columns and the rows exist.
            Util.xlsSetColNamesToGrid(dgvTransactions);
        }

        /// <summary>
        /// Builds dgvTransactionsData with one row per transaction: thirteen header fields, a
        /// TransactionLines button column and a hidden idel column. setTypeToIdTransactions reads
        /// cells here by the Names CustomerID, SupplierID, idel and TransactionLines.
        /// </summary>
        private void setGridColumnsTransactionsData()
        {
            dgvTransactionsData.Columns.Clear();

            DataGridViewTextBoxColumn TransactionID = new DataGridViewTextBoxColumn();
            // Period is a combo box here, unlike the text Period column of dgvTransactions.
            DataGridViewComboBoxColumn Period = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn PeriodYear = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SourceID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn TransactionType = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn Description = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn BatchID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SystemEntryDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn GLPostingDate = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn CustomerID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SupplierID = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn SystemID = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn TransactionLines = new DataGridViewButtonColumn();

            DataGridViewTextBoxColumn idel = new DataGridViewTextBoxColumn();
            // 
            // Period
            // 
            Period.HeaderText = "Счетоводен период";
            // The items are the strings "1" to "12". A cell value must equal one of them, so an
            // integer 3 does not match the string "3".
            Period.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            Period.Name = "Period";
            // 
            // TransactionLines
            // 
            TransactionLines.HeaderText = "Редове на трансакцията";
            // setTypeToIdTransactions writes this column's cells back with the line count in Value
            // and the line array in Tag.
            TransactionLines.Name = "TransactionLines";
            // 
            // TransactionID
            // 
            TransactionID.HeaderText = "TransactionID";
            TransactionID.Name = "TransactionID";
            // 
            // PeriodYear
            // 
            PeriodYear.HeaderText = "Година на счетоводния период";
            PeriodYear.Name = "PeriodYear";
            // 
            // TransactionDate
            // 
            TransactionDate.HeaderText = "Дата документ/транзакция";
            TransactionDate.Name = "TransactionDate";
            // 
            // SourceID
            // 
            SourceID.HeaderText = "*SourceID";
            SourceID.Name = "SourceID";
            // 
            // TransactionType
            // 
            TransactionType.HeaderText = "*Вид на транзакцията";
            TransactionType.Name = "TransactionType";
            // 
            // Description
            // 
            Description.HeaderText = "Описание";
            Description.Name = "Description";
            // 
            // BatchID
            // 
            BatchID.HeaderText = "*BatchID";
            BatchID.Name = "BatchID";
            // 
            // SystemEntryDate
            // 
            SystemEntryDate.HeaderText = "Дата на въвеждане";
            SystemEntryDate.Name = "SystemEntryDate";
            // 
            // GLPostingDate
            // 
            GLPostingDate.HeaderText = "Дата на осчетоводяване ";
            GLPostingDate.Name = "GLPostingDate";
            // 
            // CustomerID
            // 
            CustomerID.HeaderText = "Уникален код на клиент";
            CustomerID.Name = "CustomerID";
            // 
            // SupplierID
            // 
            SupplierID.HeaderText = "Уникален код на доставчик";
            SupplierID.Name = "SupplierID";
            // 
            // SystemID
            // 
            SystemID.HeaderText = "*SystemID";
            SystemID.Name = "SystemID";

            // This key column has no header and is always hidden. Each row's idel is what
            // setTypeToIdTransactions passes to isPartnerIDEl.
            idel.Name = "idel";
            idel.Visible = false;

            // The display order follows this array, not the configuration order above, so
            // TransactionID comes first, TransactionLines follows SystemID, and idel is last.
            dgvTransactionsData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                TransactionID,
                Period,
                PeriodYear,
                TransactionDate,
                SourceID,
                TransactionType,
                Description,
                BatchID,
                SystemEntryDate,
                GLPostingDate,
                CustomerID,
                SupplierID,
                SystemID,
                TransactionLines,
                idel});

            // The four starred headers of this grid are the same four columns hidden here.
            if (mf.HideOptional)
            {
                SourceID.Visible = false;
                TransactionType.Visible = false;
                BatchID.Visible = false;
                SystemID.Visible = false;
            }
        }

        /// <summary>
        /// RowPostPaint handler that draws each row's 1-based number centred in its row header. It
        /// treats sender as the grid, so it must be attached only to a DataGridView's RowPostPaint
        /// event.
        /// </summary>
        private void setGridRowsNumbers(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView grid = sender as DataGridView;

            // RowIndex counts from 0, so the first row is drawn as "1" and row index 999 as
            // "1000".
            string RowsCount = (e.RowIndex + 1).ToString();
            StringFormat format = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            // The text is measured with the form's Font, the same font used to draw it, so the
            // measured width matches the drawn text.
            Size size = TextRenderer.MeasureText(RowsCount, Font);

            // The header only ever grows. For example, if "1000" measures 30 pixels against a
            // 60-pixel header, the header becomes 70 pixels wide and stays that wide for rows with
            // shorter numbers.
            if (grid.RowHeadersWidth < (size.Width + 40))
                grid.RowHeadersWidth = size.Width + 40;

            // The rectangle spans from the row's left edge across the full header width and the
            // row height. With both alignments centred, the number sits in the middle of the
            // header.
            Rectangle rectangle = new Rectangle(e.RowBounds.Left, e.RowBounds.Top,
                grid.RowHeadersWidth, e.RowBounds.Height);
            // SystemBrushes.ControlText follows the system colour scheme instead of a fixed
            // colour.
            e.Graphics.DrawString(RowsCount, this.Font, SystemBrushes.ControlText, rectangle, format);
        }

        /// <summary>
        /// Runs the five typing passes and returns the combined message of IDs left untyped. It
        /// returns an empty string when the setting is off or when no pass returns an ID.
        /// </summary>
        private string setTypeToID()
        {
            string s = "";
            // string.Equals is exact and case-sensitive, so "True" or " true" leaves all passes
            // unrun and the status label untouched.
            if (mf.getDbHandler().getOneSetting(2, mf.FirmID).Equals("true"))
            {
                // One stopwatch times all five passes together. The time goes to the status label,
                // not into the returned text.
                System.Diagnostics.Stopwatch st_st = new System.Diagnostics.Stopwatch();
                st_st.Start();

                // l is reused for each tab. It is cleared before every pass and holds that pass's
                // trimmed IDs without duplicates, in first-seen order. The contragents pass runs
                // before the others because it refills dictRegNumType and types the contragent
                // grid first.
                List<string> l = new List<string>();
                string nl = Environment.NewLine;

                // Contragents //

                List<string> list = setTypeToIdContragents();

                // Each ID is trimmed, and a blank one is shown as two single quotes, so all blank
                // and whitespace-only IDs collapse into one "''" entry. Example: " 123", "123 "
                // and "" give the list 123, ''.
                foreach (string item in list)
                {
                    string item2 = item.Trim();
                    if (string.IsNullOrWhiteSpace(item2))
                        item2 = "''";
                    // List.Contains compares the trimmed strings exactly, so IDs differing only in
                    // case stay separate entries.
                    if (!l.Contains(item2))
                        l.Add(item2);
                }
                if (l.Count > 0)
                {
                    // Each section is a sentence naming the tab, a newline, the IDs one per line,
                    // and a closing newline.
                    s += string.Format("В таб \"Контрагенти\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}{0}",
                            nl, string.Join(nl, l.ToArray()));
                }

                // Payments //

                l.Clear();
                list = setTypeToIdPayments();

                foreach (string item in list)
                {
                    string item2 = item.Trim();
                    if (string.IsNullOrWhiteSpace(item2))
                        item2 = "''";
                    if (!l.Contains(item2))
                        l.Add(item2);
                }
                if (l.Count > 0)
                {
                    // Before each later section one more newline is added after the previous
                    // section's closing newline, which leaves a blank line between tabs.
                    if (s.Length > 0)
                        s += nl;

                    s += string.Format("В таб \"Плащания\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}{0}",
                        nl, string.Join(nl, l.ToArray()));
                }

                // Purchases //
                l.Clear();
                // setTypeToIdPurchases, setTypeToIdSales and setTypeToIdTransactions also return
                // the empty list they create. Only the contragents section can therefore appear in
                // the message, while these passes still rewrite their grids.
                list = setTypeToIdPurchases();

                foreach (string item in list)
                {
                    string item2 = item.Trim();
                    if (string.IsNullOrWhiteSpace(item2))
                        item2 = "''";
                    if (!l.Contains(item2))
                        l.Add(item2);
                }
                if (l.Count > 0)
                {
                    if (s.Length > 0)
                        s += nl;

                    s += string.Format("В таб \"Покупки\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}{0}",
                        nl, string.Join(nl, l.ToArray()));
                }
                       

                // Sales //
                l.Clear();
                list = setTypeToIdSales();

                foreach (string item in list)
                {
                    string item2 = item.Trim();
                    if (string.IsNullOrWhiteSpace(item2))
                        item2 = "''";
                    if (!l.Contains(item2))
                        l.Add(item2);
                }
                if (l.Count > 0)
                {
                    if (s.Length > 0)
                        s += nl;

                    s += string.Format("В таб \"Продажби\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}{0}",
                        nl, string.Join(nl, l.ToArray()));
                }

                // Transactions //
                l.Clear();
                list = setTypeToIdTransactions();

                foreach (string item in list)
                {
                    string item2 = item.Trim();
                    if (string.IsNullOrWhiteSpace(item2))
                        item2 = "''";
                    if (!l.Contains(item2))
                        l.Add(item2);
                }
                if (l.Count > 0)
                {
                    if (s.Length > 0)
                        s += nl;

                    s += string.Format("В таб \"Трансакции\" следните ИД-та не можаха да бъдат определени по тип:{0}{1}{0}",
                        nl, string.Join(nl, l.ToArray()));
                }


                // Elapsed is a TimeSpan written in its default form, such as 00:00:01.2345678.
                string time = string.Format(" - Време определяне тип: {0}", st_st.Elapsed);
                // The text is appended with +=, so each enabled run adds another time after
                // whatever the label already shows.
                toolStripStatusLabel1.Text += time;
            }
            return s;
        }

        /// <summary>
        /// Types the registration number of each row in dgvContragentsData and skips rows whose
        /// RegistrationNumberOnly cell is null. It returns the raw values that neither
        /// Util.setTypeToContragentID nor setTypeToIdFromContragentsCountry changed, with
        /// duplicates left for setTypeToID to remove.
        /// </summary>
        private List<string> setTypeToIdContragents()
        {
            // A new dictionary on every run, so entries from an earlier run are dropped. It maps
            // each successfully typed raw number to the first two characters of its typed form.
            dictRegNumType = new Dictionary<string, string>();
            List<string> list = new List<string>();

            using (new WaitCursor())
            {
                for (int rowIndex = 0; rowIndex < dgvContragentsData.Rows.Count; rowIndex++)
                {
                    if (dgvContragentsData.Rows[rowIndex].Cells["RegistrationNumberOnly"].Value != null)
                    {
                        string val = dgvContragentsData.Rows[rowIndex].Cells["RegistrationNumberOnly"].Value.ToString().Trim();
                        // A value beginning with nine 9s is rebuilt from the row's idel, padded on
                        // the left with 9s to thirteen characters. Example: idel "457" gives ten
                        // 9s followed by 457, that is "9999999999457". Without an idel the value
                        // stays as it was. The idel must not be longer than 13 characters, because
                        // the pad count is 13 minus its length.
                        if (val.Length >= 9 && val.Substring(0, 9).Equals("999999999"))
                            if (dgvContragentsData.Rows[rowIndex].Cells["idel"].Value != null)
                            {
                                val = new string('9', 13 - dgvContragentsData.Rows[rowIndex].Cells["idel"].Value.ToString().Length) +
                                    dgvContragentsData.Rows[rowIndex].Cells["idel"].Value.ToString();
                                // Both cells are overwritten, so the grid no longer shows the
                                // original nines, and the typing below starts from the rebuilt
                                // number.
                                dgvContragentsData.Rows[rowIndex].Cells["RegistrationNumberOnly"].Value = val;
                                dgvContragentsData.Rows[rowIndex].Cells["RegistrationNumber"].Value = val;
                            }
                        // An unchanged result from Util.setTypeToContragentID counts as a failure
                        // to type, and the country-based fallback is tried next.
                        string tmpValue = Util.setTypeToContragentID(val);
                        if (val.Equals(tmpValue))
                        {
                            tmpValue = setTypeToIdFromContragentsCountry(tmpValue);

                            // Only when the fallback also returns its input unchanged is the raw
                            // value listed as untyped. Its RegistrationNumber cell is then left as
                            // it was.
                            if (val.Equals(tmpValue))
                                list.Add(val);
                            else
                            {
                                // RegistrationNumberOnly keeps the raw number; only
                                // RegistrationNumber receives the typed form.
                                dgvContragentsData.Rows[rowIndex].Cells["RegistrationNumber"].Value = tmpValue;
                                // Only the first row with a given raw number records its type;
                                // later duplicates still get RegistrationNumber written. The typed
                                // value must be at least two characters long for Substring(0, 2).
                                // For example, a typed value starting "10" stores "10" under its
                                // raw number.
                                if (!dictRegNumType.ContainsKey(val))
                                    dictRegNumType.Add(val, tmpValue.Substring(0, 2));

                            }
                        }
                        else
                        {
                            // This is the direct-success branch: the same write and the same
                            // first-wins dictionary entry as after the country fallback.
                            dgvContragentsData.Rows[rowIndex].Cells["RegistrationNumber"].Value = tmpValue;
                            if (!dictRegNumType.ContainsKey(val))
                                dictRegNumType.Add(val, tmpValue.Substring(0, 2));
                        }
                    }
                }
            }
            // DoEvents lets the form process pending messages, such as repaints, after the
            // WaitCursor scope ends and before the next pass begins.
            Application.DoEvents();
            return list;
        }

        /// <summary>
        /// Rewrites CustomerID and SupplierID on each payment line held in the PaymentsLines cell
        /// Tag. An ID of "0" or blank counts as no partner. A line whose idel matches a partner takes
        /// that partner's number, and otherwise its own ID is typed. Blank results become "0". This
        /// pass adds nothing to the returned list.
        /// </summary>
        private List<string> setTypeToIdPayments()
        {
            List<string> list = new List<string>();
            using (new WaitCursor())
            {
                for (int rowIndex = 0; rowIndex < dgvPaymentsData.Rows.Count; rowIndex++)
                {
                    // The lines are read from the Tag of the PaymentsLines cell, not from its
                    // Value.
                    DataGridViewCell cell = dgvPaymentsData.Rows[rowIndex].Cells["PaymentsLines"];
                    if (cell.Tag != null)
                    {
                        BG.SAFT.Schema.XSD.PaymentsPaymentPaymentLine[] lines = (BG.SAFT.Schema.XSD.PaymentsPaymentPaymentLine[])cell.Tag;
                        if (lines != null)
                        {
                            List<BG.SAFT.Schema.XSD.PaymentsPaymentPaymentLine> lines2 = new List<BG.SAFT.Schema.XSD.PaymentsPaymentPaymentLine>();
                            foreach (var line in lines)
                            {
                                // Without braces, the else pairs with the isPartnerIDEl test, not
                                // with the blank check. A blank or "0" CustomerID skips both
                                // branches and is left for the check below.
                                if (!string.IsNullOrWhiteSpace(line.CustomerID) && !line.CustomerID.Equals("0"))
                                    if (isPartnerIDEl(line.idel))
                                        line.CustomerID = getRegNumFromIDEl(line.idel);
                                    else
                                        line.CustomerID = Util.setTypeToContragentID(line.CustomerID);
                                // This check covers both an originally blank ID and a blank result
                                // from the lookup or from typing.
                                if (string.IsNullOrWhiteSpace(line.CustomerID))
                                    line.CustomerID = "0";
                                // The supplier side uses the same line.idel. When both IDs are set
                                // and the idel belongs to a partner, CustomerID and SupplierID end
                                // up with the same registration number.
                                if (!string.IsNullOrWhiteSpace(line.SupplierID) && !line.SupplierID.Equals("0"))
                                    if (isPartnerIDEl(line.idel))
                                        line.SupplierID = getRegNumFromIDEl(line.idel);
                                    else
                                        line.SupplierID = Util.setTypeToContragentID(line.SupplierID);
                                if (string.IsNullOrWhiteSpace(line.SupplierID))
                                    line.SupplierID = "0";
                                // The Tag is then replaced by an array of the processed lines in
                                // their original order.
                                lines2.Add(line);
                            }                               
                            //  Ако не е null 
                            cell.Tag = lines2.ToArray();
                        }
                    }
                }
            }
            Application.DoEvents();
            return list;
        }

        /// <summary>
        /// Resolves the supplier of each row in dgvPurchasesData through the row's idel. Rows
        /// lacking either the supplier info Tag or an idel are left untouched.
        /// </summary>
        private List<string> setTypeToIdPurchases()
        {
            List<string> list = new List<string>();
            using (new WaitCursor())
            {
                for (int rowIndex = 0; rowIndex < dgvPurchasesData.Rows.Count; rowIndex++)
                {
                    if (dgvPurchasesData.Rows[rowIndex].Cells["PurchasesSupplierInfo"].Tag != null &&
                        dgvPurchasesData.Rows[rowIndex].Cells["idel"].Value != null)
                    {
                        BG.SAFT.Schema.XSD.InvoiceStructureSupplierInfo inv =
                            (BG.SAFT.Schema.XSD.InvoiceStructureSupplierInfo)dgvPurchasesData.Rows[rowIndex].Cells["PurchasesSupplierInfo"].Tag;

                        // The original SupplierID is saved because it is needed only if the idel
                        // lookup fails.
                        string regnum = inv.SupplierID;
                        inv.SupplierID = getRegNumFromIDEl(dgvPurchasesData.Rows[rowIndex].Cells["idel"].Value.ToString());
                        // A result equal to the idel itself is treated as no partner found, and
                        // the saved original is typed instead. Example: if idel "457" comes back
                        // as "457", the saved SupplierID goes to Util.setTypeToContragentID.
                        if (inv.SupplierID.Equals(dgvPurchasesData.Rows[rowIndex].Cells["idel"].Value.ToString()))
                        {
                            // Unlike the payments and transactions passes, this pass has no
                            // fallback to "0" for a blank supplier ID.
                            inv.SupplierID = Util.setTypeToContragentID(regnum);
                        }
                        // The updated supplier info is stored back in the same cell's Tag.
                        dgvPurchasesData.Rows[rowIndex].Cells["PurchasesSupplierInfo"].Tag = inv;
                    }
                }
            }
            Application.DoEvents();
            return list;
        }

        /// <summary>
        /// Follows the same steps as the purchases pass, but on dgvSalesData, using the
        /// SalesCustomerInfo Tag and its CustomerID. Both cell names come from
        /// setGridColumnsSalesData.
        /// </summary>
        private List<string> setTypeToIdSales()
        {
            List<string> list = new List<string>();
            using (new WaitCursor())
            {
                for (int rowIndex = 0; rowIndex < dgvSalesData.Rows.Count; rowIndex++)
                {
                    if (dgvSalesData.Rows[rowIndex].Cells["SalesCustomerInfo"].Tag != null &&
                        dgvSalesData.Rows[rowIndex].Cells["idel"].Value != null)
                    {
                        BG.SAFT.Schema.XSD.InvoiceStructureCustomerInfo inv =
                            (BG.SAFT.Schema.XSD.InvoiceStructureCustomerInfo)dgvSalesData.Rows[rowIndex].Cells["SalesCustomerInfo"].Tag;

                        // The original CustomerID is saved for the case where the idel lookup
                        // finds no partner.
                        string regnum = inv.CustomerID;
                        inv.CustomerID = getRegNumFromIDEl(dgvSalesData.Rows[rowIndex].Cells["idel"].Value.ToString());
                        // A result equal to the idel means no partner was found, so the saved ID
                        // is typed instead of the lookup result.
                        if (inv.CustomerID.Equals(dgvSalesData.Rows[rowIndex].Cells["idel"].Value.ToString()))
                        {
                            inv.CustomerID = Util.setTypeToContragentID(regnum);
                        }
                        // The updated customer info is written back to the Tag of
                        // SalesCustomerInfo.
                        dgvSalesData.Rows[rowIndex].Cells["SalesCustomerInfo"].Tag = inv;
                    }
                }
            }
            Application.DoEvents();
            return list;
        }

        /// <summary>
        /// For each row of dgvTransactionsData, normalises the header-level CustomerID and
        /// SupplierID cells, then the IDs on each of that row's transaction lines.
        /// </summary>
        private List<string> setTypeToIdTransactions()
        {
            List<string> list = new List<string>();
            using (new WaitCursor())
            {
                for (int rowIndex = 0; rowIndex < dgvTransactionsData.Rows.Count; rowIndex++)
                {
                    // Convert.ToString turns a null idel into an empty string, so isPartnerIDEl
                    // receives "" rather than null for rows without one.
                    string idel = Convert.ToString(dgvTransactionsData.Rows[rowIndex].Cells["idel"].Value);
                    if (dgvTransactionsData.Rows[rowIndex].Cells["CustomerID"].Value != null)
                    {
                        string id = dgvTransactionsData.Rows[rowIndex].Cells["CustomerID"].Value.ToString();
                        // The firm's own registration number gets "10" in front and skips the
                        // partner lookup. Example: a firm number 123456789 becomes 10123456789.
                        if (id.Equals(mf.FirmRegNumber))
                        {
                            dgvTransactionsData.Rows[rowIndex].Cells["CustomerID"].Value = "10" + id;
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(id) && id != "0")
                            {
                                // A non-empty ID with no idel in its row, or one that matches no
                                // partner, keeps its value and is not typed. Transaction lines
                                // behave differently and do type it.
                                if (isPartnerIDEl(idel))
                                    dgvTransactionsData.Rows[rowIndex].Cells["CustomerID"].Value = getRegNumFromIDEl(idel);
                            }
                            // After the lookup, a blank value, including an empty original,
                            // becomes "0". A null cell goes to the else branch and also becomes
                            // "0".
                            if (string.IsNullOrWhiteSpace(dgvTransactionsData.Rows[rowIndex].Cells["CustomerID"].Value.ToString()))
                                dgvTransactionsData.Rows[rowIndex].Cells["CustomerID"].Value = "0";
                        }
                    }
                    else dgvTransactionsData.Rows[rowIndex].Cells["CustomerID"].Value = "0";
                    // The supplier cell follows the same rules. Because a row has one idel, a row
                    // with both IDs set and a partner idel gets the same registration number in
                    // both cells.
                    if (dgvTransactionsData.Rows[rowIndex].Cells["SupplierID"].Value != null)
                    {
                        string id = dgvTransactionsData.Rows[rowIndex].Cells["SupplierID"].Value.ToString();
                        if (id.Equals(mf.FirmRegNumber))
                        {
                            // As with the customer cell, only an exact match of the firm number
                            // gets the "10" prefix.
                            dgvTransactionsData.Rows[rowIndex].Cells["SupplierID"].Value = "10" + id;
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(id) && id != "0")
                            {
                                if (isPartnerIDEl(idel))
                                    dgvTransactionsData.Rows[rowIndex].Cells["SupplierID"].Value = getRegNumFromIDEl(idel);
                            }

                            // A blank supplier value, original or looked up, is stored as "0".
                            if (string.IsNullOrWhiteSpace(dgvTransactionsData.Rows[rowIndex].Cells["SupplierID"].Value.ToString()))
                                dgvTransactionsData.Rows[rowIndex].Cells["SupplierID"].Value = "0";
                        }
                    }
                    else dgvTransactionsData.Rows[rowIndex].Cells["SupplierID"].Value = "0";
                    // A non-null Value, which holds the line count, is taken to mean that the Tag
                    // holds the line array.
                    if (dgvTransactionsData.Rows[rowIndex].Cells["TransactionLines"].Value != null)
                    {   // Записи в Transaction
                        BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournalTransactionTransactionLine[] transactionLines = 
                            (BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournalTransactionTransactionLine[])dgvTransactionsData.Rows[rowIndex].Cells["TransactionLines"].Tag;
                        List<BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournalTransactionTransactionLine> lines = 
                            new List<BG.SAFT.Schema.XSD.GeneralLedgerEntriesJournalTransactionTransactionLine>();
                        // Line IDs have no firm-number check. A line ID equal to mf.FirmRegNumber
                        // does not get the "10" prefix here; it goes through the partner lookup or
                        // through Util.setTypeToContragentID.
                        foreach (var line in transactionLines)
                        {
                            if (!string.IsNullOrWhiteSpace(line.CustomerID))
                            {
                                // A line ID of "0", or a line without a partner's idel, goes through
                                // Util.setTypeToContragentID, including "0" itself. Only a blank
                                // ID is set straight to "0".
                                if (line.CustomerID != "0" && isPartnerIDEl(line.idel))
                                {
                                    line.CustomerID = getRegNumFromIDEl(line.idel);
                                }
                                else
                                    line.CustomerID = Util.setTypeToContragentID(line.CustomerID);
                            }
                            else line.CustomerID = "0";
                            // The supplier ID on a line follows the same rule and uses the same
                            // line.idel as the customer ID.
                            if (!string.IsNullOrWhiteSpace(line.SupplierID))
                            {
                                if (line.SupplierID != "0" && isPartnerIDEl(line.idel))
                                {
                                    line.SupplierID = getRegNumFromIDEl(line.idel);
                                }
                                else
                                    line.SupplierID = Util.setTypeToContragentID(line.SupplierID);
                            }
                            else line.SupplierID = "0";
                            lines.Add(line);   
                        }
                        // With no lines, Tag and Value stay as they were. Otherwise the Tag gets
                        // the processed array and the Value gets its count, keeping the two in
                        // step.
                        if (lines.Count > 0)
                        {
                            dgvTransactionsData.Rows[rowIndex].Cells["TransactionLines"].Tag = lines.ToArray();
                            dgvTransactionsData.Rows[rowIndex].Cells["TransactionLines"].Value = lines.Count;
                        }
                    }
                }
            }
            // Pending messages are processed once the last pass has finished, before setTypeToID
            // reports the time.
            Application.DoEvents();
            return list;
        }
    }
}
