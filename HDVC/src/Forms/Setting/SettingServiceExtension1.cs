/*
 * Shows a borderless form where the user types an activation key into four 4-character boxes and
 * an 8-character registration ID, then asks the service for its state. KeyPress handlers keep a
 * snapshot of each box's text and move focus forward or back, and TextChanged handlers uppercase
 * the text, check it with GUIHelper.ValidationHexString and go back to the snapshot when the check
 * fails. buttonNext_Click checks the lengths, copies the values into ServiceManager and static
 * redisplay fields, and runs GetServiceState through a modal ProgressDialog. It then acts on
 * m_errorCode: it shows a message, or it raises GoNextItemEvent to switch screens and closes the
 * form.
 */
using System;
using System.Windows.Forms;
using HDVC.Forms.Common;
using HDVC.Business;
using TsunagaruNET;

namespace HDVC.Forms.Setting
{
    public partial class SettingServiceExtension1 : Form
    {
        /// <summary>
        /// Raised with "ServiceExt2" after a successful state check, and with "ServiceExt" for Back
        /// or a 10504/1011 result; the form closes only when a subscriber exists, so without one
        /// Back and those paths leave the form open.
        /// </summary>
        public event GoNextItemEventHandler GoNextItemEvent;

        /// <summary>
        /// Each KeyPress handler for boxes 1 to 3 sets its own flag: false for Ctrl+V, Ctrl+A or
        /// Ctrl+C, and for Ctrl+X only when that box already holds more than MAX_ACTIVATION_KEY
        /// characters; true for any other key.
        /// </summary>
        private bool nettex1key = true;
        private bool nettex2key = true;
        private bool nettex3key = true;
        private const int    THISFORM_FIRTCOLUMN = 150;
        private const int    THISFORM_EDITBOX_WIDTH = 60;
        /// <summary>
        /// Width given to table columns 2, 4 and 6, the picture boxes that sit between the four key
        /// boxes.
        /// </summary>
        private const int    THISFORM_HYPHEN_WIDTH = 35;
        /// <summary>
        /// Used both as the length of one key box and as the number of key boxes when
        /// SetupColumnTableLayoutPanel shares out the free width.
        /// </summary>
        private const int    MAX_ACTIVATION_KEY = 4;
        /// <summary>
        /// Length that ValidationHexString enforces for the registration ID; buttonNext_Click also
        /// requires exactly 8 characters.
        /// </summary>
        private const int    MAX_REGISTRATIONID = 8;



        /// <summary>
        /// -1 means the last GetServiceState call succeeded; any other value is an error code that
        /// buttonNext_Click reads once the progress dialog has closed.
        /// </summary>
        private int m_errorCode = -1;

        //押下されたキー操作の取得対応
        private string previous_text1_value = "";
        /// <summary>
        /// Each holds the box text as it was before the latest keystroke (taken in KeyPress) or
        /// after the last check that passed (taken in TextChanged); TextChanged puts it back when
        /// validation fails.
        /// </summary>
        private string previous_text2_value = "";
        private string previous_text3_value = "";
        private string previous_text4_value = "";
        private string previous_textR_value = "";
        /// <summary>
        /// Because these are static, they outlive this form instance, so a new instance shown after
        /// Back opens with the last values that passed the local checks;
        /// ClearActivationKeyAndRegistrationIdForRedisplay empties them.
        /// </summary>
        public static string m_activationKey1ForRedisplay = ""; // 入力されたアクティベーションキーを保持
        public static string m_activationKey2ForRedisplay = "";
        public static string m_activationKey3ForRedisplay = "";
        public static string m_activationKey4ForRedisplay = "";
        public static string m_registrationIDForRedisplay = "";

        /// <summary>
        /// End points of the white separator line drawn in the Paint handler; Y2 always equals Y1,
        /// so the line is horizontal below the header.
        /// </summary>
        private int     m_X1;
        private int     m_Y1;
        private int     m_X2;
        private int     m_Y2;

        /// <summary>
        /// LoadLocalizeString must run before SetupMainLayout, because the layout sizes the agree
        /// checkbox by counting the line breaks in its localized text.
        /// </summary>
        public SettingServiceExtension1()
        {
            String nspaceName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            String clsName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
            String methName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(nspaceName + "/" + clsName + "/" + methName + " Info");

            InitializeComponent();

            LoadLocalizeString();
            SetupMainLayout();
        }

