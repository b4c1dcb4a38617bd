/*
 * Hosts the local camera preview in a borderless form: a black panel whose window handle is handed
 * to the video list manager as the render target, and a centred mute picture shown in its place
 * when no camera is selected. ResetSelfView reads the camera settings, picks either the configured
 * device or the mute device, switches the panel and picture through ShowVideoMute, and pushes the
 * camera state to the status bar and MainHDVC.IsMuteVideo. The resize handler keeps the panel
 * filling the client area and the picture centred, then asks the device manager to resize its
 * preview.
 */
using System;
using System.Windows.Forms;
using HDVC.Forms.Common;
using HDVC.Business;
using System.Reflection;
using HDVC.Properties;
using System.Drawing;

namespace HDVC.Forms.Display
{
    public class DisplaySelfVideo : Form
    {
        public static int m_current_cam_index;

        public static bool select_no_cam_sts = false;

        public static bool select_no_mic_sts = false;

        public static bool select_no_speak_sts = false;

        /// <summary>
        /// Records whether the preview panel is hidden, so repeated mute calls hide the panel and
        /// report camera off only on the first transition.
        /// </summary>
        private bool isHidePanelPreview;

        private System.ComponentModel.IContainer components;

        private PictureBox pictureBoxVideoMute;

        private Panel panelPreviewVideo;

        public DisplaySelfVideo()
        {
            string funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                           MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(funcname + " Info");
            InitializeComponent();
            // The panel is stretched over the whole client area from the origin, replacing the
            // designer's offset position and size.
            this.panelPreviewVideo.Size = this.ClientSize;
            this.panelPreviewVideo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxVideoMute.Size = DesignInfo.COM_LOGO_SIZE;
            // Centres the picture with integer division; for example a 100x100 logo in the 738x409
            // designer client area lands at (319, 154).
            this.pictureBoxVideoMute.Location = new System.Drawing.Point((this.ClientRectangle.Width - this.pictureBoxVideoMute.Width) / 2, (this.ClientRectangle.Height - this.pictureBoxVideoMute.Height) / 2);

            // Starts muted, so no empty preview shows before ResetSelfView picks a device; this
            // also reports the camera as off.
            ShowVideoMute(true);
            funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                        MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(funcname + " Info");
        }

        /// <summary>
        /// Muting hides the panel and reports camera off only if the panel was visible, then shows
        /// the picture; unmuting always shows the panel and reports camera on, with no such guard.
        /// </summary>
        public void ShowVideoMute(bool videoMute)
        {
            if (videoMute)
            {
                if (isHidePanelPreview == false)
                {
                    if (panelPreviewVideo != null)
                        panelPreviewVideo.Hide();
                    GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOff);
                }
                isHidePanelPreview = true;
                this.pictureBoxVideoMute.Show();
                return;
            }
            this.pictureBoxVideoMute.Hide();

