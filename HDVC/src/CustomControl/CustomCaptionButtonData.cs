using System.Drawing;
using HDVC.API;

namespace HDVC.CustomControl
{
    /// <summary>
    /// Drawing copy of one CustomCaptionButton's state for one paint. HitTest picks the glyph;
    /// CustomForm may change it here (maximize to restore) without touching the button.
    /// </summary>
    public class CustomCaptionButtonData
    {
        private Graphics m_graphics;
        private Rectangle m_bounds;

        public CustomCaptionButtonData(Graphics graphics, Rectangle bounds)
        {
            m_graphics = graphics;
            m_bounds = bounds;
        }

        public Graphics Graphics
        {
            get { return m_graphics; }
        }

        public Rectangle Bounds
        {
            get { return m_bounds; }
        }

        public bool Pressed { get; set; }

        public bool Hovered { get; set; }

        public bool Enabled { get; set; }

        public HitTest HitTest { get; set; }
    }
}
