namespace HDVC.Forms.Setting
{
    partial class SettingServiceRegistration1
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingServiceRegistration1));
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelKeyNo = new System.Windows.Forms.Label();
            this.labelRegisterID = new System.Windows.Forms.Label();
            this.tableLayoutPanelActivation = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkboxAgree = new HDVC.CustomControl.CustomCheckBox();
            this.textBoxRegisterID = new System.Windows.Forms.TextBox();
            this.textBoxKeyNo1 = new System.Windows.Forms.TextBox();
            this.textBoxKeyNo2 = new System.Windows.Forms.TextBox();
            this.textBoxKeyNo3 = new System.Windows.Forms.TextBox();
            this.textBoxKeyNo4 = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.tableLayoutPanelActivation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = System.Drawing.Color.White;
            this.labelHeader.Location = new System.Drawing.Point(28, 18);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(750, 17);
            this.labelHeader.TabIndex = 2;
            this.labelHeader.Text = "Enter Activation Key information.";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelKeyNo
            // 
            this.labelKeyNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelKeyNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelKeyNo.ForeColor = System.Drawing.Color.White;
            this.labelKeyNo.Location = new System.Drawing.Point(3, 0);
            this.labelKeyNo.Name = "labelKeyNo";
            this.labelKeyNo.Size = new System.Drawing.Size(124, 30);
            this.labelKeyNo.TabIndex = 1;
            this.labelKeyNo.Text = "InitActivation Key No";
            this.labelKeyNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRegisterID
            // 
            this.labelRegisterID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRegisterID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRegisterID.ForeColor = System.Drawing.Color.White;
            this.labelRegisterID.Location = new System.Drawing.Point(3, 39);
            this.labelRegisterID.Name = "labelRegisterID";
            this.labelRegisterID.Size = new System.Drawing.Size(124, 30);
            this.labelRegisterID.TabIndex = 4;
            this.labelRegisterID.Text = "Register ID";
            this.labelRegisterID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelActivation
            // 
            this.tableLayoutPanelActivation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelActivation.AutoSize = true;
            this.tableLayoutPanelActivation.ColumnCount = 8;
            this.tableLayoutPanelActivation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelActivation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanelActivation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanelActivation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanelActivation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelActivation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanelActivation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelActivation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelActivation.Controls.Add(this.pictureBox3, 6, 0);
            this.tableLayoutPanelActivation.Controls.Add(this.pictureBox2, 4, 0);
            this.tableLayoutPanelActivation.Controls.Add(this.labelKeyNo, 0, 0);
            this.tableLayoutPanelActivation.Controls.Add(this.labelRegisterID, 0, 2);
            this.tableLayoutPanelActivation.Controls.Add(this.pictureBox1, 2, 0);
            this.tableLayoutPanelActivation.Controls.Add(this.checkboxAgree, 0, 4);
            this.tableLayoutPanelActivation.Controls.Add(this.textBoxRegisterID, 1, 2);
            this.tableLayoutPanelActivation.Controls.Add(this.textBoxKeyNo1, 1, 0);
            this.tableLayoutPanelActivation.Controls.Add(this.textBoxKeyNo2, 3, 0);
            this.tableLayoutPanelActivation.Controls.Add(this.textBoxKeyNo3, 5, 0);
            this.tableLayoutPanelActivation.Controls.Add(this.textBoxKeyNo4, 7, 0);
            this.tableLayoutPanelActivation.Location = new System.Drawing.Point(31, 73);
            this.tableLayoutPanelActivation.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelActivation.Name = "tableLayoutPanelActivation";
            this.tableLayoutPanelActivation.RowCount = 6;
            this.tableLayoutPanelActivation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelActivation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelActivation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelActivation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelActivation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelActivation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelActivation.Size = new System.Drawing.Size(490, 129);
            this.tableLayoutPanelActivation.TabIndex = 0;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(385, 0);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(35, 30);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(289, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 30);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(193, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(31, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // checkboxAgree
            // 
            this.tableLayoutPanelActivation.SetColumnSpan(this.checkboxAgree, 8);
            this.checkboxAgree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkboxAgree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkboxAgree.ForeColor = System.Drawing.Color.White;
            this.checkboxAgree.Location = new System.Drawing.Point(3, 92);
            this.checkboxAgree.Name = "checkboxAgree";
            this.tableLayoutPanelActivation.SetRowSpan(this.checkboxAgree, 2);
            this.checkboxAgree.Size = new System.Drawing.Size(484, 20);
            this.checkboxAgree.TabIndex = 5;
            this.checkboxAgree.Text = "It agrees to transmit the MAC address to specify customer\'s terminal. ";
            this.checkboxAgree.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkboxAgree.UseVisualStyleBackColor = true;
            this.checkboxAgree.CheckedChanged += new System.EventHandler(this.checkboxAgree_CheckedChanged);
            // 
            // textBoxRegisterID
            // 
            this.tableLayoutPanelActivation.SetColumnSpan(this.textBoxRegisterID, 3);
            this.textBoxRegisterID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxRegisterID.Location = new System.Drawing.Point(130, 39);
            this.textBoxRegisterID.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxRegisterID.MaxLength = 8;
            this.textBoxRegisterID.Name = "textBoxRegisterID";
            this.textBoxRegisterID.Size = new System.Drawing.Size(159, 21);
            this.textBoxRegisterID.TabIndex = 4;
            this.textBoxRegisterID.TextChanged += new System.EventHandler(this.textBoxRegisterID_TextChanged);
            this.textBoxRegisterID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRegisterID_KeyPress);
            // 
            // textBoxKeyNo1
            // 
            this.textBoxKeyNo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxKeyNo1.Location = new System.Drawing.Point(130, 0);
            this.textBoxKeyNo1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxKeyNo1.MaxLength = 4;
            this.textBoxKeyNo1.Name = "textBoxKeyNo1";
            this.textBoxKeyNo1.Size = new System.Drawing.Size(63, 21);
            this.textBoxKeyNo1.TabIndex = 0;
            this.textBoxKeyNo1.TextChanged += new System.EventHandler(this.textBoxKeyNo1_TextChanged);
            this.textBoxKeyNo1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKeyNo1_KeyPress);
            // 
            // textBoxKeyNo2
            // 
            this.textBoxKeyNo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxKeyNo2.Location = new System.Drawing.Point(224, 0);
            this.textBoxKeyNo2.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxKeyNo2.MaxLength = 4;
            this.textBoxKeyNo2.Name = "textBoxKeyNo2";
            this.textBoxKeyNo2.Size = new System.Drawing.Size(65, 21);
            this.textBoxKeyNo2.TabIndex = 1;
            this.textBoxKeyNo2.TextChanged += new System.EventHandler(this.textBoxKeyNo2_TextChanged);
            this.textBoxKeyNo2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKeyNo2_KeyPress);
            // 
            // textBoxKeyNo3
            // 
            this.textBoxKeyNo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxKeyNo3.Location = new System.Drawing.Point(321, 0);
            this.textBoxKeyNo3.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxKeyNo3.MaxLength = 4;
            this.textBoxKeyNo3.Name = "textBoxKeyNo3";
            this.textBoxKeyNo3.Size = new System.Drawing.Size(64, 21);
            this.textBoxKeyNo3.TabIndex = 2;
            this.textBoxKeyNo3.TextChanged += new System.EventHandler(this.textBoxKeyNo3_TextChanged);
            this.textBoxKeyNo3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKeyNo3_KeyPress);
            // 
            // textBoxKeyNo4
            // 
            this.textBoxKeyNo4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxKeyNo4.Location = new System.Drawing.Point(420, 0);
            this.textBoxKeyNo4.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxKeyNo4.MaxLength = 4;
            this.textBoxKeyNo4.Name = "textBoxKeyNo4";
            this.textBoxKeyNo4.Size = new System.Drawing.Size(70, 21);
            this.textBoxKeyNo4.TabIndex = 3;
            this.textBoxKeyNo4.TextChanged += new System.EventHandler(this.textBoxKeyNo4_TextChanged);
            this.textBoxKeyNo4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKeyNo4_KeyPress);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.Location = new System.Drawing.Point(421, 321);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNext.Enabled = false;
            this.buttonNext.FlatAppearance.BorderSize = 0;
            this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonNext.Location = new System.Drawing.Point(298, 321);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(100, 30);
            this.buttonNext.TabIndex = 7;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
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
            this.buttonBack.Location = new System.Drawing.Point(179, 321);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(100, 30);
            this.buttonBack.TabIndex = 6;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // SettingServiceRegistration1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(543, 363);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.tableLayoutPanelActivation);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.labelHeader);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingServiceRegistration1";
            this.Text = "InitActivation";
            this.Load += new System.EventHandler(this.SettingServiceRegistration1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SettingServiceRegistration1_Paint);
            this.Resize += new System.EventHandler(this.SettingServiceRegistration1_Resize);
            this.tableLayoutPanelActivation.ResumeLayout(false);
            this.tableLayoutPanelActivation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelKeyNo;
        private System.Windows.Forms.Label labelRegisterID;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActivation;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;        
        private HDVC.CustomControl.CustomCheckBox checkboxAgree;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxRegisterID;
        private System.Windows.Forms.TextBox textBoxKeyNo1;
        private System.Windows.Forms.TextBox textBoxKeyNo2;
        private System.Windows.Forms.TextBox textBoxKeyNo3;
        private System.Windows.Forms.TextBox textBoxKeyNo4;
        private System.Windows.Forms.Button buttonBack;
    }
}
