using System.Drawing;

namespace HDVC.CustomControl
{
    /// <summary>
    /// What CustomForm needs to paint one frame of its caption and border: the buffer graphics,
    /// the window bounds, border and caption sizes, the title text, whether the window is active
    /// and a snapshot of the caption buttons.
    /// </summary>
    public class CustomSkinData
    {
        private Graphics m_graphics;
        private Rectangle m_bounds;
        private CustomCaptionButtonData[] m_captionButtons = new CustomCaptionButtonData[0];

        public CustomSkinData(Graphics graphics, Rectangle bounds)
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

        public Size Borders { get; set; }

        public int CaptionHeight { get; set; }

        public bool Active { get; set; }

        public Size IconSize { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Empty until the caption buttons exist.
        /// </summary>
        public CustomCaptionButtonData[] CaptionButtons
        {
            get { return m_captionButtons; }
            set { m_captionButtons = value; }
        }
    }
}
