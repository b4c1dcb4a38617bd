/*
 * Draws a check box entirely by hand from a private visual state that mouse, focus and Space-key
 * handlers update before asking for a repaint. Each handler moves m_buttonStatus between the
 * unchecked and checked families (normal, focus, pressed, gray). OnPaint then picks one colour set
 * from that state and Enabled. It paints a box of nested squares, a filled check mark for the
 * checked family, and the Text to the right. Mouse-down and Space-down write base.Checked
 * directly; the Checked property replaces the state with a plain Normal value, which drops any
 * focus or pressed look.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace HDVC.CustomControl
{
    internal class CustomCheckBox : CheckBox
    {
        /// <summary>
        /// The first four values are the unchecked family and the last four the checked family, and
        /// OnPaint depends on this order: it treats any value at or above bsCheckNormal as checked.
        /// Adding or reordering members changes which look a disabled control gets.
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
        /// The only state the handlers share. It starts at bsNormal, the enum default, and OnPaint
        /// reads it to choose colours and to decide whether to draw the check mark. The bsGrayout
        /// and bsCheckGrayout values are not assigned anywhere in this class; the gray look seen at
        /// run time comes from Enabled being false.
        /// </summary>
        private ButtonStatus m_buttonStatus;

        //--------------------------------------------------------------
        // Colors for Normal Rectangle Component
        //--------------------------------------------------------------
        private Color checkBoxNormalColor1 = Color.FromArgb(255, 146, 146, 144);
        /// <summary>
        /// In OnPaint, colour 1 fills the outer square and colour 2 the first inset square. Colours
        /// 3 to 4 form a gradient over the next inset, and colours 5 to 6 a gradient over the
        /// innermost one.
        /// </summary>
        private Color checkBoxNormalColor2 = Color.FromArgb(255, 248, 250, 251);
        private Color checkBoxNormalColor3 = Color.FromArgb(255, 153, 155, 158);
        private Color checkBoxNormalColor4 = Color.FromArgb(255, 229, 231, 232);
        private Color checkBoxNormalColor5 = Color.FromArgb(255, 185, 187, 189);
        private Color checkBoxNormalColor6 = Color.FromArgb(255, 250, 252, 252);

        //--------------------------------------------------------------
        // Colors for Focused Rectangular Component
        //--------------------------------------------------------------
        private Color checkBoxFocusColor1 = Color.FromArgb(255, 86, 134, 163);
        private Color checkBoxFocusColor2 = Color.FromArgb(255, 230, 245, 253);
        private Color checkBoxFocusColor3 = Color.FromArgb(255, 73, 140, 202);
        private Color checkBoxFocusColor4 = Color.FromArgb(255, 218, 237, 250);
        private Color checkBoxFocusColor5 = Color.FromArgb(255, 118, 195, 236);
        private Color checkBoxFocusColor6 = Color.FromArgb(255, 244, 244, 244);

        //--------------------------------------------------------------
        // Colors for Pressed Rectangular Component
        //--------------------------------------------------------------
        private Color checkBoxPressedColor1 = Color.FromArgb(255, 49, 96, 141);
        private Color checkBoxPressedColor2 = Color.FromArgb(255, 196, 229, 247);
        private Color checkBoxPressedColor3 = Color.FromArgb(255, 68, 137, 201);
        private Color checkBoxPressedColor4 = Color.FromArgb(255, 231, 242, 252);
        private Color checkBoxPressedColor5 = Color.FromArgb(255, 118, 194, 237);
        private Color checkBoxPressedColor6 = Color.FromArgb(255, 242, 243, 244);

        //--------------------------------------------------------------
        // Colors for Grayout Rectangular Component
        //--------------------------------------------------------------
        private Color checkBoxGrayOutColor1 = Color.FromArgb(255, 177, 177, 177);
        private Color checkBoxGrayOutColor2 = Color.FromArgb(255, 240, 240, 240);
        private Color checkBoxGrayOutColor3 = Color.FromArgb(255, 240, 240, 240);
        private Color checkBoxGrayOutColor4 = Color.FromArgb(255, 251, 251, 251);
        private Color checkBoxGrayOutColor5 = Color.FromArgb(255, 238, 238, 238);
        private Color checkBoxGrayOutColor6 = Color.FromArgb(255, 251, 251, 251);

        //--------------------------------------------------------------
        // Colors for Normal Check Component
        //--------------------------------------------------------------
        private Color checkBoxCheckNormalColor1 = Color.FromArgb(255, 146, 146, 144);
        private Color checkBoxCheckNormalColor2 = Color.FromArgb(255, 248, 250, 251);
        private Color checkBoxCheckNormalColor3 = Color.FromArgb(255, 153, 155, 158);
        private Color checkBoxCheckNormalColor4 = Color.FromArgb(255, 229, 231, 232);
        private Color checkBoxCheckNormalColor5 = Color.FromArgb(255, 185, 187, 189);
        private Color checkBoxCheckNormalColor6 = Color.FromArgb(255, 250, 252, 252);
        /// <summary>
        /// The checked sets add a seventh colour, which is both the pen and the fill for the check
        /// mark. The other six entries in the checked normal set are the same as in the unchecked
        /// normal set, so only the mark tells the two apart.
        /// </summary>
        private Color checkBoxCheckNormalColor7 = Color.FromArgb(255, 76, 97, 150);

        //--------------------------------------------------------------
        // Colors for Focus Check Component
        //--------------------------------------------------------------
        private Color checkBoxCheckFocusColor1 = Color.FromArgb(255, 86, 134, 163);
        private Color checkBoxCheckFocusColor2 = Color.FromArgb(255, 230, 245, 253);
        private Color checkBoxCheckFocusColor3 = Color.FromArgb(255, 73, 140, 202);
        private Color checkBoxCheckFocusColor4 = Color.FromArgb(255, 218, 237, 250);
        private Color checkBoxCheckFocusColor5 = Color.FromArgb(255, 35, 133, 200);
        private Color checkBoxCheckFocusColor6 = Color.FromArgb(255, 250, 252, 252);
        private Color checkBoxCheckFocusColor7 = Color.FromArgb(255, 1, 38, 108);

        //--------------------------------------------------------------
        // Colors for Pressed Check Component
        //--------------------------------------------------------------
        private Color checkBoxCheckPressedColor1 = Color.FromArgb(255, 49, 96, 141);
        private Color checkBoxCheckPressedColor2 = Color.FromArgb(255, 196, 229, 247);
        private Color checkBoxCheckPressedColor3 = Color.FromArgb(255, 68, 137, 201);
        private Color checkBoxCheckPressedColor4 = Color.FromArgb(255, 231, 242, 252);
        private Color checkBoxCheckPressedColor5 = Color.FromArgb(255, 35, 133, 200);
        private Color checkBoxCheckPressedColor6 = Color.FromArgb(255, 250, 252, 252);
        private Color checkBoxCheckPressedColor7 = Color.FromArgb(255, 57, 94, 147);

        //--------------------------------------------------------------
        // Colors for Grayout Check Component
        //--------------------------------------------------------------
        private Color checkBoxCheckGrayOutColor1 = Color.FromArgb(255, 177, 177, 177);
        private Color checkBoxCheckGrayOutColor2 = Color.FromArgb(255, 240, 240, 240);
        private Color checkBoxCheckGrayOutColor3 = Color.FromArgb(255, 240, 240, 240);
        private Color checkBoxCheckGrayOutColor4 = Color.FromArgb(255, 251, 251, 251);
        private Color checkBoxCheckGrayOutColor5 = Color.FromArgb(255, 238, 238, 238);
        private Color checkBoxCheckGrayOutColor6 = Color.FromArgb(255, 251, 251, 251);
        private Color checkBoxCheckGrayOutColor7 = Color.FromArgb(255, 191, 191, 191);


        public CustomCheckBox()
        {
        }
        
        /// <summary>
        /// Whatever value is assigned, the setter always stores false, so a layout or designer
        /// setting can never turn on automatic sizing. OnPaint sizes the box from
        /// ClientRectangle.Height, so the control keeps the size it is given.
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = false;
            }          
        }
        //--------------------------------------------------------------
        //    Function: Checked
        // Description: Override checked function for reloading
        //--------------------------------------------------------------
        public new bool Checked
        {
            // This setter only runs when the caller holds a CustomCheckBox reference; a caller
            // typed as CheckBox reaches the base property and leaves m_buttonStatus unchanged.
            // Setting a value always resets the look to the plain Normal or CheckNormal state,
            // even if the mouse is over the control or it has focus.
            set
            {
                base.Checked = value;
                if (true == value)
                {
                    m_buttonStatus = ButtonStatus.bsCheckNormal;
                }
                else
                {
                    m_buttonStatus = ButtonStatus.bsNormal;
                }
                Invalidate();
            }
            get
            {
                return base.Checked;
            }
        }

        //-------------------------------------------------------------------
        //    Function: OnMouseEnter
        // Description: Reload mouse enter event
        //-------------------------------------------------------------------
        protected override void OnMouseEnter(EventArgs e)
        {
            // Update the button status if it does not gray out
            if (m_buttonStatus != ButtonStatus.bsGrayout && m_buttonStatus != ButtonStatus.bsCheckGrayout)
            {
                // Only resting states change: Normal becomes Focus and CheckNormal becomes
                // CheckFocus. A pressed state is left as it is, so re-entering during a held press
                // keeps the pressed look.
                if (m_buttonStatus == ButtonStatus.bsNormal)
                {
                    m_buttonStatus = ButtonStatus.bsFocus;
                }
                else if (m_buttonStatus == ButtonStatus.bsCheckNormal)
                {
                    m_buttonStatus = ButtonStatus.bsCheckFocus;
                }
            }            
            
            // Call base class
            base.OnMouseEnter(e); 
            this.Invalidate();
        }

        //--------------------------------------------------------------------
        //    Function: OnMouseLeave
        // Description: Reload mouse leave event
        //--------------------------------------------------------------------
        protected override void OnMouseLeave(EventArgs e)
        {
            // Update the button status if it does not gray out
            if (m_buttonStatus != ButtonStatus.bsGrayout)
            {
                // The inverse of the enter and got-focus steps: Focus or Normal goes back to
                // Normal, and CheckFocus or CheckNormal to CheckNormal. A pressed state is left
                // untouched, so dragging off with the button held keeps the pressed look until
                // OnMouseUp decides the result.
                if (m_buttonStatus == ButtonStatus.bsFocus
                    || m_buttonStatus == ButtonStatus.bsNormal)
                {
                    m_buttonStatus = ButtonStatus.bsNormal;
                }
                else if (m_buttonStatus == ButtonStatus.bsCheckFocus
                         || m_buttonStatus == ButtonStatus.bsCheckNormal)
                {
                    m_buttonStatus = ButtonStatus.bsCheckNormal;
                }
            }            
            
            // Call base class
            base.OnMouseLeave(e); 
            this.Invalidate();
        }

        //-------------------------------------------------------------------
        //    Function: OnMouseDown
        // Description: Reload mouse down event
        //-------------------------------------------------------------------
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Any exception here is logged and swallowed. If it happens before base.OnMouseDown,
            // neither the base handling nor the repaint runs for this press.
            try
            {

                // Update the button status if the mouse is down and it does not gray out
                if (MouseButtons.Left == e.Button && m_buttonStatus != ButtonStatus.bsGrayout)
                {
                    // Only a resting or focused state starts a press; a second press while already
                    // pressed changes nothing. The writes to base.Checked bypass the new Checked
                    // setter on purpose, so the pressed state just assigned is not reset to
                    // Normal. They set Checked to match the look being pressed from, and the
                    // visible flip to the other family happens in OnMouseUp.
                    if (m_buttonStatus == ButtonStatus.bsFocus
                        || m_buttonStatus == ButtonStatus.bsNormal)
                    {
                        m_buttonStatus = ButtonStatus.bsPressed;
                        // Uncheck
                        base.Checked = false; 
                    }
                    else if (m_buttonStatus == ButtonStatus.bsCheckFocus
                             || m_buttonStatus == ButtonStatus.bsCheckNormal)
                    {
                        m_buttonStatus = ButtonStatus.bsCheckPressed;
                        // Check
                        base.Checked = true;
                    }
                }

                //Call base class                
                base.OnMouseDown(e); 
                this.Invalidate();
            }
            catch (Exception ex)
            {
                // Builds a location prefix from reflection. Here it yields
                // "HDVC.CustomControl/CustomCheckBox/OnMouseDown", followed by " Error message "
                // and the exception text.
                string errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" + 
                                          MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + 
                                          MethodInfo.GetCurrentMethod().Name;

                HDVC.Forms.Common.GUIEventLogger.Error(errorMsg + " Error message " + ex.Message);
            }
        }

        //------------------------------------------------------------------
        //    Function: OnMouseUp
        // Description: Reload mouse up event
        //------------------------------------------------------------------
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {

                // Update the button status if the mouse is up and it does not gray out
                if (MouseButtons.Left == e.Button && m_buttonStatus != ButtonStatus.bsGrayout)
                {
                    // A release over the control makes Pressed the opposite Focus state. An
                    // unchecked press ends showing the checked look, and a checked press ends
                    // showing the unchecked look. A release elsewhere restores the Normal look.
                    if (m_buttonStatus == ButtonStatus.bsPressed)
                    {
                        // e.Location is in client coordinates, the same space as ClientRectangle,
                        // so the test means the button was released over the control itself.
                        m_buttonStatus = ClientRectangle.Contains(e.Location) ? ButtonStatus.bsCheckFocus : ButtonStatus.bsNormal;
                    }
                    else if (m_buttonStatus == ButtonStatus.bsCheckPressed)
                    {
                        m_buttonStatus = ClientRectangle.Contains(e.Location) ? ButtonStatus.bsFocus : ButtonStatus.bsCheckNormal;
                    }
                }

                // Call base class
                base.OnMouseUp(e); 
                this.Invalidate();
            }
            catch (Exception ex)
            {
                // Same reflected prefix as in OnMouseDown; here the method name part resolves to
                // OnMouseUp.
                string errorMsg = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                          MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" +
                                          MethodInfo.GetCurrentMethod().Name;

                HDVC.Forms.Common.GUIEventLogger.Error(errorMsg + " Error message " + ex.Message);
            }
        }

        //-----------------------------------------------------------------------
        //    Function: OnGotFocus
        // Description: Reload Got focus event
        //-----------------------------------------------------------------------
        protected override void OnGotFocus(EventArgs e)
        {
            // Update the button status if it does not gray out
            if (m_buttonStatus != ButtonStatus.bsGrayout && m_buttonStatus != ButtonStatus.bsCheckGrayout)
            {
                // Same transition as OnMouseEnter, so keyboard focus and hovering give the same
                // look. The repaint is requested before the base handler raises its event.
                if (m_buttonStatus == ButtonStatus.bsNormal)
                {
                    m_buttonStatus = ButtonStatus.bsFocus;
                }
                else if (m_buttonStatus == ButtonStatus.bsCheckNormal)
                {
                    m_buttonStatus = ButtonStatus.bsCheckFocus;
                }
            }

            // Call base class
            this.Invalidate();
            base.OnGotFocus(e);
        }

        //-----------------------------------------------------------------------
        //    Function: OnLostFocus
        // Description: Reload Lost focus event
        //-----------------------------------------------------------------------
        protected override void OnLostFocus(EventArgs e)
        {
            // Update the button status if it does not gray out
            if (m_buttonStatus != ButtonStatus.bsGrayout)
            {
                // Mirrors OnMouseLeave. Losing focus returns to the plain look even while the
                // pointer is still over the control.
                if (m_buttonStatus == ButtonStatus.bsFocus || m_buttonStatus == ButtonStatus.bsNormal)
                {
                    m_buttonStatus = ButtonStatus.bsNormal;
                }
                else if (m_buttonStatus == ButtonStatus.bsCheckFocus || m_buttonStatus == ButtonStatus.bsCheckNormal)
                {
                    m_buttonStatus = ButtonStatus.bsCheckNormal;
                }
            }

            // Call base class
            this.Invalidate();
            base.OnLostFocus(e);
        }

        //--------------------------------------------------------------------
        //    Function: OnKeyDown
        // Description: Reload Key down event
        //--------------------------------------------------------------------
        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // KeyData includes modifier flags, so only an unmodified Space matches. Shift+Space,
            // for example, skips the state change and the repaint and goes straight to the base
            // handler.
            if (kevent.KeyData == Keys.Space)
            {
                // Update the button status if the space-key is down and it does not gray out
                if (m_buttonStatus != ButtonStatus.bsGrayout)
                {
                    // Same press transition as OnMouseDown, including the direct base.Checked
                    // writes that keep the pressed state. Auto-repeated key-down events find a
                    // pressed state and leave it alone.
                    if (m_buttonStatus == ButtonStatus.bsFocus
                        || m_buttonStatus == ButtonStatus.bsNormal)
                    {
                        m_buttonStatus = ButtonStatus.bsPressed;
                        base.Checked = false; // Uncheck

                    }
                    else if (m_buttonStatus == ButtonStatus.bsCheckFocus
                             || m_buttonStatus == ButtonStatus.bsCheckNormal)
                    {
                        m_buttonStatus = ButtonStatus.bsCheckPressed;
                        base.Checked = true; // Check
                    }
                }
                this.Invalidate();
            }

            // Call base class
            base.OnKeyDown(kevent); 
        }

        //--------------------------------------------------------------------
        //    Function: OnKeyUp
        // Description: Reload Key up event
        //--------------------------------------------------------------------
        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (kevent.KeyData == Keys.Space)
            {
                // Update the button status if the space-key is up and it does not gray out
                if (m_buttonStatus != ButtonStatus.bsGrayout)
                {
                    // Unlike OnMouseUp there is no position test, so releasing Space always
                    // completes the flip. Pressed becomes CheckFocus and CheckPressed becomes
                    // Focus.
                    if (m_buttonStatus == ButtonStatus.bsPressed)
                    {
                        m_buttonStatus = ButtonStatus.bsCheckFocus;
                    }
                    else if (m_buttonStatus == ButtonStatus.bsCheckPressed)
                    {
                        m_buttonStatus = ButtonStatus.bsFocus;
                    }
                }
                this.Invalidate();
            }

            // Call base class
            base.OnKeyUp(kevent); 
        }

        //--------------------------------------------------------------------
        //    Function: OnPaint
        // Description: Reload paint function
        //--------------------------------------------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            // Clear all
            e.Graphics.Clear(this.BackColor);

            // for the better quality
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // Set up all necessary colors
            Color c1 = checkBoxNormalColor1;
            // The unchecked normal set is the starting point; every branch below replaces c1 to
            // c6. The self-assignments of m_buttonStatus in the Normal and CheckNormal branches
            // leave the state as it was.
            Color c2 = checkBoxNormalColor2;
            Color c3 = checkBoxNormalColor3;
            Color c4 = checkBoxNormalColor4;
            Color c5 = checkBoxNormalColor5;
            Color c6 = checkBoxNormalColor6;
            // This default for the mark colour is never drawn. The mark is only drawn for the four
            // checked states, and every branch those states can reach, including a disabled
            // checked control, sets c7 from a checked colour set.
            Color c7 = checkBoxNormalColor6;
            // A disabled control in the Normal, Focus or Pressed state falls to the gray set.
            if (m_buttonStatus == ButtonStatus.bsNormal && Enabled)
            {
                c1 = checkBoxNormalColor1;
                c2 = checkBoxNormalColor2;
                c3 = checkBoxNormalColor3;
                c4 = checkBoxNormalColor4;
                c5 = checkBoxNormalColor5;
                c6 = checkBoxNormalColor6;
                m_buttonStatus = ButtonStatus.bsNormal;
            }
            else if (m_buttonStatus == ButtonStatus.bsFocus && Enabled)
            {
                c1 = checkBoxFocusColor1;
                c2 = checkBoxFocusColor2;
                c3 = checkBoxFocusColor3;
                c4 = checkBoxFocusColor4;
                c5 = checkBoxFocusColor5;
                c6 = checkBoxFocusColor6;
            }
            else if (m_buttonStatus == ButtonStatus.bsPressed && Enabled)
            {
                c1 = checkBoxPressedColor1;
                c2 = checkBoxPressedColor2;
                c3 = checkBoxPressedColor3;
                c4 = checkBoxPressedColor4;
                c5 = checkBoxPressedColor5;
                c6 = checkBoxPressedColor6;
            }
            else if (m_buttonStatus == ButtonStatus.bsGrayout || !Enabled)
            {
                // Reached for a disabled control in a checked state too. Then the box and the
                // check mark take the checked gray colours because the state stays a Check value.
                bool isChecked = m_buttonStatus >= ButtonStatus.bsCheckNormal;
                // Relies on the enum order. For example, a disabled control whose state is
                // bsCheckFocus (5) compares as checked, so it gets the gray checked colours, and
                // the mark is still drawn in the gray seventh colour.
                c1 = isChecked ? checkBoxCheckGrayOutColor1 : checkBoxGrayOutColor1;
                c2 = isChecked ? checkBoxCheckGrayOutColor2 : checkBoxGrayOutColor2;
                c3 = isChecked ? checkBoxCheckGrayOutColor3 : checkBoxGrayOutColor3;
                c4 = isChecked ? checkBoxCheckGrayOutColor4 : checkBoxGrayOutColor4;
                c5 = isChecked ? checkBoxCheckGrayOutColor5 : checkBoxGrayOutColor5;
                c6 = isChecked ? checkBoxCheckGrayOutColor6 : checkBoxGrayOutColor6;
                if (isChecked)
                {
                    c7 = checkBoxCheckGrayOutColor7;
                }
            }
            else if (m_buttonStatus == ButtonStatus.bsCheckNormal)
            {
                c1 = checkBoxCheckNormalColor1;
                c2 = checkBoxCheckNormalColor2;
                c3 = checkBoxCheckNormalColor3;
                c4 = checkBoxCheckNormalColor4;
                c5 = checkBoxCheckNormalColor5;
                c6 = checkBoxCheckNormalColor6;
                c7 = checkBoxCheckNormalColor7;
                m_buttonStatus = ButtonStatus.bsCheckNormal;
            }
            else if (m_buttonStatus == ButtonStatus.bsCheckFocus)
            {
                c1 = checkBoxCheckFocusColor1;
                c2 = checkBoxCheckFocusColor2;
                c3 = checkBoxCheckFocusColor3;
                c4 = checkBoxCheckFocusColor4;
                c5 = checkBoxCheckFocusColor5;
                c6 = checkBoxCheckFocusColor6;
                c7 = checkBoxCheckFocusColor7;
            }
            else if (m_buttonStatus == ButtonStatus.bsCheckPressed)
            {
                c1 = checkBoxCheckPressedColor1;
                c2 = checkBoxCheckPressedColor2;
                c3 = checkBoxCheckPressedColor3;
                c4 = checkBoxCheckPressedColor4;
                c5 = checkBoxCheckPressedColor5;
                c6 = checkBoxCheckPressedColor6;
                c7 = checkBoxCheckPressedColor7;
            }
            else if (m_buttonStatus == ButtonStatus.bsCheckGrayout)
            {
                c1 = checkBoxCheckGrayOutColor1;
                c2 = checkBoxCheckGrayOutColor2;
                c3 = checkBoxCheckGrayOutColor3;
                c4 = checkBoxCheckGrayOutColor4;
                c5 = checkBoxCheckGrayOutColor5;
                c6 = checkBoxCheckGrayOutColor6;
                c7 = checkBoxCheckGrayOutColor7;
            }

            // Draw component rectangle
            int m_iMaxRecSize = ClientRectangle.Height;
            // The box side is the client height capped at 20 pixels. A 24-pixel-high control gets
            // a 20-pixel box, and a 15-pixel-high one a 15-pixel box.
            if (m_iMaxRecSize > 20)
            {
                m_iMaxRecSize = 20;
            }
            // The box stays at the left edge and is centred vertically with integer division. With
            // height 24 and box 20, it starts (24 − 20) / 2 = 2 pixels down.
            Rectangle m_ComponentRec = new Rectangle(ClientRectangle.X, 
                                                     ClientRectangle.Y + (ClientRectangle.Height - m_iMaxRecSize)/2, 
                                                     m_iMaxRecSize, m_iMaxRecSize);
            Brush m_brush = new SolidBrush(c1);
            e.Graphics.FillRectangle(m_brush, m_ComponentRec);
            m_brush.Dispose();

            // Draw more small rectangle
            int m_iBorderSpace1 = Math.Max(m_ComponentRec.Width / 10, 2);
            // Each nesting step insets by a tenth of the box side, but never less than 2 pixels.
            // Box 20 gives 20 / 10 = 2; box 15 gives 15 / 10 = 1, which is raised to 2. The box is
            // square, so both spaces are always equal.
            int m_iBorderSpace2 = Math.Max(m_ComponentRec.Height / 10, 2);
            // Each inner rectangle shrinks by twice the inset. For a 20-pixel box with inset 2,
            // the squares are 20, 16, 12 and 8 pixels wide, at offsets 0, 2, 4 and 6 from the box
            // corner.
            Rectangle m_ComponentRec1 = new Rectangle(m_ComponentRec.X + m_iBorderSpace1,
                                                      m_ComponentRec.Y + m_iBorderSpace2,
                                                      m_ComponentRec.Width - 2 * m_iBorderSpace1,
                                                      m_ComponentRec.Height - 2 * m_iBorderSpace2);
            m_brush = new SolidBrush(c2);
            e.Graphics.FillRectangle(m_brush, m_ComponentRec1);
            m_brush.Dispose();

            // Draw more small rectangle with gradient color
            Rectangle m_ComponentRec2 = new Rectangle(m_ComponentRec1.X + m_iBorderSpace1,
                                                      m_ComponentRec1.Y + m_iBorderSpace2,
                                                      m_ComponentRec1.Width - 2 * m_iBorderSpace1,
                                                      m_ComponentRec1.Height - 2 * m_iBorderSpace2);
            LinearGradientBrush m_brushGradient;
            // On small controls the inner rectangles can reach zero or negative size. An 8-pixel
            // box gives 4, 0 and −4 pixel squares, so both gradient layers are skipped; the guard
            // stops a gradient brush from being built over an empty rectangle.
            if (m_ComponentRec2.Width > 0 && m_ComponentRec2.Height > 0)
            {
                m_brushGradient = new LinearGradientBrush(m_ComponentRec2, c3, c4, 60);
                e.Graphics.FillRectangle(m_brushGradient, m_ComponentRec2);
                m_brushGradient.Dispose();
            }

            // Draw more small rectangle with gradient color
            Rectangle m_ComponentRec3 = new Rectangle(m_ComponentRec2.X + m_iBorderSpace1,
                                                      m_ComponentRec2.Y + m_iBorderSpace2,
                                                      m_ComponentRec2.Width - 2 * m_iBorderSpace1,
                                                      m_ComponentRec2.Height - 2 * m_iBorderSpace2);
            // Same guard for the innermost layer, which is the first to collapse as the control
            // gets shorter.
            if (m_ComponentRec3.Width > 0 && m_ComponentRec3.Height > 0)
            {
                m_brushGradient = new LinearGradientBrush(m_ComponentRec3, c5, c6, 60);
                e.Graphics.FillRectangle(m_brushGradient, m_ComponentRec3);
                m_brushGradient.Dispose();
            }

            //Check bulid border line and bottom 
            if (m_buttonStatus != ButtonStatus.bsNormal
                && m_buttonStatus != ButtonStatus.bsFocus
                && m_buttonStatus != ButtonStatus.bsPressed
                && m_buttonStatus != ButtonStatus.bsGrayout)
            {

                // Draw check 
                float m_checkWidth = 1.1f*m_iBorderSpace1;
                // The pen width follows the inset: an inset of 2 gives a 2.2-pixel stroke. The
                // stroke scales with the box until the 20-pixel cap.
                Pen m_checkPen = new Pen(c7, m_checkWidth);
                // Two strokes meet at a point centred under the innermost square, half a pen width
                // above the bottom of the square outside it. For a 20-pixel box, relative to the
                // box corner, they run from (6, 10) and from (14, 6) down to (10, 14.9).
                e.Graphics.DrawLine(m_checkPen, m_ComponentRec3.X, m_ComponentRec3.Y + m_ComponentRec3.Height/2,
                                   (m_ComponentRec3.X + m_ComponentRec3.Width/2),
                                   (m_ComponentRec2.Bottom - m_checkWidth/2));
                e.Graphics.DrawLine(m_checkPen, m_ComponentRec3.Right, m_ComponentRec3.Y,
                                    (m_ComponentRec3.X + m_ComponentRec3.Width/2),
                                    (m_ComponentRec2.Bottom - m_checkWidth/2));
                // Adds a filled body under the two strokes. The array is filled out of order, but
                // the path follows index order. For a 20-pixel box it runs (6,10), (6,10), (9,16),
                // (11,16), (14,6), (14,6), (10,14). FillPath closes this back to the start, giving
                // a V with a flat 2-pixel base on the bottom edge of the square outside the
                // innermost one.
                GraphicsPath m_checkPath = new GraphicsPath();
                Point[] check = new Point[7];
                check[0].X = m_ComponentRec3.X;
                check[0].Y = m_ComponentRec3.Y + m_ComponentRec3.Height/2;

                check[1].X = m_ComponentRec3.X;
                check[1].Y = m_ComponentRec3.Y + m_ComponentRec3.Height/2;

                check[2].X = m_ComponentRec3.X + m_ComponentRec3.Width/2 - m_iBorderSpace1/2;
                check[2].Y = m_ComponentRec2.Bottom;

                check[3].X = m_ComponentRec3.X + m_ComponentRec3.Width/2 + m_iBorderSpace1/2;
                check[3].Y = m_ComponentRec2.Bottom;

                check[6].X = m_ComponentRec3.X + m_ComponentRec3.Width/2;
                check[6].Y = m_ComponentRec3.Bottom;

                check[5].X = m_ComponentRec3.Right;
                check[5].Y = m_ComponentRec3.Y;

                check[4].X = m_ComponentRec3.Right;
                check[4].Y = m_ComponentRec3.Y;

                // A tension of 0 makes the cardinal curve straight segments between the points, so
                // the repeated points add no curvature and the outline stays a polygon.
                m_checkPath.AddCurve(check, 0f);
                SolidBrush m_checkbrush = new SolidBrush(c7);
                e.Graphics.FillPath(m_checkbrush, m_checkPath);
                m_checkPen.Dispose();
                m_checkbrush.Dispose();
                m_checkPath.Dispose();
            }

            // Draw display string
            Brush m_txtBrush = new SolidBrush(ForeColor);
            StringFormat m_txtFormat = new StringFormat();
            m_txtFormat.Alignment = StringAlignment.Near;
            m_txtFormat.LineAlignment = StringAlignment.Center;
            // Text starts one and a half box widths from the left, which leaves a gap of half a
            // box after the box. A 20-pixel box puts the text 30 pixels in, and the remaining
            // width is whatever the control has left.
            RectangleF m_TextRec = new RectangleF(ClientRectangle.X + m_iMaxRecSize*1.5f,
                                                  ClientRectangle.Y,
                                                  ClientRectangle.Width - m_iMaxRecSize*1.5f,
                                                  ClientRectangle.Height);
            // The text is always drawn in ForeColor, vertically centred and left aligned. It does
            // not change colour with the visual state or with Enabled.
            e.Graphics.DrawString(Text, Font, m_txtBrush, m_TextRec, m_txtFormat);
            m_txtBrush.Dispose();
        }
    }
}
