/*
 * Draws a radio button entirely by hand as four nested circles and, when in a checked state, a
 * center dot, picking one of several color sets from an eight-value visual state. The mouse, focus
 * and Space-key overrides set m_buttonStatus from Checked and the kind of event, then call
 * Invalidate so OnPaint redraws with the new state. OnPaint reads m_buttonStatus and Enabled to
 * choose colors, sometimes writes the state back so it matches Checked, then sizes every circle
 * from the control's height and draws the caption to the right. Exceptions in the mouse press and
 * release handlers are logged and not rethrown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using HDVC.Forms.Common;

namespace HDVC.CustomControl
{
    class CustomRadio : RadioButton
    {
        /// <summary>
        /// Each plain state has a bsCheck twin meant for Checked being true; OnPaint draws the
        /// center dot only for the four bsCheck values, so the state has to follow Checked for the
        /// dot to appear.
        /// </summary>
        private enum ButtonStatus
        {
            bsNormal,
            bsFocus,
            bsPressed,
            bsGrayout,
            bsCheckNormal,
            bsCheckFocus,
            bsCheckPressed,
            bsCheckGrayout
        }

        /// <summary>
        /// Starts as bsNormal, the enum's zero value, until an input handler or OnPaint assigns it;
        /// both the handlers and OnPaint write this field.
        /// </summary>
        private ButtonStatus m_buttonStatus;
        /// <summary>
        /// In each color group below, 1 fills the outer ring, 2 the band inside it, 3 and 4 are the
        /// ends of the middle gradient, and 5 and 6 the ends of the inner gradient.
        /// </summary>
        private Color radioNormalColor1 = System.Drawing.Color.FromArgb(255, 146, 146, 144);	// 外側の線
        private Color radioNormalColor2 = System.Drawing.Color.FromArgb(255, 248, 250, 251);	// 外側の背景色
        private Color radioNormalColor3 = System.Drawing.Color.FromArgb(255, 153, 155, 158);	// 中側の線                    
        private Color radioNormalColor4 = System.Drawing.Color.FromArgb(255, 229, 231, 232);	// 中側の背景２色目            
        private Color radioNormalColor5 = System.Drawing.Color.FromArgb(255, 185, 187, 189);	// 内側の線
        private Color radioNormalColor6 = System.Drawing.Color.FromArgb(255, 250, 252, 252);	// 内側の背景１色目

        private Color radioFocusColor1 = System.Drawing.Color.FromArgb(255, 86, 134, 163);	// 外側の線
        private Color radioFocusColor2 = System.Drawing.Color.FromArgb(255, 230, 245, 253);	// 外側の背景色
        private Color radioFocusColor3 = System.Drawing.Color.FromArgb(255, 73, 140, 202);	// 中側の線                    
        private Color radioFocusColor4 = System.Drawing.Color.FromArgb(255, 218, 237, 250);	// 中側の背景２色目            
        private Color radioFocusColor5 = System.Drawing.Color.FromArgb(255, 118, 195, 236);	// 内側の線
        private Color radioFocusColor6 = System.Drawing.Color.FromArgb(255, 244, 244, 244);	// 内側の背景１色目

        private Color radioPressedColor1 = System.Drawing.Color.FromArgb(255, 49, 96, 141);	// 外側の線
        private Color radioPressedColor2 = System.Drawing.Color.FromArgb(255, 196, 229, 247);	// 外側の背景色
        private Color radioPressedColor3 = System.Drawing.Color.FromArgb(255, 68, 137, 201);	// 中側の線                    
        private Color radioPressedColor4 = System.Drawing.Color.FromArgb(255, 231, 242, 252);	// 中側の背景２色目            
        private Color radioPressedColor5 = System.Drawing.Color.FromArgb(255, 118, 194, 237);	// 内側の線
        private Color radioPressedColor6 = System.Drawing.Color.FromArgb(255, 242, 243, 244);	// 内側の背景１色目

        private Color radioGrayOutColor1 = System.Drawing.Color.FromArgb(255, 210, 210, 211);	// 外側の線
        private Color radioGrayOutColor2 = System.Drawing.Color.FromArgb(255, 223, 224, 224);	// 外側の背景色
        private Color radioGrayOutColor3 = System.Drawing.Color.FromArgb(255, 210, 211, 213);	// 中側の線                    
        private Color radioGrayOutColor4 = System.Drawing.Color.FromArgb(255, 246, 246, 247);	// 中側の背景２色目            
        private Color radioGrayOutColor5 = System.Drawing.Color.FromArgb(255, 210, 211, 213);	// 内側の線
        private Color radioGrayOutColor6 = System.Drawing.Color.FromArgb(255, 237, 238, 238);	// 内側の背景１色目

        /// <summary>
        /// The checked groups add a seventh color, used as the ring painted directly around the
        /// center dot.
        /// </summary>
        private Color radioCheckNormalColor1 = System.Drawing.Color.FromArgb(255, 146, 146, 144);	// 外側の線
        private Color radioCheckNormalColor2 = System.Drawing.Color.FromArgb(255, 248, 250, 251);	// 外側の背景色
        private Color radioCheckNormalColor3 = System.Drawing.Color.FromArgb(255, 153, 155, 158);	// 中側の線                    
        private Color radioCheckNormalColor4 = System.Drawing.Color.FromArgb(255, 229, 231, 232);	// 中側の背景２色目            
        private Color radioCheckNormalColor5 = System.Drawing.Color.FromArgb(255, 35, 133, 200);	// 内側の線
        private Color radioCheckNormalColor6 = System.Drawing.Color.FromArgb(255, 250, 252, 252);	// 内側の背景１色目
        private Color radioCheckNormalColor7 = System.Drawing.Color.FromArgb(255, 13, 61, 91);    // 中央の背景色

        private Color radioCheckFocusColor1 = System.Drawing.Color.FromArgb(255, 86, 134, 163);	// 外側の線
        private Color radioCheckFocusColor2 = System.Drawing.Color.FromArgb(255, 230, 245, 253);	// 外側の背景色
        private Color radioCheckFocusColor3 = System.Drawing.Color.FromArgb(255, 73, 140, 202);	// 中側の線                    
        private Color radioCheckFocusColor4 = System.Drawing.Color.FromArgb(255, 218, 237, 250);	// 中側の背景２色目            
        private Color radioCheckFocusColor5 = System.Drawing.Color.FromArgb(255, 35, 133, 200);	// 内側の線
        private Color radioCheckFocusColor6 = System.Drawing.Color.FromArgb(255, 250, 252, 252);	// 内側の背景１色目
        private Color radioCheckFocusColor7 = System.Drawing.Color.FromArgb(255, 13, 61, 91);    // 中央の背景色

        private Color radioCheckPressedColor1 = System.Drawing.Color.FromArgb(255, 49, 96, 141);	// 外側の線
        private Color radioCheckPressedColor2 = System.Drawing.Color.FromArgb(255, 196, 229, 247);	// 外側の背景色
        private Color radioCheckPressedColor3 = System.Drawing.Color.FromArgb(255, 68, 137, 201);	// 中側の線                    
        private Color radioCheckPressedColor4 = System.Drawing.Color.FromArgb(255, 231, 242, 252);	// 中側の背景２色目            
        private Color radioCheckPressedColor5 = System.Drawing.Color.FromArgb(255, 35, 133, 200);	// 内側の線
        private Color radioCheckPressedColor6 = System.Drawing.Color.FromArgb(255, 250, 252, 252);	// 内側の背景１色目
        private Color radioCheckPressedColor7 = System.Drawing.Color.FromArgb(255, 13, 61, 91);    // 中央の背景色

        private Color radioCheckGrayOutColor1 = System.Drawing.Color.FromArgb(255, 210, 210, 211);	// 外側の線
        private Color radioCheckGrayOutColor2 = System.Drawing.Color.FromArgb(255, 223, 224, 224);	// 外側の背景色
        private Color radioCheckGrayOutColor3 = System.Drawing.Color.FromArgb(255, 210, 211, 213);	// 中側の線                    
        private Color radioCheckGrayOutColor4 = System.Drawing.Color.FromArgb(255, 246, 246, 247);	// 中側の背景２色目            
        private Color radioCheckGrayOutColor5 = System.Drawing.Color.FromArgb(255, 210, 211, 213);	// 内側の線
        private Color radioCheckGrayOutColor6 = System.Drawing.Color.FromArgb(255, 237, 238, 238);	// 内側の背景１色目
        private Color radioCheckGrayOutColor7 = System.Drawing.Color.FromArgb(255, 13, 61, 91);    // 中央の背景色

        public CustomRadio()
        {

        }

        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // The setter ignores the value it is given and always passes false, so the control
                // keeps the size set in the designer or code; all drawing is measured from
                // ClientRectangle.Height.
                base.AutoSize = false;
            }

        }

        /// <summary>
        /// Hover switches to the focus look for the current Checked value unless the state is one
        /// of the two gray states.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (m_buttonStatus != ButtonStatus.bsGrayout &&
                m_buttonStatus != ButtonStatus.bsCheckGrayout)
            {
                if (this.Checked == false)
                {
                    m_buttonStatus = ButtonStatus.bsFocus;
                }
                else
                {
                    m_buttonStatus = ButtonStatus.bsCheckFocus;
                }
            }
            base.OnMouseEnter(e);

            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // The guard here excludes only bsGrayout, so a bsCheckGrayout state is also replaced
            // by the resting look for the current Checked value.
            if (m_buttonStatus != ButtonStatus.bsGrayout)
            {
                if (this.Checked == false)
                {
                    m_buttonStatus = ButtonStatus.bsNormal;
                }
                else
                {
                    m_buttonStatus = ButtonStatus.bsCheckNormal;
                }
            }
            base.OnMouseLeave(e);

            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                // Only the left button changes the state, to the pressed look matching Checked;
                // any button still reaches base and triggers a repaint.
                if (MouseButtons.Left == e.Button && m_buttonStatus != ButtonStatus.bsGrayout)
                {
                    if (this.Checked == false)
                    {
                        m_buttonStatus = ButtonStatus.bsPressed;
                    }
                    else
                    {
                        m_buttonStatus = ButtonStatus.bsCheckPressed;
                    }
                }

                base.OnMouseDown(e);

                this.Invalidate();
            }
            catch (Exception ex)
            {

                // Builds a name such as HDVC.CustomControl/CustomRadio/OnMouseDown by reflection;
                // the exception is logged with its message and not rethrown, so the caller
                // continues normally.
                string sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(sMethodName + " Error message " + ex.Message);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                // An unchecked button becomes checked on release and shows bsCheckFocus. A button
                // already checked stays checked: its state becomes bsCheckFocus when the press was
                // recorded as bsCheckPressed and bsFocus in every other case.
                if (MouseButtons.Left == e.Button && m_buttonStatus != ButtonStatus.bsGrayout)
                {
                    if (this.Checked == false)
                    {
                        m_buttonStatus = ButtonStatus.bsCheckFocus;
                        // Checked is assigned before base.OnMouseUp runs, so the new value is
                        // already in place for the base handling and the repaint that follow.
                        this.Checked = true;
                    }
                    else
                    {
                        if (m_buttonStatus != ButtonStatus.bsCheckPressed)
                        {
                            m_buttonStatus = ButtonStatus.bsFocus;
                        }
                        else
                        {
                            m_buttonStatus = ButtonStatus.bsCheckFocus;
                        }
                    }
                }

                base.OnMouseUp(e);

                this.Invalidate();
            }
            catch (Exception ex)
            {

                // Same logging as in OnMouseDown, producing a name ending in /OnMouseUp.
                string sMethodName = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(sMethodName + " Error message " + ex.Message);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Uses the same rule as OnMouseEnter, so keyboard focus and hover share a look; here
            // the repaint is requested before base.OnGotFocus runs.
            if (m_buttonStatus != ButtonStatus.bsGrayout &&
                m_buttonStatus != ButtonStatus.bsCheckGrayout)
            {
                if (this.Checked == false)
                {
                    // 非選択状態でFocusがあった場合
                    m_buttonStatus = ButtonStatus.bsFocus;
                }
                else
                {
                    m_buttonStatus = ButtonStatus.bsCheckFocus;
                }
            }

            this.Invalidate();

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Like OnMouseLeave, only bsGrayout is excluded before resetting to the resting look
            // for Checked.
            if (m_buttonStatus != ButtonStatus.bsGrayout) 
            {
                if (this.Checked == false)
                {
                    // 非選択状態でLostFocusがあった
                    m_buttonStatus = ButtonStatus.bsNormal;
                }
                else
                {
                    m_buttonStatus = ButtonStatus.bsCheckNormal;
                }       
            }

            this.Invalidate();

            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            //Spaceで選択状態に変更する
            if (kevent.KeyData == Keys.Space)
            {
                // Space flips Checked in both directions, whereas OnMouseUp only ever sets it to
                // true: unchecked becomes checked with bsPressed, and checked becomes unchecked
                // with bsCheckPressed, so the pressed look of the value before the toggle stays
                // until OnKeyUp. Other keys go straight to base.
                if (m_buttonStatus != ButtonStatus.bsGrayout)
                {
                    if (this.Checked == false)
                    {
                        m_buttonStatus = ButtonStatus.bsPressed; // 非選択時のkeyDown
                        this.Checked = true;
                    }
                    else
                    {
                        m_buttonStatus = ButtonStatus.bsCheckPressed; //選択時ののkeyDown
                        this.Checked = false;
                    }
                
                }

                this.Invalidate();

            }

            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (kevent.KeyData == Keys.Space)
            {
                // On release of Space the state becomes the focus look for the new Checked value;
                // a button just unchecked by OnKeyDown moves from bsCheckPressed to bsFocus.
                if (m_buttonStatus != ButtonStatus.bsGrayout)
                {
                    if (this.Checked == false)
                    {
                        m_buttonStatus = ButtonStatus.bsFocus; // keyUp時
                    }
                    else
                    {
                        m_buttonStatus = ButtonStatus.bsCheckFocus; //　keyUp時
                    }
                  
                }
                this.Invalidate();

             }
    

            base.OnKeyUp(kevent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {


            // base.OnPaint is not called, so the stock RadioButton glyph and text are not drawn;
            // clearing to BackColor first erases whatever the previous paint left.
            e.Graphics.Clear(this.BackColor);

            // Antialiasing keeps the edges of the small nested circles smooth.
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // Defaults are the plain resting colors; colorBack4, the ring around the dot, is only
            // replaced in branches that can lead to the dot being drawn.
            Color colorLine = radioNormalColor1;
            Color colorBack1 = radioNormalColor2;
            Color colorLine2 = radioNormalColor3;
            Color colorBack2 = radioNormalColor4;
            Color colorInside = radioNormalColor5;
            Color colorBack3 = radioNormalColor6;
            Color colorBack4 = radioNormalColor6;

			// Branches are tested in order: the first three require Enabled, so a disabled control
			// always reaches the gray branch, and the bsCheck branches after it are reached only
			// by enabled controls.
			if (m_buttonStatus == ButtonStatus.bsNormal && Enabled)
			{
				// Both resting branches resync the state to Checked, so a Checked change made
				// elsewhere, such as a sibling being unchecked, gets the right colors and dot on
				// the next paint.
				if (this.Checked == false) // 非選択時
				{
					colorLine = radioNormalColor1;
					colorBack1 = radioNormalColor2;
					colorLine2 = radioNormalColor3;
					colorBack2 = radioNormalColor4;
					colorInside = radioNormalColor5;
					colorBack3 = radioNormalColor6;
					m_buttonStatus = ButtonStatus.bsNormal;
				}
				else // 選択時
				{
					colorLine = radioCheckNormalColor1;
					colorBack1 = radioCheckNormalColor2;
					colorLine2 = radioCheckNormalColor3;
					colorBack2 = radioCheckNormalColor4;
					colorInside = radioCheckNormalColor5;
					colorBack3 = radioCheckNormalColor6;
					colorBack4 = radioCheckNormalColor7;
					m_buttonStatus = ButtonStatus.bsCheckNormal;
				}
			}
			else if (m_buttonStatus == ButtonStatus.bsFocus && Enabled)
			{
				// The focus and pressed branches keep the default colorBack4; being unchecked
				// states, they draw no dot.
				colorLine = radioFocusColor1;
				colorBack1 = radioFocusColor2;
				colorLine2 = radioFocusColor3;
				colorBack2 = radioFocusColor4;
				colorInside = radioFocusColor5;
				colorBack3 = radioFocusColor6;
			}
			else if (m_buttonStatus == ButtonStatus.bsPressed && Enabled)
			{
				colorLine = radioPressedColor1;
				colorBack1 = radioPressedColor2;
				colorLine2 = radioPressedColor3;
				colorBack2 = radioPressedColor4;
				colorInside = radioPressedColor5;
				colorBack3 = radioPressedColor6;
			}
			else if (m_buttonStatus == ButtonStatus.bsGrayout || Enabled == false)
			{
				// Reached for bsGrayout or for any disabled control, whatever its state.
				colorLine = radioGrayOutColor1;
				colorBack1 = radioGrayOutColor2;
				colorLine2 = radioGrayOutColor3;
				colorBack2 = radioGrayOutColor4;
				colorInside = radioGrayOutColor5;
				colorBack3 = radioGrayOutColor6;
				// A disabled button keeps the look of its Checked value, with the gray marker.
				colorBack4 = radioCheckGrayOutColor7;
				// Writing back a resting state lets the dot step below run for a checked disabled
				// button, using the gray colorBack4; when the control is enabled again its state
				// is already bsNormal or bsCheckNormal.
				m_buttonStatus = this.Checked ? ButtonStatus.bsCheckNormal : ButtonStatus.bsNormal;
			}
			else if (m_buttonStatus == ButtonStatus.bsCheckNormal)
			{
				// Mirrors the bsNormal branch, so a state left as bsCheckNormal after Checked
				// turned false falls back to the unchecked look.
				if (this.Checked == false) // 非選択時
				{
					colorLine = radioNormalColor1;
					colorBack1 = radioNormalColor2;
					colorLine2 = radioNormalColor3;
					colorBack2 = radioNormalColor4;
					colorInside = radioNormalColor5;
					colorBack3 = radioNormalColor6;
					m_buttonStatus = ButtonStatus.bsNormal;
				}
				else // 選択時
				{
					colorLine = radioCheckNormalColor1;
					colorBack1 = radioCheckNormalColor2;
					colorLine2 = radioCheckNormalColor3;
					colorBack2 = radioCheckNormalColor4;
					colorInside = radioCheckNormalColor5;
					colorBack3 = radioCheckNormalColor6;
					colorBack4 = radioCheckNormalColor7;
					m_buttonStatus = ButtonStatus.bsCheckNormal;
				}
			}
			else if (m_buttonStatus == ButtonStatus.bsCheckFocus)
			{
				colorLine = radioCheckFocusColor1;
				colorBack1 = radioCheckFocusColor2;
				colorLine2 = radioCheckFocusColor3;
				colorBack2 = radioCheckFocusColor4;
				colorInside = radioCheckFocusColor5;
				colorBack3 = radioCheckFocusColor6;
				colorBack4 = radioCheckFocusColor7;
			}
			else if (m_buttonStatus == ButtonStatus.bsCheckPressed)
			{
				colorLine = radioCheckPressedColor1;
				colorBack1 = radioCheckPressedColor2;
				colorLine2 = radioCheckPressedColor3;
				colorBack2 = radioCheckPressedColor4;
				colorInside = radioCheckPressedColor5;
				colorBack3 = radioCheckPressedColor6;
				colorBack4 = radioCheckPressedColor7;
			}
			else if (m_buttonStatus == ButtonStatus.bsCheckGrayout)
			{
				colorLine = radioCheckGrayOutColor1;
				colorBack1 = radioCheckGrayOutColor2;
				colorLine2 = radioCheckGrayOutColor3;
				colorBack2 = radioCheckGrayOutColor4;
				colorInside = radioCheckGrayOutColor5;
				colorBack3 = radioCheckGrayOutColor6;
				colorBack4 = radioCheckGrayOutColor7;
			}

			// R is the square glyph area with side Height - 2 at offset 1, always at the left
			// however wide the control is; for Height 22, R is 20 by 20 at (1,1).
			Rectangle R = new Rectangle(ClientRectangle.X + 1, ClientRectangle.Y + 1,
                ClientRectangle.Height - 2, ClientRectangle.Height - 2);
 
            //一番外側の線
            Brush aBrush = new SolidBrush(colorLine);
            e.Graphics.FillEllipse(aBrush, R);
            aBrush.Dispose();
  
            // Each ring is inset by a tenth of R, by integer division: with R 20 the inset is 2,
            // giving R2 16 at (3,3), R3 12 at (5,5) and R4 8 at (7,7). Below Height 12 the inset
            // is 0 and all circles coincide.
            int captionR = R.Width / 10;
            int captionH = R.Height / 10;

            Rectangle R2 = new Rectangle(R.X + captionR, 
                R.Y + captionH, 
                R.Width - 2*captionR,
                R.Height - 2*captionH);
 
            aBrush = new SolidBrush(colorBack1);
            e.Graphics.FillEllipse(aBrush, R2);
             aBrush.Dispose();

            Rectangle R3 = new Rectangle(R2.X + captionR,
                R2.Y + captionH,
                R2.Width - 2*captionR, 
                R2.Height - 2*captionH);

            // The middle ring is a 60-degree linear gradient from colorLine2 to colorBack2 across
            // R3.
            LinearGradientBrush lBrush = new LinearGradientBrush(
                R3, colorLine2, colorBack2, 60.0f);
            e.Graphics.FillEllipse(lBrush, R3);
            lBrush.Dispose();

            Rectangle R4 = new Rectangle(R3.X + captionR,
                R3.Y + captionH,
                R3.Width - 2*captionR,
                R3.Height - 2*captionH);
 
            // The inner disc uses the same 60-degree gradient from colorInside to colorBack3
            // across R4.
            lBrush = new LinearGradientBrush(
                R4, colorInside, colorBack3, 60.0f);
            e.Graphics.FillEllipse(lBrush, R4);
            lBrush.Dispose();

            // The dot is drawn only for the four bsCheck states, which is why OnPaint and the
            // handlers keep the state aligned with Checked.
            if (m_buttonStatus != ButtonStatus.bsNormal &&
                m_buttonStatus != ButtonStatus.bsFocus &&
                m_buttonStatus != ButtonStatus.bsPressed &&
                m_buttonStatus != ButtonStatus.bsGrayout) 
            {
                GraphicsPath path = new GraphicsPath();
                path.AddEllipse(R4);

                PathGradientBrush pthGrBrush = new PathGradientBrush(path);

                // CenterPoint is R4's bounding-box top-left corner rather than its middle,
                // shifting the colorBack3 end of the gradient toward the upper left while the edge
                // takes colorInside.
                pthGrBrush.CenterPoint = new PointF(R4.X, R4.Y);
                pthGrBrush.CenterColor = colorBack3;
                pthGrBrush.SurroundColors = new Color[] { colorInside };
                // The triangular blend puts the full center color at 0.9 of the way from edge to
                // center, and zero FocusScales keep the center a single point.
                pthGrBrush.SetBlendTriangularShape(0.9f, 1.0f);
                pthGrBrush.FocusScales = new PointF(0, 0);

                GraphicsPath path2 = new GraphicsPath();
                // path2 grows R4 by a fixed 2 pixels on each side; with R4 8 at (7,7) it becomes
                // 12 at (5,5), the same box as R3 in that example.
                float offset = 2f;
                path2.AddEllipse(R4.X - offset,
                                R4.Y - offset,
                                R4.Width + 2*offset,
                                R4.Height + 2*offset);
                Brush aBrushb = new SolidBrush(colorBack4);
                // The colorBack4 ring is filled before the gradient, so the gradient dot is
                // painted on top of it.
                e.Graphics.FillPath(aBrushb, path2);

                e.Graphics.FillPath(pthGrBrush, path);

                // Brushes and paths wrap GDI+ resources, so each is disposed once both fills are
                // done.
                aBrushb.Dispose();
                pthGrBrush.Dispose();
                path.Dispose();
                path2.Dispose();
            }

            // テキスト表示
            Brush text = new SolidBrush(ForeColor);
            // Text is left-aligned and vertically centered on a point 1.2 heights from the left
            // edge; with Height 22 it starts at x 26.4, y 11, just right of the 20-pixel glyph.
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(base.Text, Font, text, 
                ClientRectangle.X + ClientRectangle.Height * 1.2f,
                ClientRectangle.Y + ClientRectangle.Height / 2, 
                sf);

            text.Dispose();

        }
    }
}
