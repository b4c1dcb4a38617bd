namespace HDVC.Forms.Display
{
    partial class DisplayCallOut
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
            this.pictureBoxStopCall = new HDVC.CustomControl.CustomToolbarButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStopCall)).BeginInit();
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
            this.labelCallType.Text = "Dialing...";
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
            // pictureBoxStopCall
            // 
            this.pictureBoxStopCall.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pictureBoxStopCall.DialerHeaderButton = false;
            this.pictureBoxStopCall.FocusImage = global::HDVC.Properties.Resources.talk_off_focus;
            this.pictureBoxStopCall.GrayoutImage = null;
            this.pictureBoxStopCall.Image = global::HDVC.Properties.Resources.talk_off_keyoff;
            this.pictureBoxStopCall.Location = new System.Drawing.Point(249, 365);
            this.pictureBoxStopCall.Name = "pictureBoxStopCall";
            this.pictureBoxStopCall.NormalImage = global::HDVC.Properties.Resources.talk_off_keyoff;
            this.pictureBoxStopCall.SelectImage = global::HDVC.Properties.Resources.talk_off_keyon;
            this.pictureBoxStopCall.Size = new System.Drawing.Size(142, 82);
            this.pictureBoxStopCall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxStopCall.TabIndex = 10;
            this.pictureBoxStopCall.TabStop = false;
            this.pictureBoxStopCall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxStopCall_MouseUp);
            // 
            // DisplayCallOut
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.ClientSize = new System.Drawing.Size(715, 482);
            this.Controls.Add(this.pictureBoxStopCall);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelCallType);
            this.Controls.Add(this.pictureBoxImage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DisplayCallOut";
            this.Text = "DisplayDialing";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DisplayCallOut_FormClosed);
            this.Load += new System.EventHandler(this.DisplayCallOut_Load);
            this.Resize += new System.EventHandler(this.DisplayCallOut_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStopCall)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxImage;
        private System.Windows.Forms.Label labelCallType;
        private System.Windows.Forms.Label labelName;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxStopCall;
    }
}
