/*
 * Runs a full-screen settings form for sound. It picks the microphone and speaker devices, sets
 * echo cancelling, dial tone, receipt sound and automatic gain control, and can play a test sound
 * through the chosen speaker. Device names and indices come from DeviceManager's microphone and
 * speaker lists and are cached in lazily filled lists that are used to fill the two combo boxes.
 * The four on/off options are read from and written to DeviceManager's setting store, and the
 * device choices go to DataAccess under the "Sound" section. Static flags record whether a test
 * sound is playing, so a static method can stop it from outside the form. The constructor builds,
 * lays out, localizes and loads the form in that order; the owning MainHDVC is only looked up when
 * the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using HDVC.Forms.Display;

namespace HDVC.Forms.Setting
{
	public class SettingSound : Form
	{
		/// <summary>
		/// Set once MicroDeviceList has filled microList. ShowMicList and UpdateMicDevList clear it
		/// to force a fresh read from DeviceManager.
		/// </summary>
		private bool mic_item_load;

		/// <summary>
		/// Set once SpeakerDeviceList has filled speakerList. ShowSpeakerList and
		/// UpdateSpeakerDevList clear it to force a fresh read.
		/// </summary>
		private bool speaker_item_load;

		/// <summary>
		/// Assigned in SettingSound_Load from the third parent up. SaveSetting uses it to push the
		/// dial-tone and receipt-sound choices into the running MainHDVC, so saving before Load
		/// would hit a null reference.
		/// </summary>
		private MainHDVC m_mainHDVC;

		/// <summary>
		/// True once PerformAudioTest has started a test sound. buttonStart_Click only calls
		/// StopAudioTestWrapper while this is set.
		/// </summary>
		private static bool isStartTesting = false;

		/// <summary>
		/// Static, so it is shared by every instance; the constructor resets it to -2 on each
		/// construction.
		/// </summary>
		private static int m_currentIndexMic = -2;

		/// <summary>
		/// Last speaker index acted on, kept as an int and compared by its string form with
		/// SettingItem.Value. Because it starts at -2, the first real selection differs from it.
		/// </summary>
		private static int m_currentIndexSpeakers = -2;

		/// <summary>
		/// Raised only while SpeakerDeviceList is reading devices from DeviceManager.
		/// </summary>
		public static bool SpeakerCursorbusy = false;

		/// <summary>
		/// Raised only while MicroDeviceList is reading devices from DeviceManager.
		/// </summary>
		public static bool MixCursorbusy = false;

		/// <summary>
		/// Raised while either device list is being read.
		/// </summary>
		public static bool Cursorbusy = false;

		/// <summary>
		/// True when no test sound is playing. buttonStart_Click flips it after a start or stop,
		/// and every path that calls StopAudioTestWrapper sets it back to true.
		/// </summary>
		public static bool m_isStopTest = true;

		/// <summary>
		/// Backing store for MicroDeviceList. Each item pairs a device name with its index written
		/// as a string.
		/// </summary>
		private List<SettingItem> microList;

		/// <summary>
		/// Backing store for SpeakerDeviceList, filled the same way from the speaker manager.
		/// </summary>
		private List<SettingItem> speakerList;

		/// <summary>
		/// Dirty flag. The combo and radio handlers set it, and LoadSetting and a successful save
		/// clear it.
		/// </summary>
		private bool m_changeItem;

		private IContainer components;

		private TableLayoutPanel tableLayoutPanelSoundSetting;

		private Label labelMICDevice;

		private ComboBox comboBoxMICDevice;

		private ComboBox comboBoxSpeakerDevice;

		private Button buttonSave;

		private Button buttonBack;

		private Button buttonStart;

		private Label labelTest;

		private Label labelSpeakerDevice;

		private Label labelEchoCancel;

		private Label labelDialTone;

		private Label labelSoundReceipt;

		private CustomControl.CustomRadio radioEchoCancelYes;

		private CustomControl.CustomRadio radioEchoCancelNo;

		private CustomControl.CustomRadio radioDialToneYes;

		private CustomControl.CustomRadio radioDialToneNo;

		private CustomControl.CustomRadio radioSoundReceiptYes;

		private CustomControl.CustomRadio radioSoundReceiptNo;

		private TableLayoutPanel tableLayoutPanelSoundofReceipt;

		private TableLayoutPanel tableLayoutPanelDialTone;

		private TableLayoutPanel tableLayoutPanelEchoCancel;

		private TableLayoutPanel tableLayoutPanelVolumeTest;

		private TableLayoutPanel tableLayoutPanelAGC;

		private CustomControl.CustomRadio radioOffAGC;

		private Label labelAGC;

		private CustomControl.CustomRadio radioOnAGC;

		/// <summary>
		/// Returns the cached microphone list, rebuilding it from DeviceManager only while
		/// mic_item_load is false. The flag is set before the read, so the loops in ShowMicList
		/// that call this property on every pass read the devices once and then get the cached
		/// list. If the read throws, the error is logged and whatever items were added before the
		/// failure are returned.
		/// </summary>
		private List<HDVC.Data.SettingItem> MicroDeviceList
		{
			get
			{
				if (!this.mic_item_load)
				{
					// The busy flags and the wait cursor cover only the device read. They are
					// cleared after the try/catch, so a failed read also clears them.
					SettingSound.Cursorbusy = true;
					this.mic_item_load = true;
					Cursor.Current = Cursors.WaitCursor;
					SettingSound.MixCursorbusy = true;
					try
					{
						int deviceCount = 0;
						string name = null;
						string index = null;
						deviceCount = DeviceManager.microphoneListManager.DeviceList.Count;
						// Cleared before refilling so a rebuild never leaves entries from a
						// previous read. The combo box's selected index maps straight onto
						// DeviceList because items are added in DeviceList order.
						this.microList.Clear();
						for (int i = 0; i < deviceCount; i++)
						{
							name = DeviceManager.microphoneListManager.DeviceList[i].Name;
							index = DeviceManager.microphoneListManager.DeviceList[i].Index.ToString();
							this.microList.Add(new SettingItem(name, index));
						}
					}
					catch (Exception ex)
					{
						Cursor.Current = Cursors.Default;
						// The logged method path is built from reflection as
						// namespace/type/method. The same pattern is used in every catch block of
						// this form.
						string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
						GUIEventLogger.Error(methodName + " Error message " + ex.Message);
						Cursor.Current = Cursors.Default;
					}
					Cursor.Current = Cursors.Default;
					SettingSound.MixCursorbusy = false;
					SettingSound.Cursorbusy = false;
				}
				return this.microList;
			}
		}

		/// <summary>
		/// Speaker counterpart of MicroDeviceList, with the same caching rules, driven by
		/// speaker_item_load and DeviceManager.speakerListManager.
		/// </summary>
		private List<HDVC.Data.SettingItem> SpeakerDeviceList
		{
			get
			{
				if (!this.speaker_item_load)
				{
					SettingSound.Cursorbusy = true;
					this.speaker_item_load = true;
					Cursor.Current = Cursors.WaitCursor;
					SettingSound.SpeakerCursorbusy = true;
					try
					{
						int deviceCount = 0;
						string name = null;
						string index = null;
						deviceCount = DeviceManager.speakerListManager.DeviceList.Count;
						this.speakerList.Clear();
						for (int i = 0; i < deviceCount; i++)
						{
							name = DeviceManager.speakerListManager.DeviceList[i].Name;
							index = DeviceManager.speakerListManager.DeviceList[i].Index.ToString();
							this.speakerList.Add(new SettingItem(name, index));
						}
					}
					catch (Exception ex)
					{
						Cursor.Current = Cursors.Default;
						string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
						GUIEventLogger.Error(methodName + " Error message " + ex.Message);
						Cursor.Current = Cursors.Default;
					}
					Cursor.Current = Cursors.Default;
					SettingSound.Cursorbusy = false;
					SettingSound.SpeakerCursorbusy = false;
				}
				return this.speakerList;
			}
		}

		/// <summary>
		/// The order matters: InitializeComponent creates the controls, SetupMainLayout sizes them,
		/// localized text is applied, saved options are loaded, and then both device lists are
		/// filled and a saved device is selected.
		/// </summary>
		public SettingSound()
		{
			string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
			GUIEventLogger.Info(methodName + " Info");
			this.microList = new List<SettingItem>();
			this.speakerList = new List<SettingItem>();
			// Reset on every construction because the fields are static and would otherwise carry
			// over from a previous instance of the form.
			SettingSound.m_currentIndexMic = -2;
			SettingSound.m_currentIndexSpeakers = -2;
			this.InitializeComponent();
			this.SetupMainLayout();
			this.LoadLocalizeString();
			this.LoadSetting();
			this.ShowMicList(false, null, 0);
			this.ShowSpeakerList(false, null, 0);
			// ShowSpeakerList may have just enabled Start, so this check runs last and wins when
			// no speaker is chosen.
			if (DisplaySelfVideo.select_no_speak_sts)
			{
				this.buttonStart.Enabled = false;
			}
		}

		/// <summary>
		/// Lets other parts of the program silence a running test sound without holding a reference
		/// to this form. It does nothing when m_isStopTest says no test is playing.
		/// </summary>
		public static void StopRingSoundinSettingForm()
		{
			if (!SettingSound.m_isStopTest)
			{
				DeviceManager.StopAudioTestWrapper();
				SettingSound.m_isStopTest = true;
			}
		}

		/// <summary>
		/// Fits the form to the display area and stacks the option panels vertically, one below
		/// another. Each panel's Location uses the previous panel's Bottom, so all sizes must be
		/// set before the locations below.
		/// </summary>
		private void SetupMainLayout()
		{
			base.Size = DesignInfo.DisplayArea.FullSize;
			this.tableLayoutPanelSoundSetting.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
			// Worked example: with a client width of 530, a padding of 10 and a first-column width
			// of 133, formWidth is 510 and formWidthExcludedFirstColumn is 377. Each of the two
			// value columns then gets (377 - 10) / 2 = 183, using integer division.
			int formWidth = base.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
			int formWidthExcludedFirstColumn = formWidth - DesignInfo.FIRST_LABEL_WIDTH;
			this.tableLayoutPanelSoundSetting.Size = new Size(formWidth, DesignInfo.TEXTBOX_HEIGHT * 2 + DesignInfo.VER_CONTROLS_DISTANCE * 2);
			this.tableLayoutPanelEchoCancel.Size = new Size(formWidth, DesignInfo.RADIO_HEIGHT + DesignInfo.VER_CONTROLS_DISTANCE);
			this.tableLayoutPanelDialTone.Size = new Size(formWidth, DesignInfo.RADIO_HEIGHT + DesignInfo.VER_CONTROLS_DISTANCE);
			this.tableLayoutPanelSoundofReceipt.Size = new Size(formWidth, DesignInfo.RADIO_HEIGHT + DesignInfo.VER_CONTROLS_DISTANCE);
			this.tableLayoutPanelVolumeTest.Size = new Size(formWidth, DesignInfo.BUTTON_SIZE.Height + DesignInfo.VER_CONTROLS_DISTANCE);
			this.tableLayoutPanelAGC.Size = new Size(formWidth, DesignInfo.RADIO_HEIGHT + DesignInfo.VER_CONTROLS_DISTANCE);
			this.tableLayoutPanelSoundSetting.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
			this.tableLayoutPanelSoundSetting.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelSoundSetting.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelEchoCancel.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
			this.tableLayoutPanelEchoCancel.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelEchoCancel.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelDialTone.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
			this.tableLayoutPanelDialTone.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelDialTone.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelSoundofReceipt.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
			this.tableLayoutPanelSoundofReceipt.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelSoundofReceipt.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelVolumeTest.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
			this.tableLayoutPanelVolumeTest.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelVolumeTest.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelAGC.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
			this.tableLayoutPanelAGC.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			this.tableLayoutPanelAGC.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			// Only the first RowCount rows are resized, even though the designer adds more
			// RowStyles than that. Rows 0 and 2 hold the two combo boxes and rows 1 and 3 are
			// spacing.
			for (int it1 = 0; it1 < this.tableLayoutPanelSoundSetting.RowCount; it1++)
			{
				switch (it1)
				{
				case 0:
				case 2:
					this.tableLayoutPanelSoundSetting.RowStyles[it1].Height = (float)DesignInfo.TEXTBOX_HEIGHT;
					break;
				case 1:
				case 3:
					this.tableLayoutPanelSoundSetting.RowStyles[it1].Height = (float)DesignInfo.VER_CONTROLS_DISTANCE;
					break;
				}
			}
			this.tableLayoutPanelEchoCancel.RowStyles[0].Height = (float)DesignInfo.RADIO_HEIGHT;
			this.tableLayoutPanelEchoCancel.RowStyles[1].Height = (float)DesignInfo.VER_CONTROLS_DISTANCE;
			this.tableLayoutPanelDialTone.RowStyles[0].Height = (float)DesignInfo.RADIO_HEIGHT;
			this.tableLayoutPanelDialTone.RowStyles[1].Height = (float)DesignInfo.VER_CONTROLS_DISTANCE;
			this.tableLayoutPanelSoundofReceipt.RowStyles[0].Height = (float)DesignInfo.RADIO_HEIGHT;
			this.tableLayoutPanelSoundofReceipt.RowStyles[1].Height = (float)DesignInfo.VER_CONTROLS_DISTANCE;
			this.tableLayoutPanelVolumeTest.RowStyles[0].Height = (float)DesignInfo.BUTTON_SIZE.Height;
			this.tableLayoutPanelVolumeTest.RowStyles[1].Height = (float)DesignInfo.VER_CONTROLS_DISTANCE;
			this.tableLayoutPanelAGC.RowStyles[0].Height = (float)DesignInfo.RADIO_HEIGHT;
			this.tableLayoutPanelAGC.RowStyles[1].Height = (float)DesignInfo.VER_CONTROLS_DISTANCE;
			this.tableLayoutPanelEchoCancel.Location = new Point(DesignInfo.FORM_VER_PADING, this.tableLayoutPanelSoundSetting.Bottom);
			this.tableLayoutPanelDialTone.Location = new Point(DesignInfo.FORM_VER_PADING, this.tableLayoutPanelEchoCancel.Bottom);
			this.tableLayoutPanelSoundofReceipt.Location = new Point(DesignInfo.FORM_VER_PADING, this.tableLayoutPanelDialTone.Bottom);
			this.tableLayoutPanelAGC.Location = new Point(DesignInfo.FORM_VER_PADING, this.tableLayoutPanelSoundofReceipt.Bottom);
			this.tableLayoutPanelVolumeTest.Location = new Point(DesignInfo.FORM_VER_PADING, this.tableLayoutPanelAGC.Bottom);
			// buttonStart sits inside the volume-test panel, so only its size is set. Back is
			// pinned to the bottom-right corner and Save is placed to its left on the same row.
			this.buttonStart.Size = (this.buttonSave.Size = (this.buttonBack.Size = DesignInfo.BUTTON_SIZE));
			this.buttonBack.Location = new Point(base.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - this.buttonBack.Width, base.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - this.buttonBack.Height);
			this.buttonSave.Location = new Point(this.buttonBack.Left - DesignInfo.HOR_2BUTTONS_DISTANCE - this.buttonSave.Width, this.buttonBack.Top);
		}

		/// <summary>
		/// Refills the microphone combo box from a fresh device read and selects the stored device.
		/// The parameters are not used.
		/// </summary>
		public void ShowMicList(bool isSet, string dev_name, int dev_index)
		{
			this.comboBoxMICDevice.DroppedDown = false;
			this.comboBoxMICDevice.Items.Clear();
			// Clearing the flag makes the first MicroDeviceList access in the loop reload from
			// DeviceManager.
			this.mic_item_load = false;
			for (int i = 0; i < this.MicroDeviceList.Count; i++)
			{
				this.comboBoxMICDevice.Items.Add(this.MicroDeviceList[i]);
			}
			if (this.comboBoxMICDevice.Items.Count > 0)
			{
				string value = DataAccess.LoadSettingValue("Sound", "Micro", LoadSettingMode.lsmNormal);
				// Convert.ToInt32 throws on non-numeric text and returns 0 for a null value, so
				// the stored setting must be numeric or missing.
				int intValue = Convert.ToInt32(value);
				// Worked example: with a stored value of 2 and four items, 4 > 3, so the item
				// whose value is "2" is selected by GUIHelper. With three items, 3 > 3 fails and
				// the first item is chosen.
				if (this.comboBoxMICDevice.Items.Count > intValue + 1)
				{
					GUIHelper.SelectComboxItem(this.comboBoxMICDevice, intValue.ToString());
				}
				else
				{
					this.comboBoxMICDevice.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Same as ShowMicList, for speakers. It also clears the visible text and decides whether
		/// the volume test can be started.
		/// </summary>
		public void ShowSpeakerList(bool isSet, string dev_name, int dev_index)
		{
			this.comboBoxSpeakerDevice.DroppedDown = false;
			this.comboBoxSpeakerDevice.Items.Clear();
			this.comboBoxSpeakerDevice.Text = "";
			this.speaker_item_load = false;
			for (int i = 0; i < this.SpeakerDeviceList.Count; i++)
			{
				this.comboBoxSpeakerDevice.Items.Add(this.SpeakerDeviceList[i]);
			}
			if (this.comboBoxSpeakerDevice.Items.Count > 0)
			{
				string value = DataAccess.LoadSettingValue("Sound", "Speaker", LoadSettingMode.lsmNormal);
				int intValue = Convert.ToInt32(value);
				if (this.comboBoxSpeakerDevice.Items.Count > intValue + 1)
				{
					GUIHelper.SelectComboxItem(this.comboBoxSpeakerDevice, intValue.ToString());
				}
				else
				{
					this.comboBoxSpeakerDevice.SelectedIndex = 0;
				}
			}
			// Start is enabled only when the speaker list has more than one entry. A single entry
			// leaves the test unavailable.
			if (this.SpeakerDeviceList.Count > 1)
			{
				this.buttonStart.Enabled = true;
				return;
			}
			this.buttonStart.Enabled = false;
		}

		/// <summary>
		/// Replaces the designer captions with localized strings. SetFont then runs over the whole
		/// form, after the texts are set.
		/// </summary>
		public void LoadLocalizeString()
		{
			this.labelMICDevice.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_MIC");
			this.labelSpeakerDevice.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_SPEAKER");
			this.labelTest.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_VOLUME_TEST");
			this.labelEchoCancel.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_ECHO_CANCELLER");
			this.labelDialTone.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_DIAL_TONE");
			this.labelSoundReceipt.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_SOUND_RECEIPT");
			this.buttonStart.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_START_STOP");
			this.radioEchoCancelYes.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ON");
			this.radioEchoCancelNo.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_OFF");
			this.radioDialToneYes.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ON");
			this.radioDialToneNo.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_OFF");
			this.radioSoundReceiptYes.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ON");
			this.radioSoundReceiptNo.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_OFF");
			this.labelAGC.Text = GUIDataManager.LocalizeManager.GetString("LBL_AGC");
			this.radioOffAGC.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_OFF");
			this.radioOnAGC.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ON");
			this.buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");
			this.buttonSave.Text = GUIDataManager.LocalizeManager.GetString("BTN_COM_SAVE");
			GUIHelper.SetFont(this);
		}

		/// <summary>
		/// Restores the saved device choices and the four on/off options into the controls. A
		/// failed read shows an error code: 10201 for SQLite errors and 0 otherwise.
		/// </summary>
		private void LoadSetting()
		{
			string micSpeaker = DataAccess.LoadSettingValue("Sound", "Speaker", LoadSettingMode.lsmNormal);
			GUIHelper.SelectComboxItem(this.comboBoxSpeakerDevice, micSpeaker);
			string micMion = DataAccess.LoadSettingValue("Sound", "Micro", LoadSettingMode.lsmNormal);
			GUIHelper.SelectComboxItem(this.comboBoxMICDevice, micMion);
			try
			{
				// One 256-character buffer is reused for all four reads, and its capacity is
				// passed as the size limit.
				StringBuilder value = new StringBuilder(256);
				int result = DeviceManager.DataBase_ReadSettingParam("//GUI/EchoCanceller", value, 256u);
				// Any nonzero return aborts the remaining reads through the catch below, so later
				// options keep their designer state.
				if (result != 0)
				{
					throw new SystemException("VCCoreSetting.xml File I/O Error");
				}
				GUIHelper.SetRadioButton(this.tableLayoutPanelEchoCancel, value.ToString());
				result = DeviceManager.DataBase_ReadSettingParam("//GUI/DialTone", value, 256u);
				if (result != 0)
				{
					throw new SystemException("VCCoreSetting.xml File I/O Error");
				}
				GUIHelper.SetRadioButton(this.tableLayoutPanelDialTone, value.ToString());
				result = DeviceManager.DataBase_ReadSettingParam("//GUI/SoundOfReceipt", value, 256u);
				if (result != 0)
				{
					throw new SystemException("VCCoreSetting.xml File I/O Error");
				}
				GUIHelper.SetRadioButton(this.tableLayoutPanelSoundofReceipt, value.ToString());
				result = DeviceManager.DataBase_ReadSettingParam("//Speex/AutoGainControl", value, 256u);
				if (result != 0)
				{
					throw new SystemException("VCCoreSetting.xml File I/O Error");
				}
				GUIHelper.SetRadioButton(this.tableLayoutPanelAGC, value.ToString());
			}
			catch (Exception ex)
			{
				string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(methodName + " Error message " + ex.Message);
				int errCode = 0;
				if (ex is SQLiteException)
				{
					errCode = 10201;
				}
				ErrorManager.ShowError(errCode);
			}
			// Checking radios during the load raises CheckedChanged, which sets the dirty flag, so
			// it is cleared here afterwards.
			this.m_changeItem = false;
		}

		/// <summary>
		/// Writes the four options and both device choices. It returns 0 only when every write
		/// succeeds and -1 if any fails. The device writes run even after an option write has
		/// failed.
		/// </summary>
		private int SaveSetting()
		{
			int result = 0;
			try
			{
				string value = GUIHelper.GetRadioButton(this.tableLayoutPanelEchoCancel);
				result = DeviceManager.DataBase_WriteSettingParam("//GUI/EchoCanceller", value);
				if (result != 0)
				{
					throw new SystemException("VCCoreSetting.xml File I/O Error");
				}
				value = GUIHelper.GetRadioButton(this.tableLayoutPanelDialTone);
				result = DeviceManager.DataBase_WriteSettingParam("//GUI/DialTone", value);
				if (result != 0)
				{
					throw new SystemException("VCCoreSetting.xml File I/O Error");
				}
				// The running main window takes the new dial-tone and receipt-sound choices at
				// once, read as on when the radio value is "1".
				this.m_mainHDVC.fRingBackTone = ("1" == value.ToString());
				value = GUIHelper.GetRadioButton(this.tableLayoutPanelSoundofReceipt);
				result = DeviceManager.DataBase_WriteSettingParam("//GUI/SoundOfReceipt", value);
				if (result != 0)
				{
					throw new SystemException("VCCoreSetting.xml File I/O Error");
				}
				this.m_mainHDVC.fRingTone = ("1" == value.ToString());
				value = GUIHelper.GetRadioButton(this.tableLayoutPanelAGC);
				result = DeviceManager.DataBase_WriteSettingParam("//Speex/AutoGainControl", value);
				if (result != 0)
				{
					throw new SystemException("VCCoreSetting.xml File I/O Error");
				}
			}
			catch (Exception ex)
			{
				string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(methodName + " Error message " + ex.Message);
				result = -1;
			}
			// These two values are read but not used further in this method.
			string micselvalue = GUIHelper.GetSelectedComboboxItem(this.comboBoxMICDevice).Value;
			string speakerselvalue = GUIHelper.GetSelectedComboboxItem(this.comboBoxSpeakerDevice).Value;
			int saveResult = 0;
			// The selected index is used directly as an index into DeviceManager's list. This
			// relies on the combo box holding the same devices in the same order, and a selected
			// index of -1 would throw outside any try block.
			int comboindex = this.comboBoxMICDevice.SelectedIndex;
			saveResult = DataAccess.SaveSettingValue("Sound", "Micro", DeviceManager.microphoneListManager.DeviceList[comboindex].Index.ToString());
			// SaveSettingValue reports success with 1, so any other return marks the whole save as
			// failed without stopping the remaining writes.
			if (saveResult != 1)
			{
				result = -1;
			}
			saveResult = DataAccess.SaveSettingValue("Sound", "MicroName", DeviceManager.microphoneListManager.DeviceList[comboindex].Name);
			if (saveResult != 1)
			{
				result = -1;
			}
			saveResult = DataAccess.SaveSettingValue("Sound", "MicroPath", DeviceManager.microphoneListManager.DeviceList[comboindex].Path);
			if (saveResult != 1)
			{
				result = -1;
			}
			comboindex = this.comboBoxSpeakerDevice.SelectedIndex;
			saveResult = DataAccess.SaveSettingValue("Sound", "Speaker", DeviceManager.speakerListManager.DeviceList[comboindex].Index.ToString());
			if (saveResult != 1)
			{
				result = -1;
			}
			saveResult = DataAccess.SaveSettingValue("Sound", "SpeakerName", DeviceManager.speakerListManager.DeviceList[comboindex].Name);
			if (saveResult != 1)
			{
				result = -1;
			}
			saveResult = DataAccess.SaveSettingValue("Sound", "SpeakerPath", DeviceManager.speakerListManager.DeviceList[comboindex].Path);
			if (saveResult != 1)
			{
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// Back button: stops any test sound, swallowing errors but restoring the cursor, then sets
		/// the main status to the dialer and closes the form.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				DeviceManager.StopAudioTestWrapper();
				SettingSound.m_isStopTest = true;
				Cursor.Current = Cursors.Default;
			}
			catch
			{
				Cursor.Current = Cursors.Default;
			}
			GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
			this.Close();
		}

		/// <summary>
		/// Runs only when both combo boxes have a selection. It stops the test sound, applies the
		/// chosen devices to DeviceManager, updates the status bar, and then saves.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			if (this.comboBoxMICDevice.SelectedItem != null && this.comboBoxSpeakerDevice.SelectedItem != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				DeviceManager.StopAudioTestWrapper();
				SettingSound.m_isStopTest = true;
				SettingItem settingItemMic = (SettingItem)this.comboBoxMICDevice.Items[this.comboBoxMICDevice.SelectedIndex];
				SettingItem settingItemSpe = (SettingItem)this.comboBoxSpeakerDevice.Items[this.comboBoxSpeakerDevice.SelectedIndex];
				try
				{
					// A device item named "－" is handled as "no microphone": the shared flag is
					// set and the status-bar icon is shown as off.
					if (settingItemMic.Name == "－")
					{
						DisplaySelfVideo.select_no_mic_sts = true;
						GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOff);
					}
					else
					{
						DisplaySelfVideo.select_no_mic_sts = false;
						GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOn);
					}
					// The parsed number is discarded. A non-numeric Value throws here, skips
					// SelectDevice and later steps in this try, and is only logged.
					int.Parse(settingItemMic.Value);
					DeviceManager.microphoneListManager.SelectDevice(DeviceManager.microphoneListManager.DeviceList[this.comboBoxMICDevice.SelectedIndex]);
					if (settingItemSpe.Name == "－")
					{
						DisplaySelfVideo.select_no_speak_sts = true;
						GUIDataManager.UpdateStatusBar(StatusButtonID.SpeakerID, DeviceStatus.dsOff);
					}
					else
					{
						DisplaySelfVideo.select_no_speak_sts = false;
						GUIDataManager.UpdateStatusBar(StatusButtonID.SpeakerID, DeviceStatus.dsOn);
					}
					int.Parse(settingItemSpe.Value);
					DeviceManager.speakerListManager.SelectDevice(DeviceManager.speakerListManager.DeviceList[this.comboBoxSpeakerDevice.SelectedIndex]);
				}
				catch (Exception ex)
				{
					Cursor.Current = Cursors.Default;
					string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
					GUIEventLogger.Error(methodName + " Error message " + ex.Message);
					Cursor.Current = Cursors.Default;
				}
				// SaveSetting still runs even if applying the devices above failed, and it then
				// decides whether success or error code 0 is shown.
				int result = 0;
				result = this.SaveSetting();
				if (result == 0)
				{
					this.m_changeItem = false;
					GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAVE_SUCCESS"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, 0, true, false, null);
				}
				else
				{
					int errCode = 0;
					ErrorManager.ShowError(errCode);
				}
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Starts the test sound on the selected speaker and returns 0, or -1 on a failed start or
		/// an exception. An sts of 1 or 0 is passed through as StartAudioTest's second argument.
		/// With an empty device list nothing starts and 0 is returned.
		/// </summary>
		private int PerformAudioTest(int sts)
		{
			// Reading the property here does not reset speaker_item_load, so the cached list is
			// used.
			List<SettingItem> deviceList = this.SpeakerDeviceList;
			try
			{
				if (deviceList.Count > 0)
				{
					int selDevIndex = this.comboBoxSpeakerDevice.SelectedIndex;
					DevInfo devSpeaker = new DevInfo(DeviceManager.speakerListManager.DeviceList[selDevIndex].Index, DeviceManager.speakerListManager.DeviceList[selDevIndex].Name, DeviceManager.speakerListManager.DeviceList[selDevIndex].Path);
					if (sts == 1)
					{
						if (DeviceManager.speakerListManager.StartAudioTest(devSpeaker, 1) != 0)
						{
							return -1;
						}
					}
					else if (DeviceManager.speakerListManager.StartAudioTest(devSpeaker, 0) != 0)
					{
						return -1;
					}
					// Only a successful start sets this, so a later stop calls
					// StopAudioTestWrapper only for a test that really began.
					SettingSound.isStartTesting = true;
				}
			}
			catch (Exception ex)
			{
				string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(methodName + " Error message " + ex.Message);
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Marks the test as stopped without calling into DeviceManager, so playback is not touched
		/// here.
		/// </summary>
		public void ForceStopTest()
		{
			SettingSound.m_isStopTest = true;
		}

		/// <summary>
		/// Toggles the test sound. When stopped, it starts the test, passing 1 if MainHDVC reports
		/// the speaker muted and 0 otherwise. When running, it stops the test.
		/// </summary>
		private void buttonStart_Click(object sender, EventArgs e)
		{
			if (SettingSound.m_isStopTest)
			{
				if (MainHDVC.IsMuteSpeaker)
				{
					if (this.PerformAudioTest(1) != 0)
					{
						// An early return skips the toggle at the end, so a failed start leaves
						// the form in the stopped state.
						return;
					}
				}
				else if (this.PerformAudioTest(0) != 0)
				{
					return;
				}
				this.buttonStart.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_START_STOP");
			}
			else
			{
				this.buttonStart.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_START_STOP");
				if (SettingSound.isStartTesting)
				{
					SettingSound.isStartTesting = false;
					DeviceManager.StopAudioTestWrapper();
				}
			}
			// Flipped last, so m_isStopTest changes only after a start succeeded or a stop was
			// issued.
			SettingSound.m_isStopTest = !SettingSound.m_isStopTest;
		}

		/// <summary>
		/// The form is expected to sit three parents below MainHDVC; any other nesting makes this
		/// cast throw.
		/// </summary>
		private void SettingSound_Load(object sender, EventArgs e)
		{
			this.m_mainHDVC = (MainHDVC)this.Parent.Parent.Parent;
			base.Focus();
			base.ActiveControl = this.comboBoxMICDevice;
		}

		/// <summary>
		/// Same refresh as ShowMicList, but it does not close an open drop-down.
		/// </summary>
		public void UpdateMicDevList()
		{
			this.comboBoxMICDevice.Items.Clear();
			this.mic_item_load = false;
			for (int i = 0; i < this.MicroDeviceList.Count; i++)
			{
				this.comboBoxMICDevice.Items.Add(this.MicroDeviceList[i]);
			}
			if (this.comboBoxMICDevice.Items.Count > 0)
			{
				string value = DataAccess.LoadSettingValue("Sound", "Micro", LoadSettingMode.lsmNormal);
				int intValue = Convert.ToInt32(value);
				if (this.comboBoxMICDevice.Items.Count > intValue + 1)
				{
					GUIHelper.SelectComboxItem(this.comboBoxMICDevice, intValue.ToString());
				}
				else
				{
					this.comboBoxMICDevice.SelectedIndex = 0;
				}
			}
		}

		private void comboBoxMICDevice_MouseClick(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Same refresh as ShowSpeakerList, but it neither closes the drop-down nor clears the
		/// text. The Start button rule is unchanged.
		/// </summary>
		public void UpdateSpeakerDevList()
		{
			this.comboBoxSpeakerDevice.Items.Clear();
			this.speaker_item_load = false;
			for (int i = 0; i < this.SpeakerDeviceList.Count; i++)
			{
				this.comboBoxSpeakerDevice.Items.Add(this.SpeakerDeviceList[i]);
			}
			if (this.comboBoxSpeakerDevice.Items.Count > 0)
			{
				string value = DataAccess.LoadSettingValue("Sound", "Speaker", LoadSettingMode.lsmNormal);
				int intValue = Convert.ToInt32(value);
				if (this.comboBoxSpeakerDevice.Items.Count > intValue + 1)
				{
					GUIHelper.SelectComboxItem(this.comboBoxSpeakerDevice, intValue.ToString());
				}
				else
				{
					this.comboBoxSpeakerDevice.SelectedIndex = 0;
				}
			}
			if (this.SpeakerDeviceList.Count > 1)
			{
				this.buttonStart.Enabled = true;
				return;
			}
			this.buttonStart.Enabled = false;
		}

		private void comboBoxSpeakerDevice_MouseClick(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Reacts to a new speaker choice. A "－" item disables Start and stops a running test. Any
		/// other item that differs from the last index restarts a running test on the new device,
		/// passing 0 as the test argument, and re-enables Start.
		/// </summary>
		private void comboBoxSpeakerDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clearing the items can raise this event with -1; there is nothing to select then.
			if (this.comboBoxSpeakerDevice.SelectedIndex < 0)
			{
				return;
			}
			SettingItem settingIndexSelItem = (SettingItem)this.comboBoxSpeakerDevice.Items[this.comboBoxSpeakerDevice.SelectedIndex];
			if (settingIndexSelItem.Name == "－")
			{
				this.buttonStart.Enabled = false;
				try
				{
					if (!SettingSound.m_isStopTest)
					{
						DeviceManager.StopAudioTestWrapper();
						this.buttonStart.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_START_STOP");
						SettingSound.m_isStopTest = true;
					}
				}
				catch (Exception ex)
				{
					string methodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
					GUIEventLogger.Error(methodName + " Error message " + ex.Message);
				}
				// Both static indices are taken from the speaker item's value here; short.Parse
				// throws for values outside the short range.
				SettingSound.m_currentIndexSpeakers = (int)short.Parse(settingIndexSelItem.Value);
				SettingSound.m_currentIndexMic = int.Parse(settingIndexSelItem.Value);
			}
			else
			{
				// Comparison is by string: a stored index of 3 matches an item value of "3", so
				// reselecting the same device does nothing.
				if (SettingSound.m_currentIndexSpeakers.ToString() != settingIndexSelItem.Value && SettingSound.m_currentIndexSpeakers.ToString() != "")
				{
					if (SettingSound.m_isStopTest)
					{
						this.buttonStart.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_START_STOP");
					}
					try
					{
						if (!SettingSound.m_isStopTest)
						{
							DeviceManager.StopAudioTestWrapper();
							this.PerformAudioTest(0);
						}
					}
					catch (Exception ex)
					{
						string text = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
						GUIEventLogger.Error(text + " Error message " + ex.Message);
					}
					SettingSound.m_currentIndexSpeakers = int.Parse(settingIndexSelItem.Value);
				}
				this.buttonStart.Enabled = true;
			}
			this.m_changeItem = true;
		}

		/// <summary>
		/// Records the chosen microphone's index when the list closes. int.Parse throws if the
		/// item's value is not numeric.
		/// </summary>
		private void comboBoxMICDevice_DropDownClosed(object sender, EventArgs e)
		{
			SettingItem settingItem = null;
			if (this.comboBoxMICDevice.SelectedIndex > -1)
			{
				settingItem = (SettingItem)this.comboBoxMICDevice.Items[this.comboBoxMICDevice.SelectedIndex];
				SettingSound.m_currentIndexMic = int.Parse(settingItem.Value);
				this.comboBoxMICDevice.Text = settingItem.Name;
			}
		}

		/// <summary>
		/// While a test is playing the index is left alone, because SelectedIndexChanged already
		/// restarted the test and updated it.
		/// </summary>
		private void comboBoxSpeakerDevice_DropDownClosed(object sender, EventArgs e)
		{
			SettingItem settingItem = null;
			if (this.comboBoxSpeakerDevice.SelectedIndex > -1)
			{
				settingItem = (SettingItem)this.comboBoxSpeakerDevice.Items[this.comboBoxSpeakerDevice.SelectedIndex];
				if (SettingSound.m_isStopTest)
				{
					SettingSound.m_currentIndexSpeakers = int.Parse(settingItem.Value);
				}
				this.comboBoxSpeakerDevice.Text = settingItem.Name;
			}
		}

		/// <summary>
		/// Repeats the column sizing from SetupMainLayout using the new width. It skips the update
		/// when nothing would be left after the first column, which keeps the column widths from
		/// going negative.
		/// </summary>
		private void SettingSound_Resize(object sender, EventArgs e)
		{
			int formWidth = base.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
			int formWidthExcludedFirstColumn = formWidth - DesignInfo.FIRST_LABEL_WIDTH;
			if (formWidthExcludedFirstColumn > 0)
			{
				this.tableLayoutPanelSoundSetting.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
				this.tableLayoutPanelSoundSetting.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
				this.tableLayoutPanelSoundSetting.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
				this.tableLayoutPanelEchoCancel.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
				this.tableLayoutPanelEchoCancel.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
				this.tableLayoutPanelEchoCancel.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
				this.tableLayoutPanelDialTone.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
				this.tableLayoutPanelDialTone.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
				this.tableLayoutPanelDialTone.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
				this.tableLayoutPanelSoundofReceipt.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
				this.tableLayoutPanelSoundofReceipt.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
				this.tableLayoutPanelSoundofReceipt.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
				this.tableLayoutPanelAGC.ColumnStyles[0].Width = (float)DesignInfo.FIRST_LABEL_WIDTH;
				this.tableLayoutPanelAGC.ColumnStyles[1].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
				this.tableLayoutPanelAGC.ColumnStyles[2].Width = (float)((formWidthExcludedFirstColumn - 10) / 2);
			}
		}

		/// <summary>
		/// Only marks the form dirty; the microphone is applied to DeviceManager on Save.
		/// </summary>
		private void comboBoxMICDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.m_changeItem = true;
		}

		/// <summary>
		/// Each radio handler below only marks the form dirty; nothing is written until Save.
		/// </summary>
		private void radioEchoCancelYes_CheckedChanged(object sender, EventArgs e)
		{
			this.m_changeItem = true;
		}

		private void radioEchoCancelNo_CheckedChanged(object sender, EventArgs e)
		{
			this.m_changeItem = true;
		}

		private void radioDialToneYes_CheckedChanged(object sender, EventArgs e)
		{
			this.m_changeItem = true;
		}

		private void radioDialToneNo_CheckedChanged(object sender, EventArgs e)
		{
			this.m_changeItem = true;
		}

		private void radioSoundReceiptYes_CheckedChanged(object sender, EventArgs e)
		{
			this.m_changeItem = true;
		}

		private void radioSoundReceiptNo_CheckedChanged(object sender, EventArgs e)
		{
			this.m_changeItem = true;
		}

		private void radioOnAGC_CheckedChanged(object sender, EventArgs e)
		{
			this.m_changeItem = true;
		}

		private void radioOffAGC_CheckedChanged(object sender, EventArgs e)
		{
			this.m_changeItem = true;
		}

		/// <summary>
		/// Disposes the designer component container when disposing is true, then lets the base
		/// Form release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and wires all controls. Each on radio carries Tag "1" and each off radio Tag
		/// "0", and the panels group each pair with its label. The event hookups here are the only
		/// link between the controls and the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanelSoundSetting = new TableLayoutPanel();
			this.labelMICDevice = new Label();
			this.labelSpeakerDevice = new Label();
			this.comboBoxMICDevice = new ComboBox();
			this.comboBoxSpeakerDevice = new ComboBox();
			this.labelTest = new Label();
			this.buttonStart = new Button();
			this.labelSoundReceipt = new Label();
			this.labelDialTone = new Label();
			this.labelEchoCancel = new Label();
			this.buttonSave = new Button();
			this.buttonBack = new Button();
			this.tableLayoutPanelSoundofReceipt = new TableLayoutPanel();
			this.radioSoundReceiptNo = new CustomControl.CustomRadio();
			this.radioSoundReceiptYes = new CustomControl.CustomRadio();
			this.tableLayoutPanelDialTone = new TableLayoutPanel();
			this.radioDialToneNo = new CustomControl.CustomRadio();
			this.radioDialToneYes = new CustomControl.CustomRadio();
			this.tableLayoutPanelEchoCancel = new TableLayoutPanel();
			this.radioEchoCancelNo = new CustomControl.CustomRadio();
			this.radioEchoCancelYes = new CustomControl.CustomRadio();
			this.tableLayoutPanelVolumeTest = new TableLayoutPanel();
			this.tableLayoutPanelAGC = new TableLayoutPanel();
			this.radioOffAGC = new CustomControl.CustomRadio();
			this.labelAGC = new Label();
			this.radioOnAGC = new CustomControl.CustomRadio();
			this.tableLayoutPanelSoundSetting.SuspendLayout();
			this.tableLayoutPanelSoundofReceipt.SuspendLayout();
			this.tableLayoutPanelDialTone.SuspendLayout();
			this.tableLayoutPanelEchoCancel.SuspendLayout();
			this.tableLayoutPanelVolumeTest.SuspendLayout();
			this.tableLayoutPanelAGC.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanelSoundSetting.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.tableLayoutPanelSoundSetting.BackColor = Color.Black;
			this.tableLayoutPanelSoundSetting.ColumnCount = 3;
			this.tableLayoutPanelSoundSetting.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 133f));
			this.tableLayoutPanelSoundSetting.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanelSoundSetting.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanelSoundSetting.Controls.Add(this.labelMICDevice, 0, 0);
			this.tableLayoutPanelSoundSetting.Controls.Add(this.labelSpeakerDevice, 0, 2);
			this.tableLayoutPanelSoundSetting.Controls.Add(this.comboBoxMICDevice, 1, 0);
			this.tableLayoutPanelSoundSetting.Controls.Add(this.comboBoxSpeakerDevice, 1, 2);
			this.tableLayoutPanelSoundSetting.Location = new Point(0, 0);
			this.tableLayoutPanelSoundSetting.Margin = new Padding(0);
			this.tableLayoutPanelSoundSetting.Name = "tableLayoutPanelSoundSetting";
			this.tableLayoutPanelSoundSetting.RowCount = 4;
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			this.tableLayoutPanelSoundSetting.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.tableLayoutPanelSoundSetting.Size = new Size(515, 81);
			this.tableLayoutPanelSoundSetting.TabIndex = 0;
			this.labelMICDevice.AutoSize = true;
			this.labelMICDevice.Dock = DockStyle.Fill;
			this.labelMICDevice.ForeColor = Color.White;
			this.labelMICDevice.Location = new Point(0, 0);
			this.labelMICDevice.Margin = new Padding(0);
			this.labelMICDevice.Name = "labelMICDevice";
			this.labelMICDevice.Size = new Size(133, 25);
			this.labelMICDevice.TabIndex = 2;
			this.labelMICDevice.Text = "MIC Device";
			this.labelMICDevice.TextAlign = ContentAlignment.MiddleLeft;
			this.labelSpeakerDevice.Dock = DockStyle.Fill;
			this.labelSpeakerDevice.ForeColor = Color.White;
			this.labelSpeakerDevice.Location = new Point(0, 48);
			this.labelSpeakerDevice.Margin = new Padding(0);
			this.labelSpeakerDevice.Name = "labelSpeakerDevice";
			this.labelSpeakerDevice.Size = new Size(133, 23);
			this.labelSpeakerDevice.TabIndex = 3;
			this.labelSpeakerDevice.Text = "Speaker Device";
			this.labelSpeakerDevice.TextAlign = ContentAlignment.MiddleLeft;
			this.tableLayoutPanelSoundSetting.SetColumnSpan(this.comboBoxMICDevice, 2);
			this.comboBoxMICDevice.Dock = DockStyle.Fill;
			this.comboBoxMICDevice.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxMICDevice.FormattingEnabled = true;
			this.comboBoxMICDevice.IntegralHeight = false;
			this.comboBoxMICDevice.Location = new Point(133, 0);
			this.comboBoxMICDevice.Margin = new Padding(0);
			this.comboBoxMICDevice.Name = "comboBoxMICDevice";
			this.comboBoxMICDevice.Size = new Size(382, 23);
			this.comboBoxMICDevice.TabIndex = 0;
			this.comboBoxMICDevice.SelectedIndexChanged += new EventHandler(this.comboBoxMICDevice_SelectedIndexChanged);
			this.comboBoxMICDevice.DropDownClosed += new EventHandler(this.comboBoxMICDevice_DropDownClosed);
			this.comboBoxMICDevice.MouseClick += new MouseEventHandler(this.comboBoxMICDevice_MouseClick);
			this.tableLayoutPanelSoundSetting.SetColumnSpan(this.comboBoxSpeakerDevice, 2);
			this.comboBoxSpeakerDevice.Dock = DockStyle.Fill;
			this.comboBoxSpeakerDevice.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxSpeakerDevice.FormattingEnabled = true;
			this.comboBoxSpeakerDevice.IntegralHeight = false;
			this.comboBoxSpeakerDevice.Location = new Point(133, 48);
			this.comboBoxSpeakerDevice.Margin = new Padding(0);
			this.comboBoxSpeakerDevice.Name = "comboBoxSpeakerDevice";
			this.comboBoxSpeakerDevice.Size = new Size(382, 23);
			this.comboBoxSpeakerDevice.TabIndex = 1;
			this.comboBoxSpeakerDevice.SelectedIndexChanged += new EventHandler(this.comboBoxSpeakerDevice_SelectedIndexChanged);
			this.comboBoxSpeakerDevice.DropDownClosed += new EventHandler(this.comboBoxSpeakerDevice_DropDownClosed);
			this.comboBoxSpeakerDevice.MouseClick += new MouseEventHandler(this.comboBoxSpeakerDevice_MouseClick);
			this.labelTest.Dock = DockStyle.Fill;
			this.labelTest.ForeColor = Color.White;
			this.labelTest.Location = new Point(0, 0);
			this.labelTest.Margin = new Padding(0);
			this.labelTest.Name = "labelTest";
			this.labelTest.Size = new Size(127, 39);
			this.labelTest.TabIndex = 5;
			this.labelTest.Text = "Volumn Test";
			this.labelTest.TextAlign = ContentAlignment.MiddleLeft;
			this.buttonStart.BackColor = SystemColors.Control;
			this.buttonStart.BackgroundImageLayout = ImageLayout.Stretch;
			this.buttonStart.Dock = DockStyle.Left;
			this.buttonStart.FlatAppearance.BorderSize = 0;
			this.buttonStart.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
			this.buttonStart.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
			this.buttonStart.Location = new Point(127, 0);
			this.buttonStart.Margin = new Padding(0);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new Size(85, 39);
			this.buttonStart.TabIndex = 10;
			this.buttonStart.Text = "Start";
			this.buttonStart.UseVisualStyleBackColor = false;
			this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
			this.labelSoundReceipt.AutoSize = true;
			this.labelSoundReceipt.Dock = DockStyle.Fill;
			this.labelSoundReceipt.ForeColor = Color.White;
			this.labelSoundReceipt.Location = new Point(0, 0);
			this.labelSoundReceipt.Margin = new Padding(0);
			this.labelSoundReceipt.Name = "labelSoundReceipt";
			this.labelSoundReceipt.Size = new Size(133, 27);
			this.labelSoundReceipt.TabIndex = 2;
			this.labelSoundReceipt.Text = "Sound of the Receipt";
			this.labelSoundReceipt.TextAlign = ContentAlignment.MiddleLeft;
			this.labelDialTone.AutoSize = true;
			this.labelDialTone.Dock = DockStyle.Fill;
			this.labelDialTone.ForeColor = Color.White;
			this.labelDialTone.Location = new Point(0, 0);
			this.labelDialTone.Margin = new Padding(0);
			this.labelDialTone.Name = "labelDialTone";
			this.labelDialTone.Size = new Size(135, 26);
			this.labelDialTone.TabIndex = 2;
			this.labelDialTone.Text = "Dial Tone";
			this.labelDialTone.TextAlign = ContentAlignment.MiddleLeft;
			this.labelEchoCancel.AutoSize = true;
			this.labelEchoCancel.Dock = DockStyle.Fill;
			this.labelEchoCancel.ForeColor = Color.White;
			this.labelEchoCancel.Location = new Point(0, 0);
			this.labelEchoCancel.Margin = new Padding(0);
			this.labelEchoCancel.Name = "labelEchoCancel";
			this.labelEchoCancel.Size = new Size(132, 25);
			this.labelEchoCancel.TabIndex = 2;
			this.labelEchoCancel.Text = "Echo Canceller";
			this.labelEchoCancel.TextAlign = ContentAlignment.MiddleLeft;
			this.buttonSave.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonSave.BackColor = SystemColors.Control;
			this.buttonSave.BackgroundImageLayout = ImageLayout.Stretch;
			this.buttonSave.FlatAppearance.BorderSize = 0;
			this.buttonSave.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
			this.buttonSave.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
			this.buttonSave.Location = new Point(316, 340);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(85, 26);
			this.buttonSave.TabIndex = 11;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			this.buttonBack.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonBack.BackColor = SystemColors.Control;
			this.buttonBack.BackgroundImageLayout = ImageLayout.Stretch;
			this.buttonBack.FlatAppearance.BorderSize = 0;
			this.buttonBack.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
			this.buttonBack.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
			this.buttonBack.Location = new Point(433, 340);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new Size(85, 26);
			this.buttonBack.TabIndex = 12;
			this.buttonBack.Text = "Back";
			this.buttonBack.UseVisualStyleBackColor = false;
			this.buttonBack.Click += new EventHandler(this.buttonCancel_Click);
			this.tableLayoutPanelSoundofReceipt.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.tableLayoutPanelSoundofReceipt.ColumnCount = 3;
			this.tableLayoutPanelSoundofReceipt.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 133f));
			this.tableLayoutPanelSoundofReceipt.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 191f));
			this.tableLayoutPanelSoundofReceipt.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13f));
			this.tableLayoutPanelSoundofReceipt.Controls.Add(this.radioSoundReceiptNo, 2, 0);
			this.tableLayoutPanelSoundofReceipt.Controls.Add(this.labelSoundReceipt, 0, 0);
			this.tableLayoutPanelSoundofReceipt.Controls.Add(this.radioSoundReceiptYes, 1, 0);
			this.tableLayoutPanelSoundofReceipt.Location = new Point(0, 162);
			this.tableLayoutPanelSoundofReceipt.Name = "tableLayoutPanelSoundofReceipt";
			this.tableLayoutPanelSoundofReceipt.RowCount = 2;
			this.tableLayoutPanelSoundofReceipt.RowStyles.Add(new RowStyle(SizeType.Percent, 71.7948761f));
			this.tableLayoutPanelSoundofReceipt.RowStyles.Add(new RowStyle(SizeType.Percent, 28.2051239f));
			this.tableLayoutPanelSoundofReceipt.Size = new Size(512, 39);
			this.tableLayoutPanelSoundofReceipt.TabIndex = 3;
			this.radioSoundReceiptNo.Dock = DockStyle.Fill;
			this.radioSoundReceiptNo.ForeColor = Color.White;
			this.radioSoundReceiptNo.Location = new Point(324, 0);
			this.radioSoundReceiptNo.Margin = new Padding(0);
			this.radioSoundReceiptNo.Name = "radioSoundReceiptNo";
			this.radioSoundReceiptNo.Size = new Size(188, 27);
			this.radioSoundReceiptNo.TabIndex = 7;
			this.radioSoundReceiptNo.Tag = "0";
			this.radioSoundReceiptNo.Text = "No";
			this.radioSoundReceiptNo.UseVisualStyleBackColor = true;
			this.radioSoundReceiptNo.CheckedChanged += new EventHandler(this.radioSoundReceiptNo_CheckedChanged);
			this.radioSoundReceiptYes.Dock = DockStyle.Fill;
			this.radioSoundReceiptYes.ForeColor = Color.White;
			this.radioSoundReceiptYes.Location = new Point(133, 0);
			this.radioSoundReceiptYes.Margin = new Padding(0);
			this.radioSoundReceiptYes.Name = "radioSoundReceiptYes";
			this.radioSoundReceiptYes.Size = new Size(191, 27);
			this.radioSoundReceiptYes.TabIndex = 6;
			this.radioSoundReceiptYes.Tag = "1";
			this.radioSoundReceiptYes.Text = "Yes";
			this.radioSoundReceiptYes.UseVisualStyleBackColor = true;
			this.radioSoundReceiptYes.CheckedChanged += new EventHandler(this.radioSoundReceiptYes_CheckedChanged);
			this.tableLayoutPanelDialTone.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.tableLayoutPanelDialTone.ColumnCount = 3;
			this.tableLayoutPanelDialTone.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 135f));
			this.tableLayoutPanelDialTone.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 191f));
			this.tableLayoutPanelDialTone.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 9f));
			this.tableLayoutPanelDialTone.Controls.Add(this.radioDialToneNo, 2, 0);
			this.tableLayoutPanelDialTone.Controls.Add(this.radioDialToneYes, 1, 0);
			this.tableLayoutPanelDialTone.Controls.Add(this.labelDialTone, 0, 0);
			this.tableLayoutPanelDialTone.Location = new Point(0, 123);
			this.tableLayoutPanelDialTone.Name = "tableLayoutPanelDialTone";
			this.tableLayoutPanelDialTone.RowCount = 2;
			this.tableLayoutPanelDialTone.RowStyles.Add(new RowStyle(SizeType.Percent, 70.27027f));
			this.tableLayoutPanelDialTone.RowStyles.Add(new RowStyle(SizeType.Percent, 29.72973f));
			this.tableLayoutPanelDialTone.Size = new Size(515, 37);
			this.tableLayoutPanelDialTone.TabIndex = 2;
			this.radioDialToneNo.Dock = DockStyle.Fill;
			this.radioDialToneNo.ForeColor = Color.White;
			this.radioDialToneNo.Location = new Point(326, 0);
			this.radioDialToneNo.Margin = new Padding(0);
			this.radioDialToneNo.Name = "radioDialToneNo";
			this.radioDialToneNo.Size = new Size(189, 26);
			this.radioDialToneNo.TabIndex = 5;
			this.radioDialToneNo.Tag = "0";
			this.radioDialToneNo.Text = "No";
			this.radioDialToneNo.UseVisualStyleBackColor = true;
			this.radioDialToneNo.CheckedChanged += new EventHandler(this.radioDialToneNo_CheckedChanged);
			this.radioDialToneYes.Dock = DockStyle.Fill;
			this.radioDialToneYes.ForeColor = Color.White;
			this.radioDialToneYes.Location = new Point(135, 0);
			this.radioDialToneYes.Margin = new Padding(0);
			this.radioDialToneYes.Name = "radioDialToneYes";
			this.radioDialToneYes.Size = new Size(191, 26);
			this.radioDialToneYes.TabIndex = 4;
			this.radioDialToneYes.Tag = "1";
			this.radioDialToneYes.Text = "Yes";
			this.radioDialToneYes.UseVisualStyleBackColor = true;
			this.radioDialToneYes.CheckedChanged += new EventHandler(this.radioDialToneYes_CheckedChanged);
			this.tableLayoutPanelEchoCancel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.tableLayoutPanelEchoCancel.ColumnCount = 3;
			this.tableLayoutPanelEchoCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 132f));
			this.tableLayoutPanelEchoCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 191f));
			this.tableLayoutPanelEchoCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
			this.tableLayoutPanelEchoCancel.Controls.Add(this.radioEchoCancelNo, 2, 0);
			this.tableLayoutPanelEchoCancel.Controls.Add(this.radioEchoCancelYes, 1, 0);
			this.tableLayoutPanelEchoCancel.Controls.Add(this.labelEchoCancel, 0, 0);
			this.tableLayoutPanelEchoCancel.Location = new Point(0, 84);
			this.tableLayoutPanelEchoCancel.Name = "tableLayoutPanelEchoCancel";
			this.tableLayoutPanelEchoCancel.RowCount = 2;
			this.tableLayoutPanelEchoCancel.RowStyles.Add(new RowStyle(SizeType.Percent, 71.42857f));
			this.tableLayoutPanelEchoCancel.RowStyles.Add(new RowStyle(SizeType.Percent, 28.57143f));
			this.tableLayoutPanelEchoCancel.Size = new Size(515, 35);
			this.tableLayoutPanelEchoCancel.TabIndex = 1;
			this.radioEchoCancelNo.Dock = DockStyle.Fill;
			this.radioEchoCancelNo.ForeColor = Color.White;
			this.radioEchoCancelNo.Location = new Point(323, 0);
			this.radioEchoCancelNo.Margin = new Padding(0);
			this.radioEchoCancelNo.Name = "radioEchoCancelNo";
			this.radioEchoCancelNo.Size = new Size(192, 25);
			this.radioEchoCancelNo.TabIndex = 3;
			this.radioEchoCancelNo.Tag = "0";
			this.radioEchoCancelNo.Text = "No";
			this.radioEchoCancelNo.UseVisualStyleBackColor = true;
			this.radioEchoCancelNo.CheckedChanged += new EventHandler(this.radioEchoCancelNo_CheckedChanged);
			this.radioEchoCancelYes.Dock = DockStyle.Fill;
			this.radioEchoCancelYes.ForeColor = Color.White;
			this.radioEchoCancelYes.Location = new Point(132, 0);
			this.radioEchoCancelYes.Margin = new Padding(0);
			this.radioEchoCancelYes.Name = "radioEchoCancelYes";
			this.radioEchoCancelYes.Size = new Size(191, 25);
			this.radioEchoCancelYes.TabIndex = 2;
			this.radioEchoCancelYes.Tag = "1";
			this.radioEchoCancelYes.Text = "Yes";
			this.radioEchoCancelYes.UseVisualStyleBackColor = true;
			this.radioEchoCancelYes.CheckedChanged += new EventHandler(this.radioEchoCancelYes_CheckedChanged);
			this.tableLayoutPanelVolumeTest.ColumnCount = 3;
			this.tableLayoutPanelVolumeTest.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 39.19753f));
			this.tableLayoutPanelVolumeTest.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60.80247f));
			this.tableLayoutPanelVolumeTest.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 184f));
			this.tableLayoutPanelVolumeTest.Controls.Add(this.buttonStart, 1, 0);
			this.tableLayoutPanelVolumeTest.Controls.Add(this.labelTest, 0, 0);
			this.tableLayoutPanelVolumeTest.Location = new Point(3, 252);
			this.tableLayoutPanelVolumeTest.Name = "tableLayoutPanelVolumeTest";
			this.tableLayoutPanelVolumeTest.RowCount = 2;
			this.tableLayoutPanelVolumeTest.RowStyles.Add(new RowStyle(SizeType.Percent, 78.94736f));
			this.tableLayoutPanelVolumeTest.RowStyles.Add(new RowStyle(SizeType.Percent, 21.05263f));
			this.tableLayoutPanelVolumeTest.Size = new Size(509, 50);
			this.tableLayoutPanelVolumeTest.TabIndex = 5;
			this.tableLayoutPanelAGC.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.tableLayoutPanelAGC.ColumnCount = 3;
			this.tableLayoutPanelAGC.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 133f));
			this.tableLayoutPanelAGC.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 191f));
			this.tableLayoutPanelAGC.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 13f));
			this.tableLayoutPanelAGC.Controls.Add(this.radioOffAGC, 2, 0);
			this.tableLayoutPanelAGC.Controls.Add(this.labelAGC, 0, 0);
			this.tableLayoutPanelAGC.Controls.Add(this.radioOnAGC, 1, 0);
			this.tableLayoutPanelAGC.Location = new Point(0, 207);
			this.tableLayoutPanelAGC.Name = "tableLayoutPanelAGC";
			this.tableLayoutPanelAGC.RowCount = 2;
			this.tableLayoutPanelAGC.RowStyles.Add(new RowStyle(SizeType.Percent, 71.7948761f));
			this.tableLayoutPanelAGC.RowStyles.Add(new RowStyle(SizeType.Percent, 28.2051239f));
			this.tableLayoutPanelAGC.Size = new Size(512, 39);
			this.tableLayoutPanelAGC.TabIndex = 4;
			this.radioOffAGC.Dock = DockStyle.Fill;
			this.radioOffAGC.ForeColor = Color.White;
			this.radioOffAGC.Location = new Point(324, 0);
			this.radioOffAGC.Margin = new Padding(0);
			this.radioOffAGC.Name = "radioOffAGC";
			this.radioOffAGC.Size = new Size(188, 27);
			this.radioOffAGC.TabIndex = 9;
			this.radioOffAGC.Tag = "0";
			this.radioOffAGC.Text = "OFF";
			this.radioOffAGC.UseVisualStyleBackColor = true;
			this.radioOffAGC.CheckedChanged += new EventHandler(this.radioOffAGC_CheckedChanged);
			this.labelAGC.AutoSize = true;
			this.labelAGC.Dock = DockStyle.Fill;
			this.labelAGC.ForeColor = Color.White;
			this.labelAGC.Location = new Point(0, 0);
			this.labelAGC.Margin = new Padding(0);
			this.labelAGC.Name = "labelAGC";
			this.labelAGC.Size = new Size(133, 27);
			this.labelAGC.TabIndex = 2;
			this.labelAGC.Text = "AGC";
			this.labelAGC.TextAlign = ContentAlignment.MiddleLeft;
			this.radioOnAGC.Dock = DockStyle.Fill;
			this.radioOnAGC.ForeColor = Color.White;
			this.radioOnAGC.Location = new Point(133, 0);
			this.radioOnAGC.Margin = new Padding(0);
			this.radioOnAGC.Name = "radioOnAGC";
			this.radioOnAGC.Size = new Size(191, 27);
			this.radioOnAGC.TabIndex = 8;
			this.radioOnAGC.Tag = "1";
			this.radioOnAGC.Text = "ON";
			this.radioOnAGC.UseVisualStyleBackColor = true;
			this.radioOnAGC.CheckedChanged += new EventHandler(this.radioOnAGC_CheckedChanged);
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Black;
			base.ClientSize = new Size(530, 389);
			base.Controls.Add(this.tableLayoutPanelAGC);
			base.Controls.Add(this.tableLayoutPanelSoundSetting);
			base.Controls.Add(this.tableLayoutPanelEchoCancel);
			base.Controls.Add(this.tableLayoutPanelDialTone);
			base.Controls.Add(this.tableLayoutPanelSoundofReceipt);
			base.Controls.Add(this.tableLayoutPanelVolumeTest);
			base.Controls.Add(this.buttonSave);
			base.Controls.Add(this.buttonBack);
			this.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.None;
			base.Name = "SettingSound";
			this.Text = "SettingSound";
			base.Load += new EventHandler(this.SettingSound_Load);
			base.Resize += new EventHandler(this.SettingSound_Resize);
			this.tableLayoutPanelSoundSetting.ResumeLayout(false);
			this.tableLayoutPanelSoundSetting.PerformLayout();
			this.tableLayoutPanelSoundofReceipt.ResumeLayout(false);
			this.tableLayoutPanelSoundofReceipt.PerformLayout();
			this.tableLayoutPanelDialTone.ResumeLayout(false);
			this.tableLayoutPanelDialTone.PerformLayout();
			this.tableLayoutPanelEchoCancel.ResumeLayout(false);
			this.tableLayoutPanelEchoCancel.PerformLayout();
			this.tableLayoutPanelVolumeTest.ResumeLayout(false);
			this.tableLayoutPanelAGC.ResumeLayout(false);
			this.tableLayoutPanelAGC.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
