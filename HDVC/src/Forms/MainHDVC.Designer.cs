namespace HDVC.Forms
{
    partial class MainHDVC
    {
        #region Windows フォーム デザイナーで生成されたコード
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainHDVC));
            this.panelDisplay = new System.Windows.Forms.Panel();
            this.panelBackGround = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.tableLayoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxStatusS6Network = new HDVC.CustomControl.CustomStatusImage();
            this.pictureBoxStatusS4Lock = new HDVC.CustomControl.CustomStatusImage();
            this.pictureBoxStatusS3Cam = new HDVC.CustomControl.CustomStatusImage();
            this.pictureBoxStatusS2Speaker = new HDVC.CustomControl.CustomStatusImage();
            this.pictureBoxStatusS1Micro = new HDVC.CustomControl.CustomStatusImage();
            this.pictureBoxStatusS5DualStream = new HDVC.CustomControl.CustomStatusImage();
            this.tableLayoutPanelToolbar = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxToolbarB11ImgSourceChange = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate10 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate1 = new HDVC.CustomControl.CustomToolbarButton();
            this.pixtureBoxToolbarB2Help = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate2 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarB3Info = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarB4MicMute = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate4 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarB5MicVolume = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate5 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarB6Speaker = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate6 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarB7CamMute = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarB8Setting = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate8 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarB9Menu = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarB10TalkOff = new HDVC.CustomControl.CustomToolbarButton();
            this.pixtureBoxToolbarB1ViewFull = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate3 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate9 = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxToolbarSeparate7 = new HDVC.CustomControl.CustomToolbarButton();
            this.labelDurationTime = new System.Windows.Forms.Label();
            this.panelTsunagaru = new System.Windows.Forms.Panel();
            this.tableLayoutPanelHeaderStatus = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxHDVCIcon = new System.Windows.Forms.PictureBox();
            this.pictureBoxModeIcon = new System.Windows.Forms.PictureBox();
            this.pictureBoxReadyIcon = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelTsunagaruHeaderButton = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxTsunagaruDialer = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxTsunagaruHistory = new HDVC.CustomControl.CustomToolbarButton();
            this.pictureBoxTsunagaruAddressBook = new HDVC.CustomControl.CustomToolbarButton();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testManualanswerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.testGUIInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testNotReadyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveHistoryDataOver300ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAddressBookOver100ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.testCancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.test1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBackGround.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS6Network)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS4Lock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS3Cam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS2Speaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS1Micro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS5DualStream)).BeginInit();
            this.tableLayoutPanelToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB11ImgSourceChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixtureBoxToolbarB2Help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB3Info)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB4MicMute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB5MicVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB6Speaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB7CamMute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB8Setting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB9Menu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB10TalkOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixtureBoxToolbarB1ViewFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate7)).BeginInit();
            this.panelTsunagaru.SuspendLayout();
            this.tableLayoutPanelHeaderStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHDVCIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxModeIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReadyIcon)).BeginInit();
            this.tableLayoutPanelTsunagaruHeaderButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTsunagaruDialer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTsunagaruHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTsunagaruAddressBook)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDisplay
            // 
            resources.ApplyResources(this.panelDisplay, "panelDisplay");
            this.panelDisplay.BackColor = System.Drawing.Color.Black;
            this.panelDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDisplay.Name = "panelDisplay";
            this.panelDisplay.Resize += new System.EventHandler(this.panelDisplay_Resize);
            // 
            // panelBackGround
            // 
            this.panelBackGround.BackColor = System.Drawing.Color.DimGray;
            this.panelBackGround.Controls.Add(this.panelBottom);
            this.panelBackGround.Controls.Add(this.panelDisplay);
            this.panelBackGround.Controls.Add(this.panelTsunagaru);
            resources.ApplyResources(this.panelBackGround, "panelBackGround");
            this.panelBackGround.Name = "panelBackGround";
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panelBottom.BackgroundImage = global::HDVC.Properties.Resources.bottom_background_1280x92;
            this.panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBottom.Controls.Add(this.labelIPAddress);
            this.panelBottom.Controls.Add(this.tableLayoutPanelStatus);
            this.panelBottom.Controls.Add(this.tableLayoutPanelToolbar);
            this.panelBottom.Controls.Add(this.labelDurationTime);
            this.panelBottom.Name = "panelBottom";
            // 
            // labelIPAddress
            // 
            resources.ApplyResources(this.labelIPAddress, "labelIPAddress");
            this.labelIPAddress.AutoEllipsis = true;
            this.labelIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.labelIPAddress.ForeColor = System.Drawing.Color.White;
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Tag = "0";
            // 
            // tableLayoutPanelStatus
            // 
            resources.ApplyResources(this.tableLayoutPanelStatus, "tableLayoutPanelStatus");
            this.tableLayoutPanelStatus.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelStatus.Controls.Add(this.pictureBoxStatusS6Network, 11, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.pictureBoxStatusS4Lock, 7, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.pictureBoxStatusS3Cam, 5, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.pictureBoxStatusS2Speaker, 3, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.pictureBoxStatusS1Micro, 1, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.pictureBoxStatusS5DualStream, 9, 0);
            this.tableLayoutPanelStatus.Name = "tableLayoutPanelStatus";
            // 
            // pictureBoxStatusS6Network
            // 
            resources.ApplyResources(this.pictureBoxStatusS6Network, "pictureBoxStatusS6Network");
            this.pictureBoxStatusS6Network.Name = "pictureBoxStatusS6Network";
            this.pictureBoxStatusS6Network.TabStop = false;
            this.pictureBoxStatusS6Network.Tag = "25";
            // 
            // pictureBoxStatusS4Lock
            // 
            resources.ApplyResources(this.pictureBoxStatusS4Lock, "pictureBoxStatusS4Lock");
            this.pictureBoxStatusS4Lock.Name = "pictureBoxStatusS4Lock";
            this.pictureBoxStatusS4Lock.TabStop = false;
            this.pictureBoxStatusS4Lock.Tag = "24";
            // 
            // pictureBoxStatusS3Cam
            // 
            resources.ApplyResources(this.pictureBoxStatusS3Cam, "pictureBoxStatusS3Cam");
            this.pictureBoxStatusS3Cam.Name = "pictureBoxStatusS3Cam";
            this.pictureBoxStatusS3Cam.TabStop = false;
            this.pictureBoxStatusS3Cam.Tag = "23";
            // 
            // pictureBoxStatusS2Speaker
            // 
            resources.ApplyResources(this.pictureBoxStatusS2Speaker, "pictureBoxStatusS2Speaker");
            this.pictureBoxStatusS2Speaker.Name = "pictureBoxStatusS2Speaker";
            this.pictureBoxStatusS2Speaker.TabStop = false;
            this.pictureBoxStatusS2Speaker.Tag = "22";
            // 
            // pictureBoxStatusS1Micro
            // 
            resources.ApplyResources(this.pictureBoxStatusS1Micro, "pictureBoxStatusS1Micro");
            this.pictureBoxStatusS1Micro.Name = "pictureBoxStatusS1Micro";
            this.pictureBoxStatusS1Micro.TabStop = false;
            this.pictureBoxStatusS1Micro.Tag = "21";
            // 
            // pictureBoxStatusS5DualStream
            // 
            this.pictureBoxStatusS5DualStream.Image = global::HDVC.Properties.Resources.pict_dualstream;
            resources.ApplyResources(this.pictureBoxStatusS5DualStream, "pictureBoxStatusS5DualStream");
            this.pictureBoxStatusS5DualStream.Name = "pictureBoxStatusS5DualStream";
            this.pictureBoxStatusS5DualStream.TabStop = false;
            this.pictureBoxStatusS5DualStream.Tag = "26";
            // 
            // tableLayoutPanelToolbar
            // 
            resources.ApplyResources(this.tableLayoutPanelToolbar, "tableLayoutPanelToolbar");
            this.tableLayoutPanelToolbar.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarB11ImgSourceChange, 17, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate10, 18, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate1, 2, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pixtureBoxToolbarB2Help, 3, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate2, 4, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarB3Info, 5, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarB4MicMute, 7, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate4, 8, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarB5MicVolume, 9, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate5, 10, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarB6Speaker, 11, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate6, 12, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarB7CamMute, 13, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarB8Setting, WM_PAINT, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate8, 16, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarB9Menu, 19, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarB10TalkOff, 21, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pixtureBoxToolbarB1ViewFull, 1, 1);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate3, 6, 0);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate9, 20, 0);
            this.tableLayoutPanelToolbar.Controls.Add(this.pictureBoxToolbarSeparate7, 14, 0);
            this.tableLayoutPanelToolbar.Name = "tableLayoutPanelToolbar";
            // 
            // pictureBoxToolbarB11ImgSourceChange
            // 
            this.pictureBoxToolbarB11ImgSourceChange.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarB11ImgSourceChange.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarB11ImgSourceChange, "pictureBoxToolbarB11ImgSourceChange");
            this.pictureBoxToolbarB11ImgSourceChange.FocusImage = global::HDVC.Properties.Resources.icon_img_change_focus;
            this.pictureBoxToolbarB11ImgSourceChange.GrayoutImage = global::HDVC.Properties.Resources.icon_img_change_grayout;
            this.pictureBoxToolbarB11ImgSourceChange.Image = global::HDVC.Properties.Resources.icon_img_change_keyoff;
            this.pictureBoxToolbarB11ImgSourceChange.Name = "pictureBoxToolbarB11ImgSourceChange";
            this.pictureBoxToolbarB11ImgSourceChange.NormalImage = global::HDVC.Properties.Resources.icon_img_change_keyoff;
            this.pictureBoxToolbarB11ImgSourceChange.SelectImage = global::HDVC.Properties.Resources.icon_img_change_keyon;
            this.pictureBoxToolbarB11ImgSourceChange.TabStop = false;
            this.pictureBoxToolbarB11ImgSourceChange.Tag = "10";
            this.pictureBoxToolbarB11ImgSourceChange.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB11ImgSourceChange_MouseUp);
            // 
            // pictureBoxToolbarSeparate10
            // 
            this.pictureBoxToolbarSeparate10.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarSeparate10.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate10, "pictureBoxToolbarSeparate10");
            this.pictureBoxToolbarSeparate10.FocusImage = null;
            this.pictureBoxToolbarSeparate10.GrayoutImage = null;
            this.pictureBoxToolbarSeparate10.Image = global::HDVC.Properties.Resources.line_short1;
            this.pictureBoxToolbarSeparate10.Name = "pictureBoxToolbarSeparate10";
            this.pictureBoxToolbarSeparate10.NormalImage = null;
            this.pictureBoxToolbarSeparate10.SelectImage = null;
            this.pictureBoxToolbarSeparate10.TabStop = false;
            this.pictureBoxToolbarSeparate10.Tag = "-1";
            // 
            // pictureBoxToolbarSeparate1
            // 
            this.pictureBoxToolbarSeparate1.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate1, "pictureBoxToolbarSeparate1");
            this.pictureBoxToolbarSeparate1.FocusImage = null;
            this.pictureBoxToolbarSeparate1.GrayoutImage = null;
            this.pictureBoxToolbarSeparate1.Image = global::HDVC.Properties.Resources.line_short1;
            this.pictureBoxToolbarSeparate1.Name = "pictureBoxToolbarSeparate1";
            this.pictureBoxToolbarSeparate1.NormalImage = null;
            this.pictureBoxToolbarSeparate1.SelectImage = null;
            this.pictureBoxToolbarSeparate1.TabStop = false;
            this.pictureBoxToolbarSeparate1.Tag = "-1";
            // 
            // pixtureBoxToolbarB2Help
            // 
            this.pixtureBoxToolbarB2Help.BackColor = System.Drawing.Color.Transparent;
            this.pixtureBoxToolbarB2Help.DialerHeaderButton = false;
            resources.ApplyResources(this.pixtureBoxToolbarB2Help, "pixtureBoxToolbarB2Help");
            this.pixtureBoxToolbarB2Help.FocusImage = global::HDVC.Properties.Resources.icon_help_focus;
            this.pixtureBoxToolbarB2Help.GrayoutImage = global::HDVC.Properties.Resources.icon_help_grayout;
            this.pixtureBoxToolbarB2Help.Image = global::HDVC.Properties.Resources.icon_help_keyoff;
            this.pixtureBoxToolbarB2Help.Name = "pixtureBoxToolbarB2Help";
            this.pixtureBoxToolbarB2Help.NormalImage = global::HDVC.Properties.Resources.icon_help_keyoff;
            this.pixtureBoxToolbarB2Help.SelectImage = global::HDVC.Properties.Resources.icon_help_keyon;
            this.pixtureBoxToolbarB2Help.TabStop = false;
            this.pixtureBoxToolbarB2Help.Tag = "1";
            this.pixtureBoxToolbarB2Help.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pixtureBoxToolbarB2Help_MouseUp);
            // 
            // pictureBoxToolbarSeparate2
            // 
            this.pictureBoxToolbarSeparate2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarSeparate2.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate2, "pictureBoxToolbarSeparate2");
            this.pictureBoxToolbarSeparate2.FocusImage = null;
            this.pictureBoxToolbarSeparate2.GrayoutImage = null;
            this.pictureBoxToolbarSeparate2.Image = global::HDVC.Properties.Resources.line_short1;
            this.pictureBoxToolbarSeparate2.Name = "pictureBoxToolbarSeparate2";
            this.pictureBoxToolbarSeparate2.NormalImage = null;
            this.pictureBoxToolbarSeparate2.SelectImage = null;
            this.pictureBoxToolbarSeparate2.TabStop = false;
            this.pictureBoxToolbarSeparate2.Tag = "-1";
            // 
            // pictureBoxToolbarB3Info
            // 
            this.pictureBoxToolbarB3Info.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarB3Info.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarB3Info, "pictureBoxToolbarB3Info");
            this.pictureBoxToolbarB3Info.FocusImage = global::HDVC.Properties.Resources.icon_info_focus;
            this.pictureBoxToolbarB3Info.GrayoutImage = global::HDVC.Properties.Resources.icon_info_grayout;
            this.pictureBoxToolbarB3Info.Image = global::HDVC.Properties.Resources.icon_info_keyoff;
            this.pictureBoxToolbarB3Info.Name = "pictureBoxToolbarB3Info";
            this.pictureBoxToolbarB3Info.NormalImage = global::HDVC.Properties.Resources.icon_info_keyoff;
            this.pictureBoxToolbarB3Info.SelectImage = global::HDVC.Properties.Resources.icon_info_keyon;
            this.pictureBoxToolbarB3Info.TabStop = false;
            this.pictureBoxToolbarB3Info.Tag = "2";
            this.pictureBoxToolbarB3Info.Click += new System.EventHandler(this.pictureBoxToolbarB3Info_Click);
            this.pictureBoxToolbarB3Info.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB3Info_MouseUp);
            // 
            // pictureBoxToolbarB4MicMute
            // 
            this.pictureBoxToolbarB4MicMute.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarB4MicMute.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarB4MicMute, "pictureBoxToolbarB4MicMute");
            this.pictureBoxToolbarB4MicMute.FocusImage = global::HDVC.Properties.Resources.icon_mic_mute_focus;
            this.pictureBoxToolbarB4MicMute.GrayoutImage = global::HDVC.Properties.Resources.icon_mic_mute_grayout;
            this.pictureBoxToolbarB4MicMute.Image = global::HDVC.Properties.Resources.icon_mic_mute_keyoff;
            this.pictureBoxToolbarB4MicMute.Name = "pictureBoxToolbarB4MicMute";
            this.pictureBoxToolbarB4MicMute.NormalImage = global::HDVC.Properties.Resources.icon_mic_mute_keyoff;
            this.pictureBoxToolbarB4MicMute.SelectImage = global::HDVC.Properties.Resources.icon_mic_mute_keyon;
            this.pictureBoxToolbarB4MicMute.TabStop = false;
            this.pictureBoxToolbarB4MicMute.Tag = "3";
            this.pictureBoxToolbarB4MicMute.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB4MicMute_MouseUp);
            // 
            // pictureBoxToolbarSeparate4
            // 
            this.pictureBoxToolbarSeparate4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarSeparate4.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate4, "pictureBoxToolbarSeparate4");
            this.pictureBoxToolbarSeparate4.FocusImage = null;
            this.pictureBoxToolbarSeparate4.GrayoutImage = null;
            this.pictureBoxToolbarSeparate4.Image = global::HDVC.Properties.Resources.line_short1;
            this.pictureBoxToolbarSeparate4.Name = "pictureBoxToolbarSeparate4";
            this.pictureBoxToolbarSeparate4.NormalImage = null;
            this.pictureBoxToolbarSeparate4.SelectImage = null;
            this.pictureBoxToolbarSeparate4.TabStop = false;
            this.pictureBoxToolbarSeparate4.Tag = "-1";
            // 
            // pictureBoxToolbarB5MicVolume
            // 
            this.pictureBoxToolbarB5MicVolume.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarB5MicVolume.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarB5MicVolume, "pictureBoxToolbarB5MicVolume");
            this.pictureBoxToolbarB5MicVolume.FocusImage = global::HDVC.Properties.Resources.icon_mic_volume_focus;
            this.pictureBoxToolbarB5MicVolume.GrayoutImage = global::HDVC.Properties.Resources.icon_mic_volume_grayout;
            this.pictureBoxToolbarB5MicVolume.Image = global::HDVC.Properties.Resources.icon_mic_volume_keyoff;
            this.pictureBoxToolbarB5MicVolume.Name = "pictureBoxToolbarB5MicVolume";
            this.pictureBoxToolbarB5MicVolume.NormalImage = global::HDVC.Properties.Resources.icon_mic_volume_keyoff;
            this.pictureBoxToolbarB5MicVolume.SelectImage = global::HDVC.Properties.Resources.icon_mic_volume_keyon;
            this.pictureBoxToolbarB5MicVolume.TabStop = false;
            this.pictureBoxToolbarB5MicVolume.Tag = "4";
            this.pictureBoxToolbarB5MicVolume.MouseEnter += new System.EventHandler(this.pictureBoxToolbarB5MicVolume_MouseEnter);
            this.pictureBoxToolbarB5MicVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB5MicVolume_MouseUp);
            // 
            // pictureBoxToolbarSeparate5
            // 
            this.pictureBoxToolbarSeparate5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarSeparate5.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate5, "pictureBoxToolbarSeparate5");
            this.pictureBoxToolbarSeparate5.FocusImage = null;
            this.pictureBoxToolbarSeparate5.GrayoutImage = null;
            this.pictureBoxToolbarSeparate5.Image = global::HDVC.Properties.Resources.line_short1;
            this.pictureBoxToolbarSeparate5.Name = "pictureBoxToolbarSeparate5";
            this.pictureBoxToolbarSeparate5.NormalImage = null;
            this.pictureBoxToolbarSeparate5.SelectImage = null;
            this.pictureBoxToolbarSeparate5.TabStop = false;
            this.pictureBoxToolbarSeparate5.Tag = "-1";
            // 
            // pictureBoxToolbarB6Speaker
            // 
            this.pictureBoxToolbarB6Speaker.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarB6Speaker.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarB6Speaker, "pictureBoxToolbarB6Speaker");
            this.pictureBoxToolbarB6Speaker.FocusImage = global::HDVC.Properties.Resources.icon_sp_volume_focus;
            this.pictureBoxToolbarB6Speaker.GrayoutImage = global::HDVC.Properties.Resources.icon_sp_volume_grayout;
            this.pictureBoxToolbarB6Speaker.Image = global::HDVC.Properties.Resources.icon_sp_volume_keyoff;
            this.pictureBoxToolbarB6Speaker.Name = "pictureBoxToolbarB6Speaker";
            this.pictureBoxToolbarB6Speaker.NormalImage = global::HDVC.Properties.Resources.icon_sp_volume_keyoff;
            this.pictureBoxToolbarB6Speaker.SelectImage = global::HDVC.Properties.Resources.icon_sp_volume_keyon;
            this.pictureBoxToolbarB6Speaker.TabStop = false;
            this.pictureBoxToolbarB6Speaker.Tag = "5";
            this.pictureBoxToolbarB6Speaker.MouseEnter += new System.EventHandler(this.pictureBoxToolbarB6Speaker_MouseEnter);
            this.pictureBoxToolbarB6Speaker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB6Speaker_MouseUp);
            // 
            // pictureBoxToolbarSeparate6
            // 
            this.pictureBoxToolbarSeparate6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarSeparate6.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate6, "pictureBoxToolbarSeparate6");
            this.pictureBoxToolbarSeparate6.FocusImage = null;
            this.pictureBoxToolbarSeparate6.GrayoutImage = null;
            this.pictureBoxToolbarSeparate6.Image = global::HDVC.Properties.Resources.line_short1;
            this.pictureBoxToolbarSeparate6.Name = "pictureBoxToolbarSeparate6";
            this.pictureBoxToolbarSeparate6.NormalImage = null;
            this.pictureBoxToolbarSeparate6.SelectImage = null;
            this.pictureBoxToolbarSeparate6.TabStop = false;
            this.pictureBoxToolbarSeparate6.Tag = "-1";
            // 
            // pictureBoxToolbarB7CamMute
            // 
            this.pictureBoxToolbarB7CamMute.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarB7CamMute.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarB7CamMute, "pictureBoxToolbarB7CamMute");
            this.pictureBoxToolbarB7CamMute.FocusImage = global::HDVC.Properties.Resources.icon_cam_mute_focus;
            this.pictureBoxToolbarB7CamMute.GrayoutImage = global::HDVC.Properties.Resources.icon_cam_mute_grayout;
            this.pictureBoxToolbarB7CamMute.Image = global::HDVC.Properties.Resources.icon_cam_mute_keyoff;
            this.pictureBoxToolbarB7CamMute.Name = "pictureBoxToolbarB7CamMute";
            this.pictureBoxToolbarB7CamMute.NormalImage = global::HDVC.Properties.Resources.icon_cam_mute_keyoff;
            this.pictureBoxToolbarB7CamMute.SelectImage = global::HDVC.Properties.Resources.icon_cam_mute_keyon;
            this.pictureBoxToolbarB7CamMute.TabStop = false;
            this.pictureBoxToolbarB7CamMute.Tag = "6";
            this.pictureBoxToolbarB7CamMute.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB7CamMute_MouseUp);
            // 
            // pictureBoxToolbarB8Setting
            // 
            this.pictureBoxToolbarB8Setting.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarB8Setting.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarB8Setting, "pictureBoxToolbarB8Setting");
            this.pictureBoxToolbarB8Setting.FocusImage = global::HDVC.Properties.Resources.icon_setting_focus;
            this.pictureBoxToolbarB8Setting.GrayoutImage = global::HDVC.Properties.Resources.icon_setting_grayout;
            this.pictureBoxToolbarB8Setting.Image = global::HDVC.Properties.Resources.icon_setting_keyoff;
            this.pictureBoxToolbarB8Setting.Name = "pictureBoxToolbarB8Setting";
            this.pictureBoxToolbarB8Setting.NormalImage = global::HDVC.Properties.Resources.icon_setting_keyoff;
            this.pictureBoxToolbarB8Setting.SelectImage = global::HDVC.Properties.Resources.icon_setting_keyon;
            this.pictureBoxToolbarB8Setting.TabStop = false;
            this.pictureBoxToolbarB8Setting.Tag = "7";
            this.pictureBoxToolbarB8Setting.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB8Setting_MouseUp);
            // 
            // pictureBoxToolbarSeparate8
            // 
            this.pictureBoxToolbarSeparate8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarSeparate8.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate8, "pictureBoxToolbarSeparate8");
            this.pictureBoxToolbarSeparate8.FocusImage = null;
            this.pictureBoxToolbarSeparate8.GrayoutImage = null;
            this.pictureBoxToolbarSeparate8.Image = global::HDVC.Properties.Resources.line_short1;
            this.pictureBoxToolbarSeparate8.Name = "pictureBoxToolbarSeparate8";
            this.pictureBoxToolbarSeparate8.NormalImage = null;
            this.pictureBoxToolbarSeparate8.SelectImage = null;
            this.pictureBoxToolbarSeparate8.TabStop = false;
            this.pictureBoxToolbarSeparate8.Tag = "-1";
            // 
            // pictureBoxToolbarB9Menu
            // 
            this.pictureBoxToolbarB9Menu.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarB9Menu.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarB9Menu, "pictureBoxToolbarB9Menu");
            this.pictureBoxToolbarB9Menu.FocusImage = global::HDVC.Properties.Resources.icon_menu_focus;
            this.pictureBoxToolbarB9Menu.GrayoutImage = global::HDVC.Properties.Resources.icon_menu_grayout;
            this.pictureBoxToolbarB9Menu.Image = global::HDVC.Properties.Resources.icon_menu_keyoff;
            this.pictureBoxToolbarB9Menu.Name = "pictureBoxToolbarB9Menu";
            this.pictureBoxToolbarB9Menu.NormalImage = global::HDVC.Properties.Resources.icon_menu_keyoff;
            this.pictureBoxToolbarB9Menu.SelectImage = global::HDVC.Properties.Resources.icon_menu_keyon;
            this.pictureBoxToolbarB9Menu.TabStop = false;
            this.pictureBoxToolbarB9Menu.Tag = "8";
            this.pictureBoxToolbarB9Menu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB9Menu_MouseDown);
            this.pictureBoxToolbarB9Menu.MouseEnter += new System.EventHandler(this.pictureBoxToolbarB9Menu_MouseEnter);
            this.pictureBoxToolbarB9Menu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB9Menu_MouseUp);
            // 
            // pictureBoxToolbarB10TalkOff
            // 
            this.pictureBoxToolbarB10TalkOff.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarB10TalkOff.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarB10TalkOff, "pictureBoxToolbarB10TalkOff");
            this.pictureBoxToolbarB10TalkOff.FocusImage = global::HDVC.Properties.Resources.icon_talk_off_focus;
            this.pictureBoxToolbarB10TalkOff.GrayoutImage = global::HDVC.Properties.Resources.icon_talk_off_grayout;
            this.pictureBoxToolbarB10TalkOff.Image = global::HDVC.Properties.Resources.icon_talk_off_keyoff;
            this.pictureBoxToolbarB10TalkOff.Name = "pictureBoxToolbarB10TalkOff";
            this.pictureBoxToolbarB10TalkOff.NormalImage = global::HDVC.Properties.Resources.icon_talk_off_keyoff;
            this.pictureBoxToolbarB10TalkOff.SelectImage = global::HDVC.Properties.Resources.icon_talk_off_keyon;
            this.pictureBoxToolbarB10TalkOff.TabStop = false;
            this.pictureBoxToolbarB10TalkOff.Tag = "9";
            this.pictureBoxToolbarB10TalkOff.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxToolbarB10TalkOff_MouseUp);
            // 
            // pixtureBoxToolbarB1ViewFull
            // 
            this.pixtureBoxToolbarB1ViewFull.BackColor = System.Drawing.Color.Transparent;
            this.pixtureBoxToolbarB1ViewFull.DialerHeaderButton = false;
            resources.ApplyResources(this.pixtureBoxToolbarB1ViewFull, "pixtureBoxToolbarB1ViewFull");
            this.pixtureBoxToolbarB1ViewFull.FocusImage = global::HDVC.Properties.Resources.icon_view_all_focus;
            this.pixtureBoxToolbarB1ViewFull.GrayoutImage = global::HDVC.Properties.Resources.icon_view_all_grayout;
            this.pixtureBoxToolbarB1ViewFull.Image = global::HDVC.Properties.Resources.icon_view_all_keyoff;
            this.pixtureBoxToolbarB1ViewFull.Name = "pixtureBoxToolbarB1ViewFull";
            this.pixtureBoxToolbarB1ViewFull.NormalImage = global::HDVC.Properties.Resources.icon_view_all_keyoff;
            this.pixtureBoxToolbarB1ViewFull.SelectImage = global::HDVC.Properties.Resources.icon_view_all_keyon;
            this.pixtureBoxToolbarB1ViewFull.TabStop = false;
            this.pixtureBoxToolbarB1ViewFull.Tag = "0";
            this.pixtureBoxToolbarB1ViewFull.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pixtureBoxToolbarB1ViewFull_MouseUp);
            // 
            // pictureBoxToolbarSeparate3
            // 
            this.pictureBoxToolbarSeparate3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarSeparate3.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate3, "pictureBoxToolbarSeparate3");
            this.pictureBoxToolbarSeparate3.FocusImage = null;
            this.pictureBoxToolbarSeparate3.GrayoutImage = null;
            this.pictureBoxToolbarSeparate3.Image = global::HDVC.Properties.Resources.line_high1;
            this.pictureBoxToolbarSeparate3.Name = "pictureBoxToolbarSeparate3";
            this.pictureBoxToolbarSeparate3.NormalImage = null;
            this.tableLayoutPanelToolbar.SetRowSpan(this.pictureBoxToolbarSeparate3, 3);
            this.pictureBoxToolbarSeparate3.SelectImage = null;
            this.pictureBoxToolbarSeparate3.TabStop = false;
            this.pictureBoxToolbarSeparate3.Tag = "-1";
            // 
            // pictureBoxToolbarSeparate9
            // 
            this.pictureBoxToolbarSeparate9.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarSeparate9.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate9, "pictureBoxToolbarSeparate9");
            this.pictureBoxToolbarSeparate9.FocusImage = null;
            this.pictureBoxToolbarSeparate9.GrayoutImage = null;
            this.pictureBoxToolbarSeparate9.Image = global::HDVC.Properties.Resources.line_high1;
            this.pictureBoxToolbarSeparate9.Name = "pictureBoxToolbarSeparate9";
            this.pictureBoxToolbarSeparate9.NormalImage = null;
            this.tableLayoutPanelToolbar.SetRowSpan(this.pictureBoxToolbarSeparate9, 3);
            this.pictureBoxToolbarSeparate9.SelectImage = null;
            this.pictureBoxToolbarSeparate9.TabStop = false;
            this.pictureBoxToolbarSeparate9.Tag = "-1";
            // 
            // pictureBoxToolbarSeparate7
            // 
            this.pictureBoxToolbarSeparate7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxToolbarSeparate7.DialerHeaderButton = false;
            resources.ApplyResources(this.pictureBoxToolbarSeparate7, "pictureBoxToolbarSeparate7");
            this.pictureBoxToolbarSeparate7.FocusImage = null;
            this.pictureBoxToolbarSeparate7.GrayoutImage = null;
            this.pictureBoxToolbarSeparate7.Image = global::HDVC.Properties.Resources.line_high1;
            this.pictureBoxToolbarSeparate7.Name = "pictureBoxToolbarSeparate7";
            this.pictureBoxToolbarSeparate7.NormalImage = null;
            this.tableLayoutPanelToolbar.SetRowSpan(this.pictureBoxToolbarSeparate7, 3);
            this.pictureBoxToolbarSeparate7.SelectImage = null;
            this.pictureBoxToolbarSeparate7.TabStop = false;
            this.pictureBoxToolbarSeparate7.Tag = "-1";
            // 
            // labelDurationTime
            // 
            resources.ApplyResources(this.labelDurationTime, "labelDurationTime");
            this.labelDurationTime.BackColor = System.Drawing.Color.Transparent;
            this.labelDurationTime.ForeColor = System.Drawing.Color.White;
            this.labelDurationTime.Name = "labelDurationTime";
            this.labelDurationTime.Tag = "0";
            // 
            // panelTsunagaru
            // 
            this.panelTsunagaru.BackColor = System.Drawing.Color.Black;
            this.panelTsunagaru.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTsunagaru.Controls.Add(this.tableLayoutPanelHeaderStatus);
            this.panelTsunagaru.Controls.Add(this.tableLayoutPanelTsunagaruHeaderButton);
            resources.ApplyResources(this.panelTsunagaru, "panelTsunagaru");
            this.panelTsunagaru.Name = "panelTsunagaru";
            // 
            // tableLayoutPanelHeaderStatus
            // 
            this.tableLayoutPanelHeaderStatus.Controls.Add(this.pictureBoxHDVCIcon, 1, 1);
            this.tableLayoutPanelHeaderStatus.Controls.Add(this.pictureBoxModeIcon, 3, 1);
            this.tableLayoutPanelHeaderStatus.Controls.Add(this.pictureBoxReadyIcon, 5, 1);
            resources.ApplyResources(this.tableLayoutPanelHeaderStatus, "tableLayoutPanelHeaderStatus");
            this.tableLayoutPanelHeaderStatus.Name = "tableLayoutPanelHeaderStatus";
            this.tableLayoutPanelHeaderStatus.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxTsunagaruHeaderStatus_MouseClick);
            // 
            // pictureBoxHDVCIcon
            // 
            this.pictureBoxHDVCIcon.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxHDVCIcon, "pictureBoxHDVCIcon");
            this.pictureBoxHDVCIcon.Image = global::HDVC.Properties.Resources.icon_4;
            this.pictureBoxHDVCIcon.Name = "pictureBoxHDVCIcon";
            this.pictureBoxHDVCIcon.TabStop = false;
            // 
            // pictureBoxModeIcon
            // 
            this.pictureBoxModeIcon.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxModeIcon, "pictureBoxModeIcon");
            this.pictureBoxModeIcon.Image = global::HDVC.Properties.Resources.icon_4_2;
            this.pictureBoxModeIcon.Name = "pictureBoxModeIcon";
            this.pictureBoxModeIcon.TabStop = false;
            // 
            // pictureBoxReadyIcon
            // 
            this.pictureBoxReadyIcon.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxReadyIcon, "pictureBoxReadyIcon");
            this.pictureBoxReadyIcon.Image = global::HDVC.Properties.Resources.icon_5;
            this.pictureBoxReadyIcon.Name = "pictureBoxReadyIcon";
            this.pictureBoxReadyIcon.TabStop = false;
            // 
            // tableLayoutPanelTsunagaruHeaderButton
            // 
            this.tableLayoutPanelTsunagaruHeaderButton.BackColor = System.Drawing.Color.DarkGray;
            this.tableLayoutPanelTsunagaruHeaderButton.Controls.Add(this.pictureBoxTsunagaruDialer, 0, 0);
            this.tableLayoutPanelTsunagaruHeaderButton.Controls.Add(this.pictureBoxTsunagaruHistory, 1, 0);
            this.tableLayoutPanelTsunagaruHeaderButton.Controls.Add(this.pictureBoxTsunagaruAddressBook, 2, 0);
            resources.ApplyResources(this.tableLayoutPanelTsunagaruHeaderButton, "tableLayoutPanelTsunagaruHeaderButton");
            this.tableLayoutPanelTsunagaruHeaderButton.Name = "tableLayoutPanelTsunagaruHeaderButton";
            // 
            // pictureBoxTsunagaruDialer
            // 
            this.pictureBoxTsunagaruDialer.FocusImage = global::HDVC.Properties.Resources.tab_1_b;
            this.pictureBoxTsunagaruDialer.GrayoutImage = null;
            this.pictureBoxTsunagaruDialer.Image = global::HDVC.Properties.Resources.tab_1_a;
            resources.ApplyResources(this.pictureBoxTsunagaruDialer, "pictureBoxTsunagaruDialer");
            this.pictureBoxTsunagaruDialer.Name = "pictureBoxTsunagaruDialer";
            this.pictureBoxTsunagaruDialer.NormalImage = global::HDVC.Properties.Resources.tab_1_a;
            this.pictureBoxTsunagaruDialer.SelectImage = global::HDVC.Properties.Resources.tab_1_c;
            this.pictureBoxTsunagaruDialer.TabStop = false;
            this.pictureBoxTsunagaruDialer.DialerHeaderButton = true;
            this.pictureBoxTsunagaruDialer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxTsunagaruDialer_MouseDown);
            // 
            // pictureBoxTsunagaruHistory
            // 
            this.pictureBoxTsunagaruHistory.FocusImage = global::HDVC.Properties.Resources.tab_2_b;
            this.pictureBoxTsunagaruHistory.GrayoutImage = null;
            this.pictureBoxTsunagaruHistory.Image = global::HDVC.Properties.Resources.tab_2_a;
            resources.ApplyResources(this.pictureBoxTsunagaruHistory, "pictureBoxTsunagaruHistory");
            this.pictureBoxTsunagaruHistory.Name = "pictureBoxTsunagaruHistory";
            this.pictureBoxTsunagaruHistory.NormalImage = global::HDVC.Properties.Resources.tab_2_a;
            this.pictureBoxTsunagaruHistory.SelectImage = global::HDVC.Properties.Resources.tab_2_c;
            this.pictureBoxTsunagaruHistory.TabStop = false;
            this.pictureBoxTsunagaruHistory.DialerHeaderButton = true;
            this.pictureBoxTsunagaruHistory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxTsunagaruHistory_MouseDown);
            // 
            // pictureBoxTsunagaruAddressBook
            // 
            this.pictureBoxTsunagaruAddressBook.FocusImage = global::HDVC.Properties.Resources.tab_3_b;
            this.pictureBoxTsunagaruAddressBook.GrayoutImage = null;
            this.pictureBoxTsunagaruAddressBook.Image = global::HDVC.Properties.Resources.tab_3_a;
            resources.ApplyResources(this.pictureBoxTsunagaruAddressBook, "pictureBoxTsunagaruAddressBook");
            this.pictureBoxTsunagaruAddressBook.Name = "pictureBoxTsunagaruAddressBook";
            this.pictureBoxTsunagaruAddressBook.NormalImage = global::HDVC.Properties.Resources.tab_3_a;
            this.pictureBoxTsunagaruAddressBook.SelectImage = global::HDVC.Properties.Resources.tab_3_c;
            this.pictureBoxTsunagaruAddressBook.TabStop = false;
            this.pictureBoxTsunagaruAddressBook.DialerHeaderButton = true;
            this.pictureBoxTsunagaruAddressBook.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxTsunagaruAddressBook_MouseDown);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            resources.ApplyResources(this.testToolStripMenuItem, "testToolStripMenuItem");
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // testManualanswerToolStripMenuItem
            // 
            this.testManualanswerToolStripMenuItem.Name = "testManualanswerToolStripMenuItem";
            resources.ApplyResources(this.testManualanswerToolStripMenuItem, "testManualanswerToolStripMenuItem");
            this.testManualanswerToolStripMenuItem.Click += new System.EventHandler(this.testManualanswerToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // testGUIInformationToolStripMenuItem
            // 
            this.testGUIInformationToolStripMenuItem.Name = "testGUIInformationToolStripMenuItem";
            resources.ApplyResources(this.testGUIInformationToolStripMenuItem, "testGUIInformationToolStripMenuItem");
            this.testGUIInformationToolStripMenuItem.Click += new System.EventHandler(this.testGUIInformationToolStripMenuItem_Click);
            // 
            // testNotReadyToolStripMenuItem
            // 
            this.testNotReadyToolStripMenuItem.Name = "testNotReadyToolStripMenuItem";
            resources.ApplyResources(this.testNotReadyToolStripMenuItem, "testNotReadyToolStripMenuItem");
            this.testNotReadyToolStripMenuItem.Click += new System.EventHandler(this.testNotReadyToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // saveHistoryDataOver300ToolStripMenuItem
            // 
            this.saveHistoryDataOver300ToolStripMenuItem.Name = "saveHistoryDataOver300ToolStripMenuItem";
            resources.ApplyResources(this.saveHistoryDataOver300ToolStripMenuItem, "saveHistoryDataOver300ToolStripMenuItem");
            this.saveHistoryDataOver300ToolStripMenuItem.Click += new System.EventHandler(this.saveHistoryDataOver300ToolStripMenuItem_Click);
            // 
            // saveAddressBookOver100ToolStripMenuItem
            // 
            this.saveAddressBookOver100ToolStripMenuItem.Name = "saveAddressBookOver100ToolStripMenuItem";
            resources.ApplyResources(this.saveAddressBookOver100ToolStripMenuItem, "saveAddressBookOver100ToolStripMenuItem");
            this.saveAddressBookOver100ToolStripMenuItem.Click += new System.EventHandler(this.saveAddressBookOver100ToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testToolStripMenuItem,
            this.testManualanswerToolStripMenuItem,
            this.toolStripSeparator1,
            this.testGUIInformationToolStripMenuItem,
            this.testNotReadyToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveHistoryDataOver300ToolStripMenuItem,
            this.saveAddressBookOver100ToolStripMenuItem,
            this.testCancelToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // testCancelToolStripMenuItem
            // 
            this.testCancelToolStripMenuItem.Name = "testCancelToolStripMenuItem";
            resources.ApplyResources(this.testCancelToolStripMenuItem, "testCancelToolStripMenuItem");
            this.testCancelToolStripMenuItem.Click += new System.EventHandler(this.testCancelToolStripMenuItem_Click);
            // 
            // test1ToolStripMenuItem
            // 
            this.test1ToolStripMenuItem.Name = "test1ToolStripMenuItem";
            resources.ApplyResources(this.test1ToolStripMenuItem, "test1ToolStripMenuItem");
            // 
            // MainHDVC
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.panelBackGround);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.Name = "MainHDVC";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainHDVC_FormClosing);
            this.Load += new System.EventHandler(this.MainHDVC_Load);
            this.Shown += new System.EventHandler(this.MainHDVC_Shown);
            this.LocationChanged += new System.EventHandler(this.MainHDVC_LocationChanged);
            this.Resize += new System.EventHandler(this.MainHDVC_Resize);
            this.panelBackGround.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.tableLayoutPanelStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS6Network)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS4Lock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS3Cam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS2Speaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS1Micro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusS5DualStream)).EndInit();
            this.tableLayoutPanelToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB11ImgSourceChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixtureBoxToolbarB2Help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB3Info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB4MicMute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB5MicVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB6Speaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB7CamMute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB8Setting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB9Menu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarB10TalkOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pixtureBoxToolbarB1ViewFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxToolbarSeparate7)).EndInit();
            this.panelTsunagaru.ResumeLayout(false);
            this.tableLayoutPanelHeaderStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHDVCIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxModeIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReadyIcon)).EndInit();
            this.tableLayoutPanelTsunagaruHeaderButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTsunagaruDialer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTsunagaruHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTsunagaruAddressBook)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
