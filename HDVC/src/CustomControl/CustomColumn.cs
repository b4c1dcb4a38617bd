/*
 * Holds a column's layout values and reports each change through ChangedEvent with
 * ChangedTypes.ctColumn, which is its only link to the list that draws it.
 */
using System.Drawing;

namespace HDVC.CustomControl
{
    /// <summary>
    /// One column of a CustomListView: its width, header text and how cell text is aligned and
    /// indented. A change of width, text or state raises ChangedEvent so the list repaints.
    /// </summary>
    public class CustomColumn
    {
        private string m_name;
        private string m_text;
        private int m_width;
        private int m_textIndent;
        /// <summary>
        /// A new column draws left-aligned, vertically centred text until TextAlignment is set.
        /// </summary>
        private ContentAlignment m_textAlignment = ContentAlignment.MiddleLeft;
        private ColumnStates m_state = ColumnStates.csNormal;

        public event ChangedEventHandler ChangedEvent;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Text, TextIndent and TextAlignment raise ChangedEvent on every set, even to the same
        /// value; Width and State return early when unchanged, so they cause no repaint.
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; RaiseChanged(); }
        }

        public int Width
        {
            get { return m_width; }
            set
            {
                if (m_width == value)
                    return;
                m_width = value;
                RaiseChanged();
            }
        }

        public int TextIndent
        {
            get { return m_textIndent; }
            set { m_textIndent = value; RaiseChanged(); }
        }

        public ContentAlignment TextAlignment
        {
            get { return m_textAlignment; }
            set { m_textAlignment = value; RaiseChanged(); }
        }

        public ColumnStates State
        {
            get { return m_state; }
            set
            {
                if (m_state == value)
                    return;
                m_state = value;
                RaiseChanged();
            }
        }

        private void RaiseChanged()
        {
            // With no subscriber, as before the column is added to a CustomColumnList, a change is
            // only stored.
            if (ChangedEvent != null)
                ChangedEvent(this, new ChangedEventArgs(ChangedTypes.ctColumn));
        }
    }
}
