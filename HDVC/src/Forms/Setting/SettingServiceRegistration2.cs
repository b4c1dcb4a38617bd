/*
 * Presents the terms of use step: a header, a link that opens the terms document, an agreement
 * check box, and Back, Accept and Not accept buttons. Navigation never opens another form
 * directly. Back and Accept raise GoNextItemEvent with a step name and then close, and the
 * subscriber shows that step. Accept stays disabled until the box is checked, and Not accept
 * returns to the dialer after a confirmation. NextItem, PreviousItem and CancelQuestionID are
 * virtual, so a derived page can reuse the screen with other step names and another question.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms.Common;
using TsunagaruNET;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Licence agreement step of the service registration. The user reads the terms of use and
    /// agrees to them before the registration goes on; the next page depends on the service state
    /// that SettingServiceRegistration1 fetched.
    /// </summary>
    public class SettingServiceRegistration2 : Form
    {
        #region "Members"

        /// <summary>
        /// Receives the name of the step to show next.
        /// </summary>
        public event GoNextItemEventHandler GoNextItemEvent;

        /// <summary>
        /// Endpoints of the separator line under the header, set by SetupColumnTableLayoutPanel and
        /// read by Paint.
        /// </summary>
        private int m_X1;
        private int m_Y1;
        private int m_X2;
        private int m_Y2;

        private IContainer components;
        private Label labelHeader;
        private LinkLabel linkLabelTermDisplay;
        private CustomCheckBox checkboxAgree;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonCancel;

        #endregion

        public SettingServiceRegistration2()
        {
            // Logs the namespace, class and method name of the running code. For a constructor the
            // method name is ".ctor", and the class stays SettingServiceRegistration2 even when a
            // derived page such as SettingServiceExtension2 is being built.
            string methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");
            InitializeComponent();
            // Text is set before layout because the link label sizes itself to its text, and the
            // check box is placed under the link's Bottom.
            LoadLocalizeString();
            SetupMainLayout();
        }

        /// <summary>
        /// Address of the terms of use document for the UI culture and licence type, the same
        /// documents the terms of use page links to.
        /// </summary>
        public static string GetTermsOfUseLink()
        {
            // Chooses by culture name. For en-US, en-GB and zh-CN, the document depends on whether
            // ServiceManager.LiceseType is "0". For ja-JP, the licence type is ignored. Any other
            // culture, for example fr-FR, gets the same document as en-GB with a type other than
            // "0".
            switch (GUIDataManager.CurrentCulture)
            {
                case "en-US":
                    return (ServiceManager.LiceseType == "0") ? @"https://docs.example/terms_of_use/termsofuse_en_trial.pdf"
                                                              : @"https://docs.example/terms_of_use/termsofuse_en_us.pdf";
                case "en-GB":
                    return (ServiceManager.LiceseType == "0") ? @"https://docs.example/terms_of_use/termsofuse_en_trial.pdf"
                                                              : @"https://docs.example/terms_of_use/termsofuse_en_eu.pdf";
                case "ja-JP":
                    return @"https://support.example/products/connection-terms.html";
                case "zh-CN":
                    return (ServiceManager.LiceseType == "0") ? @"https://docs.example/terms_of_use/termsofuse_cn_trial.pdf"
                                                              : @"https://docs.example/terms_of_use/termsofuse_cn.pdf";
                default:
                    return @"https://docs.example/terms_of_use/termsofuse_en_eu.pdf";
            }
        }

        private void SetupMainLayout()
        {
            Size = DesignInfo.DisplayArea.FullSize;

            labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            labelHeader.Width = ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            SetupColumnTableLayoutPanel();

            // The link and the agreement box follow the separator line one control gap apart.
            linkLabelTermDisplay.Location = new Point(DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // The check box sits one group gap below the link, whose height comes from its auto
            // size.
            checkboxAgree.Location = new Point(DesignInfo.FORM_VER_PADING, linkLabelTermDisplay.Bottom + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE);
            checkboxAgree.Width = ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
            checkboxAgree.Height = DesignInfo.CHECKBOX_HEIGHT;

            buttonBack.Size = buttonCancel.Size = buttonNext.Size = DesignInfo.BUTTON_SIZE;

            // Buttons are placed right to left from the bottom-right corner: Not accept, Accept,
            // then Back.
            buttonCancel.Location = new Point(ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonCancel.Width, ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonCancel.Height);
            // Each button sits one button width plus HOR_3BUTTONS_DISTANCE to the left of the one
            // before it; the designer's positions 433, 325 and 217 follow the same pattern with a
            // width of 85 and a gap of 23.
            buttonNext.Location = new Point(buttonCancel.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonNext.Width, buttonCancel.Top);
            buttonBack.Location = new Point(buttonNext.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonBack.Width, buttonNext.Top);
        }

        private void LoadLocalizeString()
        {
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_LICENSE_AGREEMENT");
            linkLabelTermDisplay.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_TERMS_OF_USE_WEB");
            checkboxAgree.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_TERMS_OF_USE_ACCEPT");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_PREV");
            buttonNext.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_ACCEPT");
            buttonCancel.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_NOT_ACCEPT");
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Accept is usable only while the agreement box is checked; it starts disabled.
        /// </summary>
        private void checkboxAgree_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the box disables Accept again, so Accept can only be clicked while the
            // box is checked.
            buttonNext.Enabled = checkboxAgree.Checked;
        }

        /// <summary>
        /// The page after Accept follows the service state read on the activation key page: a
        /// terminal already registered with this key shows its registration, a terminal that must
        /// be registered again goes to the re-registration, and a new registration chooses its
        /// number.
        /// </summary>
        protected virtual string NextItem()
        {
            // Classification is read at the moment of the click; any value other than Active or
            // Reregist leads to ServiceReg3. SettingServiceExtension2 overrides this to always go
            // to ServiceExt3.
            if (ServiceManager.Classification == ServiceType.Active)
            {
                return "ServiceHasReg";
            }
            else if (ServiceManager.Classification == ServiceType.Reregist)
            {
                return "ServiceRereg";
            }
            return "ServiceReg3";
        }

        /// <summary>
        /// The page Back returns to.
        /// </summary>
        protected virtual string PreviousItem
        {
            get { return "ServiceReg1"; }
        }

        /// <summary>
        /// The question Not accept asks before it ends the flow.
        /// </summary>
        protected virtual string CancelQuestionID
        {
            get { return "MSG_M_CONF_QUIT_NAT_REGIST"; }
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            string methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");

            // With no subscriber the click does nothing and the page stays open.
            if (GoNextItemEvent != null)
            {
                GoNextItemEvent(NextItem());
                // The step name is raised before Close, so the handler runs while this page is
                // still open.
                Close();
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (GoNextItemEvent != null)
            {
                GoNextItemEvent(PreviousItem);
                Close();
            }
        }

        /// <summary>
        /// Not accepting ends the registration, back on the dialer, once the user confirms.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // CancelQuestionID selects the question text, so a derived page can ask its own; only
            // Yes leaves, and any other answer keeps the page as it is.
            if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(CancelQuestionID),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1, true, false, null) == DialogResult.Yes)
            {
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                Close();
            }
        }

        private void linkLabelTermDisplay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only a left click opens the document; other mouse buttons are ignored.
            if (MouseButtons.Left == e.Button)
            {
                // The document is opened by the system's default handler for its address.
                Process.Start(GetTermsOfUseLink());
            }
        }

        private void SettingServiceRegistration2_Load(object sender, EventArgs e)
        {
            this.Focus();
            // Focus starts on the agreement box, so the keyboard can check it at once.
            this.ActiveControl = checkboxAgree;
        }

        private void SettingServiceRegistration2_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Color.White);
            // A new pen is created and disposed on each paint.
            e.Graphics.DrawLine(pen, m_X1, m_Y1, m_X2, m_Y2);
            pen.Dispose();
        }

        private void SettingServiceRegistration2_Resize(object sender, EventArgs e)
        {
            // Only the line endpoints follow a resize; the buttons move by their bottom-right
            // anchors, and the link and check box keep their places.
            SetupColumnTableLayoutPanel();
        }

        /// <summary>
        /// The separator line under the header follows the client width.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            // The line runs from half the padding to the client width less half the padding, one
            // control gap below the header's bottom.
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Accept starts disabled here and is enabled only through checkboxAgree_CheckedChanged;
        /// the constructor's later steps replace the designer texts and positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new Label();
            this.linkLabelTermDisplay = new LinkLabel();
            this.checkboxAgree = new CustomCheckBox();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = Color.White;
            this.labelHeader.Location = new Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(506, 17);
            this.labelHeader.TabIndex = 5;
            this.labelHeader.Text = "Read the end user license agreement.";
            this.labelHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // linkLabelTermDisplay
            // 
            this.linkLabelTermDisplay.AutoSize = true;
            this.linkLabelTermDisplay.LinkColor = Color.DeepSkyBlue;
            this.linkLabelTermDisplay.Location = new Point(15, 47);
            this.linkLabelTermDisplay.Name = "linkLabelTermDisplay";
            this.linkLabelTermDisplay.Size = new Size(220, 15);
            this.linkLabelTermDisplay.TabIndex = 0;
            this.linkLabelTermDisplay.TabStop = true;
            this.linkLabelTermDisplay.Text = "License Agreement";
            this.linkLabelTermDisplay.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelTermDisplay_LinkClicked);
            // 
            // checkboxAgree
            // 
            this.checkboxAgree.FlatStyle = FlatStyle.Flat;
            this.checkboxAgree.Font = new Font("Microsoft Sans Serif", 9F);
            this.checkboxAgree.ForeColor = Color.White;
            this.checkboxAgree.Location = new Point(15, 80);
            this.checkboxAgree.Name = "checkboxAgree";
            this.checkboxAgree.Size = new Size(500, 20);
            this.checkboxAgree.TabIndex = 1;
            this.checkboxAgree.Text = "I agree to the above License Agreement";
            this.checkboxAgree.UseVisualStyleBackColor = true;
            this.checkboxAgree.CheckedChanged += new EventHandler(this.checkboxAgree_CheckedChanged);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonBack.BackColor = SystemColors.Control;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.Location = new Point(217, 351);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(85, 26);
            this.buttonBack.TabIndex = 2;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonNext.BackColor = SystemColors.Control;
            this.buttonNext.Enabled = false;
            this.buttonNext.FlatAppearance.BorderSize = 0;
            this.buttonNext.Location = new Point(325, 351);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(85, 26);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.Text = "Accept";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.BackColor = SystemColors.Control;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.Location = new Point(433, 351);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(85, 26);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Not accept";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // SettingServiceRegistration2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(530, 389);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.linkLabelTermDisplay);
            this.Controls.Add(this.checkboxAgree);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonCancel);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SettingServiceRegistration2";
            this.Text = "SettingServiceRegistration2";
            this.Load += new EventHandler(this.SettingServiceRegistration2_Load);
            this.Paint += new PaintEventHandler(this.SettingServiceRegistration2_Paint);
            this.Resize += new EventHandler(this.SettingServiceRegistration2_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
