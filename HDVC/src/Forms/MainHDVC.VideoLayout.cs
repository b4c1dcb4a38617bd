/*
 * Handles the speaker, mic and camera-mute toolbar buttons, and lays out the main, sub and self
 * video forms inside panelDisplay for each LayoutType. Each ShowMainVideo, ShowSubVideo and
 * ShowSelfVideo overload moves to the UI thread with BeginInvoke. It then either hides its form or
 * sizes it with GUIHelper.CalculateVideoSize inside some region of panelDisplay's client rectangle
 * and places it with CalculateVideoLocation. panelDisplay_Resize reads the shared m_layoutType and
 * GUIDataManager.MainGUIStatus to choose which of those layout calls to re-run after the panel
 * changes size. Camera mute and camera switching go through DeviceManager.videoListManager and
 * store the chosen device under the "Camera" settings via DataAccess.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using HDVC.Forms.Tsunagaru;
using TsunagaruNET;

using HDVC.Forms.Setting;
using HDVC.Forms.Display;
using System.IO;

namespace HDVC.Forms
{
    public partial class MainHDVC : Form
    {
        /// <summary>
        /// On hover, copies IsB5Show into IsB5ShowClick, so the click flag starts from whether the
        /// mic volume control is currently shown; the if/else is equivalent to IsB5ShowClick =
        /// IsB5Show.
        /// </summary>
        private void pictureBoxToolbarB5MicVolume_MouseEnter(object sender, EventArgs e)
        {
            if (IsB5Show)
            {
                IsB5ShowClick = true;
            }
            else
            {
                IsB5ShowClick = false;
            }
        }

        /// <summary>
        /// 喇叭音量点击事件
        /// </summary>
        private void pictureBoxToolbarB6Speaker_MouseUp(object sender, MouseEventArgs e)
        {
            // A null argument lets code call this handler directly; from a real click only the
            // left button acts, and right or middle clicks are ignored.
            if (e == null || MouseButtons.Left == e.Button)
            {
                // Because MouseEnter has just set IsB6ShowClick from IsB6Show, the toggle inverts
                // the shown state: if the control was shown, the flag becomes false and
                // IsB6Showing is cleared; if it was hidden, the flag becomes true and the control
                // is opened.
                IsB6ShowClick = !IsB6ShowClick;
                if (IsB6ShowClick)
                {
                    // Forwards the same sender and event args to the speaker Click handler before
                    // marking the control as showing.
                    pictureBoxToolbarB6Speaker_Click(sender, e);
                    IsB6Showing = true;
                    // On the dialer, history and address-book screens (including their detail
                    // views), opening the speaker control clears IsB9Showing, so B9 is not also
                    // marked as showing there.
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsHistory ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsAddressBook ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsDetailHistory ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsDetailAddressBook)
                    {
                        IsB9Showing = false;
                    }
                }
                else
                {
                    IsB6Showing = false;
                }
            }
        }

     

        /// <summary>
        /// Same hover sync as the mic button: IsB6ShowClick takes the value of IsB6Show, so the
        /// next MouseUp toggle starts from the real state.
        /// </summary>
        private void pictureBoxToolbarB6Speaker_MouseEnter(object sender, EventArgs e)
        {
            if (IsB6Show)
            {
                IsB6ShowClick = true;
            }
            else
            {
                IsB6ShowClick = false;
            }
        }

        //Mute按钮添加响应事件     
        private void CamMute()
        {
            // Acts only when the status button at index 2 reads dsOn and video is not already
            // muted; in every other case the method returns without changing anything.
            if ((DeviceStatus)GUIDataManager.StatusButton[2].Status == DeviceStatus.dsOn && !IsMuteVideo)
            {
                try
                {
                    string strPath = DevInfo.MUTE_PATH;
                    string strDevName = DevInfo.MUTE_NAME;
                    // Builds a device record for the mute pseudo-device with index -1 and the MUTE
                    // name and path constants, so it can be selected like a real camera.
                    DevInfo devInfo = new DevInfo(-1, strDevName, strPath);

                    // Only a return of 0 from SelectDevice counts as success; any other value
                    // leaves the status bar, self view, IsMuteVideo and stored settings unchanged.
                    if (DeviceManager.videoListManager.SelectDevice(devInfo) == 0)
                    {
                        GUIDataManager.UpdateStatusBar(StatusButtonID.CameraID, DeviceStatus.dsOff);
                        if (this.m_formDisplaySelfVideo != null)
                        {
                            this.m_formDisplaySelfVideo.ShowVideoMute(true);
                        }
                        IsMuteVideo = true;

                        // Stores the mute device as the current camera, with index "-1" and the
                        // mute name and path, so the saved setting matches the device just
                        // selected.
                        DataAccess.SaveSettingValue("Camera", "Device", "-1");
                        DataAccess.SaveSettingValue("Camera", "CameraName", strDevName);
                        DataAccess.SaveSettingValue("Camera", "CameraPath", strPath);
                    }
                }
                catch (Exception ex)
                {
                    // Builds a "Namespace/Type/Method" prefix for the log entry; the exception is
                    // logged and not rethrown, so the caller sees no failure.
                    string strClassMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(strClassMethodName + " Error message " + ex.Message);
                }
            }
        }
        //有静音时，视频区, 在界面上的显示 
        private void pictureBoxToolbarB7CamMute_MouseUp(object sender, MouseEventArgs e)
        {
            // Same rule as the speaker button: a null argument or a left-button release triggers
            // the switch, and other buttons are ignored.
            if (e == null || MouseButtons.Left == e.Button)
            {
                // isMuteVideoAvailable is cleared for the duration of the switch and set back
                // afterwards, so a second call that arrives while it is false does nothing.
                if (isMuteVideoAvailable)
                {
                    isMuteVideoAvailable = false;
                    // SelectNextVideo moves the selection to another device. Whether the result
                    // equals DevInfo.DEVICEINFO_MUTE decides if the self view shows its mute state
                    // and if IsMuteVideo is set; a null result takes the else branch and unmutes.
                    DevInfo deviceInfo = DeviceManager.videoListManager.SelectNextVideo();
                    if (deviceInfo == DevInfo.DEVICEINFO_MUTE)
                    {
                        this.m_formDisplaySelfVideo.ShowVideoMute(true);
                        IsMuteVideo = true;
                    }
                    else
                    {
                        this.m_formDisplaySelfVideo.ShowVideoMute(false);
                        IsMuteVideo = false;
                    }

                    // Settings are written only when a device came back; a null result leaves the
                    // stored camera as it was.
                    if (null != deviceInfo)
                    {
                        DataAccess.SaveSettingValue("Camera", "Device", deviceInfo.Index.ToString());
                        DataAccess.SaveSettingValue("Camera", "CameraName", deviceInfo.Name);
                        DataAccess.SaveSettingValue("Camera", "CameraPath", deviceInfo.Path);
                    }

                    isMuteVideoAvailable = true;
                }
            }
        }

        /// <summary>
        /// Outer window size for the normal state: width is FullSize.Width plus two FrameBorderSize
        /// widths; height is FullSize.Height plus CaptionHeight plus two FrameBorderSize widths.
        /// For example, FullSize 1024x768, border 4 and caption 23 give 1032x799.
        /// </summary>
        private Size CalculateNormalMainScreenSize()
        {
            Size maxScreenSize = new Size();
            maxScreenSize.Width = DesignInfo.FullSize.Width + SystemInformation.FrameBorderSize.Width * 2;
            maxScreenSize.Height = DesignInfo.FullSize.Height + SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Width * 2;
            return maxScreenSize;
        }

        /// <summary>
        /// Places panelDisplay next to or over panelTsunagaru, depending on the mode; modes not
        /// listed fall to the default and nothing changes.
        /// </summary>
        private void ShowDisplayPanel(DisplayMode displayMode)
        {
            Point loc;
            switch (displayMode)
            {
                // Hiding only calls Hide; location and width are kept for the next show.
                case DisplayMode.dmHide:
                    this.panelDisplay.Hide();
                    break;
                // Normal mode puts the panel to the right of panelTsunagaru, with a gap of
                // PANEL_OFFSET, and gives it the rest of the client width. For example,
                // panelTsunagaru at X=0 with width 300, offset 2 and client width 1000 gives X=302
                // and width 700. This branch does not call Show.
                case DisplayMode.dmShowNormal:
                    if (this.WindowState != FormWindowState.Minimized)
                    {
                        loc = this.panelTsunagaru.Location;
                        loc.X += DesignInfo.PANEL_OFFSET + this.panelTsunagaru.Width;
                        this.panelDisplay.Location = loc;
                        this.panelDisplay.Width = this.ClientRectangle.Width - this.panelTsunagaru.Width;

                        m_needReSizeDisplayPanel = false;
                    }
                    else
                    {
                        // While the window is minimized its client size is not usable, so the
                        // resize is skipped and m_needReSizeDisplayPanel records that it is still
                        // pending.
                        m_needReSizeDisplayPanel = true;
                    }
                    break;
                // Full mode starts the panel at panelTsunagaru's X plus PANEL_OFFSET, gives it the
                // whole client width and shows it; unlike normal mode, it does not check for the
                // minimized state.
                case DisplayMode.dmShowFull:
                    loc = this.panelTsunagaru.Location;
                    loc.X += DesignInfo.PANEL_OFFSET;
                    this.panelDisplay.Location = loc;
                    this.panelDisplay.Width = this.ClientRectangle.Width;
                    this.panelDisplay.Show();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Re-applies the stored m_layoutType to the main video form.
        /// </summary>
        private void ShowMainVideo()
        {
            ShowMainVideo(m_layoutType);
        }

        /// <summary>
        /// Delegate type used only to post ShowMainVideo back onto the UI thread.
        /// </summary>
        private delegate void ShowMainVideoHandle(LayoutType displayMode);
        private void ShowMainVideo(LayoutType displayMode)
        {
            // When called from another thread, the call is queued with BeginInvoke and this
            // invocation returns at once; the layout then runs later on the UI thread, so callers
            // cannot rely on it being finished on return.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ShowMainVideoHandle(ShowMainVideo),
                    displayMode);
                return;
            }
            // If the main video form has not been created, no layout is applied.
            if (this.m_formDisplayMainVideo != null)
            {
                switch (displayMode)
                {
                    // All layouts that have no main video hide the form.
                    case LayoutType.lsHide:
                    case LayoutType.lsOnlySelf:
                    case LayoutType.lsOnlySub:
                    case LayoutType.lsNormalSubSelf:
                    case LayoutType.lsSameSubSelf:
                        this.m_formDisplayMainVideo.Hide();
                        break;
                    // The main video becomes a small inset over the sub video. The full sub-video
                    // rectangle is computed with SubRenderWindowRatio and then cut to one fifth in
                    // each dimension. The main form is fitted into that box with RenderWindowRatio
                    // and shifted right, so its right edge meets the sub rectangle's right edge at
                    // the same top Y.
                    case LayoutType.lsNormalSubMain:
                        {
                            Rectangle formLocaltmp1 = this.panelDisplay.ClientRectangle;

                            formLocaltmp1.Size = GUIHelper.CalculateVideoSize(panelDisplay.ClientRectangle.Size,
                                GUIDataManager.SubRenderWindowRatio);
                            formLocaltmp1.Location = GUIHelper.CalculateVideoLocation(
                                panelDisplay.ClientRectangle, formLocaltmp1.Size);
                            // Keeps the full width before shrinking; it is needed afterwards to
                            // right-align the inset.
                            int tmp1 = formLocaltmp1.Width;
                            // Convert.ToInt32 on a float rounds to the nearest integer (ties to
                            // even), so 803 / 5f = 160.6 gives 161.
                            formLocaltmp1.Width = Convert.ToInt32(formLocaltmp1.Width / 5f);
                            formLocaltmp1.Height = Convert.ToInt32(formLocaltmp1.Height / 5f);

                            // Advise the size
                            this.m_formDisplayMainVideo.Size = GUIHelper.CalculateVideoSize(formLocaltmp1.Size,
                                GUIDataManager.RenderWindowRatio);
                            // Update the x position
                            formLocaltmp1.X = formLocaltmp1.X + (tmp1 - this.m_formDisplayMainVideo.Width);
                            this.m_formDisplayMainVideo.Location = formLocaltmp1.Location;

                            // Show is called only when the form is hidden; in this branch,
                            // repositioning a visible form does not call Show again.
                            if (!this.m_formDisplayMainVideo.Visible)
                            {
                                this.m_formDisplayMainVideo.Show();
                            }
                        }
                        break;
                    // The main video is fitted into the whole panel with RenderWindowRatio; the
                    // self view is drawn as an inset over it by ShowSelfVideo.
                    case LayoutType.lsNormalMainSelf:
                        this.m_formDisplayMainVideo.Size = GUIHelper.CalculateVideoSize(this.panelDisplay.ClientRectangle.Size,
                            GUIDataManager.RenderWindowRatio);
                        this.m_formDisplayMainVideo.Location = GUIHelper.CalculateVideoLocation(
                            this.panelDisplay.ClientRectangle, this.m_formDisplayMainVideo.Size);
                        this.m_formDisplayMainVideo.Show();
                        break;
                    // Side by side with the sub video: main takes the right half. Width is halved
                    // with integer division, so an odd width loses a pixel. X is set to that half
                    // width, and Inflate with a negative border width trims one border width from
                    // each side. For example, client width 1000 and border 1 give X=501 and width
                    // 498.
                    case LayoutType.lsSameSubMain:
                        {
                            Rectangle formLocaltmp1 = this.panelDisplay.ClientRectangle;

                            formLocaltmp1.Width /= 2;
                            formLocaltmp1.X = formLocaltmp1.Width;
                            formLocaltmp1.Inflate(-SystemInformation.BorderSize.Width, 0);

                            this.m_formDisplayMainVideo.Size = GUIHelper.CalculateVideoSize(formLocaltmp1.Size,
                                GUIDataManager.RenderWindowRatio);
                            this.m_formDisplayMainVideo.Location = GUIHelper.CalculateVideoLocation(
                                formLocaltmp1,
                                this.m_formDisplayMainVideo.Size);

                            if (!this.m_formDisplayMainVideo.Visible)
                            {
                                this.m_formDisplayMainVideo.Show();
                            }
                        }
                        break;
                    // Side by side with the self view: main takes the left half. X is kept from
                    // the client rectangle, so in the same example the result is X=1 and width
                    // 498, while the self view takes the right half.
                    case LayoutType.lsSameMainSelf:
                        {
                            Rectangle formLocaltmp1 = this.panelDisplay.ClientRectangle;

                            formLocaltmp1.Width /= 2;
                            formLocaltmp1.Inflate(-SystemInformation.BorderSize.Width, 0);

                            this.m_formDisplayMainVideo.Size = GUIHelper.CalculateVideoSize(formLocaltmp1.Size,
                                GUIDataManager.RenderWindowRatio);
                            this.m_formDisplayMainVideo.Location = GUIHelper.CalculateVideoLocation(
                                formLocaltmp1, this.m_formDisplayMainVideo.Size);
                            this.m_formDisplayMainVideo.Show();
                        }
                        break;
                    // Main alone is fitted to the whole panel, as in lsNormalMainSelf but without
                    // an inset drawn over it.
                    case LayoutType.lsOnlyMain:
                        this.m_formDisplayMainVideo.Size = GUIHelper.CalculateVideoSize(this.panelDisplay.ClientRectangle.Size,
                            GUIDataManager.RenderWindowRatio);
                        this.m_formDisplayMainVideo.Location = GUIHelper.CalculateVideoLocation(
                            this.panelDisplay.ClientRectangle, this.m_formDisplayMainVideo.Size);
                        this.m_formDisplayMainVideo.Show();
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// On the dialer, history and address-book screens, the self view is always shown alone
        /// over the whole panel, whatever m_layoutType holds; on other screens the stored layout
        /// applies.
        /// </summary>
        private void ShowSelfVideo()
        {
            if (GUIDataManager.MainGUIStatus == GUIStatus.gsDialer ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsHistory ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsAddressBook ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsDetailHistory ||
                GUIDataManager.MainGUIStatus == GUIStatus.gsDetailAddressBook)
            {
                ShowSelfVideo(LayoutType.lsOnlySelf);
                return;
            }

            ShowSelfVideo(m_layoutType);
        }

        /// <summary>
        /// Re-applies the stored m_layoutType to the sub video form.
        /// </summary>
        private void ShowSubVideo()
        {
            ShowSubVideo(m_layoutType);
        }

        private delegate void ShowSubVideoHandle(LayoutType displayMode);
        private void ShowSubVideo(LayoutType displayMode)
        {
            // Same marshalling as ShowMainVideo: calls from other threads are queued and run later
            // on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ShowSubVideoHandle(ShowSubVideo),
                    displayMode);
                return;
            }
            if (this.m_formDisplaySubVideo != null)
            {
                switch (displayMode)
                {
                    // All layouts that have no sub video hide the form.
                    case LayoutType.lsHide:
                    case LayoutType.lsOnlyMain:
                    case LayoutType.lsOnlySelf:
                    case LayoutType.lsNormalMainSelf:
                    case LayoutType.lsSameMainSelf:
                        this.m_formDisplaySubVideo.Hide();
                        break;
                    // In both inset layouts the sub video fills the panel with
                    // SubRenderWindowRatio; the main or self inset is placed over it by its own
                    // method.
                    case LayoutType.lsNormalSubMain:
                    case LayoutType.lsNormalSubSelf:

                        this.m_formDisplaySubVideo.Size = GUIHelper.CalculateVideoSize(this.panelDisplay.ClientRectangle.Size,
                            GUIDataManager.SubRenderWindowRatio);
                        this.m_formDisplaySubVideo.Location = GUIHelper.CalculateVideoLocation(
                            this.panelDisplay.ClientRectangle, this.m_formDisplaySubVideo.Size);
                        this.m_formDisplaySubVideo.Show();
                        break;
                    // In both side-by-side sub layouts the sub video takes the left half, trimmed
                    // by a border width on each side; main or self takes the right half.
                    case LayoutType.lsSameSubSelf:
                    case LayoutType.lsSameSubMain:
                        {
                            Rectangle formLocaltmp1 = this.panelDisplay.ClientRectangle;

                            formLocaltmp1.Width /= 2;
                            formLocaltmp1.Inflate(-SystemInformation.BorderSize.Width, 0);

                            this.m_formDisplaySubVideo.Size = GUIHelper.CalculateVideoSize(formLocaltmp1.Size,
                                GUIDataManager.SubRenderWindowRatio);
                            this.m_formDisplaySubVideo.Location = GUIHelper.CalculateVideoLocation(
                                formLocaltmp1, this.m_formDisplaySubVideo.Size);
                            this.m_formDisplaySubVideo.Show();
                        }
                        break;
                    // Sub video alone is fitted to the whole panel with SubRenderWindowRatio.
                    case LayoutType.lsOnlySub:
                        this.m_formDisplaySubVideo.Size = GUIHelper.CalculateVideoSize(this.panelDisplay.ClientRectangle.Size,
                            GUIDataManager.SubRenderWindowRatio);
                        this.m_formDisplaySubVideo.Location = GUIHelper.CalculateVideoLocation(
                            this.panelDisplay.ClientRectangle, this.m_formDisplaySubVideo.Size);
                        this.m_formDisplaySubVideo.Show();
                        break;
                    default: break;
                }
            }
        }

        private delegate void ShowSelfVideoHandle(LayoutType displayMode);
        /// <summary>
        /// Public entry point for laying out the self view; it marshals to the UI thread the same
        /// way as the main and sub methods.
        /// </summary>
        public void ShowSelfVideo(LayoutType displayMode)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new ShowSelfVideoHandle(ShowSelfVideo),
                    displayMode);
                return;
            }

            if (this.m_formDisplaySelfVideo != null)
            {
                switch (displayMode)
                {
                    // All layouts without the self view hide it.
                    case LayoutType.lsHide:
                    case LayoutType.lsOnlyMain:
                    case LayoutType.lsOnlySub:
                    case LayoutType.lsNormalSubMain:
                    case LayoutType.lsSameSubMain:
                        this.m_formDisplaySelfVideo.Hide();
                        break;
                    // Self view alone is fitted to the whole panel with SelfviewWindowRatio and
                    // shown only if it is hidden.
                    case LayoutType.lsOnlySelf:
                        this.m_formDisplaySelfVideo.Size = GUIHelper.CalculateVideoSize(this.panelDisplay.ClientRectangle.Size,
                            GUIDataManager.SelfviewWindowRatio);
                        this.m_formDisplaySelfVideo.Location = GUIHelper.CalculateVideoLocation(
                            this.panelDisplay.ClientRectangle, this.m_formDisplaySelfVideo.Size);
                        if (!this.m_formDisplaySelfVideo.Visible)
                        {
                            this.m_formDisplaySelfVideo.Show();
                        }
                        break;
                    // Both side-by-side self layouts put the self view in the right half, using
                    // the same halving, X shift and border trim as main in lsSameSubMain.
                    case LayoutType.lsSameMainSelf:
                    case LayoutType.lsSameSubSelf:
                        {
                            Rectangle formLocaltmp1 = this.panelDisplay.ClientRectangle;

                            formLocaltmp1.Width /= 2;
                            formLocaltmp1.X = formLocaltmp1.Width;
                            formLocaltmp1.Inflate(-SystemInformation.BorderSize.Width, 0);

                            this.m_formDisplaySelfVideo.Size = GUIHelper.CalculateVideoSize(formLocaltmp1.Size,
                                GUIDataManager.SelfviewWindowRatio);
                            this.m_formDisplaySelfVideo.Location = GUIHelper.CalculateVideoLocation(
                                formLocaltmp1, this.m_formDisplaySelfVideo.Size);
                            if (this.m_formDisplaySelfVideo != null)
                            {
                                // The side-by-side layouts pass false to ChangeMuteIcon, and the
                                // inset layouts below pass true.
                                this.m_formDisplaySelfVideo.ChangeMuteIcon(false);
                            }
                            if (!this.m_formDisplaySelfVideo.Visible)
                            {
                                this.m_formDisplaySelfVideo.Show();
                            }
                        }
                        break;
                    // The self view becomes an inset over the main video. The base rectangle is
                    // the main video's full-panel fit with RenderWindowRatio, cut to one fifth.
                    // The self form is fitted into it with SelfviewWindowRatio and right-aligned,
                    // as in ShowMainVideo's lsNormalSubMain.
                    case LayoutType.lsNormalMainSelf:
                        {
                            Rectangle formLocaltmp1 = this.panelDisplay.ClientRectangle;

                            formLocaltmp1.Size = GUIHelper.CalculateVideoSize(panelDisplay.ClientRectangle.Size,
                                GUIDataManager.RenderWindowRatio);
                            formLocaltmp1.Location = GUIHelper.CalculateVideoLocation(
                                panelDisplay.ClientRectangle, formLocaltmp1.Size);
                            int tmp1 = formLocaltmp1.Width;
                            formLocaltmp1.Width = Convert.ToInt32(formLocaltmp1.Width / 5f);
                            formLocaltmp1.Height = Convert.ToInt32(formLocaltmp1.Height / 5f);

                            // Advise the size
                            this.m_formDisplaySelfVideo.Size = GUIHelper.CalculateVideoSize(formLocaltmp1.Size,
                                GUIDataManager.SelfviewWindowRatio);
                            // Update the x position
                            formLocaltmp1.X = formLocaltmp1.X + (tmp1 - this.m_formDisplaySelfVideo.Width);
                            this.m_formDisplaySelfVideo.Location = formLocaltmp1.Location;
                            if (this.m_formDisplaySelfVideo != null)
                            {
                                this.m_formDisplaySelfVideo.ChangeMuteIcon(true);
                            }
                            if (!this.m_formDisplaySelfVideo.Visible)
                            {
                                this.m_formDisplaySelfVideo.Show();
                            }
                        }
                        break;
                    // Same inset geometry as lsNormalMainSelf, but the base rectangle is the sub
                    // video's fit with SubRenderWindowRatio, so the inset sits at the top right of
                    // the sub video.
                    case LayoutType.lsNormalSubSelf:
                        {
                            Rectangle formLocaltmp1 = this.panelDisplay.ClientRectangle;

                            formLocaltmp1.Size = GUIHelper.CalculateVideoSize(panelDisplay.ClientRectangle.Size,
                                GUIDataManager.SubRenderWindowRatio);
                            formLocaltmp1.Location = GUIHelper.CalculateVideoLocation(
                                panelDisplay.ClientRectangle, formLocaltmp1.Size);
                            int tmp1 = formLocaltmp1.Width;
                            formLocaltmp1.Width = Convert.ToInt32(formLocaltmp1.Width / 5f);
                            formLocaltmp1.Height = Convert.ToInt32(formLocaltmp1.Height / 5f);

                            // Advise the size
                            this.m_formDisplaySelfVideo.Size = GUIHelper.CalculateVideoSize(formLocaltmp1.Size,
                                GUIDataManager.SelfviewWindowRatio);
                            // Update the x position
                            formLocaltmp1.X = formLocaltmp1.X + (tmp1 - this.m_formDisplaySelfVideo.Width);
                            this.m_formDisplaySelfVideo.Location = formLocaltmp1.Location;
                            if (this.m_formDisplaySelfVideo != null)
                            {
                                this.m_formDisplaySelfVideo.ChangeMuteIcon(true);
                            }
                            if (!this.m_formDisplaySelfVideo.Visible)
                            {
                                this.m_formDisplaySelfVideo.Show();
                            }
                        }
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Hides every Form placed directly in panelDisplay except the main and self video forms;
        /// controls that are not forms are left alone.
        /// </summary>
        private void HideAllDisplayForm()
        {
            foreach (Control ctl in panelDisplay.Controls)
            {
                if (ctl is Form &&
                    !(ctl is DisplayMainVideo) &&
                    !(ctl is DisplaySelfVideo))
                {
                    ctl.Hide();
                }
            }
        }

        /// <summary>
        /// Hides every Form placed directly in panelTsunagaru; other controls stay as they are.
        /// </summary>
        private void HideAllTsunagaruForm()
        {
            foreach (Control ctl in panelTsunagaru.Controls)
            {
                if (ctl is Form)
                {
                    ctl.Hide();
                }
            }
        }

        /// <summary>
        /// Other hosted forms are hidden only when the history form is not already visible, so
        /// showing it twice does nothing the second time. Any mode besides dmShowNormal and dmHide
        /// is ignored.
        /// </summary>
        public void ShowHistoryOperation(DisplayMode displayMode)
        {
            switch (displayMode)
            {
                case DisplayMode.dmShowNormal:
                    if (!m_formDisplayHistoryOperation.Visible)
                    {
                        HideAllDisplayForm();
                        this.m_formDisplayHistoryOperation.Show();
                    }
                    break;
                case DisplayMode.dmHide:
                    this.m_formDisplayHistoryOperation.Hide();
                    break;
            }
        }

        /// <summary>
        /// Unlike the history form, this always hides the other display forms and shows the
        /// address-book form, even if it is already visible; other modes are ignored.
        /// </summary>
        public void ShowAddressBookAdd(DisplayMode displayMode)
        {
            switch (displayMode)
            {
                case DisplayMode.dmShowNormal:
                    HideAllDisplayForm();
                    this.m_formDisplayAddressBookAdd.Show();
                    break;
                case DisplayMode.dmHide:
                    this.m_formDisplayAddressBookAdd.Hide();
                    break;
            }
        }

        /// <summary>
        /// Same pattern for the video-mute form: showing it hides the other hosted forms first, and
        /// other modes are ignored.
        /// </summary>
        public void ShowVideoMute(DisplayMode displayMode)
        {
            switch (displayMode)
            {
                case DisplayMode.dmShowNormal:
                    HideAllDisplayForm();
                    this.m_formDisplayVideoMute.Show();
                    break;
                case DisplayMode.dmHide:
                    this.m_formDisplayVideoMute.Hide();
                    break;
            }
        }

        /// <summary>
        /// Re-applies the video layout after panelDisplay changes size; the listed statuses return
        /// without touching any video form.
        /// </summary>
        private void panelDisplay_Resize(object sender, EventArgs e)
        {
            //不需要调整视频区宽度的情况.
            if ((GUIStatus.gsNone == GUIDataManager.MainGUIStatus)
                || (GUIStatus.gsSetDisplay == GUIDataManager.MainGUIStatus)
                || (GUIStatus.gsOutCall == GUIDataManager.MainGUIStatus)
                || (GUIStatus.gsManInCal == GUIDataManager.MainGUIStatus)
                || (GUIStatus.gsAutoInCall == GUIDataManager.MainGUIStatus)
                || (GUIStatus.gsDetailHistory == GUIDataManager.MainGUIStatus)
                || (GUIStatus.gsDetailAddressBook == GUIDataManager.MainGUIStatus)
                )
                return;

            // Checks the main video form twice. A null sub video form counts as not visible.
            if (this.m_formDisplayMainVideo != null &&
               this.m_formDisplaySelfVideo != null &&
               this.m_formDisplayMainVideo != null &&
               (this.m_formDisplayMainVideo.Visible || this.m_formDisplaySelfVideo.Visible ||
               (this.m_formDisplaySubVideo != null && this.m_formDisplaySubVideo.Visible)))
            {
                // The self-only layout hides main and shows self over the whole panel, whatever
                // the GUI status.
                if (m_layoutType == LayoutType.lsOnlySelf)
                {
                    ShowMainVideo(LayoutType.lsHide);
                    ShowSelfVideo(LayoutType.lsOnlySelf);
                    return;
                }

                // Each layout check below follows one pattern. During gsCommunicate or gsShareDoc,
                // that layout's forms are re-laid out and the method returns. Otherwise only the
                // self view is shown over the whole panel, and the remaining checks cannot match
                // because m_layoutType is unchanged. Main and sub forms are not hidden in that
                // fallback. A layout with no check, such as lsHide, changes nothing.
                if (m_layoutType == LayoutType.lsNormalMainSelf)
                {
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                    {
                        ShowMainVideo(LayoutType.lsNormalMainSelf);
                        ShowSelfVideo(LayoutType.lsNormalMainSelf);
                        return;
                    }
                    else
                    {
                        ShowSelfVideo(LayoutType.lsOnlySelf);
                    }
                }

                // Equal halves: main on the left, self on the right.
                if (m_layoutType == LayoutType.lsSameMainSelf)
                {
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                    {
                        ShowMainVideo(LayoutType.lsSameMainSelf);
                        ShowSelfVideo(LayoutType.lsSameMainSelf);
                        return;
                    }
                    else
                    {
                        ShowSelfVideo(LayoutType.lsOnlySelf);
                    }
                }

                // Only main is re-laid out in a call; the self and sub forms are not hidden by
                // this branch.
                if (m_layoutType == LayoutType.lsOnlyMain)
                {
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                    {
                        ShowMainVideo(LayoutType.lsOnlyMain);
                        return;
                    }
                    else
                    {
                        ShowSelfVideo(LayoutType.lsOnlySelf);
                    }
                }

                // Only sub is re-laid out in a call, over the whole panel with
                // SubRenderWindowRatio.
                if (m_layoutType == LayoutType.lsOnlySub)
                {
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                    {
                        ShowSubVideo(LayoutType.lsOnlySub);
                        return;
                    }
                    else
                    {
                        ShowSelfVideo(LayoutType.lsOnlySelf);
                    }
                }

                // Equal halves: sub on the left, main on the right.
                if (m_layoutType == LayoutType.lsSameSubMain)
                {
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                    {
                        ShowMainVideo(LayoutType.lsSameSubMain);
                        ShowSubVideo(LayoutType.lsSameSubMain);
                        return;
                    }
                    else
                    {
                        ShowSelfVideo(LayoutType.lsOnlySelf);
                    }
                }

                // Equal halves: sub on the left, self on the right.
                if (m_layoutType == LayoutType.lsSameSubSelf)
                {
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                    {
                        ShowSelfVideo(LayoutType.lsSameSubSelf);
                        ShowSubVideo(LayoutType.lsSameSubSelf);
                        return;
                    }
                    else
                    {
                        ShowSelfVideo(LayoutType.lsOnlySelf);
                    }
                }

                // Sub fills the panel and self is drawn as an inset at the top right of the sub
                // video's area.
                if (m_layoutType == LayoutType.lsNormalSubSelf)
                {
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                    {
                        ShowSubVideo(LayoutType.lsNormalSubSelf);
                        ShowSelfVideo(LayoutType.lsNormalSubSelf);
                        return;
                    }
                    else
                    {
                        ShowSelfVideo(LayoutType.lsOnlySelf);
                    }
                }

                // Sub fills the panel and main is drawn as an inset at the top right of the sub
                // video's area.
                if (m_layoutType == LayoutType.lsNormalSubMain)
                {
                    if (GUIDataManager.MainGUIStatus == GUIStatus.gsCommunicate ||
                        GUIDataManager.MainGUIStatus == GUIStatus.gsShareDoc)
                    {
                        ShowSubVideo(LayoutType.lsNormalSubMain);
                        ShowMainVideo(LayoutType.lsNormalSubMain);
                        return;
                    }
                    else
                    {
                        ShowSelfVideo(LayoutType.lsOnlySelf);
                    }
                }
            }
        }
    }
}
