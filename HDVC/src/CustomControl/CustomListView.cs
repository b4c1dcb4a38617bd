/*
 * Owner-drawn list control that paints a header row, a scrolled window of rows split into column
 * cells, grid lines and a custom vertical scrollbar. It turns mouse input into item selection, hot
 * tracking and column resizing. The column and item collections report changes through events; the
 * control repaints and passes those events on to its own subscribers. Each paint first calls
 * SetupScrollbar, because the inner client rectangle and the first drawn row depend on whether the
 * scrollbar is shown. The mouse handlers share one hit test, CheckMousePos, and a state field that
 * carries a column resize from button press, through moves, to release.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using HDVC.Forms.Common;

namespace HDVC.CustomControl
{
	/// <summary>
	/// Draws everything itself instead of wrapping a native list view. Sizes in the layout math are
	/// in pixels, and rows are indexed from 0 in ItemList order.
	/// </summary>
	public class CustomListView : Control
	{
        #region Fields

        //control defined variables
        #region Private Fields

        const int COLUMN_WIDTH_MIN = 10;
        #endregion

        //internal variables
        private enum ListViewState
        {
            /// <summary>
            /// Result of a hit test and the current mouse mode. stColumnResize is the only value
            /// that changes how OnMouseMove behaves.
            /// </summary>
            stNone,
            stItemSelect,
            stColumnSelect,
            stColumnResize
        };

        #region Members
        //internal members
        private ListViewState		m_listState	= ListViewState.stNone;
        /// <summary>
        /// X is the left edge of the column being resized, so the new width is the mouse X minus
        /// this value.
        /// </summary>
        private Point				m_columnAnchor	= new Point( 0, 0);
        /// <summary>
        /// Index into ColumnList of the column whose width follows the mouse while m_listState is
        /// stColumnResize.
        /// </summary>
        private int					m_columnResizeIndex;

        //internal controls
        private CustomScrollBar		m_vertScrollbar;
        /// <summary>
        /// Both collections are created with this control as owner, and the constructor subscribes
        /// to their ChangedEvent.
        /// </summary>
        private CustomColumnList	m_Columns;
        private CustomItemList		m_Items;
        #endregion

        #region control defined properties
        // required by DesignTime
        private GridType m_gridType;

        /// <summary>
        /// Width of the grid pen in pixels, exposed as GridLineSize. It also adds space between
        /// rows and between cells when the matching grid lines are drawn.
        /// </summary>
        private int			m_GridLineType = 2;
        /// <summary>
        /// Colour of the grid pen used by OnPaint and DrawGridLineType.
        /// </summary>
        private Color		m_gridColor						= Color.LightGray;
        /// <summary>
        /// When set, this image replaces the solid fill for rows with a custom back colour,
        /// stretched to the row rectangle.
        /// </summary>
        private Image		m_normalImage					= null;
        private Image		m_selectionImage				= null;
        private Image		m_grayoutImage					= null;
        private Color		m_selectionColor				= Color.DarkBlue;
        private Color		m_grayoutColor					= Color.LightGray;
        private Color		m_selectedTextColor				= Color.White;
        private Color		m_grayoutTextColor				= Color.DarkGray;
        /// <summary>
        /// When false, HeaderHeight reports 0, so the header takes no space in any layout
        /// rectangle.
        /// </summary>
        private bool		m_headerVisible					= false;
        private bool		m_allowColumnResize				= false;
        /// <summary>
        /// Has to be true before HotItemIndex accepts a new value.
        /// </summary>
        private bool		m_hotItemTracking				= false;
        private Image		m_hotImage						= null;
        private Color		m_hotTrackingColor				= Color.LightGray;

        /// <summary>
        /// Defaults to false, so selected rows get no highlight and no selected text colour until
        /// this is set.
        /// </summary>
        private bool		m_bSelectable;
        /// <summary>
        /// Row height in pixels, used for drawing, for hit testing and for the scrollbar's minimum
        /// thumb size.
        /// </summary>
        private int			m_itemHeight	= 60;
        private int			m_headerHeight	= 20;
        /// 图标列表
        private ImageList _normalIconList = null;
        /// 选择图标列表
        private ImageList _selectIconList = null;

        /// <summary>
        /// Point sizes of the three text lines of a cell. DrawSubItemTextImage builds a new font
        /// from each one on every draw.
        /// </summary>
        private float		m_fontText1		= 9.0f;
        private float		m_fontText2		= 9.0f;
        private float		m_fontText3		= 9.0f;

        /// <summary>
        /// In lvmView mode every mouse handler returns at once, so the list is display only.
        /// </summary>
        private ListViewMode _mode;
        #endregion

        #region internal data

        /// <summary>
        /// Only ever grows, because the MaxHeight setter ignores smaller values.
        /// </summary>
        private int			m_maxHeight		= 60;
        /// <summary>
        /// Set on a left click on an item that is not greyed out, or directly through SelectedItem.
        /// </summary>
        private CustomItem	m_selectedItem	= null;
        private CustomItem	m_grayoutItem	= null;

        /// <summary>
        /// Index of the row under the mouse; -1 means no row. The hit test can set it to an index
        /// past the last item.
        /// </summary>
        private int			m_hotItemIndex	= -1;
        #endregion

        #endregion

        /// <summary>
        /// Raised on a left-button press on an item that is not greyed out, with the item and the
        /// column index from the hit test.
        /// </summary>
        public event ClickedEventHandler ItemClickEvent;
        public event ChangedEventHandler ColumnChangeEvent;
        public event ChangedEventHandler ItemChangeEvent;

        /// <summary>
        /// Field initialisers run before this body, so ItemHeight already returns 60 when the
        /// scrollbar's minimum thumb size is set below.
        /// </summary>
        public CustomListView()
        {
            m_Columns = new CustomColumnList( this);
            m_Columns.ChangedEvent += new ChangedEventHandler( Columns_Changed);

            m_Items = new CustomItemList( this);
            m_Items.ChangedEvent += new ChangedEventHandler( Items_Changed);

            // UserPaint with AllPaintingInWmPaint and DoubleBuffer gives flicker-free owner
            // drawing. Opaque skips the background erase, so DrawRows has to fill the whole client
            // area itself.
            SetStyle(	ControlStyles.UserPaint |
                ControlStyles.Opaque |
                ControlStyles.ResizeRedraw |
                ControlStyles.Selectable |
                ControlStyles.UserMouse |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);

            this.BackColor = SystemColors.ControlLightLight;

            SuspendLayout();

            m_vertScrollbar = new CustomScrollBar();
            this.m_vertScrollbar.CausesValidation = false;
            this.m_vertScrollbar.Location = new System.Drawing.Point(0, 0);
            this.m_vertScrollbar.GripSize = new System.Drawing.Size(15, 15);
            this.m_vertScrollbar.MinThumbarSize = this.ItemHeight;
            this.m_vertScrollbar.Name = "VertScrollbar";
            this.m_vertScrollbar.Size = new System.Drawing.Size(24, 0);
            // Starts hidden: SetupScrollbar shows it with its height and content height set, so it
            // is never painted (Mono paints a zero-height control) before it has a size.
            this.m_vertScrollbar.Visible = false;
            // Any scroll repaints the control, because DrawRows reads the scrollbar value to pick
            // the first row.
            this.m_vertScrollbar.ValueChanged += new System.EventHandler(VerticalScroll_OnScroll);
            this.m_vertScrollbar.Parent = this;
            this.Controls.Add(m_vertScrollbar);
            this.Name = "CustomListView";
            // Passing false resumes layout without forcing a layout pass right away.
            ResumeLayout(false);
        }

        /// <summary>
        /// Write-only. The new size takes effect at the next paint, since fonts are rebuilt on each
        /// draw.
        /// </summary>
        public float FontSizeText1
        {
            set { this.m_fontText1 = value; }
        }
        public float FontSizeText2
        {
            set { this.m_fontText2 = value; }
        }
        public float FontSizeText3
        {
            set { this.m_fontText3 = value; }
        }

        /// <summary>
        /// Setting this only stores the reference; it neither changes item.Selected nor repaints.
        /// </summary>
        public CustomItem SelectedItem
        {
            set { this.m_selectedItem = value; }
            get { return m_selectedItem; }
        }
        public CustomItem Grayouttem
        {
            set { this.m_grayoutItem = value; }
            get { return m_grayoutItem; }
        }

        public ListViewMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        /// <summary>
        /// Returns the pen width, not the grid kind; GridLineType below holds the kind.
        /// </summary>
        public int GridLineSize
        {
            get { return this.m_GridLineType; }
            set { m_GridLineType = value; }
        }
        public bool Selectable
        {
            get { return this.m_bSelectable; }
            set { this.m_bSelectable = value; }
        }
        public Color SelectionColor
        {
            get { return this.m_selectionColor; }
            set { this.m_selectionColor = value; }
        }
        public Color GrayoutColor
        {
            get { return this.m_grayoutColor; }
            set { this.m_grayoutColor = value; }
        }

        public Image SelectionImage
        {
            get { return this.m_selectionImage; }
            set { this.m_selectionImage = value; }
        }
        public Image GrayoutImage
        {
            get { return this.m_grayoutImage; }
            set { this.m_grayoutImage = value; }
        }
        public Image HotImage
        {
            get { return this.m_hotImage; }
            set { this.m_hotImage = value; }
        }
        public Image NormalImage
        {
            get { return this.m_normalImage; }
            set { this.m_normalImage = value; }
        }
        public Color SelectedTextColor
        {
            get { return this.m_selectedTextColor; }
            set { this.m_selectedTextColor = value; }
        }
        public Color GrayoutTextColor
        {
            get { return this.m_grayoutTextColor; }
            set { this.m_grayoutTextColor = value; }
        }
        public Color HotTrackingColor
        {
            get { return this.m_hotTrackingColor; }
            set { this.m_hotTrackingColor = value; }
        }

        public bool HotItemTracking
        {
            get { return this.m_hotItemTracking; }
            set { this.m_hotItemTracking = value; }
        }

        public ImageList NormalIconList
        {
            get { return _normalIconList; }
            set { _normalIconList = value; }
        }

        public ImageList SelectIconList
        {
            get { return _selectIconList; }
            set { _selectIconList = value; }
        }

        public bool AllowColumnResize
        {
            get { return this.m_allowColumnResize; }
            set { this.m_allowColumnResize = value; }
        }

        public bool HeaderVisible
        {
            get { return this.m_headerVisible; }
            set
            {
                // Outside the designer, a change here is only shown at the next repaint.
                this.m_headerVisible = value;
                // this causes re-rendering only in DesingView
                if (this.DesignMode && this.Parent != null)
                    this.Parent.Invalidate(true);
            }
        }

        public CustomColumnList ColumnList
        {
            get { return m_Columns; }
        }
        public CustomItemList ItemList
        {
            get { return m_Items; }
        }

        public GridType GridLineType
        {
            get { return this.m_gridType; }
            set { this.m_gridType = value; }
        }
        public Color GridColor
        {
            get { return this.m_gridColor; }
            set { this.m_gridColor = value; }
        }

        /// <summary>
        /// Maps the scroll position to an item index near the bottom of the view, so setting an
        /// index scrolls until that item shows. Example: VisibleItems 5 and Value 3 read back as 6;
        /// setting 10 with Maximum 20 sets Value to 10 - 5 + 2 = 7.
        /// </summary>
        public int ValueScrollBar
        {
            get { return m_vertScrollbar.Value + this.VisibleItems - 2; }
            set {
                // Values smaller than one page go to the top, and values past the last page are
                // clamped to Maximum.
                if (value < this.VisibleItems)
                    this.m_vertScrollbar.Value = 0;
                else if (value - this.VisibleItems + 2 > m_vertScrollbar.Maximum)
                    this.m_vertScrollbar.Value = this.m_vertScrollbar.Maximum;
                else
                    this.m_vertScrollbar.Value = value - this.VisibleItems + 2;
            }
        }

        /// <summary>
        /// Keeps the scrollbar thumb at least one row tall.
        /// </summary>
        public int ItemHeight
        {
            get { return m_itemHeight; }
            set
            {
                this.m_itemHeight = value;
                m_vertScrollbar.MinThumbarSize = m_itemHeight;
            }
        }
        /// <summary>
        /// Every layout rectangle builds on this, so a hidden header moves the rows up to Y = 0.
        /// </summary>
        public int HeaderHeight
        {
            get {
                if (this.HeaderVisible)
                    return m_headerHeight;
                else
                    return 0;
            }
            set { this.m_headerHeight = value; }
        }
        /// <summary>
        /// Fixed at 0, so the padding terms in the layout and text rectangles add nothing.
        /// </summary>
        public int CellPadding
        {
            get { return 0; }
        }
        /// <summary>
        /// Setting an index only repaints when tracking is on and the index actually changes.
        /// Invalidate(true) repaints child controls too.
        /// </summary>
        public int HotItemIndex
        {
            get { return this.m_hotItemIndex; }
            set
            {
                if ((this.m_hotItemTracking == true) && (this.m_hotItemIndex != value))
                {
                    this.m_hotItemIndex = value;
                    Invalidate(true);
                }
            }
        }

        #region Fake Override
        /// <summary>
        /// Public so that code outside the control can raise the click event as if the user had
        /// clicked.
        /// </summary>
        public void RaiseItemClickEvent(CustomItem item, int subItemIndex)
        {
            if (this.ItemClickEvent != null)
                this.ItemClickEvent(this, new ClickEventArgs(item, subItemIndex));
        }
        #endregion

        public int Count
        {
            get
            {
                return this.ItemList.Count;
            }
        }

        /// <summary>
        /// Counts ItemHeight per item only; grid line spacing is not included. SetupScrollbar
        /// compares this with the inner height to decide whether to show the scrollbar.
        /// </summary>
        protected int TotalHeight
        {
            get { return (ItemHeight * ItemList.Count); }
        }
        /// <summary>
        /// Rows that fit the inner height, rounded to the nearest whole row. Example: height 300,
        /// ItemHeight 60, GridLineSize 2 gives 300 / 62.5 = 4.8, which rounds to 5.
        /// </summary>
        protected int VisibleItems
        {
            get { return (int)Math.Round((this.InnerClientRect.Height * 1f / (this.ItemHeight + GridLineSize + 0.5f))); }
        }
        protected int MaxHeight
        {
            get { return checked(m_maxHeight); }
            set { if (value > m_maxHeight) m_maxHeight = value; }
        }

        /// <summary>
        /// Full control width and HeaderHeight tall at the top; it has zero height when the header
        /// is hidden.
        /// </summary>
        protected Rectangle HeaderRect
        {
            get { return new Rectangle(0, 0, Width, HeaderHeight); }
        }
        /// <summary>
        /// The area below the header, including the strip the scrollbar covers.
        /// </summary>
        protected Rectangle ClientRect
        {
            get
            {
                int y = HeaderHeight;
                int height = Height - HeaderHeight;

                return new Rectangle(0, y, Width, height);
            }
        }

        /// <summary>
        /// Starting rectangle for row layout: X 0, as wide as all columns together, and one page of
        /// rows tall.
        /// </summary>
        public Rectangle FullRect
        {
            get
            {
                Rectangle rect = new Rectangle();

                rect.Y = HeaderHeight;
                rect.Width = ColumnList.Width;
                rect.Height = VisibleItems * ItemHeight;

                return rect;
            }
        }

        /// <summary>
        /// ClientRect minus the scrollbar width when the scrollbar is shown, with negative sizes
        /// clamped to 0 so a tiny control still yields a valid rectangle.
        /// </summary>
        public Rectangle InnerClientRect
        {
            get
            {
                Rectangle rect = ClientRect;

                if (m_vertScrollbar.Visible)
                    rect.Width -= m_vertScrollbar.Width;

                if (rect.Width < 0)
                    rect.Width = 0;
                if (rect.Height < 0)
                    rect.Height = 0;

                return rect;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Passes the event on first. It then repaints only when the changed item lies in the
        /// scrolled window; a change with no item attached causes no repaint.
        /// </summary>
        protected void Items_Changed(object source, ChangedEventArgs e)
        {
            if (this.ItemChangeEvent != null)
                this.ItemChangeEvent(this, e);

            if (e.Item != null)
            {
                int index = ItemList.GetItemIndex(e.Item);
                if (index >= m_vertScrollbar.Value && index < m_vertScrollbar.Value + this.VisibleItems)
                {
                    if (this.IsItemVisible(e.Item))
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Any column change can move every cell, so the whole control repaints.
        /// </summary>
        public void Columns_Changed(object source, ChangedEventArgs e)
        {
            if (this.ColumnChangeEvent != null)
                this.ColumnChangeEvent(this, e);

            Invalidate();
        }

        /// <summary>
        /// True when the item's index lies between the scroll value and one page further down.
        /// </summary>
        public bool IsItemVisible(CustomItem item)
        {
            int index = ItemList.GetItemIndex(item);
            if (index >= m_vertScrollbar.Value && index < m_vertScrollbar.Value + this.VisibleItems)
                return true;
            return false;
        }

        /// <summary>
        /// Hit test for a mouse position. The column part sets stColumnSelect inside a column's
        /// body, or stColumnResize on its right border band when resizing is allowed; the row part
        /// sets stItemSelect. A border hit returns before the row part, leaving itemIndex at 0.
        /// </summary>
        private void CheckMousePos(int mouseX, int mouseY, out int itemIndex, out int columnIndex, out ListViewState nState)
        {
            nState = ListViewState.stNone;

            columnIndex = 0;
            itemIndex = 0;

            int columnRight = this.CellPadding + GridLineSize;
            for (int i = 0; i < ColumnList.Count; ++i)
            {
                CustomColumn column = ColumnList[i];

                if (mouseX > columnRight && mouseX < columnRight + column.Width - CellPadding - GridLineSize)
                {
                    nState = ListViewState.stColumnSelect;
                    columnIndex = i;
                    break;
                }

                if (mouseX >= columnRight + column.Width - CellPadding - GridLineSize && mouseX <= columnRight + column.Width + CellPadding + GridLineSize)
                {
                    // Mouse is over right border of this column
                    // check this is hidden column border
                    if (i + 1 == ColumnList.Count || ColumnList[i + 1].Width != 0)
                    {
                        if (this.AllowColumnResize)
                            nState = ListViewState.stColumnResize;
                        columnIndex = i;
                        return;
                    }
                }
            }
            if ((mouseY >= this.InnerClientRect.Y) && (mouseY < this.InnerClientRect.Bottom))
            {
                // Example: header 20, mouse Y 150, ItemHeight 60, GridLineSize 2, scroll value 3
                // gives (150 - 20) / 62 = 2, plus 3, which is item 5.
                itemIndex = (mouseY - this.InnerClientRect.Y)
                    / (this.ItemHeight + this.GridLineSize) + m_vertScrollbar.Value;
                // Hot tracking is updated before the range check, so moving over empty space below
                // the last row still sets an index.
                this.HotItemIndex = itemIndex;
                if ((itemIndex >= ItemList.Count) || (itemIndex > m_vertScrollbar.Value + VisibleItems))
                {
                    nState = ListViewState.stNone;
                    return;
                }
                nState = ListViewState.stItemSelect;
            }
        }

        /// <summary>
        /// Sum of the widths of the columns to the left of columnIndex. Example: widths 100 and 80
        /// give 100 for index 1. An index at or beyond Count returns 0.
        /// </summary>
        public int GetColumnX(int columnIndex)
        {
            if (columnIndex >= ColumnList.Count)
                return 0;

            // Starts at the header origin, as DrawHeader does, so the two must stay consistent
            // for resize anchors to match.
            int rt = 0;
            int i = 0;
            foreach (CustomColumn column in ColumnList)
            {
                if (i >= columnIndex)
                    return rt;
                ++i;

                rt += column.Width;
            }


            return 0;
        }

        /// <summary>
        /// Only repaints here. Scrollbar size and position are worked out again in OnPaint through
        /// SetupScrollbar.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Must come first: it can show or hide the scrollbar, which changes InnerClientRect
            // for everything drawn below.
            SetupScrollbar();

            Graphics g = e.Graphics;

            if (HeaderVisible)
            {
                //// Clip for header area
                g.SetClip(HeaderRect);

                //// Draw header
                this.DrawHeader(g, new Size(HeaderRect.Width, HeaderRect.Height));
            }

            //// Clip for items area
            g.SetClip(InnerClientRect);

            //// Draw all visible rows
            this.DrawRows(g);

            //// Draw grid
            if (this.GridLineType == GridType.gridNone)
            {
                //// support for pens with large width 
                Pen gridPen = new Pen(m_gridColor);
                gridPen.Width = GridLineSize;
                Rectangle rect = this.InnerClientRect;
                // Moves the border inside the clip so the centred pen is not cut off. A width of 1
                // is inset by 1, a width of 4 by 2.
                if (GridLineSize == 1)
                    rect.Inflate(-1, -1);
                else
                    rect.Inflate(-GridLineSize / 2, -GridLineSize / 2);
                g.DrawRectangle(gridPen, rect);
                gridPen.Dispose();
            }
            // Resets the clip so base painting and anything drawn after it can use the whole
            // control.
            g.SetClip(ClientRectangle);
            base.OnPaint(e);
        }

        #region Draw methods
        /// <summary>
        /// Fills the header, then draws columns left to right. Columns wholly left of the header
        /// are skipped, drawing stops once past the right edge, and zero-width columns take no
        /// space.
        /// </summary>
        private void DrawHeader(Graphics graphicHeader, Size sizeHeader)
        {
            //// Paint the Header with all columns
            graphicHeader.FillRectangle(SystemBrushes.Control, HeaderRect);

            if (this.ColumnList.Count <= 0)
                return;

            Rectangle headerRect = this.HeaderRect;
            int i = headerRect.X;
            foreach (CustomColumn column in ColumnList)
            {
                if (i + column.Width < 0)
                {
                    i += column.Width;
                    continue;
                }

                if (i > this.HeaderRect.Right)
                {
                    return;
                }

                if (column.Width > 0)
                    DrawColumnHeader(graphicHeader, new Rectangle(i, this.HeaderRect.Y, column.Width, HeaderHeight), column);

                i += column.Width;
            }
        }
        private void DrawColumnHeader(Graphics graphicHeader, Rectangle rectHeader, CustomColumn column)
        {

            // Pressed columns are drawn as a pushed button, all other states as a normal button.
            if (column.State != ColumnStates.csPressed)
                ControlPaint.DrawButton(graphicHeader, rectHeader, ButtonState.Normal);
            else
                ControlPaint.DrawButton(graphicHeader, rectHeader, ButtonState.Pushed);

            this.DrawHeaderText(graphicHeader, rectHeader, column.Text, column.TextAlignment, Color.Black);
        }

        /// <summary>
        /// Fills the whole client area, including the part under the scrollbar, because Opaque
        /// turns off background erasing. It then draws the rows from the scroll position and the
        /// grid lines on top.
        /// </summary>
        private void DrawRows(Graphics graphicsRows)
        {
            SolidBrush backColorBrush = new SolidBrush(BackColor);

            graphicsRows.FillRectangle(backColorBrush, ClientRect);
            backColorBrush.Dispose();

            if (BackgroundImage != null)
                graphicsRows.DrawImage(BackgroundImage,
                    InnerClientRect.X, InnerClientRect.Y,
                    InnerClientRect.Width, InnerClientRect.Height);

            int value;
            // A hidden scrollbar always means drawing from row 0, whatever value it still holds.
            if (m_vertScrollbar.Visible)
                value = m_vertScrollbar.Value;
            else
                value = 0;

            Rectangle visibleRect = this.FullRect;
            visibleRect.Height = this.ItemHeight;

            if ((this.GridLineType == GridType.gridNone) ||
                (this.GridLineType == GridType.gridHorizontal))
                visibleRect.Y += GridLineSize;
            // Draws one row beyond the page so a partly visible bottom row is painted. The clip
            // cuts it off at the bottom edge.
            for (int i = 0; i < VisibleItems + 1 && (i + value) < ItemList.Count; ++i)
            {
                // The absolute item index is passed so DrawRow can compare it with HotItemIndex.
                this.DrawRow(graphicsRows, visibleRect, ItemList[i + value], i + value);
                visibleRect.Y += this.ItemHeight;
                if ((this.GridLineType == GridType.gridNone) ||
                    (this.GridLineType == GridType.gridHorizontal))
                    visibleRect.Y += GridLineSize;
            }

            this.DrawGridLineType(graphicsRows, this.InnerClientRect);
        }
        /// <summary>
        /// Background by priority: greyed out, then selected (only if Selectable), then hot, then
        /// the item's own colour. The cells are drawn on top.
        /// </summary>
        private void DrawRow(Graphics graphicsRow, Rectangle rectRow, CustomItem item, int itemIndex)
        {
            // Background
            if (item.Grayouted)
            {
                if (m_grayoutImage == null)
                {
                    // Forces full alpha so the greyed colour covers the row even if the property
                    // colour is translucent.
                    SolidBrush backBrush = new SolidBrush(Color.FromArgb(255, GrayoutColor.R, GrayoutColor.G, GrayoutColor.B));

                    graphicsRow.FillRectangle(backBrush, InnerClientRect.X, rectRow.Y, InnerClientRect.Width, rectRow.Height);
                    backBrush.Dispose();
                }
                else
                {
                    graphicsRow.DrawImage(this.m_grayoutImage, rectRow);
                }
            }
            else if (item.Selected == true && this.Selectable == true)
            {
                if (m_selectionImage == null)
                {
                    SolidBrush backBrush = new SolidBrush(Color.FromArgb(255, SelectionColor.R, SelectionColor.G, SelectionColor.B));

                    graphicsRow.FillRectangle(backBrush, InnerClientRect.X, rectRow.Y, InnerClientRect.Width, rectRow.Height);
                    backBrush.Dispose();
                }
                else
                {
                    graphicsRow.DrawImage(this.m_selectionImage, rectRow);
                }
            }
            else if (itemIndex == this.HotItemIndex && this.HotItemTracking)
            {
                if (this.HotImage == null)
                {
                    // Alpha 75 makes the hot colour a light tint over the background rather than
                    // an opaque fill.
                    Color backColor = Color.FromArgb(75, HotTrackingColor.R, HotTrackingColor.G, HotTrackingColor.B);

                    Brush backBrush = new SolidBrush(backColor);

                    graphicsRow.FillRectangle(backBrush, InnerClientRect.X, rectRow.Y, InnerClientRect.Width, rectRow.Height);
                    backBrush.Dispose();
                }
                else
                {
                    graphicsRow.DrawImage(this.m_hotImage, rectRow);
                }
            }
            else
            {
                Color col1 = item.BackColor;
                // Only colours that differ from the control's back colour and from White get their
                // own fill; other rows show the background painted in DrawRows.
                if ((col1.ToArgb() != BackColor.ToArgb() && item.BackColor != Color.White))
                {
                    if (this.m_normalImage == null)
                    {
                        SolidBrush backBrush = new SolidBrush(item.BackColor);

                        graphicsRow.FillRectangle(backBrush, InnerClientRect.X, rectRow.Y, InnerClientRect.Width, rectRow.Height);
                        backBrush.Dispose();
                    }
                    else
                    {
                        graphicsRow.DrawImage(this.m_normalImage, rectRow);
                    }
                }
            }

            // Cells
            int cellLeft = rectRow.X;
            if ((this.GridLineType == GridType.gridNone) || (this.GridLineType == GridType.gridVertical))
                cellLeft += GridLineSize;
            for (int i = 0; i < ColumnList.Count; ++i)
            {
                // Null sub-items draw nothing and do not move cellLeft.
                if (item.SubItemList[i] != null)
                {
                    Rectangle cellRect = new Rectangle(cellLeft, rectRow.Y, ColumnList[i].Width, rectRow.Height);

                    // Cells wholly left of the view or starting past its right edge are skipped.
                    if (cellRect.Right > 0)
                    {
                        if (cellRect.Left < InnerClientRect.Right)
                            this.DrawSubItem(graphicsRow, cellRect, item, (CustomSubItem)item.SubItemList[i], i);
                    }

                    cellLeft += ColumnList[i].Width;
                    if ((this.GridLineType == GridType.gridNone) || (this.GridLineType == GridType.gridVertical))
                        cellLeft += GridLineSize;
                }
            }
        }
        /// <summary>
        /// Fills the cell's own back colour only for items that are not selected, so the selection
        /// highlight shows through. It then picks the text colour and draws the text and icon.
        /// </summary>
        private void DrawSubItem(Graphics graphicsSubItem, Rectangle rectSubItem, CustomItem item, CustomSubItem subItem, int columnIndex)
        {
            // Background
            Color col1 = subItem.BackColor;
            if ((col1.ToArgb() != BackColor.ToArgb() && item.Selected == false && subItem.BackColor != Color.White))
            {
                SolidBrush subItemBrush = new SolidBrush(subItem.BackColor);
                graphicsSubItem.FillRectangle(subItemBrush, rectSubItem);
                subItemBrush.Dispose();
            }

            //// Foreground
            Color textColor;

            // Text colour by priority: greyed out, then selected and selectable, then the
            // sub-item's colour, then the item's colour, then the control's ForeColor. Color.Empty
            // means no colour is set.
            if (item.Grayouted)
                textColor = this.GrayoutTextColor;

            else if (item.Selected == true && this.Selectable == true)
                textColor = this.SelectedTextColor;

            else
            {
                textColor = ForeColor;

                if (subItem.ForeColor != Color.Empty)
                    textColor = subItem.ForeColor;
                else if (item.ForeColor != Color.Empty)
                    textColor = item.ForeColor;
            }

            DrawSubItemTextImage(graphicsSubItem, rectSubItem, subItem, ColumnList[columnIndex], textColor, item.Selected);

        }

        /// <summary>
        /// Returns "" when even "..." does not fit. Otherwise each line is kept whole if it fits;
        /// if not, it is cut to its longest prefix that fits with "..." added. The value returned
        /// is the one kept for the last line read.
        /// </summary>
        public static string TruncateString(string strText, int nWidth, Graphics subDC, Font font)
        {
            string strRetVal = "";
            string strLine;

            SizeF dotSize = subDC.MeasureString("...", font);
            int nDotWidth = (int)(dotSize.Width);
            if (nDotWidth > nWidth)
            {
                return "";
            }

            StringReader strrText = new StringReader(strText);
            while ((strLine = strrText.ReadLine()) != null)
            {
                SizeF strSize = subDC.MeasureString(strLine, font);
                if (strSize.Width < nWidth)
                {
                    strRetVal = strLine;
                }
                else
                {
                    // Example: "Temperature" at too small a width tries "Temperature...", then
                    // "Temperatur...", and so on, keeping the first one narrower than nWidth.
                    for (int i = strLine.Length; i != 0; i--)
                    {
                        string strSub = strLine.Substring(0, i) + "...";
                        if (subDC.MeasureString(strSub, font).Width < nWidth)
                        {
                            strRetVal = strSub;
                            break;
                        }
                    }
                }
            }
            return strRetVal;
        }

        private void DrawHeaderText(Graphics graphicHeader, Rectangle rectHeader, string textHeader,
                        ContentAlignment alignment, Color textColor)
        {
            // With CellPadding at 0, this rectangle matches the header cell.
            Rectangle rectText = new Rectangle(rectHeader.X + (CellPadding * 2),
                rectHeader.Y + CellPadding,
                rectHeader.Width - (CellPadding * 4),
                rectHeader.Height - (CellPadding * 2));

            SolidBrush textBrush = new SolidBrush(textColor);
            StringFormat stringFormat = new StringFormat();
            // Horizontal
            stringFormat.Alignment = StringAlignment.Center;
            // Vertical
            stringFormat.LineAlignment = StringAlignment.Center;
            // No Wrap
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;


            // Truncation is only attempted when the measured single-line width is wider than the
            // text area.
            SizeF textHeaderSize = graphicHeader.MeasureString(textHeader, Font, new Point(CellPadding, CellPadding), stringFormat);
            if (textHeaderSize.Width > rectText.Width)
                textHeader = TruncateString(textHeader, rectText.Width, graphicHeader, Font);

            graphicHeader.DrawString(textHeader, Font, textBrush, rectText, stringFormat);
            textBrush.Dispose();
        }

        private void DrawSubItemTextImage(Graphics graphicSubItem, Rectangle rectCell, CustomSubItem subItem,
                       CustomColumn column, Color textColor, bool selected)
        {

            Rectangle rectText = rectCell;
            // A valid icon index keeps the left three quarters of the cell for text; a 200-pixel
            // cell gets 150. The right quarter is left for the icon.
            if (subItem.ImageIndex > -1 && subItem.ImageIndex < _normalIconList.Images.Count)
            {
                rectText = new Rectangle(rectCell.X + (CellPadding * 2),
                    rectCell.Y + CellPadding,
                    (rectCell.Width / 4 * 3) - (CellPadding * 4),
                    rectCell.Height - (CellPadding * 2));
            }

            SolidBrush textBrush = new SolidBrush(textColor);
            StringFormat stringFormat = new StringFormat();
            // Horizontal
            switch (column.TextAlignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    // Inflate with a negative value shrinks both sides, so left-aligned text is
                    // indented at both ends.
                    rectText.Inflate(-column.TextIndent, 0);
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    // Right-aligned text loses the indent from its right side only.
                    rectText.Width -= column.TextIndent;
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }
            // Vertical
            stringFormat.LineAlignment = StringAlignment.Center;
            //// No Wrap
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;

            Rectangle rect1 = rectText;
            Rectangle rect2 = rectText;
            Rectangle rect3 = rectText;

            switch (subItem.TextStyle)
            {
                case TextCellStyle.tcsSingLine:
                    rect1 = rectText;
                    break;
                case TextCellStyle.tcsDoubleLine:
                    rect1 = new Rectangle(rectText.X, rectText.Y,
                        rectText.Width, rectText.Height / 2);
                    rect2 = new Rectangle(rectText.X, rectText.Y + rectText.Height / 2,
                        rectText.Width, rectText.Height / 2);
                    break;
                case TextCellStyle.tcsTripleLine:
                    rect1 = new Rectangle(rectText.X, rectText.Y - 2,
                        rectText.Width, rectText.Height / 2);
                    rect2 = new Rectangle(rectText.X,
                        rectText.Y + rectText.Height / 2 - 4,
                        rectText.Width, rectText.Height / 4);
                    rect3 = new Rectangle(rectText.X,
                        rectText.Y + rectText.Height / 4 * 3 - 3,
                        rectText.Width, rectText.Height / 4);
                    break;
            }

            string fontName = GUIHelper.GetFontName();

            if (subItem.Text1 != null)
            {
                // Uses the shared face name with the control font's style, unit and charset. The
                // size comes from m_fontText1.
                Font fontText1 = new Font(fontName, m_fontText1, Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);

                string text1 = subItem.Text1;
                SizeF text1Size = graphicSubItem.MeasureString(subItem.Text1, fontText1, new Point(CellPadding, CellPadding), stringFormat);
                // Only Text1 is truncated; Text2 and Text3 are drawn as they are, and NoWrap keeps
                // them to one line.
                if (text1Size.Width > rect1.Width)
                    text1 = TruncateString(subItem.Text1, rect1.Width, graphicSubItem, fontText1);

                graphicSubItem.DrawString(text1, fontText1, textBrush, rect1, stringFormat);
                fontText1.Dispose();
            }

            if (subItem.Text2 != null)
            {
                Font fontText2 = new Font(fontName, m_fontText2, Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);
                graphicSubItem.DrawString(subItem.Text2, fontText2, textBrush, rect2, stringFormat);
                fontText2.Dispose();
            }

            if (subItem.Text3 != null)
            {
                Font fontText3 = new Font(fontName, m_fontText3, Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);
                graphicSubItem.DrawString(subItem.Text3, fontText3, textBrush, rect3, stringFormat);
                fontText3.Dispose();
            }
            if (subItem.ImageIndex > -1 && subItem.ImageIndex < _normalIconList.Images.Count)
            {
                // Selected items take the icon at the same index from the select list. The icon is
                // vertically centred, and its X is the text area's right edge plus (half the text
                // width - icon width - 45) / 2. Example: width 150 and a 32-pixel icon give an
                // offset of -1.
                if (!selected)
                    graphicSubItem.DrawImage(_normalIconList.Images[subItem.ImageIndex],
                        rectText.X + rectText.Width + (rectText.Width / 2 - _normalIconList.ImageSize.Width - 45) / 2,
                        rectText.Y + (rectText.Height - _normalIconList.ImageSize.Height) / 2);
                else
                    graphicSubItem.DrawImage(_selectIconList.Images[subItem.ImageIndex],
                        rectText.X + rectText.Width + (rectText.Width / 2 - _selectIconList.ImageSize.Width - 45) / 2,
                        rectText.Y + (rectText.Height - _selectIconList.ImageSize.Height) / 2);
            }

            textBrush.Dispose();
        }
        /// <summary>
        /// Horizontal lines start half a pen width below the top and step by ItemHeight +
        /// GridLineSize, the same step DrawRows uses, with one extra line closing the last row.
        /// Vertical lines mark each column's left edge, plus one after the last column.
        /// </summary>
        private void DrawGridLineType(Graphics graphicGrid, Rectangle rect)
        {

            Pen gridPen = new Pen(GridColor);
            gridPen.DashStyle = DashStyle.Solid;
            gridPen.Width = GridLineSize;
            gridPen.Alignment = PenAlignment.Center;

            if ((this.GridLineType == GridType.gridNone) ||
                (this.GridLineType == GridType.gridHorizontal))
            {
                int visItem = VisibleItems + 1;
                // With fewer items than a page, only as many lines as there are items are drawn
                // before the closing line.
                if (VisibleItems > Count)
                    visItem = Count;
                int y = rect.Y + GridLineSize / 2;
                for (int i = 0; i < visItem; ++i)
                {
                    graphicGrid.DrawLine(gridPen,
                        0, y,
                        rect.Width, y);
                    y += ItemHeight + GridLineSize;
                }
                graphicGrid.DrawLine(gridPen,
                    0, y,
                    rect.Width, y);
            }

            if ((this.GridLineType == GridType.gridNone) ||
                (this.GridLineType == GridType.gridVertical))
            {
                int x = rect.X + GridLineSize / 2;
                for (int j = 0; j < ColumnList.Count; ++j)
                {
                    graphicGrid.DrawLine(gridPen,
                        x, rect.Y,
                        x, rect.Bottom);
                    x += ColumnList[j].Width + GridLineSize;
                }
                graphicGrid.DrawLine(gridPen,
                    x, rect.Y,
                    x, rect.Bottom);
            }

            gridPen.Dispose();

        }
        #endregion

        #region Scrollbar event handlers
        /// <summary>
        /// Repaints on every value change; the next OnPaint reads the new first row.
        /// </summary>
        private void VerticalScroll_OnScroll(object sender, System.EventArgs e)
        {
            // Invalidate control to refresh grid
            Invalidate();
        }

        /// <summary>
        /// Shows the scrollbar when the items are taller than the inner area and hides it when they
        /// fit. Either change resets the position to 0 and repaints, because the inner width
        /// changes with visibility. When visible, it places the bar at the right of the inner area
        /// and sets its range.
        /// </summary>
        private void SetupScrollbar()
        {
            if (TotalHeight > InnerClientRect.Height && !m_vertScrollbar.Visible)
            {
                m_vertScrollbar.Visible = true;
                m_vertScrollbar.Value = 0;
                this.Invalidate();
            }
            if (TotalHeight <= InnerClientRect.Height && m_vertScrollbar.Visible)
            {
                m_vertScrollbar.Visible = false;
                m_vertScrollbar.Value = 0;
                this.Invalidate();
            }
            if (m_vertScrollbar.Visible)
            {
                m_vertScrollbar.Top = InnerClientRect.Y;
                m_vertScrollbar.Left = InnerClientRect.Right;
                m_vertScrollbar.Height = InnerClientRect.Height;
                // Maximum is the last start row that still fills a page. Example: 20 items with 5
                // visible gives 15.
                m_vertScrollbar.Maximum = Count - VisibleItems;
                m_vertScrollbar.ContentHeight = Count * ItemHeight;
                // Pulls the position back when resizing or removing items leaves space below the
                // last row.
                if (m_vertScrollbar.Value + VisibleItems > Count)
                {
                    m_vertScrollbar.Value = Count - VisibleItems;
                }
            }
        }
        #endregion

        #region Mouse handling

        protected override void OnMouseLeave(EventArgs e)
        {
            // Returns before the base call, so view-only mode also raises no MouseLeave event.
            if (this.Mode == ListViewMode.lvmView)
                return;

            // Remove hot tracking
            this.HotItemIndex = -1;
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.Mode == ListViewMode.lvmView)
                return;

            // Left mouse button pressed
            int itemIndex			= 0;
            int columnIndex			= 0;
            ListViewState nState	= ListViewState.stNone;

            // Check hit column or item
            this.CheckMousePos(e.X, e.Y, out itemIndex, out columnIndex, out nState);

            // The hit test still runs for right clicks, so hot tracking updates, but nothing is
            // selected.
            if (e.Button == MouseButtons.Right)
            {
                base.OnMouseDown(e);
                return;
            }

            if (nState == ListViewState.stColumnResize)
            {
                Cursor.Current = Cursors.VSplit;

                // Hit column resize border
                m_listState			= ListViewState.stColumnResize;
                // Anchoring at the column's left edge makes the width follow the mouse directly in
                // OnMouseMove.
                m_columnAnchor		= new Point(GetColumnX(columnIndex), e.Y);
                m_columnResizeIndex = columnIndex;

                base.OnMouseDown(e);
                return;
            }

            // Greyed-out items cannot be selected or clicked.
            if (nState == ListViewState.stItemSelect && !this.ItemList[itemIndex].Grayouted)
            {
                // Item select
                ItemList.ClearSelection(ItemList[itemIndex]);
                ItemList[itemIndex].Selected = true;
                m_selectedItem = ItemList[itemIndex];

                // Fire click event
                this.RaiseItemClickEvent(ItemList[itemIndex], columnIndex);
            }

            base.OnMouseDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.Mode == ListViewMode.lvmView)
                return;

            if (m_listState == ListViewState.stColumnResize)
            {
                // While resizing, the new width is the mouse X minus the column's left edge, with
                // a minimum of COLUMN_WIDTH_MIN. Example: left edge 100 and mouse at 250 gives
                // 150; mouse at 105 gives 10.
                Cursor.Current = Cursors.VSplit;
                // Size columns
                int columnWidth = e.X - m_columnAnchor.X;
                if (columnWidth <= COLUMN_WIDTH_MIN)
                    columnWidth = COLUMN_WIDTH_MIN;
                CustomColumn column = ColumnList[m_columnResizeIndex];
                column.Width = columnWidth;

                base.OnMove(e);
                return;
            }

            // Check mouse arrow type
            int itemIndex;
            int columnIndex;
            ListViewState state;

            this.CheckMousePos(e.X, e.Y, out itemIndex, out columnIndex, out state);

            // Outside a resize, only the cursor changes, to show whether the mouse is over a
            // resizable border.
            if (state == ListViewState.stColumnResize)
            {
                Cursor.Current = Cursors.VSplit;
                base.OnMove(e);
            }
            else
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.Mode == ListViewMode.lvmView)
                return;

            // Release always restores the normal cursor, whatever mode was active.
            Cursor.Current = Cursors.Arrow;

            int itemIndex;
            int columnIndex;
            ListViewState nState;

            CheckMousePos(e.X, e.Y, out itemIndex, out columnIndex, out nState);

            // Resize mode ends on release because the state is replaced by the hit test at the
            // release point, and a release on a border maps to no state.
            m_listState = (nState == ListViewState.stColumnResize) ? ListViewState.stNone : nState;

            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Wheel movement goes to the custom scrollbar, whose ValueChanged handler repaints the
            // list.
            this.m_vertScrollbar.GetMouseWheel(e);
        }

        #endregion
    }
}
