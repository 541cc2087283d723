/*
 * Shows the Code column of NomTARIC in a read-only grid filtered by a text box. The constructor
 * builds the controls and the single bound column, then loads the whole list through find. The
 * button and the Return key call find again, which reruns the query and rebinds the grid.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace ZalteNor.noms {
  /// <summary>
  /// Номенклатура TARIC: the commodity codes in table NomTARIC, which the Excel import checks
  /// product codes against.
  /// </summary>
  public class NomTaric : Form {
    private const string NOM_NAME = "Номенклатура TARIC кодове";
    private const string dataSource = "Data Source=as.db";
    private DataGridView dgv;
    private TextBox txtFind;
    private Button btnFind;

    public NomTaric() {
      InitializeComponent();
      this.Icon = Properties.Resources.saft;
      // With automatic columns off, only the Code column added below is shown.
      dgv.AutoGenerateColumns = false;
      dgv.AllowUserToAddRows = false;
      dgv.ReadOnly = true;
      dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "Code", DataPropertyName = "Code", HeaderText = "Код", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
      find();
    }

    /// <summary>
    /// The filter matches anywhere in the code.
    /// </summary>
    public void find() {
      string filter = txtFind.Text.Trim();
      DataTable dt = new DataTable();
      using(SQLiteConnection pConnection = new SQLiteConnection(dataSource)) {
        pConnection.Open();
        using(SQLiteCommand pCommand = new SQLiteCommand("SELECT Code FROM NomTARIC WHERE Code LIKE @filter ORDER BY id", pConnection)) {
          // The filter is bound as a parameter and wrapped in %, so an empty box matches every
          // row. A % or _ typed by the user still acts as a wildcard.
          pCommand.Parameters.AddWithValue("@filter", "%" + filter + "%");
          using(SQLiteDataReader reader = pCommand.ExecuteReader())
            dt.Load(reader);
        }
      }
      dgv.DataSource = dt;
      // The title shows the row count, and the filter text only when a filter was entered.
      Text = NOM_NAME + " (" + dt.Rows.Count + ")" + (filter == "" ? "" : " - Филтър: " + filter);
    }

    private void BtnFindClick(object sender, EventArgs e) {
      find();
    }

    private void TxtFindKeyDown(object sender, KeyEventArgs e) {
      if(e.KeyCode == Keys.Return)
        find();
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
      dgv.Size = new System.Drawing.Size(384, 400);
      dgv.TabIndex = 2;
      txtFind.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      txtFind.Location = new System.Drawing.Point(10, 410);
      txtFind.Name = "txtFind";
      txtFind.Size = new System.Drawing.Size(279, 20);
      txtFind.TabIndex = 0;
      txtFind.KeyDown += new KeyEventHandler(TxtFindKeyDown);
      btnFind.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnFind.Location = new System.Drawing.Point(299, 408);
      btnFind.Name = "btnFind";
      btnFind.Size = new System.Drawing.Size(75, 23);
      btnFind.TabIndex = 1;
      btnFind.Text = "Търси";
      btnFind.UseVisualStyleBackColor = true;
      btnFind.Click += new EventHandler(BtnFindClick);
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(384, 441);
      Controls.Add(dgv);
      Controls.Add(txtFind);
      Controls.Add(btnFind);
      Name = "NomTaric";
      StartPosition = FormStartPosition.CenterParent;
      ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
