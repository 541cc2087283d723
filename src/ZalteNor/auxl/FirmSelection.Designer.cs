namespace ZalteNor.auxl{
    partial class FirmSelection{
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirmName;
        private System.Windows.Forms.DataGridViewComboBoxColumn FileType;
        private System.Windows.Forms.DataGridViewTextBoxColumn PeriodStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn PeriodEnd;
        private System.Windows.Forms.DataGridViewComboBoxColumn OldPeriod;
        private System.Windows.Forms.DateTimePicker oDateTimePicker;

        protected override void Dispose(bool disposing){
            if(disposing){
                if(components != null){
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent(){
            System.Windows.Forms.DataGridViewCellStyle periodStartStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle periodEndStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmSelection));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grid = new System.Windows.Forms.DataGridView();
            this.FirmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PeriodStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PeriodEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OldPeriod = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.oDateTimePicker = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(535, 247);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(617, 247);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Изход";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FirmName,
            this.FileType,
            this.PeriodStart,
            this.PeriodEnd,
            this.OldPeriod});
            this.grid.Location = new System.Drawing.Point(0, 1);
            this.grid.Name = "grid";
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(703, 215);
            this.grid.TabIndex = 0;
            this.grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grid_CellBeginEdit);
            this.grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellClick);
            this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
            this.grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseDoubleClick);
            this.grid.CurrentCellDirtyStateChanged += new System.EventHandler(this.grid_CurrentCellDirtyStateChanged);
            this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            // 
            // FirmName
            // 
            this.FirmName.HeaderText = "Име";
            this.FirmName.Name = "FirmName";
            this.FirmName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FirmName.Width = 200;
            // 
            // FileType
            // 
            this.FileType.HeaderText = "Тип на файла";
            this.FileType.Name = "FileType";
            // 
            // PeriodStart
            // 
            periodStartStyle.Format = "yyyy-MM-dd";
            this.PeriodStart.DefaultCellStyle = periodStartStyle;
            this.PeriodStart.HeaderText = "Период От";
            this.PeriodStart.Name = "PeriodStart";
            // 
            // PeriodEnd
            // 
            periodEndStyle.Format = "yyyy-MM-dd";
            this.PeriodEnd.DefaultCellStyle = periodEndStyle;
            this.PeriodEnd.HeaderText = "Период До";
            this.PeriodEnd.Name = "PeriodEnd";
            // 
            // OldPeriod
            // 
            this.OldPeriod.HeaderText = "Минал период";
            this.OldPeriod.Name = "OldPeriod";
            this.OldPeriod.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OldPeriod.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.OldPeriod.Width = 150;
            // 
            // oDateTimePicker
            // 
            this.oDateTimePicker.Location = new System.Drawing.Point(128, 247);
            this.oDateTimePicker.Name = "oDateTimePicker";
            this.oDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.oDateTimePicker.TabIndex = 3;
            this.oDateTimePicker.Visible = false;
            // 
            // FirmSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 282);
            this.Controls.Add(this.oDateTimePicker);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FirmSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Избор на фирма";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
