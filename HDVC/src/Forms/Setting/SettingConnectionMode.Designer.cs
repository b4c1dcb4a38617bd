namespace HDVC.Forms.Setting
{
    partial class SettingConnectionMode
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
            this.labelConnectMode = new System.Windows.Forms.Label();
            this.tableLayoutPanelConnectionMode = new System.Windows.Forms.TableLayoutPanel();
            this.radioTsunagaruMode = new HDVC.CustomControl.CustomRadio();
            this.radioStandardMode = new HDVC.CustomControl.CustomRadio();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.tableLayoutPanelConnectionMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelConnectMode
            // 
            this.labelConnectMode.AutoSize = true;
            this.labelConnectMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelConnectMode.ForeColor = System.Drawing.Color.White;
            this.labelConnectMode.Location = new System.Drawing.Point(0, 0);
            this.labelConnectMode.Margin = new System.Windows.Forms.Padding(0);
            this.labelConnectMode.Name = "labelConnectMode";
            this.labelConnectMode.Size = new System.Drawing.Size(151, 20);
            this.labelConnectMode.TabIndex = 0;
            this.labelConnectMode.Text = "Connect Mode";
            // 
            // tableLayoutPanelConnectionMode
            // 
            this.tableLayoutPanelConnectionMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelConnectionMode.ColumnCount = 2;
            this.tableLayoutPanelConnectionMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 151F));
            this.tableLayoutPanelConnectionMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 609F));
            this.tableLayoutPanelConnectionMode.Controls.Add(this.labelConnectMode, 0, 0);
            this.tableLayoutPanelConnectionMode.Controls.Add(this.radioTsunagaruMode, 1, 2);
            this.tableLayoutPanelConnectionMode.Controls.Add(this.radioStandardMode, 1, 0);
            this.tableLayoutPanelConnectionMode.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelConnectionMode.Name = "tableLayoutPanelConnectionMode";
            this.tableLayoutPanelConnectionMode.RowCount = 3;
            this.tableLayoutPanelConnectionMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelConnectionMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelConnectionMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelConnectionMode.Size = new System.Drawing.Size(414, 62);
            this.tableLayoutPanelConnectionMode.TabIndex = 0;
            // 
            // radioTsunagaruMode
            // 
            this.radioTsunagaruMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioTsunagaruMode.ForeColor = System.Drawing.Color.White;
            this.radioTsunagaruMode.Location = new System.Drawing.Point(151, 40);
            this.radioTsunagaruMode.Margin = new System.Windows.Forms.Padding(0);
            this.radioTsunagaruMode.Name = "radioTsunagaruMode";
            this.radioTsunagaruMode.Size = new System.Drawing.Size(609, 22);
            this.radioTsunagaruMode.TabIndex = 1;
            this.radioTsunagaruMode.TabStop = true;
            this.radioTsunagaruMode.Tag = "0";
            this.radioTsunagaruMode.Text = "Tsunagaru mode";
            this.radioTsunagaruMode.UseVisualStyleBackColor = true;
            this.radioTsunagaruMode.CheckedChanged += new System.EventHandler(this.radioTsunagaruMode_CheckedChanged);
            // 
            // radioStandardMode
            // 
            this.radioStandardMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioStandardMode.ForeColor = System.Drawing.Color.White;
            this.radioStandardMode.Location = new System.Drawing.Point(151, 0);
            this.radioStandardMode.Margin = new System.Windows.Forms.Padding(0);
            this.radioStandardMode.Name = "radioStandardMode";
            this.radioStandardMode.Size = new System.Drawing.Size(609, 20);
            this.radioStandardMode.TabIndex = 0;
            this.radioStandardMode.TabStop = true;
            this.radioStandardMode.Tag = "1";
            this.radioStandardMode.Text = "Standard mode";
            this.radioStandardMode.UseVisualStyleBackColor = true;
            this.radioStandardMode.CheckedChanged += new System.EventHandler(this.radioStandardMode_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonSave.FlatAppearance.BorderSize = 0;
            this.buttonSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonSave.Location = new System.Drawing.Point(279, 339);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(85, 26);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonBack.Location = new System.Drawing.Point(402, 339);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(85, 26);
            this.buttonBack.TabIndex = 3;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SettingConnectionMode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(530, 389);
            this.Controls.Add(this.tableLayoutPanelConnectionMode);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonBack);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingConnectionMode";
            this.ShowInTaskbar = false;
            this.Text = "SettingConnectionMode";
            this.Load += new System.EventHandler(this.SettingConnectionMode_Load);
            this.tableLayoutPanelConnectionMode.ResumeLayout(false);
            this.tableLayoutPanelConnectionMode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelConnectMode;
        private CustomControl.CustomRadio radioTsunagaruMode;
        private CustomControl.CustomRadio radioStandardMode;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConnectionMode;
    }
}
