/*
 * Holds the CustomItem objects shown by a CustomListView and reports changes to them through one
 * ChangedEvent. Adding an item gives it the list's parent view and subscribes Item_Changed to the
 * item's own event, so item-level changes are passed on to list subscribers. Adds, removals and
 * clears raise a ctItemList change with the list as sender. SuspendEvent mutes only the item
 * changes that are passed on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace HDVC.CustomControl
{
  public class CustomItemList : CollectionBase
  {
    /// <summary>
    /// Backing delegate for ChangedEvent; null means no subscriber, and Add, AddTop and Remove then
    /// skip both the notification and the parent repaint.
    /// </summary>
    private ChangedEventHandler m_changedHandler;
    private CustomListView m_Parent;
    private bool m_suspendEvent;

    public event ChangedEventHandler ChangedEvent
    {
      // Lock-free subscribe: combine with the current delegate and publish with CompareExchange,
      // retrying if another thread replaced the field in between so no concurrent subscription is
      // lost.
      add
      {
        ChangedEventHandler changedEventHandler = this.m_changedHandler;
        ChangedEventHandler comparand;
        do
        {
          comparand = changedEventHandler;
          ChangedEventHandler value2 = (ChangedEventHandler) Delegate.Combine((Delegate) comparand, (Delegate) value);
          changedEventHandler = Interlocked.CompareExchange<ChangedEventHandler>(ref this.m_changedHandler, value2, comparand);
        }
        while (changedEventHandler != comparand);
      }
      remove
      {
        ChangedEventHandler changedEventHandler = this.m_changedHandler;
        ChangedEventHandler comparand;
        do
        {
          comparand = changedEventHandler;
          ChangedEventHandler value2 = (ChangedEventHandler) Delegate.Remove((Delegate) comparand, (Delegate) value);
          changedEventHandler = Interlocked.CompareExchange<ChangedEventHandler>(ref this.m_changedHandler, value2, comparand);
        }
        while (changedEventHandler != comparand);
      }
    }

    public CustomItemList(CustomListView parent)
    {
      this.m_Parent = parent;
    }

    /// <summary>
    /// Receives each added item's ChangedEvent and raises it again with the item's original sender,
    /// unless SuspendEvent is true.
    /// </summary>
    public void Item_Changed(object source, ChangedEventArgs e)
    {
      if (this.m_changedHandler != null && !this.SuspendEvent)
        this.m_changedHandler((object) source, e);
    }

    /// <summary>
    /// CollectionBase calls this before the inner list is emptied; this notification does not check
    /// SuspendEvent.
    /// </summary>
    protected override void OnClear()
    {
      if (this.m_changedHandler == null)
        return;
      this.m_changedHandler((object) this, new ChangedEventArgs(ChangedTypes.ctItemList));
    }

    public bool SuspendEvent
    {
      get
      {
        return this.m_suspendEvent;
      }
      set
      {
        this.m_suspendEvent = value;
      }
    }

    public CustomListView Parent
    {
      get
      {
        return this.m_Parent;
      }
      // Assigning the same view does nothing; a new view is pushed to every held item so the items
      // and the list agree on their parent.
      set
      {
        if (this.m_Parent == value)
          return;
        this.m_Parent = value;
        foreach (CustomItem customItem in (CollectionBase) this)
          customItem.Parent = this.m_Parent;
      }
    }

    public CustomItem this[int index]
    {
      get
      {
        return (CustomItem) this.List[index];
      }
      set
      {
        this.List[index] = (object) value;
      }
    }

    public void Add(CustomItem item)
    {
      // The parent is set and the item's event hooked before the item is appended, so it is fully
      // wired when the notification is raised.
      item.Parent = this.Parent;
      item.ChangedEvent += new ChangedEventHandler(this.Item_Changed);
      this.List.Add((object) item);
      if (this.m_changedHandler == null)
        return;
      this.m_changedHandler((object) this, new ChangedEventArgs(ChangedTypes.ctItemList));
      this.Parent.Invalidate();
    }

    public void AddTop(CustomItem item)
    {
      item.Parent = this.Parent;
      item.ChangedEvent += new ChangedEventHandler(this.Item_Changed);
      // Inserting at 0 moves every existing item down one index, e.g. the old item 0 becomes item
      // 1.
      this.List.Insert(0, (object) item);
      if (this.m_changedHandler == null)
        return;
      this.m_changedHandler((object) this, new ChangedEventArgs(ChangedTypes.ctItemList));
      this.Parent.Invalidate();
    }

    public void Remove(int itemIndex)
    {
      // Out-of-range indexes are ignored: with three items, index 3 or -1 removes nothing and
      // raises no event.
      if (itemIndex >= this.Count || itemIndex < 0)
        return;
      this.List.RemoveAt(itemIndex);
      if (this.m_changedHandler == null)
        return;
      this.m_changedHandler((object) this, new ChangedEventArgs(ChangedTypes.ctItemList));
      this.Parent.Invalidate();
    }

    public void AddRange(CustomItem[] itemList)
    {
      bool lockTaken = false;
      try
      {
        // The SyncRoot monitor is held for the whole loop, but each Add still raises its own
        // ctItemList notification, so subscribers see one event per item.
        Monitor.Enter((object) this.List.SyncRoot, ref lockTaken);
        for (int index = 0; index < itemList.Length; ++index)
          this.Add(itemList[index]);
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit((object) this.List.SyncRoot);
      }
    }

    public void ClearSelection()
    {
      for (int index = 0; index < this.List.Count; ++index)
        this[index].Selected = false;
    }

    public void ClearGrayout()
    {
      for (int index = 0; index < this.List.Count; ++index)
        this[index].Grayouted = false;
    }

    public void ClearSelection(CustomItem exceptItem)
    {
      for (int index = 0; index < this.List.Count; ++index)
      {
        CustomItem customItem = this[index];
        if (customItem != exceptItem)
          customItem.Selected = false;
      }
    }

    /// <summary>
    /// Linear search with ==; returns the first matching position, or -1 when the item is not
    /// found.
    /// </summary>
    public int GetItemIndex(CustomItem item)
    {
      for (int index = 0; index < this.Count; ++index)
      {
        if (item == this[index])
          return index;
      }
      return -1;
    }
  }
}
