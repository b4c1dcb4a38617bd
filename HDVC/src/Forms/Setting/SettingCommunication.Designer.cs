namespace HDVC.Forms.Setting
{
    partial class SettingCommunication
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMaxBandwidth = new System.Windows.Forms.Label();
            this.tableLayoutPanelMaxBandwidth = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxBandwidth = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanelHD720Com = new System.Windows.Forms.TableLayoutPanel();
            this.radioHD720ComValid = new HDVC.CustomControl.CustomRadio();
            this.radioHD720ComInvalid = new HDVC.CustomControl.CustomRadio();
            this.labelHD720Com = new System.Windows.Forms.Label();
            this.tableLayoutPanelCodeKey = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxEncryptionKey = new System.Windows.Forms.TextBox();
            this.labelEncryptionKey = new System.Windows.Forms.Label();
            this.tableLayoutPanelEncryption = new System.Windows.Forms.TableLayoutPanel();
            this.radioEncryptionValid = new HDVC.CustomControl.CustomRadio();
            this.radioEncryptionInvalid = new HDVC.CustomControl.CustomRadio();
            this.labelEncryption = new System.Windows.Forms.Label();
            this.tableLayoutPanelPacketSize = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxPacketSize = new System.Windows.Forms.ComboBox();
            this.labelPacketSize = new System.Windows.Forms.Label();
            this.buttonInitialize = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.tableLayoutPanelQoS = new System.Windows.Forms.TableLayoutPanel();
            this.labelQoS = new System.Windows.Forms.Label();
            this.radioQoSValid = new HDVC.CustomControl.CustomRadio();
            this.radioQoSInvalid = new HDVC.CustomControl.CustomRadio();
            this.tableLayoutPanelAutoAnswer = new System.Windows.Forms.TableLayoutPanel();
            this.radioUseAutoAnswer = new HDVC.CustomControl.CustomRadio();
            this.radioNonUseAutoAnswer = new HDVC.CustomControl.CustomRadio();
            this.labelAutoAnswering = new System.Windows.Forms.Label();
            this.tableLayoutPanelDualStream = new System.Windows.Forms.TableLayoutPanel();
            this.radioUseDualStream = new HDVC.CustomControl.CustomRadio();
            this.radioNonUseDualStream = new HDVC.CustomControl.CustomRadio();
            this.labelDualStream = new System.Windows.Forms.Label();
            this.tableLayoutPanelDualStreamNotice = new System.Windows.Forms.TableLayoutPanel();
            this.labelDualStreamNotice = new System.Windows.Forms.Label();
            this.tableLayoutPanelMaxBandwidth.SuspendLayout();
            this.tableLayoutPanelHD720Com.SuspendLayout();
            this.tableLayoutPanelCodeKey.SuspendLayout();
            this.tableLayoutPanelEncryption.SuspendLayout();
            this.tableLayoutPanelPacketSize.SuspendLayout();
            this.tableLayoutPanelQoS.SuspendLayout();
            this.tableLayoutPanelAutoAnswer.SuspendLayout();
            this.tableLayoutPanelDualStream.SuspendLayout();
            this.tableLayoutPanelDualStreamNotice.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMaxBandwidth
            // 
            this.labelMaxBandwidth.AutoSize = true;
            this.labelMaxBandwidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMaxBandwidth.ForeColor = System.Drawing.Color.White;
            this.labelMaxBandwidth.Location = new System.Drawing.Point(0, 0);
            this.labelMaxBandwidth.Margin = new System.Windows.Forms.Padding(0);
            this.labelMaxBandwidth.Name = "labelMaxBandwidth";
            this.labelMaxBandwidth.Size = new System.Drawing.Size(191, 27);
            this.labelMaxBandwidth.TabIndex = 0;
            this.labelMaxBandwidth.Text = "Maximum bandwidth";
            // 
            // tableLayoutPanelMaxBandwidth
            // 
            this.tableLayoutPanelMaxBandwidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelMaxBandwidth.ColumnCount = 2;
            this.tableLayoutPanelMaxBandwidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 191F));
            this.tableLayoutPanelMaxBandwidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanelMaxBandwidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMaxBandwidth.Controls.Add(this.comboBoxBandwidth, 1, 0);
            this.tableLayoutPanelMaxBandwidth.Controls.Add(this.labelMaxBandwidth, 0, 0);
            this.tableLayoutPanelMaxBandwidth.Location = new System.Drawing.Point(22, 29);
            this.tableLayoutPanelMaxBandwidth.Name = "tableLayoutPanelMaxBandwidth";
            this.tableLayoutPanelMaxBandwidth.RowCount = 1;
            this.tableLayoutPanelMaxBandwidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMaxBandwidth.Size = new System.Drawing.Size(613, 27);
            this.tableLayoutPanelMaxBandwidth.TabIndex = 0;
            // 
            // comboBoxBandwidth
            // 
            this.comboBoxBandwidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxBandwidth.DropDownHeight = 100;
            this.comboBoxBandwidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBandwidth.FormattingEnabled = true;
            this.comboBoxBandwidth.IntegralHeight = false;
            this.comboBoxBandwidth.Location = new System.Drawing.Point(191, 0);
            this.comboBoxBandwidth.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxBandwidth.Name = "comboBoxBandwidth";
            this.comboBoxBandwidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxBandwidth.Size = new System.Drawing.Size(422, 23);
            this.comboBoxBandwidth.TabIndex = 0;
            this.comboBoxBandwidth.SelectedIndexChanged += new System.EventHandler(this.comboBoxBandwidth_SelectedIndexChanged);
            // 
            // tableLayoutPanelHD720Com
            // 
            this.tableLayoutPanelHD720Com.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelHD720Com.ColumnCount = 3;
            this.tableLayoutPanelHD720Com.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 193F));
            this.tableLayoutPanelHD720Com.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 161F));
            this.tableLayoutPanelHD720Com.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 195F));
            this.tableLayoutPanelHD720Com.Controls.Add(this.radioHD720ComValid, 1, 0);
            this.tableLayoutPanelHD720Com.Controls.Add(this.radioHD720ComInvalid, 2, 0);
            this.tableLayoutPanelHD720Com.Controls.Add(this.labelHD720Com, 0, 0);
            this.tableLayoutPanelHD720Com.Location = new System.Drawing.Point(22, 69);
            this.tableLayoutPanelHD720Com.Name = "tableLayoutPanelHD720Com";
            this.tableLayoutPanelHD720Com.RowCount = 1;
            this.tableLayoutPanelHD720Com.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHD720Com.Size = new System.Drawing.Size(613, 19);
            this.tableLayoutPanelHD720Com.TabIndex = 1;
            // 
            // radioHD720ComValid
            // 
            this.radioHD720ComValid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioHD720ComValid.ForeColor = System.Drawing.Color.White;
            this.radioHD720ComValid.Location = new System.Drawing.Point(193, 0);
            this.radioHD720ComValid.Margin = new System.Windows.Forms.Padding(0);
            this.radioHD720ComValid.Name = "radioHD720ComValid";
            this.radioHD720ComValid.Size = new System.Drawing.Size(161, 20);
            this.radioHD720ComValid.TabIndex = 1;
            this.radioHD720ComValid.TabStop = true;
            this.radioHD720ComValid.Tag = "1";
            this.radioHD720ComValid.Text = "ON";
            this.radioHD720ComValid.UseVisualStyleBackColor = true;
            this.radioHD720ComValid.CheckedChanged += new System.EventHandler(this.radioHD720ComValid_CheckedChanged);
            // 
            // radioHD720ComInvalid
            // 
            this.radioHD720ComInvalid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioHD720ComInvalid.ForeColor = System.Drawing.Color.White;
            this.radioHD720ComInvalid.Location = new System.Drawing.Point(354, 0);
            this.radioHD720ComInvalid.Margin = new System.Windows.Forms.Padding(0);
            this.radioHD720ComInvalid.Name = "radioHD720ComInvalid";
            this.radioHD720ComInvalid.Size = new System.Drawing.Size(259, 20);
            this.radioHD720ComInvalid.TabIndex = 2;
            this.radioHD720ComInvalid.TabStop = true;
            this.radioHD720ComInvalid.Tag = "0";
            this.radioHD720ComInvalid.Text = "OFF";
            this.radioHD720ComInvalid.UseVisualStyleBackColor = true;
            this.radioHD720ComInvalid.CheckedChanged += new System.EventHandler(this.radioHD720ComInvalid_CheckedChanged);
            // 
            // labelHD720Com
            // 
            this.labelHD720Com.AutoSize = true;
            this.labelHD720Com.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHD720Com.ForeColor = System.Drawing.Color.White;
            this.labelHD720Com.Location = new System.Drawing.Point(0, 0);
            this.labelHD720Com.Margin = new System.Windows.Forms.Padding(0);
            this.labelHD720Com.Name = "labelHD720Com";
            this.labelHD720Com.Size = new System.Drawing.Size(193, 20);
            this.labelHD720Com.TabIndex = 1;
            this.labelHD720Com.Text = "HD (720p) communication / Camera";
            // 
            // tableLayoutPanelCodeKey
            // 
            this.tableLayoutPanelCodeKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelCodeKey.ColumnCount = 2;
            this.tableLayoutPanelCodeKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 196F));
            this.tableLayoutPanelCodeKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 304F));
            this.tableLayoutPanelCodeKey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCodeKey.Controls.Add(this.textBoxEncryptionKey, 1, 0);
            this.tableLayoutPanelCodeKey.Controls.Add(this.labelEncryptionKey, 0, 0);
            this.tableLayoutPanelCodeKey.Location = new System.Drawing.Point(22, 125);
            this.tableLayoutPanelCodeKey.Name = "tableLayoutPanelCodeKey";
            this.tableLayoutPanelCodeKey.RowCount = 1;
            this.tableLayoutPanelCodeKey.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelCodeKey.Size = new System.Drawing.Size(613, 22);
            this.tableLayoutPanelCodeKey.TabIndex = 3;
            // 
            // textBoxEncryptionKey
            // 
            this.textBoxEncryptionKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEncryptionKey.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxEncryptionKey.Location = new System.Drawing.Point(196, 0);
            this.textBoxEncryptionKey.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxEncryptionKey.MaxLength = 256;
            this.textBoxEncryptionKey.Name = "textBoxEncryptionKey";
            this.textBoxEncryptionKey.PasswordChar = '*';
            this.textBoxEncryptionKey.Size = new System.Drawing.Size(417, 21);
            this.textBoxEncryptionKey.TabIndex = 5;
            this.textBoxEncryptionKey.TextChanged += new System.EventHandler(this.textBoxEncryptionKey_TextChanged);
            this.textBoxEncryptionKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEncryptionKey_KeyPress);
            this.textBoxEncryptionKey.Validated += new System.EventHandler(this.textBoxEncryptionKey_Validated);
            // 
            // labelEncryptionKey
            // 
            this.labelEncryptionKey.AutoSize = true;
            this.labelEncryptionKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEncryptionKey.ForeColor = System.Drawing.Color.White;
            this.labelEncryptionKey.Location = new System.Drawing.Point(0, 0);
            this.labelEncryptionKey.Margin = new System.Windows.Forms.Padding(0);
            this.labelEncryptionKey.Name = "labelEncryptionKey";
            this.labelEncryptionKey.Size = new System.Drawing.Size(196, 30);
            this.labelEncryptionKey.TabIndex = 20;
            this.labelEncryptionKey.Text = "Encryption key";
            // 
            // tableLayoutPanelEncryption
            // 
            this.tableLayoutPanelEncryption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelEncryption.ColumnCount = 3;
            this.tableLayoutPanelEncryption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tableLayoutPanelEncryption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanelEncryption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tableLayoutPanelEncryption.Controls.Add(this.radioEncryptionValid, 1, 0);
            this.tableLayoutPanelEncryption.Controls.Add(this.radioEncryptionInvalid, 2, 0);
            this.tableLayoutPanelEncryption.Controls.Add(this.labelEncryption, 0, 0);
            this.tableLayoutPanelEncryption.Location = new System.Drawing.Point(22, 99);
            this.tableLayoutPanelEncryption.Name = "tableLayoutPanelEncryption";
            this.tableLayoutPanelEncryption.RowCount = 1;
            this.tableLayoutPanelEncryption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEncryption.Size = new System.Drawing.Size(613, 20);
            this.tableLayoutPanelEncryption.TabIndex = 2;
            // 
            // radioEncryptionValid
            // 
            this.radioEncryptionValid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioEncryptionValid.ForeColor = System.Drawing.Color.White;
            this.radioEncryptionValid.Location = new System.Drawing.Point(194, 0);
            this.radioEncryptionValid.Margin = new System.Windows.Forms.Padding(0);
            this.radioEncryptionValid.Name = "radioEncryptionValid";
            this.radioEncryptionValid.Size = new System.Drawing.Size(162, 20);
            this.radioEncryptionValid.TabIndex = 3;
            this.radioEncryptionValid.TabStop = true;
            this.radioEncryptionValid.Tag = "1";
            this.radioEncryptionValid.Text = "ON";
            this.radioEncryptionValid.UseVisualStyleBackColor = true;
            this.radioEncryptionValid.CheckedChanged += new System.EventHandler(this.radioEncryptionValid_CheckedChanged);
            // 
            // radioEncryptionInvalid
            // 
            this.radioEncryptionInvalid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioEncryptionInvalid.ForeColor = System.Drawing.Color.White;
            this.radioEncryptionInvalid.Location = new System.Drawing.Point(356, 0);
            this.radioEncryptionInvalid.Margin = new System.Windows.Forms.Padding(0);
            this.radioEncryptionInvalid.Name = "radioEncryptionInvalid";
            this.radioEncryptionInvalid.Size = new System.Drawing.Size(257, 20);
            this.radioEncryptionInvalid.TabIndex = 4;
            this.radioEncryptionInvalid.TabStop = true;
            this.radioEncryptionInvalid.Tag = "0";
            this.radioEncryptionInvalid.Text = "OFF";
            this.radioEncryptionInvalid.UseVisualStyleBackColor = true;
            this.radioEncryptionInvalid.CheckedChanged += new System.EventHandler(this.radioEncryptionInvalid_CheckedChanged);
            // 
            // labelEncryption
            // 
            this.labelEncryption.AutoSize = true;
            this.labelEncryption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelEncryption.ForeColor = System.Drawing.Color.White;
            this.labelEncryption.Location = new System.Drawing.Point(0, 0);
            this.labelEncryption.Margin = new System.Windows.Forms.Padding(0);
            this.labelEncryption.Name = "labelEncryption";
            this.labelEncryption.Size = new System.Drawing.Size(194, 20);
            this.labelEncryption.TabIndex = 18;
            this.labelEncryption.Text = "Encryption";
            // 
            // tableLayoutPanelPacketSize
            // 
            this.tableLayoutPanelPacketSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelPacketSize.ColumnCount = 2;
            this.tableLayoutPanelPacketSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 196F));
            this.tableLayoutPanelPacketSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 163F));
            this.tableLayoutPanelPacketSize.Controls.Add(this.comboBoxPacketSize, 1, 0);
            this.tableLayoutPanelPacketSize.Controls.Add(this.labelPacketSize, 0, 0);
            this.tableLayoutPanelPacketSize.Location = new System.Drawing.Point(22, 170);
            this.tableLayoutPanelPacketSize.Name = "tableLayoutPanelPacketSize";
            this.tableLayoutPanelPacketSize.RowCount = 1;
            this.tableLayoutPanelPacketSize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPacketSize.Size = new System.Drawing.Size(613, 25);
            this.tableLayoutPanelPacketSize.TabIndex = 4;
            // 
            // comboBoxPacketSize
            // 
            this.comboBoxPacketSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxPacketSize.DropDownHeight = 100;
            this.comboBoxPacketSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPacketSize.FormattingEnabled = true;
            this.comboBoxPacketSize.IntegralHeight = false;
            this.comboBoxPacketSize.Location = new System.Drawing.Point(196, 0);
            this.comboBoxPacketSize.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxPacketSize.Name = "comboBoxPacketSize";
            this.comboBoxPacketSize.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxPacketSize.Size = new System.Drawing.Size(417, 23);
            this.comboBoxPacketSize.TabIndex = 6;
            this.comboBoxPacketSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxPacketSize_SelectedIndexChanged);
            // 
            // labelPacketSize
            // 
            this.labelPacketSize.AutoSize = true;
            this.labelPacketSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPacketSize.ForeColor = System.Drawing.Color.White;
            this.labelPacketSize.Location = new System.Drawing.Point(0, 0);
            this.labelPacketSize.Margin = new System.Windows.Forms.Padding(0);
            this.labelPacketSize.Name = "labelPacketSize";
            this.labelPacketSize.Size = new System.Drawing.Size(196, 25);
            this.labelPacketSize.TabIndex = 21;
            this.labelPacketSize.Text = "Packet size";
            // 
            // buttonInitialize
            // 
            this.buttonInitialize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInitialize.BackColor = System.Drawing.SystemColors.Control;
            this.buttonInitialize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonInitialize.FlatAppearance.BorderSize = 0;
            this.buttonInitialize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonInitialize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonInitialize.Location = new System.Drawing.Point(346, 428);
            this.buttonInitialize.Name = "buttonInitialize";
            this.buttonInitialize.Size = new System.Drawing.Size(85, 26);
            this.buttonInitialize.TabIndex = 13;
            this.buttonInitialize.Text = "Initialize";
            this.buttonInitialize.UseVisualStyleBackColor = false;
            this.buttonInitialize.Click += new System.EventHandler(this.buttonInitialize_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonSave.FlatAppearance.BorderSize = 0;
            this.buttonSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonSave.Location = new System.Drawing.Point(448, 428);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(85, 26);
            this.buttonSave.TabIndex = 14;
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
            this.buttonBack.Location = new System.Drawing.Point(550, 428);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(85, 26);
            this.buttonBack.TabIndex = 15;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelQoS
            // 
            this.tableLayoutPanelQoS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelQoS.ColumnCount = 6;
            this.tableLayoutPanelQoS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tableLayoutPanelQoS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanelQoS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tableLayoutPanelQoS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelQoS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelQoS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelQoS.Controls.Add(this.labelQoS, 0, 0);
            this.tableLayoutPanelQoS.Controls.Add(this.radioQoSValid, 1, 0);
            this.tableLayoutPanelQoS.Controls.Add(this.radioQoSInvalid, 2, 0);
            this.tableLayoutPanelQoS.Location = new System.Drawing.Point(25, 325);
            this.tableLayoutPanelQoS.Name = "tableLayoutPanelQoS";
            this.tableLayoutPanelQoS.RowCount = 1;
            this.tableLayoutPanelQoS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelQoS.Size = new System.Drawing.Size(613, 20);
            this.tableLayoutPanelQoS.TabIndex = 7;
            // 
            // labelQoS
            // 
            this.labelQoS.AutoSize = true;
            this.labelQoS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelQoS.ForeColor = System.Drawing.Color.White;
            this.labelQoS.Location = new System.Drawing.Point(0, 0);
            this.labelQoS.Margin = new System.Windows.Forms.Padding(0);
            this.labelQoS.Name = "labelQoS";
            this.labelQoS.Size = new System.Drawing.Size(194, 20);
            this.labelQoS.TabIndex = 11;
            this.labelQoS.Text = "QoS";
            this.labelQoS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioQoSValid
            // 
            this.radioQoSValid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioQoSValid.ForeColor = System.Drawing.Color.White;
            this.radioQoSValid.Location = new System.Drawing.Point(194, 0);
            this.radioQoSValid.Margin = new System.Windows.Forms.Padding(0);
            this.radioQoSValid.Name = "radioQoSValid";
            this.radioQoSValid.Size = new System.Drawing.Size(162, 20);
            this.radioQoSValid.TabIndex = 11;
            this.radioQoSValid.TabStop = true;
            this.radioQoSValid.Tag = "1";
            this.radioQoSValid.Text = "ON";
            this.radioQoSValid.UseVisualStyleBackColor = true;
            this.radioQoSValid.CheckedChanged += new System.EventHandler(this.radioQoSValid_CheckedChanged);
            // 
            // radioQoSInvalid
            // 
            this.radioQoSInvalid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioQoSInvalid.ForeColor = System.Drawing.Color.White;
            this.radioQoSInvalid.Location = new System.Drawing.Point(356, 0);
            this.radioQoSInvalid.Margin = new System.Windows.Forms.Padding(0);
            this.radioQoSInvalid.Name = "radioQoSInvalid";
            this.radioQoSInvalid.Size = new System.Drawing.Size(153, 20);
            this.radioQoSInvalid.TabIndex = 12;
            this.radioQoSInvalid.TabStop = true;
            this.radioQoSInvalid.Tag = "0";
            this.radioQoSInvalid.Text = "OFF";
            this.radioQoSInvalid.UseVisualStyleBackColor = true;
            this.radioQoSInvalid.CheckedChanged += new System.EventHandler(this.radioQoSInvalid_CheckedChanged);
            // 
            // tableLayoutPanelAutoAnswer
            // 
            this.tableLayoutPanelAutoAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelAutoAnswer.ColumnCount = 3;
            this.tableLayoutPanelAutoAnswer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tableLayoutPanelAutoAnswer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanelAutoAnswer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tableLayoutPanelAutoAnswer.Controls.Add(this.radioUseAutoAnswer, 1, 0);
            this.tableLayoutPanelAutoAnswer.Controls.Add(this.radioNonUseAutoAnswer, 2, 0);
            this.tableLayoutPanelAutoAnswer.Controls.Add(this.labelAutoAnswering, 0, 0);
            this.tableLayoutPanelAutoAnswer.Location = new System.Drawing.Point(22, 211);
            this.tableLayoutPanelAutoAnswer.Name = "tableLayoutPanelAutoAnswer";
            this.tableLayoutPanelAutoAnswer.RowCount = 1;
            this.tableLayoutPanelAutoAnswer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAutoAnswer.Size = new System.Drawing.Size(613, 20);
            this.tableLayoutPanelAutoAnswer.TabIndex = 5;
            // 
            // radioUseAutoAnswer
            // 
            this.radioUseAutoAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioUseAutoAnswer.ForeColor = System.Drawing.Color.White;
            this.radioUseAutoAnswer.Location = new System.Drawing.Point(194, 0);
            this.radioUseAutoAnswer.Margin = new System.Windows.Forms.Padding(0);
            this.radioUseAutoAnswer.Name = "radioUseAutoAnswer";
            this.radioUseAutoAnswer.Size = new System.Drawing.Size(162, 20);
            this.radioUseAutoAnswer.TabIndex = 7;
            this.radioUseAutoAnswer.TabStop = true;
            this.radioUseAutoAnswer.Tag = "1";
            this.radioUseAutoAnswer.Text = "ON";
            this.radioUseAutoAnswer.UseVisualStyleBackColor = true;
            this.radioUseAutoAnswer.CheckedChanged += new System.EventHandler(this.radioUseAutoAnswer_CheckedChanged);
            // 
            // radioNonUseAutoAnswer
            // 
            this.radioNonUseAutoAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioNonUseAutoAnswer.ForeColor = System.Drawing.Color.White;
            this.radioNonUseAutoAnswer.Location = new System.Drawing.Point(356, 0);
            this.radioNonUseAutoAnswer.Margin = new System.Windows.Forms.Padding(0);
            this.radioNonUseAutoAnswer.Name = "radioNonUseAutoAnswer";
            this.radioNonUseAutoAnswer.Size = new System.Drawing.Size(257, 20);
            this.radioNonUseAutoAnswer.TabIndex = 8;
            this.radioNonUseAutoAnswer.TabStop = true;
            this.radioNonUseAutoAnswer.Tag = "0";
            this.radioNonUseAutoAnswer.Text = "OFF";
            this.radioNonUseAutoAnswer.UseVisualStyleBackColor = true;
            this.radioNonUseAutoAnswer.CheckedChanged += new System.EventHandler(this.radioNonUseAutoAnswer_CheckedChanged);
            // 
            // labelAutoAnswering
            // 
            this.labelAutoAnswering.AutoSize = true;
            this.labelAutoAnswering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAutoAnswering.ForeColor = System.Drawing.Color.White;
            this.labelAutoAnswering.Location = new System.Drawing.Point(0, 0);
            this.labelAutoAnswering.Margin = new System.Windows.Forms.Padding(0);
            this.labelAutoAnswering.Name = "labelAutoAnswering";
            this.labelAutoAnswering.Size = new System.Drawing.Size(194, 20);
            this.labelAutoAnswering.TabIndex = 18;
            this.labelAutoAnswering.Text = "Auto answering";
            // 
            // tableLayoutPanelDualStream
            // 
            this.tableLayoutPanelDualStream.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDualStream.ColumnCount = 3;
            this.tableLayoutPanelDualStream.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tableLayoutPanelDualStream.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanelDualStream.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tableLayoutPanelDualStream.Controls.Add(this.radioUseDualStream, 1, 0);
            this.tableLayoutPanelDualStream.Controls.Add(this.radioNonUseDualStream, 2, 0);
            this.tableLayoutPanelDualStream.Controls.Add(this.labelDualStream, 0, 0);
            this.tableLayoutPanelDualStream.Location = new System.Drawing.Point(22, 246);
            this.tableLayoutPanelDualStream.Name = "tableLayoutPanelDualStream";
            this.tableLayoutPanelDualStream.RowCount = 1;
            this.tableLayoutPanelDualStream.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDualStream.Size = new System.Drawing.Size(613, 20);
            this.tableLayoutPanelDualStream.TabIndex = 6;
            // 
            // radioUseDualStream
            // 
            this.radioUseDualStream.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioUseDualStream.ForeColor = System.Drawing.Color.White;
            this.radioUseDualStream.Location = new System.Drawing.Point(194, 0);
            this.radioUseDualStream.Margin = new System.Windows.Forms.Padding(0);
            this.radioUseDualStream.Name = "radioUseDualStream";
            this.radioUseDualStream.Size = new System.Drawing.Size(162, 20);
            this.radioUseDualStream.TabIndex = 9;
            this.radioUseDualStream.TabStop = true;
            this.radioUseDualStream.Tag = "1";
            this.radioUseDualStream.Text = "ON";
            this.radioUseDualStream.UseVisualStyleBackColor = true;
            this.radioUseDualStream.CheckedChanged += new System.EventHandler(this.radioUseDualStream_CheckedChanged);
            // 
            // radioNonUseDualStream
            // 
            this.radioNonUseDualStream.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioNonUseDualStream.ForeColor = System.Drawing.Color.White;
            this.radioNonUseDualStream.Location = new System.Drawing.Point(356, 0);
            this.radioNonUseDualStream.Margin = new System.Windows.Forms.Padding(0);
            this.radioNonUseDualStream.Name = "radioNonUseDualStream";
            this.radioNonUseDualStream.Size = new System.Drawing.Size(257, 20);
            this.radioNonUseDualStream.TabIndex = 10;
            this.radioNonUseDualStream.TabStop = true;
            this.radioNonUseDualStream.Tag = "0";
            this.radioNonUseDualStream.Text = "OFF";
            this.radioNonUseDualStream.UseVisualStyleBackColor = true;
            this.radioNonUseDualStream.CheckedChanged += new System.EventHandler(this.radioNonUseDualStream_CheckedChanged);
            // 
            // labelDualStream
            // 
            this.labelDualStream.AutoSize = true;
            this.labelDualStream.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDualStream.ForeColor = System.Drawing.Color.White;
            this.labelDualStream.Location = new System.Drawing.Point(0, 0);
            this.labelDualStream.Margin = new System.Windows.Forms.Padding(0);
            this.labelDualStream.Name = "labelDualStream";
            this.labelDualStream.Size = new System.Drawing.Size(194, 20);
            this.labelDualStream.TabIndex = 18;
            this.labelDualStream.Text = "Dual stream (reception)";
            // 
            // tableLayoutPanelDualStreamNotice
            // 
            this.tableLayoutPanelDualStreamNotice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDualStreamNotice.ColumnCount = 1;
            this.tableLayoutPanelDualStreamNotice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 194F));
            this.tableLayoutPanelDualStreamNotice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDualStreamNotice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDualStreamNotice.Controls.Add(this.labelDualStreamNotice, 0, 0);
            this.tableLayoutPanelDualStreamNotice.Location = new System.Drawing.Point(219, 282);
            this.tableLayoutPanelDualStreamNotice.Name = "tableLayoutPanelDualStreamNotice";
            this.tableLayoutPanelDualStreamNotice.RowCount = 1;
            this.tableLayoutPanelDualStreamNotice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDualStreamNotice.Size = new System.Drawing.Size(416, 20);
            this.tableLayoutPanelDualStreamNotice.TabIndex = 5;
            // 
            // labelDualStreamNotice
            // 
            this.labelDualStreamNotice.ForeColor = System.Drawing.Color.White;
            this.labelDualStreamNotice.Location = new System.Drawing.Point(3, 0);
            this.labelDualStreamNotice.Name = "labelDualStreamNotice";
            this.labelDualStreamNotice.Size = new System.Drawing.Size(410, 20);
            this.labelDualStreamNotice.TabIndex = 10;
            this.labelDualStreamNotice.Text = "Dual Stream(Receive) is enabled by HD-com Ver4.2 or later";
            this.labelDualStreamNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SettingCommunication
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(647, 466);
            this.Controls.Add(this.tableLayoutPanelDualStream);
            this.Controls.Add(this.tableLayoutPanelAutoAnswer);
            this.Controls.Add(this.tableLayoutPanelDualStreamNotice);
            this.Controls.Add(this.tableLayoutPanelQoS);
            this.Controls.Add(this.tableLayoutPanelPacketSize);
            this.Controls.Add(this.tableLayoutPanelEncryption);
            this.Controls.Add(this.tableLayoutPanelCodeKey);
            this.Controls.Add(this.tableLayoutPanelHD720Com);
            this.Controls.Add(this.buttonInitialize);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.tableLayoutPanelMaxBandwidth);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingCommunication";
            this.ShowInTaskbar = false;
            this.Text = "SettingCommunication";
            this.Load += new System.EventHandler(this.SettingCommunication_Load);
            this.Resize += new System.EventHandler(this.SettingCommunication_Resize);
            this.tableLayoutPanelMaxBandwidth.ResumeLayout(false);
            this.tableLayoutPanelMaxBandwidth.PerformLayout();
            this.tableLayoutPanelHD720Com.ResumeLayout(false);
            this.tableLayoutPanelHD720Com.PerformLayout();
            this.tableLayoutPanelCodeKey.ResumeLayout(false);
            this.tableLayoutPanelCodeKey.PerformLayout();
            this.tableLayoutPanelEncryption.ResumeLayout(false);
            this.tableLayoutPanelEncryption.PerformLayout();
            this.tableLayoutPanelPacketSize.ResumeLayout(false);
            this.tableLayoutPanelPacketSize.PerformLayout();
            this.tableLayoutPanelQoS.ResumeLayout(false);
            this.tableLayoutPanelQoS.PerformLayout();
            this.tableLayoutPanelAutoAnswer.ResumeLayout(false);
            this.tableLayoutPanelAutoAnswer.PerformLayout();
            this.tableLayoutPanelDualStream.ResumeLayout(false);
            this.tableLayoutPanelDualStream.PerformLayout();
            this.tableLayoutPanelDualStreamNotice.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelMaxBandwidth;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMaxBandwidth;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonInitialize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHD720Com;
        private HDVC.CustomControl.CustomRadio radioHD720ComValid;
        private HDVC.CustomControl.CustomRadio radioHD720ComInvalid;
        private System.Windows.Forms.Label labelHD720Com;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCodeKey;
        private System.Windows.Forms.Label labelEncryptionKey;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEncryption;
        private HDVC.CustomControl.CustomRadio radioEncryptionValid;
        private HDVC.CustomControl.CustomRadio radioEncryptionInvalid;
        private System.Windows.Forms.Label labelEncryption;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPacketSize;
        private System.Windows.Forms.Label labelPacketSize;
        private System.Windows.Forms.ComboBox comboBoxBandwidth;
        private System.Windows.Forms.ComboBox comboBoxPacketSize;
        private System.Windows.Forms.TextBox textBoxEncryptionKey;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelQoS;
        private System.Windows.Forms.Label labelQoS;
        private HDVC.CustomControl.CustomRadio radioQoSInvalid;
        private HDVC.CustomControl.CustomRadio radioQoSValid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAutoAnswer;
        private HDVC.CustomControl.CustomRadio radioUseAutoAnswer;
        private HDVC.CustomControl.CustomRadio radioNonUseAutoAnswer;
        private System.Windows.Forms.Label labelAutoAnswering;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDualStream;
        private HDVC.CustomControl.CustomRadio radioUseDualStream;
        private HDVC.CustomControl.CustomRadio radioNonUseDualStream;
        private System.Windows.Forms.Label labelDualStream;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDualStreamNotice;
        private System.Windows.Forms.Label labelDualStreamNotice;
    }
}
