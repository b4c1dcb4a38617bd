namespace HDVC.Forms.Setting
{
    partial class SettingTermDisplay
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.buttonBack = new System.Windows.Forms.Button();
            this.linkLabelTermDisplay = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBack.Location = new System.Drawing.Point(543, 352);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(85, 26);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // linkLabelTermDisplay
            // 
            this.linkLabelTermDisplay.ActiveLinkColor = System.Drawing.Color.LightSkyBlue;
            this.linkLabelTermDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelTermDisplay.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelTermDisplay.ForeColor = System.Drawing.Color.White;
            this.linkLabelTermDisplay.LinkColor = System.Drawing.Color.LightSkyBlue;
            this.linkLabelTermDisplay.Location = new System.Drawing.Point(12, 26);
            this.linkLabelTermDisplay.Name = "linkLabelTermDisplay";
            this.linkLabelTermDisplay.Size = new System.Drawing.Size(616, 24);
            this.linkLabelTermDisplay.TabIndex = 3;
            this.linkLabelTermDisplay.TabStop = true;
            this.linkLabelTermDisplay.Text = "Terms of Use for Official Paid Service.";
            this.linkLabelTermDisplay.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelTermDisplay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTermDisplay_LinkClicked);
            // 
            // SettingTermDisplay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(640, 395);
            this.Controls.Add(this.linkLabelTermDisplay);
            this.Controls.Add(this.buttonBack);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingTermDisplay";
            this.ShowInTaskbar = false;
            this.Text = "InitEULAConfirm";
            this.Load += new System.EventHandler(this.SettingTermDisplay_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.LinkLabel linkLabelTermDisplay;
    }
}
