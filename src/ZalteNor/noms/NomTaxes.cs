/*
 * Lists the NomTaxes rows in a read-only grid filtered by a text box. When opened with a cell, it
 * acts as a picker for that cell's row. The cell constructor first runs the plain constructor,
 * which builds the six columns and loads the list, and then remembers the grid and the row index.
 * A double-click writes into that row and closes the window. Without a cell, parentGrid stays null
 * and double-clicks do nothing.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using BG.SAFT.Schema.XSD;

namespace ZalteNor.noms {
  /// <summary>
  /// Номенклатура Данъци: the fixed list of tax types and codes in table NomTaxes. Opened with a
  /// cell of gridTaxes, a double-click writes the chosen tax back into that row.
  /// </summary>
  public class NomTaxes : Form {
    private const string NOM_NAME = "Номенклатура Данъци";
    private const string dataSource = "Data Source=as.db";
    private DataGridView parentGrid;
    /// <summary>
    /// This index is captured at open time, and the double-click handler writes to whichever row
    /// holds this index at that point.
    /// </summary>
    private int parentGridRow;
    private DataGridView dgv;
    private TextBox txtFind;
    private Button btnFind;

    public NomTaxes() {
      InitializeComponent();
      this.Icon = Properties.Resources.saft;
      dgv.AutoGenerateColumns = false;
      dgv.AllowUserToAddRows = false;
      dgv.ReadOnly = true;
      // Each pair is a column name and its header. The name is also the query field bound through
      // DataPropertyName, and the double-click handler reads cells by these names.
      string[,] cols = { { "Type", "Вид" }, { "TypeDescr", "Описание на вида" }, { "Code", "Код" },
        { "CodeDescr", "Описание на кода" }, { "TaxRate", "Ставка" }, { "Note", "Бележка" } };
      for(int i = 0; i < cols.GetLength(0); i++)
        dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = cols[i, 0], DataPropertyName = cols[i, 0], HeaderText = cols[i, 1] });
      find();
    }

    public NomTaxes(DataGridViewCell cell) : this() {
      if(cell != null) {
        parentGrid = cell.DataGridView;
        parentGridRow = cell.RowIndex;
      }
    }

    /// <summary>
    /// The filter matches anywhere in the type, the code or their descriptions.
    /// </summary>
    public void find() {
      string filter = txtFind.Text.Trim();
      DataTable dt = new DataTable();
      using(SQLiteConnection pConnection = new SQLiteConnection(dataSource)) {
        pConnection.Open();
        using(SQLiteCommand pCommand = new SQLiteCommand("SELECT Type, TypeDescr, Code, CodeDescr, TaxRate, Note FROM NomTaxes" +
            " WHERE Type LIKE @filter OR TypeDescr LIKE @filter OR Code LIKE @filter OR CodeDescr LIKE @filter ORDER BY id", pConnection)) {
          // One parameter serves all four LIKE tests, so a row is kept when the text is found in
          // any of them.
          pCommand.Parameters.AddWithValue("@filter", "%" + filter + "%");
          using(SQLiteDataReader reader = pCommand.ExecuteReader())
            dt.Load(reader);
        }
      }
      dgv.DataSource = dt;
      Text = NOM_NAME + " (" + dt.Rows.Count + ")" + (filter == "" ? "" : " - Филтър: " + filter);
    }

    private void BtnFindClick(object sender, EventArgs e) {
      find();
    }

    private void TxtFindKeyDown(object sender, KeyEventArgs e) {
      if(e.KeyCode == Keys.Return)
        find();
    }

    /// <summary>
    /// The chosen type goes into the row's type columns and the chosen code becomes the row's only
    /// tax code detail, kept in the Tag of TaxesDetails as MainForm reads it.
    /// </summary>
    private void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
      // A RowIndex of -1 means the header row, so double-clicking a header does nothing.
      if(e.RowIndex > -1 && parentGrid != null) {
        DataGridViewRow src = dgv.Rows[e.RowIndex];
        DataGridViewRow dst = parentGrid.Rows[parentGridRow];
        // A NULL database value arrives as DBNull, whose ToString gives an empty string.
        dst.Cells["TaxesTaxType"].Value = src.Cells["Type"].Value.ToString();
        dst.Cells["TaxesTaxTypeDescription"].Value = src.Cells["TypeDescr"].Value.ToString();
        // The cell shows the code as text, while its Tag holds a one-element array of code details
        // with Country set to BG.
        dst.Cells["TaxesDetails"].Value = src.Cells["Code"].Value.ToString();
        dst.Cells["TaxesDetails"].Tag = new TaxTableTaxTableEntryTaxCodeDetails[] {
          new TaxTableTaxTableEntryTaxCodeDetails {
            TaxCode = src.Cells["Code"].Value.ToString(),
            Description = src.Cells["CodeDescr"].Value.ToString(),
            Country = TaxTableTaxTableEntryTaxCodeDetailsCountry.BG } };
        // Closing right after the write ends the pick, with the parent row already holding the new
        // values.
        Close();
      }
    }

    private void InitializeComponent() {
      dgv = new DataGridView();
      txtFind = new TextBox();
      btnFind = new Button();
      ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
      SuspendLayout();
      dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      dgv.BackgroundColor = System.Drawing.SystemColors.Window;
      dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgv.Location = new System.Drawing.Point(0, 0);
      dgv.Name = "dgv";
      dgv.Size = new System.Drawing.Size(784, 400);
      dgv.TabIndex = 2;
      dgv.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(DgvCellMouseDoubleClick);
      txtFind.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      txtFind.Location = new System.Drawing.Point(10, 410);
      txtFind.Name = "txtFind";
      txtFind.Size = new System.Drawing.Size(679, 20);
      txtFind.TabIndex = 0;
      txtFind.KeyDown += new KeyEventHandler(TxtFindKeyDown);
      btnFind.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnFind.Location = new System.Drawing.Point(699, 408);
      btnFind.Name = "btnFind";
      btnFind.Size = new System.Drawing.Size(75, 23);
      btnFind.TabIndex = 1;
      btnFind.Text = "Търси";
      btnFind.UseVisualStyleBackColor = true;
      btnFind.Click += new EventHandler(BtnFindClick);
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(784, 441);
      Controls.Add(dgv);
      Controls.Add(txtFind);
      Controls.Add(btnFind);
      Name = "NomTaxes";
      StartPosition = FormStartPosition.CenterParent;
      ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
