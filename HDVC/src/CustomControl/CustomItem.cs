using System.Drawing;

namespace HDVC.CustomControl
{
    /// <summary>
    /// One row of a CustomListView. Changing its selection, grey-out, colours or any of its sub
    /// items raises ChangedEvent, which the item list forwards so the list view repaints the row.
    /// </summary>
    public class CustomItem
    {
        private CustomListView m_parent;
        private CustomSubItemList m_subItemList;
        private bool m_selected;
        private bool m_grayouted;
        // Color.Empty means unset: the row then shows the list's normal look and the list's
        // ForeColor.
        private Color m_backColor = Color.Empty;
        private Color m_foreColor = Color.Empty;

        public event ChangedEventHandler ChangedEvent;

        public CustomItem()
        {
            m_subItemList = new CustomSubItemList(this);
        }

        public CustomListView Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        public CustomSubItemList SubItemList
        {
            get { return m_subItemList; }
        }

        public bool Selected
        {
            get { return m_selected; }
            set
            {
                if (m_selected == value)
                    return;
                m_selected = value;
                RaiseChanged();
            }
        }

        public bool Grayouted
        {
            get { return m_grayouted; }
            set
            {
                if (m_grayouted == value)
                    return;
                m_grayouted = value;
                RaiseChanged();
            }
        }

        public Color BackColor
        {
            get { return m_backColor; }
            set
            {
                if (m_backColor == value)
                    return;
                m_backColor = value;
                RaiseChanged();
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
                RaiseChanged();
            }
        }

        internal void RaiseChanged()
        {
            if (ChangedEvent != null)
                ChangedEvent(this, new ChangedEventArgs(ChangedTypes.ctItem, this));
        }
    }
}
