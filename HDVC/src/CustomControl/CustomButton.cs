/*
 * Draws a flat Windows Forms button as a rounded rectangle whose border and fill colors follow a
 * small status value. The mouse, focus and Space-key overrides and the public ForceFocus and
 * ForceUnFocus calls each set that status and call Invalidate. The next OnPaint then picks the
 * matching brush pair. OnPaint draws two nested rounded shapes from RectPath: the outer one in the
 * border brush, then one a pixel smaller per side in the fill brush. It draws the text last.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HDVC.CustomControl
{
    public class CustomButton : Button
    {
        /// <summary>
        /// Visual states; OnPaint has a brush branch for only the first four, so bsDefaultFocus
        /// paints with the fallback gray pair.
        /// </summary>
        private enum ButtonStatus
        {
            bsNormal,
            bsFocus,
            bsPressed,
            bsGrayout,
            bsDefaultFocus
        };

        /// <summary>
        /// Starts as bsNormal, the enum's zero value; the event handlers overwrite it and OnPaint
        /// reads it.
        /// </summary>
        private ButtonStatus m_buttonStatus;

        //Border color,default gray
        private Brush m_normalBorderBrush = Brushes.Gray;
        //Border color when mouse enter,default blue
        private Brush m_focusBorderBrush = Brushes.Blue;
        //Border color when mouse press,default steelblue
        private Brush m_pressedBorderBrush = Brushes.SteelBlue;
        //Border color when button grayout
        private Brush m_grayoutBorderBrush = Brushes.LightGray;
        //Border color when button default
        private Brush m_DefaultFocusBorderBrush = Brushes.SlateGray;


        //Brush of normal status 
        private Brush m_normalBrush = Brushes.WhiteSmoke;
        //Brush of focus status
        private Brush m_focusBrush = Brushes.LightBlue;
        //Brush of pressed status
        private Brush m_pressedBrush = Brushes.LightSteelBlue;
        //Brush of grayout status
        private Brush m_grayoutBrush = Brushes.LightGray;
        //Brush of default status
        private Brush m_DefaultFocusBrush = Brushes.LightSlateGray;

        public CustomButton()
        {
            // Flat style with a zero border size keeps the base Button from drawing its own frame,
            // so OnPaint controls the whole look.
            this.FlatStyle = FlatStyle.Flat;
            this.BackColor = Color.Transparent;
            this.FlatAppearance.BorderSize = 0;

            // OnPaint repeats this check on every paint, so a button disabled later also gets the
            // grayout look.
            if (!this.Enabled)
            {
                m_buttonStatus = ButtonStatus.bsGrayout;
            }
        }
        /// <summary>
        /// This function is used to create a Path to fill button specific shape
        /// </summary>
        /// <param name="boundRect">bounding rectangle</param>
        /// <param name="radius">radius of x and y</param>
        /// <param name="margin">used for padding the button</param>
        private GraphicsPath RectPath(Rectangle boundRect, int radius, int margin)
        {
            // Insets the rectangle by margin on each side: for a non-negative size, Min and Max
            // give x1 = X + margin and x2 = Right - margin. For example, a 100×30 client area at
            // margin 1 yields x1 = 1, x2 = 99, y1 = 1, y2 = 29.
            float x1 = (float)Math.Min(boundRect.X + margin, boundRect.Right + margin);
            float x2 = (float)Math.Max(boundRect.X - margin, boundRect.Right - margin);

            float y1 = (float)Math.Min(boundRect.Y + margin, boundRect.Bottom + margin);
            float y2 = (float)Math.Max(boundRect.Y - margin, boundRect.Bottom - margin);

            // The arc boxes are radius wide and high, so each corner curve has half that radius;
            // radius 10 gives 5-pixel rounded corners.
            float xRadius = (float)radius;
            float yRadius = (float)radius;

            GraphicsPath buttonPath = new GraphicsPath();
            // Corners are added clockwise from top-right, each arc sweeping 90 degrees; FillPath
            // treats the figure as closed, so the last top-edge line and the implicit closing
            // segment finish the outline.
            buttonPath.AddArc(x2 - xRadius, y1, xRadius, yRadius, 270, 90);
            buttonPath.AddArc(x2 - xRadius, y2 - yRadius, xRadius, yRadius, 0, 90);
            buttonPath.AddArc(x1, y2 - yRadius, xRadius, yRadius, 90, 90);
            buttonPath.AddArc(x1, y1, xRadius, yRadius, 180, 90);
            buttonPath.AddLine(x1 + xRadius, y1, x2 - (xRadius / 2), y1);
            return buttonPath;
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            m_buttonStatus = ButtonStatus.bsFocus;
            this.Invalidate();
        }

        //to set focus look and feel
        public void ForceFocus()
        {
            // Only the look changes; keyboard focus stays where it is, and the next mouse, focus
            // or Space event overwrites this status.
            m_buttonStatus = ButtonStatus.bsFocus;
            this.Invalidate();
        }

        //to set normal mode
        public void ForceUnFocus()
        {
            m_buttonStatus = ButtonStatus.bsNormal;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Returns to bsNormal even when the control still holds keyboard focus.
            m_buttonStatus = ButtonStatus.bsNormal;
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_buttonStatus = ButtonStatus.bsPressed;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_buttonStatus = ButtonStatus.bsFocus;
            this.Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            m_buttonStatus = ButtonStatus.bsFocus;
            this.Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            m_buttonStatus = ButtonStatus.bsNormal;
            this.Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // KeyData includes modifier keys, so only a bare Space press shows the pressed look;
            // Shift+Space or Ctrl+Space do not.
            if (kevent.KeyData == Keys.Space)
            {
                m_buttonStatus = ButtonStatus.bsPressed;
                this.Invalidate();
            }
            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (kevent.KeyData == Keys.Space)
            {
                m_buttonStatus = ButtonStatus.bsFocus;
                this.Invalidate();
            }
            base.OnKeyUp(kevent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Graphics of this button
            e.Graphics.Clear(this.BackColor);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            //create the new specific Region for this control
            this.Region = new Region(this.ClientRectangle);

            Brush backGroundBrush = new SolidBrush(this.BackColor);
            e.Graphics.FillRegion(backGroundBrush, this.Region);

            //Control Border color and Control inner color Initial values
            Brush borderBrush = Brushes.Gray;
            Brush innerBrush = Brushes.LightGray;

            // A disabled control always paints grayout, and the status stays bsGrayout after
            // re-enabling until an event or Force call changes it.
            if (!this.Enabled)
            {
                m_buttonStatus = ButtonStatus.bsGrayout;
            }

            //Current control Border color and inner color changing
            if (m_buttonStatus == ButtonStatus.bsNormal && m_normalBrush != null && m_normalBorderBrush != null)
            {
                borderBrush = m_normalBorderBrush;
                innerBrush = m_normalBrush;
            }
            else if (m_buttonStatus == ButtonStatus.bsFocus && m_focusBrush != null && m_focusBorderBrush != null)
            {
                borderBrush = m_focusBorderBrush;
                innerBrush = m_focusBrush;
            }
            else if (m_buttonStatus == ButtonStatus.bsPressed && m_pressedBrush != null && m_pressedBorderBrush != null)
            {
                borderBrush = m_pressedBorderBrush;
                innerBrush = m_pressedBrush;
            }
            else if (m_buttonStatus == ButtonStatus.bsGrayout && m_grayoutBrush != null && m_grayoutBorderBrush != null)
            {
                borderBrush = m_grayoutBorderBrush;
                innerBrush = m_grayoutBrush;
            }

            //Control Border color painting
            e.Graphics.FillPath(borderBrush, RectPath(this.ClientRectangle, 10, 1));
            //Control inner color painting
            e.Graphics.FillPath(innerBrush, RectPath(this.ClientRectangle, 10, 2));

            // Margin 1 and then margin 2 leave a 1-pixel ring of the border brush around the fill.
            // The text goes on top, centered on both axes over the whole client rectangle in
            // ForeColor.
            Brush txtBrush = new SolidBrush(this.ForeColor);
            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(this.Text, this.Font, txtBrush, this.ClientRectangle, sFormat);

            //Release all resources
            this.Region.Dispose();
            // Only the two brushes created in this call are disposed; the Brushes values in the
            // fields are shared system brushes and are left alone.
            backGroundBrush.Dispose();
            txtBrush.Dispose();
        }

    }
}
