namespace HDVC.Forms.Setting
{
	partial class SettingPort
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
			if (disposing && (components != null)) {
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
			this.labelRTPPort = new System.Windows.Forms.Label();
			this.tableLayoutPanelSettingPort = new System.Windows.Forms.TableLayoutPanel();
			this.labelSubVideoRTPPort = new System.Windows.Forms.Label();
			this.textBoxVideoRTPPort = new System.Windows.Forms.TextBox();
			this.radioStandard = new HDVC.CustomControl.CustomRadio();
			this.textBoxAudioRTPPort = new System.Windows.Forms.TextBox();
			this.radioManual = new HDVC.CustomControl.CustomRadio();
			this.labelAudioRTPPort = new System.Windows.Forms.Label();
			this.labelVideoRTPPort = new System.Windows.Forms.Label();
			this.textBoxSubVideoRTPPort = new System.Windows.Forms.TextBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.tableLayoutPanelSettingPort.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelRTPPort
			// 
			this.labelRTPPort.AutoSize = true;
			this.labelRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelRTPPort.ForeColor = System.Drawing.Color.White;
			this.labelRTPPort.Location = new System.Drawing.Point(0, 0);
			this.labelRTPPort.Margin = new System.Windows.Forms.Padding(0);
			this.labelRTPPort.Name = "labelRTPPort";
			this.labelRTPPort.Size = new System.Drawing.Size(161, 24);
			this.labelRTPPort.TabIndex = 0;
			this.labelRTPPort.Text = "RTP port";
			this.labelRTPPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanelSettingPort
			// 
			this.tableLayoutPanelSettingPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanelSettingPort.ColumnCount = 3;
			this.tableLayoutPanelSettingPort.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 161F));
			this.tableLayoutPanelSettingPort.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 230F));
			this.tableLayoutPanelSettingPort.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tableLayoutPanelSettingPort.Controls.Add(this.labelSubVideoRTPPort, 0, 6);
			this.tableLayoutPanelSettingPort.Controls.Add(this.textBoxVideoRTPPort, 1, 4);
			this.tableLayoutPanelSettingPort.Controls.Add(this.radioStandard, 1, 0);
			this.tableLayoutPanelSettingPort.Controls.Add(this.textBoxAudioRTPPort, 1, 2);
			this.tableLayoutPanelSettingPort.Controls.Add(this.labelRTPPort, 0, 0);
			this.tableLayoutPanelSettingPort.Controls.Add(this.radioManual, 2, 0);
			this.tableLayoutPanelSettingPort.Controls.Add(this.labelAudioRTPPort, 0, 2);
			this.tableLayoutPanelSettingPort.Controls.Add(this.labelVideoRTPPort, 0, 4);
			this.tableLayoutPanelSettingPort.Controls.Add(this.textBoxSubVideoRTPPort, 1, 6);
			this.tableLayoutPanelSettingPort.ForeColor = System.Drawing.Color.White;
			this.tableLayoutPanelSettingPort.Location = new System.Drawing.Point(31, 24);
			this.tableLayoutPanelSettingPort.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelSettingPort.Name = "tableLayoutPanelSettingPort";
			this.tableLayoutPanelSettingPort.RowCount = 7;
			this.tableLayoutPanelSettingPort.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanelSettingPort.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanelSettingPort.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanelSettingPort.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
			this.tableLayoutPanelSettingPort.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanelSettingPort.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
			this.tableLayoutPanelSettingPort.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.tableLayoutPanelSettingPort.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelSettingPort.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelSettingPort.Size = new System.Drawing.Size(608, 166);
			this.tableLayoutPanelSettingPort.TabIndex = 0;
			// 
			// labelSubVideoRTPPort
			// 
			this.labelSubVideoRTPPort.AutoSize = true;
			this.labelSubVideoRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSubVideoRTPPort.Location = new System.Drawing.Point(0, 138);
			this.labelSubVideoRTPPort.Margin = new System.Windows.Forms.Padding(0);
			this.labelSubVideoRTPPort.Name = "labelSubVideoRTPPort";
			this.labelSubVideoRTPPort.Size = new System.Drawing.Size(161, 38);
			this.labelSubVideoRTPPort.TabIndex = 5;
			this.labelSubVideoRTPPort.Text = "RTP port of Sub Video";
			this.labelSubVideoRTPPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxVideoRTPPort
			// 
			this.textBoxVideoRTPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tableLayoutPanelSettingPort.SetColumnSpan(this.textBoxVideoRTPPort, 2);
			this.textBoxVideoRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxVideoRTPPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBoxVideoRTPPort.Location = new System.Drawing.Point(161, 93);
			this.textBoxVideoRTPPort.Margin = new System.Windows.Forms.Padding(0);
			this.textBoxVideoRTPPort.MaxLength = 6;
			this.textBoxVideoRTPPort.Name = "textBoxVideoRTPPort";
			this.textBoxVideoRTPPort.Size = new System.Drawing.Size(447, 21);
			this.textBoxVideoRTPPort.TabIndex = 3;
			this.textBoxVideoRTPPort.TextChanged += new System.EventHandler(this.textBoxVideoRTPPort_TextChanged);
			this.textBoxVideoRTPPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxVideoRTPPort_KeyPress);
			// 
			// radioStandard
			// 
			this.radioStandard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioStandard.Location = new System.Drawing.Point(161, 0);
			this.radioStandard.Margin = new System.Windows.Forms.Padding(0);
			this.radioStandard.Name = "radioStandard";
			this.radioStandard.Size = new System.Drawing.Size(230, 24);
			this.radioStandard.TabIndex = 0;
			this.radioStandard.TabStop = true;
			this.radioStandard.Tag = "0";
			this.radioStandard.Text = "Standard";
			this.radioStandard.UseVisualStyleBackColor = true;
			this.radioStandard.CheckedChanged += new System.EventHandler(this.radioStandard_CheckedChanged);
			// 
			// textBoxAudioRTPPort
			// 
			this.textBoxAudioRTPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tableLayoutPanelSettingPort.SetColumnSpan(this.textBoxAudioRTPPort, 2);
			this.textBoxAudioRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxAudioRTPPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBoxAudioRTPPort.Location = new System.Drawing.Point(161, 47);
			this.textBoxAudioRTPPort.Margin = new System.Windows.Forms.Padding(0);
			this.textBoxAudioRTPPort.MaxLength = 6;
			this.textBoxAudioRTPPort.Name = "textBoxAudioRTPPort";
			this.textBoxAudioRTPPort.Size = new System.Drawing.Size(447, 21);
			this.textBoxAudioRTPPort.TabIndex = 2;
			this.textBoxAudioRTPPort.TextChanged += new System.EventHandler(this.textBoxAudioRTPPort_TextChanged);
			this.textBoxAudioRTPPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAudioRTPPort_KeyPress);
			// 
			// radioManual
			// 
			this.radioManual.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioManual.Location = new System.Drawing.Point(391, 0);
			this.radioManual.Margin = new System.Windows.Forms.Padding(0);
			this.radioManual.Name = "radioManual";
			this.radioManual.Size = new System.Drawing.Size(217, 24);
			this.radioManual.TabIndex = 1;
			this.radioManual.TabStop = true;
			this.radioManual.Tag = "1";
			this.radioManual.Text = "Manual operation";
			this.radioManual.UseVisualStyleBackColor = true;
			this.radioManual.CheckedChanged += new System.EventHandler(this.radioManual_CheckedChanged);
			// 
			// labelAudioRTPPort
			// 
			this.labelAudioRTPPort.AutoSize = true;
			this.labelAudioRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelAudioRTPPort.ForeColor = System.Drawing.Color.White;
			this.labelAudioRTPPort.Location = new System.Drawing.Point(0, 47);
			this.labelAudioRTPPort.Margin = new System.Windows.Forms.Padding(0);
			this.labelAudioRTPPort.Name = "labelAudioRTPPort";
			this.labelAudioRTPPort.Size = new System.Drawing.Size(161, 27);
			this.labelAudioRTPPort.TabIndex = 3;
			this.labelAudioRTPPort.Text = "RTP port of Audio";
			this.labelAudioRTPPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelVideoRTPPort
			// 
			this.labelVideoRTPPort.AutoSize = true;
			this.labelVideoRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelVideoRTPPort.Location = new System.Drawing.Point(0, 93);
			this.labelVideoRTPPort.Margin = new System.Windows.Forms.Padding(0);
			this.labelVideoRTPPort.Name = "labelVideoRTPPort";
			this.labelVideoRTPPort.Size = new System.Drawing.Size(161, 26);
			this.labelVideoRTPPort.TabIndex = 4;
			this.labelVideoRTPPort.Text = "RTP port of Video";
			this.labelVideoRTPPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxSubVideoRTPPort
			// 
			this.textBoxSubVideoRTPPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tableLayoutPanelSettingPort.SetColumnSpan(this.textBoxSubVideoRTPPort, 2);
			this.textBoxSubVideoRTPPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxSubVideoRTPPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBoxSubVideoRTPPort.Location = new System.Drawing.Point(161, 138);
			this.textBoxSubVideoRTPPort.Margin = new System.Windows.Forms.Padding(0);
			this.textBoxSubVideoRTPPort.MaxLength = 6;
			this.textBoxSubVideoRTPPort.Name = "textBoxSubVideoRTPPort";
			this.textBoxSubVideoRTPPort.Size = new System.Drawing.Size(447, 21);
			this.textBoxSubVideoRTPPort.TabIndex = 4;
			this.textBoxSubVideoRTPPort.TextChanged += new System.EventHandler(this.textBoxSubVideoRTPPort_TextChanged);
			this.textBoxSubVideoRTPPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSubVideoRTPPort_KeyPress);
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonSave.FlatAppearance.BorderSize = 0;
			this.buttonSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.buttonSave.Location = new System.Drawing.Point(422, 424);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(85, 26);
			this.buttonSave.TabIndex = 5;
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
			this.buttonBack.Location = new System.Drawing.Point(554, 424);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(85, 26);
			this.buttonBack.TabIndex = 6;
			this.buttonBack.Text = "Back";
			this.buttonBack.UseVisualStyleBackColor = false;
			this.buttonBack.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// SettingPort
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(670, 462);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.tableLayoutPanelSettingPort);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SettingPort";
			this.Text = "SettingPort";
			this.Load += new System.EventHandler(this.SettingPort_Load);
			this.Resize += new System.EventHandler(this.SettingPort_Resize);
			this.tableLayoutPanelSettingPort.ResumeLayout(false);
			this.tableLayoutPanelSettingPort.PerformLayout();
			this.ResumeLayout(false);

		}

        #endregion

        private System.Windows.Forms.Label labelRTPPort;
        private HDVC.CustomControl.CustomRadio radioStandard;
        private HDVC.CustomControl.CustomRadio radioManual;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettingPort;
        private System.Windows.Forms.Label labelAudioRTPPort;
        private System.Windows.Forms.Label labelVideoRTPPort;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.TextBox textBoxAudioRTPPort;
        private System.Windows.Forms.TextBox textBoxVideoRTPPort;
        private System.Windows.Forms.Label labelSubVideoRTPPort;
        private System.Windows.Forms.TextBox textBoxSubVideoRTPPort;
    }
}
