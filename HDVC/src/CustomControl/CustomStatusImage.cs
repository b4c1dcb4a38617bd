/*
 * A PictureBox that shows one image from its own ImageList, chosen by index through SetImage.
 */
using System.Windows.Forms;

namespace HDVC.CustomControl
{
  public class CustomStatusImage : PictureBox
  {
    private ImageList m_imageList;

    public CustomStatusImage()
    {
      this.m_imageList = new ImageList();
    }

    public ImageList ListImage
    {
      get
      {
        return this.m_imageList;
      }
      set
      {
        this.m_imageList = value;
      }
    }

    public void SetImage(int index)
    {
      // Indexes at or past the image count leave the current image unchanged.
      if (index >= this.m_imageList.Images.Count)
        return;
      this.Image = this.m_imageList.Images[index];
    }
  }
}
