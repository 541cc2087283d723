/*
 * Displays the title and text given to its constructor in a read-only multi-line box without word
 * wrap; the close button is also the CancelButton, so Escape closes the form too.
 */
using System;
using System.Windows.Forms;

namespace ZalteNor.args {
  /// <summary>
  /// Shows a long multi-line report in a read-only text box.
  /// </summary>
  public class ShowText : Form {
    private TextBox txtText;
    private Button btnClose;

    public ShowText(string title, string text) {
      InitializeComponent();
      this.Icon = Properties.Resources.saft;
      this.Text = title;
      txtText.Text = text;
    }

    private void BtnCloseClick(object sender, EventArgs e) {
      Close();
    }

    private void InitializeComponent() {
      txtText = new TextBox();
      btnClose = new Button();
      SuspendLayout();
      txtText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      txtText.Location = new System.Drawing.Point(2, 2);
      txtText.Multiline = true;
      txtText.Name = "txtText";
      txtText.ReadOnly = true;
      txtText.ScrollBars = ScrollBars.Both;
      txtText.Size = new System.Drawing.Size(680, 420);
      txtText.TabIndex = 1;
      txtText.WordWrap = false;
      btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnClose.Location = new System.Drawing.Point(605, 430);
      btnClose.Name = "btnClose";
      btnClose.Size = new System.Drawing.Size(75, 23);
      btnClose.TabIndex = 0;
      btnClose.Text = "Изход";
      btnClose.UseVisualStyleBackColor = true;
      btnClose.Click += new EventHandler(BtnCloseClick);
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnClose;
      ClientSize = new System.Drawing.Size(684, 461);
      Controls.Add(txtText);
      Controls.Add(btnClose);
      Name = "ShowText";
      StartPosition = FormStartPosition.CenterParent;
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
