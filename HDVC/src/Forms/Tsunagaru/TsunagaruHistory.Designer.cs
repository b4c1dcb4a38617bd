namespace HDVC.Forms.Tsunagaru
{
	partial class TsunagaruHistory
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TsunagaruHistory));
			this.imageListNormalHistory = new System.Windows.Forms.ImageList(this.components);
			this.pictureBoxHistoryCall = new HDVC.CustomControl.CustomToolbarButton();
			this.imageListSelectHistory = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHistoryCall)).BeginInit();
			this.SuspendLayout();
			// 
			// imageListNormalHistory
			// 
			this.imageListNormalHistory.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNormalHistory.ImageStream")));
			this.imageListNormalHistory.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListNormalHistory.Images.SetKeyName(0, "hist_c_1.png");
			this.imageListNormalHistory.Images.SetKeyName(1, "hist_d_1.png");
			this.imageListNormalHistory.Images.SetKeyName(2, "hist_a_1.png");
			this.imageListNormalHistory.Images.SetKeyName(3, "hist_b_1.png");
			// 
			// pictureBoxHistoryCall
			// 
			resources.ApplyResources(this.pictureBoxHistoryCall, "pictureBoxHistoryCall");
			this.pictureBoxHistoryCall.DialerHeaderButton = false;
			this.pictureBoxHistoryCall.FocusImage = global::HDVC.Properties.Resources.num_2ｎ;
			this.pictureBoxHistoryCall.GrayoutImage = global::HDVC.Properties.Resources.num_4ｎ;
			this.pictureBoxHistoryCall.Image = global::HDVC.Properties.Resources.num_1_ｎ;
			this.pictureBoxHistoryCall.Name = "pictureBoxHistoryCall";
			this.pictureBoxHistoryCall.NormalImage = global::HDVC.Properties.Resources.num_1_ｎ;
			this.pictureBoxHistoryCall.SelectImage = global::HDVC.Properties.Resources.num_3_ｎ;
			this.pictureBoxHistoryCall.TabStop = false;
			this.pictureBoxHistoryCall.Click += new System.EventHandler(this.pictureBoxHistoryCall_Click);
			// 
			// imageListSelectHistory
			// 
			this.imageListSelectHistory.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSelectHistory.ImageStream")));
			this.imageListSelectHistory.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSelectHistory.Images.SetKeyName(0, "hist_c_2.png");
			this.imageListSelectHistory.Images.SetKeyName(1, "hist_d_2.png");
			this.imageListSelectHistory.Images.SetKeyName(2, "hist_a_2.png");
			this.imageListSelectHistory.Images.SetKeyName(3, "hist_b_2.png");
			// 
			// TsunagaruHistory
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pictureBoxHistoryCall);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TsunagaruHistory";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHistoryCall)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ImageList imageListNormalHistory;
		private HDVC.CustomControl.CustomToolbarButton pictureBoxHistoryCall;
		private System.Windows.Forms.ImageList imageListSelectHistory;
	}
}
