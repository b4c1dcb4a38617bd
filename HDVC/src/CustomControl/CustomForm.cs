/*
 * Replaces the standard title bar and frame of a WinForms Form with a custom-drawn one. It does
 * this by subclassing the form's window through NativeWindow and intercepting its messages in
 * WndProc. Messages about activation, sizing, painting, hit-testing and non-client mouse input
 * update shared state (the active flag, the pressed and hovered caption buttons, the cached buffer
 * size) and then call ProcessNonClient. That method paints the caption, icon, text, three caption
 * buttons and border into a buffered graphics object and copies it to the window DC. Hit-testing
 * maps screen points to caption, system menu, client or button codes, which Windows and
 * OnNcLButtonUp then act on. The hook follows the form's handle lifetime through its
 * HandleCreated, HandleDestroyed and Disposed events, and FullScreen makes most handlers step
 * aside so default processing runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using HDVC.API;
using HDVC.Properties;

namespace HDVC.CustomControl
{
    /// <summary>
    /// One instance is bound to one Form; the constructor both attaches to an existing handle and
    /// subscribes to the form's events, so constructing it is all a caller has to do.
    /// </summary>
    public class CustomForm : NativeWindow
    {
        /// <summary>
        /// Set to null when the form is disposed; IsNonClientArea, ResetRegion and DrawNonClient
        /// test for that, so later messages do nothing custom.
        /// </summary>
        Form m_parentForm;
        /// <summary>
        /// Fill colour for the caption bar and for the left, bottom and right border strips.
        /// </summary>
        Color m_backColor = Color.Gainsboro;
        /// <summary>
        /// Filled lazily by UpdateCaption with close, maximize and minimize buttons in that order,
        /// which is also their right-to-left order on screen.
        /// </summary>
        readonly List<CustomCaptionButton> m_captionButton;

        /// <summary>
        /// Decides whether the caption text is drawn black or gray; updated from ACTIVATE,
        /// ACTIVATEAPP and MDIACTIVATE.
        /// </summary>
        bool m_isActive;
        readonly BufferedGraphicsContext m_bufferContext;
        /// <summary>
        /// Off-screen surface the size of the whole window; reallocated by ProcessNonClient
        /// whenever the window size differs from _currentCache.
        /// </summary>
        BufferedGraphics m_bufferGraphic;
        /// <summary>
        /// Size the buffer was allocated for; resetting it to Size.Empty makes the next paint
        /// allocate and redraw a fresh buffer.
        /// </summary>
        Size _currentCache = Size.Empty;
        /// <summary>
        /// Button that received the left mouse down. It keeps this role while the cursor leaves and
        /// re-enters, so the press can resume. It is cleared when a release over a caption button
        /// is processed, or when the mouse moves with the left button no longer held.
        /// </summary>
        CustomCaptionButton m_pressedButton;
        /// <summary>
        /// Button currently drawn in its hover state; only tracked while no button is pressed.
        /// </summary>
        CustomCaptionButton m_hoveredButton;
        /// <summary>
        /// When true, most non-client cases in WndProc break out early so the default window
        /// procedure handles those messages alone.
        /// </summary>
        bool m_fullScreen;

        #region Constructors
        public CustomForm(Form parentForm)
        {
            m_parentForm = parentForm;
            m_captionButton = new List<CustomCaptionButton>();
            //默认缓冲区设置为最大可用区域，不会超出屏幕大小，需要更大的可以自己设置
            m_bufferContext = BufferedGraphicsManager.Current;
            m_bufferGraphic = null;
            // Reading Handle creates the window if it does not exist yet, so the subclass attaches
            // at once; later re-creations of the handle are picked up through HandleCreated.
            if (parentForm.Handle != IntPtr.Zero)
            {
                OnHandleCreated(parentForm, EventArgs.Empty);
            }
            RegisterEventHandlers();
        }
        /// <summary>
        /// Detaches the event handlers only if the form has not been disposed, since
        /// OnParentDisposed already removes them and nulls m_parentForm.
        /// </summary>
        ~CustomForm()
        {
            if (m_parentForm != null)
            {
                UnregisterEventHandlers();
            }
        }

        void RegisterEventHandlers()
        {
            // A form may destroy and recreate its window handle during its life, so the subclass
            // re-attaches on each new handle and releases on each destroyed one.
            m_parentForm.HandleCreated += OnHandleCreated;
            m_parentForm.HandleDestroyed += OnHandleDestroyed;
            m_parentForm.TextChanged += OnTextChanged;
            m_parentForm.Disposed +=OnParentDisposed;
        }

        void UnregisterEventHandlers()
        {
            m_parentForm.HandleCreated -= OnHandleCreated;
            m_parentForm.HandleDestroyed -= OnHandleDestroyed;
            m_parentForm.TextChanged -= OnTextChanged;
            m_parentForm.Disposed -= OnParentDisposed;
        }

        /// <summary>
        /// Subclasses the new window so WndProc sees its messages, then strips the system border
        /// bit and lays out the caption buttons against the new window rectangle.
        /// </summary>
        void OnHandleCreated(object sender, EventArgs e)
        {
            AssignHandle(((Form)sender).Handle);
            if (IsNonClientArea)
            {
                UpdateStyle();
                UpdateCaption();
            }
        }
        void OnHandleDestroyed(object sender, EventArgs e)
        {
            ReleaseHandle();
        }
        /// <summary>
        /// Removes all subscriptions and drops the form reference; from then on IsNonClientArea is
        /// false, so WndProc passes every message straight to the base.
        /// </summary>
        void OnParentDisposed(object sender, EventArgs e)
        {
            if (m_parentForm != null)
            {
                UnregisterEventHandlers();
            }
            m_parentForm = null;
        }
        /// <summary>
        /// Repaints the frame so the new Text appears; the buffer is redrawn because
        /// invalidateBuffer is passed as true.
        /// </summary>
        void OnTextChanged(object sender, EventArgs e)
        {
            if (IsNonClientArea)
            {
                ProcessNonClient(true);
            }
        }
        #endregion

        #region Interfaces
        /// <summary>
        /// Only stored here; WndProc and CalculateMaxSize read it on each message, so a change
        /// applies from the next message on and triggers no repaint by itself.
        /// </summary>
        public bool  FullScreen
        {
            get { return m_fullScreen; }
            set { m_fullScreen = value; }
        }
        #endregion


        #region private API

        /// <summary>
        /// Sizing-frame thickness reported by the system; used both for button layout and for the
        /// drawn border strips, so the two stay aligned.
        /// </summary>
        Size BorderSize
        {
            get
            {
                return SystemInformation.FrameBorderSize;
            }
        }
        Size CaptionButtonSize
        {
            get { return SystemInformation.CaptionButtonSize; }
        }
        int CaptionHeight
        {
            get { return SystemInformation.CaptionHeight; }
        }
        /// <summary>
        /// Form bounds in screen coordinates: Bounds is screen-based for a top-level form but
        /// relative to the parent's client area when the form sits inside another control, hence
        /// RectangleToScreen.
        /// </summary>
        public Rectangle ScreenRect
        {
            get
            {
                return m_parentForm.Parent == null ? m_parentForm.Bounds :
                    m_parentForm.Parent.RectangleToScreen(m_parentForm.Bounds);
            }
        }
        /// <summary>
        /// Custom non-client handling is on only while the form still exists and is not a maximized
        /// MDI child; WndProc, ProcessNonClient and the hit-test and button-up handlers check this
        /// first.
        /// </summary>
        bool IsNonClientArea
        {
            get
            {
                return m_parentForm != null &&
                    (m_parentForm.MdiParent == null || m_parentForm.WindowState != FormWindowState.Maximized);
            }
        }

        /// <summary>
        /// Cases that fully handle a message set handled so base.WndProc is skipped; all other
        /// messages, and every message while IsNonClientArea is false, go on to default processing
        /// after any side effects here.
        /// </summary>
        protected override void WndProc(ref Message wndMsg)
        {
            bool handled = false;
            if (IsNonClientArea)
            {
                switch ((Win32Messages)wndMsg.Msg)
                {
                    case Win32Messages.STYLECHANGED:
                        {
                            // A style change may bring the system border bit back, so it is
                            // removed again and the window region is reset to the current size.
                            UpdateStyle();
                            ResetRegion(m_parentForm.Size);
                        }
                        break;
                    case Win32Messages.ACTIVATEAPP:
                        {
                            if (m_fullScreen)
                                break;

                            // WParam is nonzero when the application becomes active and zero when
                            // it loses activation.
                            m_isActive = (IntPtr)wndMsg.WParam != IntPtr.Zero;
                            ProcessNonClient(true);
                        }
                        break;
                    case Win32Messages.ACTIVATE:
                        {
                            if (m_fullScreen)
                                break;

                            // Only the two activating states count as active; any other value
                            // leaves the caption drawn as inactive.
                            m_isActive = (int)wndMsg.WParam == (int)Win32Param.WA_ACTIVE 
                                || (int)wndMsg.WParam == (int)Win32Param.WA_CLICKACTIVE;
                            ProcessNonClient(true);
                        }
                        break;
                    case Win32Messages.SHOWWINDOW:
                        {
                            // Showing the window sets the region to the form's current size.
                            ResetRegion(m_parentForm.Size);
                        }
                        break;
                    case Win32Messages.SIZE:
                        {
                            OnSize(wndMsg);
                        }
                        break;
                    case Win32Messages.GETMINMAXINFO:
                        {
                            // CalculateMaxSize returns true unless in full screen mode, so in
                            // normal mode the default handler never sees GETMINMAXINFO.
                            handled = CalculateMaxSize(ref wndMsg);
                        }
                        break;
                    case Win32Messages.WINDOWPOSCHANGING:
                        {
                            // Sets the region to the size the window is about to take; pure moves
                            // and z-order changes carry SWP_NOSIZE and are skipped.
                            WINDOWPOS wp = (WINDOWPOS)wndMsg.GetLParam(typeof(WINDOWPOS));
                            if ((wp.flags & (int)SWPFlag.SWP_NOSIZE) != 0)
                            {
                                break;
                            }

                            ResetRegion(new Size(wp.cx, wp.cy));
                        }
                        break;
                    case Win32Messages.WINDOWPOSCHANGED:
                        {
                            WINDOWPOS wp = (WINDOWPOS)wndMsg.GetLParam(typeof(WINDOWPOS));
                            if ((wp.flags & (int)SWPFlag.SWP_NOSIZE) != 0)
                            {
                                break;
                            }
                            // After a real resize the buttons are re-laid out against the new
                            // right edge before the redraw, since ProcessNonClient copies button
                            // bounds into its draw data.
                            UpdateCaption();
                            ProcessNonClient(true);

                            ResetRegion(new Size(wp.cx, wp.cy));
                        }
                        break;
                    case Win32Messages.NCPAINT:
                        {
                            if (m_fullScreen)
                                break;

                            // Result 1 with handled tells Windows the frame was painted; if
                            // drawing failed or was skipped, the message goes to the default
                            // handler instead.
                            if (ProcessNonClient(true))
                            {
                                wndMsg.Result = (IntPtr)1;
                                handled = true;
                            }
                        }
                        break;
                    case Win32Messages.NCCALCSIZE:
                        {
                            // Only the WParam TRUE form carries NCCALCSIZE_PARAMS; MDI children
                            // and full screen mode keep the default client area.
                            if (m_fullScreen || (long)wndMsg.WParam != (long)Win32Param.TRUE ||
                                m_parentForm.MdiParent != null)
                            {
                                break;
                            }
                            NCCALCSIZE_PARAMS csp = (NCCALCSIZE_PARAMS)wndMsg.GetLParam(typeof(NCCALCSIZE_PARAMS));
                            // Moves the top edge of the first rectangle down by the caption height
                            // and writes the struct back in place; handled stays false, so
                            // base.WndProc then works with the changed rectangle, leaving a strip
                            // above the client area for the custom caption.
                            csp.rect0.Top += CaptionHeight;

                            Marshal.StructureToPtr(csp, wndMsg.LParam, true);
                        }
                        break;
                    case Win32Messages.NCHITTEST:
                        {
                            if (m_fullScreen)
                                break;

                            // NonClientHitTest returns false only for points on the sizing border,
                            // letting the default handler report resize edges and corners there.
                            if (NonClientHitTest(ref wndMsg))
                            {
                                handled = true;
                            }
                        }
                        break;
                    case Win32Messages.NCMOUSEMOVE:
                        if (m_fullScreen)
                            break;

                        // Mouse moves only update hover and press state; the message still reaches
                        // the default handler.
                        OnNcMouseMove(wndMsg);
                        break;
                    case Win32Messages.NCLBUTTONDOWN:
                        {
                            if (m_fullScreen)
                                break;

                            // Returns true only when the press lands on a custom caption button,
                            // which keeps the default handler from acting on the minimize,
                            // maximize or close codes itself.
                            handled = OnNcLButtonDown(ref wndMsg);
                        }
                        break;
                    case Win32Messages.NCLBUTTONUP:
                        {
                            if (m_fullScreen)
                                break;

                            if (OnNcLButtonUp(wndMsg))
                            {
                                handled = true;
                            }
                        }
                        break;
                    case Win32Messages.NCMOUSELEAVE:
                    case Win32Messages.MOUSELEAVE:
                    case Win32Messages.MOUSEHOVER:
                        if (m_fullScreen)
                            break;
                        // Pressed is cleared but m_pressedButton is kept, so moving back over the
                        // same button while still holding the left button shows it pressed again
                        // through OnNcMouseMove.
                        if (m_pressedButton != null)
                        {
                            m_pressedButton.Pressed = false;
                        }
                        if (m_hoveredButton != null)
                        {
                            m_hoveredButton.Hovered = false;
                            m_hoveredButton = null;
                        }
                        ProcessNonClient(true);
                        break;

                    case Win32Messages.MDIACTIVATE:
                        {
                            if (m_fullScreen)
                                break;

                            // For MDIACTIVATE the window losing activation is in WParam and the
                            // one gaining it is in LParam; the form compares its own handle
                            // against both.
                            if (wndMsg.WParam == m_parentForm.Handle)
                            {
                                m_isActive = false;
                            }
                            else if (wndMsg.LParam == m_parentForm.Handle)
                            {
                                m_isActive = true;
                            }
                            ProcessNonClient(true);
                        }
                        break;
                }
            }
            if (!handled)
            {
                base.WndProc(ref wndMsg);
            }
        }


        /// <summary>
        /// Re-lays out the caption buttons on every size change; for an MDI child a restore strips
        /// the border again and a maximize forces a full repaint.
        /// </summary>
        void OnSize(Message wndMsg)
        {
            UpdateCaption();
            if (m_parentForm.MdiParent != null)
            {
                if ((int)wndMsg.WParam == (int)Win32Param.SIZE_RESTORED)
                {
                    UpdateStyle();
                }
                if ((int)wndMsg.WParam == (int)Win32Param.SIZE_MAXIMIZED)
                {
                    m_parentForm.Refresh();
                }
            }
            bool bStatus = (m_parentForm.WindowState == FormWindowState.Maximized ||
                m_parentForm.WindowState == FormWindowState.Minimized);
            RECT rect = new RECT();
            Win32API.GetWindowRect(m_parentForm.Handle, ref rect);
            Rectangle rctSize = new Rectangle(rect.Left, rect.Top, 
                rect.Right - rect.Left, rect.Bottom - rect.Top);
            if (bStatus && m_parentForm.WindowState == FormWindowState.Normal)
            {
                if (rctSize.Size == m_parentForm.RestoreBounds.Size)
                {
                    ResetRegion(new Size(rect.Right - rect.Left, rect.Bottom - rect.Top));
                    ProcessNonClient(true);
                }
            }
        }
        /// <summary>
        /// WParam carries the hit-test code under the cursor, so the button is found by code rather
        /// than by coordinates. Example: press on close, drag onto maximize and back; close's
        /// Pressed goes true, false, true while m_pressedButton stays close, and nothing hovers
        /// meanwhile.
        /// </summary>
        void OnNcMouseMove(Message wndMsg)
        {
            // A left button that is no longer held means the release happened elsewhere, so the
            // stale press is dropped before hover is worked out.
            if (Control.MouseButtons != MouseButtons.Left && m_pressedButton != null)
            {
                m_pressedButton.Pressed = false;
                m_pressedButton = null;
            }
            CustomCaptionButton hitButton = GetButtonByHitTest((HitTest)(int)wndMsg.WParam);
            if (m_hoveredButton != hitButton && m_hoveredButton != null)
            {
                m_hoveredButton.Hovered = false;
            }
            if (m_pressedButton == null)
            {
                if (hitButton != null)
                {
                    hitButton.Hovered = true;
                }
                m_hoveredButton = hitButton;
            }
            else
            {
                m_pressedButton.Pressed = (hitButton == m_pressedButton);
            }
        }
        /// <summary>
        /// Makes the hit button the pressed one and unpresses any earlier one; a press outside the
        /// buttons sets m_pressedButton to null.
        /// </summary>
        bool OnNcLButtonDown(ref Message wndMsg)
        {
            CustomCaptionButton hitButton = GetButtonByHitTest((HitTest)(int)wndMsg.WParam);
            if (m_pressedButton != hitButton && m_pressedButton != null)
            {
                m_pressedButton.Pressed = false;
            }
            if (hitButton != null)
            {
                hitButton.Pressed = true;
            }
            m_pressedButton = hitButton;
            if (m_pressedButton != null)
            {
                wndMsg.Result = (IntPtr)1;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Fills MINMAXINFO so a maximized window covers the working area with its frame pushed
        /// just past each edge. Example: a working area of 0,0,1920x1040 with Border3DSize 2x2 and
        /// BorderSize 1x1 gives a 3x3 border, a max position of (-3,-3) and a max size of
        /// 1926x1046.
        /// </summary>
        bool CalculateMaxSize(ref Message wndMsg)
        {
            if (!m_fullScreen)
            {
                MINMAXINFO minmaxInfo = (MINMAXINFO)wndMsg.GetLParam(typeof(MINMAXINFO));

                Rectangle workingArea = SystemInformation.WorkingArea;

                Size border = SystemInformation.Border3DSize;
                border = new Size(border.Width + SystemInformation.BorderSize.Width,
                    SystemInformation.Border3DSize.Height + SystemInformation.BorderSize.Height);

                minmaxInfo.ptMaxPosition.X = workingArea.Left - border.Width;
                minmaxInfo.ptMaxPosition.Y = workingArea.Top - border.Height;

                minmaxInfo.ptMaxSize.X = workingArea.Width + border.Width * 2;
                minmaxInfo.ptMaxSize.Y = workingArea.Height + border.Height * 2;
                // Adds the caption height to the minimum tracking height, matching the strip
                // NCCALCSIZE takes from the client area.
                minmaxInfo.ptMinTrackSize.Y += CaptionHeight;

                // The form's own MaximumSize and MinimumSize, when set, only tighten these limits:
                // the smaller maximum and the larger minimum win.
                if (!m_parentForm.MaximumSize.IsEmpty)
                {
                    minmaxInfo.ptMaxSize.X = Math.Min(minmaxInfo.ptMaxSize.X, m_parentForm.MaximumSize.Width);
                    minmaxInfo.ptMaxSize.Y = Math.Min(minmaxInfo.ptMaxSize.Y, m_parentForm.MaximumSize.Height);
                    minmaxInfo.ptMaxTrackSize.X = Math.Min(minmaxInfo.ptMaxTrackSize.X, m_parentForm.MaximumSize.Width);
                    minmaxInfo.ptMaxTrackSize.Y = Math.Min(minmaxInfo.ptMaxTrackSize.Y, m_parentForm.MaximumSize.Height);
                }
                if (!m_parentForm.MinimumSize.IsEmpty)
                {
                    minmaxInfo.ptMinTrackSize.X = Math.Max(minmaxInfo.ptMinTrackSize.X, m_parentForm.MinimumSize.Width);
                    minmaxInfo.ptMinTrackSize.Y = Math.Max(minmaxInfo.ptMinTrackSize.Y, m_parentForm.MinimumSize.Height);
                }

                // Writes the struct back into the message's memory; since true is returned, the
                // default handler does not run and overwrite it.
                Marshal.StructureToPtr(minmaxInfo, wndMsg.LParam, true);
                wndMsg.Result = IntPtr.Zero;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears WS_BORDER from the window style; a title bar needs both bits of WS_CAPTION, so
        /// this removes the system caption. SWP_FRAMECHANGED makes Windows recompute the frame, and
        /// the -1 position and size values are ignored because of SWP_NOMOVE and SWP_NOSIZE.
        /// </summary>
        void UpdateStyle()
        {
            const int WS_BORDER = 0x00800000;
            int style = Win32API.GetWindowLong(Handle, GWLIndex.GWL_STYLE);

            // Does nothing when the bit is already clear, so the STYLECHANGED sent by
            // SetWindowLong ends here instead of setting the style again.
            if ((style & WS_BORDER) != 0)
            {
                style &= ~WS_BORDER;

                Win32API.SetWindowLong(m_parentForm.Handle, GWLIndex.GWL_STYLE, style);
                Win32API.SetWindowPos(m_parentForm.Handle, IntPtr.Zero, -1, -1, -1, -1, 
                    (uint)(SWPFlag.SWP_FRAMECHANGED | SWPFlag.SWP_NOACTIVATE | SWPFlag.SWP_NOREDRAW 
                    | SWPFlag.SWP_NOMOVE | SWPFlag.SWP_NOSIZE | SWPFlag.SWP_NOZORDER));
            }
        }

        /// <summary>
        /// Positions the buttons in window coordinates from the top-right corner leftwards.
        /// Example: an 800 px wide window with 4x4 borders and 36x22 caption buttons puts close at
        /// (760,4), maximize at (724,4) and minimize at (688,4).
        /// </summary>
        void UpdateCaption()
        {
            // Buttons are created once; the PropertyChanged subscription makes later changes of
            // Pressed or Hovered repaint the caption.
            if (m_captionButton.Count == 0)
            {
                m_captionButton.Add(new CustomCaptionButton(HitTest.HTCLOSE));
                m_captionButton.Add(new CustomCaptionButton(HitTest.HTMAXBUTTON));
                m_captionButton.Add(new CustomCaptionButton(HitTest.HTMINBUTTON));
                foreach (CustomCaptionButton button in m_captionButton)
                {
                    button.PropertyChanged += OnCommandButtonPropertyChanged;
                }
            }

            RECT RectFirst = new RECT();
            Win32API.GetWindowRect(m_parentForm.Handle, ref RectFirst);

            Rectangle rectBound = RectFirst.ToRectangle();
            Size borders = BorderSize;
            Size captionButtonSize = CaptionButtonSize;
            // Shifts the screen rectangle to the origin, so bounds match the window-relative
            // points NonClientHitTest passes to GetButtonFromPoint and the buffer coordinates used
            // when drawing.
            rectBound.Offset(-rectBound.Left, -rectBound.Top);
            int rightX = rectBound.Right;
            Rectangle buttonSpace = new Rectangle(rightX - borders.Width - captionButtonSize.Width, rectBound.Top + borders.Height,
                captionButtonSize.Width, captionButtonSize.Height);
            foreach (CustomCaptionButton button in m_captionButton)
            {
                button.Bounds = buttonSpace;
                buttonSpace.X -= captionButtonSize.Width;
            }
        }

        /// <summary>
        /// Because of this handler, setting Pressed or Hovered in the mouse handlers repaints at
        /// once, in addition to their explicit ProcessNonClient calls.
        /// </summary>
        void OnCommandButtonPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Pressed" || e.PropertyName == "Hovered")
            {
                ProcessNonClient(true);
            }
        }

        /// <summary>
        /// Returns the first button whose bounds contain a window-relative point, or null; bounds
        /// do not overlap, since UpdateCaption steps by exactly one button width.
        /// </summary>
        CustomCaptionButton GetButtonFromPoint(Point point)
        {
            foreach (CustomCaptionButton button in m_captionButton)
            {
                if (button.Bounds.Contains(point))
                    return button;
            }
            return null;
        }

        /// <summary>
        /// Maps a hit-test code back to its button; returns null for codes that have no button,
        /// including HTRESTORE, which only appears in drawing data.
        /// </summary>
        CustomCaptionButton GetButtonByHitTest(HitTest hitTest)
        {
            foreach (CustomCaptionButton button in m_captionButton)
            {
                if (button.HitTest == hitTest)
                    return button;
            }
            return null;
        }

        /// <summary>
        /// Public entry point for a forced redraw of the frame; does nothing while custom handling
        /// is off.
        /// </summary>
        public void Invalidate()
        {
            if (IsNonClientArea)
            {
                ProcessNonClient(true);
            }
        }

        /// <summary>
        /// Draws one button as a rounded rectangle, inset 2 px on each side with a 3 px corner
        /// radius, built from four lines and four quarter arcs clockwise from the top edge. Pressed
        /// wins over hovered and hovered over disabled; an enabled idle button gets no fill, only
        /// its outline and glyph.
        /// </summary>
        void DrawCaptionButton(Graphics graphicCaption, CustomCaptionButtonData captionData,
            Rectangle rectBound)
        {
            GraphicsPath path = new GraphicsPath();
            float ox = rectBound.X + 2;
            float oy = rectBound.Y;
            float w = rectBound.Width - 4;
            float h = rectBound.Height;
            float r = 3.0F;
            bool noDraw = false;
            path.AddLine(ox + r, oy, ox + w - r * 2, oy);
            path.AddArc(ox + w - r * 2, oy, r * 2, r * 2, 270, 90);
            path.AddLine(ox + w, oy + r, ox + w, oy + h - r * 2);
            path.AddArc(ox + w - r * 2, oy + h - r * 2, r * 2, r * 2, 0, 90);
            path.AddLine(ox + w - r * 2, oy + h, ox + r, oy + h);
            path.AddArc(ox, oy + h - r * 2, r * 2, r * 2, 90, 90);
            path.AddLine(ox, oy + h - r * 2, ox, oy + r);
            path.AddArc(ox, oy, r * 2, r * 2, 180, 90);
            path.CloseFigure();
            
            //gradient color and backgrond color resource is begining
            LinearGradientBrush backBrush = new LinearGradientBrush(rectBound, Color.SkyBlue, Color.White,
                LinearGradientMode.Vertical);

            Pen p1 = new Pen(Color.Empty);
            if (captionData.Pressed)
            {
                ColorBlend cb = new ColorBlend(3);
                // The white band sits nearer the top for a pressed button (0.2) than for a hovered
                // (0.4) or disabled (0.5) one.
                cb.Positions = new[] { 0, 0.2f, 1 };
                //used to gradient color when mouse button pressed
                cb.Colors = new[] { Color.SkyBlue, Color.White, Color.SkyBlue };
                backBrush.InterpolationColors = cb;
                p1 = new Pen(Color.White);
            }
            else if (captionData.Hovered)
            {
                ColorBlend cb = new ColorBlend(3);
                cb.Positions = new[] { 0, 0.4f, 1 };
                //used to gradient color when hovered
                cb.Colors = new[] { Color.LightSkyBlue, Color.White, Color.LightSkyBlue };
                backBrush.InterpolationColors = cb;
                p1 = new Pen(Color.White);
            }
            else if (!captionData.Enabled)
            {
                ColorBlend cb = new ColorBlend(3);
                cb.Positions = new[] { 0, 0.5f, 1 };
                //used to gradient color when disabled
                cb.Colors = new[] { Color.LightGray, Color.White, Color.LightGray };
                backBrush.InterpolationColors = cb;
                p1 = new Pen(Color.White);
            }
            else
            {
                noDraw = true;
            }

            if (!noDraw)
            {
                graphicCaption.FillPath(backBrush,path);
            }

            graphicCaption.DrawPath(p1, path);
            backBrush.Dispose();
            path.Dispose();
            //gradient color and backgrond color resource is ending

            p1.Dispose();

            // The glyph is drawn in the button shrunk by 12 px left and right and 6 px top and
            // bottom; for a 36x22 button that is a 12x10 area at offset (12,6).
            rectBound.Inflate(-12, -6);
            // Restore is the fallback glyph for any code not matched below.
            Image icon = Resources.Caption_Restore;
            if (captionData.HitTest == HitTest.HTMAXBUTTON)
            {
                icon = Resources.Caption_Maximum;
            }
            else if (captionData.HitTest == HitTest.HTMINBUTTON)
            {
                icon = Resources.Caption_Minimum;
            }
            else if (captionData.HitTest == HitTest.HTCLOSE)
            {
                icon = Resources.Caption_Close;
            }
            else if (captionData.HitTest == HitTest.HTRESTORE)
            {
                icon = Resources.Caption_Restore;
            }
            graphicCaption.DrawImage(icon, rectBound);
        }
        /// <summary>
        /// Draws the window border
        /// </summary>
        /// <param name="graphicBorder"></param>
        /// <param name="borderRect"></param>
        void DrawBorder(Graphics graphicBorder, Rectangle borderRect)
        {
            // Fills the left, bottom and right frame strips with the caption colour (the top is
            // covered by the caption bar), then outlines the window in gray.
            int ox = borderRect.X;
            int oy = borderRect.Y;
            int w = borderRect.Width;
            int h = borderRect.Height;
            
            SolidBrush backBrush = new SolidBrush(m_backColor);
            Pen p = new Pen(Color.Gray);

            graphicBorder.FillRectangle(backBrush, ox, oy, BorderSize.Width, h);
            graphicBorder.FillRectangle(backBrush, ox + BorderSize.Width, oy + h - BorderSize.Height,
                w - BorderSize.Width, BorderSize.Height);
            graphicBorder.FillRectangle(backBrush, ox + w - BorderSize.Width, oy,
                BorderSize.Width, oy + h - BorderSize.Height);

            // DrawRectangle covers width+1 by height+1 pixels, so shrinking by one keeps the
            // outline inside the window.
            borderRect.Width -= 1;
            borderRect.Height -= 1;
            graphicBorder.DrawRectangle(p, borderRect);

            backBrush.Dispose();
            p.Dispose();
        }
        /// <summary>
        /// Paints into skinData.Graphics, the off-screen buffer, in window coordinates from (0,0):
        /// caption bar, icon, buttons, text, then the border last so it lies on top. Returns false
        /// only when the form is gone.
        /// </summary>
        bool DrawNonClient(CustomSkinData skinData)
        {
            if (m_parentForm == null)
                return false;
            bool maxState = m_parentForm.WindowState == FormWindowState.Maximized;
            Rectangle captionRect = skinData.Bounds;
            captionRect.Location = Point.Empty;
            Rectangle rectBound = captionRect;      
            Size borders = skinData.Borders;
            // The caption bar spans the top border plus the caption height; 4 px borders and a 23
            // px caption give a 27 px bar.
            rectBound.Height = borders.Height + skinData.CaptionHeight;

            Rectangle iconTextRect = rectBound;
            iconTextRect.Inflate(-borders.Width, 0);
            iconTextRect.Y += borders.Height;
            iconTextRect.Height -= borders.Height;

            #region Draw caption bar
            SolidBrush backBrush = new SolidBrush(m_backColor);
            skinData.Graphics.FillRectangle(backBrush, rectBound);
            backBrush.Dispose();
            #endregion

            #region Draw icon and text
            if (m_parentForm.Icon != null)
            {
                iconTextRect.Size = skinData.IconSize;
                Icon icon = new Icon(m_parentForm.Icon, skinData.IconSize);
                // Centres the small icon vertically in the caption bar, then moves the text start
                // to the icon's right edge.
                iconTextRect.Y = rectBound.Y + (rectBound.Height - iconTextRect.Height) / 2;
                skinData.Graphics.DrawIcon(icon, iconTextRect);
                rectBound.X = iconTextRect.Right;
                iconTextRect.Width -= iconTextRect.Right;
                icon.Dispose();
            }
            #endregion

            #region Draw caption button
            foreach (CustomCaptionButtonData caption in skinData.CaptionButtons)
            {
                // Only the copied button data is switched to HTRESTORE, so the restore glyph is
                // drawn while the real button keeps HTMAXBUTTON for hit-testing and clicks.
                if (caption.HitTest == HitTest.HTMAXBUTTON)
                {
                    if (maxState)
                    {
                        caption.HitTest = HitTest.HTRESTORE;
                    }
                }
                DrawCaptionButton(skinData.Graphics, caption, caption.Bounds);
            }
            #endregion

            #region Draw text
            if (!String.IsNullOrEmpty(skinData.Text))
            {
                if (!rectBound.IsEmpty)
                {
                    TextFormatFlags flag = TextFormatFlags.VerticalCenter;
                 
                    Font font = SystemFonts.CaptionFont;
                    // Text is vertically centred in the caption bar and drawn black while active,
                    // gray otherwise.
                    TextRenderer.DrawText(skinData.Graphics,
                        skinData.Text, font, rectBound, skinData.Active ? Color.Black : Color.Gray, flag);
                    font.Dispose();
                }
            }
            #endregion

            #region Draw border
            DrawBorder(skinData.Graphics, captionRect);
            #endregion

            skinData.Graphics.ResetClip();
            return true;
        }
        /// <summary>
        /// Sets the form's Region to a rectangle one pixel larger than the given size in each
        /// direction, measured from the window's top-left corner; called with the current or
        /// upcoming window size from several messages.
        /// </summary>
        void ResetRegion(Size size)
        {
            
            if (m_parentForm == null)
            {
                return;
            }

            IntPtr hRgn = Win32API.CreateRectRgn(0, 0, size.Width + 1, size.Height + 1);

            Region rgn = Region.FromHrgn(hRgn);
            m_parentForm.Region = rgn;

            rgn.ReleaseHrgn(hRgn);
        }
        /// <summary>
        /// Paints the whole non-client frame through a window DC whose clip excludes the client
        /// rectangle, so client content is not painted over. The buffer is redrawn only when
        /// invalidateBuffer is true or a new buffer was allocated; otherwise the existing buffer is
        /// just copied out. Returns whether drawing completed.
        /// </summary>
        bool ProcessNonClient(bool invalidateBuffer)
        {
            if (!IsNonClientArea)
                return false;
            
            bool handled = false;
            IntPtr hDc = IntPtr.Zero;
            Graphics dcGraphic = null;
            Region rgnNonClient = null;
            IntPtr hRgnNonClient = IntPtr.Zero;
            try
            {
                // Maximized MDI children get no custom frame; clearing the cached size forces a
                // fresh buffer once custom drawing resumes.
                if (m_parentForm.MdiParent != null && m_parentForm.WindowState == FormWindowState.Maximized)
                {
                    _currentCache = Size.Empty;
                    return false;
                }
                 
                Size borders = BorderSize;
                int captionHeight = CaptionHeight;
                RECT rectFirst = new RECT();
                Win32API.GetWindowRect(m_parentForm.Handle, ref rectFirst);
                Rectangle rectBound = rectFirst.ToRectangle();
                rectBound.Offset(-rectBound.X, -rectBound.Y);
                Rectangle rectClip = rectBound;
                rgnNonClient = new Region(rectClip);
                // Example: an 800x600 window with 4x4 borders and a 23 px caption leaves a client
                // clip at (4,27) of size 792x569; everything outside it is the region painted.
                rectClip.Inflate(-borders.Width, -borders.Height);
                rectClip.Y += captionHeight;
                rectClip.Height -= captionHeight;
                #region Gets device content and create region
                // DCX_WINDOW yields a DC for the whole window, frame included, not just the client
                // area.
                hDc = Win32API.GetDCEx(m_parentForm.Handle, IntPtr.Zero, 
                    DCXFlags.DCX_WINDOW | DCXFlags.DCX_CACHE | DCXFlags.DCX_CLIPSIBLINGS);
                dcGraphic = Graphics.FromHdc(hDc);
                rgnNonClient.Exclude(rectClip);
                hRgnNonClient = rgnNonClient.GetHrgn(dcGraphic);
                Win32API.SelectClipRgn(hDc, hRgnNonClient);
                #endregion
                #region Create buffered graphic and initialize
                // A size change always forces a redraw, since a newly allocated buffer holds no
                // drawing yet.
                if (m_bufferGraphic == null || _currentCache != rectBound.Size)
                {
                    if (m_bufferGraphic != null)
                    {
                        m_bufferGraphic.Dispose();
                    }
                    m_bufferGraphic = m_bufferContext.Allocate(dcGraphic, 
                        new Rectangle(0, 0, rectBound.Width, rectBound.Height));
                    _currentCache = rectBound.Size;
                    invalidateBuffer = true;
                }
                #endregion
                if (invalidateBuffer)
                {
                    // Each button's state is copied into data objects, so drawing works from
                    // copies and may alter them, as DrawNonClient does for the maximize glyph.
                    CustomSkinData skin = new CustomSkinData(m_bufferGraphic.Graphics, rectBound);
                    skin.Borders = borders;
                    skin.CaptionHeight = captionHeight;
                    skin.Active = m_isActive;
                    skin.IconSize = SystemInformation.SmallIconSize;
                    skin.Text = m_parentForm.Text;
                    if (m_captionButton.Count > 0)
                    {
                        skin.CaptionButtons = new CustomCaptionButtonData[m_captionButton.Count];
                        for (int i = 0; i < m_captionButton.Count; ++i)
                        {
                            CustomCaptionButton button = m_captionButton[i];
                            CustomCaptionButtonData data = new CustomCaptionButtonData(m_bufferGraphic.Graphics,
                                button.Bounds);
                            data.Pressed = button.Pressed;
                            data.Hovered = button.Hovered;
                            data.Enabled = button.Enabled;
                            data.HitTest = button.HitTest;
                            skin.CaptionButtons[i] = data;
                        }
                    }
                    handled = DrawNonClient(skin);
                }
                // Copies the buffer to the window even when no redraw took place.
                if (m_bufferGraphic != null)
                {
                    m_bufferGraphic.Render(dcGraphic);
                }
            }
            catch (Exception)
            {
                // Any drawing failure is swallowed and reported as not handled, so NCPAINT falls
                // back to default painting.
                handled = false;
            }
            // Except for the early MDI return, which acquires nothing, cleanup runs here whether
            // drawing succeeded or threw: the clip is deselected before the DC is released, and
            // the region's GDI handle is freed before the Region itself.
            if (hDc != IntPtr.Zero)
            {
                Win32API.SelectClipRgn(hDc, IntPtr.Zero);
                Win32API.ReleaseDC(m_parentForm.Handle, hDc);
            }
            if (rgnNonClient != null && hRgnNonClient != IntPtr.Zero)
            {
                rgnNonClient.ReleaseHrgn(hRgnNonClient);
            }
            if (rgnNonClient != null)
            {
                rgnNonClient.Dispose();                
            }
            if (dcGraphic != null)
            {
                dcGraphic.Dispose();
            }
            return handled;
        }
        /// <summary>
        /// If return true, the wndMsg's result will be set, and call DefWndProc will block.
        /// If return false, the DefWndProc will be called and WndProc receives it's result.
        /// </summary>
        /// <param name="wndMsg"></param>
        /// <returns></returns>
        bool NonClientHitTest(ref Message wndMsg)
        {
            // Returns true with a code in Result for every point except those on the sizing
            // border, where false lets the default handler report the resize edges. The checks run
            // in order: client area, then icon, then buttons, then the rest of the caption.
            if (!IsNonClientArea)
                return false;

            // LParam packs the screen X in the low word and Y in the high word, which the
            // Point(int) constructor splits.
            Point ptHit = new Point(wndMsg.LParam.ToInt32());
            Rectangle rectWindow = ScreenRect;
            Rectangle rectBound = rectWindow;
            if (rectBound.Contains(ptHit))
            {
                Size borders = BorderSize;                
                rectBound.Inflate(-borders.Width, -borders.Height);
                if (!rectBound.Contains(ptHit))
                    return false;

                Rectangle rectCaption = rectBound;
                // The caption band starts right under the top border, matching where the icon and
                // text are drawn.
                rectCaption.Height = CaptionHeight;
                if (!rectCaption.Contains(ptHit))
                {
                    wndMsg.Result = (IntPtr)HitTest.HTCLIENT;
                    return true;
                }

                Rectangle rectIcon = rectCaption;
                // The small-icon square at the caption's left end answers HTSYSMENU.
                rectIcon.Size = SystemInformation.SmallIconSize;
                if (rectIcon.Contains(ptHit))
                {
                    wndMsg.Result = (IntPtr)HitTest.HTSYSMENU;
                    return true;
                }

                // Converts to window-relative coordinates, the space in which UpdateCaption lays
                // out button bounds.
                Point pt = new Point(ptHit.X - rectWindow.X, ptHit.Y - rectWindow.Y);
                CustomCaptionButton button = GetButtonFromPoint(pt);

                if (button != null)
                {
                    wndMsg.Result = (IntPtr)button.HitTest;
                    return true;
                }

                // Any other caption point reports HTCAPTION, so the default handler lets the user
                // drag the window.
                wndMsg.Result = (IntPtr)(HitTest.HTCAPTION);
                return true;
            }
            // Points outside the window report HTNOWHERE.
            wndMsg.Result = (IntPtr)HitTest.HTNOWHERE;
            return true;
        }
        /// Returns: 
        ///      true: the close button was released and the form was closed
        ///      false: otherwise
        bool OnNcLButtonUp(Message wndMsg)
        {
            // Acts only when a press began on a caption button and the button under the release is
            // still shown pressed; OnNcMouseMove keeps that true only for the originally pressed
            // button while the cursor is over it.
            if (!IsNonClientArea)
                return false;

            if (m_pressedButton != null)
            {
                CustomCaptionButton button = GetButtonByHitTest((HitTest)(int)wndMsg.WParam);
                if (button == null)
                {
                    return false;
                }
                if (button.Pressed)
                {
                    switch (button.HitTest)
                    {
                        case HitTest.HTMINBUTTON:
                            // The minimize button toggles between minimized and normal.
                            m_parentForm.WindowState = m_parentForm.WindowState == FormWindowState.Minimized ?
                                FormWindowState.Normal : FormWindowState.Minimized;          
                            break;
                        case HitTest.HTMAXBUTTON:
                            // The maximize button toggles between maximized and normal; from
                            // minimized it maximizes.
                            if (m_parentForm.WindowState == FormWindowState.Maximized)
                            {
                                m_parentForm.WindowState = FormWindowState.Normal;
                            }
                            else if (m_parentForm.WindowState == FormWindowState.Normal || 
                                m_parentForm.WindowState == FormWindowState.Minimized)
                            {
                                m_parentForm.WindowState = FormWindowState.Maximized;
                            }
                            break;
                        case HitTest.HTCLOSE:
                            {
                                // Returns right after Close; the press state is not cleared on
                                // this path.
                                m_parentForm.Close();
                                return true;
                            }
                    }
                }
                // For any other release over a caption button, pressed or not, press and hover are
                // cleared, which repaints the caption through PropertyChanged.
                m_pressedButton.Pressed = false;
                m_pressedButton.Hovered = false;
                m_pressedButton = null;
            }
            return false;
        }
        #endregion
    }
}
