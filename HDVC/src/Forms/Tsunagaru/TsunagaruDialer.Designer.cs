namespace HDVC.Forms.Tsunagaru
{
    partial class TsunagaruDialer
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

        private void InitializeComponent()
        {
            this.tableLayoutPanelDialerNumber = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxDialer1 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialer2 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialer3 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialer4 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialer5 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialer6 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialer7 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialer8 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialer9 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialerDot = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialer0 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialerColon = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialerBackSpace = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxDialerCall = new HDVC.CustomControl.CustomToolbarButton();
            this.lableDialerNumber = new System.Windows.Forms.Label();
            this.textBoxDialerNumber = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelDialerNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialerDot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialerColon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialerBackSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialerCall)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialerNumber
            // 
            this.tableLayoutPanelDialerNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDialerNumber.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanelDialerNumber.ColumnCount = 3;
            this.tableLayoutPanelDialerNumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanelDialerNumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.tableLayoutPanelDialerNumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer1, 0, 0);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer2, 1, 0);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer3, 2, 0);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer4, 0, 1);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer5, 1, 1);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer6, 2, 1);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer7, 0, 2);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer8, 1, 2);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer9, 2, 2);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialerDot, 0, 3);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialer0, 1, 3);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialerColon, 2, 3);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialerBackSpace, 2, 4);
            this.tableLayoutPanelDialerNumber.Controls.Add(this.pictureBoxDialerCall, 1, 4);
            this.tableLayoutPanelDialerNumber.Location = new System.Drawing.Point(0, 72);
            this.tableLayoutPanelDialerNumber.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelDialerNumber.Name = "tableLayoutPanelDialerNumber";
            this.tableLayoutPanelDialerNumber.RowCount = 5;
            this.tableLayoutPanelDialerNumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelDialerNumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelDialerNumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelDialerNumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelDialerNumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelDialerNumber.Size = new System.Drawing.Size(310, 271);
            this.tableLayoutPanelDialerNumber.TabIndex = 2;
            // 
            // pictureBoxDialer1
            // 
            this.pictureBoxDialer1.DialerHeaderButton = false;
            this.pictureBoxDialer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer1.FocusImage = global::HDVC.Properties.Resources.num_2_a;
            this.pictureBoxDialer1.GrayoutImage = null;
            this.pictureBoxDialer1.Image = global::HDVC.Properties.Resources.num_1_a;
            this.pictureBoxDialer1.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxDialer1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer1.Name = "pictureBoxDialer1";
            this.pictureBoxDialer1.NormalImage = global::HDVC.Properties.Resources.num_1_a;
            this.pictureBoxDialer1.SelectImage = global::HDVC.Properties.Resources.num_3_a;
            this.pictureBoxDialer1.Size = new System.Drawing.Size(96, 50);
            this.pictureBoxDialer1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer1.TabIndex = 0;
            this.pictureBoxDialer1.TabStop = false;
            this.pictureBoxDialer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer1_MouseDown);
            // 
            // pictureBoxDialer2
            // 
            this.pictureBoxDialer2.DialerHeaderButton = false;
            this.pictureBoxDialer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer2.FocusImage = global::HDVC.Properties.Resources.num_2_b;
            this.pictureBoxDialer2.GrayoutImage = null;
            this.pictureBoxDialer2.Image = global::HDVC.Properties.Resources.num_1_b;
            this.pictureBoxDialer2.Location = new System.Drawing.Point(96, 0);
            this.pictureBoxDialer2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer2.Name = "pictureBoxDialer2";
            this.pictureBoxDialer2.NormalImage = global::HDVC.Properties.Resources.num_1_b;
            this.pictureBoxDialer2.SelectImage = global::HDVC.Properties.Resources.num_3_b;
            this.pictureBoxDialer2.Size = new System.Drawing.Size(111, 50);
            this.pictureBoxDialer2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer2.TabIndex = 1;
            this.pictureBoxDialer2.TabStop = false;
            this.pictureBoxDialer2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer2_MouseDown);
            // 
            // pictureBoxDialer3
            // 
            this.pictureBoxDialer3.DialerHeaderButton = false;
            this.pictureBoxDialer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer3.FocusImage = global::HDVC.Properties.Resources.num_2_c;
            this.pictureBoxDialer3.GrayoutImage = null;
            this.pictureBoxDialer3.Image = global::HDVC.Properties.Resources.num_1_c;
            this.pictureBoxDialer3.Location = new System.Drawing.Point(207, 0);
            this.pictureBoxDialer3.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer3.Name = "pictureBoxDialer3";
            this.pictureBoxDialer3.NormalImage = global::HDVC.Properties.Resources.num_1_c;
            this.pictureBoxDialer3.SelectImage = global::HDVC.Properties.Resources.num_3_c;
            this.pictureBoxDialer3.Size = new System.Drawing.Size(103, 50);
            this.pictureBoxDialer3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer3.TabIndex = 2;
            this.pictureBoxDialer3.TabStop = false;
            this.pictureBoxDialer3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer3_MouseDown);
            // 
            // pictureBoxDialer4
            // 
            this.pictureBoxDialer4.DialerHeaderButton = false;
            this.pictureBoxDialer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer4.FocusImage = global::HDVC.Properties.Resources.num_2_ｄ;
            this.pictureBoxDialer4.GrayoutImage = null;
            this.pictureBoxDialer4.Image = global::HDVC.Properties.Resources.num_1_ｄ;
            this.pictureBoxDialer4.Location = new System.Drawing.Point(0, 50);
            this.pictureBoxDialer4.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer4.Name = "pictureBoxDialer4";
            this.pictureBoxDialer4.NormalImage = global::HDVC.Properties.Resources.num_1_ｄ;
            this.pictureBoxDialer4.SelectImage = global::HDVC.Properties.Resources.num_3_ｄ;
            this.pictureBoxDialer4.Size = new System.Drawing.Size(96, 50);
            this.pictureBoxDialer4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer4.TabIndex = 3;
            this.pictureBoxDialer4.TabStop = false;
            this.pictureBoxDialer4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer4_MouseDown);
            // 
            // pictureBoxDialer5
            // 
            this.pictureBoxDialer5.DialerHeaderButton = false;
            this.pictureBoxDialer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer5.FocusImage = global::HDVC.Properties.Resources.num_2_e;
            this.pictureBoxDialer5.GrayoutImage = null;
            this.pictureBoxDialer5.Image = global::HDVC.Properties.Resources.num_1_e;
            this.pictureBoxDialer5.Location = new System.Drawing.Point(96, 50);
            this.pictureBoxDialer5.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer5.Name = "pictureBoxDialer5";
            this.pictureBoxDialer5.NormalImage = global::HDVC.Properties.Resources.num_1_e;
            this.pictureBoxDialer5.SelectImage = global::HDVC.Properties.Resources.num_3_e;
            this.pictureBoxDialer5.Size = new System.Drawing.Size(111, 50);
            this.pictureBoxDialer5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer5.TabIndex = 4;
            this.pictureBoxDialer5.TabStop = false;
            this.pictureBoxDialer5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer5_MouseDown);
            // 
            // pictureBoxDialer6
            // 
            this.pictureBoxDialer6.DialerHeaderButton = false;
            this.pictureBoxDialer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer6.FocusImage = global::HDVC.Properties.Resources.num_2_f;
            this.pictureBoxDialer6.GrayoutImage = null;
            this.pictureBoxDialer6.Image = global::HDVC.Properties.Resources.num_1_f;
            this.pictureBoxDialer6.Location = new System.Drawing.Point(207, 50);
            this.pictureBoxDialer6.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer6.Name = "pictureBoxDialer6";
            this.pictureBoxDialer6.NormalImage = global::HDVC.Properties.Resources.num_1_f;
            this.pictureBoxDialer6.SelectImage = global::HDVC.Properties.Resources.num_3_f;
            this.pictureBoxDialer6.Size = new System.Drawing.Size(103, 50);
            this.pictureBoxDialer6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer6.TabIndex = 5;
            this.pictureBoxDialer6.TabStop = false;
            this.pictureBoxDialer6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer6_MouseDown);
            // 
            // pictureBoxDialer7
            // 
            this.pictureBoxDialer7.DialerHeaderButton = false;
            this.pictureBoxDialer7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer7.FocusImage = global::HDVC.Properties.Resources.num_2_g;
            this.pictureBoxDialer7.GrayoutImage = null;
            this.pictureBoxDialer7.Image = global::HDVC.Properties.Resources.num_1_g;
            this.pictureBoxDialer7.Location = new System.Drawing.Point(0, 100);
            this.pictureBoxDialer7.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer7.Name = "pictureBoxDialer7";
            this.pictureBoxDialer7.NormalImage = global::HDVC.Properties.Resources.num_1_g;
            this.pictureBoxDialer7.SelectImage = global::HDVC.Properties.Resources.num_3_g;
            this.pictureBoxDialer7.Size = new System.Drawing.Size(96, 50);
            this.pictureBoxDialer7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer7.TabIndex = 6;
            this.pictureBoxDialer7.TabStop = false;
            this.pictureBoxDialer7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer7_MouseDown);
            // 
            // pictureBoxDialer8
            // 
            this.pictureBoxDialer8.DialerHeaderButton = false;
            this.pictureBoxDialer8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer8.FocusImage = global::HDVC.Properties.Resources.num_2_h;
            this.pictureBoxDialer8.GrayoutImage = null;
            this.pictureBoxDialer8.Image = global::HDVC.Properties.Resources.num_1_h;
            this.pictureBoxDialer8.Location = new System.Drawing.Point(96, 100);
            this.pictureBoxDialer8.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer8.Name = "pictureBoxDialer8";
            this.pictureBoxDialer8.NormalImage = global::HDVC.Properties.Resources.num_1_h;
            this.pictureBoxDialer8.SelectImage = global::HDVC.Properties.Resources.num_3_h;
            this.pictureBoxDialer8.Size = new System.Drawing.Size(111, 50);
            this.pictureBoxDialer8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer8.TabIndex = 7;
            this.pictureBoxDialer8.TabStop = false;
            this.pictureBoxDialer8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer8_MouseDown);
            // 
            // pictureBoxDialer9
            // 
            this.pictureBoxDialer9.DialerHeaderButton = false;
            this.pictureBoxDialer9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer9.FocusImage = global::HDVC.Properties.Resources.num_2_i;
            this.pictureBoxDialer9.GrayoutImage = null;
            this.pictureBoxDialer9.Image = global::HDVC.Properties.Resources.num_1_i;
            this.pictureBoxDialer9.Location = new System.Drawing.Point(207, 100);
            this.pictureBoxDialer9.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer9.Name = "pictureBoxDialer9";
            this.pictureBoxDialer9.NormalImage = global::HDVC.Properties.Resources.num_1_i;
            this.pictureBoxDialer9.SelectImage = global::HDVC.Properties.Resources.num_3_i;
            this.pictureBoxDialer9.Size = new System.Drawing.Size(103, 50);
            this.pictureBoxDialer9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer9.TabIndex = 8;
            this.pictureBoxDialer9.TabStop = false;
            this.pictureBoxDialer9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer9_MouseDown);
            // 
            // pictureBoxDialerDot
            // 
            this.pictureBoxDialerDot.DialerHeaderButton = false;
            this.pictureBoxDialerDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialerDot.FocusImage = global::HDVC.Properties.Resources.num_2_k;
            this.pictureBoxDialerDot.GrayoutImage = null;
            this.pictureBoxDialerDot.Image = global::HDVC.Properties.Resources.num_1_k;
            this.pictureBoxDialerDot.Location = new System.Drawing.Point(0, 150);
            this.pictureBoxDialerDot.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialerDot.Name = "pictureBoxDialerDot";
            this.pictureBoxDialerDot.NormalImage = global::HDVC.Properties.Resources.num_1_k;
            this.pictureBoxDialerDot.SelectImage = global::HDVC.Properties.Resources.num_3_k;
            this.pictureBoxDialerDot.Size = new System.Drawing.Size(96, 50);
            this.pictureBoxDialerDot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialerDot.TabIndex = 9;
            this.pictureBoxDialerDot.TabStop = false;
            this.pictureBoxDialerDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialerDot_MouseDown);
            // 
            // pictureBoxDialer0
            // 
            this.pictureBoxDialer0.DialerHeaderButton = false;
            this.pictureBoxDialer0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialer0.FocusImage = global::HDVC.Properties.Resources.num_2_j;
            this.pictureBoxDialer0.GrayoutImage = null;
            this.pictureBoxDialer0.Image = global::HDVC.Properties.Resources.num_1_j;
            this.pictureBoxDialer0.Location = new System.Drawing.Point(96, 150);
            this.pictureBoxDialer0.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialer0.Name = "pictureBoxDialer0";
            this.pictureBoxDialer0.NormalImage = global::HDVC.Properties.Resources.num_1_j;
            this.pictureBoxDialer0.SelectImage = global::HDVC.Properties.Resources.num_3_j;
            this.pictureBoxDialer0.Size = new System.Drawing.Size(111, 50);
            this.pictureBoxDialer0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialer0.TabIndex = 10;
            this.pictureBoxDialer0.TabStop = false;
            this.pictureBoxDialer0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialer0_MouseDown);
            // 
            // pictureBoxDialerColon
            // 
            this.pictureBoxDialerColon.DialerHeaderButton = false;
            this.pictureBoxDialerColon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialerColon.FocusImage = global::HDVC.Properties.Resources.num_2_l;
            this.pictureBoxDialerColon.GrayoutImage = null;
            this.pictureBoxDialerColon.Image = global::HDVC.Properties.Resources.num_1_l;
            this.pictureBoxDialerColon.Location = new System.Drawing.Point(207, 150);
            this.pictureBoxDialerColon.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialerColon.Name = "pictureBoxDialerColon";
            this.pictureBoxDialerColon.NormalImage = global::HDVC.Properties.Resources.num_1_l;
            this.pictureBoxDialerColon.SelectImage = global::HDVC.Properties.Resources.num_3_l;
            this.pictureBoxDialerColon.Size = new System.Drawing.Size(103, 50);
            this.pictureBoxDialerColon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialerColon.TabIndex = 11;
            this.pictureBoxDialerColon.TabStop = false;
            this.pictureBoxDialerColon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialerColon_MouseDown);
            // 
            // pictureBoxDialerBackSpace
            // 
            this.pictureBoxDialerBackSpace.DialerHeaderButton = false;
            this.pictureBoxDialerBackSpace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialerBackSpace.FocusImage = global::HDVC.Properties.Resources.num_2_m;
            this.pictureBoxDialerBackSpace.GrayoutImage = null;
            this.pictureBoxDialerBackSpace.Image = global::HDVC.Properties.Resources.num_1_m;
            this.pictureBoxDialerBackSpace.Location = new System.Drawing.Point(207, 200);
            this.pictureBoxDialerBackSpace.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialerBackSpace.Name = "pictureBoxDialerBackSpace";
            this.pictureBoxDialerBackSpace.NormalImage = global::HDVC.Properties.Resources.num_1_m;
            this.pictureBoxDialerBackSpace.SelectImage = global::HDVC.Properties.Resources.num_3_m;
            this.pictureBoxDialerBackSpace.Size = new System.Drawing.Size(103, 71);
            this.pictureBoxDialerBackSpace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialerBackSpace.TabIndex = 13;
            this.pictureBoxDialerBackSpace.TabStop = false;
            this.pictureBoxDialerBackSpace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxDialerBackSpace_MouseDown);
            // 
            // pictureBoxDialerCall
            // 
            this.pictureBoxDialerCall.DialerHeaderButton = false;
            this.pictureBoxDialerCall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxDialerCall.FocusImage = global::HDVC.Properties.Resources.num_2ｎ;
            this.pictureBoxDialerCall.GrayoutImage = global::HDVC.Properties.Resources.num_4ｎ;
            this.pictureBoxDialerCall.Image = global::HDVC.Properties.Resources.num_1_ｎ;
            this.pictureBoxDialerCall.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.pictureBoxDialerCall.Location = new System.Drawing.Point(96, 200);
            this.pictureBoxDialerCall.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDialerCall.Name = "pictureBoxDialerCall";
            this.pictureBoxDialerCall.NormalImage = global::HDVC.Properties.Resources.num_1_ｎ;
            this.pictureBoxDialerCall.SelectImage = global::HDVC.Properties.Resources.num_3_ｎ;
            this.pictureBoxDialerCall.Size = new System.Drawing.Size(111, 71);
            this.pictureBoxDialerCall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDialerCall.TabIndex = 14;
            this.pictureBoxDialerCall.TabStop = false;
            this.pictureBoxDialerCall.Click += new System.EventHandler(this.pictureBoxDialerCall_Click);
            // 
            // lableDialerNumber
            // 
            this.lableDialerNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lableDialerNumber.BackColor = System.Drawing.Color.Black;
            this.lableDialerNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lableDialerNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lableDialerNumber.ForeColor = System.Drawing.Color.White;
            this.lableDialerNumber.Location = new System.Drawing.Point(0, 0);
            this.lableDialerNumber.Margin = new System.Windows.Forms.Padding(0);
            this.lableDialerNumber.Name = "lableDialerNumber";
            this.lableDialerNumber.Size = new System.Drawing.Size(310, 72);
            this.lableDialerNumber.TabIndex = 1;
            this.lableDialerNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDialerNumber
            // 
            this.textBoxDialerNumber.BackColor = System.Drawing.Color.Black;
            this.textBoxDialerNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDialerNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDialerNumber.ForeColor = System.Drawing.Color.White;
            this.textBoxDialerNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxDialerNumber.Location = new System.Drawing.Point(0, 15);
            this.textBoxDialerNumber.MaxLength = 190;
            this.textBoxDialerNumber.Name = "textBoxDialerNumber";
            this.textBoxDialerNumber.Size = new System.Drawing.Size(310, 37);
            this.textBoxDialerNumber.TabIndex = 0;
            this.textBoxDialerNumber.TextChanged += new System.EventHandler(this.textBoxDialerNumber_TextChanged);
            this.textBoxDialerNumber.Enter += new System.EventHandler(this.textBoxDialerNumber_Enter);
            this.textBoxDialerNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDialerNumber_KeyPress);
            // 
            // TsunagaruDialer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(310, 430);
            this.Controls.Add(this.textBoxDialerNumber);
            this.Controls.Add(this.lableDialerNumber);
            this.Controls.Add(this.tableLayoutPanelDialerNumber);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "TsunagaruDialer";
            this.ShowInTaskbar = false;
            this.Text = "TsunagaruDialer";
            this.Load += new System.EventHandler(this.TsunagaruDialer_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TsunagaruDialer_KeyPress);
            this.tableLayoutPanelDialerNumber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialerDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialer0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialerColon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialerBackSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDialerCall)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialerNumber;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer1;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer2;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer3;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer4;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer5;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer6;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer7;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer8;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer9;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialerDot;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialer0;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialerColon;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialerBackSpace;
        private System.Windows.Forms.Label lableDialerNumber;
        private HDVC.CustomControl.CustomToolbarButton pictureBoxDialerCall;
        private System.Windows.Forms.TextBox textBoxDialerNumber;
    }
}