            if (panelPreviewVideo != null)
                panelPreviewVideo.Show();
            this.isHidePanelPreview = false;
            GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOn);
            this.pictureBoxVideoMute.Hide();
        }

        private void DisplaySelfVideo_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Row 0 column 1 of the camera settings holds the selected index, rows 1 and 2 the device
        /// path and name; an index of -1 means no camera, so the mute device path and name are used
        /// instead.
        /// </summary>
        public void ResetSelfView()
        {
            string funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                          MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(funcname + " Info");

            try
            {
                // The catch resets the cursor on failure and the line after the try resets it on
                // success.
                Cursor.Current = Cursors.WaitCursor;
                int cam_index = 0;
                System.Data.DataTable m_setting_table;
                m_setting_table = SettingManager.LoadCameraSettings(Data.LoadSettingMode.lsmNormal);
                // A non-numeric value makes Convert.ToInt32 throw, and a table with no rows throws
                // on indexing; both end in the catch below.
                cam_index = Convert.ToInt32(m_setting_table.Rows[0][1].ToString());

                string cam_path, cam_name;

                //Set MUTE VIDEO
                if (-1 != cam_index)
                {
                    ShowVideoMute(false);

                    cam_path = m_setting_table.Rows[1][1].ToString();
                    cam_name = m_setting_table.Rows[2][1].ToString();
                    MainHDVC.IsMuteVideo = false;
                }
                else
                {
                    ShowVideoMute(true);

                    cam_path = DevInfo.MUTE_PATH;
                    cam_name = DevInfo.MUTE_NAME;

                    MainHDVC.IsMuteVideo = true;
                }

                DevInfo di = new DevInfo(cam_index, cam_name, cam_path);
                // StartVideo runs in both branches; in the mute case it receives index -1 with the
                // mute path and name.
                DeviceManager.videoListManager.StartVideo(this.panelPreviewVideo.Handle, di);

                // Sets the status again after StartVideo, so the bar matches the chosen device
                // even when ShowVideoMute skipped its update because the panel was already hidden.
                if (-1 == cam_index)
                    GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOff);
                else
                    GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOn);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(funcname + " Error message " + ex.Message);
                int err_code = 0;
                // SQLite failures map to the fixed code 10200, HDVC exceptions supply their own
                // code, and any other exception reports 0.
                if (ex is System.Data.SQLite.SQLiteException)
                {
                    err_code = 10200;
                }
                else if (ex is HDVCException)
                    err_code = (int)((HDVCException)ex).ErrorCode;
                ErrorManager.ShowError(err_code);
            }

            Cursor.Current = Cursors.Default;
            funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                           MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(funcname + " Info");
        }

        /// <summary>
        /// Resets the picture to the default logo size, which undoes a small size set by
        /// ChangeMuteIcon, recentres it, stretches the panel, then resizes the device preview; a
        /// failure there is only logged.
        /// </summary>
        private void DisplaySelfVideo_Resize(object sender, EventArgs e)
        {
            string funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                          MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;

            this.pictureBoxVideoMute.Size = DesignInfo.COM_LOGO_SIZE;
            this.pictureBoxVideoMute.Location = new System.Drawing.Point((this.ClientRectangle.Width - this.pictureBoxVideoMute.Width) / 2,
                                                                         (this.ClientRectangle.Height - this.pictureBoxVideoMute.Height) / 2);

            this.panelPreviewVideo.Size = this.ClientSize;
            try
            {
                DeviceManager.ResizeSelfViewWindowWrapper();
            }
            catch (Exception ex)
            {
                funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                            MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(funcname + " Error message " + ex.Message);
            }

            funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                           MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
        }

        /// <summary>
        /// The small image gets a fixed 110x110 size and is recentred, e.g. (314, 149) in a 738x409
        /// client area; the large image only swaps in and keeps the current size and position.
        /// </summary>
        public void ChangeMuteIcon(bool isSmallIcon)
        {
            if (isSmallIcon)
            {
                this.pictureBoxVideoMute.Image = Resources.cam_mute_small;
                this.pictureBoxVideoMute.Size = new System.Drawing.Size(110, 110);
                this.pictureBoxVideoMute.Location = new System.Drawing.Point((this.ClientRectangle.Width - this.pictureBoxVideoMute.Width) / 2,
                                                                            (this.ClientRectangle.Height - this.pictureBoxVideoMute.Height) / 2);
            }
            else
            {
                this.pictureBoxVideoMute.Image = Resources.cam_mute;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture is added before the panel, so it sits above the panel in z-order; the
        /// panel's position and size here are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxVideoMute = new PictureBox();
            this.panelPreviewVideo = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVideoMute)).BeginInit();
            this.SuspendLayout();

            this.pictureBoxVideoMute.Anchor = AnchorStyles.Top;
            this.pictureBoxVideoMute.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxVideoMute.Image = Resources.cam_mute;
            this.pictureBoxVideoMute.Location = new System.Drawing.Point(538, 138);
            this.pictureBoxVideoMute.Name = "pictureBoxVideoMute";
            this.pictureBoxVideoMute.Size = new System.Drawing.Size(179, 137);
            this.pictureBoxVideoMute.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxVideoMute.TabIndex = 1;
            this.pictureBoxVideoMute.TabStop = false;

            this.panelPreviewVideo.BackColor = Color.Black;
            this.panelPreviewVideo.Location = new System.Drawing.Point(-3, -2);
            this.panelPreviewVideo.Name = "panelPreviewVideo";
            this.panelPreviewVideo.Size = new System.Drawing.Size(524, 410);
            this.panelPreviewVideo.TabIndex = 2;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(738, 409);
            this.Controls.Add(this.pictureBoxVideoMute);
            this.Controls.Add(this.panelPreviewVideo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DisplaySelfVideo";
            this.ShowInTaskbar = false;
            this.Text = "DisplaySelfVideo";
            this.Load += new EventHandler(DisplaySelfVideo_Load);
            this.Resize += new EventHandler(DisplaySelfVideo_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVideoMute)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
