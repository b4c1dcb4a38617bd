namespace HDVC.Forms.Setting
{
    partial class SettingServiceHasRegistered
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelExpiredDateValue = new System.Windows.Forms.Label();
            this.labelExpiredDate = new System.Windows.Forms.Label();
            this.labelConnectNumberValue = new System.Windows.Forms.Label();
            this.labelConnectNumber = new System.Windows.Forms.Label();
            this.tableLayoutPanelServiceHasRegisted = new System.Windows.Forms.TableLayoutPanel();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.labelHeader2 = new System.Windows.Forms.Label();
            this.tableLayoutPanelServiceHasRegisted.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.Black;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = System.Drawing.Color.White;
            this.labelHeader.Location = new System.Drawing.Point(22, 18);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(750, 17);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Registration completed";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelExpiredDateValue
            // 
            this.labelExpiredDateValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExpiredDateValue.AutoSize = true;
            this.labelExpiredDateValue.Location = new System.Drawing.Point(133, 53);
            this.labelExpiredDateValue.Name = "labelExpiredDateValue";
            this.labelExpiredDateValue.Size = new System.Drawing.Size(617, 15);
            this.labelExpiredDateValue.TabIndex = 1;
            // 
            // labelExpiredDate
            // 
            this.labelExpiredDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExpiredDate.AutoSize = true;
            this.labelExpiredDate.Location = new System.Drawing.Point(4, 53);
            this.labelExpiredDate.Name = "labelExpiredDate";
            this.labelExpiredDate.Size = new System.Drawing.Size(122, 15);
            this.labelExpiredDate.TabIndex = 1;
            this.labelExpiredDate.Text = "Expired Date";
            // 
            // labelConnectNumberValue
            // 
            this.labelConnectNumberValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConnectNumberValue.AutoSize = true;
            this.labelConnectNumberValue.Location = new System.Drawing.Point(133, 3);
            this.labelConnectNumberValue.Name = "labelConnectNumberValue";
            this.labelConnectNumberValue.Size = new System.Drawing.Size(617, 15);
            this.labelConnectNumberValue.TabIndex = 1;
            // 
            // labelConnectNumber
            // 
            this.labelConnectNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConnectNumber.AutoSize = true;
            this.labelConnectNumber.Location = new System.Drawing.Point(4, 3);
            this.labelConnectNumber.Name = "labelConnectNumber";
            this.labelConnectNumber.Size = new System.Drawing.Size(122, 15);
            this.labelConnectNumber.TabIndex = 0;
            this.labelConnectNumber.Text = "Connect Number";
            // 
            // tableLayoutPanelServiceHasRegisted
            // 
            this.tableLayoutPanelServiceHasRegisted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelServiceHasRegisted.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelServiceHasRegisted.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelServiceHasRegisted.ColumnCount = 2;
            this.tableLayoutPanelServiceHasRegisted.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanelServiceHasRegisted.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelServiceHasRegisted.Controls.Add(this.labelConnectNumber, 0, 0);
            this.tableLayoutPanelServiceHasRegisted.Controls.Add(this.labelExpiredDateValue, 1, 1);
            this.tableLayoutPanelServiceHasRegisted.Controls.Add(this.labelExpiredDate, 0, 1);
            this.tableLayoutPanelServiceHasRegisted.Controls.Add(this.labelConnectNumberValue, 1, 0);
            this.tableLayoutPanelServiceHasRegisted.Location = new System.Drawing.Point(25, 105);
            this.tableLayoutPanelServiceHasRegisted.Name = "tableLayoutPanelServiceHasRegisted";
            this.tableLayoutPanelServiceHasRegisted.RowCount = 2;
            this.tableLayoutPanelServiceHasRegisted.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceHasRegisted.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceHasRegisted.Size = new System.Drawing.Size(754, 100);
            this.tableLayoutPanelServiceHasRegisted.TabIndex = 4;
            // 
            // buttonFinish
            // 
            this.buttonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinish.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFinish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonFinish.FlatAppearance.BorderSize = 0;
            this.buttonFinish.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192))))); 
            this.buttonFinish.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192))))); 
            this.buttonFinish.Location = new System.Drawing.Point(665, 458);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(100, 30);
            this.buttonFinish.TabIndex = 0;
            this.buttonFinish.Text = "Finish";
            this.buttonFinish.UseVisualStyleBackColor = false;
            this.buttonFinish.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // labelHeader2
            // 
            this.labelHeader2.BackColor = System.Drawing.Color.Black;
            this.labelHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader2.ForeColor = System.Drawing.Color.White;
            this.labelHeader2.Location = new System.Drawing.Point(15, 51);
            this.labelHeader2.Name = "labelHeader2";
            this.labelHeader2.Size = new System.Drawing.Size(750, 17);
            this.labelHeader2.TabIndex = 5;
            this.labelHeader2.Text = "Terminal ID includes important information. Please keep it safe.";
            this.labelHeader2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SettingServiceHasRegistered
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.labelHeader2);
            this.Controls.Add(this.tableLayoutPanelServiceHasRegisted);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.labelHeader);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingServiceHasRegistered";
            this.ShowInTaskbar = false;
            this.Text = "InitEULAConfirm";
            this.Load += new System.EventHandler(this.SettingServiceHasRegistered_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SettingServiceHasRegistered_Paint);
            this.Resize += new System.EventHandler(this.SettingServiceHasRegistered_Resize);
            this.tableLayoutPanelServiceHasRegisted.ResumeLayout(false);
            this.tableLayoutPanelServiceHasRegisted.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Label labelConnectNumber;
        private System.Windows.Forms.Label labelConnectNumberValue;
        private System.Windows.Forms.Label labelExpiredDate;
        private System.Windows.Forms.Label labelExpiredDateValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelServiceHasRegisted;
        private System.Windows.Forms.Label labelHeader2;
    }
}
