/*
 * Holds one cell's texts, icon index and colours, and passes each real change up to the owning
 * row. Each setter except Name returns early when the value is unchanged; otherwise it stores the
 * value and calls Changed, which asks the owner to raise its change notice. Changes made before
 * the cell joins a row are stored without notice.
 */
using System.Drawing;

namespace HDVC.CustomControl
{
    /// <summary>
    /// One cell of a CustomItem: up to three lines of text (as TextStyle says), an optional icon
    /// from the list's icon lists, and colours. Name carries the caller's key for the row.
    /// </summary>
    public class CustomSubItem
    {
        /// <summary>
        /// Null until CustomSubItemList inserts this sub item and sets Owner; Changed does nothing
        /// while it is null.
        /// </summary>
        private CustomItem m_owner;
        /// <summary>
        /// Fixed by the constructor, since TextStyle has no setter.
        /// </summary>
        private TextCellStyle m_textStyle;
        private string m_name;
        private string m_text1;
        private string m_text2;
        private string m_text3;
        // -1 draws no icon.
        private int m_imageIndex = -1;
        // Color.Empty means unset: the row's colours apply.
        private Color m_backColor = Color.Empty;
        private Color m_foreColor = Color.Empty;

        public CustomSubItem(TextCellStyle textStyle)
        {
            m_textStyle = textStyle;
        }

        internal CustomItem Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        public TextCellStyle TextStyle
        {
            get { return m_textStyle; }
        }

        public string Name
        {
            get { return m_name; }
            // Unlike the other setters, this one raises no change notice.
            set { m_name = value; }
        }

        public string Text1
        {
            get { return m_text1; }
            set
            {
                // String == compares contents, so assigning equal text, or null over null, raises
                // nothing.
                if (m_text1 == value)
                    return;
                m_text1 = value;
                Changed();
            }
        }

        public string Text2
        {
            get { return m_text2; }
            set
            {
                if (m_text2 == value)
                    return;
                m_text2 = value;
                Changed();
            }
        }

        public string Text3
        {
            get { return m_text3; }
            set
            {
                if (m_text3 == value)
                    return;
                m_text3 = value;
                Changed();
            }
        }

        public int ImageIndex
        {
            get { return m_imageIndex; }
            set
            {
                if (m_imageIndex == value)
                    return;
                m_imageIndex = value;
                Changed();
            }
        }

        public Color BackColor
        {
            get { return m_backColor; }
            set
            {
                // Color equality also compares how the colour was made, so Color.Red and
                // FromArgb(255, 0, 0) count as different and raise a notice.
                if (m_backColor == value)
                    return;
                m_backColor = value;
                Changed();
            }
        }

        public Color ForeColor
        {
            get { return m_foreColor; }
            set
            {
                if (m_foreColor == value)
                    return;
                m_foreColor = value;
                Changed();
            }
        }

        /// <summary>
        /// Shared by every notifying setter, so a change to any of them reaches the row the same
        /// way.
        /// </summary>
        private void Changed()
        {
            if (m_owner != null)
                m_owner.RaiseChanged();
        }
    }
}
