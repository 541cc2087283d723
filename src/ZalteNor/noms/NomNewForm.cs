using System;
using System.Data;
using System.Windows.Forms;

namespace ZalteNor.noms
{
    /// <summary>
    /// Base of the nomenclature add dialogs. Each field is "Column|Label", or
    /// "Column|Label|choice;choice" for a drop-down list. OK passes the row to the parent
    /// window's insertAllVerify in a table laid out like the parent's grid (the id column first,
    /// so the key sits at position 1), then refreshes the parent with find().
    /// </summary>
    public class NomNewForm : Form
    {
        private readonly TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
        private readonly string[] columns;

        protected NomNewForm(string title, Action<DataTable> insertAllVerify, Action find, params string[] fields)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            columns = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                string[] field = fields[i].Split('|');
                columns[i] = field[0];
                Control box = new TextBox();
                if (field.Length > 2)
                {
                    ComboBox cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    cmb.Items.AddRange(field[2].Split(';'));
                    cmb.SelectedIndex = 0;
                    box = cmb;
                }
                box.Name = field[0];
                box.Width = 300;
                panel.Controls.Add(new Label { Text = field[1], AutoSize = true });
                panel.Controls.Add(box);
            }

            Button btnOk = new Button { Text = "Добави", DialogResult = DialogResult.OK };
            btnOk.Click += (s, e) => { insertAllVerify(getTable()); find(); };
            Button btnCancel = new Button { Text = "Отказ", DialogResult = DialogResult.Cancel };
            panel.Controls.Add(btnCancel);
            panel.Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(panel);
        }

        protected string value(string column)
        {
            return panel.Controls[column].Text.Trim();
        }

        protected virtual DataTable getTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id");
            foreach (string column in columns)
                dt.Columns.Add(column);
            DataRow row = dt.NewRow();
            foreach (string column in columns)
                row[column] = value(column);
            dt.Rows.Add(row);
            return dt;
        }
    }
}
