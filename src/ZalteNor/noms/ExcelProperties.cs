using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExcelDataReader;
using ZalteNor.interfaces;

namespace ZalteNor.noms
{
    /// <summary>
    /// Import settings for a nomenclature window: reads the workbook, lets the user choose the
    /// sheet, the first data row (1-based) and one column letter for each visible grid column,
    /// and on OK hands them to owner.setExcelProps. Cancel calls nothing.
    /// </summary>
    public class ExcelProperties : Form
    {
        private readonly DataSet sheets;
        private readonly ComboBox cmbSheet = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numStartRow = new NumericUpDown { Dock = DockStyle.Top, Minimum = 1, Maximum = 1048576, Value = 2 };
        private readonly DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };

        public ExcelProperties(IExcelProps owner, string filePath, DataGridViewColumnCollection columns, string title)
        {
            Text = "Параметри за Excel - " + title;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(600, 220);
            using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                sheets = reader.AsDataSet();

            cmbSheet.Items.AddRange(sheets.Tables.Cast<DataTable>().Select(t => t.TableName).ToArray());
            cmbSheet.SelectedIndex = 0;

            // One row of letters, a column for each grid column; hidden ones get no letter.
            foreach (DataGridViewColumn col in columns)
                dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = col.Name, HeaderText = col.HeaderText, Visible = col.Visible });
            dgv.Rows.Add();
            Util.xlsSetColNamesToGrid(dgv);

            Button btnOk = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            btnOk.Click += (s, e) => owner.setExcelProps(sheets.Tables[cmbSheet.SelectedIndex], (int)numStartRow.Value, getLetters());
            Button btnCancel = new Button { Text = "Отказ", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { dgv, btnCancel, btnOk, numStartRow, new Label { Text = "Начален ред", Dock = DockStyle.Top },
                                              cmbSheet, new Label { Text = "Лист", Dock = DockStyle.Top } });
        }

        /// <summary>
        /// The letters typed for the visible columns, in grid order.
        /// </summary>
        private string[] getLetters()
        {
            dgv.EndEdit();
            return dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible)
                      .Select(c => (dgv.Rows[0].Cells[c.Index].Value ?? "").ToString().Trim()).ToArray();
        }
    }
}
