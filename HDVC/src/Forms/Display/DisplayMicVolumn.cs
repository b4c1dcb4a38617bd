/*
 * Shows a small popup with a vertical slider for microphone volume and a mute toggle button. The
 * constructor sizes the controls, subscribes to slider changes, loads the slider from
 * GUIDataManager.MicVolumn, and greys it out with the mute icon shown when the status-bar
 * microphone button is off. Moving the slider stores the value, sends it to the device and updates
 * the status bar; reaching 0 runs the mute toggle. The toggle switches between the mute device and
 * the microphone named in the Sound settings. Loading subscribes to SetMicIconStatusEvent; losing
 * activation closes the popup, and FormClosed removes both handlers and clears ShowMicVolumn.
 */
using HDVC.Business;
using HDVC.Data;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HDVC.CustomControl;
using HDVC.Forms.Common;

namespace HDVC.Forms.Display
{
    public partial class DisplayMicVolumn : Form
    {
        /// <summary>
        /// Gives other code direct access to the slider control.
        /// </summary>
        public CustomTrackBar MicVolumCustomTrackBar
        {
            get
            {
                return m_customTrackBar;
            }
        }

		public DisplayMicVolumn()
        {
            InitializeComponent();

            //! Setup Common Design
            SetupMainLayout();

            //Add event to volume
			m_customTrackBar.ValueChanged += new EventHandler(this.ChangeMicVolumn);

            // Arrow keys step by 1 and page keys by 10 on the designer's 0–100 range.
            m_customTrackBar.SmallChange = 1;
            m_customTrackBar.LargeChange = 10;
            // The handler is already subscribed, so this may raise ValueChanged, but
            // ChangeMicVolumn's equality guard makes that a no-op because the value equals
            // GUIDataManager.MicVolumn.
            m_customTrackBar.Value = GUIDataManager.MicVolumn;
            // The slider's disabled state follows the microphone button status in the status bar.
            if ((DeviceStatus)GUIDataManager.StatusButton.GetButtonFromID((int)StatusButtonID.MicroID).Status == DeviceStatus.dsOff)
            {
                m_customTrackBar.DisbaleTracbar = true;
                pictureBoxMicMute.Show();
            }
            else
            {
                m_customTrackBar.DisbaleTracbar = false;
				pictureBoxMicMute.Hide();
            }
        }

		/// <summary>
		/// Uses a compact layout for the 800x450 main size and a larger one for every other size;
		/// runs from the constructor and again on Load.
		/// </summary>
		private void SetupMainLayout()
		{
			if (DesignInfo.CurrentMainSize == MainSize.ms800x450)
			{
				this.Size = new System.Drawing.Size(66, 210);
				
				this.m_customTrackBar.Location = new System.Drawing.Point(5, 12);
				this.m_customTrackBar.Size = new System.Drawing.Size(60, 122);

                this.pictureBoxMicMute.Location = new System.Drawing.Point(25, 135);
                this.pictureBoxMicMute.Size = new System.Drawing.Size(16, 16);

                this.buttonMicMuteOn.Location = new System.Drawing.Point(12, 161);
                this.buttonMicMuteOn.Size = new System.Drawing.Size(40, 40);
			}
			else
			{
				this.Size = new System.Drawing.Size(90, 350);

				this.m_customTrackBar.Location = new System.Drawing.Point(9, 18);
				this.m_customTrackBar.Size = new System.Drawing.Size(70, 190);

                this.pictureBoxMicMute.Location = new System.Drawing.Point(30, 230);
                this.pictureBoxMicMute.Size = new System.Drawing.Size(30, 30);

                this.buttonMicMuteOn.Location = new System.Drawing.Point(15, 280);
                this.buttonMicMuteOn.Size = new System.Drawing.Size(60, 60);
			}

			// Called after the slider is resized so its drawing region matches the new size.
			this.m_customTrackBar.UpdateTrackBarRegion();
		}