        private void SetupMainLayout()
        {
            string nspaceName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            string clsName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
            string methName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(nspaceName + "/" + clsName + "/" + methName + " Info");

            // Overrides the designer's 543x363 client size, so every position below is computed
            // from the runtime ClientRectangle and not from the designer coordinates.
            Size = DesignInfo.DisplayArea.FullSize;

            labelHeader.Location = new System.Drawing.Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            labelHeader.Width = ClientRectangle.Width - (DesignInfo.FORM_VER_PADING * 2);

            //次回入力用の線
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            // The line sits one VER_CONTROLS_DISTANCE below the header, and the table sits one
            // more distance below the line.
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = ClientRectangle.Width - (DesignInfo.FORM_VER_PADING / 2);
            m_Y2 = m_Y1;

            // ----- TableLayout ----- 
            // サイズ指定
            textBoxKeyNo1.MinimumSize = textBoxKeyNo2.MinimumSize = textBoxKeyNo3.MinimumSize = textBoxKeyNo4.MinimumSize = textBoxRegisterID.MinimumSize = new System.Drawing.Size(0, DesignInfo.TEXTBOX_HEIGHT);

            tableLayoutPanelActivation.Location = new System.Drawing.Point(DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            tableLayoutPanelActivation.Width = ClientRectangle.Width - (DesignInfo.FORM_VER_PADING * 2);
            // Column 0 holds the two labels; SetupColumnTableLayoutPanel sets columns 1 to 7 and
            // leaves this one alone.
            tableLayoutPanelActivation.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;

            SetupColumnTableLayoutPanel();

            // Rows 0, 2 and 4 (key boxes, registration ID, agree checkbox) match the text box
            // height, and rows 1 and 3 are spacers; row 5 is not in the switch and keeps its
            // designer height of 20.
            for (int i = 0; i < tableLayoutPanelActivation.RowCount; i++)
            {
                switch (i)
                {
                    case 0:
                    case 2:
                    case 4:
                        {
                            tableLayoutPanelActivation.RowStyles[i].Height = textBoxKeyNo1.Height;
                            break;
                        }
                    case 1:
                    case 3:
                        {
                            tableLayoutPanelActivation.RowStyles[i].Height = DesignInfo.VER_CONTROLS_DISTANCE;
                            break;
                        }
                }
            }

            // テキスト表示が途中で"..."になってしまう不具合修正
            checkboxAgree.Height = 20;

            if (!checkboxAgree.Text.Equals(""))
            {
                // Adds 20 pixels for each extra line; for example, localized text with two '\n'
                // splits into 3 parts, giving 20 + 2 * 20 = 60.
                int enterCount = checkboxAgree.Text.Split('\n').Length;

                if (enterCount > 1)
                {
                    checkboxAgree.Height = checkboxAgree.Height + ((enterCount - 1) * 20);
                }
            }

            buttonBack.Size = buttonCancel.Size = buttonNext.Size = DesignInfo.BUTTON_SIZE;

            // Cancel goes to the bottom-right corner inside the padding, and Next and Back go to
            // its left at HOR_3BUTTONS_DISTANCE spacing; the spacing is even only because all
            // three buttons were just given the same size.
            buttonCancel.Location = new System.Drawing.Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonCancel.Width, this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonCancel.Height);
            buttonNext.Location = new System.Drawing.Point(buttonCancel.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonCancel.Width, buttonCancel.Top);
            buttonBack.Location = new System.Drawing.Point(buttonNext.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonNext.Width, buttonNext.Top);

            // Replaces the designer limits of 4 and 8 with 5 and 9, so a box can take one
            // character past its limit; the exact-length checks in buttonNext_Click still require
            // 4 per key box and 8 for the ID.
            textBoxKeyNo1.MaxLength = textBoxKeyNo2.MaxLength = textBoxKeyNo3.MaxLength = textBoxKeyNo4.MaxLength = 5;
            textBoxRegisterID.MaxLength = 9;

            // 入力されていたアクティベーションキーを表示
            // SettingServiceExt画面に戻った場合
            textBoxKeyNo1.Text = m_activationKey1ForRedisplay;
            // Assigning Text raises each box's TextChanged handler, so restored values are
            // uppercased, checked and snapshotted the same way as typed input, and a box holding 4
            // characters moves focus to the next one.
            textBoxKeyNo2.Text = m_activationKey2ForRedisplay;
            textBoxKeyNo3.Text = m_activationKey3ForRedisplay;
            textBoxKeyNo4.Text = m_activationKey4ForRedisplay;
            textBoxRegisterID.Text = m_registrationIDForRedisplay;
        }

        /// <summary>
        /// Gives the free width equally to the four key-box columns and a fixed width to the three
        /// separator columns between them. Example: with a client width of 543, padding 20 and a
        /// first label width of 130, (543 - 40 - 130 - 105) / 4 = 268 / 4 = 67 per key column,
        /// using integer division. When the result is 0 or negative, the columns keep their
        /// previous widths.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            int thwidth = 0;

