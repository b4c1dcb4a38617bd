/*
 * Shows a security-code image, collects the code the user types and submits it for authentication.
 * Next and Reload each hand a worker method (CaptchaAuth or GetCapchaImage) to a modal
 * ProgressDialog. The worker leaves its outcome in m_connectResult, m_captchaImage and
 * m_errorCode, and the caller reads those fields once ShowDialog returns. The KeyPress and
 * TextChanged handlers share previous_text_value, so invalid input can be rolled back to the last
 * accepted text. The form ends by raising GoNextItemEvent with a step name or by setting
 * MainGUIStatus to the dialer state, and then closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;

using HDVC.Business;
using HDVC.Forms.Common;

using System.Reflection;
using System.Threading;
using TsunagaruNET;

namespace HDVC.Forms.Setting
{
    public partial class SettingServiceRelease : Form
    {
        #region Variables
        #region  Const
        private const int THISFORM_EDITBOX_WIDTH = 40;
        #endregion

        #region Events Delegate
        /// <summary>
        /// Backing delegate for GoNextItemEvent; null while nothing is subscribed, which is why
        /// buttonNext_Click checks it before invoking.
        /// </summary>
        private GoNextItemEventHandler m_goNextItemEvent;
        /// <summary>
        /// Subscription swaps the handler list without a lock: the combined delegate is stored only
        /// if m_goNextItemEvent still holds the list it was built from, otherwise the loop rebuilds
        /// from the newer list and tries again.
        /// </summary>
        public event GoNextItemEventHandler GoNextItemEvent
        {
            add
            {
                GoNextItemEventHandler prevHander;
                GoNextItemEventHandler currHander = m_goNextItemEvent;

                do
                {
                    prevHander = currHander;
                    GoNextItemEventHandler newHander = (GoNextItemEventHandler)Delegate.Combine(prevHander, value);
                    // CompareExchange returns the value it found; when that equals prevHander the
                    // store happened and the loop exits.
                    currHander = Interlocked.CompareExchange(ref m_goNextItemEvent, newHander, prevHander);
                }
                while (currHander != prevHander);
            }
            remove
            {
                GoNextItemEventHandler prevHander;
                GoNextItemEventHandler currHander = m_goNextItemEvent;

                do
                {
                    prevHander = currHander;
                    GoNextItemEventHandler newHander = (GoNextItemEventHandler)Delegate.Remove(prevHander, value);
                    // Removing a handler that is not in the list returns the list unchanged, so
                    // the loop still finishes after one successful exchange.
                    currHander = Interlocked.CompareExchange(ref m_goNextItemEvent, newHander, prevHander);
                }
                while (currHander != prevHander);
            }
        }
        #endregion 

        #region Variables
        /// <summary>
        /// Outcome of the last background call: -1 means it succeeded, and any other value is an
        /// error code for ErrorManager.ShowError. CaptchaAuth and GetCapchaImage both write it.
        /// </summary>
        private int m_errorCode = -1;
        AuthResult m_connectResult;
        Image m_captchaImage;
        /// <summary>
        /// Last text accepted by textBoxCapCha_TextChanged; restored when a change produces invalid
        /// content.
        /// </summary>
        string previous_text_value = "";
        #endregion 
        #endregion
        #region Constructors and Destructors
        public SettingServiceRelease()
        {
            // SetupMainLayout runs after InitializeComponent, so its positions and sizes replace
            // the designer values, and LoadLocalizeString replaces the designer captions.
            InitializeComponent();
            SetupMainLayout();
            LoadLocalizeString();
        }
        #endregion
        #region UI Events
        /// <summary>
        /// Endpoints of the horizontal separator drawn in the Paint handler. m_Y1 and m_Y2 are
        /// always equal, so the line is horizontal.
        /// </summary>
        private int m_X1;
        private int m_Y1;
        private int m_X2;
        private int m_Y2;
        /// <summary>
        /// Places the controls relative to the client area. For example, with a client width of 530
        /// and a padding of 12, the image gets (530 - 24) / 2 = 253 pixels of width.
        /// </summary>
        private void SetupMainLayout()
        {
            this.Size = DesignInfo.DisplayArea.FullSize;
            this.labelHeader.Location = new System.Drawing.Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            this.labelHeader.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            this.m_X1 = DesignInfo.FORM_VER_PADING / 2; this.m_Y1 = this.labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            this.m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2; this.m_Y2 = this.m_Y1;
            this.buttonReload.Size = this.buttonCancel.Size = this.buttonNext.Size = DesignInfo.BUTTON_SIZE;
            this.pictureBoxCapcha.Location = new Point(DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            this.pictureBoxCapcha.Size = new Size((this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2) / 2, DesignInfo.TEXTBOX_HEIGHT * 4);

            this.textBoxCapCha.Location = new Point(DesignInfo.FORM_VER_PADING, this.pictureBoxCapcha.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            // The text box width leaves room for the gap and the Reload button, so Reload's right
            // edge lines up with the image's right edge: pad + (picW - btnW - gap) + gap + btnW =
            // pad + picW.
            this.textBoxCapCha.Size = new Size(pictureBoxCapcha.Width - this.buttonReload.Width - DesignInfo.HOR_2BUTTONS_DISTANCE, DesignInfo.TEXTBOX_HEIGHT);

            this.buttonReload.Location = new Point(this.textBoxCapCha.Right + DesignInfo.HOR_2BUTTONS_DISTANCE, this.textBoxCapCha.Top);

            this.buttonCancel.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonCancel.Width, this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - this.buttonCancel.Height);
            // Next sits left of Cancel. It uses Cancel's width, which is the same as its own
            // because all three buttons got BUTTON_SIZE above.
            this.buttonNext.Location = new Point(this.buttonCancel.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - this.buttonCancel.Width, this.buttonCancel.Top);
        }
        /// <summary>
        /// Lets the caller supply the first image; the Load handler does not fetch one.
        /// </summary>
        public void SetCaptchaImage(Image captchaImage)
        {
            this.pictureBoxCapcha.Image = captchaImage;
        }
        private void LoadLocalizeString()
        {
            this.labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_ENTER_SECCODE");
            this.buttonReload.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_RELOAD");
            this.buttonNext.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_NEXT");
            this.buttonCancel.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_CANCEL");
            GUIHelper.SetFont(this);
        }
        #endregion

        #region Auth Util
        /// <summary>
        /// Worker method for the authentication progress dialog. It sends the typed text and leaves
        /// the result and error code in fields for buttonNext_Click.
        /// </summary>
        private void CaptchaAuth(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_errorCode = -1;
                // Preset to CANCELED so that a throw from the call below can never leave an earlier
                // SUCCESS behind.
                m_connectResult = AuthResult.CANCELED;
                m_connectResult = ServiceManager.TsunagaruNet.CaptchaAuth(textBoxCapCha.Text);
            }
            catch (Exception ex)
            {
                // Builds a "Namespace/Class/Method" prefix for the log line.
                string ss = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(ss + " Error message " + ex.Message);

                m_connectResult = AuthResult.CANCELED;
                m_errorCode = 0;

                // Parse, format and not-logged-in failures map to 10501, a FailureException
                // supplies its own code, an HTTP protocol error maps to 10502, and anything else
                // maps to 10501.
                if (ex is System.Web.HttpParseException || ex is System.FormatException)
                    m_errorCode = 10501;
                else if (ex is TsunagaruNET.NotLoginException)
                    m_errorCode = 10501;
                else if (ex is TsunagaruNET.FailureException)
                    m_errorCode = (int)(((TsunagaruNET.FailureException)ex).ErrorCode);
                else
                {
                    WebException webEx = ex as WebException;
                    if (webEx != null && webEx.Status == WebExceptionStatus.ProtocolError)
                        m_errorCode = 10502;
                    else
                        m_errorCode = 10501;
                }
            }
        }
        #endregion

        #region UI Events

        /// <summary>
        /// Only a code of exactly four characters is submitted. Any other length warns the user,
        /// clears the box and fetches a fresh image.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (this.textBoxCapCha.Text.Length != 4)
            {

                this.textBoxCapCha.Focus();
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_SECURITY_CODE_VALID"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxCapCha.Text = "";
                ReloadCaptcha();
                
            }
            else
            {
                ProgressDialog progress = new ProgressDialog(this);
                progress.DoWorkEvent += new DoWorkBackgroundEventHandler(CaptchaAuth);
                progress.ShowDialog();

                // These fields hold what CaptchaAuth left when the progress dialog closed.
                if (m_connectResult == AuthResult.SUCCESS)
                {
                    // On success the form closes only when a subscriber exists; with none it stays
                    // open.
                    if (m_goNextItemEvent != null)
                    {
                        m_goNextItemEvent("ServiceRelease1");
                        this.Close();
                    }
                }
                else
                {                    
                    ErrorManager.ShowError(m_errorCode);
                    // Codes 10504 and 1011 send the main GUI to the dialer; other failures raise
                    // the "ServiceRelease" step. The form closes after any failure.
                    if (m_errorCode == 10504 || m_errorCode == 1011)
                        GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                    else if (m_goNextItemEvent != null)
                        m_goNextItemEvent("ServiceRelease");
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Handler of the Cancel button. On Yes it switches to the dialer and closes; on No nothing
        /// changes.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            string ss = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(ss + " Info");

            if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CANCEL_LOGIN"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                this.Close();
            }

        }
        #endregion

        #region Method
        /// <summary>
        /// Worker method for the image progress dialog. m_captchaImage is not cleared on failure,
        /// but it is shown only when m_errorCode stays -1. Exceptions outside the listed types
        /// leave the code at 0, which still counts as failure.
        /// </summary>
        private void GetCapchaImage(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_errorCode = -1;
                m_captchaImage = ServiceManager.TsunagaruNet.GetCaptchaImage();
            }
            catch (Exception ex)
            {
                string ss = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(ss + " Error message " + ex.Message);

                m_errorCode = 0;
                if (ex is WebException)
                    m_errorCode = 10501;
                else if (ex is System.Web.HttpParseException || ex is System.FormatException)
                    m_errorCode = 10502;
                else if (ex is TsunagaruNET.FailureException)
                    m_errorCode = (int)(((TsunagaruNET.FailureException)ex).ErrorCode);

            }
        }

        /// <summary>
        /// Fetches a new image and shows it. On failure it asks whether to retry, and a Yes
        /// recurses. The return value reflects only this attempt, so it is false even when a retry
        /// succeeds.
        /// </summary>
        private bool ReloadCaptcha()
        {
            bool blRet = true;
            ProgressDialog progress = new ProgressDialog(this);
            progress.DoWorkEvent += new DoWorkBackgroundEventHandler(GetCapchaImage);
            progress.ShowDialog();
            progress = null;
            if (m_errorCode != -1)
            {
                blRet = false;
                string strMsg = GUIDataManager.LocalizeManager.GetString("MSG_M_NOT_CONNECT_SERVER_RETRY");
                DialogResult result = GUIHelper.ShowMessageBox(strMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1);
                if (result == DialogResult.Yes)
                {
                    this.textBoxCapCha.Text = "";
                    ReloadCaptcha();
                }
                else
                {
                    // Declining the retry abandons the step: the main GUI goes to the dialer and
                    // the form closes.
                    GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                    this.Close();
                }
            }
            else
            {
                //ChangeCaptchaImgBox
                this.pictureBoxCapcha.Image = m_captchaImage;
            }
            return blRet;
        }
        #endregion

        private void buttonReload_Click(object sender, EventArgs e)
        {
            this.textBoxCapCha.Text = "";
            // Clearing previous_text_value too stops a later rollback from restoring the code
            // typed for the old image.
            this.previous_text_value = "";
            ReloadCaptcha();
        }
        /// <summary>
        /// KeyPress fires before the key reaches the text, so the text saved here is the value
        /// before this keystroke.
        /// </summary>
        private void textBoxValidateionLower(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationLetter(sender, e);
            this.previous_text_value = this.textBoxCapCha.Text;
        }

        private void SettingServiceRelease_Load(object sender, EventArgs e)
        {
            this.Focus();
            // Puts the caret in the code box so the user can type at once.
            this.ActiveControl = this.textBoxCapCha;
        }

        /// <summary>
        /// Lowercases the text, then checks it with ValidationLowerString. Assigning a changed Text
        /// raises this handler again, and the nested call sees the lowercase value.
        /// </summary>
        private void textBoxCapCha_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxCapCha.Text != "")
            {
                this.textBoxCapCha.Text = this.textBoxCapCha.Text.ToLower();
                // This reads as (true == valid) == false, so the branch runs when validation
                // fails. For example, with "ab" accepted, pasting "a1" restores "ab" and puts the
                // caret at position 2.
                if (true == GUIHelper.ValidationLowerString(this.textBoxCapCha.Text) == false)
                {
                    // Setting Text here raises this handler again with the earlier, valid value,
                    // which is accepted unchanged.
                    this.textBoxCapCha.Text = this.previous_text_value;

                    int n3 = this.previous_text_value.Length;
                    this.textBoxCapCha.Select(n3, 0);
                    this.textBoxCapCha.Focus();

                    return;
                }

                this.previous_text_value = this.textBoxCapCha.Text;

            }
        }
        #region Form Events
        /// <summary>
        /// Draws the white separator under the header from the stored endpoints.
        /// </summary>
        private void SettingServiceRelease_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Color.White);
            e.Graphics.DrawLine(pen, this.m_X1, this.m_Y1, this.m_X2, this.m_Y2);
            pen.Dispose();
        }

        /// <summary>
        /// Only the separator endpoints are recomputed on resize; the controls keep the positions
        /// SetupMainLayout gave them.
        /// </summary>
        private void SettingServiceRelease_Resize(object sender, EventArgs e)
        {
            this.SetupColumnTableLayoutPanel();
        }

        private void SetupColumnTableLayoutPanel()
        {
            this.m_X1 = DesignInfo.FORM_VER_PADING / 2; this.m_Y1 = this.labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            this.m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2; this.m_Y2 = this.m_Y1;
        }
        #endregion 
    }
}
