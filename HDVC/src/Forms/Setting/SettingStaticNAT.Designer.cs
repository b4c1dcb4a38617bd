namespace HDVC.Forms.Setting
{
    partial class SettingStaticNAT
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
            this.tableLayoutPanelStaticNAT = new System.Windows.Forms.TableLayoutPanel();
            this.labelUseStaticNAT = new System.Windows.Forms.Label();
            this.radioUseStaticNATYes = new HDVC.CustomControl.CustomRadio();
            this.radioUseStaticNATNo = new HDVC.CustomControl.CustomRadio();
            this.tableLayoutPanelWAN = new System.Windows.Forms.TableLayoutPanel();
            this.labelAutoWANSide = new System.Windows.Forms.Label();
            this.radioAutoWANSideYes = new HDVC.CustomControl.CustomRadio();
            this.radioAutoWANSideNo = new HDVC.CustomControl.CustomRadio();
            this.tableLayoutPanelRTP = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxWANSideAddress = new System.Windows.Forms.TextBox();
            this.textBoxVideoRTPCPort = new System.Windows.Forms.TextBox();
            this.textBoxAudioRTPCPort = new System.Windows.Forms.TextBox();
            this.textBoxAudioRTPPort = new System.Windows.Forms.TextBox();
            this.labelWANSideAddress = new System.Windows.Forms.Label();
            this.labelAudioRTPPort = new System.Windows.Forms.Label();
            this.labelAudioRTPCPort = new System.Windows.Forms.Label();
            this.labelVideoRTPPort = new System.Windows.Forms.Label();
            this.labelVideoRTPCPort = new System.Windows.Forms.Label();
            this.textBoxVideoRTPPort = new System.Windows.Forms.TextBox();
            this.labelVideoPortMain = new System.Windows.Forms.Label();
            this.labelVideoPortSub = new System.Windows.Forms.Label();
            this.textBoxVideoRTPPortSub = new System.Windows.Forms.TextBox();
            this.textBoxVideoRTCPPortSub = new System.Windows.Forms.TextBox();
            this.labelSIPPort = new System.Windows.Forms.Label();
            this.textBoxSIPPort = new System.Windows.Forms.TextBox();
            this.labelBFCPPort = new System.Windows.Forms.Label();
            this.textBoxBFCPPort = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.tableLayoutPanelStaticNAT.SuspendLayout();
            this.tableLayoutPanelWAN.SuspendLayout();
            this.tableLayoutPanelRTP.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanelStaticNAT
            //
            this.tableLayoutPanelStaticNAT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelStaticNAT.ColumnCount = 3;
            this.tableLayoutPanelStaticNAT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 176F));
            this.tableLayoutPanelStaticNAT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanelStaticNAT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 389F));
            this.tableLayoutPanelStaticNAT.Controls.Add(this.labelUseStaticNAT, 0, 0);
            this.tableLayoutPanelStaticNAT.Controls.Add(this.radioUseStaticNATYes, 1, 0);
            this.tableLayoutPanelStaticNAT.Controls.Add(this.radioUseStaticNATNo, 2, 0);
            this.tableLayoutPanelStaticNAT.Location = new System.Drawing.Point(22, 27);
            this.tableLayoutPanelStaticNAT.Name = "tableLayoutPanelStaticNAT";
            this.tableLayoutPanelStaticNAT.RowCount = 1;
            this.tableLayoutPanelStaticNAT.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelStaticNAT.Size = new System.Drawing.Size(487, 21);
            this.tableLayoutPanelStaticNAT.TabIndex = 0;
            //
            // labelUseStaticNAT
            //
            this.labelUseStaticNAT.BackColor = System.Drawing.Color.Black;
            this.labelUseStaticNAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUseStaticNAT.ForeColor = System.Drawing.Color.White;
            this.labelUseStaticNAT.Location = new System.Drawing.Point(0, 0);
            this.labelUseStaticNAT.Margin = new System.Windows.Forms.Padding(0);
            this.labelUseStaticNAT.Name = "labelUseStaticNAT";
            this.labelUseStaticNAT.Size = new System.Drawing.Size(176, 21);
            this.labelUseStaticNAT.TabIndex = 0;
            this.labelUseStaticNAT.Text = "Use of static NAT";
            this.labelUseStaticNAT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // radioUseStaticNATYes
            //
            this.radioUseStaticNATYes.BackColor = System.Drawing.Color.Black;
            this.radioUseStaticNATYes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioUseStaticNATYes.ForeColor = System.Drawing.Color.White;
            this.radioUseStaticNATYes.Location = new System.Drawing.Point(176, 0);
            this.radioUseStaticNATYes.Margin = new System.Windows.Forms.Padding(0);
            this.radioUseStaticNATYes.Name = "radioUseStaticNATYes";
            this.radioUseStaticNATYes.Size = new System.Drawing.Size(162, 21);
            this.radioUseStaticNATYes.TabIndex = 0;
            this.radioUseStaticNATYes.TabStop = true;
            this.radioUseStaticNATYes.Tag = "1";
            this.radioUseStaticNATYes.Text = "Yes";
            this.radioUseStaticNATYes.UseVisualStyleBackColor = false;
            this.radioUseStaticNATYes.CheckedChanged += new System.EventHandler(this.radioUseStaticNATYes_CheckedChanged);
            //
            // radioUseStaticNATNo
            //
            this.radioUseStaticNATNo.BackColor = System.Drawing.Color.Black;
            this.radioUseStaticNATNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioUseStaticNATNo.ForeColor = System.Drawing.Color.White;
            this.radioUseStaticNATNo.Location = new System.Drawing.Point(338, 0);
            this.radioUseStaticNATNo.Margin = new System.Windows.Forms.Padding(0);
            this.radioUseStaticNATNo.Name = "radioUseStaticNATNo";
            this.radioUseStaticNATNo.Size = new System.Drawing.Size(389, 21);
            this.radioUseStaticNATNo.TabIndex = 1;
            this.radioUseStaticNATNo.TabStop = true;
            this.radioUseStaticNATNo.Tag = "0";
            this.radioUseStaticNATNo.Text = "No";
            this.radioUseStaticNATNo.UseVisualStyleBackColor = false;
            this.radioUseStaticNATNo.CheckedChanged += new System.EventHandler(this.radioUseStaticNATNo_CheckedChanged);
            //
            // tableLayoutPanelWAN
            //
            this.tableLayoutPanelWAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelWAN.ColumnCount = 3;
            this.tableLayoutPanelWAN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 174F));
            this.tableLayoutPanelWAN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 163F));
            this.tableLayoutPanelWAN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 390F));
            this.tableLayoutPanelWAN.Controls.Add(this.labelAutoWANSide, 0, 0);
            this.tableLayoutPanelWAN.Controls.Add(this.radioAutoWANSideYes, 1, 0);
            this.tableLayoutPanelWAN.Controls.Add(this.radioAutoWANSideNo, 2, 0);
            this.tableLayoutPanelWAN.Location = new System.Drawing.Point(22, 54);
            this.tableLayoutPanelWAN.Name = "tableLayoutPanelWAN";
            this.tableLayoutPanelWAN.RowCount = 1;
            this.tableLayoutPanelWAN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelWAN.Size = new System.Drawing.Size(487, 24);
            this.tableLayoutPanelWAN.TabIndex = 1;
            //
            // labelAutoWANSide
            //
            this.labelAutoWANSide.BackColor = System.Drawing.Color.Black;
            this.labelAutoWANSide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAutoWANSide.ForeColor = System.Drawing.Color.White;
            this.labelAutoWANSide.Location = new System.Drawing.Point(0, 0);
            this.labelAutoWANSide.Margin = new System.Windows.Forms.Padding(0);
            this.labelAutoWANSide.Name = "labelAutoWANSide";
            this.labelAutoWANSide.Size = new System.Drawing.Size(174, 24);
            this.labelAutoWANSide.TabIndex = 0;
            this.labelAutoWANSide.Text = "Automatic acquisition of the WAN side address";
            this.labelAutoWANSide.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // radioAutoWANSideYes
            //
            this.radioAutoWANSideYes.BackColor = System.Drawing.Color.Black;
            this.radioAutoWANSideYes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioAutoWANSideYes.ForeColor = System.Drawing.Color.White;
            this.radioAutoWANSideYes.Location = new System.Drawing.Point(174, 0);
            this.radioAutoWANSideYes.Margin = new System.Windows.Forms.Padding(0);
            this.radioAutoWANSideYes.Name = "radioAutoWANSideYes";
            this.radioAutoWANSideYes.Size = new System.Drawing.Size(163, 24);
            this.radioAutoWANSideYes.TabIndex = 2;
            this.radioAutoWANSideYes.TabStop = true;
            this.radioAutoWANSideYes.Tag = "1";
            this.radioAutoWANSideYes.Text = "Yes";
            this.radioAutoWANSideYes.UseVisualStyleBackColor = false;
            this.radioAutoWANSideYes.CheckedChanged += new System.EventHandler(this.radioAutoWANSideYes_CheckedChanged);
            //
            // radioAutoWANSideNo
            //
            this.radioAutoWANSideNo.BackColor = System.Drawing.Color.Black;
            this.radioAutoWANSideNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioAutoWANSideNo.ForeColor = System.Drawing.Color.White;
            this.radioAutoWANSideNo.Location = new System.Drawing.Point(337, 0);
            this.radioAutoWANSideNo.Margin = new System.Windows.Forms.Padding(0);
            this.radioAutoWANSideNo.Name = "radioAutoWANSideNo";
            this.radioAutoWANSideNo.Size = new System.Drawing.Size(390, 24);
            this.radioAutoWANSideNo.TabIndex = 3;
            this.radioAutoWANSideNo.TabStop = true;
            this.radioAutoWANSideNo.Tag = "0";
            this.radioAutoWANSideNo.Text = "No";
            this.radioAutoWANSideNo.UseVisualStyleBackColor = false;
            this.radioAutoWANSideNo.CheckedChanged += new System.EventHandler(this.radioAutoWANSideNo_CheckedChanged);
            //
            // tableLayoutPanelRTP
            //
            this.tableLayoutPanelRTP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelRTP.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanelRTP.ColumnCount = 4;
            this.tableLayoutPanelRTP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanelRTP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 315F));
            this.tableLayoutPanelRTP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelRTP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.Controls.Add(this.textBoxWANSideAddress, 1, 0);
            this.tableLayoutPanelRTP.Controls.Add(this.textBoxVideoRTPCPort, 1, 14);
            this.tableLayoutPanelRTP.Controls.Add(this.textBoxAudioRTPCPort, 1, 8);
            this.tableLayoutPanelRTP.Controls.Add(this.textBoxAudioRTPPort, 1, 6);
            this.tableLayoutPanelRTP.Controls.Add(this.labelWANSideAddress, 0, 0);
            this.tableLayoutPanelRTP.Controls.Add(this.labelAudioRTPPort, 0, 6);
            this.tableLayoutPanelRTP.Controls.Add(this.labelAudioRTPCPort, 0, 8);
            this.tableLayoutPanelRTP.Controls.Add(this.labelVideoRTPPort, 0, 12);
            this.tableLayoutPanelRTP.Controls.Add(this.labelVideoRTPCPort, 0, 14);
            this.tableLayoutPanelRTP.Controls.Add(this.textBoxVideoRTPPort, 1, 12);
            this.tableLayoutPanelRTP.Controls.Add(this.labelVideoPortMain, 1, 10);
            this.tableLayoutPanelRTP.Controls.Add(this.labelVideoPortSub, 3, 10);
            this.tableLayoutPanelRTP.Controls.Add(this.textBoxVideoRTPPortSub, 3, 12);
            this.tableLayoutPanelRTP.Controls.Add(this.textBoxVideoRTCPPortSub, 3, 14);
            this.tableLayoutPanelRTP.Controls.Add(this.labelSIPPort, 0, 2);
            this.tableLayoutPanelRTP.Controls.Add(this.textBoxSIPPort, 1, 2);
            this.tableLayoutPanelRTP.Controls.Add(this.labelBFCPPort, 0, 4);
            this.tableLayoutPanelRTP.Controls.Add(this.textBoxBFCPPort, 1, 4);
            this.tableLayoutPanelRTP.Location = new System.Drawing.Point(22, 101);
            this.tableLayoutPanelRTP.Name = "tableLayoutPanelRTP";
            this.tableLayoutPanelRTP.RowCount = 15;
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRTP.Size = new System.Drawing.Size(609, 221);
            this.tableLayoutPanelRTP.TabIndex = 2;
            //
            // textBoxWANSideAddress
            //
            this.textBoxWANSideAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelRTP.SetColumnSpan(this.textBoxWANSideAddress, 3);
            this.textBoxWANSideAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxWANSideAddress.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxWANSideAddress.Location = new System.Drawing.Point(175, 0);
            this.textBoxWANSideAddress.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxWANSideAddress.MaxLength = 16;
            this.textBoxWANSideAddress.Name = "textBoxWANSideAddress";
            this.textBoxWANSideAddress.Size = new System.Drawing.Size(434, 21);
            this.textBoxWANSideAddress.TabIndex = 4;
            this.textBoxWANSideAddress.TextChanged += new System.EventHandler(this.textBoxWANSideAddress_TextChanged);
            this.textBoxWANSideAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxWANSideAddress_KeyPress);
            //
            // textBoxVideoRTPCPort
            //
            this.textBoxVideoRTPCPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxVideoRTPCPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxVideoRTPCPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxVideoRTPCPort.Location = new System.Drawing.Point(175, 196);
            this.textBoxVideoRTPCPort.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxVideoRTPCPort.MaxLength = 6;
            this.textBoxVideoRTPCPort.Name = "textBoxVideoRTPCPort";
            this.textBoxVideoRTPCPort.Size = new System.Drawing.Size(315, 21);
            this.textBoxVideoRTPCPort.TabIndex = 11;
            this.textBoxVideoRTPCPort.TextChanged += new System.EventHandler(this.textBoxVideoRTPCPort_TextChanged);
            this.textBoxVideoRTPCPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxVideoRTPCPort_KeyPress);
            //
            // textBoxAudioRTPCPort
            //
            this.textBoxAudioRTPCPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelRTP.SetColumnSpan(this.textBoxAudioRTPCPort, 3);
            this.textBoxAudioRTPCPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAudioRTPCPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxAudioRTPCPort.Location = new System.Drawing.Point(175, 112);
            this.textBoxAudioRTPCPort.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxAudioRTPCPort.MaxLength = 6;
            this.textBoxAudioRTPCPort.Name = "textBoxAudioRTPCPort";
            this.textBoxAudioRTPCPort.Size = new System.Drawing.Size(434, 21);
            this.textBoxAudioRTPCPort.TabIndex = 8;
            this.textBoxAudioRTPCPort.TextChanged += new System.EventHandler(this.textBoxAudioRTPCPort_TextChanged);
            this.textBoxAudioRTPCPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxAudioRTPCPort_KeyPress);
            //
            // textBoxAudioRTPPort
            //
            this.textBoxAudioRTPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelRTP.SetColumnSpan(this.textBoxAudioRTPPort, 3);
            this.textBoxAudioRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAudioRTPPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxAudioRTPPort.Location = new System.Drawing.Point(175, 84);
            this.textBoxAudioRTPPort.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxAudioRTPPort.MaxLength = 6;
            this.textBoxAudioRTPPort.Name = "textBoxAudioRTPPort";
            this.textBoxAudioRTPPort.Size = new System.Drawing.Size(434, 21);
            this.textBoxAudioRTPPort.TabIndex = 7;
            this.textBoxAudioRTPPort.TextChanged += new System.EventHandler(this.textBoxAudioRTPPort_TextChanged);
            this.textBoxAudioRTPPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxAudioRTPPort_KeyPress);
            //
            // labelWANSideAddress
            //
            this.labelWANSideAddress.BackColor = System.Drawing.Color.Black;
            this.labelWANSideAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWANSideAddress.ForeColor = System.Drawing.Color.White;
            this.labelWANSideAddress.Location = new System.Drawing.Point(0, 0);
            this.labelWANSideAddress.Margin = new System.Windows.Forms.Padding(0);
            this.labelWANSideAddress.Name = "labelWANSideAddress";
            this.labelWANSideAddress.Size = new System.Drawing.Size(175, 20);
            this.labelWANSideAddress.TabIndex = 0;
            this.labelWANSideAddress.Text = "WAN side address";
            this.labelWANSideAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelAudioRTPPort
            //
            this.labelAudioRTPPort.BackColor = System.Drawing.Color.Black;
            this.labelAudioRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAudioRTPPort.ForeColor = System.Drawing.Color.White;
            this.labelAudioRTPPort.Location = new System.Drawing.Point(0, 84);
            this.labelAudioRTPPort.Margin = new System.Windows.Forms.Padding(0);
            this.labelAudioRTPPort.Name = "labelAudioRTPPort";
            this.labelAudioRTPPort.Size = new System.Drawing.Size(175, 20);
            this.labelAudioRTPPort.TabIndex = 2;
            this.labelAudioRTPPort.Text = "Audio RTP Port";
            this.labelAudioRTPPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelAudioRTPCPort
            //
            this.labelAudioRTPCPort.BackColor = System.Drawing.Color.Black;
            this.labelAudioRTPCPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAudioRTPCPort.ForeColor = System.Drawing.Color.White;
            this.labelAudioRTPCPort.Location = new System.Drawing.Point(0, 112);
            this.labelAudioRTPCPort.Margin = new System.Windows.Forms.Padding(0);
            this.labelAudioRTPCPort.Name = "labelAudioRTPCPort";
            this.labelAudioRTPCPort.Size = new System.Drawing.Size(175, 20);
            this.labelAudioRTPCPort.TabIndex = 3;
            this.labelAudioRTPCPort.Text = "Audio RTPC port";
            this.labelAudioRTPCPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelVideoRTPPort
            //
            this.labelVideoRTPPort.BackColor = System.Drawing.Color.Black;
            this.labelVideoRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVideoRTPPort.ForeColor = System.Drawing.Color.White;
            this.labelVideoRTPPort.Location = new System.Drawing.Point(0, 168);
            this.labelVideoRTPPort.Margin = new System.Windows.Forms.Padding(0);
            this.labelVideoRTPPort.Name = "labelVideoRTPPort";
            this.labelVideoRTPPort.Size = new System.Drawing.Size(175, 20);
            this.labelVideoRTPPort.TabIndex = 4;
            this.labelVideoRTPPort.Text = "Video RTP port";
            this.labelVideoRTPPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelVideoRTPCPort
            //
            this.labelVideoRTPCPort.BackColor = System.Drawing.Color.Black;
            this.labelVideoRTPCPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVideoRTPCPort.Location = new System.Drawing.Point(0, 196);
            this.labelVideoRTPCPort.Margin = new System.Windows.Forms.Padding(0);
            this.labelVideoRTPCPort.Name = "labelVideoRTPCPort";
            this.labelVideoRTPCPort.Size = new System.Drawing.Size(175, 25);
            this.labelVideoRTPCPort.TabIndex = 5;
            this.labelVideoRTPCPort.Text = "Video RTCP port";
            this.labelVideoRTPCPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // textBoxVideoRTPPort
            //
            this.textBoxVideoRTPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxVideoRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxVideoRTPPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxVideoRTPPort.Location = new System.Drawing.Point(175, 168);
            this.textBoxVideoRTPPort.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxVideoRTPPort.MaxLength = 6;
            this.textBoxVideoRTPPort.Name = "textBoxVideoRTPPort";
            this.textBoxVideoRTPPort.Size = new System.Drawing.Size(315, 21);
            this.textBoxVideoRTPPort.TabIndex = 9;
            this.textBoxVideoRTPPort.TextChanged += new System.EventHandler(this.textBoxVideoRTPPort_TextChanged);
            this.textBoxVideoRTPPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxVideoRTPPort_KeyPress);
            //
            // labelVideoPortMain
            //
            this.labelVideoPortMain.AutoSize = true;
            this.labelVideoPortMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVideoPortMain.Location = new System.Drawing.Point(175, 140);
            this.labelVideoPortMain.Margin = new System.Windows.Forms.Padding(0);
            this.labelVideoPortMain.Name = "labelVideoPortMain";
            this.labelVideoPortMain.Size = new System.Drawing.Size(315, 20);
            this.labelVideoPortMain.TabIndex = 10;
            this.labelVideoPortMain.Text = "Main";
            this.labelVideoPortMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelVideoPortSub
            //
            this.labelVideoPortSub.AutoSize = true;
            this.labelVideoPortSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVideoPortSub.Location = new System.Drawing.Point(495, 140);
            this.labelVideoPortSub.Margin = new System.Windows.Forms.Padding(0);
            this.labelVideoPortSub.Name = "labelVideoPortSub";
            this.labelVideoPortSub.Size = new System.Drawing.Size(114, 20);
            this.labelVideoPortSub.TabIndex = 11;
            this.labelVideoPortSub.Text = "Sub";
            this.labelVideoPortSub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // textBoxVideoRTPPortSub
            //
            this.textBoxVideoRTPPortSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxVideoRTPPortSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxVideoRTPPortSub.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxVideoRTPPortSub.Location = new System.Drawing.Point(495, 168);
            this.textBoxVideoRTPPortSub.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxVideoRTPPortSub.MaxLength = 6;
            this.textBoxVideoRTPPortSub.Name = "textBoxVideoRTPPortSub";
            this.textBoxVideoRTPPortSub.Size = new System.Drawing.Size(114, 21);
            this.textBoxVideoRTPPortSub.TabIndex = 10;
            this.textBoxVideoRTPPortSub.TextChanged += new System.EventHandler(this.textBoxVideoRTPPortSub_TextChanged);
            this.textBoxVideoRTPPortSub.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxVideoRTPPortSub_KeyPress);
            //
            // textBoxVideoRTCPPortSub
            //
            this.textBoxVideoRTCPPortSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxVideoRTCPPortSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxVideoRTCPPortSub.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxVideoRTCPPortSub.Location = new System.Drawing.Point(495, 196);
            this.textBoxVideoRTCPPortSub.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxVideoRTCPPortSub.MaxLength = 6;
            this.textBoxVideoRTCPPortSub.Name = "textBoxVideoRTCPPortSub";
            this.textBoxVideoRTCPPortSub.Size = new System.Drawing.Size(114, 21);
            this.textBoxVideoRTCPPortSub.TabIndex = 12;
            this.textBoxVideoRTCPPortSub.TextChanged += new System.EventHandler(this.textBoxVideoRTCPPortSub_TextChanged);
            this.textBoxVideoRTCPPortSub.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxVideoRTCPPortSub_KeyPress);
            //
            // labelSIPPort
            //
            this.labelSIPPort.BackColor = System.Drawing.Color.Black;
            this.labelSIPPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSIPPort.ForeColor = System.Drawing.Color.White;
            this.labelSIPPort.Location = new System.Drawing.Point(0, 28);
            this.labelSIPPort.Margin = new System.Windows.Forms.Padding(0);
            this.labelSIPPort.Name = "labelSIPPort";
            this.labelSIPPort.Size = new System.Drawing.Size(175, 20);
            this.labelSIPPort.TabIndex = 1;
            this.labelSIPPort.Text = "SIP port";
            this.labelSIPPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // textBoxSIPPort
            //
            this.textBoxSIPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelRTP.SetColumnSpan(this.textBoxSIPPort, 3);
            this.textBoxSIPPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxSIPPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxSIPPort.Location = new System.Drawing.Point(175, 28);
            this.textBoxSIPPort.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxSIPPort.MaxLength = 6;
            this.textBoxSIPPort.Name = "textBoxSIPPort";
            this.textBoxSIPPort.Size = new System.Drawing.Size(434, 21);
            this.textBoxSIPPort.TabIndex = 5;
            this.textBoxSIPPort.TextChanged += new System.EventHandler(this.textBoxSIPPort_TextChanged);
            this.textBoxSIPPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxSIPPort_KeyPress);
            //
            // labelBFCPPort
            //
            this.labelBFCPPort.AutoSize = true;
            this.labelBFCPPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBFCPPort.Location = new System.Drawing.Point(0, 56);
            this.labelBFCPPort.Margin = new System.Windows.Forms.Padding(0);
            this.labelBFCPPort.Name = "labelBFCPPort";
            this.labelBFCPPort.Size = new System.Drawing.Size(175, 20);
            this.labelBFCPPort.TabIndex = 15;
            this.labelBFCPPort.Text = "BFCP Port";
            this.labelBFCPPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // textBoxBFCPPort
            //
            this.textBoxBFCPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanelRTP.SetColumnSpan(this.textBoxBFCPPort, 3);
            this.textBoxBFCPPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBFCPPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxBFCPPort.Location = new System.Drawing.Point(175, 56);
            this.textBoxBFCPPort.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxBFCPPort.MaxLength = 6;
            this.textBoxBFCPPort.Name = "textBoxBFCPPort";
            this.textBoxBFCPPort.Size = new System.Drawing.Size(434, 21);
            this.textBoxBFCPPort.TabIndex = 6;
            this.textBoxBFCPPort.TextChanged += new System.EventHandler(this.textBoxBFCPPort_TextChanged);
            this.textBoxBFCPPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(textBoxBFCPPort_KeyPress);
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
            this.buttonSave.Location = new System.Drawing.Point(437, 340);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(85, 25);
            this.buttonSave.TabIndex = 13;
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
            this.buttonBack.Location = new System.Drawing.Point(546, 340);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(85, 25);
            this.buttonBack.TabIndex = 14;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            //
            // SettingStaticNAT
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(643, 377);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.tableLayoutPanelRTP);
            this.Controls.Add(this.tableLayoutPanelWAN);
            this.Controls.Add(this.tableLayoutPanelStaticNAT);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingStaticNAT";
            this.Text = "SettingStaticNAT";
            this.Load += new System.EventHandler(this.SettingStaticNAT_Load);
            this.Resize += new System.EventHandler(this.SettingStaticNAT_Resize);
            this.tableLayoutPanelStaticNAT.ResumeLayout(false);
            this.tableLayoutPanelWAN.ResumeLayout(false);
            this.tableLayoutPanelRTP.ResumeLayout(false);
            this.tableLayoutPanelRTP.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStaticNAT;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelWAN;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRTP;
        private System.Windows.Forms.Label labelUseStaticNAT;
        private CustomControl.CustomRadio radioUseStaticNATYes;
        private CustomControl.CustomRadio radioUseStaticNATNo;
        private System.Windows.Forms.Label labelAutoWANSide;
        private CustomControl.CustomRadio radioAutoWANSideYes;
        private CustomControl.CustomRadio radioAutoWANSideNo;
        private System.Windows.Forms.Label labelWANSideAddress;
        private System.Windows.Forms.Label labelSIPPort;
        private System.Windows.Forms.Label labelAudioRTPPort;
        private System.Windows.Forms.Label labelVideoRTPPort;
        private System.Windows.Forms.Label labelVideoRTPCPort;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.TextBox textBoxSIPPort;
        private System.Windows.Forms.TextBox textBoxVideoRTPCPort;
        private System.Windows.Forms.TextBox textBoxAudioRTPPort;
        private System.Windows.Forms.TextBox textBoxVideoRTPPort;
        private System.Windows.Forms.TextBox textBoxWANSideAddress;
        private System.Windows.Forms.TextBox textBoxAudioRTPCPort;
        private System.Windows.Forms.Label labelAudioRTPCPort;
        private System.Windows.Forms.Label labelVideoPortMain;
        private System.Windows.Forms.Label labelVideoPortSub;
        private System.Windows.Forms.TextBox textBoxVideoRTPPortSub;
        private System.Windows.Forms.TextBox textBoxVideoRTCPPortSub;
        private System.Windows.Forms.TextBox textBoxBFCPPort;
        private System.Windows.Forms.Label labelBFCPPort;
    }
}