            System.Drawing.Rectangle effdsp = ClientRectangle;
            thwidth = (effdsp.Width - (DesignInfo.FORM_VER_PADING * 2) - DesignInfo.FIRST_LABEL_WIDTH - (THISFORM_HYPHEN_WIDTH * 3)) / MAX_ACTIVATION_KEY;

            if (thwidth > 0)
            {
                for(int i = 1; i < tableLayoutPanelActivation.ColumnCount;i++)
                {
                    switch (i)
                    {
                        case 1:
                        case 3:
                        case 5:
                        case 7:
                            {
                                tableLayoutPanelActivation.ColumnStyles[i].Width = thwidth;

                                break;
                            }
                        case 2:
                        case 4:
                        case 6:
                            {
                                tableLayoutPanelActivation.ColumnStyles[i].Width = THISFORM_HYPHEN_WIDTH;
                                
                                break;
                            }
                    }
                }
            }

            //線修正
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            // The separator end points are recomputed here too, so they follow the new client
            // width when Resize calls this method.
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = ClientRectangle.Width - (DesignInfo.FORM_VER_PADING / 2);
            m_Y2 = m_Y1;
        }

        private void LoadLocalizeString()
        {
            // Every visible string comes from the localize manager by key, so the designer texts
            // are only placeholders that this method overwrites.
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_ENTER_ACTKEY");

            labelKeyNo.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_ACTKEY");

            labelRegisterID.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_REGID");

            checkboxAgree.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_SEND_MACADDR");

            buttonNext.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_NEXT");
            buttonCancel.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_CANCEL");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_PREV");

