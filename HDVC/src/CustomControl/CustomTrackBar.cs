using System;
using System.Drawing;
using System.Windows.Forms;

namespace HDVC.CustomControl
{
    /// <summary>
    /// Slider drawn from thumb images (normal, focus, pressed, grayout) over a bar BarWidth pixels
    /// thick. A vertical slider has Maximum at the top. The thumb is dragged with the left
    /// button; a press on the bar beside the thumb moves it by LargeChange, the wheel by
    /// SmallChange. While DisbaleTracbar is set the thumb shows GrayoutImage and ignores the
    /// mouse; Value can still be set from code. Every change of Value raises ValueChanged.
    /// </summary>
    public class CustomTrackBar : Control
    {
        private int m_minimum = 0;
        private int m_maximum = 100;
        private int m_value = 0;
        private int m_smallChange = 1;
        private int m_largeChange = 5;
        private int m_barWidth = 5;
        private int m_thumbSize = 20;
        private Orientation m_orientation = Orientation.Horizontal;
        private bool m_disable;

        private Image m_normalImage;
        private Image m_focusImage;
        private Image m_pressedImage;
        private Image m_grayoutImage;

        private bool m_mouseInThumb;
        private bool m_dragging;
        // Distance from the thumb's start edge to the point where it was grabbed.
        private int m_dragOffset;

        // Thumb travel: the thumb's start edge runs from m_trackStart to m_trackStart + m_trackLength.
        private int m_trackStart;
        private int m_trackLength;

        public event EventHandler ValueChanged;

        public CustomTrackBar()
        {
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.Selectable |
                ControlStyles.UserMouse |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            UpdateTrackBarRegion();
        }

        #region Properties
        public int Minimum
        {
            get { return m_minimum; }
            set
            {
                m_minimum = value;
                if (m_maximum < m_minimum)
                    m_maximum = m_minimum;
                if (m_value < m_minimum)
                    Value = m_minimum;
                Invalidate();
            }
        }

        public int Maximum
        {
            get { return m_maximum; }
            set
            {
                m_maximum = value;
                if (m_minimum > m_maximum)
                    m_minimum = m_maximum;
                if (m_value > m_maximum)
                    Value = m_maximum;
                Invalidate();
            }
        }

