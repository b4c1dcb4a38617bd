/*
 * Runs the communication settings screen. It lays out rows for bandwidth, 720p, encryption and
 * key, packet size, auto answer, dual stream and QoS, fills them from the device setting database,
 * and writes them back. The constructor builds the layout, sets localized text, fills both combo
 * boxes and then loads stored values, in that order because a stored value can only be selected
 * once the combo items exist. Every control change handler sets m_changeItem, which Save checks
 * before writing and which each load clears. When a key is stored, the key box shows a placeholder
 * while m_encryptKey keeps the key itself. Save and Initialize first need
 * ComManager.Sipctl_block_invite to return 0, and a save whose writes all succeed ends with a
 * ComManager.ReqVCCRestart request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection ;
using HDVC.Business;
using static HDVC.Business.GUIDataManager;
using HDVC.Forms.Common;
using HDVC.Configuration;
using HDVC.Data;
using HDVC.CustomControl;

namespace HDVC.Forms.Setting
{
    public partial class SettingCommunication : Form
    {
        /// <summary>
        /// Holds the key that SaveSetting writes to the preshared-key setting. When a key is
        /// stored, the text box shows DesignInfo.ENCRYPT_KEY_VALUE instead, so this field, not the
        /// box, carries the stored value until the user types a new one.
        /// </summary>
        private string m_encryptKey = "";
        /// <summary>
        /// Unsaved-changes flag. It is set by every control change handler, including handlers
        /// fired when code itself changes a control. It is cleared at the end of LoadSetting and
        /// after a successful save, and buttonSave_Click writes only while it is true.
        /// </summary>
        private bool m_changeItem;

        public SettingCommunication()
        {
            // Builds a "Namespace/Type/Method" tag by reflection for the log line; the same
            // pattern opens most methods here.
            string sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(sMethodName + " Info");

            // Must run first, because every later step reads or sets the controls it creates.
            InitializeComponent();

            // UI setup
            SetupMainLayout();

            // Localize string
            LoadLocalizeString();

            // Data bind
            LoadData();

            // load device setting
            LoadSetting(LoadSettingMode.lsmNormal);

            // Runs last, after localized texts, the font and the stored values are in place, once
            // for each of the five ON/OFF radio rows.
            GUIHelper.AlignRadioText(tableLayoutPanelHD720Com);
            GUIHelper.AlignRadioText(tableLayoutPanelEncryption);
            GUIHelper.AlignRadioText(tableLayoutPanelAutoAnswer);
            GUIHelper.AlignRadioText(tableLayoutPanelDualStream);
            GUIHelper.AlignRadioText(tableLayoutPanelQoS);
        }

        /// <summary>
        /// setup main layout
        /// </summary>
        private void SetupMainLayout()
        {
            string sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(sMethodName + " Info");

            // setup table layout panel size
            int iWidth = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
            // Every row panel gets the same width, which is the client width less the padding on
            // both sides; text-box rows and radio rows differ only in height.
            this.tableLayoutPanelMaxBandwidth.Size = new Size(iWidth, DesignInfo.TEXTBOX_HEIGHT);
            this.tableLayoutPanelHD720Com.Size = new Size(iWidth, DesignInfo.RADIO_HEIGHT);
            this.tableLayoutPanelEncryption.Size = new Size(iWidth, DesignInfo.RADIO_HEIGHT);
            this.tableLayoutPanelCodeKey.Size = new Size(iWidth, DesignInfo.TEXTBOX_HEIGHT);
            this.tableLayoutPanelPacketSize.Size = new Size(iWidth, DesignInfo.TEXTBOX_HEIGHT);
            this.tableLayoutPanelQoS.Size = new Size(iWidth, DesignInfo.RADIO_HEIGHT);
            this.tableLayoutPanelDualStream.Size = new Size(iWidth, DesignInfo.RADIO_HEIGHT);
            this.tableLayoutPanelAutoAnswer.Size = new Size(iWidth, DesignInfo.RADIO_HEIGHT);
            this.tableLayoutPanelDualStreamNotice.Size = new Size(iWidth, DesignInfo.RADIO_HEIGHT);

            // set table layout panel location
            this.tableLayoutPanelMaxBandwidth.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            // Rows are stacked top to bottom, each placed VER_CONTROLS_DISTANCE below the Bottom
            // of the row above. The screen order is therefore bandwidth, 720p, encryption, key,
            // packet size, auto answer, dual stream, the notice, then QoS. Sizes are set before
            // this block because each Bottom must be final before the next row reads it.
            this.tableLayoutPanelHD720Com.Location = new Point(tableLayoutPanelMaxBandwidth.Left, tableLayoutPanelMaxBandwidth.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            this.tableLayoutPanelEncryption.Location = new Point(tableLayoutPanelMaxBandwidth.Left, tableLayoutPanelHD720Com.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            this.tableLayoutPanelCodeKey.Location = new Point(tableLayoutPanelMaxBandwidth.Left, tableLayoutPanelEncryption.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            this.tableLayoutPanelPacketSize.Location = new Point(tableLayoutPanelMaxBandwidth.Left, tableLayoutPanelCodeKey.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            this.tableLayoutPanelAutoAnswer.Location = new Point(tableLayoutPanelMaxBandwidth.Left, tableLayoutPanelPacketSize.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            this.tableLayoutPanelDualStream.Location = new Point(tableLayoutPanelMaxBandwidth.Left, tableLayoutPanelAutoAnswer.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            // The notice sits half a gap below the dual-stream row. Its x comes from the ON
            // radio's Left, which is measured inside the dual-stream panel and read before
            // SetupColumnTableLayoutPanel changes the column widths. For MainSize.ms800x450 the
            // notice moves right by one gap; for other sizes it moves left by two gaps.
            if (DesignInfo.CurrentMainSize == MainSize.ms800x450)
            {
                tableLayoutPanelDualStreamNotice.Location = new Point(radioUseDualStream.Left + DesignInfo.VER_CONTROLS_DISTANCE, tableLayoutPanelDualStream.Bottom + DesignInfo.VER_CONTROLS_DISTANCE / 2);
            }
            else
            {
                tableLayoutPanelDualStreamNotice.Location = new Point(radioUseDualStream.Left - 2 * DesignInfo.VER_CONTROLS_DISTANCE, tableLayoutPanelDualStream.Bottom + DesignInfo.VER_CONTROLS_DISTANCE / 2);
            }
            // QoS is placed last because its position depends on the notice's Bottom.
            this.tableLayoutPanelQoS.Location = new Point(tableLayoutPanelMaxBandwidth.Left, tableLayoutPanelDualStreamNotice.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);

            // setup column size for tableLayoutPanelMain
            SetupColumnTableLayoutPanel();

            // setup row size for table layout panel
            tableLayoutPanelMaxBandwidth.RowStyles[0].Height = DesignInfo.TEXTBOX_HEIGHT;
            // Chained assignment: both panels get RADIO_HEIGHT, so each single row fills the panel
            // height set above.
            tableLayoutPanelHD720Com.RowStyles[0].Height =
                tableLayoutPanelEncryption.RowStyles[0].Height = DesignInfo.RADIO_HEIGHT;
            tableLayoutPanelPacketSize.RowStyles[0].Height = DesignInfo.TEXTBOX_HEIGHT;
            tableLayoutPanelQoS.RowStyles[0].Height = DesignInfo.RADIO_HEIGHT;
            this.tableLayoutPanelDualStream.RowStyles[0].Height = DesignInfo.RADIO_HEIGHT;
            this.tableLayoutPanelAutoAnswer.RowStyles[0].Height = DesignInfo.RADIO_HEIGHT;
            this.tableLayoutPanelDualStreamNotice.RowStyles[0].Height = DesignInfo.RADIO_HEIGHT;

            // setup button size
            this.buttonInitialize.Size = this.buttonSave.Size = this.buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // Buttons are laid out right to left from the bottom-right corner. Back sits against
            // the padding, Save is HOR_3BUTTONS_DISTANCE to its left, and Initialize is the same
            // distance further left, all sharing Back's Top.
            this.buttonBack.Location = new Point(ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonBack.Width,
                ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);
            this.buttonSave.Location = new Point(buttonBack.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonSave.Width,
                buttonBack.Top);
            this.buttonInitialize.Location = new Point(buttonSave.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonInitialize.Width,
                buttonBack.Top);
        }

        /// <summary>
        /// setup column size for tableLayoutPanelMain
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            string sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(sMethodName + " Info");

            // Splits the width left after the label column into two equal columns. The label
            // column is FIRST_LABEL_WIDTH + 35, so the label column plus two halves equals the
            // panel width from SetupMainLayout, less at most one pixel lost to integer division.
            // For example, with width 647, label width 160 and padding 22: (647 - 160 - 44 - 35) /
            // 2 = 204, giving 195 + 204 + 204 = 603 = 647 - 44.
            int iSize = (this.ClientRectangle.Width - DesignInfo.FIRST_LABEL_WIDTH - DesignInfo.FORM_VER_PADING * 2 - 35) / 2;
            // A client area too narrow for a positive result leaves the current column widths
            // unchanged.
            if (iSize > 0)
            {
                // The loop bound comes from the bandwidth panel's ColumnCount, and each index sets
                // that column on several panels at once.
                for (int i = 0; i < this.tableLayoutPanelMaxBandwidth.ColumnCount; i++)
                {
                    switch (i)
                    {
                        case 0:
                        {
                            // The dual-stream notice panel is not in this chain, so its columns
                            // keep their designer widths.
                            this.tableLayoutPanelMaxBandwidth.ColumnStyles[i].Width =
                                this.tableLayoutPanelHD720Com.ColumnStyles[i].Width =
                                    this.tableLayoutPanelEncryption.ColumnStyles[i].Width =
                                        this.tableLayoutPanelCodeKey.ColumnStyles[i].Width =
                                            this.tableLayoutPanelPacketSize.ColumnStyles[i].Width =
                                                this.tableLayoutPanelAutoAnswer.ColumnStyles[i].Width =
                                                    this.tableLayoutPanelDualStream.ColumnStyles[i].Width =
                                                        this.tableLayoutPanelQoS.ColumnStyles[i].Width =
                                                            DesignInfo.FIRST_LABEL_WIDTH + 35;
                            break;
                        }
                        case 1:
                        {
                            // The input column of the bandwidth, key and packet-size rows gets the
                            // same width as the ON radio column of the radio rows, so the controls
                            // line up vertically.
                            this.tableLayoutPanelMaxBandwidth.ColumnStyles[i].Width =
                                this.tableLayoutPanelHD720Com.ColumnStyles[i].Width =
                                    this.tableLayoutPanelEncryption.ColumnStyles[i].Width =
                                        this.tableLayoutPanelCodeKey.ColumnStyles[i].Width =
                                            this.tableLayoutPanelPacketSize.ColumnStyles[i].Width =
                                                this.tableLayoutPanelAutoAnswer.ColumnStyles[i].Width =
                                                    this.tableLayoutPanelDualStream.ColumnStyles[i].Width =
                                                        this.tableLayoutPanelQoS.ColumnStyles[i].Width = iSize;
                            break;
                        }
                        case 2:
                        {
                            this.tableLayoutPanelHD720Com.ColumnStyles[i].Width =
                                this.tableLayoutPanelEncryption.ColumnStyles[i].Width =
                                    this.tableLayoutPanelAutoAnswer.ColumnStyles[i].Width =
                                        this.tableLayoutPanelDualStream.ColumnStyles[i].Width =
                                            this.tableLayoutPanelQoS.ColumnStyles[i].Width = iSize;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load string to GUI item
        /// </summary>
        private void LoadLocalizeString()
        {
            string sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(sMethodName + " Info");

            // Replaces the designer texts with localized strings. The ON and OFF radios of all
            // five rows share LBL_COM_ON and LBL_COM_OFF.
            this.labelMaxBandwidth.Text = LocalizeManager.GetString(LocalizeString.LBL_10_6_MAX_RATE);
            this.labelHD720Com.Text = LocalizeManager.GetString(LocalizeString.LBL_M_720P_COMMUNICATION);
            this.labelEncryption.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_CRYPT_STAT);
            this.labelEncryptionKey.Text = LocalizeManager.GetString(LocalizeString.LBL_11_5_SIP_ENCRYPTION_KEY);
            this.labelPacketSize.Text = LocalizeManager.GetString(LocalizeString.LBL_M_PACKET_SIZE);
            this.labelQoS.Text = LocalizeManager.GetString(LocalizeString.LBL_M_QOS);
            this.buttonBack.Text = LocalizeManager.GetString(LocalizeString.BTN_M_BACK);
            this.buttonSave.Text = LocalizeManager.GetString(LocalizeString.BTN_COM_SAVE);
            this.buttonInitialize.Text = LocalizeManager.GetString(LocalizeString.BTN_M_INITIALIZE);

            this.radioHD720ComValid.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_ON);
            this.radioHD720ComInvalid.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_OFF);
            this.radioEncryptionValid.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_ON);
            this.radioEncryptionInvalid.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_OFF);
            this.radioQoSValid.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_ON);
            this.radioQoSInvalid.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_OFF);
            this.labelAutoAnswering.Text = LocalizeManager.GetString(LocalizeString.LBL_AUTO_ANSWER);
            this.labelDualStream.Text = LocalizeManager.GetString(LocalizeString.LBL_DUAL_STREAM);
            this.radioUseAutoAnswer.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_ON);
            this.radioNonUseAutoAnswer.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_OFF);
            this.radioUseDualStream.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_ON);
            this.radioNonUseDualStream.Text = LocalizeManager.GetString(LocalizeString.LBL_COM_OFF);
            this.labelDualStreamNotice.Text = LocalizeManager.GetString(LocalizeString.LBL_M_DUAL_STREAM_NOTICE);
            // The font is applied once for the whole form, after every text has been set.
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Load setting from device
        /// </summary>
        private void LoadSetting(LoadSettingMode loadMode)
        {
            string sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                    MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                    MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(sMethodName + " Info");

            try
            {
                // One buffer is reused for every read. The limit passed with each call is 256,
                // except for the preshared key in the normal branch, which passes the full 260.
                StringBuilder valueData = new StringBuilder(260);
                int iResult = 0;
                if (loadMode == LoadSettingMode.lsmDefault)
                {
                    // The lsmDefault branch (Initialize) reads the "//Default/..." paths. The other
                    // branch reads the XPathDefine.XPATH_GUI_* paths, which SaveSetting writes.
                    iResult = DeviceManager.DataBase_ReadSettingParam("//Default/MaxBandWidth", valueData, 256);
                    // A nonzero status throws into the catch below and skips the remaining reads.
                    // Controls already filled keep their new values, and the rest keep whatever
                    // they showed before.
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SelectComboxItem(comboBoxBandwidth, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam("//Default/HD720pCom", valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelHD720Com, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam("//Default/Encryption", valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelEncryption, valueData.ToString());
                    // "0" is the Tag of the OFF radio. This path only greys the key box out; the
                    // box is enabled again only by radioEncryptionValid_CheckedChanged.
                    if (valueData.ToString() == "0")
                    {
                        this.textBoxEncryptionKey.Enabled = false;
                        this.textBoxEncryptionKey.BackColor = DesignInfo.TEXTBOX_GRAYOUT_COLOR;
                    }

                    iResult = DeviceManager.DataBase_ReadSettingParam("//Default/PresharedKey", valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    // An empty stored key leaves both the box and m_encryptKey as they were. A
                    // non-empty default key is passed through GUIHelper.DecryptData before it is
                    // kept, while the box shows only DesignInfo.ENCRYPT_KEY_VALUE.
                    if (valueData.ToString() != "")
                    {
                        this.textBoxEncryptionKey.Text = DesignInfo.ENCRYPT_KEY_VALUE;
                        m_encryptKey = GUIHelper.DecryptData(valueData.ToString());
                    }

                    iResult = DeviceManager.DataBase_ReadSettingParam("//Default/MaxPacketSize", valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SelectComboxItem(comboBoxPacketSize, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam("//Default/AutoAnswer", valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelAutoAnswer, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam("//Default/DualStream", valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelDualStream, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam("//Default/QoS", valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelQoS, valueData.ToString());
                }
                else
                {
                    // This branch reads auto answer and dual stream first. The control set is the
                    // same as in the lsmDefault branch.
                    iResult = DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_GUI_AUTOANSWER, valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelAutoAnswer, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_GUI_DUALSTREAM, valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelDualStream, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_GUI_MAXBANDWIDTH, valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SelectComboxItem(comboBoxBandwidth, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_GUI_HD720PCOM, valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelHD720Com, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_GUI_ENCRYPTION, valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelEncryption, valueData.ToString());
                    // Same grey-out rule as in the default branch.
                    if (valueData.ToString() == "0")
                    {
                        this.textBoxEncryptionKey.Enabled = false;
                        this.textBoxEncryptionKey.BackColor = DesignInfo.TEXTBOX_GRAYOUT_COLOR;
                    }

                    iResult = DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_GUI_PRESHAREDKEY, valueData, 260);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    if (valueData.ToString() != "")
                    {
                        this.textBoxEncryptionKey.Text = DesignInfo.ENCRYPT_KEY_VALUE;
                        // Unlike the default branch, the key read from the GUI path is kept
                        // exactly as read, and SaveSetting later writes m_encryptKey back to that
                        // same path.
                        m_encryptKey = valueData.ToString();
                    }

                    iResult = DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_GUI_MAXPACKETSIZE, valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SelectComboxItem(comboBoxPacketSize, valueData.ToString());

                    iResult = DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_GUI_QOS, valueData, 256);
                    if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);
                    GUIHelper.SetRadioButton(tableLayoutPanelQoS, valueData.ToString());
                }
            }
            catch (Exception ex)
            {
                string sMethodName2 = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                        MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(sMethodName2 + " Error message " + ex.Message);

                int errorCode = 0;
                // Only an SQLite exception maps to error 10200. Any other failure, including a
                // nonzero read status, is shown with error code 0.
                if (ex is System.Data.SQLite.SQLiteException)
                    errorCode = 10200;
                ErrorManager.ShowError(errorCode);
            }

            // Cleared even after a failed load, because filling the controls raised their change
            // handlers. Those handlers set the flag although the user changed nothing.
            m_changeItem = false;
            sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                        MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(sMethodName + " Info");
        }

        /// <summary>
        /// Gets max rate list
        /// </summary>
        /// <value>The combobox data.</value>
        private List<SettingItem> MaxRateList
        {
            get
            {
                // Builds a new list, and reads the database again, on every access.
                List<SettingItem> list = new List<SettingItem>();
                StringBuilder valueData = new StringBuilder(256);

                int iResult = 0;
                int Receive10Mbps = 0;

                // A failed read leaves Receive10Mbps at 0. A successful read must hold an integer
                // text, because otherwise int.Parse throws out of this getter.
                iResult = DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_DEV_VIDEO_RECEIVE10MBPS, valueData, 256);
                if (iResult == 0)
                {
                    Receive10Mbps = int.Parse(valueData.ToString());
                }

                // A nonzero value adds eight entries, from 10.0 down to 3.0 Mbps, ahead of the
                // base list. The combo then has 16 items instead of 8, all in descending order.
                // Values are kbps strings: "1.5 Mbps" carries "1500".
                if (Receive10Mbps != 0)
                {
                    list.Add(new SettingItem("10.0 Mbps", "10000"));
                    list.Add(new SettingItem("9.0 Mbps", "9000"));
                    list.Add(new SettingItem("8.0 Mbps", "8000"));
                    list.Add(new SettingItem("7.0 Mbps", "7000"));
                    list.Add(new SettingItem("6.0 Mbps", "6000"));
                    list.Add(new SettingItem("5.0 Mbps", "5000"));
                    list.Add(new SettingItem("4.0 Mbps", "4000"));
                    list.Add(new SettingItem("3.0 Mbps", "3000"));
                }

                list.Add(new SettingItem("2.0 Mbps", "2000"));
                list.Add(new SettingItem("1.5 Mbps", "1500"));
                list.Add(new SettingItem("1.2 Mbps", "1200"));
                list.Add(new SettingItem("1.0 Mbps", "1000"));
                list.Add(new SettingItem("768 kbps", "768"));
                list.Add(new SettingItem("512 kbps", "512"));
                list.Add(new SettingItem("384 kbps", "384"));
                list.Add(new SettingItem("256 kbps", "256"));

                return list;
            }
        }

        /// <summary>
        /// Gets packet size list
        /// </summary>
        /// <value>The combobox data.</value>
        private List<SettingItem> PacketSizeList
        {
            get
            {
                List<SettingItem> list = new List<SettingItem>();
                // Fixed list with the largest size first; each value string is the byte count
                // shown in its label.
                list.Add(new SettingItem("1280 bytes", "1280"));
                list.Add(new SettingItem("1140 bytes", "1140"));
                list.Add(new SettingItem("1020 bytes", "1020"));
                list.Add(new SettingItem("900 bytes", "900"));
                list.Add(new SettingItem("780 bytes", "780"));

                return list;
            }
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        private void LoadData()
        {
            // Each MaxRateList access rebuilds the list and rereads the database, so this loop
            // does that for Count and again for every index. The items must exist before
            // LoadSetting runs, since SelectComboxItem chooses among them.
            for (int index = 0; index < MaxRateList.Count; index++)
                this.comboBoxBandwidth.Items.Add(MaxRateList[index]);

            for (int index = 0; index < PacketSizeList.Count; index++)
                this.comboBoxPacketSize.Items.Add(PacketSizeList[index]);
        }

        /// <summary>
        /// Saves the setting.
        /// </summary>
        /// <returns></returns>
        private int SaveSetting(bool isUseMessageBox)
        {
            int iResult = 0;
            try
            {

                // Writes follow a fixed order. The first nonzero status throws, so settings
                // written before it stay stored and later ones are not written.
                string value = GUIHelper.GetSelectedComboboxItem(comboBoxBandwidth).Value;
                iResult = DeviceManager.DataBase_WriteSettingParam(XPathDefine.XPATH_GUI_MAXBANDWIDTH, value);
                if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);

                // Each radio row is written as whatever GetRadioButton returns for its panel; the
                // designer tags ON radios "1" and OFF radios "0".
                value = GUIHelper.GetRadioButton(tableLayoutPanelHD720Com);
                iResult = DeviceManager.DataBase_WriteSettingParam(XPathDefine.XPATH_GUI_HD720PCOM, value);
                if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);

                value = GUIHelper.GetRadioButton(tableLayoutPanelEncryption);
                iResult = DeviceManager.DataBase_WriteSettingParam(XPathDefine.XPATH_GUI_ENCRYPTION, value);
                if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);

                value = GUIHelper.GetRadioButton(tableLayoutPanelAutoAnswer);
                iResult = DeviceManager.DataBase_WriteSettingParam(XPathDefine.XPATH_GUI_AUTOANSWER, value);
                if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);

                value = GUIHelper.GetRadioButton(tableLayoutPanelDualStream);
                iResult = DeviceManager.DataBase_WriteSettingParam(XPathDefine.XPATH_GUI_DUALSTREAM, value);
                if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);

                // If the box still shows DesignInfo.ENCRYPT_KEY_VALUE, the key was not retyped and
                // the loaded m_encryptKey is written unchanged. Any other text replaces it. With
                // encryption OFF, radioEncryptionInvalid_CheckedChanged has cleared the box, so an
                // empty key is written.
                if (this.textBoxEncryptionKey.Text != DesignInfo.ENCRYPT_KEY_VALUE)
                {
                     m_encryptKey = this.textBoxEncryptionKey.Text;
                }
                value = m_encryptKey;
                iResult = DeviceManager.DataBase_WriteSettingParam(XPathDefine.XPATH_GUI_PRESHAREDKEY, value);
                if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);

                value = GUIHelper.GetSelectedComboboxItem(comboBoxPacketSize).Value;
                iResult = DeviceManager.DataBase_WriteSettingParam(XPathDefine.XPATH_GUI_MAXPACKETSIZE, value);
                if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);

                value = GUIHelper.GetRadioButton(tableLayoutPanelQoS);
                iResult = DeviceManager.DataBase_WriteSettingParam(XPathDefine.XPATH_GUI_QOS, value);
                if (iResult != 0) throw new SystemException(DesignInfo.XML_SYSTEM_ERR_MSG);


                // The wait cursor covers the restart request, and every exit path below restores
                // Cursors.Default.
                Cursor.Current = Cursors.WaitCursor;

                // Copies SettingManager.CurrentEncryption into GUIDataManager after all writes
                // succeed and before the restart request.
                GUIDataManager.CurrentEncryption = SettingManager.CurrentEncryption;
                // While encryption is not OFF, a newly typed key is hidden again behind
                // DesignInfo.ENCRYPT_KEY_VALUE. The else branch covers a box that already shows
                // the placeholder while a real key is held.
                if (!radioEncryptionInvalid.Checked)
                {
                    if (this.textBoxEncryptionKey.Text != DesignInfo.ENCRYPT_KEY_VALUE)
                    {
                        this.textBoxEncryptionKey.Text = DesignInfo.ENCRYPT_KEY_VALUE;
                    }
                    else if (m_encryptKey != DesignInfo.ENCRYPT_KEY_VALUE && m_encryptKey != "")
                    {
                        this.textBoxEncryptionKey.Text = DesignInfo.ENCRYPT_KEY_VALUE;
                    }
                }

                    try
                    {
                        // A nonzero return from ReqVCCRestart still counts as success. Only an
                        // exception turns the result into -1, after error 10400 is shown.
                        iResult = ComManager.ReqVCCRestart();
                        if (iResult != 0)
                            iResult = 0;
                    }
                    catch (Exception ex)
                    {
                        Cursor.Current = Cursors.Default;
                        string sMethodName2 = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                                MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                                MethodBase.GetCurrentMethod().Name;
                        GUIEventLogger.Error(sMethodName2 + " Error message " + ex.Message);

                        ErrorManager.ShowError(10400);
                        iResult = -1;
                    }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Outer failure: an SQLite exception shows 10201 and anything else shows code 0.
                // The -1 tells the caller the save did not complete.
                Cursor.Current = Cursors.Default;
                string sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                        MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(sMethodName + " Error message " + ex.Message);

                int errorCode = 0;
                if (ex is System.Data.SQLite.SQLiteException)
                    errorCode = 10201;
                ErrorManager.ShowError(errorCode);

                iResult = -1;
            }

            // 0 unless a write failed or the restart request threw.
            return iResult;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving, so pending changes are discarded, then switches the main GUI
            // status to gsDialer.
            this.Close();
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // only in case of validating key value
            if (this.radioEncryptionValid.Checked == true)
            {
                // With encryption ON the key must be 4 to 256 characters; otherwise the save stops
                // before any write and focus returns to the box. When a key was loaded, TextLength
                // is the length of DesignInfo.ENCRYPT_KEY_VALUE, not of the stored key.
                if (this.textBoxEncryptionKey.TextLength < 4 || this.textBoxEncryptionKey.TextLength > 256) {
                    this.textBoxEncryptionKey.Focus();
                    GUIHelper.ShowMessageBox(LocalizeManager.GetString(LocalizeString.MSG_popup_ENCRYPTION_KEY_RE_INPUT),
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // Saving needs Sipctl_block_invite to return 0; any other value ends the click with no
            // message and no write.
            int iValue = ComManager.Sipctl_block_invite();
            if (iValue == 0)
            {
                    // Save setting
                int iResult = 0;
                // With no pending change, nothing is written and no restart is requested, yet
                // iResult stays 0 and the success message still appears.
                if (m_changeItem == true)
                {
                    iResult = SaveSetting(true);
                    // Cleared after SaveSetting because SaveSetting may set the box text, which
                    // sets the flag again through TextChanged. A failed save keeps the flag, so
                    // it can be retried.
                    if (iResult == 0)
                        m_changeItem = false;
                }
                // A failed SaveSetting has already shown its own error, so only success gets a
                // message here.
                if (iResult == 0)
                {
                        GUIHelper.ShowMessageBox(LocalizeManager.GetString(LocalizeString.MSG_popup_SAVE_SUCCESS),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);
                }
            }
        }

        private void buttonInitialize_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks for confirmation first. Only Yes continues, and invites must then be
                // blocked, as in Save.
                if (GUIHelper.ShowMessageBox(LocalizeManager.GetString(LocalizeString.MSG_M_INITIALIZE_COMMUNICATION),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1, true) == DialogResult.Yes)
                {
                    int iValue = ComManager.Sipctl_block_invite();
                    if (iValue == 0)
                    {
                        // initialize setting
                        LoadSetting(LoadSettingMode.lsmDefault);

                        // Save setting
                        SaveSetting(false);
                        // The defaults are written whether or not m_changeItem was set, and the
                        // flag is cleared whatever SaveSetting returned. When the box shows the
                        // placeholder, the key written is the decrypted default from m_encryptKey.
                        m_changeItem = false;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Handles anything thrown outside the handling inside LoadSetting and SaveSetting.
                // SQLite errors map to 10200 and all others to 0.
                string sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                        MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                        MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(sMethodName + " Error message " + ex.Message);

                int errorCode = 0;
                if (ex is System.Data.SQLite.SQLiteException)
                    errorCode = 10200;
                ErrorManager.ShowError(errorCode);
            }
        }

        private void radioEncryptionValid_CheckedChanged(object sender, EventArgs e)
        {
            // The handler does not test Checked, so it runs on any state change of this radio. It
            // re-enables the box and shows the placeholder if a key is stored at
            // XPATH_GUI_PRESHAREDKEY; unlike LoadSetting, the read's status is not checked.
            this.textBoxEncryptionKey.Enabled = true;
            this.textBoxEncryptionKey.BackColor = System.Drawing.SystemColors.Window;

            StringBuilder prekey = new StringBuilder(260);
            DeviceManager.DataBase_ReadSettingParam(XPathDefine.XPATH_GUI_PRESHAREDKEY, prekey, 260);
            string key = prekey.ToString();
            if (key != "")
            {
                this.textBoxEncryptionKey.Text = DesignInfo.ENCRYPT_KEY_VALUE;
            }
            m_changeItem = true;
        }

        private void radioEncryptionInvalid_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the text is what makes SaveSetting store an empty key while encryption is
            // OFF.
            this.textBoxEncryptionKey.Enabled = false;
            this.textBoxEncryptionKey.Text = "";
            this.textBoxEncryptionKey.BackColor = DesignInfo.TEXTBOX_GRAYOUT_COLOR;
            m_changeItem = true;
        }

        private void SettingCommunication_Resize(object sender, EventArgs e)
        {
            // Only column widths follow a resize. Row sizes, positions and buttons come from
            // SetupMainLayout in the constructor, and from the anchors after that.
            SetupColumnTableLayoutPanel();
        }

        private void SettingCommunication_Load(object sender, EventArgs e)
        {
            // Starts keyboard focus on the bandwidth combo when the form loads.
            this.Focus();
            this.ActiveControl = this.comboBoxBandwidth;
        }

        private void textBoxEncryptionKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Ctrl+V returns before ValidationKey, so pasted text skips the per-character check;
            // every other key goes through ValidationKey.
            if (e.KeyChar == (char)KeyValue.KEY_CTRL_V)
            {
                return;
            }
            GUIHelper.ValidationKey(sender, e);
            // Handled set by ValidationKey means the character was rejected, and the warning tells
            // the user it cannot be used in a key.
            if (e.Handled == true)
            {
                this.textBoxEncryptionKey.Focus();
                GUIHelper.ShowMessageBox(
                    LocalizeManager.GetString(LocalizeString.MSG_M_NOT_USE_CHAR_ENCKEY),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            
        }

        private void textBoxEncryptionKey_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void textBoxEncryptionKey_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This and the other change handlers below only set m_changeItem. They also fire when code
        /// selects an item or checks a radio, not just on user input.
        /// </summary>
        private void comboBoxBandwidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioHD720ComValid_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioHD720ComInvalid_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        /// <summary>
        /// Also fires when code sets the text, such as the placeholder set in LoadSetting,
        /// SaveSetting and radioEncryptionValid_CheckedChanged.
        /// </summary>
        private void textBoxEncryptionKey_TextChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void comboBoxPacketSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioQoSValid_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioQoSInvalid_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioUseAutoAnswer_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioNonUseAutoAnswer_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioUseDualStream_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioNonUseDualStream_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }
    }
}
