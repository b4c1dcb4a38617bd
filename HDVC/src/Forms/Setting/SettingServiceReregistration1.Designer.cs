namespace HDVC.Forms.Setting
{
    partial class SettingServiceReregistration1
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.labelExpiredDateValue = new System.Windows.Forms.Label();
            this.labelExpiredDate = new System.Windows.Forms.Label();
            this.labelConnectNumberValue = new System.Windows.Forms.Label();
            this.labelConnectNumber = new System.Windows.Forms.Label();
            this.tableLayoutPanelServiceExtension4 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.labelHeader2 = new System.Windows.Forms.Label();
            this.labelHeader = new System.Windows.Forms.Label();
            this.tableLayoutPanelServiceExtension4.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelExpiredDateValue
            // 
            this.labelExpiredDateValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExpiredDateValue.AutoSize = true;
            this.labelExpiredDateValue.Location = new System.Drawing.Point(109, 53);
            this.labelExpiredDateValue.Name = "labelExpiredDateValue";
            this.labelExpiredDateValue.Size = new System.Drawing.Size(656, 15);
            this.labelExpiredDateValue.TabIndex = 1;
            // 
            // labelExpiredDate
            // 
            this.labelExpiredDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExpiredDate.AutoSize = true;
            this.labelExpiredDate.Location = new System.Drawing.Point(4, 53);
            this.labelExpiredDate.Name = "labelExpiredDate";
            this.labelExpiredDate.Size = new System.Drawing.Size(98, 15);
            this.labelExpiredDate.TabIndex = 1;
            this.labelExpiredDate.Text = "Expire Date";
            // 
            // labelConnectNumberValue
            // 
            this.labelConnectNumberValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConnectNumberValue.AutoSize = true;
            this.labelConnectNumberValue.Location = new System.Drawing.Point(109, 3);
            this.labelConnectNumberValue.Name = "labelConnectNumberValue";
            this.labelConnectNumberValue.Size = new System.Drawing.Size(656, 15);
            this.labelConnectNumberValue.TabIndex = 1;
            // 
            // labelConnectNumber
            // 
            this.labelConnectNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConnectNumber.AutoSize = true;
            this.labelConnectNumber.Location = new System.Drawing.Point(4, 1);
            this.labelConnectNumber.Name = "labelConnectNumber";
            this.labelConnectNumber.Size = new System.Drawing.Size(98, 20);
            this.labelConnectNumber.TabIndex = 0;
            this.labelConnectNumber.Text = "Connect Number";
            // 
            // tableLayoutPanelServiceExtension4
            // 
            this.tableLayoutPanelServiceExtension4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelServiceExtension4.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelServiceExtension4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelServiceExtension4.ColumnCount = 2;
            this.tableLayoutPanelServiceExtension4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tableLayoutPanelServiceExtension4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelServiceExtension4.Controls.Add(this.labelConnectNumber, 0, 0);
            this.tableLayoutPanelServiceExtension4.Controls.Add(this.labelExpiredDateValue, 1, 1);
            this.tableLayoutPanelServiceExtension4.Controls.Add(this.labelExpiredDate, 0, 1);
            this.tableLayoutPanelServiceExtension4.Controls.Add(this.labelConnectNumberValue, 1, 0);
            this.tableLayoutPanelServiceExtension4.Location = new System.Drawing.Point(12, 78);
            this.tableLayoutPanelServiceExtension4.Name = "tableLayoutPanelServiceExtension4";
            this.tableLayoutPanelServiceExtension4.RowCount = 2;
            this.tableLayoutPanelServiceExtension4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceExtension4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceExtension4.Size = new System.Drawing.Size(769, 100);
            this.tableLayoutPanelServiceExtension4.TabIndex = 4;
            // 
            // buttonFinish
            // 
            this.buttonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinish.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFinish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonFinish.FlatAppearance.BorderSize = 0;
            this.buttonFinish.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonFinish.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonFinish.Location = new System.Drawing.Point(669, 458);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(100, 30);
            this.buttonFinish.TabIndex = 0;
            this.buttonFinish.Text = "Finish";
            this.buttonFinish.UseVisualStyleBackColor = false;
            this.buttonFinish.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // labelHeader2
            // 
            this.labelHeader2.AutoSize = true;
            this.labelHeader2.BackColor = System.Drawing.Color.Black;
            this.labelHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader2.ForeColor = System.Drawing.Color.White;
            this.labelHeader2.Location = new System.Drawing.Point(12, 24);
            this.labelHeader2.Name = "labelHeader2";
            this.labelHeader2.Size = new System.Drawing.Size(352, 30);
            this.labelHeader2.TabIndex = 7;
            this.labelHeader2.Text = "\r\nTerminal ID includes important information. Please keep it safe.";
            this.labelHeader2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.BackColor = System.Drawing.Color.Black;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = System.Drawing.Color.White;
            this.labelHeader.Location = new System.Drawing.Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(137, 15);
            this.labelHeader.TabIndex = 6;
            this.labelHeader.Text = "Registration completed.\r\n";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SettingServiceReregistration1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.labelHeader2);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.tableLayoutPanelServiceExtension4);
            this.Controls.Add(this.buttonFinish);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingServiceReregistration1";
            this.ShowInTaskbar = false;
            this.Text = "InitEULAConfirm";
            this.Load += new System.EventHandler(this.SettingServiceReregistration1_Load);
            this.Shown += new System.EventHandler(this.SettingServiceReregistration1_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SettingServiceReregistration1_Paint);
            this.Resize += new System.EventHandler(this.SettingServiceReregistration1_Resize);
            this.tableLayoutPanelServiceExtension4.ResumeLayout(false);
            this.tableLayoutPanelServiceExtension4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Label labelConnectNumber;
        private System.Windows.Forms.Label labelConnectNumberValue;
        private System.Windows.Forms.Label labelExpiredDate;
        private System.Windows.Forms.Label labelExpiredDateValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelServiceExtension4;
        private System.Windows.Forms.Label labelHeader2;
        private System.Windows.Forms.Label labelHeader;
    }
}
