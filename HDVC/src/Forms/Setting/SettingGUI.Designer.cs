namespace HDVC.Forms.Setting
{
    partial class SettingGUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelLanguage = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.tableLayoutPanelDateFormat = new System.Windows.Forms.TableLayoutPanel();
            this.radioYMD = new HDVC.CustomControl.CustomRadio();
            this.radioDMY = new HDVC.CustomControl.CustomRadio();
            this.labelDateFormat = new System.Windows.Forms.Label();
            this.radioMDY = new HDVC.CustomControl.CustomRadio();
            this.tableLayoutPanelHourFormat = new System.Windows.Forms.TableLayoutPanel();
            this.labelHourFormat = new System.Windows.Forms.Label();
            this.radio12H = new HDVC.CustomControl.CustomRadio();
            this.radio24H = new HDVC.CustomControl.CustomRadio();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.tableLayoutPanelHideMenu = new System.Windows.Forms.TableLayoutPanel();
            this.labelHideMenu = new System.Windows.Forms.Label();
            this.radioOnHideMenu = new HDVC.CustomControl.CustomRadio();
            this.radioOffHideMenu = new HDVC.CustomControl.CustomRadio();
            this.tableLayoutPanelLanguage.SuspendLayout();
            this.tableLayoutPanelDateFormat.SuspendLayout();
            this.tableLayoutPanelHourFormat.SuspendLayout();
            this.tableLayoutPanelHideMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelLanguage
            // 
            this.tableLayoutPanelLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelLanguage.ColumnCount = 3;
            this.tableLayoutPanelLanguage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 129F));
            this.tableLayoutPanelLanguage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanelLanguage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelLanguage.Controls.Add(this.comboBoxLanguage, 1, 0);
            this.tableLayoutPanelLanguage.Controls.Add(this.labelLanguage, 0, 0);
            this.tableLayoutPanelLanguage.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelLanguage.Name = "tableLayoutPanelLanguage";
            this.tableLayoutPanelLanguage.RowCount = 1;
            this.tableLayoutPanelLanguage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLanguage.Size = new System.Drawing.Size(608, 27);
            this.tableLayoutPanelLanguage.TabIndex = 0;
            // 
            // comboBoxLanguage
            // 
            this.tableLayoutPanelLanguage.SetColumnSpan(this.comboBoxLanguage, 2);
            this.comboBoxLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(129, 0);
            this.comboBoxLanguage.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(479, 23);
            this.comboBoxLanguage.TabIndex = 0;
            this.comboBoxLanguage.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxLanguage_DrawItem);
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            this.comboBoxLanguage.DropDownClosed += new System.EventHandler(this.comboBoxLanguage_DropDownClosed);
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.BackColor = System.Drawing.Color.Black;
            this.labelLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLanguage.ForeColor = System.Drawing.Color.White;
            this.labelLanguage.Location = new System.Drawing.Point(0, 0);
            this.labelLanguage.Margin = new System.Windows.Forms.Padding(0);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(129, 27);
            this.labelLanguage.TabIndex = 0;
            this.labelLanguage.Text = "Language";
            // 
            // tableLayoutPanelDateFormat
            // 
            this.tableLayoutPanelDateFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDateFormat.ColumnCount = 4;
            this.tableLayoutPanelDateFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 131F));
            this.tableLayoutPanelDateFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tableLayoutPanelDateFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
            this.tableLayoutPanelDateFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDateFormat.Controls.Add(this.radioYMD, 3, 0);
            this.tableLayoutPanelDateFormat.Controls.Add(this.radioDMY, 2, 0);
            this.tableLayoutPanelDateFormat.Controls.Add(this.labelDateFormat, 0, 0);
            this.tableLayoutPanelDateFormat.Controls.Add(this.radioMDY, 1, 0);
            this.tableLayoutPanelDateFormat.Location = new System.Drawing.Point(12, 54);
            this.tableLayoutPanelDateFormat.Name = "tableLayoutPanelDateFormat";
            this.tableLayoutPanelDateFormat.RowCount = 1;
            this.tableLayoutPanelDateFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDateFormat.Size = new System.Drawing.Size(608, 25);
            this.tableLayoutPanelDateFormat.TabIndex = 1;
            // 
            // radioYMD
            // 
            this.radioYMD.BackColor = System.Drawing.Color.Black;
            this.radioYMD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioYMD.ForeColor = System.Drawing.Color.White;
            this.radioYMD.Location = new System.Drawing.Point(418, 0);
            this.radioYMD.Margin = new System.Windows.Forms.Padding(0);
            this.radioYMD.Name = "radioYMD";
            this.radioYMD.Size = new System.Drawing.Size(190, 25);
            this.radioYMD.TabIndex = 3;
            this.radioYMD.TabStop = true;
            this.radioYMD.Tag = "2";
            this.radioYMD.Text = "  YYY/MM/DD";
            this.radioYMD.UseVisualStyleBackColor = false;
            this.radioYMD.CheckedChanged += new System.EventHandler(this.radioYMD_CheckedChanged);
            // 
            // radioDMY
            // 
            this.radioDMY.BackColor = System.Drawing.Color.Black;
            this.radioDMY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioDMY.ForeColor = System.Drawing.Color.White;
            this.radioDMY.Location = new System.Drawing.Point(276, 0);
            this.radioDMY.Margin = new System.Windows.Forms.Padding(0);
            this.radioDMY.Name = "radioDMY";
            this.radioDMY.Size = new System.Drawing.Size(142, 25);
            this.radioDMY.TabIndex = 2;
            this.radioDMY.TabStop = true;
            this.radioDMY.Tag = "1";
            this.radioDMY.Text = "  DD/MM/YYYY";
            this.radioDMY.UseVisualStyleBackColor = false;
            this.radioDMY.CheckedChanged += new System.EventHandler(this.radioDMY_CheckedChanged);
            // 
            // labelDateFormat
            // 
            this.labelDateFormat.AutoSize = true;
            this.labelDateFormat.BackColor = System.Drawing.Color.Black;
            this.labelDateFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDateFormat.ForeColor = System.Drawing.Color.White;
            this.labelDateFormat.Location = new System.Drawing.Point(0, 0);
            this.labelDateFormat.Margin = new System.Windows.Forms.Padding(0);
            this.labelDateFormat.Name = "labelDateFormat";
            this.labelDateFormat.Size = new System.Drawing.Size(131, 25);
            this.labelDateFormat.TabIndex = 1;
            this.labelDateFormat.Text = "Date format";
            // 
            // radioMDY
            // 
            this.radioMDY.BackColor = System.Drawing.Color.Black;
            this.radioMDY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioMDY.ForeColor = System.Drawing.Color.White;
            this.radioMDY.Location = new System.Drawing.Point(131, 0);
            this.radioMDY.Margin = new System.Windows.Forms.Padding(0);
            this.radioMDY.Name = "radioMDY";
            this.radioMDY.Size = new System.Drawing.Size(145, 25);
            this.radioMDY.TabIndex = 1;
            this.radioMDY.TabStop = true;
            this.radioMDY.Tag = "0";
            this.radioMDY.Text = "  MM/DD/YYYY";
            this.radioMDY.UseVisualStyleBackColor = false;
            this.radioMDY.CheckedChanged += new System.EventHandler(this.radioMDY_CheckedChanged);
            // 
            // tableLayoutPanelHourFormat
            // 
            this.tableLayoutPanelHourFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelHourFormat.ColumnCount = 3;
            this.tableLayoutPanelHourFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.tableLayoutPanelHourFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 202F));
            this.tableLayoutPanelHourFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 258F));
            this.tableLayoutPanelHourFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHourFormat.Controls.Add(this.labelHourFormat, 0, 0);
            this.tableLayoutPanelHourFormat.Controls.Add(this.radio12H, 1, 0);
            this.tableLayoutPanelHourFormat.Controls.Add(this.radio24H, 2, 0);
            this.tableLayoutPanelHourFormat.Location = new System.Drawing.Point(12, 99);
            this.tableLayoutPanelHourFormat.Name = "tableLayoutPanelHourFormat";
            this.tableLayoutPanelHourFormat.RowCount = 1;
            this.tableLayoutPanelHourFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHourFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHourFormat.Size = new System.Drawing.Size(635, 25);
            this.tableLayoutPanelHourFormat.TabIndex = 2;
            // 
            // labelHourFormat
            // 
            this.labelHourFormat.AutoSize = true;
            this.labelHourFormat.BackColor = System.Drawing.Color.Black;
            this.labelHourFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHourFormat.ForeColor = System.Drawing.Color.White;
            this.labelHourFormat.Location = new System.Drawing.Point(0, 0);
            this.labelHourFormat.Margin = new System.Windows.Forms.Padding(0);
            this.labelHourFormat.Name = "labelHourFormat";
            this.labelHourFormat.Size = new System.Drawing.Size(124, 25);
            this.labelHourFormat.TabIndex = 0;
            this.labelHourFormat.Text = "Hour format";
            // 
            // radio12H
            // 
            this.radio12H.BackColor = System.Drawing.Color.Black;
            this.radio12H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radio12H.ForeColor = System.Drawing.Color.White;
            this.radio12H.Location = new System.Drawing.Point(124, 0);
            this.radio12H.Margin = new System.Windows.Forms.Padding(0);
            this.radio12H.Name = "radio12H";
            this.radio12H.Size = new System.Drawing.Size(202, 25);
            this.radio12H.TabIndex = 4;
            this.radio12H.TabStop = true;
            this.radio12H.Tag = "12";
            this.radio12H.Text = "    12 hours";
            this.radio12H.UseVisualStyleBackColor = false;
            this.radio12H.CheckedChanged += new System.EventHandler(this.radio12H_CheckedChanged);
            // 
            // radio24H
            // 
            this.radio24H.BackColor = System.Drawing.Color.Black;
            this.radio24H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radio24H.ForeColor = System.Drawing.Color.White;
            this.radio24H.Location = new System.Drawing.Point(326, 0);
            this.radio24H.Margin = new System.Windows.Forms.Padding(0);
            this.radio24H.Name = "radio24H";
            this.radio24H.Size = new System.Drawing.Size(309, 25);
            this.radio24H.TabIndex = 5;
            this.radio24H.TabStop = true;
            this.radio24H.Tag = "24";
            this.radio24H.Text = "    24 hours";
            this.radio24H.UseVisualStyleBackColor = false;
            this.radio24H.CheckedChanged += new System.EventHandler(this.radio24H_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonSave.FlatAppearance.BorderSize = 0;
            this.buttonSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonSave.Location = new System.Drawing.Point(459, 368);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(85, 26);
            this.buttonSave.TabIndex = 8;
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
            this.buttonBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonBack.Location = new System.Drawing.Point(562, 368);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(85, 26);
            this.buttonBack.TabIndex = 9;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelHideMenu
            // 
            this.tableLayoutPanelHideMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelHideMenu.ColumnCount = 3;
            this.tableLayoutPanelHideMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
            this.tableLayoutPanelHideMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanelHideMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 165F));
            this.tableLayoutPanelHideMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHideMenu.Controls.Add(this.labelHideMenu, 0, 0);
            this.tableLayoutPanelHideMenu.Controls.Add(this.radioOnHideMenu, 1, 0);
            this.tableLayoutPanelHideMenu.Controls.Add(this.radioOffHideMenu, 2, 0);
            this.tableLayoutPanelHideMenu.Location = new System.Drawing.Point(12, 145);
            this.tableLayoutPanelHideMenu.Name = "tableLayoutPanelHideMenu";
            this.tableLayoutPanelHideMenu.RowCount = 1;
            this.tableLayoutPanelHideMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHideMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHideMenu.Size = new System.Drawing.Size(635, 25);
            this.tableLayoutPanelHideMenu.TabIndex = 8;
            // 
            // labelHideMenu
            // 
            this.labelHideMenu.AutoSize = true;
            this.labelHideMenu.BackColor = System.Drawing.Color.Black;
            this.labelHideMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHideMenu.ForeColor = System.Drawing.Color.White;
            this.labelHideMenu.Location = new System.Drawing.Point(0, 0);
            this.labelHideMenu.Margin = new System.Windows.Forms.Padding(0);
            this.labelHideMenu.Name = "labelHideMenu";
            this.labelHideMenu.Size = new System.Drawing.Size(275, 25);
            this.labelHideMenu.TabIndex = 0;
            this.labelHideMenu.Text = "Auto hide menu";
            // 
            // radioOnHideMenu
            // 
            this.radioOnHideMenu.BackColor = System.Drawing.Color.Black;
            this.radioOnHideMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioOnHideMenu.ForeColor = System.Drawing.Color.White;
            this.radioOnHideMenu.Location = new System.Drawing.Point(275, 0);
            this.radioOnHideMenu.Margin = new System.Windows.Forms.Padding(0);
            this.radioOnHideMenu.Name = "radioOnHideMenu";
            this.radioOnHideMenu.Size = new System.Drawing.Size(144, 25);
            this.radioOnHideMenu.TabIndex = 6;
            this.radioOnHideMenu.TabStop = true;
            this.radioOnHideMenu.Tag = "1";
            this.radioOnHideMenu.Text = "ON";
            this.radioOnHideMenu.UseVisualStyleBackColor = false;
            this.radioOnHideMenu.CheckedChanged += new System.EventHandler(this.radioOnHideMenu_CheckedChanged);
            // 
            // radioOffHideMenu
            // 
            this.radioOffHideMenu.BackColor = System.Drawing.Color.Black;
            this.radioOffHideMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioOffHideMenu.ForeColor = System.Drawing.Color.White;
            this.radioOffHideMenu.Location = new System.Drawing.Point(419, 0);
            this.radioOffHideMenu.Margin = new System.Windows.Forms.Padding(0);
            this.radioOffHideMenu.Name = "radioOffHideMenu";
            this.radioOffHideMenu.Size = new System.Drawing.Size(216, 25);
            this.radioOffHideMenu.TabIndex = 7;
            this.radioOffHideMenu.TabStop = true;
            this.radioOffHideMenu.Tag = "0";
            this.radioOffHideMenu.Text = "OFF";
            this.radioOffHideMenu.UseVisualStyleBackColor = false;
            this.radioOffHideMenu.CheckedChanged += new System.EventHandler(this.radioOffHideMenu_CheckedChanged);
            // 
            // SettingGUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(668, 410);
            this.Controls.Add(this.tableLayoutPanelHideMenu);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.tableLayoutPanelHourFormat);
            this.Controls.Add(this.tableLayoutPanelDateFormat);
            this.Controls.Add(this.tableLayoutPanelLanguage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingGUI";
            this.ShowInTaskbar = false;
            this.Text = "SettingGUI";
            this.Load += new System.EventHandler(this.SettingGUI_Load);
            this.Resize += new System.EventHandler(this.SettingGUI_Resize);
            this.tableLayoutPanelLanguage.ResumeLayout(false);
            this.tableLayoutPanelLanguage.PerformLayout();
            this.tableLayoutPanelDateFormat.ResumeLayout(false);
            this.tableLayoutPanelDateFormat.PerformLayout();
            this.tableLayoutPanelHourFormat.ResumeLayout(false);
            this.tableLayoutPanelHourFormat.PerformLayout();
            this.tableLayoutPanelHideMenu.ResumeLayout(false);
            this.tableLayoutPanelHideMenu.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLanguage;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDateFormat;
        private System.Windows.Forms.Label labelDateFormat;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHourFormat;
        private System.Windows.Forms.Label labelHourFormat;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private HDVC.CustomControl.CustomRadio radio12H;
        private HDVC.CustomControl.CustomRadio radio24H;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonBack;
        private HDVC.CustomControl.CustomRadio radioDMY;
        private HDVC.CustomControl.CustomRadio radioMDY;
        private HDVC.CustomControl.CustomRadio radioYMD;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHideMenu;
        private System.Windows.Forms.Label labelHideMenu;
        private HDVC.CustomControl.CustomRadio radioOnHideMenu;
        private HDVC.CustomControl.CustomRadio radioOffHideMenu;
    }
}
