/*
 * Shows a borderless, topmost popup with a vertical 0–100 speaker volume slider, a mute toggle
 * button and a mute indicator picture, and keeps them in step with GUIDataManager's saved volume,
 * the speaker status-bar button and DeviceManager's speaker calls. The constructor lays out the
 * controls, hooks the slider's ValueChanged and loads the saved volume and mute state. Load lays
 * out again, activates the form and subscribes to the speaker icon status event. The slider's
 * DisbaleTracbar flag doubles as the muted state: the constructor, SetSpeakIconStatus and the mute
 * handler all set it, and the mute handler reads it to decide which way to toggle. The popup
 * closes itself when it loses focus, and FormClosed removes both subscriptions and clears
 * GUIDataManager.ShowSpeakerVolumn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using HDVC.Forms.Common;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Properties;

namespace HDVC.Forms.Display
{
    /// <summary>
    /// Display speaker volumn 
    /// </summary>
    public partial class DisplaySpeakerVolumn : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DisplaySpeakerVolumn()
        {
            // Builds a "Namespace/Type/Method" tag for the log line; every method in this form
            // logs this way.
            string currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(currMethod + @" Info");

            //The InitializeComponent() is required for Windows Forms designer support.
            InitializeComponent();

            //Setup main layout
            SetupMainLayout();

            //Add Event when change trackBar's speaker value
            this.m_customTrackBar.ValueChanged += new EventHandler(ChangeSpeakerVolumn);

            // Value is set after ValueChanged is hooked, so ChangeSpeakerVolumn may run; when the
            // saved volume fits the 0–100 range, it finds the saved and slider values equal and
            // does nothing, so no device call is made here.
            int val = GUIDataManager.SpeakerVolumn;
            this.m_customTrackBar.Value = val;
            // An off speaker status-bar button means muted, so the slider starts locked with the
            // mute picture shown; any other status starts unlocked with the picture hidden.
            if ((DeviceStatus)GUIDataManager.StatusButton.GetButtonFromID((int)StatusButtonID.SpeakerID).Status == DeviceStatus.dsOff)
            {
                m_customTrackBar.DisbaleTracbar = true;
                pictureBoxSpeakerMute.Show();
            }
            else
            {
                m_customTrackBar.DisbaleTracbar = false;
                pictureBoxSpeakerMute.Hide();
            }
        }

        /// <summary>
        /// Change speaker volume
        /// </summary>
        private void ChangeSpeakerVolumn(Object sender, EventArgs e)
        {
            string currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(currMethod + @" Info");

            //Check that volumn is changed or not?
            if (GUIDataManager.SpeakerVolumn != m_customTrackBar.Value)
            {
                //Save new volume value to GUI data manager
                GUIDataManager.SpeakerVolumn = (int)m_customTrackBar.Value;

                //Update new speaker volume
                try
                {
                    // The new value is saved before this call, so a device failure is only logged,
                    // and the saved volume and slider keep the new value.
                    DeviceManager.SetSpeakersVolumeWrapper(m_customTrackBar.Value);
                }
                catch (Exception err)
                {
                    currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" +
                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(currMethod + @" Error message " + err.Message);
                    Cursor.Current = Cursors.Default;
                }


                //update icon button
                if (m_customTrackBar.Value == 0)
                {
                    // Moving the slider to 0 counts as muting. DisbaleTracbar is cleared first so
                    // that the mute handler takes its muting branch; it is called with null
                    // arguments so its mouse-button check passes. Example: slider at 0 gives
                    // SpeakerVolumn 0, device volume 0, IsMuteSpeaker true, a locked slider, the
                    // picture shown and a MuteSpeakerWrapper call.
                    GUIDataManager.UpdateStatusBar(StatusButtonID.SpeakerID, DeviceStatus.dsOff);
                    m_customTrackBar.DisbaleTracbar = false;
                    MuteOnOffButton_MouseClick(null, null);
                }
                else
                {
                    // Any nonzero value only marks the speaker status as on; the device is not
                    // unmuted here.
                    GUIDataManager.UpdateStatusBar(StatusButtonID.SpeakerID, DeviceStatus.dsOn);
                }
            }
            currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" +
                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" +
                                System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(currMethod + @" Info");
        }

        /// <summary>
        /// Set the speak volume icon status
        /// </summary>
        /// <param name="sts">The status of speaker volume button</param>
        private void SetSpeakIconStatus(Boolean sts)
        {
            // Handles GUIDataManager's speaker icon event. False locks the slider, disables the
            // mute button and shows the mute picture. Unlike the mute handler, it makes no device
            // call and leaves IsMuteSpeaker unchanged.
            if (sts == false)
            {
                m_customTrackBar.DisbaleTracbar = true;
                buttonSpeakerMuteOn.Enabled = false;
                pictureBoxSpeakerMute.Show();
            }
            else
            {
                m_customTrackBar.DisbaleTracbar = false;
                buttonSpeakerMuteOn.Enabled = true;
                pictureBoxSpeakerMute.Hide();
            }
        }

        /// <summary>
        /// Handle Form Load Event
        /// </summary>
        private void DisplaySpeakerVolumn_Load(object sender, EventArgs e)
        {
            // Load raises this flag and Deactivate lowers it, so it follows whether the popup is
            // showing.
            MainHDVC.IsB6Show = true;
            string currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Layout is applied again, then the form is activated so it holds focus, and a later
            // click elsewhere raises Deactivate and closes it. The icon status subscription added
            // here is removed in FormClosed.
            GUIEventLogger.Info(currMethod + @" Info");

            //Setup Main Layout
            SetupMainLayout();

            //Active Main Windows
            this.Activate();

            //Add Event when speaker icon status changes
            GUIDataManager.SetSpeakIconStatusEvent += new SetSpeakIconStatusEventHandler(SetSpeakIconStatus);
        }

        /// <summary>
        /// Setup main layout for speaker volumn window
        /// </summary>
        private void SetupMainLayout()
        {
            string currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(currMethod + @" Info");

            // Two fixed layouts replace the designer's positions and sizes: a compact one for the
            // 800x450 main size and a larger one for any other size. The slider's region is
            // refreshed afterwards because its size and thumb size have changed.
            if (DesignInfo.CurrentMainSize == MainSize.ms800x450)
            {
                // Compact popup, 66x210, with thumb size 30; the slider, picture and button stack
                // downward at y 12, 135 and 161.
                Size = new Size(66, 210);

                m_customTrackBar.Location = new Point(5, 12);
                m_customTrackBar.Size = new Size(60, 122);
                m_customTrackBar.ThumbSize = 30;

                pictureBoxSpeakerMute.Location = new Point(25, 135);
                pictureBoxSpeakerMute.Size = new Size(16, 16);

                this.buttonSpeakerMuteOn.Location = new Point(12, 161);
                this.buttonSpeakerMuteOn.Size = new Size(40, 40);
            }
            else
            {
                // Larger popup, 90x350, with thumb size 40 and the same stacking at y 18, 230 and
                // 280.
                Size = new Size(90, 350);

                m_customTrackBar.Location = new Point(9, 18);
                m_customTrackBar.Size = new Size(70, 190);
                m_customTrackBar.ThumbSize = 40;

                pictureBoxSpeakerMute.Location = new Point(30, 230);
                pictureBoxSpeakerMute.Size = new Size(30, 30);

                this.buttonSpeakerMuteOn.Location = new Point(15, 280);
                this.buttonSpeakerMuteOn.Size = new Size(60, 60);
            }

            //Update trackBar info
            m_customTrackBar.UpdateTrackBarRegion();
        }

        /// <summary>
        /// Handle form closed event
        /// </summary>
        private void DisplaySpeakerVolumn_FormClosed(object sender, FormClosedEventArgs e)
        {
            string currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" + 
                                System.Reflection.MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(currMethod + @" Info");
            // Removing a new delegate works because delegates to the same method on the same
            // instance compare equal.
            m_customTrackBar.ValueChanged -= new EventHandler(ChangeSpeakerVolumn);

            // Without this, the GUIDataManager event would keep a reference to the closed form and
            // keep calling SetSpeakIconStatus on it.
            GUIDataManager.SetSpeakIconStatusEvent -= new SetSpeakIconStatusEventHandler(SetSpeakIconStatus);
            // Clears the flag marking the speaker volume popup as shown.
            GUIDataManager.ShowSpeakerVolumn = false;

            GC.Collect();
        }

        /// <summary>
        /// Lost active window
        /// </summary>
        private void DisplaySpeakerVolumn_Deactivate(object sender, EventArgs e)
        {
            // Losing focus closes the popup, so any click outside it dismisses it.
            MainHDVC.IsB6Show = false;
            Close();
        }

        /// <summary>
        /// Mute speaker
        /// </summary>
        private void MuteOnOffButton_MouseClick(Object sender, EventArgs e)
        {
            // A null e marks the internal call from ChangeSpeakerVolumn; otherwise only the left
            // mouse button toggles.
            if (e == null || MouseButtons.Left == ((MouseEventArgs)e).Button)
            {
                string currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" +
                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Info(currMethod + @" Info");
                // A locked slider means muted, so this branch unmutes: the flag, picture and
                // status bar switch to on, the device is unmuted, and then it gets the slider's
                // current level again. Example: slider at 40 gives UnMuteSpeakerWrapper, then
                // SetSpeakersVolumeWrapper(40).
                if (m_customTrackBar.DisbaleTracbar == true)
                {
                    MainHDVC.IsMuteSpeaker = false;
                    m_customTrackBar.DisbaleTracbar = false;
                    pictureBoxSpeakerMute.Hide();
                    GUIDataManager.UpdateStatusBar(StatusButtonID.SpeakerID, DeviceStatus.dsOn);
                    DeviceManager.UnMuteSpeakerWrapper();
                    try
                    {
                        DeviceManager.SetSpeakersVolumeWrapper(m_customTrackBar.Value);
                    }
                    catch (Exception err)
                    {
                        currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" +
                            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" +
                            System.Reflection.MethodBase.GetCurrentMethod().Name;
                        GUIEventLogger.Error(currMethod + @" Error message " + err.Message);
                        // A volume failure is only logged, and the form still shows the speaker as
                        // unmuted.
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    // Muting leaves the slider value and SpeakerVolumn unchanged, so a later
                    // unmute can restore that level.
                    MainHDVC.IsMuteSpeaker = true;
                    m_customTrackBar.DisbaleTracbar = true;
                    pictureBoxSpeakerMute.Show();
                    GUIDataManager.UpdateStatusBar(StatusButtonID.SpeakerID, DeviceStatus.dsOff);
                    DeviceManager.MuteSpeakerWrapper();
                }
                currMethod = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + @"/" +
                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + @"/" +
                                System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Info(currMethod + @" Info");
            }
        }
    }
}