            // Applied after all texts are set, so the font covers the localized strings.
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// DoWork handler that ProgressDialog runs while its dialog is shown modally. It reads
        /// ServiceManager.ActivationKeyNo and RegistrationID, which buttonNext_Click sets, writes
        /// the result to ServiceManager.StateService, and reports the outcome only through
        /// m_errorCode.
        /// </summary>
        private void GetServiceState(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string nspaceName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            string clsName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
            string methName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(nspaceName + "/" + clsName + "/" + methName + " Info");


            try
            {
                // Reset on each run so an error code from an earlier attempt cannot be read as
                // this attempt's result.
                m_errorCode = -1;

                // buttonNext_Click joins the four boxes with hyphens, so "ABCD-1234-EF56-7890" is
                // sent as the 16 characters "ABCD12347890" with only the boxes' text, i.e.
                // "ABCD1234EF567890".
                string inputActivationKey = ServiceManager.ActivationKeyNo.Replace("-",""); //ハイフンを外して
                string macAddress = ServiceManager.TsunagaruNet.MacAddress;

                // An empty MAC address from TsunagaruNet falls back to
                // ServiceManager.LoadMACAddress.
                if (macAddress == "")
                {
                    macAddress = ServiceManager.LoadMACAddress();
                }

                ServiceManager.StateService = ServiceManager.TsunagaruNet.GetServiceState(inputActivationKey, ServiceManager.RegistrationID, macAddress);
            }
            catch (Exception ex)
            {
                nspaceName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                clsName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
                methName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(nspaceName + "/" + clsName + "/" + methName + " Error message " + ex.Message);

                // Each branch below replaces this 0: parse and format failures give 10502,
                // NotLoginException gives 10504, FailureException passes on its own ErrorCode, a
                // WebException gives 10502 for a protocol error and 10501 otherwise, and anything
                // else gives 10501.
                m_errorCode = 0;

                if (ex is System.Web.HttpParseException || ex is FormatException)
                {
                    m_errorCode = 10502;
                }
                else if (ex is NotLoginException)
                {
                    m_errorCode = 10504;
                }
                else if (ex is FailureException)
                {
                    m_errorCode = (int)((FailureException)ex).ErrorCode;
                }
                else if (ex is System.Net.WebException)
                {
                    System.Net.WebException e1 = (System.Net.WebException)ex;

                    if (e1.Status == System.Net.WebExceptionStatus.ProtocolError)
                    {
                        m_errorCode = 10502;
                    }
                    else
                    {
                        m_errorCode = 10501;
                    }
                }
                else
                {
                    m_errorCode = 10501;
                }
            }

            nspaceName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
            clsName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
            methName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(nspaceName + "/" + clsName + "/" + methName + " Info");
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            //アクティベーションキーの保持
            ServiceManager.RegistrationID = textBoxRegisterID.Text;
            // These shared values are written before any check, so they are overwritten even when
            // validation fails below.
            ServiceManager.ActivationKeyNo = textBoxKeyNo1.Text + "-" + textBoxKeyNo2.Text + "-" + textBoxKeyNo3.Text + "-" + textBoxKeyNo4.Text;

            string nullcheck = textBoxKeyNo1.Text + textBoxKeyNo2.Text + textBoxKeyNo3.Text + textBoxKeyNo4.Text;
            bool checkflg = true;

            // The four boxes must hold 16 characters in total; focus goes to the first box with
            // fewer than 4. When every box has at least 4 but the total is not 16 (one box holds
            // 5), no box gets focus, though the message is still shown.
            if (nullcheck.Length != 16)
            {
                checkflg = false;
                if (textBoxKeyNo1.Text.Length < 4)
                {
                    textBoxKeyNo1.Focus();
                }
                else if (textBoxKeyNo2.Text.Length < 4)
                {
                    textBoxKeyNo2.Focus();
                }
                else if (textBoxKeyNo3.Text.Length < 4)
                {
                    textBoxKeyNo3.Focus();
                }
                else if (textBoxKeyNo4.Text.Length < 4)
                {
                    textBoxKeyNo4.Focus();
                }
                // Unchecking the agree box disables Next through checkboxAgree_CheckedChanged, so
                // the user has to agree again after every failed attempt.
                checkboxAgree.Checked = false;
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_WRONG_ACTKEY"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0, true, false);
            }
            else if (ServiceManager.RegistrationID.Length != 8)
            {
                checkflg = false;
                textBoxRegisterID.Focus();
                checkboxAgree.Checked = false;
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_WRONG_REGID"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0, true, false);
            }

            if (checkflg)
            //エラーチェックをすり抜けたら通信
            {
                // 入力されているアクティベーションキーを保持
                // SettingServiceExtに戻ってきた場合、入力されていたアクティベーションキーを表示
                m_activationKey1ForRedisplay = textBoxKeyNo1.Text;
                // Stored only after both length checks pass, so a later instance shows only values
                // that passed them, whatever the service answers.
                m_activationKey2ForRedisplay = textBoxKeyNo2.Text;
                m_activationKey3ForRedisplay = textBoxKeyNo3.Text;
                m_activationKey4ForRedisplay = textBoxKeyNo4.Text;
                m_registrationIDForRedisplay = textBoxRegisterID.Text;

                ProgressDialog pd = new ProgressDialog(this);
                pd.DoWorkEvent += new DoWorkBackgroundEventHandler(GetServiceState);
                // ShowDialog blocks until the work is finished, which is why m_errorCode can be
                // read on the next line.
                pd.ShowDialog();

                if (m_errorCode == -1)
                {
                    // A success moves on only when ServiceManager.Classification is Update or New;
                    // any other classification shows the registered-key message and keeps the form
                    // open.
                    if (ServiceManager.Classification == ServiceType.Update ||
                        ServiceManager.Classification == ServiceType.New)
                    {
                        if (GoNextItemEvent != null)
                        {
                            GoNextItemEvent.Invoke("ServiceExt2");
                            Close();
                        }
                    }
                    else
                    {
                        checkboxAgree.Checked = false;
                        GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_REGISTERED_ACTKEY"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0, true, false);
                    }
                }
                else if (m_errorCode == 10504 ||
                         m_errorCode == 1011) //sqlite内情無しエラーもここを通るように
                {
                    // Shows the network message and then, like Back, returns to the "ServiceExt"
                    // screen.
                    GUIHelper.ShowMessageBox((GUIDataManager.LocalizeManager.GetString("MSG_M_NETOWORK_NOT_RESPONDING")), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0, true, false);
                    if (GoNextItemEvent != null)
                    {
                        GoNextItemEvent.Invoke("ServiceExt");
                        Close();
                    }
                }
                else if (m_errorCode == 1003)
                {
                    checkboxAgree.Checked = false;
                    // Code 1003 only shows its message and keeps the form open with the entered
                    // values.
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_ALREADY_REGISTERD_FREE_ACTKEY"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, 0, true, false);
                }

                else
                {
                    // Codes 100 and 101 put focus on the first key box and 200 on the registration
                    // ID; every other code goes straight to ErrorManager.ShowError without moving
                    // focus.
                    if (m_errorCode == 100 || m_errorCode == 101) //アクティベーションキー関係
                    {
                        textBoxKeyNo1.Focus();
                    }
                    else if (m_errorCode == 200)
                    {
                        textBoxRegisterID.Focus();
                    }

                    checkboxAgree.Checked = false;

                    ErrorManager.ShowError(m_errorCode);
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Only a Yes answer switches MainGUIStatus to gsDialer and closes; the static
            // redisplay values are left as they are.
            if (GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_CANCEL_NAT_REREGIST"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1, true, false) == DialogResult.Yes)
            {
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                Close();
            }
        }

        private void SettingServiceExtension1_Load(object sender, EventArgs e)
        {
            this.Focus();
            // Setting ActiveControl puts the caret in the first key box when the form opens.
            this.ActiveControl = textBoxKeyNo1;
        }

        #region textbox 変更イベント
        private void textBoxKeyNo1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ValidationHex may set e.Handled; each check below tests !e.Handled, so a rejected
            // key neither moves focus nor counts as typing.
            GUIHelper.ValidationHex(sender, e);

            char KeyPressed = e.KeyChar; // 押下されたキー

            // Any other key pressed while box 1 already holds 4 or more characters sends focus to
            // box 2; backspace (8) and the Ctrl+V/A/C/X control characters are left out so that
            // they keep working inside box 1.
            if ((!e.Handled) && ((e.KeyChar != 8)
                && (KeyPressed != 0x16)         // Ctrl + v
                && (KeyPressed != 0x01)         // Ctrl + a
                && (KeyPressed != 0x03)         // Ctrl + c
                && (KeyPressed != 0x18))        // Ctrl + x      
                && (textBoxKeyNo1.Text.Length >= MAX_ACTIVATION_KEY))
            {
                //キーボードの４文字目に移動
                textBoxKeyNo2.Focus();
                textBoxKeyNo2.SelectionStart = textBoxKeyNo2.TextLength + 1;
            }

            // KeyPress comes before the text changes, so this snapshot is the pre-keystroke text
            // that textBoxKeyNo1_TextChanged restores on a failed check.
            previous_text1_value = textBoxKeyNo1.Text;  // ”値を復元するためにback upとる

            // 押下されたキー操作を取得(入力判定を抜けますので、TextChangedの方で追加)
            if ((KeyPressed == 0x16)         // Ctrl + v
                        || (KeyPressed == 0x01)         // Ctrl + a
                        || (KeyPressed == 0x03)         // Ctrl + c
                        || ((KeyPressed == 0x18)        // Ctrl + x
                        && (textBoxKeyNo1.Text.Length > MAX_ACTIVATION_KEY)))  // ターゲットが特定できないが特に時間もないので、ねっとでキー入力か、textBoxKeyNoに直接か判断する
            {
                nettex1key = false;
            }
            else nettex1key = true;
        }

        private void textBoxKeyNo2_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationHex(sender, e);

            char KeyPressed = e.KeyChar; // 押下されたキー

            if ((!e.Handled) && ((e.KeyChar != 8) && (KeyPressed != 0x16)
                && (KeyPressed != 0x01)         // Ctrl + a
                && (KeyPressed != 0x03)         // Ctrl + c
                && (KeyPressed != 0x18))        // Ctrl + x 
                && (textBoxKeyNo2.Text.Length >= MAX_ACTIVATION_KEY))
            {
                //キーボードの４文字目に移動
                textBoxKeyNo3.Focus();
                // Same forward move as box 1, here from box 2 to box 3.
                textBoxKeyNo3.SelectionStart = textBoxKeyNo3.TextLength + 1;
            }

            previous_text2_value = textBoxKeyNo2.Text;  // ”値を復元するためにback upとる

            // バックスペースでフォーカスを戻す機能
            if ((!e.Handled) && (e.KeyChar == 8) && (KeyPressed != 0x16)
                && (KeyPressed != 0x01)         // Ctrl + a
                && (KeyPressed != 0x03)         // Ctrl + c
                && (KeyPressed != 0x18)         // Ctrl + x 
                && (textBoxKeyNo2.Text.Length == 0))
            {
                // Backspace in an empty box 2 moves focus to the end of box 1, so the user can
                // keep deleting across boxes.
                textBoxKeyNo1.Focus();
                textBoxKeyNo1.SelectionStart = textBoxKeyNo1.TextLength + 1;
            }
            // 押下されたキー操作を取得(入力判定を抜けますので、TextChangedの方で追加)
            if ((KeyPressed == 0x16)         // Ctrl + v
                        || (KeyPressed == 0x01)         // Ctrl + a
                        || (KeyPressed == 0x03)         // Ctrl + c
                        || ((KeyPressed == 0x18)        // Ctrl + x
                        && (textBoxKeyNo2.Text.Length > MAX_ACTIVATION_KEY)))  // ターゲットが特定できないが特に時間もないので、ねっとでキー入力か、textBoxKeyNoに直接か判断する
            {
                nettex2key = false;
            }
            else nettex2key = true;
        }

        private void textBoxKeyNo3_KeyPress(object sender, KeyPressEventArgs e)
        {
            GUIHelper.ValidationHex(sender, e);

            char KeyPressed = e.KeyChar; // 押下されたキー

            if ((!e.Handled) && ((e.KeyChar != 8) && (KeyPressed != 0x16)
                && (KeyPressed != 0x01)         // Ctrl + a
                && (KeyPressed != 0x03)         // Ctrl + c
                && (KeyPressed != 0x18))        // Ctrl + x  
                && (textBoxKeyNo3.Text.Length >= MAX_ACTIVATION_KEY))
            {
                //キーボードの４文字目に移動
                textBoxKeyNo4.Focus();
                textBoxKeyNo4.SelectionStart = textBoxKeyNo4.TextLength + 1;
            }

            // Box 3 uses the same snapshot, forward move to box 4 and backspace move to box 2 as
            // box 2 uses with its neighbours.
            previous_text3_value = textBoxKeyNo3.Text;  // ”値を復元するためにback upとる

            // バックスペースでフォーカスを戻す機能
            if ((!e.Handled) && (e.KeyChar == 8) && (KeyPressed != 0x16)
                && (KeyPressed != 0x01)         // Ctrl + a
                && (KeyPressed != 0x03)         // Ctrl + c
                && (KeyPressed != 0x18)         // Ctrl + x 
                && (textBoxKeyNo3.Text.Length == 0))
            {
                textBoxKeyNo2.Focus();
                textBoxKeyNo2.SelectionStart = textBoxKeyNo2.TextLength + 1;
            }

            // 押下されたキー操作を取得(入力判定を抜けますので、TextChangedの方で追加)
            if ((KeyPressed == 0x16)         // Ctrl + v
                        || (KeyPressed == 0x01)         // Ctrl + a
                        || (KeyPressed == 0x03)         // Ctrl + c
                        || ((KeyPressed == 0x18)        // Ctrl + x
                        && (textBoxKeyNo3.Text.Length > MAX_ACTIVATION_KEY)))  // ターゲットが特定できないが特に時間もないので、ねっとでキー入力か、textBoxKeyNoに直接か判断する
            {
                nettex3key = false;
            }
            else nettex3key = true;
        }

        private void textBoxKeyNo4_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Box 4 is the last key box: it has no forward move and no paste flag, only the
            // backspace move to box 3 and the snapshot.
            GUIHelper.ValidationHex(sender, e);

            char KeyPressed = e.KeyChar; // 押下されたキー
            
            // バックスペースでフォーカスを戻す機能
            if ((!e.Handled) && (e.KeyChar == 8) && (KeyPressed != 0x16)
                && (KeyPressed != 0x01)         // Ctrl + a
                && (KeyPressed != 0x03)         // Ctrl + c
                && (KeyPressed != 0x18)         // Ctrl + x 
                && (textBoxKeyNo4.Text.Length == 0))
            {
                textBoxKeyNo3.Focus();
                textBoxKeyNo3.SelectionStart = textBoxKeyNo3.TextLength + 1;
            }

            previous_text4_value = textBoxKeyNo4.Text;  // ”値を復元するためにback upとる
        }

