namespace HDVC.Forms.Setting
{
    partial class SettingCamera
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tableLayoutPanelCameraDevice = new System.Windows.Forms.TableLayoutPanel();
            this.labelCameraDevice = new System.Windows.Forms.Label();
            this.comboBoxCameraDevice = new System.Windows.Forms.ComboBox();
            this.panelPreviewVideo = new System.Windows.Forms.Panel();
            this.pictureBoxVideoMute = new System.Windows.Forms.PictureBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.tableLayoutPanelTransferVideo = new System.Windows.Forms.TableLayoutPanel();
            this.radioTransferVideoValid = new HDVC.CustomControl.CustomRadio();
            this.radioTransferVideoInvalid = new HDVC.CustomControl.CustomRadio();
            this.labelTransferVideo = new System.Windows.Forms.Label();
            this.tableLayoutPanelCameraDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVideoMute)).BeginInit();
            this.tableLayoutPanelTransferVideo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelCameraDevice
            // 
            this.tableLayoutPanelCameraDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelCameraDevice.ColumnCount = 2;
            this.tableLayoutPanelCameraDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanelCameraDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 252F));
            this.tableLayoutPanelCameraDevice.Controls.Add(this.labelCameraDevice, 0, 0);
            this.tableLayoutPanelCameraDevice.Controls.Add(this.comboBoxCameraDevice, 1, 0);
            this.tableLayoutPanelCameraDevice.Location = new System.Drawing.Point(0, 33);
            this.tableLayoutPanelCameraDevice.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelCameraDevice.Name = "tableLayoutPanelCameraDevice";
            this.tableLayoutPanelCameraDevice.RowCount = 1;
            this.tableLayoutPanelCameraDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelCameraDevice.Size = new System.Drawing.Size(537, 28);
            this.tableLayoutPanelCameraDevice.TabIndex = 1;
            // 
            // labelCameraDevice
            // 
            this.labelCameraDevice.AutoSize = true;
            this.labelCameraDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCameraDevice.ForeColor = System.Drawing.Color.White;
            this.labelCameraDevice.Location = new System.Drawing.Point(0, 0);
            this.labelCameraDevice.Margin = new System.Windows.Forms.Padding(0);
            this.labelCameraDevice.Name = "labelCameraDevice";
            this.labelCameraDevice.Size = new System.Drawing.Size(115, 30);
            this.labelCameraDevice.TabIndex = 0;
            this.labelCameraDevice.Text = "Camera Device";
            this.labelCameraDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxCameraDevice
            // 
            this.comboBoxCameraDevice.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxCameraDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxCameraDevice.DropDownHeight = 100;
            this.comboBoxCameraDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCameraDevice.FormattingEnabled = true;
            this.comboBoxCameraDevice.IntegralHeight = false;
            this.comboBoxCameraDevice.Location = new System.Drawing.Point(115, 0);
            this.comboBoxCameraDevice.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxCameraDevice.Name = "comboBoxCameraDevice";
            this.comboBoxCameraDevice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxCameraDevice.Size = new System.Drawing.Size(422, 23);
            this.comboBoxCameraDevice.TabIndex = 2;
            this.comboBoxCameraDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxCameraDevice_SelectedIndexChanged);
            this.comboBoxCameraDevice.DropDownClosed += new System.EventHandler(this.comboBoxCameraDevice_DropDownClosed);
            this.comboBoxCameraDevice.TextChanged += new System.EventHandler(this.comboBoxCameraDevice_TextChanged);
            this.comboBoxCameraDevice.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxCameraDevice_MouseClick);
            // 
            // panelPreviewVideo
            // 
            this.panelPreviewVideo.BackColor = System.Drawing.Color.Black;
            this.panelPreviewVideo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panelPreviewVideo.Location = new System.Drawing.Point(127, 78);
            this.panelPreviewVideo.Name = "panelPreviewVideo";
            this.panelPreviewVideo.Size = new System.Drawing.Size(234, 209);
            this.panelPreviewVideo.TabIndex = 3;
            // 
            // pictureBoxVideoMute
            // 
            this.pictureBoxVideoMute.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxVideoMute.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxVideoMute.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxVideoMute.Image = global::HDVC.Properties.Resources.cam_mute;
            this.pictureBoxVideoMute.Location = new System.Drawing.Point(367, 77);
            this.pictureBoxVideoMute.Name = "pictureBoxVideoMute";
            this.pictureBoxVideoMute.Size = new System.Drawing.Size(179, 129);
            this.pictureBoxVideoMute.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxVideoMute.TabIndex = 4;
            this.pictureBoxVideoMute.TabStop = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonSave.FlatAppearance.BorderSize = 0;
            this.buttonSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.buttonSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(125, 192, 192, 192);
            this.buttonSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonSave.Location = new System.Drawing.Point(345, 309);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(85, 26);
            this.buttonSave.TabIndex = 3;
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
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(125, 192, 192, 192);
            this.buttonBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonBack.Location = new System.Drawing.Point(461, 309);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(85, 26);
            this.buttonBack.TabIndex = 4;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelTransferVideo
            // 
            this.tableLayoutPanelTransferVideo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelTransferVideo.ColumnCount = 3;
            this.tableLayoutPanelTransferVideo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanelTransferVideo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 222F));
            this.tableLayoutPanelTransferVideo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelTransferVideo.Controls.Add(this.radioTransferVideoValid, 1, 0);
            this.tableLayoutPanelTransferVideo.Controls.Add(this.radioTransferVideoInvalid, 2, 0);
            this.tableLayoutPanelTransferVideo.Controls.Add(this.labelTransferVideo, 0, 0);
            this.tableLayoutPanelTransferVideo.Location = new System.Drawing.Point(3, 9);
            this.tableLayoutPanelTransferVideo.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTransferVideo.Name = "tableLayoutPanelTransferVideo";
            this.tableLayoutPanelTransferVideo.RowCount = 1;
            this.tableLayoutPanelTransferVideo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTransferVideo.Size = new System.Drawing.Size(534, 20);
            this.tableLayoutPanelTransferVideo.TabIndex = 0;
            // 
            // radioTransferVideoValid
            // 
            this.radioTransferVideoValid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioTransferVideoValid.Location = new System.Drawing.Point(116, 0);
            this.radioTransferVideoValid.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.radioTransferVideoValid.Name = "radioTransferVideoValid";
            this.radioTransferVideoValid.Size = new System.Drawing.Size(222, 19);
            this.radioTransferVideoValid.TabIndex = 0;
            this.radioTransferVideoValid.TabStop = true;
            this.radioTransferVideoValid.Tag = "1";
            this.radioTransferVideoValid.Text = "Valid";
            this.radioTransferVideoValid.UseVisualStyleBackColor = true;
            this.radioTransferVideoValid.CheckedChanged += new System.EventHandler(this.radioTransferVideoValid_CheckedChanged);
            // 
            // radioTransferVideoInvalid
            // 
            this.radioTransferVideoInvalid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioTransferVideoInvalid.Location = new System.Drawing.Point(338, 0);
            this.radioTransferVideoInvalid.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.radioTransferVideoInvalid.Name = "radioTransferVideoInvalid";
            this.radioTransferVideoInvalid.Size = new System.Drawing.Size(196, 19);
            this.radioTransferVideoInvalid.TabIndex = 1;
            this.radioTransferVideoInvalid.TabStop = true;
            this.radioTransferVideoInvalid.Tag = "0";
            this.radioTransferVideoInvalid.Text = "Invalid";
            this.radioTransferVideoInvalid.UseVisualStyleBackColor = true;
            this.radioTransferVideoInvalid.CheckedChanged += new System.EventHandler(this.radioTransferVideoInvalid_CheckedChanged);
            // 
            // labelTransferVideo
            // 
            this.labelTransferVideo.AutoSize = true;
            this.labelTransferVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTransferVideo.Location = new System.Drawing.Point(0, 0);
            this.labelTransferVideo.Margin = new System.Windows.Forms.Padding(0);
            this.labelTransferVideo.Name = "labelTransferVideo";
            this.labelTransferVideo.Size = new System.Drawing.Size(116, 20);
            this.labelTransferVideo.TabIndex = 2;
            this.labelTransferVideo.Text = "Transfer Camera View";
            this.labelTransferVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SettingCamera
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(572, 351);
            this.Controls.Add(this.tableLayoutPanelTransferVideo);
            this.Controls.Add(this.tableLayoutPanelCameraDevice);
            this.Controls.Add(this.pictureBoxVideoMute);
            this.Controls.Add(this.panelPreviewVideo);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonBack);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingCamera";
            this.ShowInTaskbar = false;
            this.Text = "SettingCamera";
            this.Load += new System.EventHandler(this.SettingCamera_Load);
            this.Resize += new System.EventHandler(this.SettingCamera_Resize);
            this.tableLayoutPanelCameraDevice.ResumeLayout(false);
            this.tableLayoutPanelCameraDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVideoMute)).EndInit();
            this.tableLayoutPanelTransferVideo.ResumeLayout(false);
            this.tableLayoutPanelTransferVideo.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCameraDevice;
        private System.Windows.Forms.Label labelCameraDevice;
        private System.Windows.Forms.ComboBox comboBoxCameraDevice;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Panel panelPreviewVideo;
        private System.Windows.Forms.PictureBox pictureBoxVideoMute;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTransferVideo;
        private HDVC.CustomControl.CustomRadio radioTransferVideoValid;
        private HDVC.CustomControl.CustomRadio radioTransferVideoInvalid;
        private System.Windows.Forms.Label labelTransferVideo;
    }
}