		/// <summary>
		/// Change microphone volumn
		/// </summary>
		private void ChangeMicVolumn(Object sender, EventArgs e)
		{
			// Skips all work when the value has not changed.
			if (GUIDataManager.MicVolumn != m_customTrackBar.Value)
            {
				GUIDataManager.MicVolumn = m_customTrackBar.Value;
				// A device failure is only logged; the new value stays stored and the status bar
				// is still updated below.
				try
				{
					DeviceManager.SetMicrophoneVolumeWrapper(m_customTrackBar.Value);
				}
	            catch (Exception ex)
            	{
                	string strTrace = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + @"/" + MethodInfo.GetCurrentMethod().Name;
                	GUIEventLogger.Error(strTrace + @" Error message " + ex.Message);
                	
                    Cursor.Current = Cursors.Default;
            	}
            
				if (m_customTrackBar.Value == 0)
				{
					// At zero, the slider is first marked enabled so MuteOnOffButton_Click takes
					// its mute branch, which disables the slider, shows the icon and selects the
					// mute device.
					GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOff);

                    m_customTrackBar.DisbaleTracbar = false;
                    MuteOnOffButton_Click(null, null);
				}
				else
				{
					GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOn);
				}
            }
		}

        /// <summary>
        /// set micro mute icon status
        /// </summary>
        private void SetMicIconStatus(Boolean sts)
        {
            // false greys the slider, disables the mute button and shows the icon; true undoes all
            // three. It receives calls only between Load and FormClosed, while subscribed to
            // SetMicIconStatusEvent.
            if (sts == false)
            {
                this.m_customTrackBar.DisbaleTracbar = true;
                this.buttonMicMuteOn.Enabled = false;
                this.pictureBoxMicMute.Show();
            }
            else
            {
                this.m_customTrackBar.DisbaleTracbar = false;
                this.buttonMicMuteOn.Enabled = true;
                this.pictureBoxMicMute.Hide();
            }
        }

        private void DisplayMicVolumn_Load(object sender, EventArgs e)
        {
            // Set true here and back to false in DisplayMicVolumn_Deactivate.
            MainHDVC.IsB5Show = true;
			SetupMainLayout();
            this.Activate();

            GUIDataManager.SetMicIconStatusEvent += new SetMicIconStatusEventHandler(SetMicIconStatus);          
        }
        private void DisplayMicVolumn_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing with a new delegate instance works because delegates with the same target
            // and method compare equal.
            m_customTrackBar.ValueChanged -= new EventHandler(this.ChangeMicVolumn);
            GUIDataManager.SetMicIconStatusEvent -= new SetMicIconStatusEventHandler(SetMicIconStatus);
            GUIDataManager.ShowMicVolumn = false;

            GC.Collect();
        }
        
        /// <summary>
        /// Any loss of activation closes the popup, so clicking elsewhere dismisses it.
        /// </summary>
        private void DisplayMicVolumn_Deactivate(object sender, EventArgs e)
        {
            MainHDVC.IsB5Show = false;
            Close();
        }

        /// <summary>
        /// Button on off click
        /// </summary>
        private void MuteOnOffButton_Click(object sender, EventArgs e)
		{
            // Null args, as sent from ChangeMicVolumn, count as a left click; otherwise only the
            // left button toggles.
            if ((e == null) || (MouseButtons.Left == ((MouseEventArgs)e).Button))
			{
                // A disabled slider means the microphone is muted, so this branch unmutes it.
                if (m_customTrackBar.DisbaleTracbar == true)
                {
                    MainHDVC.IsMuteMic = false;
                    m_customTrackBar.DisbaleTracbar = false;
                    this.pictureBoxMicMute.Hide();
                    GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOn);

                    //! Reselect the configured microphone
                    String strIconSound = DataAccess.LoadSettingValue("Sound", "MicroName", LoadSettingMode.lsmNormal);
                    // Rebuilds the configured device from the Sound settings; a non-numeric Micro
                    // value makes Convert.ToInt32 throw FormatException.
                    String strIconSoundPath = DataAccess.LoadSettingValue("Sound", "MicroPath", LoadSettingMode.lsmNormal);
                    String strEffect = DataAccess.LoadSettingValue("Sound", "Micro", LoadSettingMode.lsmNormal);
                    Int32 deviceEffectIndexInSoundList = Convert.ToInt32(strEffect);
                    DevInfo microDevice = new DevInfo(deviceEffectIndexInSoundList, strIconSound, strIconSoundPath);
                    DeviceManager.microphoneListManager.SelectDevice(microDevice);
                }
                else
                {
                    MainHDVC.IsMuteMic = true;
                    m_customTrackBar.DisbaleTracbar = true;
                    this.pictureBoxMicMute.Show();
                    GUIDataManager.UpdateStatusBar(StatusButtonID.MicroID, DeviceStatus.dsOff);
                    // Muting switches to the mute device instead of changing volume, so MicVolumn
                    // and the slider position stay for unmuting.
                    DeviceManager.microphoneListManager.SelectMuteDevice();
                }
            }
		}

	}
}
