/*
 * Builds the screen shown after service registration finishes: a header, a white rule, a two-row
 * table of connect number and expiry date, and a Finish button. The constructor fills in localized
 * text and then lays out the controls, and the Paint and Resize handlers share the rule's endpoint
 * fields. Once the form is shown, LoadSetting runs GetProvisionSetting behind a ProgressDialog,
 * which stores its result in m_provisionSettting and its outcome in m_errorCode. LoadSetting then
 * fills the labels, saves the encrypted expiry, updates the rcService and rcNoExpire ready
 * conditions and, on failure, shows the stored error code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using TsunagaruNET;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// @version V1.00.00
    /// 設定エリア(サービス再登録)画面フォーム
    /// </summary>
    public partial class SettingServiceReregistration1 : Form
    {
        #region Defined const constant

        /// <summary>
        /// Passed to every UpdateReadyCondition call to identify this screen as the source of the
        /// update.
        /// </summary>
        private static string FILENAME = "SettingServiceReregistration";

        #endregion Defined const constant
        #region Defined Event
        public event GoNextItemEventHandler GoNextItemEvent;
        #endregion Defined Event

        #region Defined variable

        /// <summary>
        /// -1 means the last fetch succeeded, 0 an unclassified exception, and any other value a
        /// specific error code. GetProvisionSetting writes it and LoadSetting reads it.
        /// </summary>
        private int m_errorCode = -1;
        private ProvisioningSetting m_provisionSettting;
        /// <summary>
        /// Endpoints of the horizontal white rule drawn in Paint. SetupMainLayout and
        /// SetupColumnTableLayoutPanel both compute them from labelHeader2's bottom edge and the
        /// client width.
        /// </summary>
        int m_X1, m_Y1, m_X2, m_Y2;
        #endregion
        #region Defined function (method)

        public SettingServiceReregistration1()
        {
            InitializeComponent();
            // Localized text has to be in place before SetupMainLayout, because the header heights
            // there are computed from how many lines the text has.
            LoadLocalizeString();
            SetupMainLayout();
        }
        /// <summary>
        /// Stacks the two header labels, then the rule, then the table, from top to bottom, and
        /// pins the Finish button to the bottom-right corner inside the padding.
        /// </summary>
        private void SetupMainLayout()
        {
            labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            labelHeader.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            labelHeader2.Location = new Point(DesignInfo.FORM_VER_PADING, labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            labelHeader2.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            // Each line of text gets 20 pixels. Split('\n') counts lines, so header text with one
            // '\n' gives 2 parts and a height of 20 + 1 * 20 = 40.
            labelHeader.Height = 20;
            if (labelHeader.Text != "")
            {
                int numline = labelHeader.Text.Split('\n').Length;
                if (numline > 1)
                {
                    labelHeader.Height += (numline - 1) * 20;
                }
            }

            labelHeader2.Height = 20;
            if (labelHeader2.Text != "")
            {
                int numline = labelHeader2.Text.Split('\n').Length;
                if (numline > 1)
                {
                    labelHeader2.Height += (numline - 1) * 20;
                }
            }

            //label arrow displaying
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            // Reads labelHeader2.Bottom, so it must come after labelHeader2's height has been set
            // above.
            m_Y1 = labelHeader2.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = (this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2);
            m_Y2 = m_Y1;
            buttonFinish.Size = DesignInfo.BUTTON_SIZE;
            buttonFinish.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonFinish.Width,
                                                this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonFinish.Height);
            tableLayoutPanelServiceExtension4.Location = new Point(DesignInfo.FORM_VER_PADING, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // Parent is the form itself, added in InitializeComponent, so the table spans the form
            // width minus padding on both sides. Its height fits exactly two rows of
            // TEXTBOX_HEIGHT + VER_CONTROLS_GROUPS_DISTANCE each.
            tableLayoutPanelServiceExtension4.Size = new Size(tableLayoutPanelServiceExtension4.Parent.Width - DesignInfo.FORM_VER_PADING * 2, (DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE) * 2);
            tableLayoutPanelServiceExtension4.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
            // The value column takes whatever width the fixed FIRST_LABEL_WIDTH label column
            // leaves, so together the two columns match the table width set above.
            tableLayoutPanelServiceExtension4.ColumnStyles[1].Width = tableLayoutPanelServiceExtension4.Parent.Width - DesignInfo.FORM_VER_PADING * 2 - DesignInfo.FIRST_LABEL_WIDTH;

            tableLayoutPanelServiceExtension4.RowStyles[0].Height = tableLayoutPanelServiceExtension4.RowStyles[1].Height = DesignInfo.TEXTBOX_HEIGHT + DesignInfo.VER_CONTROLS_GROUPS_DISTANCE;

        }
        /// <summary>
        /// 表示する画面文字列集をロードする
        /// </summary>
        private void LoadLocalizeString()
        {
            // 画面のタイトル設定
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_REGIST_COMP");
            labelHeader2.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_KEEP_TERMID_ACTKEY");
            labelConnectNumber.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ADDR_NAT");
            labelExpiredDate.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_NAT_TS_DISP_EXP_DATE");
            buttonFinish.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_FINISH");
            GUIHelper.SetFont(this);
        }
        /// GetProvisioningSettingメソッド用ラッパー
        private void GetProvisionSetting(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reset first so that an error from an earlier run does not survive a successful
                // fetch.
                m_errorCode = -1;
                m_provisionSettting = ServiceManager.TsunagaruNet.GetProvisioningSetting(null);

            }
            catch (Exception ex)
            {
                // Builds a "Namespace/Class/Method" tag for the log entry.
                string pf010_team_method_name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace
                                  + "/" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
                                  + "/" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(pf010_team_method_name + " Error message " + ex.Message);
                m_errorCode = 0;
                // Sorts the exception into an error code. WebException gives 10501,
                // HttpParseException or FormatException gives 10502, and FailureException passes
                // on its own ErrorCode. Any other exception keeps 0.
                if (ex is System.Net.WebException)
                {
                    // サーバ通信NG:WebException
                    m_errorCode = 10501;
                }
                else if (ex is System.Web.HttpParseException || ex is System.FormatException)
                {
                    // サーバ通信NG
                    m_errorCode = 10502;
                }
                else if (ex is FailureException)
                {
                    m_errorCode = (int)(ex as FailureException).ErrorCode;
                }

            }
        }

        /// 設定情報の取得
        /// loadMode provisioningSettingの読み込み条件
        private void LoadSetting(LoadSettingMode loadMode)
        {

            // The fetch runs as the dialog's work handler. The code below reads m_errorCode and
            // m_provisionSettting as soon as ShowDialog returns.
            ProgressDialog dialog = new ProgressDialog(this);
            dialog.DoWorkEvent += new DoWorkBackgroundEventHandler(GetProvisionSetting);
            dialog.ShowDialog(null);

            if (m_errorCode == -1)
            {
                // An empty TerminalId1 from the server falls back to the locally held
                // ServiceManager.TerminalID.
                if (m_provisionSettting.TerminalId1 == "")
                {
                    labelConnectNumberValue.Text = ServiceManager.TerminalID;
                }
                else
                {
                    labelConnectNumberValue.Text = m_provisionSettting.TerminalId1;
                }
                // Only a 7-character number gets a hyphen after its third character: "1234567" is
                // shown as "123-4567". Numbers of other lengths are shown unchanged.
                if (labelConnectNumberValue.Text != null && labelConnectNumberValue.Text.Length == 7)
                {
                    labelConnectNumberValue.Text = labelConnectNumberValue.Text.Insert(3, "-");
                }

                // 有効期限を表示
                List<SettingItem> settingItems = new List<SettingItem>();
                // An expiry date is shown only when the service is enabled ("Y") and ServiceExpire
                // is not empty. ServiceExpire must be in exact yyyyMMdd form, because ParseExact
                // with the invariant culture throws on any other form.
                if (m_provisionSettting.ServiceEnable.ToString() == "Y" && m_provisionSettting.ServiceExpire != "")
                {
                    DateTime expireTime = DateTime.ParseExact(m_provisionSettting.ServiceExpire, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    labelExpiredDateValue.Text = expireTime.ToString(GUIDataManager.DateFormat).ToUpper() + " (GMT)";
                    // The stored expiry is re-encrypted from the parsed date in yyyyMMdd form
                    // under the service-expire key.
                    settingItems.Add(new SettingItem(DataAccess.ServiceKeys[(int)ServiceItem.siServiceExpire], GUIHelper.EncryptData(expireTime.ToString("yyyyMMdd"))));
                }
                else
                {
                    // 未契約の場合には、例外表示
                    labelExpiredDateValue.Text = "";
                    // When there is no contract the label is left empty, and a value built from
                    // the current time is saved instead.
                    settingItems.Add(new SettingItem(DataAccess.ServiceKeys[(int)ServiceItem.siServiceExpire], GUIHelper.EncryptData(DateTime.Now.ToString("yyyMMdd"))));
                }

                try
                {
                    // A failed save shows error 10201 but does not stop the steps below, so the
                    // ready conditions and ProvisionSetting are still updated.
                    ServiceManager.SaveServiceSettings(settingItems);
                }
                catch
                {
                    ErrorManager.ShowError(10201);
                }
                // rcService is marked ready here whether or not the save succeeded. The rcNoExpire
                // condition below depends on the mode: in cmTsunagaruMode an empty expiry label
                // alone raises the alarm (false), while in other modes it is raised only when
                // PayingFlag is also false.
                GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, true, FILENAME, 214);
                //無償期間が入っているか
                if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
                {
                    //無償期間
                    if (labelExpiredDateValue.Text == "")
                    {
                        //無償期間未契約の場合、アラーム表示
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 219);
                    }
                    else
                    {
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 223);
                    }
                }
                else
                {
                    //有償期間
                    if (labelExpiredDateValue.Text == "" && !ServiceManager.StateService.PayingFlag)
                    {
                        //有償期間未契約の場合、アラーム表示
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 230);
                    }
                    else
                    {
                        //契約済みの場合、アラーム表示しない
                        GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 234);
                    }

                }
                // 取得したProvisioningSettingを保存
                ServiceManager.ProvisionSetting = m_provisionSettting;

                // The success path ends here, so the fallback code below runs only when
                // m_errorCode is not -1.
                return;
            }
            // On failure the local terminal ID is shown without the hyphen formatting, the expiry
            // is blank, nothing is saved and ServiceManager.ProvisionSetting is left as it was.
            labelConnectNumberValue.Text = ServiceManager.TerminalID;
            labelExpiredDateValue.Text = "";
            GUIDataManager.UpdateReadyCondition(ReadyCondition.rcService, true, FILENAME, 243);
            if (GUIDataManager.ConnectionMode == ComMode.cmTsunagaruMode)
            {
                //無償期間
                if (labelExpiredDateValue.Text == "")
                {
                    //無償期間未契約の場合、アラーム表示
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 248);
                }
                else
                {
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 252);
                }
            }
            else
            {
                //有償期間
                if (labelExpiredDateValue.Text == "" && !ServiceManager.StateService.PayingFlag)
                {
                    //有償期間未契約の場合、アラーム表示
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, false, FILENAME, 259);
                }
                else
                {
                    //契約済みの場合、アラーム表示しない
                    GUIDataManager.UpdateReadyCondition(ReadyCondition.rcNoExpire, true, FILENAME, 263);
                }

            }

            // The error is shown only after the ready conditions have been updated.
            ErrorManager.ShowError(m_errorCode);
        }
        #endregion Defined function

        #region eventmethod
        /// <summary>
        /// 戻るボタンがクリックされた時に実行するメソッド
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント情報</param>
        void buttonQuit_Click(object sender, EventArgs e)
        {
            // The main GUI status is set to gsDialer before the form closes.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            this.Close();
        }

        private void SettingServiceReregistration1_Load(object sender, EventArgs e)
        {
            this.Focus();
            // Gives the Finish button keyboard focus when the form opens.
            this.ActiveControl = buttonFinish;
        }
        private void SettingServiceReregistration1_Shown(object sender, EventArgs e)
        {
            // Runs on Shown rather than in the constructor, so the progress dialog opens over a
            // form that is already on screen.
            LoadSetting(LoadSettingMode.lsmNormal);

        }

        #endregion

        /// <summary>
        /// フォームのサイズを調整する
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント情報</param>
        private void SettingServiceReregistration1_Resize(object sender, EventArgs e)
        {
            // Only the rule's endpoints follow the new size. The table and the button rely on
            // their designer anchors.
            SetupColumnTableLayoutPanel();

        }

        private void SettingServiceReregistration1_Paint(object sender, PaintEventArgs e)
        {
            // The pen is created on each paint and disposed after the line is drawn.
            Pen pen = new Pen(Color.White);

            //Draw horizontal line
            e.Graphics.DrawLine(pen, m_X1, m_Y1, m_X2, m_Y2);


            pen.Dispose();
        }
        /// <summary>
        /// Recomputes the rule endpoints exactly as SetupMainLayout does, so the line keeps
        /// spanning the current client width.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {

            //Line displaying
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            m_Y1 = labelHeader2.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = (this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2);
            m_Y2 = m_Y1;

        }

    }
}
