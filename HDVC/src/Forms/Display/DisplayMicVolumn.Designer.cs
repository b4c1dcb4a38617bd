namespace HDVC.Forms.Display
{
    partial class DisplayMicVolumn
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
            this.pictureBoxMicMute = new System.Windows.Forms.PictureBox();
            this.buttonMicMuteOn = new HDVC.CustomControl.CustomToolbarButton();
            this.m_customTrackBar = new HDVC.CustomControl.CustomTrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMicMute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonMicMuteOn)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxMicMute
            // 
            this.pictureBoxMicMute.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxMicMute.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxMicMute.Image = global::HDVC.Properties.Resources.mic_mute_pict;
            this.pictureBoxMicMute.Location = new System.Drawing.Point(49, 199);
            this.pictureBoxMicMute.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxMicMute.Name = "pictureBoxMicMute";
            this.pictureBoxMicMute.Size = new System.Drawing.Size(24, 26);
            this.pictureBoxMicMute.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxMicMute.TabIndex = 16;
            this.pictureBoxMicMute.TabStop = false;
            // 
            // buttonMicMuteOn
            // 
            this.buttonMicMuteOn.BackColor = System.Drawing.Color.Transparent;
            this.buttonMicMuteOn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonMicMuteOn.DialerHeaderButton = false;
            this.buttonMicMuteOn.FocusImage = global::HDVC.Properties.Resources.mic_mute_mouse_focus;
            this.buttonMicMuteOn.GrayoutImage = global::HDVC.Properties.Resources.mic_mute_up;
            this.buttonMicMuteOn.Image = global::HDVC.Properties.Resources.mic_mute_up;
            this.buttonMicMuteOn.InitialImage = null;
            this.buttonMicMuteOn.Location = new System.Drawing.Point(38, 237);
            this.buttonMicMuteOn.Margin = new System.Windows.Forms.Padding(0);
            this.buttonMicMuteOn.Name = "buttonMicMuteOn";
            this.buttonMicMuteOn.NormalImage = global::HDVC.Properties.Resources.mic_mute_up;
            this.buttonMicMuteOn.SelectImage = global::HDVC.Properties.Resources.mic_mute_down;
            this.buttonMicMuteOn.Size = new System.Drawing.Size(47, 51);
            this.buttonMicMuteOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.buttonMicMuteOn.TabIndex = 15;
            this.buttonMicMuteOn.TabStop = false;
            this.buttonMicMuteOn.Click += new System.EventHandler(this.MuteOnOffButton_Click);
            // 
            // m_customTrackBar
            // 
            this.m_customTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.m_customTrackBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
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
            // DisplayMicVolumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::HDVC.Properties.Resources.popup_base_136x452;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(124, 303);
            this.Controls.Add(this.pictureBoxMicMute);
            this.Controls.Add(this.buttonMicMuteOn);
            this.Controls.Add(this.m_customTrackBar);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayMicVolumn";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "DisplaySpeakerVolumn";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Transparent;
            this.Deactivate += new System.EventHandler(this.DisplayMicVolumn_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DisplayMicVolumn_FormClosed);
            this.Load += new System.EventHandler(this.DisplayMicVolumn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMicMute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonMicMuteOn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private HDVC.CustomControl.CustomTrackBar m_customTrackBar;
        private HDVC.CustomControl.CustomToolbarButton buttonMicMuteOn;
        private System.Windows.Forms.PictureBox pictureBoxMicMute;
    }
}
