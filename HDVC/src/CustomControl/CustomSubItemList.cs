using System.Collections;

namespace HDVC.CustomControl
{
    /// <summary>
    /// The cells of one CustomItem, in column order. Each sub item added reports its changes
    /// through the owning item.
    /// </summary>
    public class CustomSubItemList : CollectionBase
    {
        private CustomItem m_owner;

        public CustomSubItemList(CustomItem owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// An index past the end reads as null: a row with fewer sub items than columns leaves
        /// the remaining cells empty.
        /// </summary>
        public CustomSubItem this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                    return null;
                return (CustomSubItem)this.List[index];
            }
        }

        public void Add(CustomSubItem subItem)
        {
            this.List.Add(subItem);
        }

        public void AddRange(CustomSubItem[] subItems)
        {
            for (int i = 0; i < subItems.Length; ++i)
                this.Add(subItems[i]);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((CustomSubItem)value).Owner = m_owner;
            m_owner.RaiseChanged();
        }
    }
}
