/*
 * Draws a vertical scroll bar from bitmap resources and turns mouse input into an integer Value in
 * Minimum..Maximum. Each paint stretches a track image over the control, then builds the thumb
 * from top, middle and bottom slices plus a centered grip. The slices come from a pressed, hover
 * or normal image set. Thumb height comes from the client height relative to ContentHeight.
 * Dragging runs through shared fields: OnMouseDown records the grab offset, OnMouseMove stores the
 * pointer Y that the next paint uses to place the thumb, and OnMouseUp clears that state. Clicks
 * on the track page the value up or down, and the wheel works only through GetMouseWheel; each
 * path goes through SetValue and the Value setter, which raises ValueChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HDVC.Forms.Common;
using HDVC.Properties;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace HDVC.CustomControl
{
    public class CustomScrollBar : Control
    {
        #region Variables
        /// <summary>
        /// Thumb bounds from the most recent paint; hit tests and the drag-to-value calculation
        /// read this, so they see the thumb where it was last drawn.
        /// </summary>
        private Rectangle m_rectThumb;
        /// <summary>
        /// Pointer Y during a drag, or 0 when no drag is active. A nonzero value makes the paint
        /// place the thumb at the pointer instead of at the position derived from Value, so a drag
        /// at exactly Y = 0 falls back to the value-derived position.
        /// </summary>
        private int m_value_raw;
        private int m_mininum;
        private bool m_mouseInThumb;
        /// <summary>
        /// Total content height, used as a divisor for the thumb size; it has to be set to a
        /// positive value before the control paints.
        /// </summary>
        private int m_contentHeight;
        private bool m_scrollbarStatusDisable;
        private Image m_trackBarImage;
        private Image m_gripImage;

        private ImageList m_normalThumbarImage;
        private ImageList m_focusThumbarImage;
        private ImageList m_selectThumbarImage;

        public event EventHandler ValueChanged;

        public int MinThumbarSize { set { m_minThumbarSize = value; } }
        public Size GripSize { set { m_gripSize = value; } }

        public int ContentHeight { set { m_contentHeight = value; } }

        public int Value
        {
            get { return m_value; }
            set
            {
                // An assignment is stored only if it lies within Minimum..Maximum and differs from
                // the current value. Otherwise it is ignored without an error.
                if (value >= m_mininum && value <= m_maximum && m_value != value)
                {
                    m_value = value;
                    if (ValueChanged != null)
                    {
                        ValueChanged.Invoke(this, new EventArgs());
                    }
                    Invalidate();
                }
            }
        }

        public int Minimum
        {
            get { return m_mininum; }
            // Accepted only below Maximum. A raised minimum pulls the current value up and raises
            // ValueChanged directly, not through the Value setter.
            set
            {
                if (value < m_maximum)
                {
                    m_mininum = value;

                    if (m_value < m_mininum)
                    {
                        m_value = m_mininum;
                        if (ValueChanged != null)
                        {
                            ValueChanged.Invoke(this, new EventArgs());
                        }
                    }

                    Invalidate();
                }
            }
        }

        public int Maximum
        {
            get { return m_maximum; }
            // Mirror of Minimum: accepted only above Minimum, and a value above the new maximum is
            // pulled down to it.
            set
            {
                if (value > m_mininum)
                {
                    m_maximum = value;

                    if (m_value > m_maximum)
                    {
                        m_value = m_maximum;
                        if (ValueChanged != null)
                        {
                            ValueChanged.Invoke(this, new EventArgs());
                        }
                    }

                    Invalidate();
                }
            }
        }

        public int SmallChange
        {
            get { return m_smallChange; }
            set { m_smallChange = value; }
        }

        public int LargeChange
        {
            get { return m_largeChange; }
            set { m_largeChange = value; }
        }

        /// <summary>
        /// Blocks dragging and wheel scrolling; clicks on the track still page the value in
        /// OnMouseUp.
        /// </summary>
        public bool DisbaleTracbar
        {
            get { return m_scrollbarStatusDisable; }
            set { m_scrollbarStatusDisable = value; Invalidate(); }
        }

        private int m_minThumbarSize = 50;
        /// <summary>
        /// Thumb height, recomputed on every paint; this default applies only until the first
        /// paint.
        /// </summary>
        private int m_sizeThumb = 51;
        private int m_value = 20;
        private int m_maximum = 100;
        private int m_smallChange = 1;
        private int m_largeChange = 5;
        /// <summary>
        /// Distance from the thumb top to the point where the drag grabbed it, so the thumb keeps
        /// that offset under the pointer.
        /// </summary>
        private int m_startPostion;
        private Size m_gripSize = new Size(20, 20);
        /// <summary>
        /// Height of the top and bottom end-cap slices of the thumb; the middle slice stretches to
        /// fill the rest.
        /// </summary>
        private int m_thumbarTopBottomSize = 20;
        #endregion

        #region Constructor
        public CustomScrollBar(int min, int max, int value)
        {
            // Double buffering, with all painting done in WM_PAINT, lets OnPaint redraw the whole
            // control each time without flicker.
            this.SetStyle(ControlStyles.UserPaint |
   ControlStyles.ResizeRedraw |
   ControlStyles.Selectable |
   ControlStyles.UserMouse |
   ControlStyles.SupportsTransparentBackColor |
   ControlStyles.AllPaintingInWmPaint |
   ControlStyles.OptimizedDoubleBuffer, true);

            // Stored as given, without the range checks that the property setters apply.
            m_mininum = min;
            m_maximum = max;
            m_value = value;

            //Bitmap setting 
            m_focusThumbarImage = new ImageList();
            // Each set holds the top, middle and bottom thumb slices at indices 0, 1 and 2, and
            // DrawThumbar relies on that order.
            m_focusThumbarImage.Images.Add(Resources.scroll_2_a);
            m_focusThumbarImage.Images.Add(Resources.scroll_2_b);
            m_focusThumbarImage.Images.Add(Resources.scroll_2_c);

            m_normalThumbarImage = new ImageList();
            m_normalThumbarImage.Images.Add(Resources.scroll_1_a);
            m_normalThumbarImage.Images.Add(Resources.scroll_1_b);
            m_normalThumbarImage.Images.Add(Resources.scroll_1_c);

            m_selectThumbarImage = new ImageList();
            m_selectThumbarImage.Images.Add(Resources.scroll_3_a);
            m_selectThumbarImage.Images.Add(Resources.scroll_3_b);
            m_selectThumbarImage.Images.Add(Resources.scroll_3_c);

            m_gripImage = Resources.scroll_4_e;
            m_trackBarImage = Resources.scroll_5_d;
        }

        public CustomScrollBar()
            : this(0, 100, 0)
        {
        }

        #endregion Constructor

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawScrollBar(e);
        }

        private void DrawTrackBar(Graphics graphic, Rectangle rect)
        {
            // rect is a copy, so changing it does not affect the caller. The track image is drawn
            // 5 pixels above the top, 15 pixels taller and 12 pixels wider than the client area.
            rect.Y = -5;
            rect.Height += 15;

            rect.Width += 12;
            
            graphic.DrawImage(m_trackBarImage, rect);
        }

        private void DrawThumbar(Graphics graphic, Rectangle rect)
        {
            Rectangle rectTemp = rect;

            Rectangle topRect;
            Rectangle middleRect;
            Rectangle bottomRect;

            Rectangle gripRect = rectTemp;
            topRect = rectTemp;
            middleRect = rectTemp;
            bottomRect = rectTemp;

            // For a thumb 50 pixels tall at Y=30, the top slice covers 30..50, the middle 50..60
            // and the bottom 60..80.
            topRect.Height = m_thumbarTopBottomSize;
            bottomRect.Height = m_thumbarTopBottomSize;


            middleRect.Y += m_thumbarTopBottomSize;
            middleRect.Height = rect.Height - m_thumbarTopBottomSize * 2;

            bottomRect.Y = middleRect.Bottom;
            // Centers the grip vertically: a 50-pixel thumb with a 20-pixel grip puts the grip 15
            // pixels below the thumb top.
            gripRect.Y += (gripRect.Height - m_gripSize.Height) / 2;
            gripRect.Height = m_gripSize.Height;

            
            ImageAttributes imageAttribute = new ImageAttributes();
            // Sets how pixels beyond the source edges are sampled when the slices are stretched
            // into their target rectangles.
            imageAttribute.SetWrapMode(WrapMode.TileFlipY);

            // The pressed image set takes priority over hover, and hover over normal.
            if (Capture)
            {
                graphic.DrawImage(m_selectThumbarImage.Images[0], topRect, 0, 0, m_selectThumbarImage.Images[0].Width, m_selectThumbarImage.Images[0].Height, GraphicsUnit.Pixel, imageAttribute);
                graphic.DrawImage(m_selectThumbarImage.Images[1], middleRect, 0, 0, m_selectThumbarImage.Images[1].Width, m_selectThumbarImage.Images[1].Height, GraphicsUnit.Pixel, imageAttribute);
                graphic.DrawImage(m_selectThumbarImage.Images[2], bottomRect, 0, 0, m_selectThumbarImage.Images[2].Width, m_selectThumbarImage.Images[2].Height, GraphicsUnit.Pixel, imageAttribute);
            }
            else if (m_mouseInThumb)
            {
                graphic.DrawImage(m_focusThumbarImage.Images[0], topRect, 0, 0, m_focusThumbarImage.Images[0].Width, m_focusThumbarImage.Images[0].Height, GraphicsUnit.Pixel, imageAttribute);
                graphic.DrawImage(m_focusThumbarImage.Images[1], middleRect, 0, 0, m_focusThumbarImage.Images[1].Width, m_focusThumbarImage.Images[1].Height, GraphicsUnit.Pixel, imageAttribute);
                graphic.DrawImage(m_focusThumbarImage.Images[2], bottomRect, 0, 0, m_focusThumbarImage.Images[2].Width, m_focusThumbarImage.Images[2].Height, GraphicsUnit.Pixel, imageAttribute);                
            }
            else 
            {
                graphic.DrawImage(m_normalThumbarImage.Images[0], topRect, 0, 0, m_normalThumbarImage.Images[0].Width, m_normalThumbarImage.Images[0].Height, GraphicsUnit.Pixel, imageAttribute);
                graphic.DrawImage(m_normalThumbarImage.Images[1], middleRect, 0, 0, m_normalThumbarImage.Images[1].Width, m_normalThumbarImage.Images[1].Height, GraphicsUnit.Pixel, imageAttribute);
                graphic.DrawImage(m_normalThumbarImage.Images[2], bottomRect, 0, 0, m_normalThumbarImage.Images[2].Width, m_normalThumbarImage.Images[2].Height, GraphicsUnit.Pixel, imageAttribute);
            }

            // Shrinks the grip to its set width and centers it: a width of 28 with a 20-pixel grip
            // inflates by -4, giving x+4 and width 20.
            gripRect.Inflate(-(gripRect.Width - m_gripSize.Width) / 2, 0);

            graphic.DrawImage(m_gripImage, gripRect);
        }

        private void DrawScrollBar(PaintEventArgs e)
        {
            // Thumb height is proportional to the visible share of the content. For example, a
            // 200-pixel control with 800 content gives 200/800*200-5 = 45, which is raised to the
            // 50 minimum.
            m_sizeThumb = Convert.ToInt32((float)ClientRectangle.Height / (float)m_contentHeight * ClientRectangle.Height) - 5;
            if (m_sizeThumb < m_minThumbarSize)
            {

                m_sizeThumb = m_minThumbarSize;
            }

            // Maps Value linearly onto the free track. With height 200, thumb 50, range 0..100 and
            // value 20, the top is 20*150/100 = 30.
            int value = (m_value - m_mininum) * (ClientRectangle.Height - m_sizeThumb) / (m_maximum - m_mininum);
            int valueProcess = m_value_raw - m_startPostion;

            // While dragging, the thumb follows the pointer minus the grab offset. Either way, the
            // top is clamped to 0..Height+2-thumb.
            int thumbarTopPosition = m_value_raw != 0 ? valueProcess : value;
            thumbarTopPosition = thumbarTopPosition < 0 ? 0 : thumbarTopPosition;
            thumbarTopPosition = thumbarTopPosition > ClientRectangle.Height + 2 - m_sizeThumb ? ClientRectangle.Height + 2 - m_sizeThumb : thumbarTopPosition;

            m_rectThumb = new Rectangle(0,thumbarTopPosition, ClientRectangle.Width, m_sizeThumb);

            // Narrows the thumb by one pixel on each side.
            m_rectThumb.Inflate(-1, 0);

            DrawTrackBar(e.Graphics, ClientRectangle);
            DrawThumbar(e.Graphics, m_rectThumb);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_mouseInThumb = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);

                if (e.Button == MouseButtons.Left)
                {
                    // The offset is recorded even when the press misses the thumb; it only takes
                    // effect once a drag is captured.
                    m_startPostion = e.Location.Y - m_rectThumb.Top;
                    // Capture is taken only when the press lands on the thumb. A press elsewhere
                    // leaves Capture false, so OnMouseUp treats it as a page click.
                    Capture = m_mouseInThumb = m_rectThumb.Contains(e.Location);

                    Invalidate();
                }
            }
            catch (Exception ex)
            {
                // Logs the failure, tagged with namespace/class/method, and swallows it.
                string strMethodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(strMethodName + " Error message " + ex.Message);
                return;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Capture && e.Button == MouseButtons.Left && !m_scrollbarStatusDisable)
            {
                m_mouseInThumb = m_rectThumb.Contains(e.Location);

                int curentPosition = e.Location.Y;
                int clienPosition = m_rectThumb.Top;

                // Uses the thumb top from the last paint, so the value trails the pointer by one
                // move. With height 200 and thumb 50 the divisor is 145, so a top of 72 gives
                // 100*72/145 = 49.
                int setValue = m_mininum + (m_maximum - m_mininum) * clienPosition / (ClientRectangle.Height - m_sizeThumb - 5);

                // Storing the pointer Y before Invalidate moves the thumb on the next paint, and
                // that paint refreshes m_rectThumb for the following move.
                m_value_raw = curentPosition;
                Invalidate();

                SetValue(setValue);
            }
            else
            {
                // Any move that is not a drag sets the hover state, so the hover images show
                // wherever the pointer is over the control.
                m_mouseInThumb = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!Capture)
            {
                int mouseY = e.Location.Y;
                // One page is one thumb height of track. Height 200 with a 50-pixel thumb gives 4
                // pages, so over a 0..100 range each click steps 25.
                int pageCount = ClientRectangle.Height / m_sizeThumb;
                pageCount = pageCount < 1 ? 1 : pageCount;
                int stepChange = (m_maximum - m_mininum) / pageCount;
                stepChange = stepChange < 1 ? 1 : stepChange;

                int setValue = Value;

                if (m_rectThumb.Top > mouseY)
                {
                    setValue = Value - stepChange;
                }
                else if (m_rectThumb.Bottom < mouseY)
                {
                    setValue = Value + stepChange;
                }

                SetValue(setValue);
            }
            // Clearing the pointer position and offset returns the thumb to the value-derived
            // position on the next paint.
            Capture = false;
            m_value_raw = 0;
            m_startPostion = 0;
            m_mouseInThumb = m_rectThumb.Contains(e.Location);
            Invalidate();
        }

        /// <summary>
        /// Wheel entry point called from outside, since OnMouseWheel is empty; base.OnMouseWheel
        /// still raises the MouseWheel event for subscribers.
        /// </summary>
        public void GetMouseWheel(MouseEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            base.OnMouseWheel(e);
            if (!m_scrollbarStatusDisable)
            {
                // Delta is divided by 120 first, so a delta under one notch gives 0. One notch up
                // (120) over a 0..100 range with LargeChange 5 moves the value down by 20.
                int newState = e.Delta / 120 * (m_maximum - m_mininum) / m_largeChange;
                SetValue(m_value - newState);
            }
        }

        /// <summary>
        /// Left empty so wheel messages sent straight to the control do nothing.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        { }

        /// <summary>
        /// Clamps to Minimum..Maximum before going through the Value setter, so a step past either
        /// end lands on that end instead of being dropped.
        /// </summary>
        private void SetValue(int val)
        {
            if (val < m_mininum)
            {
                Value = m_mininum;
            }
            else if (val > m_maximum)
            {
                Value = m_maximum;
            }
            else
            {
                Value = val;
            }
        }
    }
}
