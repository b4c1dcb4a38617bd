/*
 * A PictureBox toolbar button that swaps among normal, focus, select and grayout images as the
 * mouse enters, leaves, presses and releases, and as Enabled changes. Ordinary buttons stop
 * reacting to the mouse while disabled. Dialer-header buttons ignore that state and instead stay
 * selected after a press through m_click until ForceUnSelect is called. Any swap whose target
 * image is null keeps the current image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HDVC.CustomControl
{
  public class CustomToolbarButton : PictureBox
  {
    private CustomToolbarButton.ButtonStatus m_buttonStatus;
    private Image m_normalImage;
    private Image m_focusImage;
    private Image m_selectImage;
    private Image m_grayoutImage;
    private bool m_dialerHeader;
    /// <summary>
    /// Header-mode latch: set by ForceSelect and cleared by ForceUnSelect; while it is set, enter,
    /// leave and release leave the image alone.
    /// </summary>
    private bool m_click;

    public void ForceUnSelect()
    {
      if (!this.m_dialerHeader)
        return;
      this.m_click = false;
      if (this.NormalImage == null)
        return;
      this.Image = this.NormalImage;
    }

    public bool DialerHeaderButton
    {
      get
      {
        return this.m_dialerHeader;
      }
      set
      {
        this.m_dialerHeader = value;
      }
    }

    public Image NormalImage
    {
      get
      {
        return this.m_normalImage;
      }
      set
      {
        this.m_normalImage = value;
      }
    }

    public Image FocusImage
    {
      get
      {
        return this.m_focusImage;
      }
      set
      {
        this.m_focusImage = value;
      }
    }

    public Image SelectImage
    {
      get
      {
        return this.m_selectImage;
      }
      set
      {
        this.m_selectImage = value;
      }
    }

    public Image GrayoutImage
    {
      get
      {
        return this.m_grayoutImage;
      }
      set
      {
        this.m_grayoutImage = value;
      }
    }

    public CustomToolbarButton()
    {
    }

    /// <summary>
    /// If a normal image is set, it replaces any Image assigned before the control was created.
    /// </summary>
    protected override void OnCreateControl()
    {
      if (this.NormalImage != null)
        this.Image = this.NormalImage;
      base.OnCreateControl();
    }

    protected override void OnMouseEnter(System.EventArgs e)
    {
      // Reacts when an ordinary button is not grayed out, or when a header button is not latched;
      // the same test guards leave and release.
      if ((!this.m_dialerHeader && this.m_buttonStatus != CustomToolbarButton.ButtonStatus.bsGrayout || this.m_dialerHeader && !this.m_click) && this.FocusImage != null)
        this.Image = this.FocusImage;
      base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(System.EventArgs e)
    {
      if ((!this.m_dialerHeader && this.m_buttonStatus != CustomToolbarButton.ButtonStatus.bsGrayout || this.m_dialerHeader && !this.m_click) && this.NormalImage != null)
        this.Image = this.NormalImage;
      base.OnMouseLeave(e);
    }

    public void ForceSelect()
    {
      // Returns unless the button can react (ordinary and not grayed out, or header and not
      // latched) and has a select image; only a header button then latches.
      if ((this.m_dialerHeader || this.m_buttonStatus == CustomToolbarButton.ButtonStatus.bsGrayout) && (!this.m_dialerHeader || this.m_click) || this.SelectImage == null)
        return;
      this.Image = this.SelectImage;
      if (!this.m_dialerHeader)
        return;
      this.m_click = true;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      this.ForceSelect();
      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      // SelectImage is compared with Image by reference, so the focus image comes back only if the
      // press actually showed the select image.
      if ((!this.m_dialerHeader && this.m_buttonStatus != CustomToolbarButton.ButtonStatus.bsGrayout || this.m_dialerHeader && !this.m_click) && (this.FocusImage != null && this.Image == this.SelectImage))
        this.Image = this.FocusImage;
      base.OnMouseUp(e);
    }

    protected override void OnEnabledChanged(System.EventArgs e)
    {
      if (this.Enabled)
      {
        this.m_buttonStatus = CustomToolbarButton.ButtonStatus.bsNormal;
        if (this.NormalImage != null)
          this.Image = this.NormalImage;
      }
      else
      {
        // Grayout status blocks mouse-driven swaps for ordinary buttons until Enabled becomes true
        // again.
        this.m_buttonStatus = CustomToolbarButton.ButtonStatus.bsGrayout;
        if (this.GrayoutImage != null)
          this.Image = this.GrayoutImage;
      }
      base.OnEnabledChanged(e);
    }

    private enum ButtonStatus
    {
      bsNormal,
      bsFocus,
      bsSelect,
      bsGrayout,
    }
  }
}