        private void textBoxRegisterID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The registration ID box only filters keys and takes a snapshot; it has no focus
            // moves.
            GUIHelper.ValidationHex(sender, e);

            previous_textR_value = textBoxRegisterID.Text;  // ”値を復元するためにback upとる
        }
        #endregion

        private void SettingServiceExtension1_Resize(object sender, EventArgs e)
        {
            // Only the column widths and separator end points are recomputed on resize; the rows
            // and button positions set in SetupMainLayout stay fixed.
            SetupColumnTableLayoutPanel();
        }

        private void checkboxAgree_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts Next disabled, so Next can be pressed only while this box is
            // checked.
            if (checkboxAgree.Checked == true)
            {
                buttonNext.Enabled = true;
            }
            else
            {
                buttonNext.Enabled = false;
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Without a subscriber, Back does nothing; Close is inside the null check.
            if (GoNextItemEvent != null)
            {
                GoNextItemEvent.Invoke("ServiceExt");
                Close();
            }
        }

        private void textBoxKeyNo1_TextChanged(object sender, EventArgs e)
        {
            if(textBoxKeyNo1.Text != "")
            {
                // 途中に文字列を挿入した時に、カレット位置を保持
                int temp1 = textBoxKeyNo1.SelectionStart;
                // Assigning Text moves the caret, so the position saved above is put back in the
                // success branch; when ToUpper changes the text, this assignment raises
                // TextChanged again and the handler runs once more on the uppercased text.
                textBoxKeyNo1.Text = textBoxKeyNo1.Text.ToUpper();

                if (!GUIHelper.ValidationHexString(textBoxKeyNo1.Text, MAX_ACTIVATION_KEY))  // 押下されたキー操作を取得(入力判定を抜けましたが引き継ぎます空がたま)
                {
                    // On a failed check the box goes back to the snapshot and the caret goes to
                    // its end; for example, a snapshot of "AB1" gives text "AB1" with the caret at
                    // 3.
                    textBoxKeyNo1.Text = previous_text1_value;  //取得したキー操作が不適正なら戻します。ｺﾝﾍﾟﾙが適正化されたらこの処理は要らない。(Textがアルファベットの時は、GUIHelper.ValidationHexStringで文字を削除します。)
                    int currentCaret = previous_text1_value.Length; // カレットの位置をbackupした文字の後ろへ
                    textBoxKeyNo1.Select(currentCaret, 0);
                    textBoxKeyNo1.Focus(); // カレットを戻しましたの告知
                }
                else
                {
                    // A passing text becomes the new snapshot, so later failures fall back to the
                    // last good value and not to an older one.
                    previous_text1_value = textBoxKeyNo1.Text;  // ”値を復元するためにback upとる

                    //親カレットを戻す
                    textBoxKeyNo1.Select(temp1, 0);
                    textBoxKeyNo1.Focus();
                }
            }

            //テキストボックスがMAXになったらテキストボックスを変更する処理をonchangeに移行
            // ただしコピペの8820hの時もbreakするので修正
            // 押下キー操作時に4文字目に移動して→1文字削除
            if (textBoxKeyNo1.Text.Length >= MAX_ACTIVATION_KEY) // 5文字目は無いので退治
            {
                //キーボードの４文字目に移動
                textBoxKeyNo2.Focus();
                // Reaching 4 characters by typing, pasting or the redisplay in SetupMainLayout
                // moves focus to the end of box 2, so the user can type the key without pressing
                // Tab.
                textBoxKeyNo2.SelectionStart = textBoxKeyNo2.TextLength + 1;
            }
        }

        private void textBoxKeyNo2_TextChanged(object sender, EventArgs e)
        {
            if (textBoxKeyNo2.Text != "")
            {
                // 途中に文字列を挿入した時に、カレット位置を保持
                int temp2 = textBoxKeyNo2.SelectionStart;
                textBoxKeyNo2.Text = textBoxKeyNo2.Text.ToUpper();

                if (!GUIHelper.ValidationHexString(textBoxKeyNo2.Text, MAX_ACTIVATION_KEY))  // 押下されたキー操作を取得(入力判定を抜けましたが引き継ぎます空がたま)
                {
                    textBoxKeyNo2.Text = previous_text2_value;  //取得したキー操作が不適正なら戻します。ｺﾝﾍﾟﾙが適正化されたらこの処理は要らない。(Textがアルファベットの時は、GUIHelper.ValidationHexStringで文字を削除します。)
                    int currentCaret = previous_text2_value.Length; // カレットの位置をbackupした文字の後ろへ
                    textBoxKeyNo2.Select(currentCaret, 0);
                    textBoxKeyNo2.Focus(); // カレットを戻しましたの告知
                }
                else
                {
                    previous_text2_value = textBoxKeyNo2.Text;  // ”値を復元するためにback upとる

                    //親カレットを戻す
                    textBoxKeyNo2.Select(temp2, 0);
                    textBoxKeyNo2.Focus();
                }
            }

            //テキストボックスがMAXになったらテキストボックスを変更する処理をonchangeに移行
            // ただしコピペの8820hの時もbreakするので修正
            // 押下キー操作時に4文字目に移動して→1文字削除
            if (textBoxKeyNo2.Text.Length >= MAX_ACTIVATION_KEY)
            {
                //キーボードの３文字目に移動
                textBoxKeyNo3.Focus();
                // Same move from box 2 to box 3 once box 2 holds 4 or more characters.
                textBoxKeyNo3.SelectionStart = textBoxKeyNo3.TextLength + 1;
            }
        }

        private void textBoxKeyNo3_TextChanged(object sender, EventArgs e)
        {
            if (textBoxKeyNo3.Text != "")
            {
                // 途中に文字列を挿入した時に、カレット位置を保持
                int temp3 = textBoxKeyNo3.SelectionStart;
                textBoxKeyNo3.Text = textBoxKeyNo3.Text.ToUpper();

                if (!GUIHelper.ValidationHexString(textBoxKeyNo3.Text, MAX_ACTIVATION_KEY))  // 押下されたキー操作を取得(入力判定を抜けましたが引き継ぎます空がたま)
                {
                    textBoxKeyNo3.Text = previous_text3_value;  //取得したキー操作が不適正なら戻します。ｺﾝﾍﾟﾙが適正化されたらこの処理は要らない。(Textがアルファベットの時は、GUIHelper.ValidationHexStringで文字を削除します。)
                    int currentCaret = previous_text3_value.Length; // カレットの位置をbackupした文字の後ろへ
                    textBoxKeyNo3.Select(currentCaret, 0);
                    textBoxKeyNo3.Focus(); // カレットを戻しましたの告知
                }
                else
                {
                    previous_text3_value = textBoxKeyNo3.Text;  // ”値を復元するためにback upとる

                    //親カレットを戻す
                    textBoxKeyNo3.Select(temp3, 0);
                    textBoxKeyNo3.Focus();
                }
            }

            //テキストボックスがMAXになったらテキストボックスを変更する処理をonchangeに移行
            // ただしコピペの8820hの時もbreakするので修正
            // 押下キー操作時に4文字目に移動して→1文字削除
            if (textBoxKeyNo3.Text.Length >= MAX_ACTIVATION_KEY)
            {
                //キーボードの４文字目に移動
                textBoxKeyNo4.Focus();
                // Same move from box 3 to box 4; box 4's own handler has no such step because no
                // box follows it.
                textBoxKeyNo4.SelectionStart = textBoxKeyNo4.TextLength + 1;
            }
        }

        private void textBoxKeyNo4_TextChanged(object sender, EventArgs e)
        {
            if (textBoxKeyNo4.Text != "")
            {
                // 途中に文字列を挿入した時に、カレット位置を保持
                int temp4 = textBoxKeyNo4.SelectionStart;
                textBoxKeyNo4.Text = textBoxKeyNo4.Text.ToUpper();

                // Box 4 uses the same uppercase, check and revert steps as boxes 1 to 3.
                if (!GUIHelper.ValidationHexString(textBoxKeyNo4.Text, MAX_ACTIVATION_KEY))  // 押下されたキー操作を取得(入力判定を抜けましたが引き継ぎます空がたま)
                {
                    textBoxKeyNo4.Text = previous_text4_value;  //取得したキー操作が不適正なら戻します。ｺﾝﾍﾟﾙが適正化されたらこの処理は要らない。(Textがアルファベットの時は、GUIHelper.ValidationHexStringで文字を削除します。)
                    int currentCaret = previous_text4_value.Length; // カレットの位置をbackupした文字の後ろへ
                    textBoxKeyNo4.Select(currentCaret, 0);
                    textBoxKeyNo4.Focus(); // カレットを戻しましたの告知
                }
                else
                {
                    previous_text4_value = textBoxKeyNo4.Text;  // ”値を復元するためにback upとる

                    //親カレットを戻す
                    textBoxKeyNo4.Select(temp4, 0);
                    textBoxKeyNo4.Focus();
                }
            }
        }

        private void textBoxRegisterID_TextChanged(object sender, EventArgs e)
        {
            if (textBoxRegisterID.Text != "")
            {
                // 途中に文字列を挿入した時に、カレット位置を保持
                int temp8 = textBoxRegisterID.SelectionStart;
                textBoxRegisterID.Text = textBoxRegisterID.Text.ToUpper();

                // The registration ID follows the same steps as the key boxes, checked against
                // MAX_REGISTRATIONID and with no focus move.
                if (!GUIHelper.ValidationHexString(textBoxRegisterID.Text, MAX_REGISTRATIONID))  // 押下されたキー操作を取得(入力判定を抜けましたが引き継ぎます空がたま)
                {
                    textBoxRegisterID.Text = previous_textR_value;  //取得したキー操作が不適正なら戻します。ｺﾝﾍﾟﾙが適正化されたらこの処理は要らない。(Textがアルファベットの時は、GUIHelper.ValidationHexStringで文字を削除します。)
                    int currentCaret = previous_textR_value.Length; // カレットの位置をbackupした文字の後ろへ
                    textBoxRegisterID.Select(currentCaret, 0);
                    textBoxRegisterID.Focus(); // カレットを戻しましたの告知
                }
                else
                {
                    previous_textR_value = textBoxRegisterID.Text;  // ”値を復元するためにback upとる

                    //親カレットを戻す
                    textBoxRegisterID.Select(temp8, 0);
                    textBoxRegisterID.Focus();
                }
            }

        }

        private void SettingServiceExtension1_Paint(object sender, PaintEventArgs e)
        {
            // A new pen is created and disposed on every paint to draw the separator between the
            // header and the table.
            System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.White);
            e.Graphics.DrawLine(p, m_X1, m_Y1, m_X2, m_Y2);
            p.Dispose();
        }

        /// <summary>
        /// Empties the static values so the next instance of the form opens with blank boxes; it
        /// touches no open form's text boxes.
        /// </summary>
        public static void ClearActivationKeyAndRegistrationIdForRedisplay()
        {
            m_activationKey1ForRedisplay = "";
            m_activationKey2ForRedisplay = "";
            m_activationKey3ForRedisplay = "";
            m_activationKey4ForRedisplay = "";
            m_registrationIDForRedisplay = "";
        }
    }

}
