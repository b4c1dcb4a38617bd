namespace HDVC.CustomControl
{
    /// <summary>
    /// Grid lines of a CustomListView. gridNone draws both the row and the column lines (and the
    /// outer frame); gridHorizontal only the row lines, gridVertical only the column lines.
    /// </summary>
    public enum GridType
    {
        gridNone,
        gridHorizontal,
        gridVertical
    }

    /// <summary>
    /// lvmView shows rows only; lvmOperation lets the mouse select and click them.
    /// </summary>
    public enum ListViewMode
    {
        lvmView,
        lvmOperation
    }

    /// <summary>
    /// Number of text lines (Text1..Text3) a sub item draws in its cell.
    /// </summary>
    public enum TextCellStyle
    {
        tcsSingLine,
        tcsDoubleLine,
        tcsTripleLine
    }

    public enum ColumnStates
    {
        csNormal,
        csPressed
    }

    /// <summary>
    /// What a ChangedEvent reports: the item collection, one item, the column collection or one
    /// column.
    /// </summary>
    public enum ChangedTypes
    {
        ctItemList,
        ctItem,
        ctColumnList,
        ctColumn
    }

    public delegate void ChangedEventHandler(object source, ChangedEventArgs e);

    public delegate void ClickedEventHandler(object source, ClickEventArgs e);

    public class ChangedEventArgs : System.EventArgs
    {
        private ChangedTypes m_changedType;
        private CustomItem m_item;

        public ChangedEventArgs(ChangedTypes changedType)
            : this(changedType, null)
        {
        }

        public ChangedEventArgs(ChangedTypes changedType, CustomItem item)
        {
            m_changedType = changedType;
            m_item = item;
        }

        public ChangedTypes ChangedType
        {
            get { return m_changedType; }
        }

        /// <summary>
        /// The changed item; null for list and column changes.
        /// </summary>
        public CustomItem Item
        {
            get { return m_item; }
        }
    }

    public class ClickEventArgs : System.EventArgs
    {
        private CustomItem m_item;
        private int m_subItemIndex;

        public ClickEventArgs(CustomItem item, int subItemIndex)
        {
            m_item = item;
            m_subItemIndex = subItemIndex;
        }

        public CustomItem Item
        {
            get { return m_item; }
        }

        /// <summary>
        /// Index of the clicked column, which is also the index into Item.SubItemList.
        /// </summary>
        public int SubItemIndex
        {
            get { return m_subItemIndex; }
        }
    }
}
