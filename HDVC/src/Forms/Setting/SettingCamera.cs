/*
 * Lets the user choose the camera that feeds the self-view preview and switch camera-view transfer
 * on or off. The constructor lays out the controls from DesignInfo, loads localized text, and
 * fills the radio pair and device combo from the "//GUI/TransferView" setting and the stored
 * camera settings. Load then starts the preview in panelPreviewVideo and shows either that panel
 * or the mute picture. Changing the combo selection switches the live device through
 * DeviceManager.videoListManager, and that change or a radio change sets m_changeItem. Save writes
 * the radio value and the chosen device's index, name and path only while m_changeItem is set. The
 * static fields are shared by every instance of the form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using HDVC.Data;
using HDVC.Forms.Common;
using HDVC.Forms.Display;
using HDVC.Business;
using System.Data.SQLite;
using HDVC.Properties;

namespace HDVC.Forms.Setting
{
    public partial class SettingCamera : Form
    {
        /// <summary>
        /// Holds the isSet flag last passed to ShowVideoMute. The selection handler resets it to
        /// false. Because it is static, every instance shares it.
        /// </summary>
        private static bool isUpdateDevide = false;
        /// <summary>
        /// Set once ShowDeviceName has run. Until then, selecting a real device does not bring the
        /// preview panel back. It is static and nothing in this class resets it, so it stays true
        /// for later instances.
        /// </summary>
        private static bool isFormLoaded = false;
        /// <summary>
        /// Pending-change flag. It is set by either radio's CheckedChanged and by a combo selection
        /// whose value differs from m_currentValue. It is cleared at the end of Load and after a
        /// successful save, and buttonSave_Click writes settings only while it is true.
        /// </summary>
        private bool m_changeItem;
        /// <summary>
        /// Value string of the device last applied: a device index as text, or "-1" where the code
        /// records the dash entry or a single-device list. The selection handler compares each new
        /// item's Value against it, so reselecting the same value does nothing. While it still
        /// holds its initial value, a differing selection is stored and marked as a change, but the
        /// device is not switched.
        /// </summary>
        private static string m_currentValue = "";
        /// <summary>
        /// Reset to -2 by each constructor and set from the selected item's value when the
        /// drop-down closes.
        /// </summary>
        private static int m_currentIndex = -2;
        /// <summary>
        /// カメラスレッド状態を示す変数です。
        /// </summary>
        public static bool Cursorbusy = false;

        /// <summary>
        /// The call order matters. InitializeComponent creates the controls, and every later step
        /// reads or writes them. SetupMainLayout sizes them, LoadLocalizeString sets text and font,
        /// and LoadSetting fills the radios and combo last. The name of the method is logged before
        /// and after these steps.
        /// </summary>
        public SettingCamera()
        {
            // The log tag is built by reflection as "Namespace/Type/Method". Every method here
            // repeats this pattern for its entry and exit log lines.
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");

            // The field is static, so a value left by an earlier instance would otherwise carry
            // over into this one.
            m_currentIndex = -2;
            InitializeComponent();

            SetupMainLayout();
            LoadLocalizeString();
            LoadSetting();

            methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");
        }

        /// <summary>
        /// 画面の初期化処理を行います
        /// </summary>
        private void SetupMainLayout()
        {
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");

            // The form takes the full display-area size first. All following positions are
            // computed from ClientRectangle and depend on that size.
            this.Size = DesignInfo.DisplayArea.FullSize;

            // The width left for the value column after the label column and the padding on both
            // sides. For example, with a client width of 572, a label width of 115 and a padding
            // of 3, content_width = 572 - 115 - 6 = 451.
            int content_width = this.ClientRectangle.Width - DesignInfo.FIRST_LABEL_WIDTH -
                DesignInfo.FORM_VER_PADING * 2;

            tableLayoutPanelTransferVideo.Size = new Size(DesignInfo.FIRST_LABEL_WIDTH + content_width, DesignInfo.RADIO_HEIGHT);
            tableLayoutPanelTransferVideo.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);

            // The device row is stacked one VER_CONTROLS_DISTANCE below the radio row. This reads
            // tableLayoutPanelTransferVideo.Bottom, so the radio row must be placed first.
            tableLayoutPanelCameraDevice.Location = new Point(DesignInfo.FORM_VER_PADING, tableLayoutPanelTransferVideo.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            tableLayoutPanelCameraDevice.Size = new Size(DesignInfo.FIRST_LABEL_WIDTH + content_width, DesignInfo.TEXTBOX_HEIGHT);

            tableLayoutPanelCameraDevice.RowStyles[0].Height = DesignInfo.TEXTBOX_HEIGHT;
            tableLayoutPanelCameraDevice.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            // The combo column is 10 pixels narrower than content_width. With 451, that gives 441.
            tableLayoutPanelCameraDevice.ColumnStyles[1].Width = content_width - 10;

            // The preview panel starts under the combo column, one label width in from the left
            // padding. Its size is set later by SettingCamera_Resize.
            panelPreviewVideo.Location = new Point(DesignInfo.FORM_VER_PADING +
                DesignInfo.FIRST_LABEL_WIDTH, tableLayoutPanelCameraDevice.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);

            buttonSave.Size = buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // Back is anchored at the bottom right inside the padding. Save is then placed
            // HOR_2BUTTONS_DISTANCE to its left, which reads buttonBack.Left, so Back must be
            // positioned first.
            buttonBack.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING
                - buttonBack.Width, this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);
            buttonSave.Location = new Point(buttonBack.Left - DesignInfo.HOR_2BUTTONS_DISTANCE - buttonSave.Width, buttonBack.Top);

            comboBoxCameraDevice.Focus();

            tableLayoutPanelTransferVideo.RowStyles[0].Height = DesignInfo.RADIO_HEIGHT;
            tableLayoutPanelTransferVideo.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
            // Both radio columns get half of content_width - 10, and integer division drops an odd
            // pixel. With 451, each column is 441 / 2 = 220.
            tableLayoutPanelTransferVideo.ColumnStyles[1].Width = (content_width - 10) / 2;
            tableLayoutPanelTransferVideo.ColumnStyles[2].Width = (content_width - 10) / 2;

            // The mute picture is the logo size with its height reduced by 4. It is centered over
            // the preview panel, shifted down by 1 pixel.
            pictureBoxVideoMute.Size = new Size(DesignInfo.COM_LOGO_SIZE.Width, DesignInfo.COM_LOGO_SIZE.Height - 4);
            pictureBoxVideoMute.Location = new Point(panelPreviewVideo.Left +
                (panelPreviewVideo.Width - pictureBoxVideoMute.Width) / 2, panelPreviewVideo.Top +
                (panelPreviewVideo.Height - pictureBoxVideoMute.Height) / 2 + 1);

            // Calls the resize handler directly, which ignores its arguments. It sizes the preview
            // panel to the self-view aspect ratio and re-centers the mute picture over the new
            // panel size.
            SettingCamera_Resize(null, null);
        }

        /// <summary>
        /// Storing the index as text means that a later selection of the item with that same value
        /// is treated as already applied, so the device is not switched again.
        /// </summary>
        public void SetCurrentDevIndex(int curDevIndex)
        {
            m_currentValue = curDevIndex.ToString();
        }

        /// <summary>
        /// Rebuilds the combo from the current device list and tries to select curDevIndex. It then
        /// updates the preview, the status bar and the enabled controls in the same way as the end
        /// of SettingCamera_Load.
        /// </summary>
        public void UpdateCamDevList(int curDevIndex)
        {
            this.comboBoxCameraDevice.Items.Clear();
            List<SettingItem> cams = CameraDeviceList;
            // i stays -1 when the list is empty. That sends the preview branch below to the mute
            // picture with the status set to off.
            int i = -1;
            if (cams.Count > 0)
            {
                for (int j = 0; j < cams.Count; j++)
                {
                    this.comboBoxCameraDevice.Items.Add(cams[j]);
                }

                if (cams.Count > 0)
                {
                    i = curDevIndex;
                    // Same bound as in LoadSetting. A curDevIndex of -1 always passes when there
                    // are entries, so "-1" is handed to GUIHelper.SelectComboxItem.
                    if (i + 1 < this.comboBoxCameraDevice.Items.Count)
                    {
                        GUIHelper.SelectComboxItem(this.comboBoxCameraDevice, i.ToString());
                    }
                    else
                    {
                        this.comboBoxCameraDevice.SelectedIndex = 0;
                    }
                }
            }

            // Counts DeviceManager's list directly rather than cams. With one device or none, only
            // the panels are switched, and the status bar, radios and Save button are left
            // untouched.
            int listnum = DeviceManager.videoListManager.DeviceList.Count;
            if (listnum <= 1)
            {
                this.panelPreviewVideo.Hide();
                this.pictureBoxVideoMute.Show();
            }
            else
            {
                // At this point there is more than one device, so i is -1 only when the caller
                // passed -1.
                if (-1 != i)
                {
                    this.pictureBoxVideoMute.Hide();
                    this.panelPreviewVideo.Show();
                    GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOn);
                }
                else
                {
                    this.panelPreviewVideo.Hide();
                    this.pictureBoxVideoMute.Show();
                    GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOff);
                }
                // ShowDeviceName clears and refills the combo with isSet false. The selection made
                // above is therefore replaced by one taken from the stored camera settings, or by
                // the first entry when DisplaySelfVideo.select_no_cam_sts is set.
                ShowDeviceName(false, null, 0);
                this.radioTransferVideoInvalid.Enabled = true;
                this.radioTransferVideoValid.Enabled = true;
                this.buttonSave.Enabled = true;
            }
        }

        /// <summary>
        /// カメラ映像の送信機能の設定(有効/無効)の処理を行います
        /// </summary>
        /// <param name="videoMute">有効・無効</param>
        /// <param name="dev_index">デバイスの番号</param>
        /// <param name="loadTime">画面表示して設定内容を持ってくるかどうか</param>
        public void ShowVideoMute(bool videoMute, bool isSet, String dev_name, int dev_index, bool loadTime = false)
        {
            // Closes any open drop-down before its items are cleared below.
            this.comboBoxCameraDevice.DroppedDown = false;
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");
            // Stored in the static flag shared by every instance; the selection handler resets it.
            isUpdateDevide = isSet;

            comboBoxCameraDevice.Items.Clear();

            // Mute path: the combo gets a single dash entry with value "-1", and both radios are
            // forced to off and disabled. TransferView is written as "0", the camera status goes
            // off, and Save is disabled before returning.
            if (videoMute)
            {
                this.panelPreviewVideo.Hide();
                this.pictureBoxVideoMute.Show();
                comboBoxCameraDevice.Items.Add(new SettingItem("－", "-1"));
                comboBoxCameraDevice.Text = "－";
                this.radioTransferVideoInvalid.Checked = true;
                this.radioTransferVideoValid.Checked = false;
                this.radioTransferVideoInvalid.Enabled = false;
                this.radioTransferVideoValid.Enabled = false;

                // Writes directly, bypassing SaveSetting and m_changeItem. A nonzero result throws
                // a SystemException, which this method does not catch, so it reaches the caller.
                int result = DeviceManager.DataBase_WriteSettingParam("//GUI/TransferView", "0");
                if (result != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOff);
                buttonSave.Enabled = false;
                return;
            }
            else
            {
                // Without loadTime, ShowDeviceName selects by the caller's name and index. With
                // loadTime, LoadSetting re-reads the stored TransferView and device index.
                // LoadSetting appends items without clearing, which is fine here because the combo
                // was cleared above.
                if (!loadTime)
                {
                    ShowDeviceName(isSet, dev_name, dev_index);
                }
                else
                {
                    LoadSetting();
                }

                this.radioTransferVideoInvalid.Enabled = true;
                this.radioTransferVideoValid.Enabled = true;

                // The preview is shown and the status set to on only when no "no camera" state is
                // selected. Otherwise, the panel visibility is left as it was.
                if (!DisplaySelfVideo.select_no_cam_sts)
                {
                    this.pictureBoxVideoMute.Hide();
                    this.panelPreviewVideo.Show();
                    GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOn);
                }

                this.buttonSave.Enabled = true;
            }
        }

        /// <summary>
        /// 設定画面にデバイスの一覧を表示する。
        /// </summary>
        /// <param name="dev_index">デバイスの番号</param>
        private void ShowDeviceName(Boolean isSet, String dev_name, int dev_index)
        {
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");

            // With an empty list the combo is left as it is, but isFormLoaded is still set at the
            // end.
            List<SettingItem> cams = CameraDeviceList;

            if (cams.Count > 0)
            {
                comboBoxCameraDevice.Items.Clear();
                for (int i = 0; i < cams.Count; i++)
                {
                    comboBoxCameraDevice.Items.Add(cams[i]);
                }

                // With exactly one entry, the else branch records "-1" and shows that entry's name
                // without reading the stored settings.
                if (cams.Count > 1)
                {
                    // In the "no camera" state, the first entry's name is shown and the value is
                    // recorded as "-1", so reselecting an item with value "-1" will not switch the
                    // device.
                    if (DisplaySelfVideo.select_no_cam_sts)
                    {
                        this.comboBoxCameraDevice.Text = cams[0].Name;
                        m_currentValue = "-1";
                    }
                    else
                    {
                        try
                        {
                            int j = 0;
                            // Takes the caller's index when isSet is true. Otherwise it takes row
                            // 0, column 1 of the stored camera settings parsed as an integer,
                            // which throws if that row is missing or the value is not numeric.
                            if (isSet)
                            {
                                j = dev_index;
                            }
                            else
                            {
                                DataTable camSettings = SettingManager.LoadCameraSettings(LoadSettingMode.lsmNormal);

                                j = Convert.ToInt32(camSettings.Rows[0][1].ToString());

                            }

                            // The bound here is j < count, not j + 1 < count as in LoadSetting.
                            // With 3 entries, a stored 2 is passed to SelectComboxItem here, while
                            // LoadSetting would fall back to the first entry.
                            if (j < comboBoxCameraDevice.Items.Count)
                            {
                                GUIHelper.SelectComboxItem(comboBoxCameraDevice, j.ToString());
                                m_currentValue = j.ToString();
                            }
                            else
                            {

                                this.comboBoxCameraDevice.SelectedIndex = 0;
                                m_currentValue = "0";
                            }

                            // When the caller supplies a device name along with isSet, that name
                            // is written into the combo text after the index-based selection.
                            if (isSet && dev_name != null)
                            {
                                comboBoxCameraDevice.Text = dev_name;
                            }
                        }
                        catch
                        {
                            // Any failure in reading the settings or selecting shows error 10200.
                            // m_currentValue then keeps whatever value it had before the failing
                            // step.
                            ErrorManager.ShowError(10200);
                        }
                    }
                }
                else
                {
                    m_currentValue = "-1";
                    comboBoxCameraDevice.Text = cams[0].Name;
                }

            }


            isFormLoaded = true;
        }

        /// <summary>
        /// 画面のリソースの文字列を取得して、all画面のコントロールにセットします
        /// </summary>
        public void LoadLocalizeString()
        {
            // Each caption comes from the localization resource by key. GUIHelper.SetFont runs
            // after all texts are set.
            labelCameraDevice.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_DEVICE");
            labelTransferVideo.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_TRANSFER_CAMERA_VIEW");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");
            buttonSave.Text = GUIDataManager.LocalizeManager.GetString("BTN_COM_SAVE");
            radioTransferVideoValid.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ON");
            radioTransferVideoInvalid.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_OFF");
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// デバイスリストを取得する
        /// </summary>
        /// <returns>デバイスリスト</returns>
        private List<SettingItem> CameraDeviceList
        {
            // Builds a fresh list on each read from DeviceManager's current device list, using the
            // device name and its Index as text for the value. On an exception it logs the error
            // and returns the entries added so far, possibly none. Callers read it once into a
            // local and reuse that.
            get
            {
                List<SettingItem> retDevList = new List<SettingItem>();

                try
                {
                    int deviceCount = 0;
                    deviceCount = DeviceManager.videoListManager.DeviceList.Count;

                    retDevList.Clear();
                    for (int i = 0; i < deviceCount; i++)
                    {
                        String devName = DeviceManager.videoListManager.DeviceList[i].Name;
                        String devId = DeviceManager.videoListManager.DeviceList[i].Index.ToString();
                        retDevList.Add(new SettingItem(devName, devId));
                    }
                }
                catch (Exception ex)
                {
                    string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                        "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                        MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                }
                return retDevList;
            }
        }

        /// <summary>
        /// カメラ映像の送信機能の設定(有効/無効)と デバイスの表示処理を行います
        /// </summary>
        private void LoadSetting()
        {
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");

            try
            {
                StringBuilder TransferView = new StringBuilder(256);
                // Reads the stored transfer flag into a 256-character buffer. A nonzero result
                // throws, and the catch below logs the error and shows error 0.
                int result = DeviceManager.DataBase_ReadSettingParam("//GUI/TransferView", TransferView, 256);
                if (result != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                // The radios carry Tag "1" for on and "0" for off, so the stored text picks which
                // one GUIHelper.SetRadioButton checks.
                GUIHelper.SetRadioButton(tableLayoutPanelTransferVideo, TransferView.ToString());

                List<SettingItem> cams = CameraDeviceList;
                // Items are appended without clearing the combo. In the constructor the combo
                // starts empty, and ShowVideoMute clears it before calling here.
                for (int j = 0; j < cams.Count; j++)
                {
                    this.comboBoxCameraDevice.Items.Add(cams[j]);
                }

                if (comboBoxCameraDevice.Items.Count > 0)
                {
                    // Row 0, column 1 of the camera settings holds the stored device index.
                    // SettingCamera_Load reads rows 1 and 2 of the same table as path and name.
                    DataTable camSettings = SettingManager.LoadCameraSettings(LoadSettingMode.lsmNormal);
                    int camIndex = Convert.ToInt32(camSettings.Rows[0][1].ToString());

                    // With 3 entries, a stored index of 1 selects value "1". A
                    // stored index of 2 or more falls back to the first entry.
                    if (camIndex + 1 < this.comboBoxCameraDevice.Items.Count)
                    {
                        GUIHelper.SelectComboxItem(this.comboBoxCameraDevice, camIndex.ToString());
                    }
                    else
                    {
                        this.comboBoxCameraDevice.SelectedIndex = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                    "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);

                // Only a SQLiteException maps to error 10200. Any other exception, including the
                // I/O SystemException above, shows error 0.
                int errorNo = 0;
                if (ex is SQLiteException)
                {
                    errorNo = 10200;
                }
                ErrorManager.ShowError(errorNo);
            }

            methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");
        }

        /// <summary>
        /// 設定画面に設定した内容を保存し、 データベースに保存します
        /// </summary>
        /// <returns>処理結果</returns>
        private int SaveSetting()
        {
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");
            int retVal = 0;

            try
            {
                // The checked radio's tag text ("1" or "0") is written to TransferView. A nonzero
                // result throws, and the catch below returns -1.
                string vk_note_str = GUIHelper.GetRadioButton(tableLayoutPanelTransferVideo);

                retVal = DeviceManager.DataBase_WriteSettingParam("//GUI/TransferView", vk_note_str);
                if (retVal != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }

                // Reads the item at SelectedIndex before the null check below.
                SettingItem selectItem = (SettingItem)comboBoxCameraDevice.Items[comboBoxCameraDevice.SelectedIndex];
                if ((comboBoxCameraDevice.SelectedItem != null))
                {
                    Cursor.Current = Cursors.WaitCursor;

                    //「ー」カメラを無効の設定
                    if (GUIHelper.GetSelectedComboboxItem(comboBoxCameraDevice).Name == "－")
                    {
                        // The dash entry means no camera: the status goes off and
                        // MainHDVC.IsMuteVideo is set. The device fields are still saved below for
                        // combo position 0.
                        Cursor.Current = Cursors.Default;
                        GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOff);
                        MainHDVC.IsMuteVideo = true;
                    }
                    else
                    {
                        // Any real device sets the camera status on and clears the mute flag.
                        GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOn);
                        MainHDVC.IsMuteVideo = false;
                        Cursor.Current = Cursors.Default;
                    }

                    // The combo position is used as an index into DeviceList. This maps to the
                    // right device only while the combo order matches the DeviceList order, as it
                    // does when the combo is filled from CameraDeviceList.
                    int devIndex = comboBoxCameraDevice.SelectedIndex;
                    // Each of the three writes must return 1. Any other result sets retVal to -1,
                    // but the remaining writes still run, so a partial save is possible.
                    int saveResult = DataAccess.SaveSettingValue("Camera", "Device", DeviceManager.videoListManager.DeviceList[devIndex].Index.ToString());
                    if (saveResult != 1)
                    {
                        retVal = -1;
                    }
                    saveResult = DataAccess.SaveSettingValue("Camera", "CameraName", DeviceManager.videoListManager.DeviceList[devIndex].Name);
                    if (saveResult != 1)
                    {
                        retVal = -1;
                    }
                    saveResult = DataAccess.SaveSettingValue("Camera", "CameraPath", DeviceManager.videoListManager.DeviceList[devIndex].Path);
                    if (saveResult != 1)
                    {
                        retVal = -1;
                    }
                }
                else
                {
                    // With no selected item, nothing is written to the camera settings, although
                    // TransferView was already saved above.
                    retVal = -1;
                }

            }
            catch (Exception ex)
            {
                // Restores the cursor, logs the error and shows 10201 for SQLite failures or 0
                // otherwise. It always returns -1.
                Cursor.Current = Cursors.Default;
                methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                    "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);

                int errorNo = 0;
                if (ex is SQLiteException)
                {
                    errorNo = 10201;

                }
                ErrorManager.ShowError(errorNo);
                retVal = -1;
            }

            methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");
            return retVal;
        }

        /// <summary>
        /// 変更を戻して、「設定」画面に戻す
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");

            // Switches the main GUI back to the dialer state and hides the form rather than
            // closing it. Changes that were not saved stay in the controls, and m_changeItem is
            // left as it is.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            this.Hide();
            GUIDataManager.VideoSource = "";
        }

        /// <summary>
        /// 設定画面に設定した内容を保存する
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");

            int retVal = 0;
            // Without a pending change nothing is written and the success message still appears.
            // The flag is cleared only after a successful save, so a failed save can be retried.
            if (m_changeItem)
            {
                // SaveSetting shows its own error only for exceptions. A -1 from a failed write
                // returns here silently, with no message.
                retVal = SaveSetting();
                if (retVal == 0)
                    m_changeItem = false;
            }

            if (retVal == 0)
            {
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAVE_SUCCESS"),
                          MessageBoxButtons.OK, MessageBoxIcon.Information, 0, true, false, null);

            }
        }
        /// <summary>
        /// 画面ロード処理実行
        /// </summary>
        private void SettingCamera_Load(System.Object sender, System.EventArgs e)
        {
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");
            // Load reads the stored transfer flag and camera and starts the preview. It switches
            // between the preview and the mute picture and clears the change flag last. The wait
            // cursor and Cursorbusy mark the whole step.
            this.Focus();

            Cursor.Current = Cursors.WaitCursor;
            Cursorbusy = true;
            try
            {
                StringBuilder TransferView = new StringBuilder(256);
                int result = DeviceManager.DataBase_ReadSettingParam("//GUI/TransferView", TransferView, 256);
                if (result != 0)
                {
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                }
                // The radio matching the stored value also becomes the active control.
                GUIHelper.SetRadioButton(tableLayoutPanelTransferVideo, TransferView.ToString());

                if (this.radioTransferVideoValid.Checked)
                {
                    this.ActiveControl = radioTransferVideoValid;
                }
                else
                {
                    this.ActiveControl = radioTransferVideoInvalid;
                }

                // A stored index of -1 stands for the mute entry. The DevInfo mute path and name
                // are then used instead of rows 1 and 2.
                int camIndex = 0;
                DataTable camSettings = SettingManager.LoadCameraSettings(LoadSettingMode.lsmNormal);
                camIndex = Convert.ToInt32(camSettings.Rows[0][1].ToString());
                string path;
                string name;
                if (camIndex != -1)
                {
                    path = camSettings.Rows[1][1].ToString();
                    name = camSettings.Rows[2][1].ToString();
                }
                else
                {
                    path = DevInfo.MUTE_PATH;
                    name = DevInfo.MUTE_NAME;
                }
                DevInfo selDev = new DevInfo(camIndex, name, path);

                // Starts rendering into the preview panel's window handle, then selects the combo
                // entry whose value matches the stored index.
                DeviceManager.videoListManager.StartVideo(this.panelPreviewVideo.Handle, selDev);
                GUIHelper.SelectComboxItem(this.comboBoxCameraDevice, camIndex.ToString());

                // Same visibility rule as UpdateCamDevList: with one device or none, only the mute
                // picture is shown.
                int listnum = DeviceManager.videoListManager.DeviceList.Count;
                if (listnum <= 1)
                {
                    this.panelPreviewVideo.Hide();
                    this.pictureBoxVideoMute.Show();
                }
                else
                {
                    if (-1 != camIndex)
                    {
                        this.pictureBoxVideoMute.Hide();
                        this.panelPreviewVideo.Show();
                        GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOn);
                    }
                    else
                    {
                        this.panelPreviewVideo.Hide();
                        this.pictureBoxVideoMute.Show();
                        GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOff);
                    }
                    // Refills the combo and selects from the stored settings. This also sets
                    // isFormLoaded, so later selections of a real device can show the preview.
                    ShowDeviceName(false, null, 0);
                    this.radioTransferVideoInvalid.Enabled = true;
                    this.radioTransferVideoValid.Enabled = true;
                    this.buttonSave.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, with no error dialog. The cursor and busy flag are
                // reset here and again below.
                methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                    "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                Cursorbusy = false;
                Cursor.Current = Cursors.Default;
            }
            Cursorbusy = false;
            Cursor.Current = Cursors.Default;
            // Cleared last, because the radio and combo changes made during loading raise handlers
            // that set this flag. Without this, Save would write settings the user never changed.
            m_changeItem = false;
            methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");
        }

        /// <summary>
        /// Public entry that re-runs the resize layout, for example after the self-view ratio
        /// changes.
        /// </summary>
        public void ShowPreviewVideo()
        {
            SettingCamera_Resize(null, null);
        }

        /// <summary>
        /// 画面リサイズ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingCamera_Resize(object sender, EventArgs e)
        {
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");
            // The preview area is as wide as the value column and reaches from the preview top
            // down to the Back button's top, minus one control gap and 10 pixels.
            // GUIHelper.CalculateVideoSize then fits it to SelfviewWindowRatio.
            Size aviPreviewAreaSize = new Size(this.ClientRectangle.Width - DesignInfo.FIRST_LABEL_WIDTH -
                DesignInfo.FORM_VER_PADING * 2, buttonBack.Top - panelPreviewVideo.Top - DesignInfo.VER_CONTROLS_DISTANCE - 10);

            panelPreviewVideo.Size = GUIHelper.CalculateVideoSize(aviPreviewAreaSize, GUIDataManager.SelfviewWindowRatio);
            // The mute picture is re-centered because the panel size may have just changed.
            pictureBoxVideoMute.Location = new Point(panelPreviewVideo.Left +
                (panelPreviewVideo.Width - pictureBoxVideoMute.Width) / 2, panelPreviewVideo.Top +
                (panelPreviewVideo.Height - pictureBoxVideoMute.Height) / 2 + 1);

            try
            {
                // Failures of the self-view resize are logged and reported as error 10301. The
                // layout below still runs.
                DeviceManager.ResizeSelfViewWindowWrapper();
            }
            catch (Exception ex)
            {
                methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                    "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                    MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                ErrorManager.ShowError(10301);
            }

            int content_width = this.ClientRectangle.Width - DesignInfo.FIRST_LABEL_WIDTH -
                DesignInfo.FORM_VER_PADING * 2;
            // Skipped when the form is too narrow, so no negative sizes are set. A content_width
            // of 451 gives radio columns of 220 each.
            if (content_width > 0)
            {
                tableLayoutPanelTransferVideo.Size = new Size(DesignInfo.FIRST_LABEL_WIDTH + content_width, DesignInfo.RADIO_HEIGHT);
                tableLayoutPanelTransferVideo.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);

                tableLayoutPanelTransferVideo.RowStyles[0].Height = DesignInfo.RADIO_HEIGHT;
                tableLayoutPanelTransferVideo.ColumnStyles[0].Width = DesignInfo.FIRST_LABEL_WIDTH;
                tableLayoutPanelTransferVideo.ColumnStyles[1].Width = (content_width - 10) / 2;
                tableLayoutPanelTransferVideo.ColumnStyles[2].Width = (content_width - 10) / 2;
            }
            methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");
        }

        /// <summary>
        /// コンボボックスが選択したが変える時は、カメラ一覧を変更するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxCameraDevice_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");

            // Clearing the items can raise this event with -1; there is nothing to select then.
            if (comboBoxCameraDevice.SelectedIndex < 0)
            {
                return;
            }
            // Every handled selection resets the shared isUpdateDevide flag.
            SettingItem selectItem = (SettingItem)comboBoxCameraDevice.Items[comboBoxCameraDevice.SelectedIndex];
            isUpdateDevide = false;
            // Reselecting the current value does nothing, and does not even mark a change.
            if (m_currentValue != selectItem.Value)
            {
                if (m_currentValue != "")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Cursorbusy = true;
                    // Recorded before the switch is attempted. A failed switch still leaves this
                    // value as current, so selecting it again will not retry.
                    m_currentValue = selectItem.Value;
                    try
                    {

                        // The dash entry shows the mute picture. A real device shows the preview
                        // only after ShowDeviceName has run once.
                        if (selectItem.Name == "－")
                        {
                            this.panelPreviewVideo.Hide();
                            this.pictureBoxVideoMute.Show();
                        }
                        else
                        {
                            if (isFormLoaded)
                            {
                                this.pictureBoxVideoMute.Hide();
                                this.panelPreviewVideo.Show();
                            }
                        }

                        // The parse result is discarded. A non-numeric value throws here, so the
                        // device switch is skipped and the catch below handles it.
                        int.Parse(selectItem.Value);
                        // The combo position indexes DeviceList, matching the order used when the
                        // combo was filled. Afterwards the self-view ratio is re-read so the next
                        // resize uses the new device's shape.
                        DeviceManager.videoListManager.SelectDevice(DeviceManager.videoListManager.DeviceList[comboBoxCameraDevice.SelectedIndex]);
                        GUIDataManager.SelfviewWindowRatio = DeviceManager.GetSelfViewRatioWrapper();
                    }
                    catch (Exception ex)
                    {
                        Cursor.Current = Cursors.Default;
                        methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                            "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                            MethodBase.GetCurrentMethod().Name;
                        GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                        Cursorbusy = false;
                        Cursor.Current = Cursors.Default;
                    }

                }
                Cursorbusy = false;
                Cursor.Current = Cursors.Default;
                // Any selection with a new value counts as a pending change, including one made by
                // code during loading, until Load clears the flag.
                m_changeItem = true;
            }
            methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(methodName + " Info");

        }

        private void comboBoxCameraDevice_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void comboBoxCameraDevice_DropDownClosed(object sender, EventArgs e)
        {
            SettingItem selectItem = null;
            if (comboBoxCameraDevice.SelectedIndex > -1)
            {
                selectItem = (SettingItem)comboBoxCameraDevice.Items[comboBoxCameraDevice.SelectedIndex];
                // Parses the closed drop-down's selected value, so the dash entry gives -1.
                m_currentIndex = int.Parse(selectItem.Value);
            }
        }

        private void comboBoxCameraDevice_TextChanged(object sender, EventArgs e)
        {
        }

        private void radioTransferVideoValid_CheckedChanged(object sender, EventArgs e)
        {
            // Raised whenever either radio changes, including when code sets them, and by the
            // radio that is being unchecked.
            m_changeItem = true;
        }

        private void radioTransferVideoInvalid_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before disposing the
        /// form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
