/*
 * Switches the main form between a compact share-document layout and its normal layout, and runs
 * an auto-hide bottom menu driven by two WinForms timers. A polling timer compares the cursor's Y
 * position with the top of panelBottom: above it, a delay timer is started, and that timer's tick
 * hides the panel; inside it, the panel is shown again. CheckConditionAutoHideMenu reads the
 * settings and stores the panel heights that the hide, show and RestorePanelBottom paths use to
 * resize panelDisplay and the info window. The timers the other methods use are created in
 * SetupAutoHideMenuTimer. The file also cycles the video layouts, holds test menu handlers, and
 * removes system event handlers on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms.Common;

namespace HDVC.Forms
{
    public partial class MainHDVC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Switch to/from Share Document Mode
        /// </summary>
        private void SwitchPresentationMode()
        {
            // There are two separate try blocks, so a layout failure is logged and shows error 0,
            // and the self-view resize below still runs.
            try
            {
                // The flag is toggled first, so the branch below acts on the new mode; if a later
                // step throws, the flag stays toggled.
                m_shareDocument = ! m_shareDocument;
                
                if(m_shareDocument)
                {
                    //Clear Min size
                    this.MinimumSize = new Size(0, 0);

                    //Backup current Width
                    if(!m_viewAll)
                    {
                        // m_normalSize is left untouched while m_viewAll is set, so the later
                        // restore uses the size saved outside that state.
                        m_normalSize = this.Size;
                    }
                    
                    //Disable widow resize
                    this.MaximizeBox = false;

                    //Resize for display
                    int widthSub = this.Width - DesignInfo.FirstReduceWidth;
                    // The height fits only the bottom panel, the title bar and two frame borders;
                    // FrameBorderSize.Width is counted once for the top and once for the bottom.
                    int height = panelBottom.Height + SystemInformation.CaptionHeight + 2*SystemInformation.FrameBorderSize.Width;

                    // A bottom-right anchor keeps panelBottom pinned to that corner while the form
                    // shrinks the first time.
                    panelBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    this.Size = new Size(widthSub, height);
                    //Resize for table layout
                    for (int i = 12; i < 16; ++i)
                    {
                        // Collapses toolbar columns 12 to 15 to zero width; the normal-mode branch
                        // gives these same four columns their widths back.
                        tableLayoutPanelToolbar.ColumnStyles[i].Width = 0;
                    }

                    // With a left and right anchor, panelBottom's width follows the form during
                    // the second shrink.
                    panelBottom.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    
                    // Subtracts SecondReduceWidth, the unused part of panelBottom (its width minus
                    // the status and toolbar widths) and one image-source button. Example: form
                    // 800, reduce 100, panel 700 with status 200 and toolbar 300 (unused 200),
                    // button 40 gives 800-100-200-40 = 460.
                    widthSub = this.Width - DesignInfo.SecondReduceWidth
                        - (panelBottom.Width - tableLayoutPanelStatus.Width - tableLayoutPanelToolbar.Width)
                        - DesignInfo.IMAGE_SOURCE_BUTTON_WIDTH;
                    this.Size = new Size(widthSub, height);
                    
                    tableLayoutPanelStatus.Anchor = AnchorStyles.Right;
                    // Places the status table just right of the toolbar, shifted by the first
                    // status column minus SecondReduceWidth, with its height taken relative to
                    // labelDurationTime.
                    tableLayoutPanelStatus.Location = new System.Drawing.Point(tableLayoutPanelToolbar.Right + DesignInfo.BottomArea.StatusArea.FirstColumn - DesignInfo.SecondReduceWidth,   labelDurationTime.Bottom - DesignInfo.BottomArea.StatusArea.TextButtonDistance ) ;
                    ResizeIPAddressAndDurationTime();
                    //Resolve event Modified Focus from Windows.
                    this.MinimumSize = this.Size;
                    // With the minimum and maximum both equal to the current size, the window size
                    // is locked while sharing.
                    this.MaximumSize = this.Size;
                }
                else//Share Document Mode ==> NormalMode
                {
                    //Set Min size
                    this.MinimumSize =  CalculateNormalMainScreenSize();
                    // The maximum is the virtual screen, which spans all monitors.
                    this.MaximumSize = new Size(SystemInformation.VirtualScreen.Width, SystemInformation.VirtualScreen.Height);
                    
                    //Enable Windows Resize
                    this.MaximizeBox = true;

                    //Resize window
                    this.Size = m_normalSize;
                    //Relocation bottom Panel
                    panelBottom.Location = new System.Drawing.Point(panelTsunagaru.Left, panelTsunagaru.Bottom);
                    // panelBottom goes back under panelTsunagaru, anchored on three sides and as
                    // wide as panelBackGround.
                    panelBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    panelBottom.Width = panelBackGround.Width;

                    //Resize for table layout
                    tableLayoutPanelToolbar.ColumnStyles[12].Width = DesignInfo.BottomArea.ToolbarArea.SmallDistance;
                    // Columns 13 and 15 get the button width, 12 the small gap and 14 the large
                    // gap, the reverse of the zeroing in share mode.
                    tableLayoutPanelToolbar.ColumnStyles[13].Width = tableLayoutPanelToolbar.ColumnStyles[15].Width = DesignInfo.BottomArea.ToolbarArea.Button.Width;
                    tableLayoutPanelToolbar.ColumnStyles[14].Width = DesignInfo.BottomArea.ToolbarArea.LargeDistance;
                    ResizeIPAddressAndDurationTime();

                    //Resolve event Modified Focus from Windows.
                    this.MinimumSize = CalculateNormalMainScreenSize();
                    this.MaximumSize = new Size(SystemInformation.VirtualScreen.Width, SystemInformation.VirtualScreen.Height);

                    //Restore before state
                    if (m_isFullScreen)
                    {
                        // In full screen, m_viewAll is cleared and then the view-full mouse-up
                        // handler is called directly with null arguments.
                        m_viewAll = false;
                        pixtureBoxToolbarB1ViewFull_MouseUp(null, null);
                    }
                    else
                    {
                        if (backupWindowState == FormWindowState.Maximized)
                        {
                            // Only a saved Maximized state maximizes the window again; before
                            // that, backupWindowState is overwritten with m_previousMinimize.
                            backupWindowState = m_previousMinimize;
                            this.WindowState = FormWindowState.Maximized;
                        }
                    }
                    
                 }
            }
            catch (Exception ex)
            {
                // Builds a "Namespace/Class/Method" prefix for the log, for example
                // "HDVC.Forms/MainHDVC/SwitchPresentationMode".
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                ErrorManager.ShowError(0);
            }
            try
            {
                // Runs after both mode switches, even when the layout block failed; a failure here
                // shows error 10302 instead.
                DeviceManager.ResizeSelfViewWindowWrapper();
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);
                ErrorManager.ShowError(10302);
            }
        }

        /// <summary>
        /// Set up auto hide menu timer
        /// </summary>
        private void SetupAutoHideMenuTimer()
        {
            // The polling timer is added to the form's components container, so components.Dispose
            // in Dispose disposes it; the delay timer is not added to it. No Interval is set, so
            // the WinForms default of 100 ms applies.
            m_checkMousePositionTimer = new System.Windows.Forms.Timer(this.components);
            m_checkMousePositionTimer.Tick += new EventHandler(this.timerMenu_Tick);

            m_hideMenuButtonTimer = new System.Windows.Forms.Timer();
            // The delay timer's tick hides the menu; its interval is set in timerMenu_Tick before
            // each start.
            m_hideMenuButtonTimer.Tick += new EventHandler(StartAutoHideMenu);
        }

        /// <summary>
        /// Start hide menu
        /// </summary>
        private void StartAutoHideMenu(object sender, EventArgs e)
        {
            System.Drawing.Point cursorPos = Cursor.Position;
            int mouseYPos = cursorPos.Y;
            // Hides only if the cursor is still above the panel and polling is still on; a delay
            // tick that fires after StopAutoHideMenu only stops the timer.
            if (mouseYPos < panelBottom.Location.Y && m_checkMousePositionTimer.Enabled)
            {
                if (m_panelDisplayHeight > 0 && m_panelBottomHeight > 0)
                {
                    if (m_formInfoApp != null && m_formInfoApp.Visible)
                    {
                        m_formInfoApp.SetTempAnchor();
                        // The info window grows to display height plus gap plus bottom-panel
                        // height, the same total given to panelDisplay in
                        // CheckConditionAutoHideMenu.
                        m_formInfoApp.Height = m_panelDisplayHeight + m_heightBetweenPanel + m_panelBottomHeight;
                    }
                    
                }
                ShowBottomPanel(Common.DisplayMode.dmHide);
            }
            // Stopping here in every case makes each hide a one-shot; timerMenu_Tick starts the
            // timer again.
            m_hideMenuButtonTimer.Stop();
        }


        /// <summary>
        /// Periodically check cursor position for hiding menu
        /// </summary>
        private void timerMenu_Tick(object sender, EventArgs e)
        {
            System.Drawing.Point cursorPos = Cursor.Position;
            int mouseYPos = cursorPos.Y;
            // A cursor at or below the panel top counts as inside. For example, with the panel top
            // at 600, Y = 600 is inside and Y = 599 is outside.
            bool isInBottomPanel = ((mouseYPos < panelBottom.Location.Y) ? false : true);
            if (m_menuBottomVisibleStatus) //GUI show menu
            {
                if (!isInBottomPanel)
                {
                    //Start timer for hiding menu
                    m_hideMenuButtonTimer.Interval = m_autoHideTime * 1000;
                    m_hideMenuButtonTimer.Start();
                }
                else
                {
                    m_hideMenuButtonTimer.Stop();
                }
            }
            else //GUI hide menu
            {
                if (isInBottomPanel)
                {
                    // Showing the menu cancels any pending hide, and the info window shrinks back
                    // to panelTsunagaru's height before the panel appears.
                    m_hideMenuButtonTimer.Stop();
                    if (m_panelDisplayHeight > 0 )
                    {
                        if (m_formInfoApp != null && m_formInfoApp.Visible)
                        {
                            m_formInfoApp.SetTempAnchor();
                            m_formInfoApp.Height = panelTsunagaru.Height;
                        }
                        
                    }
                    ShowBottomPanel(Common.DisplayMode.dmShowNormal);                    
                }
                else
                {
                    //Do nothing
                }
            }
        }

        /// <summary>
        /// Check condition for auto hide menu
        /// </summary>
        private void CheckConditionAutoHideMenu(bool isCommunicate)
        {
            // One 256-character buffer is reused for both setting reads.
            System.Text.StringBuilder autoHideMenu = new System.Text.StringBuilder(256);
            //Read param 
            int result = DeviceManager.DataBase_ReadSettingParam("//GUI/HideMenu", autoHideMenu, 256u);  
            // Any nonzero result becomes a SystemException, which propagates to the caller.
            if (result != 0)
            {
                throw new SystemException("VCCoreSetting.xml File I/O Error");
            }
            // Only the exact text "1" turns auto-hide on; any other value turns it off.
            m_enableAutoHideMenu = (autoHideMenu.ToString() == "1");
            if (m_enableAutoHideMenu)
            {
                // Heights are captured only during a call in full screen. The > 0 checks in the
                // hide, show and restore paths skip resizing until they are set.
                if (isCommunicate && m_isFullScreen)
                {
                    m_panelDisplayHeight = panelDisplay.Height;
                    m_panelBottomHeight = panelBottom.Height;
                    // The gap is panelBottom's top minus the display height. For example, a top of
                    // 620 and a display height of 600 give a gap of 20.
                    m_heightBetweenPanel = panelBottom.Location.Y - m_panelDisplayHeight;
                    result = DeviceManager.DataBase_ReadSettingParam("//GUI/HideDelayTime", autoHideMenu, 256u);
                    if (result != 0)
                    {
                        throw new SystemException("VCCoreSetting.xml File I/O Error");
                    }
                    // Non-numeric text makes Convert.ToInt32 throw a FormatException.
                    m_autoHideTime = Convert.ToInt32(autoHideMenu.ToString());
                    
                    // The display grows over the bottom panel's area, for example 600 + 20 + 80 =
                    // 700. RestorePanelBottom puts back the saved m_panelDisplayHeight.
                    panelDisplay.Height = m_panelDisplayHeight + m_heightBetweenPanel + m_panelBottomHeight;


                    // Polling starts only after the heights and the delay have been stored.
                    m_checkMousePositionTimer.Enabled = true;
                }
                    
            }
        }

        /// <summary>
        /// Stop auto hide menu
        /// </summary>
        private void StopAutoHideMenu()
        {
            // Only polling is disabled; a delay timer that is already running still fires once and
            // then stops itself in StartAutoHideMenu.
            m_checkMousePositionTimer.Enabled = false;
        }

        /// <summary>
        /// Restore panel bottom
        /// </summary>
        private void RestorePanelBottom()
        {
            //Start to HD Call Status, change normal menu
            if (!m_menuBottomVisibleStatus)
            {
                // The panel is shown first, then the display enlargement made for auto-hide is
                // undone.
                ShowBottomPanel(Common.DisplayMode.dmShowNormal);
            }

            if (m_isFullScreen && m_panelDisplayHeight > 0)
            {
                panelDisplay.Height = m_panelDisplayHeight;
                if (m_formInfoApp != null && m_formInfoApp.Visible)
                {
                    m_formInfoApp.Height = panelTsunagaru.Height;
                }
                
            }
        }

        private void pictureBoxToolbarB11ImgSourceChange_MouseUp(object sender, MouseEventArgs e)
        {
            // A null e, as in a direct call, passes; a real click acts only on the left button.
            if (e != null && MouseButtons.Left != e.Button)
            {
                return;
            }

            // Cycles within each group: OnlySub and OnlyMain swap; SameSubSelf goes to
            // SameMainSelf, then SameSubMain, then back; the Normal layouts follow the same
            // pattern. Any other layout is left unchanged, but the views are still redrawn.
            if (m_layoutType == LayoutType.lsOnlySub)
            {
                m_layoutType = LayoutType.lsOnlyMain;
            }
            else if (m_layoutType == LayoutType.lsOnlyMain)
            {
                m_layoutType = LayoutType.lsOnlySub;
            }
            else if (m_layoutType == LayoutType.lsSameSubSelf)
            {
                m_layoutType = LayoutType.lsSameMainSelf;
            }
            else if (m_layoutType == LayoutType.lsSameMainSelf)
            {
                m_layoutType = LayoutType.lsSameSubMain;
            }
            else if (m_layoutType == LayoutType.lsSameSubMain)
            {
                m_layoutType = LayoutType.lsSameSubSelf;
            }
            else if (m_layoutType == LayoutType.lsNormalSubSelf)
            {
                m_layoutType = LayoutType.lsNormalMainSelf;
            }
            else if (m_layoutType == LayoutType.lsNormalMainSelf)
            {
                m_layoutType = LayoutType.lsNormalSubMain;
            }
            else if(m_layoutType == LayoutType.lsNormalSubMain)
            {
                m_layoutType = LayoutType.lsNormalSubSelf;
            }
            // All three video views are redrawn with the new layout.
            ShowMainVideo(m_layoutType);
            ShowSubVideo(m_layoutType);
            ShowSelfVideo(m_layoutType);
        }

        public static void GetHandleCount(string msd)
        {
            System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
            // The garbage collection is forced before sampling; memPre keeps the largest working
            // set seen, in KB.
            GC.Collect();
            int handles = proc.HandleCount;
            long memory = proc.WorkingSet64 / 1024;
            long vmemory = proc.VirtualMemorySize64 / 1024;
            if (memPre < memory)
            {
                memPre = memory;
            }
            
            proc.Close();
        }

        private void pictureBoxTsunagaruHeaderStatus_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Test handler: fills the call history for a fixed destination and switches the status
            // to an automatic incoming call.
            string destination = @"1.1.1.1";
            string destinationName = AddressBookManager.GetAddressNameFromNumber(destination);
            // If the address book has no name for the number, the raw number is shown as the
            // destination.
            if (destinationName == "")
            {
                GUIDataManager.Destination = destination;
            }
            else
            {
                GUIDataManager.Destination = destinationName;    
            }
            GUIDataManager.RefreshCallHistory();
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_CALL_DURATION]  = "00:00:00";
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_PARTNER_NAME] = destinationName;
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_MY_NUMBER] = ServiceManager.TerminalID;
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_PARTNER_NUMBER] = destination;
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_PARTNER_TERMINAL] = SettingManager.CurrentMaxRate;
            // The call type is "0" in Tsunagaru connection mode and "1" otherwise.
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_CALL_TYPE] = ((int)GUIDataManager.ConnectionMode == (int)ComMode.cmTsunagaruMode ? "0" : "1");
            GUIDataManager.MainGUIStatus = GUIStatus.gsAutoInCall;

        }


        private void testManualanswerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same fill as the test handler above, but the status becomes a manual incoming call.
            string destination = @"1.1.1.1";
            string destinationName = AddressBookManager.GetAddressNameFromNumber(destination);
            if (destinationName == "")
            {
                GUIDataManager.Destination = destination;
            }
            else
            {
                GUIDataManager.Destination = destinationName;
            }
            
            GUIDataManager.RefreshCallHistory();
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_CALL_DURATION] = "00:00:00";
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_PARTNER_NAME] = destinationName;
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_MY_NUMBER] = ServiceManager.TerminalID;
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_PARTNER_NUMBER] = destination;
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_PARTNER_TERMINAL] = SettingManager.CurrentMaxRate;
            GUIDataManager.CallHistory[(int)HISTORY_COLUMN.ROW_CALL_TYPE] = ((int)GUIDataManager.ConnectionMode == (int)ComMode.cmTsunagaruMode ? "0" : "1");
            GUIDataManager.MainGUIStatus = GUIStatus.gsManInCal;
        }


        private void testSharingDocToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Test handler that switches the GUI straight to the share-document status.
            GUIDataManager.MainGUIStatus = GUIStatus.gsShareDoc;
        }

        private void testGUIInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void testNotReadyToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }


        private void saveHistoryDataOver300ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void saveAddressBookOver100ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> addressData = new List<string>();
            addressData.Add("PAD");
            addressData.Add("");
            addressData.Add("1234567");
            addressData.Add("0");

            // Saves 300 entries named "PAD 0" to "PAD 299", reusing the same list with only the
            // name changed.
            for (int index = 0; index < 300;  index++)
            {
                addressData[0] = "PAD " + index.ToString();
                AddressBookManager.SaveAddressBookData(addressData);
            }
        }

        private void testCancelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Test handler that switches the GUI to the disconnect-call status.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDisCall;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposing components also disposes the polling timer. The static SystemEvents
            // handlers are removed here, because otherwise those static events keep a reference to
            // the form.
            if( disposing && components != null )
            {
                components.Dispose();

                //unsigned re-connection event
                Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
                Microsoft.Win32.SystemEvents.SessionSwitch -= new Microsoft.Win32.SessionSwitchEventHandler(SystemEvents_SessionSwitch);
                

            }
            base.Dispose( disposing );
        }
    }
}
