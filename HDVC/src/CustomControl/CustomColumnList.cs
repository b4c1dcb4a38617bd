/*
 * Keeps the columns of one list view and turns every column change and every AddRange call into
 * this collection's ChangedEvent, so a listener subscribes once here instead of on each column.
 */
using System.Collections;

namespace HDVC.CustomControl
{
    /// <summary>
    /// Column collection of a CustomListView; a column added here reports its changes through
    /// this collection's ChangedEvent.
    /// </summary>
    public class CustomColumnList : CollectionBase
    {
        private CustomListView m_parent;

        public event ChangedEventHandler ChangedEvent;

        public CustomColumnList(CustomListView parent)
        {
            m_parent = parent;
        }

        public CustomColumn this[int index]
        {
            // An out-of-range index throws from the underlying list, and the cast assumes every
            // entry is a CustomColumn.
            get { return (CustomColumn)this.List[index]; }
        }

        /// <summary>
        /// Sum of the column widths.
        /// </summary>
        public int Width
        {
            get
            {
                // An empty list gives 0; for columns of 100 and 60 the width is 160.
                int width = 0;
                foreach (CustomColumn column in this.List)
                    width += column.Width;
                return width;
            }
        }

        public void AddRange(CustomColumn[] columns)
        {
            for (int i = 0; i < columns.Length; ++i)
            {
                columns[i].ChangedEvent += new ChangedEventHandler(Column_Changed);
                this.List.Add(columns[i]);
            }
            RaiseChanged(this, new ChangedEventArgs(ChangedTypes.ctColumnList));
        }

        private void Column_Changed(object source, ChangedEventArgs e)
        {
            RaiseChanged(source, e);
        }

        private void RaiseChanged(object source, ChangedEventArgs e)
        {
            if (ChangedEvent != null)
                ChangedEvent(source, e);
        }
    }
}
