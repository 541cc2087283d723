/*
 * Dialog that shows one checkbox per setting, loads each from the database when it opens and
 * writes all of them back on OK, while Изход closes without saving.
 */
using System;
using System.Windows.Forms;

namespace ZalteNor {
  /// <summary>
  /// The firm's settings, stored in table Settings by Number with the values "true"/"false".
  /// The Excel import (XlsToData) reads them: 1 ticks every "AccNap is client" box, 2 the
  /// add-type-to-ID box, and 3 to 5 reset wrong TARIC codes, tax codes and payment methods.
  /// </summary>
  public class Settings : Form {
    private MainForm mf;
    private CheckBox[] chks;
    private Button btnOK;
    private Button btnClose;

    public Settings(MainForm mf) {
      InitializeComponent();
      this.Icon = Properties.Resources.saft;
      this.mf = mf;
      this.Text = "Настройки - " + mf.FirmName;
      // Checkbox i holds setting number i + 1, and only the exact string "true" ticks a box.
      for(int i = 0; i < chks.Length; i++)
        chks[i].Checked = mf.getDbHandler().getOneSetting(i + 1, mf.FirmID) == "true";
    }

    private void BtnOKClick(object sender, EventArgs e) {
      // Each box's caption is saved with its value, so editing a text in InitializeComponent
      // changes what is stored.
      for(int i = 0; i < chks.Length; i++)
        mf.getDbHandler().setSetting(mf.FirmID, i + 1, chks[i].Text, chks[i].Checked ? "true" : "false");
      Close();
    }

    private void BtnCloseClick(object sender, EventArgs e) {
      Close();
    }

    private void InitializeComponent() {
      string[] texts = {
        "\"С-ка НАП\" е с-ка от фирмата (съпоставя се чрез Номенклатура Сметки)",
        "Попълни тип към ID на клиента",
        "Нулирай грешните TARIC кодове (00000000)",
        "Нулирай грешните кодове на данъци",
        "Нулирай грешните методи на плащане (03)"};
      chks = new CheckBox[texts.Length];
      btnOK = new Button();
      btnClose = new Button();
      SuspendLayout();
      for(int i = 0; i < texts.Length; i++) {
        chks[i] = new CheckBox();
        chks[i].AutoSize = true;
        chks[i].Location = new System.Drawing.Point(12, 12 + i * 26);
        chks[i].Name = "chkSetting" + (i + 1);
        chks[i].TabIndex = i;
        chks[i].Text = texts[i];
        chks[i].UseVisualStyleBackColor = true;
        Controls.Add(chks[i]);
      }
      btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnOK.Location = new System.Drawing.Point(396, 150);
      btnOK.Name = "btnOK";
      btnOK.Size = new System.Drawing.Size(75, 23);
      btnOK.TabIndex = 5;
      btnOK.Text = "ОК";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += new EventHandler(BtnOKClick);
      btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnClose.Location = new System.Drawing.Point(477, 150);
      btnClose.Name = "btnClose";
      btnClose.Size = new System.Drawing.Size(75, 23);
      btnClose.TabIndex = 6;
      btnClose.Text = "Изход";
      btnClose.UseVisualStyleBackColor = true;
      btnClose.Click += new EventHandler(BtnCloseClick);
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(564, 185);
      Controls.Add(btnOK);
      Controls.Add(btnClose);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Settings";
      StartPosition = FormStartPosition.CenterParent;
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