        /// <summary>
        /// Clamped to Minimum..Maximum. ValueChanged is raised only when the value changes.
        /// </summary>
        public int Value
        {
            get { return m_value; }
            set
            {
                if (value < m_minimum)
                    value = m_minimum;
                if (value > m_maximum)
                    value = m_maximum;
                if (value == m_value)
                    return;

                m_value = value;
                Invalidate();
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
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
        /// Thickness of the bar in pixels.
        /// </summary>
        public int BarWidth
        {
            get { return m_barWidth; }
            set { m_barWidth = value; Invalidate(); }
        }

        /// <summary>
        /// Size of the square thumb in pixels. The travel is recomputed by UpdateTrackBarRegion.
        /// </summary>
        public int ThumbSize
        {
            get { return m_thumbSize; }
            set { m_thumbSize = value; }
        }

        public Orientation Orientation
        {
            get { return m_orientation; }
            set { m_orientation = value; UpdateTrackBarRegion(); }
        }

        /// <summary>
        /// true disables the slider: the thumb shows GrayoutImage and the mouse is ignored.
        /// </summary>
        public bool DisbaleTracbar
        {
            get { return m_disable; }
            set
            {
                m_disable = value;
                if (m_disable)
                {
                    m_dragging = false;
                    Capture = false;
                }
                Invalidate();
            }
        }

        public Image NormalImage
        {
            get { return m_normalImage; }
            set { m_normalImage = value; Invalidate(); }
        }

        public Image FocusImage
        {
            get { return m_focusImage; }
            set { m_focusImage = value; Invalidate(); }
        }

        public Image PressedImage
        {
            get { return m_pressedImage; }
            set { m_pressedImage = value; Invalidate(); }
        }

        public Image GrayoutImage
        {
            get { return m_grayoutImage; }
            set { m_grayoutImage = value; Invalidate(); }
        }
        #endregion

        /// <summary>
        /// Recomputes the thumb travel from the current size, orientation and ThumbSize. Callers
        /// run it after changing those, and the control repaints with the new layout.
        /// </summary>
        public void UpdateTrackBarRegion()
        {
            int length = (m_orientation == Orientation.Vertical) ? ClientSize.Height : ClientSize.Width;

            m_trackStart = 0;
            m_trackLength = length - m_thumbSize;
            if (m_trackLength < 0)
                m_trackLength = 0;

            Invalidate();
        }

        #region Layout
        /// <summary>
        /// Offset of the thumb's start edge along the travel for a value. Vertical sliders put
        /// Maximum at the top.
        /// </summary>
        private int ValueToPosition(int value)
        {
            int range = m_maximum - m_minimum;
            if (range <= 0)
                return m_trackStart;

            int offset = (int)((long)(value - m_minimum) * m_trackLength / range);
            if (m_orientation == Orientation.Vertical)
                offset = m_trackLength - offset;
            return m_trackStart + offset;
        }

        private int PositionToValue(int position)
        {
            if (m_trackLength <= 0)
                return m_minimum;

            int offset = position - m_trackStart;
            if (offset < 0)
                offset = 0;
            if (offset > m_trackLength)
                offset = m_trackLength;
            if (m_orientation == Orientation.Vertical)
                offset = m_trackLength - offset;

            int range = m_maximum - m_minimum;
            return m_minimum + (int)Math.Round((double)offset * range / m_trackLength);
        }

        private Rectangle ThumbRect
        {
            get
            {
                int position = ValueToPosition(m_value);
                if (m_orientation == Orientation.Vertical)
                    return new Rectangle((ClientSize.Width - m_thumbSize) / 2, position, m_thumbSize, m_thumbSize);
                return new Rectangle(position, (ClientSize.Height - m_thumbSize) / 2, m_thumbSize, m_thumbSize);
            }
        }

        private int AxisPosition(Point point)
        {
            return (m_orientation == Orientation.Vertical) ? point.Y : point.X;
        }
        #endregion

        #region Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            Rectangle thumb = ThumbRect;
            int half = m_thumbSize / 2;
            int travelStart = m_trackStart + half;
            int travelEnd = m_trackStart + m_trackLength + half;
            int thumbCenter = ((m_orientation == Orientation.Vertical) ? thumb.Y : thumb.X) + half;

            Rectangle bar;
            Rectangle filled;
            if (m_orientation == Orientation.Vertical)
            {
                int x = (ClientSize.Width - m_barWidth) / 2;
                bar = new Rectangle(x, travelStart, m_barWidth, travelEnd - travelStart);
                // The part from the thumb down to Minimum shows the level.
                filled = new Rectangle(x, thumbCenter, m_barWidth, travelEnd - thumbCenter);
            }
            else
            {
                int y = (ClientSize.Height - m_barWidth) / 2;
                bar = new Rectangle(travelStart, y, travelEnd - travelStart, m_barWidth);
                filled = new Rectangle(travelStart, y, thumbCenter - travelStart, m_barWidth);
            }

            using (SolidBrush barBrush = new SolidBrush(Color.Gray))
            {
                g.FillRectangle(barBrush, bar);
            }
            using (SolidBrush levelBrush = new SolidBrush(m_disable ? Color.DarkGray : Color.DeepSkyBlue))
            {
                g.FillRectangle(levelBrush, filled);
            }

            // Disabled wins over pressed, pressed over hover, hover over the normal look.
            Image thumbImage = m_normalImage;
            if (m_disable)
                thumbImage = m_grayoutImage ?? m_normalImage;
            else if (m_dragging)
                thumbImage = m_pressedImage ?? m_normalImage;
            else if (m_mouseInThumb)
                thumbImage = m_focusImage ?? m_normalImage;

            if (thumbImage != null)
            {
                g.DrawImage(thumbImage, thumb);
            }
            else
            {
                using (SolidBrush thumbBrush = new SolidBrush(m_disable ? Color.DarkGray : Color.White))
                {
                    g.FillRectangle(thumbBrush, thumb);
                }
            }
        }
        #endregion

        #region Mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (m_disable || e.Button != MouseButtons.Left)
                return;

            // Focus brings the wheel messages here.
            Focus();

            Rectangle thumb = ThumbRect;
            int thumbStart = (m_orientation == Orientation.Vertical) ? thumb.Y : thumb.X;
            if (thumb.Contains(e.Location))
            {
                m_dragging = true;
                m_dragOffset = AxisPosition(e.Location) - thumbStart;
                Capture = true;
                Invalidate();
                return;
            }

            // A press beside the thumb pages toward the press, as a standard trackbar does.
            bool towardStart = AxisPosition(e.Location) < thumbStart;
            bool increase = (m_orientation == Orientation.Vertical) ? towardStart : !towardStart;
            Value = increase ? m_value + m_largeChange : m_value - m_largeChange;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (m_dragging)
            {
                Value = PositionToValue(AxisPosition(e.Location) - m_dragOffset);
                return;
            }

            bool inThumb = ThumbRect.Contains(e.Location);
            if (inThumb != m_mouseInThumb)
            {
                m_mouseInThumb = inThumb;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (m_dragging)
            {
                m_dragging = false;
                Capture = false;
                m_mouseInThumb = ThumbRect.Contains(e.Location);
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (m_mouseInThumb)
            {
                m_mouseInThumb = false;
                Invalidate();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (m_disable)
                return;

            // One notch (120) up raises the value by SmallChange.
            Value = m_value + e.Delta / 120 * m_smallChange;
        }
        #endregion
    }
}
