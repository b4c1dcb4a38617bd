/*
 * Shows a full-screen, borderless page with a header, a read-only scrolling notice box and a Back
 * button. The constructor creates the controls, fills in their localized texts and the notice,
 * then sizes and places them against DesignInfo. The notice is an optional localized update
 * message followed by ServiceManager.NoticeInfo. A white separator under the header is drawn in
 * Paint from four fields that SetupColumnTableLayoutPanel computes during layout and again on
 * every Resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms.Common;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Notification page: shows the notice the service sent with the provisioning data, and that
    /// an update is available when a newer version was found.
    /// </summary>
    public class SettingNoticeInfo : Form
    {
        /// <summary>
        /// Endpoints of the separator line, read by Paint; m_Y1 also fixes the top of the notice
        /// box.
        /// </summary>
        private int m_X1;
        private int m_Y1;
        private int m_X2;
        private int m_Y2;

        private IContainer components;
        private Label labelHeader;
        private TextBox textBoxNotice;
        private Button buttonBack;

        public SettingNoticeInfo()
        {
            InitializeComponent();
            LoadLocalizeString();
            SetupMainLayout();
        }

        private void SetupMainLayout()
        {
            Size = DesignInfo.DisplayArea.FullSize;

            labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            labelHeader.Width = ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            // Must run before the notice box is placed, because the box's top is computed from
            // m_Y1.
            SetupColumnTableLayoutPanel();

            buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // Back is placed before the notice box, because the box's height reaches down to
            // buttonBack.Top.
            buttonBack.Location = new Point(ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonBack.Width, ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);

            // The notice fills the space between the separator line and the button.
            textBoxNotice.Location = new Point(DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            textBoxNotice.Size = new Size(ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2, buttonBack.Top - DesignInfo.VER_CONTROLS_DISTANCE - textBoxNotice.Top);
        }

        private void LoadLocalizeString()
        {
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_NOTICE_FROM_NAT_SERVICE");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");

            // The update notice comes first, then the service's own notice. A text box needs
            // CR LF line breaks, so bare LF breaks from the server are converted.
            string notice = "";
            if (ServiceManager.HasNewVersion)
            {
                notice = GUIDataManager.LocalizeManager.GetString("TXT_NOTICE_NEW_VERSION") + Environment.NewLine + Environment.NewLine;
            }
            // CR LF pairs are first reduced to LF so that the second step does not turn them into
            // CR CR LF; for example "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc".
            notice += ServiceManager.NoticeInfo.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            textBoxNotice.Text = notice;

            GUIHelper.SetFont(this);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            Close();
        }

        private void SettingNoticeInfo_Load(object sender, EventArgs e)
        {
            Focus();
            // Back is the page's only button and takes the focus, since the notice box is
            // read-only.
            ActiveControl = buttonBack;
        }

        private void SettingNoticeInfo_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Color.White);
            e.Graphics.DrawLine(pen, m_X1, m_Y1, m_X2, m_Y2);
            pen.Dispose();
        }

        private void SettingNoticeInfo_Resize(object sender, EventArgs e)
        {
            // Only the line endpoints are recomputed; the notice box keeps the size
            // SetupMainLayout gave it, and Back follows its bottom-right anchor.
            SetupColumnTableLayoutPanel();
        }

        /// <summary>
        /// The separator line under the header follows the client width.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            // These are integer halves of the padding: a padding of 15 would give 7, so on a
            // client 530 wide the line would run from x 7 to x 523, level at m_Y1.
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
        /// The texts, sizes and positions set here are replaced by the constructor's later steps;
        /// AutoScaleMode None keeps the form from scaling its controls itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new Label();
            this.textBoxNotice = new TextBox();
            this.buttonBack = new Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = Color.White;
            this.labelHeader.Location = new Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(506, 17);
            this.labelHeader.TabIndex = 2;
            this.labelHeader.Text = "NAT TRAVERSAL SERVICE NOTICE";
            this.labelHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxNotice
            // 
            this.textBoxNotice.BackColor = Color.Black;
            this.textBoxNotice.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxNotice.ForeColor = Color.White;
            this.textBoxNotice.Location = new Point(15, 47);
            this.textBoxNotice.Multiline = true;
            this.textBoxNotice.Name = "textBoxNotice";
            this.textBoxNotice.ReadOnly = true;
            this.textBoxNotice.ScrollBars = ScrollBars.Vertical;
            this.textBoxNotice.Size = new Size(500, 280);
            this.textBoxNotice.TabIndex = 1;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonBack.BackColor = SystemColors.Control;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.Location = new Point(433, 351);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(85, 26);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // SettingNoticeInfo
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(530, 389);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.textBoxNotice);
            this.Controls.Add(this.buttonBack);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SettingNoticeInfo";
            this.Text = "SettingNoticeInfo";
            this.Load += new EventHandler(this.SettingNoticeInfo_Load);
            this.Paint += new PaintEventHandler(this.SettingNoticeInfo_Paint);
            this.Resize += new EventHandler(this.SettingNoticeInfo_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
