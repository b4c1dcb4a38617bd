namespace HDVC.Forms.Tsunagaru
{
	partial class TsunagaruAddressBook
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.pictureBoxAddressBookCall = new HDVC.CustomControl.CustomToolbarButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddressBookCall)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxAddressBookCall
			// 
			this.pictureBoxAddressBookCall.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureBoxAddressBookCall.DialerHeaderButton = false;
			this.pictureBoxAddressBookCall.Enabled = false;
			this.pictureBoxAddressBookCall.FocusImage = global::HDVC.Properties.Resources.num_2ｎ;
			this.pictureBoxAddressBookCall.GrayoutImage = global::HDVC.Properties.Resources.num_4ｎ;
			this.pictureBoxAddressBookCall.Image = global::HDVC.Properties.Resources.num_1_ｎ;
			this.pictureBoxAddressBookCall.Location = new System.Drawing.Point(96, 463);
			this.pictureBoxAddressBookCall.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxAddressBookCall.Name = "pictureBoxAddressBookCall";
			this.pictureBoxAddressBookCall.NormalImage = global::HDVC.Properties.Resources.num_1_ｎ;
			this.pictureBoxAddressBookCall.SelectImage = global::HDVC.Properties.Resources.num_3_ｎ;
			this.pictureBoxAddressBookCall.Size = new System.Drawing.Size(111, 71);
			this.pictureBoxAddressBookCall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxAddressBookCall.TabIndex = 0;
			this.pictureBoxAddressBookCall.TabStop = false;
			this.pictureBoxAddressBookCall.Click += new System.EventHandler(this.pictureBoxAddressBookCall_Click);
			// 
			// TsunagaruAddressBook
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(281, 534);
			this.Controls.Add(this.pictureBoxAddressBookCall);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TsunagaruAddressBook";
			this.ShowInTaskbar = false;
			this.Text = "TsunagaruAddressBook";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddressBookCall)).EndInit();
			this.ResumeLayout(false);
		}

		private HDVC.CustomControl.CustomToolbarButton pictureBoxAddressBookCall;
	}
}
