namespace HDVC.Forms.Setting
{
    partial class SettingServiceExtension3
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelServiceTypeValue = new System.Windows.Forms.Label();
            this.labelRegisterID = new System.Windows.Forms.Label();
            this.labelActivateKeyValue = new System.Windows.Forms.Label();
            this.labelRegisterIDValue = new System.Windows.Forms.Label();
            this.labelActivateKey = new System.Windows.Forms.Label();
            this.labelServiceType = new System.Windows.Forms.Label();
            this.labelConnectNumberValue = new System.Windows.Forms.Label();
            this.labelConnectNumber = new System.Windows.Forms.Label();
            this.tableLayoutPanelServiceExtension3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelServiceExtension3.SuspendLayout();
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
            this.labelHeader.Text = "Please confirm data and register.";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelServiceTypeValue
            // 
            this.labelServiceTypeValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelServiceTypeValue.AutoSize = true;
            this.labelServiceTypeValue.Location = new System.Drawing.Point(175, 83);
            this.labelServiceTypeValue.Name = "labelServiceTypeValue";
            this.labelServiceTypeValue.Size = new System.Drawing.Size(604, 15);
            this.labelServiceTypeValue.TabIndex = 1;
            this.labelServiceTypeValue.Text = "label2";
            // 
            // labelRegisterID
            // 
            this.labelRegisterID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRegisterID.AutoSize = true;
            this.labelRegisterID.Location = new System.Drawing.Point(4, 45);
            this.labelRegisterID.Name = "labelRegisterID";
            this.labelRegisterID.Size = new System.Drawing.Size(164, 15);
            this.labelRegisterID.TabIndex = 1;
            this.labelRegisterID.Text = "Register ID";
            // 
            // labelActivateKeyValue
            // 
            this.labelActivateKeyValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelActivateKeyValue.AutoSize = true;
            this.labelActivateKeyValue.Location = new System.Drawing.Point(175, 24);
            this.labelActivateKeyValue.Name = "labelActivateKeyValue";
            this.labelActivateKeyValue.Size = new System.Drawing.Size(604, 15);
            this.labelActivateKeyValue.TabIndex = 1;
            this.labelActivateKeyValue.Text = "1234-5678-0123-4567";
            // 
            // labelRegisterIDValue
            // 
            this.labelRegisterIDValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRegisterIDValue.AutoSize = true;
            this.labelRegisterIDValue.Location = new System.Drawing.Point(175, 45);
            this.labelRegisterIDValue.Name = "labelRegisterIDValue";
            this.labelRegisterIDValue.Size = new System.Drawing.Size(604, 15);
            this.labelRegisterIDValue.TabIndex = 1;
            this.labelRegisterIDValue.Text = "00000000";
            // 
            // labelActivateKey
            // 
            this.labelActivateKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelActivateKey.AutoSize = true;
            this.labelActivateKey.Location = new System.Drawing.Point(4, 24);
            this.labelActivateKey.Name = "labelActivateKey";
            this.labelActivateKey.Size = new System.Drawing.Size(164, 15);
            this.labelActivateKey.TabIndex = 1;
            this.labelActivateKey.Text = "Activate Key";
            // 
            // labelServiceType
            // 
            this.labelServiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelServiceType.AutoSize = true;
            this.labelServiceType.Location = new System.Drawing.Point(4, 83);
            this.labelServiceType.Name = "labelServiceType";
            this.labelServiceType.Size = new System.Drawing.Size(164, 15);
            this.labelServiceType.TabIndex = 1;
            this.labelServiceType.Text = "Service Type";
            // 
            // labelConnectNumberValue
            // 
            this.labelConnectNumberValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConnectNumberValue.AutoSize = true;
            this.labelConnectNumberValue.Location = new System.Drawing.Point(175, 3);
            this.labelConnectNumberValue.Name = "labelConnectNumberValue";
            this.labelConnectNumberValue.Size = new System.Drawing.Size(604, 15);
            this.labelConnectNumberValue.TabIndex = 1;
            this.labelConnectNumberValue.Text = "555-0100";
            // 
            // labelConnectNumber
            // 
            this.labelConnectNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConnectNumber.AutoSize = true;
            this.labelConnectNumber.Location = new System.Drawing.Point(4, 3);
            this.labelConnectNumber.Name = "labelConnectNumber";
            this.labelConnectNumber.Size = new System.Drawing.Size(164, 15);
            this.labelConnectNumber.TabIndex = 0;
            this.labelConnectNumber.Text = "Connect Number";
            // 
            // tableLayoutPanelServiceExtension3
            // 
            this.tableLayoutPanelServiceExtension3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelServiceExtension3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelServiceExtension3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelServiceExtension3.ColumnCount = 2;
            this.tableLayoutPanelServiceExtension3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanelServiceExtension3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 610F));
            this.tableLayoutPanelServiceExtension3.Controls.Add(this.labelConnectNumber, 0, 0);
            this.tableLayoutPanelServiceExtension3.Controls.Add(this.labelServiceTypeValue, 1, 3);
            this.tableLayoutPanelServiceExtension3.Controls.Add(this.labelConnectNumberValue, 1, 0);
            this.tableLayoutPanelServiceExtension3.Controls.Add(this.labelServiceType, 0, 3);
            this.tableLayoutPanelServiceExtension3.Controls.Add(this.labelActivateKey, 0, 1);
            this.tableLayoutPanelServiceExtension3.Controls.Add(this.labelRegisterIDValue, 1, 2);
            this.tableLayoutPanelServiceExtension3.Controls.Add(this.labelActivateKeyValue, 1, 1);
            this.tableLayoutPanelServiceExtension3.Controls.Add(this.labelRegisterID, 0, 2);
            this.tableLayoutPanelServiceExtension3.Location = new System.Drawing.Point(25, 78);
            this.tableLayoutPanelServiceExtension3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelServiceExtension3.Name = "tableLayoutPanelServiceExtension3";
            this.tableLayoutPanelServiceExtension3.RowCount = 4;
            this.tableLayoutPanelServiceExtension3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceExtension3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceExtension3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceExtension3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceExtension3.Size = new System.Drawing.Size(747, 118);
            this.tableLayoutPanelServiceExtension3.TabIndex = 3;
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonNext.FlatAppearance.BorderSize = 0;
            this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonNext.Location = new System.Drawing.Point(363, 458);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(100, 30);
            this.buttonNext.TabIndex = 1;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonBack.Location = new System.Drawing.Point(236, 458);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(100, 30);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonCancel.Location = new System.Drawing.Point(495, 458);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SettingServiceExtension3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.tableLayoutPanelServiceExtension3);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelHeader);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingServiceExtension3";
            this.ShowInTaskbar = false;
            this.Text = "InitEULAConfirm";
            this.Load += new System.EventHandler(this.SettingServiceExtension3_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SettingServiceExtension3_Paint);
            this.Resize += new System.EventHandler(this.SettingServiceExtension3_Resize);
            this.tableLayoutPanelServiceExtension3.ResumeLayout(false);
            this.tableLayoutPanelServiceExtension3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelConnectNumber;
        private System.Windows.Forms.Label labelConnectNumberValue;
        private System.Windows.Forms.Label labelServiceType;
        private System.Windows.Forms.Label labelActivateKey;
        private System.Windows.Forms.Label labelRegisterIDValue;
        private System.Windows.Forms.Label labelActivateKeyValue;
        private System.Windows.Forms.Label labelRegisterID;
        private System.Windows.Forms.Label labelServiceTypeValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelServiceExtension3;
    }
}
