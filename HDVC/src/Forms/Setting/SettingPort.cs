/*
 * Shows and saves the RTP ports for audio, video and sub video in one of two modes: a standard
 * mode with the three port boxes empty and disabled, or a manual mode with three editable ports.
 * The constructor lays out the form, loads localized texts and reads the stored mode and ports
 * through DeviceManager. The text-box handlers keep each box numeric and at most five characters
 * long, and every user or programmatic change sets m_changeItem. On Save, manual ports are filled
 * with defaults when empty and checked for range, evenness and overlap. SaveSetting then writes
 * the mode, each RTP port and its RTCP port at RTP+1, and asks ComManager for a restart. Back sets
 * the main GUI status and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using HDVC.Data;
using HDVC.Business;
using HDVC.Forms.Common;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Setting of Port
    /// </summary>
    public partial class SettingPort : Form
    {
        /// <summary>
        /// Defaults used when the manual radio is chosen and when a manual box is left empty on
        /// Save. All three are even, and their RTP/RTCP pairs 50000-50001, 50002-50003 and
        /// 50016-50017 do not overlap, so they pass every check in buttonSave_Click.
        /// </summary>
        private const string defaultAudioRTPPort = "50000";
        private const string defaultVideoRTPPort = "50002";
		private const string defaultSubVideoRTPPort = "50016";

        /// <summary>
        /// Set by every radio or text change. Cleared at the end of LoadSetting and after a
        /// successful save; buttonSave_Click only writes and requests a restart when it is true.
        /// </summary>
        private bool m_changeItem;
        /// <summary>
        /// Last accepted text of each port box. It is saved on KeyPress before the key changes the
        /// text, and again for each new text that parses. The TextChanged handlers put it back when
        /// a new text is too long or not a number.
        /// </summary>
        private string previous_textBoxAudioRTPPort = "";
        private string previous_textBoxVideoRTPPort = "";
        private string previous_textBoxSubVideoRTPPort = "";

        public SettingPort()
        {
            // Trace prefix of the form Namespace/Type/Method, here ending in .ctor because this is
            // the constructor; the same pattern is logged on entry and exit of most methods below,
            // and inside catch blocks it still names the enclosing method.
            string TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
               @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
               @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");


            // InitializeComponent must run first because it creates the controls and wires the
            // event handlers the later calls depend on. LoadSetting runs after layout and texts
            // are set, and AlignRadioText runs last, once the radio texts hold the localized
            // strings.
            InitializeComponent();
            SetupMainLayout();
            LoadLocalizeString();
            LoadSetting(LoadSettingMode.lsmNormal);
            GUIHelper.AlignRadioText(tableLayoutPanelSettingPort);
        }

        #region Private Method

        private void SetupMainLayout()
        {
            // Sizes the form to the display area, then places the table at the paddings and makes
            // it exactly as tall as its seven rows: one radio row, three text-box rows and three
            // spacing rows.
            this.Size = DesignInfo.DisplayArea.FullSize;

            tableLayoutPanelSettingPort.Location = new System.Drawing.Point(
                DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            tableLayoutPanelSettingPort.Size = new System.Drawing.Size(
                this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2,
                DesignInfo.RADIO_HEIGHT + DesignInfo.TEXTBOX_HEIGHT * 3 + DesignInfo.VER_CONTROLS_DISTANCE * 3);

            // RowCount is 7, so only rows 0 to 6 are set. Row 0 holds the radios, the even rows 2,
            // 4 and 6 hold the three port boxes with their labels, and the odd rows are the gaps
            // between them.
            for (int i = 0; i < tableLayoutPanelSettingPort.RowCount; i++)
            {
                switch (i)
                {
                case 0:
                    tableLayoutPanelSettingPort.RowStyles[i].Height = DesignInfo.RADIO_HEIGHT;
                    break;

                case 2:
                case 4:
                case 6:
                    tableLayoutPanelSettingPort.RowStyles[i].Height = DesignInfo.TEXTBOX_HEIGHT;
                    break;

                case 1:
                case 3:
                case 5:
                    tableLayoutPanelSettingPort.RowStyles[i].Height = DesignInfo.VER_CONTROLS_DISTANCE;
                    break;

                default:
                    break;
                }
            }
            SetupColumnTableLayoutPanel();

            // Both buttons get the same size. Back is placed at the bottom-right corner inside the
            // paddings, and Save sits to its left, separated by HOR_2BUTTONS_DISTANCE and sharing
            // its top.
            this.buttonSave.Size = this.buttonBack.Size = DesignInfo.BUTTON_SIZE;
            this.buttonBack.Location = new System.Drawing.Point(
                this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonBack.Width,
                this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - this.buttonBack.Height);

            this.buttonSave.Location = new System.Drawing.Point(
                this.buttonBack.Left - DesignInfo.HOR_2BUTTONS_DISTANCE - this.buttonSave.Width, this.buttonBack.Top);

        }

        private void SetupColumnTableLayoutPanel()
        {
            // Column 0 keeps the label width, and the two radio columns split what is left
            // equally, using integer division. For example, a client width of 670, padding 31 and
            // label width 161 give (670 - 62 - 161) / 2 = 223. The widths stay unchanged when the
            // result is zero or negative, as in a very narrow window during a resize.
            int columnWidth =
                (this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2 - DesignInfo.FIRST_LABEL_WIDTH) / 2;
            if (columnWidth > 0)
            {
                tableLayoutPanelSettingPort.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
                tableLayoutPanelSettingPort.ColumnStyles[1].Width =
                    tableLayoutPanelSettingPort.ColumnStyles[2].Width = columnWidth;
            }
        }

        private void LoadLocalizeString()
        {
            // Replaces the designer texts with strings from the localize manager, then applies the
            // form font through GUIHelper.SetFont.
            labelRTPPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_RTP_PORT");
            labelAudioRTPPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_PORT_AUDIO");
            labelVideoRTPPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_PORT_VIDEO");
            radioStandard.Text = GUIDataManager.LocalizeManager.GetString("ITM_COM_DEFAULT");
            radioManual.Text = GUIDataManager.LocalizeManager.GetString("ITM_COM_MANUAL");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");
            buttonSave.Text = GUIDataManager.LocalizeManager.GetString("BTN_COM_SAVE");
            labelSubVideoRTPPort.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_PORT_SUB_VIDEO");
            GUIHelper.SetFont(this);
        }

        private void LoadSetting(LoadSettingMode loadMode)
        {
            string TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                              @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                              @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");
            try
            {
                // One 256-character buffer is reused for every read. Each nonzero return code
                // becomes an exception, so the catch below handles every read failure the same
                // way.
                StringBuilder Comment = new StringBuilder(256);
        	    int ret;
                ret = DeviceManager.DataBase_ReadSettingParam("//GUI/PortSetting", Comment, 256);
                if (ret != 0)
                {
                    //File I/O Error
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                // The stored mode goes to GUIHelper.SetRadioButton. Only when it equals "1", the
                // Tag value of radioManual, are the three RTP ports read into the boxes. If
                // selecting the radio raises radioManual_CheckedChanged, that handler first fills
                // the default ports, and the stored values read next replace them.
                GUIHelper.SetRadioButton(tableLayoutPanelSettingPort, Comment.ToString());
                if (Comment.ToString() == "1")
                {
                    ret = DeviceManager.DataBase_ReadSettingParam("//GUI/Lan/AudioRtpPort", Comment, 256);
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    textBoxAudioRTPPort.Text = Comment.ToString();

                    ret = DeviceManager.DataBase_ReadSettingParam("//GUI/Lan/VideoRtpPort", Comment, 256);
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    textBoxVideoRTPPort.Text = Comment.ToString();

                    ret = DeviceManager.DataBase_ReadSettingParam("//GUI/Lan/SubVideoRtpPort", Comment, 256);
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    textBoxSubVideoRTPPort.Text = Comment.ToString();
                }
            }

            catch (Exception ex)
            {
                // Any failure is logged and shown. An SQLiteException maps to error code 10200;
                // every other exception, including the I/O errors thrown above, maps to code 0.
                // The form stays open with whatever was loaded before the failure.
                TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                           @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                           @"/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(TraceStr + " Error message ");
                int errcode = 0;
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    errcode = 10200;
                }
                ErrorManager.ShowError(errcode);
            }
            // Cleared after loading, whether or not it succeeded, because the text changes made
            // while loading, and any radio change, raise handlers that set the flag. Without this
            // reset the form would count as changed before the user touched it.
            m_changeItem = false;

            TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                       @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                       @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");
        }

        /// <summary>
        /// Returns 0 when the mode, the manual ports and the restart request all succeed, otherwise
        /// -1 after showing an error. Standard mode writes only //GUI/PortSetting. Each write is
        /// checked in turn, so a failure stops the sequence and the keys after it keep their old
        /// values.
        /// </summary>
        private int SaveSetting()
        {
            string TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                              @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                              @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");
            int ret = 0;

            try
            {
                // The radio value is written before the ports; it is the value LoadSetting
                // compares with "1" on the next load.
                string radioValue = GUIHelper.GetRadioButton(tableLayoutPanelSettingPort);
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/PortSetting", radioValue);
                if (ret != 0)
                {
                    //File I/O Error
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                if (radioManual.Checked)
                {
                    ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/AudioRtpPort", textBoxAudioRTPPort.Text);
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    // The RTCP port is stored as the RTP port plus one, so 50000 gives 50001.
                    // Int32.Parse relies on buttonSave_Click having already filled and checked the
                    // box; any exception here goes to the outer catch.
                    int portWork = Int32.Parse(textBoxAudioRTPPort.Text) + 1;
                    ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/AudioRtcpPort", portWork.ToString());
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }

                    ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/VideoRtpPort", textBoxVideoRTPPort.Text);
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    portWork = Int32.Parse(textBoxVideoRTPPort.Text) + 1;
                    ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/VideoRtcpPort", portWork.ToString());
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }

                    ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/SubVideoRtpPort", textBoxSubVideoRTPPort.Text);
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    portWork = Int32.Parse(textBoxSubVideoRTPPort.Text) + 1;
                    ret = DeviceManager.DataBase_WriteSettingParam("//GUI/Lan/SubVideoRtcpPort", portWork.ToString());
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }
                }
                // The restart is requested only after all writes. Any exception inside this block
                // is logged and rethrown as HDVCException with FAULT_NET. The outer catch then
                // shows error code 0, since that is not an SQLiteException, and returns -1.
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    ret = ComManager.ReqVCCRestart();
                    if (ret != 0)
                    {
                        ret = 0;
                    }                    
                    if (ret != 0)
                    {
                        //File I/O Error
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    Cursor.Current = Cursors.Default;
                }

                catch 
                {
                    // The wait cursor is reset here as well as on success, so a failed restart
                    // does not leave it showing.
                    Cursor.Current = Cursors.Default;
                    TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                               @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                               @"/" + MethodInfo.GetCurrentMethod().Name;
                    GUIEventLogger.Error(TraceStr + " Error message ");
                    ret = -1;
                    throw new HDVCException(ErrorCodes.FAULT_NET);
                }
            }

            catch (Exception ex)
            {
                // An SQLiteException maps to error code 10201 and all other failures to 0. The -1
                // result tells buttonSave_Click to skip the success message and leave m_changeItem
                // set.
                Cursor.Current = Cursors.Default;
                TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                           @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                           @"/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(TraceStr + " Error message ");
                int errcode = 0;
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    errcode = 10201;
                }
                ErrorManager.ShowError(errcode);
                ret = -1;
            }

            TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                       @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                       @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");
            return ret;
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Wired to buttonBack in the designer. Sets the main GUI status to gsDialer before
        /// closing; unsaved edits are dropped without a prompt.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            string TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                              @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                              @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");

            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            this.Close();
        }

        /// <summary>
        /// In standard mode no port checks run, and only the mode is saved. In manual mode the
        /// checks run in the order range, evenness, then overlap. The first failing check focuses a
        /// box and shows one message, and nothing is saved.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            string TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                              @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                              @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");
            // Starting from the defaults keeps the values defined in standard mode, where the
            // boxes are empty and these ports are not used.
            int audioPort = Int32.Parse(defaultAudioRTPPort);
            int videoPort = Int32.Parse(defaultVideoRTPPort);
            int subvideoPort = Int32.Parse(defaultSubVideoRTPPort);
            bool checkResult=true;

            if (radioManual.Checked)
            {
                // An empty box is filled with its default before checking, so the value checked
                // and later written by SaveSetting matches the visible text. Setting Text here
                // raises TextChanged, which also sets m_changeItem.
                if (textBoxAudioRTPPort.Text == "")
                {
                    textBoxAudioRTPPort.Text = defaultAudioRTPPort;
                }
                if (textBoxVideoRTPPort.Text == "")
                {
                    textBoxVideoRTPPort.Text = defaultVideoRTPPort;
                }

                if (textBoxSubVideoRTPPort.Text == "")
                {
                    textBoxSubVideoRTPPort.Text = defaultSubVideoRTPPort;
                }

                //入力チェック -> 
                if(textBoxSubVideoRTPPort.Text != "")
                {
                    // After the filling above these tests always pass. Convert.ToInt32 cannot
                    // overflow, because the TextChanged handlers keep each box at five characters
                    // or fewer and parseable.
                    subvideoPort = Convert.ToInt32(textBoxSubVideoRTPPort.Text);
                }

                if (textBoxAudioRTPPort.Text != "")
                {
                    audioPort = Convert.ToInt32(textBoxAudioRTPPort.Text);
                }
                if (textBoxVideoRTPPort.Text != "")
                {
                    videoPort = Convert.ToInt32(textBoxVideoRTPPort.Text);
                }
                // Each port is checked by CheckInRange against bounds 2 and 65534, in the order
                // audio, video, sub video; only the first failing box is focused. The sub video
                // case reuses the video message key.
                if (GUIHelper.CheckInRange(2, 65534, audioPort) == false)
                {
                    checkResult=false;
                    textBoxAudioRTPPort.Focus();
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_INVALID_PORT_AUDIO"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (GUIHelper.CheckInRange(2, 65534, videoPort) == false)
                {
                    checkResult=false;
                    textBoxVideoRTPPort.Focus();
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_INVALID_PORT_VIDEO"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (GUIHelper.CheckInRange(2, 65534, subvideoPort) == false)
                {
                    checkResult=false;
                    textBoxSubVideoRTPPort.Focus();
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_INVALID_PORT_VIDEO"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (audioPort % 2 != 0 || videoPort % 2 != 0 || subvideoPort % 2 != 0)
                {
                    checkResult=false;
                    // Focus放り場所決める場所
                    if (audioPort % 2 != 0)
                    {
                        textBoxAudioRTPPort.Focus();
                    }
                    else if (videoPort % 2 != 0)
                    {
                        textBoxVideoRTPPort.Focus();
                    }
                    else if (subvideoPort % 2 != 0)
                    {
                        textBoxSubVideoRTPPort.Focus();
                    }

                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_EVEN_PORT"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Builds the six ports SaveSetting will store, each RTP port followed by its
                    // RTCP port, and looks for any value that appears twice. Every RTP port is
                    // even at this point and every RTCP port odd, so a clash can only come from
                    // two equal RTP ports; audio 50000 and video 50000 match at i = 0, j = 2.
                    List<int> insertPortlst = new List<int>();
                    insertPortlst.Add(audioPort);
                    insertPortlst.Add(audioPort+1);
                    insertPortlst.Add(videoPort);
                    insertPortlst.Add(videoPort+1);
                    insertPortlst.Add(subvideoPort);
                    insertPortlst.Add(subvideoPort+1);
                    int i=0;
                    int j=0;
                    // Breaks out of both loops on the first match, leaving i at the earlier index
                    // of the duplicate pair. When no match is found, i ends at 5, but checkResult
                    // stays true, so i is not used.
                    for (i=0;i<insertPortlst.Count-1;i++)
                    {
                        for (j=i+1;j<insertPortlst.Count;j++)
                        {
                            if (insertPortlst[i] == insertPortlst[j])
                            {
                                checkResult=false;
                                break;
                            }
                        }
                        if (checkResult==false)
                        {
                            break;
                        }
                    }

                    if (checkResult==false ){
                        // Index i maps back to its box: 0 and 1 are audio, 2 and 3 are video, 4
                        // and above are sub video. With audio 50000, video 50002 and sub video
                        // 50002, the match is at i = 2, so the video box gets focus.
                        switch (i)
                        {
                            case 0:
                            case 1:
                                textBoxAudioRTPPort.Focus();
                                break;
                            case 2:
                            case 3:
                                textBoxVideoRTPPort.Focus();
                                break;
                            default:
                                textBoxSubVideoRTPPort.Focus();
                                break;
                        }
                        GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAME_PORT_NUM_SPECIFIED"),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            // Reached in standard mode, and in manual mode once every check has passed.
            if(checkResult==true)
            {
                Cursor.Current = Cursors.WaitCursor;
                textBoxAudioRTPPort.ForeColor = System.Drawing.Color.Black;
                textBoxVideoRTPPort.ForeColor = System.Drawing.Color.Black;
				textBoxSubVideoRTPPort.ForeColor = System.Drawing.Color.Black;
                int ret = 0;
                // SaveSetting runs only when something changed since loading or the last good save,
                // and only when Sipctl_block_invite returns 0. ret stays 0 when nothing changed, so
                // the success message below also appears in that case. A nonzero
                // Sipctl_block_invite result is kept in ret, so no success message is shown. A
                // failed save returns -1 and shows only its error.
                if (m_changeItem)
                {
                    ret = ComManager.Sipctl_block_invite();
                    if (ret == 0)
                    {
                        ret = SaveSetting();
                        if (ret == 0)
                            m_changeItem = false;
                    }
                }

                if (ret == 0)
                {
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAVE_SUCCESS"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                Cursor.Current = Cursors.Default;
            }
            TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                       @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                       @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");
        }

        /// <summary>
        /// Standard mode empties all three boxes and disables them with the gray-out color.
        /// Clearing the text raises each TextChanged handler, which skips its checks for empty
        /// text. m_changeItem is set whether this radio became checked or unchecked, so switching
        /// to manual also marks the form changed.
        /// </summary>
        private void radioStandard_CheckedChanged(object sender, EventArgs e)
        {
            if (radioStandard.Checked)
            {
                textBoxAudioRTPPort.Text = "";
                textBoxAudioRTPPort.BackColor = DesignInfo.TEXTBOX_GRAYOUT_COLOR;
                textBoxAudioRTPPort.Enabled = false;
                textBoxVideoRTPPort.Text = "";
                textBoxVideoRTPPort.BackColor = DesignInfo.TEXTBOX_GRAYOUT_COLOR;
                textBoxVideoRTPPort.Enabled = false;
                textBoxSubVideoRTPPort.BackColor = DesignInfo.TEXTBOX_GRAYOUT_COLOR;
                textBoxSubVideoRTPPort.Enabled = false;
                textBoxSubVideoRTPPort.Text = "";
            }
            m_changeItem = true;

        }

        /// <summary>
        /// Manual mode enables the three boxes and fills them with the defaults, replacing any
        /// earlier entry, so switching to standard and back loses custom ports.
        /// </summary>
        private void radioManual_CheckedChanged(object sender, EventArgs e)
        {
            if (radioManual.Checked)
            {
                textBoxAudioRTPPort.Text = defaultAudioRTPPort;
                textBoxAudioRTPPort.BackColor = System.Drawing.SystemColors.Window;
                textBoxAudioRTPPort.Enabled = true;
                textBoxVideoRTPPort.Text = defaultVideoRTPPort;
                textBoxVideoRTPPort.BackColor = System.Drawing.SystemColors.Window;
                textBoxVideoRTPPort.Enabled = true;
                textBoxSubVideoRTPPort.Text = defaultSubVideoRTPPort;
                textBoxSubVideoRTPPort.BackColor = System.Drawing.SystemColors.Window;
                textBoxSubVideoRTPPort.Enabled = true;
            }
            m_changeItem = true;

        }

        /// <summary>
        /// Recomputes only the two radio column widths on resize; row heights and button positions
        /// are set once, in the constructor.
        /// </summary>
        private void SettingPort_Resize(object sender, EventArgs e)
        {
            SetupColumnTableLayoutPanel();
        }

        private void textBoxVideoRTPPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            //check input digit
            GUIHelper.ValidationDigit(sender, e);
            // ValidationDigit sees the key first. The text saved afterward is still the text
            // before this key is applied, because KeyPress is raised before the TextBox changes
            // its text. TextChanged restores this text if the new one is rejected.
            previous_textBoxVideoRTPPort = textBoxVideoRTPPort.Text;
        }

        private void textBoxAudioRTPPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            //check input digit
            GUIHelper.ValidationDigit(sender, e);
            previous_textBoxAudioRTPPort = textBoxAudioRTPPort.Text;
        }

        private void SettingPort_Load(object sender, EventArgs e)
        {
            // Gives initial focus to whichever radio is checked; if neither is checked,
            // radioManual gets it.
            this.Focus();
            if (radioStandard.Checked)
            {
                this.ActiveControl = radioStandard;
            }
            else
            {
                this.ActiveControl = radioManual;
            }
        }

        private void textBoxAudioRTPPort_TextChanged(object sender, EventArgs e)
        {
            // Rejects text longer than five characters, or text Int32.Parse cannot read, by
            // restoring the last accepted text and putting the caret after it. Restoring sets Text
            // again, which raises this handler once more for the restored value. Empty text is
            // accepted without checks. MaxLength is 6, so a sixth character can reach this handler
            // and is undone here.
            string TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                              @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                              @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");

            if (textBoxAudioRTPPort.Text != "")
            {

                if (textBoxAudioRTPPort.Text.Length > 5)
                {
                    textBoxAudioRTPPort.Text = previous_textBoxAudioRTPPort;
                    int currentLocation = previous_textBoxAudioRTPPort.Length;
                    textBoxAudioRTPPort.Select(currentLocation, 0);
                    textBoxAudioRTPPort.Focus();
                    // The return skips the rest, because the nested call raised by restoring the
                    // text has already run it for the restored value.
                    return;
                }

                try
                {
                    Int32.Parse(textBoxAudioRTPPort.Text);
                    previous_textBoxAudioRTPPort = textBoxAudioRTPPort.Text;
                }
                catch
                {
                    TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                               @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                               @"/" + MethodInfo.GetCurrentMethod().Name;
                    GUIEventLogger.Error(TraceStr + " Error message ");
                    textBoxAudioRTPPort.Text = previous_textBoxAudioRTPPort;
                    int currentLocation = previous_textBoxAudioRTPPort.Length;
                    textBoxAudioRTPPort.Select(currentLocation, 0);
                    textBoxAudioRTPPort.Focus();
                }

            }
            // Set for every change, including programmatic ones from the radio handlers,
            // LoadSetting and the default filling in buttonSave_Click.
            m_changeItem = true;
            TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                       @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                       @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");
        }

        private void textBoxVideoRTPPort_TextChanged(object sender, EventArgs e)
        {
            // Same checks as the audio handler, applied to the video port box and its own restore
            // point.
            string TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                              @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                              @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");

            if (textBoxVideoRTPPort.Text != "")
            {

                if (textBoxVideoRTPPort.Text.Length > 5)
                {
                    textBoxVideoRTPPort.Text = previous_textBoxVideoRTPPort;
                    int currentLocation = previous_textBoxVideoRTPPort.Length;
                    textBoxVideoRTPPort.Select(currentLocation, 0);
                    textBoxVideoRTPPort.Focus();
                    return;
                }

                try
                {
                    Int32.Parse(textBoxVideoRTPPort.Text);
                    previous_textBoxVideoRTPPort = textBoxVideoRTPPort.Text;
                }
                catch
                {
                    TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                               @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                               @"/" + MethodInfo.GetCurrentMethod().Name;
                    GUIEventLogger.Error(TraceStr + " Error message ");
                    textBoxVideoRTPPort.Text = previous_textBoxVideoRTPPort;
                    int currentLocation = previous_textBoxVideoRTPPort.Length;
                    textBoxVideoRTPPort.Select(currentLocation, 0);
                    textBoxVideoRTPPort.Focus();
                }

            }
            m_changeItem = true;
            TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                       @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                       @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");
        }

        private void textBoxSubVideoRTPPort_TextChanged(object sender, EventArgs e)
        {
            // Same checks as the audio handler, applied to the sub video port box and its own
            // restore point.
            string TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                              @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                              @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(TraceStr + " Info");

             if (textBoxSubVideoRTPPort.Text != "")
             {

                  if (textBoxSubVideoRTPPort.Text.Length > 5)
                  {
                       textBoxSubVideoRTPPort.Text = previous_textBoxSubVideoRTPPort;
                       int currentLocation = previous_textBoxSubVideoRTPPort.Length;
                       textBoxSubVideoRTPPort.Select(currentLocation, 0);
                       textBoxSubVideoRTPPort.Focus();
                       return;
                  }

                  try
                  {
                      Int32.Parse(textBoxSubVideoRTPPort.Text);
                      previous_textBoxSubVideoRTPPort = textBoxSubVideoRTPPort.Text;
                  }
                  catch
                  {
                      TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                                 @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                                 @"/" + MethodInfo.GetCurrentMethod().Name;
                      GUIEventLogger.Error(TraceStr + " Error message ");
                      textBoxSubVideoRTPPort.Text = previous_textBoxSubVideoRTPPort;
                      int currentLocation = previous_textBoxSubVideoRTPPort.Length;
                      textBoxSubVideoRTPPort.Select(currentLocation, 0);
                      textBoxSubVideoRTPPort.Focus();
                  }

             }
             m_changeItem = true;
             TraceStr = MethodInfo.GetCurrentMethod().DeclaringType.Namespace +
                        @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name +
                        @"/" + MethodInfo.GetCurrentMethod().Name;
             GUIEventLogger.Info(TraceStr + " Info");
        }

        private void textBoxSubVideoRTPPort_KeyPress(object sender, KeyPressEventArgs e)
        {
             //check input digit
             GUIHelper.ValidationDigit(sender, e);
             // As in the other KeyPress handlers, ValidationDigit runs first, then the pre-key
             // text is kept as the restore point for textBoxSubVideoRTPPort_TextChanged.
             previous_textBoxSubVideoRTPPort = textBoxSubVideoRTPPort.Text;
        }

        #endregion
    }
}
