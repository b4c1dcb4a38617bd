/*
 * Shows open-source license text assembled from localized strings in a rich text box above a Back
 * button. The constructor lays out the controls and fills the text; resizing reruns the layout,
 * and Back returns the main GUI to the dialer status and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms.Common;

namespace HDVC.Forms.Setting
{
    public partial class SettingOSSInfo : Form
    {
        #region constructor

        public SettingOSSInfo()
        {
            InitializeComponent();
            SetupMainLayout();
            LoadLocalizeString();
        }
        #endregion

        #region private method

        private void SetupMainLayout()
        {
            this.buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // Back is pinned to the bottom-right corner and the text box fills the space above it;
            // with a 600x400 client area, paddings of 10, a 100x40 button and a control gap of 8,
            // Back goes to (490, 350) and the box is 580 wide by 350 - 10 - 8 = 332 high.
            this.buttonBack.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonBack.Width,
                                                 this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - this.buttonBack.Height);
            this.richTextBoxLicenseInfo.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            this.richTextBoxLicenseInfo.Size = new Size(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2,
                                                        this.buttonBack.Top - this.richTextBoxLicenseInfo.Top - DesignInfo.VER_CONTROLS_DISTANCE);

        }

        /// <summary>
        /// Builds the text in a fixed order, with one, two or three line breaks between groups;
        /// each += reassigns the whole Text, so every line appends to what the earlier lines set.
        /// </summary>
        private void LoadLocalizeString()
        {
            this.richTextBoxLicenseInfo.Text = GUIDataManager.LocalizeManager.GetString("MSG_OSS1_001");
            this.richTextBoxLicenseInfo.Text += Environment.NewLine;
            this.richTextBoxLicenseInfo.Text += GUIDataManager.LocalizeManager.GetString("MSG_OSS1_002");
            this.richTextBoxLicenseInfo.Text += Environment.NewLine;
            this.richTextBoxLicenseInfo.Text += GUIDataManager.LocalizeManager.GetString("MSG_OSS1_003");
            this.richTextBoxLicenseInfo.Text += Environment.NewLine + Environment.NewLine;
            this.richTextBoxLicenseInfo.Text += GUIDataManager.LocalizeManager.GetString("MSG_OSS1_004");
            this.richTextBoxLicenseInfo.Text += Environment.NewLine;
            this.richTextBoxLicenseInfo.Text += GUIDataManager.LocalizeManager.GetString("MSG_OSS1_005");
            this.richTextBoxLicenseInfo.Text += Environment.NewLine + Environment.NewLine;

            this.richTextBoxLicenseInfo.Text += GUIDataManager.LocalizeManager.GetString("MSG_OSS2_001");
            this.richTextBoxLicenseInfo.Text += Environment.NewLine + Environment.NewLine + Environment.NewLine;

            this.richTextBoxLicenseInfo.Text += GUIDataManager.LocalizeManager.GetString("MSG_OSS2_002");
            this.richTextBoxLicenseInfo.Text += Environment.NewLine + Environment.NewLine + Environment.NewLine;
            this.richTextBoxLicenseInfo.Text += GUIDataManager.LocalizeManager.GetString("MSG_OSS2_003");
            this.richTextBoxLicenseInfo.Text += Environment.NewLine + Environment.NewLine;
            this.richTextBoxLicenseInfo.Text += GUIDataManager.LocalizeManager.GetString("MSG_OSS2_004");

            // The selection font is replaced with a new Font built from it only when one is
            // present; the Back handler later disposes the selection font before closing.
            Font richTextBoxFont = this.richTextBoxLicenseInfo.SelectionFont;
            if (richTextBoxFont != null)
            {
                this.richTextBoxLicenseInfo.SelectionFont = new Font(richTextBoxFont, richTextBoxFont.Style);
            }

            this.buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");
            GUIHelper.SetFont(this);
        }

        #endregion

        #region control event

        private void buttonBack_Click(object sender, EventArgs e)
        {
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            this.richTextBoxLicenseInfo.SelectionFont.Dispose();
            this.Close();
        }
        #endregion

        #region form event

        private void SettingOSSInfo_Load(object sender, EventArgs e)
        {
            this.Focus();
            this.ActiveControl = this.buttonBack;
        }

        private void SettingOSSInfo_Resize(object sender, EventArgs e)
        {
            SetupMainLayout();
        }
        #endregion
    }
}
