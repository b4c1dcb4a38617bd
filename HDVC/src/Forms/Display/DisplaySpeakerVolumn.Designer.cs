namespace HDVC.Forms.Display
{
    partial class DisplaySpeakerVolumn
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
            this.pictureBoxSpeakerMute = new System.Windows.Forms.PictureBox();
            this.buttonSpeakerMuteOn = new HDVC.CustomControl.CustomToolbarButton();
            this.m_customTrackBar = new HDVC.CustomControl.CustomTrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeakerMute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSpeakerMuteOn)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxSpeakerMute
            // 
            this.pictureBoxSpeakerMute.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSpeakerMute.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxSpeakerMute.Image = global::HDVC.Properties.Resources.sp_mute_pict;
            this.pictureBoxSpeakerMute.Location = new System.Drawing.Point(49, 199);
            this.pictureBoxSpeakerMute.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxSpeakerMute.Name = "pictureBoxSpeakerMute";
            this.pictureBoxSpeakerMute.Size = new System.Drawing.Size(24, 26);
            this.pictureBoxSpeakerMute.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSpeakerMute.TabIndex = 17;
            this.pictureBoxSpeakerMute.TabStop = false;
            // 
            // buttonSpeakerMuteOn
            // 
            this.buttonSpeakerMuteOn.BackColor = System.Drawing.Color.Transparent;
            this.buttonSpeakerMuteOn.DialerHeaderButton = false;
            this.buttonSpeakerMuteOn.FocusImage = global::HDVC.Properties.Resources.sp_mute_mouse_focus;
            this.buttonSpeakerMuteOn.GrayoutImage = global::HDVC.Properties.Resources.sp_mute_up;
            this.buttonSpeakerMuteOn.Image = global::HDVC.Properties.Resources.sp_mute_up;
            this.buttonSpeakerMuteOn.InitialImage = null;
            this.buttonSpeakerMuteOn.Location = new System.Drawing.Point(38, 237);
            this.buttonSpeakerMuteOn.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSpeakerMuteOn.Name = "buttonSpeakerMuteOn";
            this.buttonSpeakerMuteOn.NormalImage = global::HDVC.Properties.Resources.sp_mute_up;
            this.buttonSpeakerMuteOn.SelectImage = global::HDVC.Properties.Resources.sp_mute_down;
            this.buttonSpeakerMuteOn.Size = new System.Drawing.Size(47, 51);
            this.buttonSpeakerMuteOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.buttonSpeakerMuteOn.TabIndex = 15;
            this.buttonSpeakerMuteOn.TabStop = false;
            this.buttonSpeakerMuteOn.Click += new System.EventHandler(this.MuteOnOffButton_MouseClick);
            // 
            // m_customTrackBar
            // 
            this.m_customTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.m_customTrackBar.BarWidth = 7;
            this.m_customTrackBar.DisbaleTracbar = false;
            this.m_customTrackBar.FocusImage = global::HDVC.Properties.Resources.slider_handle_mouse_focus;
            this.m_customTrackBar.GrayoutImage = global::HDVC.Properties.Resources.slider_handle_off;
            this.m_customTrackBar.LargeChange = 10;
            this.m_customTrackBar.Location = new System.Drawing.Point(15, 22);
            this.m_customTrackBar.Margin = new System.Windows.Forms.Padding(0);
            this.m_customTrackBar.Maximum = 100;
            this.m_customTrackBar.Minimum = 0;
            this.m_customTrackBar.Name = "m_customTrackBar";
            this.m_customTrackBar.NormalImage = global::HDVC.Properties.Resources.slider_handle_off;
            this.m_customTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.m_customTrackBar.PressedImage = global::HDVC.Properties.Resources.slider_handle_on;
            this.m_customTrackBar.Size = new System.Drawing.Size(94, 165);
            this.m_customTrackBar.SmallChange = 1;
            this.m_customTrackBar.TabIndex = 13;
            this.m_customTrackBar.Text = "m_customTrackBar";
            this.m_customTrackBar.ThumbSize = 40;
            this.m_customTrackBar.Value = 50;
            // 
            // DisplaySpeakerVolumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::HDVC.Properties.Resources.popup_base_136x452;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(124, 303);
            this.Controls.Add(this.pictureBoxSpeakerMute);
            this.Controls.Add(this.buttonSpeakerMuteOn);
            this.Controls.Add(this.m_customTrackBar);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplaySpeakerVolumn";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "DisplaySpeakerVolumn";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Transparent;
            this.Deactivate += new System.EventHandler(this.DisplaySpeakerVolumn_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DisplaySpeakerVolumn_FormClosed);
            this.Load += new System.EventHandler(this.DisplaySpeakerVolumn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeakerMute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSpeakerMuteOn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private HDVC.CustomControl.CustomTrackBar m_customTrackBar;
        private HDVC.CustomControl.CustomToolbarButton buttonSpeakerMuteOn;
        private System.Windows.Forms.PictureBox pictureBoxSpeakerMute;
    }
}
