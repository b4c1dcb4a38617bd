namespace HDVC.Forms.Display
{
    partial class DisplayCallIn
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
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.labelCallType = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.pictureBoxAcceptCall = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDeclineCall = new HDVC.CustomControl.CustomToolbarButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAcceptCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeclineCall)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxImage.Image = global::HDVC.Properties.Resources.call;
            this.pictureBoxImage.Location = new System.Drawing.Point(239, 47);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(175, 147);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxImage.TabIndex = 0;
            this.pictureBoxImage.TabStop = false;
            // 
            // labelCallType
            // 
            this.labelCallType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelCallType.AutoSize = true;
            this.labelCallType.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCallType.ForeColor = System.Drawing.Color.White;
            this.labelCallType.Location = new System.Drawing.Point(266, 279);
            this.labelCallType.Margin = new System.Windows.Forms.Padding(0);
            this.labelCallType.Name = "labelCallType";
            this.labelCallType.Size = new System.Drawing.Size(96, 25);
            this.labelCallType.TabIndex = 1;
            this.labelCallType.Text = "Ringing...";
            // 
            // labelName
            // 
            this.labelName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.ForeColor = System.Drawing.Color.White;
            this.labelName.Location = new System.Drawing.Point(266, 314);
            this.labelName.Margin = new System.Windows.Forms.Padding(0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(284, 25);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Example Office";
            // 
            // pictureBoxAcceptCall
            // 
            this.pictureBoxAcceptCall.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pictureBoxAcceptCall.DialerHeaderButton = false;
            this.pictureBoxAcceptCall.FocusImage = global::HDVC.Properties.Resources.num_2ｎ;
            this.pictureBoxAcceptCall.GrayoutImage = global::HDVC.Properties.Resources.num_4ｎ;
            this.pictureBoxAcceptCall.Image = global::HDVC.Properties.Resources.num_1_ｎ;
            this.pictureBoxAcceptCall.Location = new System.Drawing.Point(170, 365);
            this.pictureBoxAcceptCall.Name = "pictureBoxAcceptCall";
            this.pictureBoxAcceptCall.NormalImage = global::HDVC.Properties.Resources.num_1_ｎ;
            this.pictureBoxAcceptCall.SelectImage = global::HDVC.Properties.Resources.num_3_ｎ;
            this.pictureBoxAcceptCall.Size = new System.Drawing.Size(142, 82);
            this.pictureBoxAcceptCall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxAcceptCall.TabIndex = 10;
            this.pictureBoxAcceptCall.TabStop = false;
            this.pictureBoxAcceptCall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAcceptCall_MouseUp);
            // 
            // pictureBoxDeclineCall
            // 
            this.pictureBoxDeclineCall.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pictureBoxDeclineCall.DialerHeaderButton = false;
            this.pictureBoxDeclineCall.FocusImage = global::HDVC.Properties.Resources.talk_off_focus;
            this.pictureBoxDeclineCall.GrayoutImage = null;
            this.pictureBoxDeclineCall.Image = global::HDVC.Properties.Resources.talk_off_keyoff;
            this.pictureBoxDeclineCall.Location = new System.Drawing.Point(330, 365);
            this.pictureBoxDeclineCall.Name = "pictureBoxDeclineCall";
            this.pictureBoxDeclineCall.NormalImage = global::HDVC.Properties.Resources.talk_off_keyoff;
            this.pictureBoxDeclineCall.SelectImage = global::HDVC.Properties.Resources.talk_off_keyon;
            this.pictureBoxDeclineCall.Size = new System.Drawing.Size(142, 82);
            this.pictureBoxDeclineCall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDeclineCall.TabIndex = 11;
            this.pictureBoxDeclineCall.TabStop = false;
            this.pictureBoxDeclineCall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDeclineCall_MouseUp);
            // 
            // DisplayCallIn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.ClientSize = new System.Drawing.Size(715, 482);
            this.Controls.Add(this.pictureBoxDeclineCall);
            this.Controls.Add(this.pictureBoxAcceptCall);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelCallType);
            this.Controls.Add(this.pictureBoxImage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DisplayCallIn";
            this.Text = "DisplayCallIn";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DisplayCallIn_FormClosed);
            this.Load += new System.EventHandler(this.DisplayCallIn_Load);
            this.Resize += new System.EventHandler(this.DisplayCallIn_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAcceptCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeclineCall)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxImage;
        private System.Windows.Forms.Label labelCallType;
        private System.Windows.Forms.Label labelName;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxAcceptCall;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDeclineCall;
    }
}
