namespace HDVC.Forms.Setting
{
    partial class SettingServiceRelease1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelTerminalIDValue = new System.Windows.Forms.Label();
            this.labelTerminalID = new System.Windows.Forms.Label();
            this.tableLayoutPanelServiceRelease1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRelease = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelServiceRelease1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.BackColor = System.Drawing.Color.Black;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = System.Drawing.Color.White;
            this.labelHeader.Location = new System.Drawing.Point(22, 18);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(319, 45);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Release this terminal from NAT Traversal Service.\r\nPlease keep Terminal ID in a safe place for reregistration.\r\nExpiration date is not changed with release.";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTerminalIDValue
            // 
            this.labelTerminalIDValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTerminalIDValue.AutoSize = true;
            this.labelTerminalIDValue.Location = new System.Drawing.Point(92, 11);
            this.labelTerminalIDValue.Name = "labelTerminalIDValue";
            this.labelTerminalIDValue.Size = new System.Drawing.Size(659, 15);
            this.labelTerminalIDValue.TabIndex = 1;
            // 
            // labelTerminalID
            // 
            this.labelTerminalID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTerminalID.AutoSize = true;
            this.labelTerminalID.Location = new System.Drawing.Point(4, 11);
            this.labelTerminalID.Name = "labelTerminalID";
            this.labelTerminalID.Size = new System.Drawing.Size(81, 15);
            this.labelTerminalID.TabIndex = 0;
            this.labelTerminalID.Text = "Terminal ID";
            // 
            // tableLayoutPanelServiceRelease1
            // 
            this.tableLayoutPanelServiceRelease1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelServiceRelease1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelServiceRelease1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelServiceRelease1.ColumnCount = 2;
            this.tableLayoutPanelServiceRelease1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tableLayoutPanelServiceRelease1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelServiceRelease1.Controls.Add(this.labelTerminalID, 0, 0);
            this.tableLayoutPanelServiceRelease1.Controls.Add(this.labelTerminalIDValue, 1, 0);
            this.tableLayoutPanelServiceRelease1.Location = new System.Drawing.Point(25, 103);
            this.tableLayoutPanelServiceRelease1.Name = "tableLayoutPanelServiceRelease1";
            this.tableLayoutPanelServiceRelease1.RowCount = 1;
            this.tableLayoutPanelServiceRelease1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceRelease1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServiceRelease1.Size = new System.Drawing.Size(755, 37);
            this.tableLayoutPanelServiceRelease1.TabIndex = 3;
            // 
            // buttonRelease
            // 
            this.buttonRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRelease.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRelease.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonRelease.FlatAppearance.BorderSize = 0;
            this.buttonRelease.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonRelease.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonRelease.Location = new System.Drawing.Point(548, 458);
            this.buttonRelease.Name = "buttonRelease";
            this.buttonRelease.Size = new System.Drawing.Size(100, 30);
            this.buttonRelease.TabIndex = 0;
            this.buttonRelease.Text = "Release";
            this.buttonRelease.UseVisualStyleBackColor = false;
            this.buttonRelease.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonCancel.Location = new System.Drawing.Point(669, 458);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SettingServiceRelease1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.tableLayoutPanelServiceRelease1);
            this.Controls.Add(this.buttonRelease);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelHeader);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingServiceRelease1";
            this.ShowInTaskbar = false;
            this.Text = "Release";
            this.Load += new System.EventHandler(this.SettingServiceRelease1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SettingServiceRelease1_Paint);
            this.Resize += new System.EventHandler(this.SettingServiceRelease1_Resize);
            this.tableLayoutPanelServiceRelease1.ResumeLayout(false);
            this.tableLayoutPanelServiceRelease1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelTerminalID;
        private System.Windows.Forms.Label labelTerminalIDValue;
        private System.Windows.Forms.Button buttonRelease;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelServiceRelease1;
    }
}
