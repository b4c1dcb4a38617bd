/*
 * Shows a captcha image and collects the typed answer for a service sign-in step, then reports the
 * outcome by raising GoNextItemEvent or by switching the main GUI status to the dialer. The image
 * comes in through SetCaptchaImage or is fetched again by ReloadCaptcha, and Next checks the
 * answer's length before running CaptchaAuth inside a ProgressDialog. The background handlers pass
 * their outcome back to the click handlers only through the shared fields m_connectResult,
 * m_captchaImage and m_errorCode, which are read after ShowDialog returns, so each handler resets
 * them before calling the service. Key and text events keep the answer in lower case and restore
 * the last accepted text when a change fails validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms.Common;
using TsunagaruNET;
using System.Web;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Borderless black form whose layout is computed in code from DesignInfo during construction,
    /// replacing the positions that InitializeComponent sets.
    /// </summary>
    public class SettingServiceExtension : Form
    {
        #region "Const"
        #region "Members"

        /// <summary>
        /// Outcome of the last CaptchaAuth run, read by buttonNext_Click; SUCCESS is the only value
        /// that moves on to the "1" item.
        /// </summary>
        private AuthResult m_connectResult;
        /// <summary>
        /// Image fetched by GetCapchaImage; ReloadCaptcha shows it only when m_errorCode is still
        /// -1 afterwards.
        /// </summary>
        private Image m_captchaImage;
        /// <summary>
        /// End points of the separator line that the Paint handler draws under the header; they are
        /// set in SetupMainLayout and recomputed on every Resize, because m_X2 depends on the
        /// client width.
        /// </summary>
        private int m_X1;
        private int m_Y1;
        private int m_X2;
        private int m_Y2;

        private IContainer components;
        private Label labelHeader;
        private TextBox textBoxCapCha;
        private PictureBox pictureBoxCapcha;
        private Button buttonCancel;
        private Button buttonNext;
        private Button buttonReload;

        #endregion

        #region "Events"

        public event GoNextItemEventHandler GoNextItemEvent
        {
            // Handlers are stored in m_goNextItemEvent, which buttonNext_Click invokes directly and
            // which is null while no one has subscribed.
            add { m_goNextItemEvent = (GoNextItemEventHandler)Delegate.Combine(m_goNextItemEvent, value); }
            remove { m_goNextItemEvent = (GoNextItemEventHandler)Delegate.Remove(m_goNextItemEvent, value); }
        }
        private const int THISFORM_EDITBOX_WIDTH = 40;
        private GoNextItemEventHandler m_goNextItemEvent; 
        // The menu item the page goes on to: "ServiceExt1" after sign-in, "ServiceExt" after a failure.
        private readonly string m_nextItem = "ServiceExt";

        #endregion

        #endregion

        #region Part 1: Initialize   
        ///PART:This part is for "initializing form layout and label" and "layout re-design when user resize window".
        #region Methods
        private int m_errorCode = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        public SettingServiceExtension()
        {
            // Builds a Namespace/Type/Method tag for the log; the same pattern opens every handler
            // here.
            string methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");
            // InitializeComponent has to run first, because the layout and text steps both write
            // to the controls it creates.
            InitializeComponent();
            SetupMainLayout();
            LoadLocalizeString();
        }

        /// <summary>
        /// Constructor of a page that goes on to other menu items (nextItem + "1", nextItem).
        /// </summary>
        protected SettingServiceExtension(string nextItem) : this()
        {
            // Runs after the parameterless constructor, so layout and texts are already set; with
            // nextItem "X", a successful sign-in raises "X1" and a failure raises "X".
            m_nextItem = nextItem;
        }

        /// <summary>
        /// Setup main-layout.
        /// </summary>
        private void SetupMainLayout()
        {
            string methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");

            // The form takes the full display area, so every position below is derived from
            // ClientRectangle rather than from the designer's 530x389.
            Size = DesignInfo.DisplayArea.FullSize; // (from DA)

            //-----------
            //level one
            //-----------
            //Header location --------
            labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            labelHeader.Width = ClientRectangle.Width - DesignInfo.FORM_VER_PADING*2;

            // lastBottom and m_Y1 hold the same value: the separator line sits one
            // VER_CONTROLS_DISTANCE below the header, and the picture box sits a second distance
            // below that.
            int lastBottom = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;

            m_X1 = DesignInfo.FORM_VER_PADING/2;
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING/2;
            m_Y2 = m_Y1;

            // set all control-size
            buttonReload.Size = buttonCancel.Size = buttonNext.Size = DesignInfo.BUTTON_SIZE;

            // The button sizes are assigned just above because the text box width and the Next
            // button position both read button widths.
            pictureBoxCapcha.Location = new Point(DesignInfo.FORM_VER_PADING, lastBottom + DesignInfo.VER_CONTROLS_DISTANCE);
            // Half the width inside the paddings, e.g. for a client width of 530 and a padding of
            // 15, (530 - 30) / 2 = 250 pixels, and four text-box heights tall.
            pictureBoxCapcha.Size = new Size((ClientRectangle.Width - DesignInfo.FORM_VER_PADING*2)/2,
                DesignInfo.TEXTBOX_HEIGHT*4);

            // The text box and the Reload button share one row under the image and together span
            // exactly its width: text box width plus the gap plus the Reload width equals the
            // picture box width.
            textBoxCapCha.Location = new Point(DesignInfo.FORM_VER_PADING, pictureBoxCapcha.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            textBoxCapCha.Size = new Size(pictureBoxCapcha.Width -
                buttonReload.Width - DesignInfo.HOR_2BUTTONS_DISTANCE, DesignInfo.TEXTBOX_HEIGHT);
            
            buttonReload.Location = new Point(textBoxCapCha.Right + DesignInfo.HOR_2BUTTONS_DISTANCE, textBoxCapCha.Top);  

            // Cancel sits in the bottom-right corner inside the paddings; Next goes to its left
            // and uses Cancel's width as its own, since all three buttons share BUTTON_SIZE.
            buttonCancel.Location = new Point(
                ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonCancel.Width,
                ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonCancel.Height);            

            buttonNext.Location = new Point(
                buttonCancel.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonCancel.Width,
                buttonCancel.Top);            
        }

        /// <summary>
        /// Lets the caller supply the image directly, without the ProgressDialog fetch that
        /// ReloadCaptcha performs.
        /// </summary>
        public void SetCaptchaImage(Image captchaImage)
        {
            pictureBoxCapcha.Image = captchaImage;
        }
        
        /// <summary>
        /// Load all Component text (it called Localize String).
        /// </summary>
        private void LoadLocalizeString()
        {

            // Replaces the designer's English texts with localized strings before
            // GUIHelper.SetFont is applied to the whole form.
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_ENTER_SECCODE");
            buttonReload.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_RELOAD");
            buttonNext.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_NEXT");
            buttonCancel.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_CANCEL");
            GUIHelper.SetFont(this);
        }

        #endregion

        #region Progress Back Ground Member
        #region Aysnchorous call for CaptchaAuth
        /// <summary>
        /// This method will call from background.
        /// </summary>
        private void CaptchaAuth(object sender, DoWorkEventArgs e)
        {
            string methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");

            try
            {
                // -1 means no error, which is what ReloadCaptcha tests for; both result fields are
                // cleared first so that an outcome from an earlier run is never read.
                m_errorCode = -1;
                // Starting as CANCELED means a throw before the service returns leaves a failing
                // result.
                m_connectResult = AuthResult.CANCELED;
                m_connectResult = ServiceManager.TsunagaruNet.CaptchaAuth(textBoxCapCha.Text);
            }

            catch(Exception wex)
            {
            methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Error(methodInfo + " Error message " + wex.Message);
                m_connectResult = AuthResult.CANCELED;
                // The 0 set here is overwritten by every branch below, so a failed sign-in reports
                // 10501, 10502 or the FailureException's own code.
                m_errorCode = 0;
                if (wex is HttpParseException || wex is FormatException)
                {
                    m_errorCode = 10501;
                }
                else if (wex is NotLoginException)
                {
                    m_errorCode = 10501;
                }
                else if (wex is FailureException)
                {
                    m_errorCode = (int)((FailureException)wex).ErrorCode;
                }

                else
                {
                    // Only a WebException with ProtocolError status, where the server sent a
                    // complete response that signals an error, maps to 10502; other web failures
                    // and any other exception map to 10501.
                    System.Net.WebException webException = wex as System.Net.WebException;
                    if (webException != null && webException.Status == System.Net.WebExceptionStatus.ProtocolError)
                        m_errorCode = 10502;
                    else
                        m_errorCode = 10501;
                }
            }
            methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");
        }
        #endregion

        /// <summary>
        /// Handles the Click event of the buttonNext.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            string methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");
            // Cap cha txt validation.
            if (textBoxCapCha.Text.Length != 4)
            {
                // Any length other than four is rejected, including the fifth character that the
                // designer's MaxLength of 5 allows; the answer is cleared and a fresh image is
                // fetched so a new attempt starts.
                textBoxCapCha.Focus();
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_SECURITY_CODE_VALID"),
                                         MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0, true, false, null);
                //clear txt CapCha.
                textBoxCapCha.Text = "";
                //Reload image.
                ReloadCaptcha();
                return;
            }
            // The result fields are read right after ShowDialog returns, so this code depends on
            // the dialog returning only once CaptchaAuth has run.
            ProgressDialog pgdlg = new ProgressDialog(this);
            pgdlg.DoWorkEvent += CaptchaAuth;
            pgdlg.ShowDialog(null);

            // AuthResult.SUCESS=0 when return from server.
            if (m_connectResult == AuthResult.SUCCESS)
            {
                // When no handler is subscribed, the form stays open after a successful sign-in.
                if (m_goNextItemEvent != null)
                {
                    // With the default m_nextItem, this raises "ServiceExt1".
                    m_goNextItemEvent(m_nextItem + "1");
                    Close();
                }
            }
            else
            {
                // m_errorCode comes from the CaptchaAuth catch block, or is -1 when the service
                // returned a result other than SUCCESS without throwing.
                ErrorManager.ShowError(m_errorCode);
                // These two codes go straight back to the dialer without raising the event. Every
                // other failure raises m_nextItem. The form closes in both cases.
                if (m_errorCode == 10504 || m_errorCode == 1011)
                {
                    GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                }
                else if (m_goNextItemEvent != null)
                {
                    m_goNextItemEvent(m_nextItem);
                }
                Close();
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonBack.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            string methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");
            // Cancel is wired to this handler in InitializeComponent and leaves only after a Yes;
            // it raises no event and sets the dialer status instead.
            if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CANCEL_LOGIN"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, 0, true, false, null) == DialogResult.Yes)
            {
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                this.Close();
            }
            
        }

        #region Aysnchorous call for ReloadCaptcha and fill in picture box
        /// <summary>
        /// This method will call from background.
        /// </summary>
        private void GetCapchaImage(object sender, DoWorkEventArgs e)
        {
            string methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");
            try
            {
                // Reset so that ReloadCaptcha can tell success (-1) from failure.
                m_errorCode = -1;
                m_captchaImage = ServiceManager.TsunagaruNet.GetCaptchaImage();
            }
            catch (Exception exp)
            {
                methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodInfo + " Error message " + exp.Message);
                // Here a WebException maps to 10501 and parse errors to 10502, the reverse of
                // CaptchaAuth; any other exception keeps 0, which ReloadCaptcha still treats as
                // failure because it is not -1.
                m_errorCode = 0;
                if (exp is System.Net.WebException)
                {
                    m_errorCode = 10501;
                }
                else if (exp is HttpParseException || exp is FormatException)
                {
                    m_errorCode = 10502;
                }
                else if (exp is FailureException)
                {
                    m_errorCode = (int)((FailureException)exp).ErrorCode;
                }
            }
            methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");
        }
        #endregion
        /// <summary>
        /// Reload captcha.
        /// </summary>
        private bool ReloadCaptcha()
        {
            string methodInfo = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodInfo + " Info");
            bool result = true;
            // Same pattern as buttonNext_Click: m_errorCode and m_captchaImage are read once
            // ShowDialog returns.
            ProgressDialog pgdlg = new ProgressDialog(this);
            pgdlg.DoWorkEvent += GetCapchaImage;
            pgdlg.ShowDialog(null);
            pgdlg = null;
            if (m_errorCode != -1)
            {
                result = false;
                string message = GUIDataManager.LocalizeManager.GetString("MSG_M_NOT_CONNECT_SERVER_RETRY");
                // Yes retries by calling ReloadCaptcha again, which opens a new progress dialog
                // and possibly another prompt, and this call still returns false whatever the
                // retry gives; No sends the GUI back to the dialer and closes the form.
                if (GUIHelper.ShowMessageBox(message,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, 0, true, false, null) == DialogResult.Yes)
                {
                    textBoxCapCha.Text = "";
                    ReloadCaptcha();
                }
                else
                {
                    GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                    Close();    
                }
            }
            else
                pictureBoxCapcha.Image = m_captchaImage;
            return result;
        }
        #endregion

       
        /// <summary>
        /// Reloads the capCha.
        /// </summary>
        private void buttonReload_Click(object sender, EventArgs e)
        {
            textBoxCapCha.Text = "";
            // Clearing previous_text_value as well keeps the TextChanged handler from restoring an
            // answer typed for the old image.
            previous_text_value = "";
            //Reload image.
            ReloadCaptcha();           
        }

        #endregion

        private string previous_text_value = "";
        /// <summary>
        /// KeyPress is raised before the character reaches the text box, so previous_text_value
        /// holds the text as it was before this key; textBoxCapCha_TextChanged falls back to it
        /// when the new text fails validation.
        /// </summary>
        private void textBoxValidateionLower(object sender, KeyPressEventArgs e) 
        {
            GUIHelper.ValidationLetter(sender, e);                         
            previous_text_value = textBoxCapCha.Text;                  
        }

        private void SettingServiceExtension_Load(object sender, EventArgs e)
        {
            // Making the text box the active control lets the user type the answer straight away.
            this.Focus();
            this.ActiveControl = this.textBoxCapCha;             
        }

        #region Part 4: AutoCompelete
        private void textBoxCapCha_TextChanged(object sender, EventArgs e)
        {
            if (textBoxCapCha.Text != "")
            {
                // Lower-cases the text, e.g. "aB" becomes "ab"; assigning a different Text from
                // inside this handler raises TextChanged again with the lower-cased value.
                textBoxCapCha.Text = textBoxCapCha.Text.ToLower();
                if(!GUIHelper.ValidationLowerString(textBoxCapCha.Text))
                {
                    // On a rejected change, the last accepted text is restored and the caret is
                    // put at its end, e.g. a previous "ab" gives caret position 2.
                    textBoxCapCha.Text = previous_text_value;
                    int pos = previous_text_value.Length;
                    textBoxCapCha.Select(pos, 0);
                    textBoxCapCha.Focus();                    
                    textBoxCapCha.Focus();
                }
                else
                {
                    // The accepted text becomes the new fallback, and the caret is moved to the
                    // end because replacing Text resets the selection.
                    previous_text_value = textBoxCapCha.Text;
                    int pos = previous_text_value.Length;
                    textBoxCapCha.Select(pos, 0);
                }
            }
        }
        #endregion

        private void SettingServiceExtension_Paint(object sender, PaintEventArgs e)
        {
            // Draws the separator in white at height m_Y1, from m_X1 to m_X2; a new pen is made
            // for each paint and disposed after the one line.
            Pen blackPen = new Pen(Color.White);
            e.Graphics.DrawLine(blackPen, m_X1, m_Y1, m_X2, m_Y2);
            blackPen.Dispose();
        }

        private void SettingServiceExtension_Resize(object sender, EventArgs e)
        {
            // Only the separator's end points follow the new size; apart from the anchored Cancel
            // and Next buttons, the controls keep the positions set in SetupMainLayout.
            this.SetupColumnTableLayoutPanel();
        }

        private void SetupColumnTableLayoutPanel()
        {
            // Same formulas as in SetupMainLayout, so the line keeps half the horizontal padding
            // clear at each end of the current width.
            m_X1 = DesignInfo.FORM_VER_PADING/2;
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING/2;
            m_Y2 = m_Y1;
        }

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-managed resources that are not controls; the child
            // controls are disposed by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: SetupMainLayout and LoadLocalizeString replace most of the sizes,
        /// positions and texts set here, while the colors, fonts, MaxLength of 5 and the event
        /// wiring remain, including Cancel running buttonBack_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new Label();
            this.textBoxCapCha = new TextBox();
            this.pictureBoxCapcha = new PictureBox();
            this.buttonReload = new Button();
            this.buttonCancel = new Button();
            this.buttonNext = new Button();
            ((ISupportInitialize)(this.pictureBoxCapcha)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = Color.White;
            this.labelHeader.Location = new Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(506, 17);
            this.labelHeader.TabIndex = 3;
            this.labelHeader.Text = "Please input the content written in the activation key seat. ";
            this.labelHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxCapCha
            // 
            this.textBoxCapCha.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxCapCha.Location = new Point(15, 141);
            this.textBoxCapCha.MaxLength = 5;
            this.textBoxCapCha.Name = "textBoxCapCha";
            this.textBoxCapCha.Size = new Size(155, 21);
            this.textBoxCapCha.TabIndex = 0;
            this.textBoxCapCha.TextChanged += new EventHandler(this.textBoxCapCha_TextChanged);
            this.textBoxCapCha.KeyPress += new KeyPressEventHandler(this.textBoxValidateionLower);
            // 
            // pictureBoxCapcha
            // 
            this.pictureBoxCapcha.BackColor = Color.Khaki;
            this.pictureBoxCapcha.Location = new Point(15, 47);
            this.pictureBoxCapcha.Name = "pictureBoxCapcha";
            this.pictureBoxCapcha.Size = new Size(259, 73);
            this.pictureBoxCapcha.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxCapcha.TabIndex = 6;
            this.pictureBoxCapcha.TabStop = false;
            // 
            // buttonReload
            // 
            this.buttonReload.BackColor = SystemColors.Control;
            this.buttonReload.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonReload.FlatAppearance.BorderSize = 0;
            this.buttonReload.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
            this.buttonReload.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
            this.buttonReload.Location = new Point(189, 141);
            this.buttonReload.Name = "buttonReload";
            this.buttonReload.Size = new Size(85, 26);
            this.buttonReload.TabIndex = 1;
            this.buttonReload.Text = "Reload";
            this.buttonReload.UseVisualStyleBackColor = false;
            this.buttonReload.Click += new EventHandler(this.buttonReload_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.BackColor = SystemColors.Control;
            this.buttonCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
            this.buttonCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
            this.buttonCancel.Location = new Point(433, 351);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(85, 26);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonNext.BackColor = SystemColors.Control;
            this.buttonNext.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonNext.FlatAppearance.BorderSize = 0;
            this.buttonNext.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
            this.buttonNext.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
            this.buttonNext.Location = new Point(325, 351);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(85, 26);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // SettingServiceExtension
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(530, 389);
            this.Controls.Add(this.buttonReload);
            this.Controls.Add(this.textBoxCapCha);
            this.Controls.Add(this.pictureBoxCapcha);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.labelHeader);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SettingServiceExtension";
            this.Text = "SettingServiceExtension";
            this.Load += new EventHandler(this.SettingServiceExtension_Load);
            this.Paint += new PaintEventHandler(this.SettingServiceExtension_Paint);
            this.Resize += new EventHandler(this.SettingServiceExtension_Resize);
            ((ISupportInitialize)(this.pictureBoxCapcha)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
