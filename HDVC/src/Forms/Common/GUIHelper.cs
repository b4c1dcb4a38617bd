/*
 * Static helpers for the Windows Forms screens. They show the custom message box, or record its
 * settings instead, or skip it and report Yes when messages are suppressed, and they keep a list
 * of open boxes so the boxes can be closed together. They also size and center video display areas
 * and filter key presses and whole strings against fixed character sets and lengths. Other helpers
 * pick and apply a culture-specific font, read and set radio and combo selections by tag or value,
 * shorten file names for display, and reversibly transform strings with byte inversion plus
 * Base64. Shared state is the suppression flag, the open-box list and the public messageBoxInfo
 * struct, which the third ShowMessageBox overload fills instead of opening the dialog when
 * MainHDVC.scShowMessage is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using HDVC.CustomControl;
using HDVC.Business;
using HDVC.Data;

namespace HDVC.Forms.Common
{
    public static class GUIHelper
    {
        /// <summary>
        /// Display width budget for ValidateFileName. A character with any bit set in its high byte
        /// costs two units and any other character costs one.
        /// </summary>
        private const int m_displayFilenameLengthLimit = 64;
        /// <summary>
        /// Backing field for PreventMessage. While it is true, every ShowMessageBox overload
        /// returns DialogResult.Yes without creating a dialog.
        /// </summary>
        private static bool m_prevent_message = false;

        /// <summary>
        /// Holds the boxes opened by the third ShowMessageBox overload, from creation until their
        /// result is read, so CloseMessageBox can close them from elsewhere; the other two
        /// overloads never add to this list.
        /// </summary>
        private static List<CustomMessageBox> m_messageBoxList = new List<CustomMessageBox>();

        /// <summary>
        /// The Property of show message Info
        /// </summary>
        public static MessageBoxInfo messageBoxInfo;

        /// <summary>
        /// MessageBox Info(for Open dialog)
        /// </summary>
        public struct MessageBoxInfo
        {
            /// <summary>
            /// the flag show customer form
            /// </summary>
            public bool IsShow;
            /// <summary>
            /// Message
            /// </summary>
            public string Message;
            /// <summary>
            /// Button
            /// </summary>
            public MessageBoxButtons ButtonType;
            /// <summary>
            /// Icon
            /// </summary>
            public MessageBoxIcon IconType;
            /// <summary>
            /// DefaultButtonType
            /// </summary>
            public int DefaultButton;
            /// <summary>
            /// showCloseButtonMode
            /// </summary>
            public bool CloseButtonStatus;
            /// <summary>
            /// TopLevelFlag
            /// </summary>
            public bool TopLevel;
            /// <summary>
            /// ParentForm
            /// </summary>
            public Form ParentForm;
        }

        /// <summary>
        /// The property to prevent popup message box in the system e.g. when unit test
        /// </summary>
        public static bool PreventMessage
        {
            get
            {
                return m_prevent_message;
            }
            set
            {
                m_prevent_message = value;
            }
        }

        /// <summary>
        /// Show custom messege box
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="buttonType"></param>
        /// <param name="iconType"></param>
        /// <param name="defaultButton"></param>
        /// <returns></returns>
        public static DialogResult ShowMessageBox(string title, string message, MessageBoxButtons buttonType, MessageBoxIcon iconType, int defaultButton = 0)
        {
            // When messages are suppressed, the dialog is skipped and Yes is returned, so a caller
            // asking for confirmation proceeds as if the user agreed.
            if (PreventMessage == false)
            {
                CustomMessageBox customMessageBox = new CustomMessageBox(title, message, buttonType, iconType, defaultButton, false);
                // ShowDialog blocks until the box closes; ClickButtonID is read afterwards to get
                // the button that was pressed.
                customMessageBox.ShowDialog();
                return customMessageBox.ClickButtonID;
            }
            return DialogResult.Yes;
        }

        /// <summary>
        /// Show custom messege box
        /// </summary>
        /// <param name="message"></param>
        /// <param name="buttonType"></param>
        /// <param name="iconType"></param>
        /// <param name="defaultButton"></param>
        /// <returns></returns>
        public static DialogResult ShowMessageBox(string message, MessageBoxButtons buttonType, MessageBoxIcon iconType, int defaultButton)
        {
            if (PreventMessage == false)
            {
                // Unlike the first overload, the title is not passed in but looked up from
                // GUIDataManager by a localization key.
                string title = GUIDataManager.LocalizeManager.GetString("LBL_M_HDVC_WINDOW");

                CustomMessageBox customMessageBox = new CustomMessageBox(title, message, buttonType, iconType, defaultButton, false);
                customMessageBox.ShowDialog();
                return customMessageBox.ClickButtonID;
            }
            return DialogResult.Yes;
        }

        /// <summary>
        /// Overload function with close button status
        /// </summary>
        /// <param name="message"></param>
        /// <param name="buttonType"></param>
        /// <param name="iconType"></param>
        /// <param name="defaultButton"></param>
        /// <param name="closeButtonStatus"></param>
        /// <param name="topLevel"></param>
        /// <param name="parentForm"></param>
        /// <returns></returns>
        public static DialogResult ShowMessageBox(string message, MessageBoxButtons buttonType, MessageBoxIcon iconType, int defaultButton = 0, bool closeButtonStatus = false, bool topLevel = false, Form parentForm = null)
        {
            if (PreventMessage == false)
            {
                string title = GUIDataManager.LocalizeManager.GetString("LBL_M_HDVC_WINDOW");

                // If anything below throws, None is the result, because the empty catch swallows
                // the exception and falls through to return ret.
                DialogResult ret = DialogResult.None;
                try
                {
                    var customMessageBox = new CustomMessageBox(title, message, buttonType, iconType, defaultButton, closeButtonStatus);
                    // Registered before it is shown so that CloseMessageBox can dismiss it while
                    // ShowDialog is still blocking.
                    m_messageBoxList.Add(customMessageBox);

                    // TopMost follows topLevel, and BringToFront is called before the box is
                    // shown.
                    customMessageBox.TopMost = topLevel;
                    customMessageBox.BringToFront();

                    //set property of show message Info
                    if (MainHDVC.scShowMessage)
                    {
                        // In this mode no dialog is opened. The arguments are copied into the
                        // public messageBoxInfo struct with IsShow set, and ClickButtonID below is
                        // read from a box that was never displayed.
                        messageBoxInfo.IsShow = true;
                        messageBoxInfo.Message = message;
                        messageBoxInfo.ButtonType = buttonType;
                        messageBoxInfo.CloseButtonStatus = closeButtonStatus;
                        messageBoxInfo.DefaultButton = defaultButton;
                        messageBoxInfo.IconType = iconType;
                        messageBoxInfo.ParentForm = parentForm;
                        messageBoxInfo.TopLevel = topLevel;
                    }
                    else
                    {
                        // Shown modally with parentForm as owner; a null parentForm behaves like
                        // the parameterless ShowDialog.
                        customMessageBox.ShowDialog(parentForm);
                    }
                    ret = customMessageBox.ClickButtonID;

                    // Removed once the result is read, so the list holds only boxes still waiting
                    // for an answer.
                    m_messageBoxList.Remove(customMessageBox);
                }
                catch
                {
                }
                return ret;
            }
            return DialogResult.Yes;
        }

        /// <summary>
        /// Close message box
        /// </summary>
        public static void CloseMessageBox()
        {
            // Closes every box registered by the third overload and then empties the list; with an
            // empty list nothing happens.
            if (m_messageBoxList.Count > 0)
            {
                foreach (CustomMessageBox cMsgBox in m_messageBoxList)
                {
                    cMsgBox.Close();
                }
                m_messageBoxList.Clear();
            }
        }

        /// <summary>
        /// Get length of string in pixel
        /// </summary>
        /// <param name="graphicText"></param>
        /// <param name="inputText"></param>
        /// <param name="inputFont"></param>
        /// <returns></returns>
        public static int StringLenghtInPixel(Graphics graphicText, string inputText, Font inputFont)
        {
            int length = 0;
            // MeasureString returns a float width in the Graphics unit, and the cast truncates it,
            // so 57.9 becomes 57.
            length = (int)graphicText.MeasureString(inputText, inputFont).Width;
            return length;
        }

        /// <summary>
        /// Align text to 2 spaces right from radio control
        /// </summary>
        /// <param name="panel"></param>
        public static void AlignRadioText(TableLayoutPanel panel)
        {
            // Only direct children of the panel are visited. Each call prepends two more spaces,
            // so calling it twice on the same panel leaves four.
            foreach (Control ctrl in panel.Controls)
            {
                if (ctrl is CustomRadio)
                {
                    ctrl.Text = "  " + ctrl.Text;
                }
            }
        }

        /// <summary>
        /// Set radio button match with the text box which have the same tag with the radio
        /// </summary>
        /// <param name="tableLayout"></param>
        /// <param name="inputTag"></param>
        public static void SetRadioButton(TableLayoutPanel tableLayout, string inputTag)
        {
            // The first CustomRadio found is kept as a fallback and checked at the end when no tag
            // matches. If the panel has no CustomRadio, the fallback is the unattached instance
            // created here, so nothing on screen changes.
            bool selectFlag = true;
            CustomRadio selectedRadio = new CustomRadio();

            foreach (Control ctrl in tableLayout.Controls)
            {
                if (ctrl is CustomRadio)
                {
                    CustomRadio radioControl = (CustomRadio)ctrl;
                    if (selectFlag == true)
                    {
                        selectedRadio = radioControl;
                        selectFlag = false;
                    }
                    // Tags are compared as strings, so an integer tag 2 matches inputTag "2". The
                    // first match wins, and the method returns without touching the fallback.
                    if (radioControl.Tag.ToString() == inputTag)
                    {
                        radioControl.Checked = true;
                        return;
                    }
                }
            }
            selectedRadio.Checked = true;
        }

        /// <summary>
        /// Get radio button checked from table layout
        /// </summary>
        /// <param name="tableLayout"></param>
        /// <returns></returns>
        public static string GetRadioButton(TableLayoutPanel tableLayout)
        {
            // Returns the tag of the first checked CustomRadio in control order, or an empty
            // string when none is checked.
            string getString = "";
            foreach (Control ctrl in tableLayout.Controls)
            {
                if (ctrl is CustomRadio)
                {
                    CustomRadio radioControl = (CustomRadio)ctrl;
                    if (radioControl.Checked == true)
                    {
                        getString = radioControl.Tag.ToString();
                        break;
                    }
                }
            }
            return getString;
        }

        /// <summary>
        /// Select combobox item
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="value"></param>
        public static void SelectComboxItem(ComboBox combo, string value)
        {
            try
            {
                // Every item must be a SettingItem. The first one whose Value equals value is
                // selected; when none matches, the current selection is kept.
                for (int i = 0; i < combo.Items.Count; i++)
                {
                    SettingItem item = (SettingItem)combo.Items[i];

                    if (item.Value == value)
                    {
                        combo.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch (Exception except)
            {
                // Builds Namespace/Class/Method for the log entry. Because the namespace contains
                // "HDVC.", GUIEventLogger's filter lets this error reach the event log as well as
                // the database log.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + except.Message);
                // Uses the standard MessageBox rather than ShowMessageBox, so it appears even
                // while PreventMessage is set.
                MessageBox.Show(except.Message);
            }
        }

        /// <summary>
        /// get Select combobox item
        /// </summary>
        /// <param name="combobox"></param>
        /// <returns></returns>
        public static SettingItem GetSelectedComboboxItem(ComboBox combobox)
        {
            // Returns null when nothing is selected; an item of any other type makes the cast
            // throw InvalidCastException.
            SettingItem item = (SettingItem)combobox.SelectedItem;
            return item;
        }

        /// <summary>
        /// Set cursor position in text box
        /// </summary>
        /// <param name="form"></param>
        /// <param name="maskTextBox"></param>
        public static void SetCursorPositionInTextBox(Form form, MaskedTextBox maskTextBox)
        {
            if (maskTextBox == null)
            {
                return;
            }

            int position = maskTextBox.SelectionStart;
            // The caret is moved only when SelectionStart lies past the end of the text. The
            // Select call is posted with BeginInvoke on the form, so it runs after the current
            // event handling returns.
            if (position > maskTextBox.Text.Length)
            {
                form.BeginInvoke(new MethodInvoker(() => maskTextBox.Select(maskTextBox.Text.Length, 0)));
            }
        }

        /// <summary>
        /// Calculate exact size of display box with different ratio with video form
        /// </summary>
        /// <param name="boundSize"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public static Size CalculateVideoSize(Size boundSize, double ratio)
        {
            Size calcSize = new Size();

            int width = boundSize.Width;
            int height = boundSize.Height;

            // Fits a box of the given width-to-height ratio inside boundSize. For a landscape
            // bound both ratios are rounded to three decimals. With 1920x1080 and ratio 4/3, 1.778
            // > 1.333, so height stays 1080 and width becomes 1440. With 1000x900 and ratio 16/9,
            // 1.111 is not greater, so width stays 1000 and height becomes 563.
            if (width > height)
            {
                // ratio smaller than (width/height)
                if (Math.Round((double)width / (double)height, 3) > Math.Round(ratio, 3))
                {
                    // The bound is wider than the ratio, so its height is the limit and the width
                    // is derived from it.
                    calcSize.Height = height;
                    calcSize.Width = (int)Math.Round(height * ratio);
                }
                else
                {
                    // Equal after rounding, or narrower: the bound's width is the limit.
                    calcSize.Width = width;
                    calcSize.Height = (int)Math.Round(width / ratio);
                }
            }
            else if (width <= height)
            {
                // For a square or portrait bound, the width is always the limit and the height is
                // derived. For example, 600x800 with ratio 4/3 gives 600x450; the height is not
                // compared with the bound.
                calcSize.Width = width;
                calcSize.Height = (int)Math.Round(width / ratio);
            }

            return calcSize;
        }

        /// <summary>
        /// Calculate location of display position correspond with form video
        /// </summary>
        /// <param name="formDisplay"></param>
        /// <param name="videoSize"></param>
        /// <returns></returns>
        public static Point CalculateVideoLocation(Rectangle formDisplay, Size videoSize)
        {
            Point calcLocation = new Point();

            // Centers videoSize in formDisplay along the axis with slack. Sizes from
            // CalculateVideoSize keep the bound's width or height, which is what these branches
            // handle; if neither side matches, the default Point (0,0) is returned.
            if (videoSize.Width == formDisplay.Width && videoSize.Height == formDisplay.Height)
            {
                calcLocation.X = formDisplay.X;
                calcLocation.Y = formDisplay.Y;
            }
            else if (videoSize.Width == formDisplay.Width)
            {
                calcLocation.X = formDisplay.X;
                calcLocation.Y = formDisplay.Y + ((formDisplay.Height - videoSize.Height) / 2);
            }
            else if (videoSize.Height == formDisplay.Height)
            {
                // A 1440x1080 video in a display at (100,50) sized 1920x1080 gives X = 100 + 240 =
                // 340 and Y = 50. Integer division drops an odd half pixel.
                calcLocation.X = formDisplay.X + ((formDisplay.Width - videoSize.Width) / 2);
                calcLocation.Y = formDisplay.Y;
            }

            return calcLocation;
        }

        /// <summary>
        ///  Validation for typing Hexa (0-9,a-f,A-F,BackKey,Copy,Mark,Paste)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ValidationHex(object sender, KeyPressEventArgs e)
        {
            // The key is tested as typed but stored back uppercased, so 'a' to 'f' are accepted
            // and inserted as 'A' to 'F'.
            char ch = e.KeyChar;
            e.KeyChar = Char.ToUpper(e.KeyChar);
            // Besides hex digits, this passes ASCII 8 (Backspace), 24, 3, 22 and 1 (Ctrl+X, C, V,
            // A), 127 (DEL) and 9 (Tab). Any other key is marked handled, so the control drops it.
            if ((ch >= 'a' && ch <= 'f')
                || (ch >= 'A' && ch <= 'F')
                || (ch >= '0' && ch <= '9')
                || (ch == 8)
                || (ch == 24)
                || (ch == 3)
                || (ch == 22)
                || (ch == 1)
                || (ch == 127)
                || (ch == 9))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validation for typing digits (0-9,BackKey,Escape,Enter,Copy,Cut,Mark,Paste)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ValidationDigit(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;

            // Digits pass, along with Backspace, Escape (27), Ctrl+X/C/V/A and Enter (13). Tab and
            // DEL are not in this list, unlike in ValidationHex.
            if ((ch >= '0' && ch <= '9') || (ch == 8) || (ch == 27) || (ch == 24) || (ch == 3) || (ch == 22) || (ch == 1) || (ch == 13))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validation for digit string (0-9)
        /// </summary>
        /// <param name="str"></param>
        public static bool ValidationDigitString(string str)
        {
            // Counts the characters that are ASCII digits; a count below the length means some
            // other character is present. "12a" counts 2 of 3 and fails, and "12345678" passes the
            // count but exceeds 7 characters. An empty string passes.
            int SuccessCount = 0;

            for (char ch = '0'; ch <= '9'; ch++)
                SuccessCount += str.Count(c => c == ch);

            if (SuccessCount != str.Length || str.Length > 7)
                return false;

            return true;
        }

        /// <summary>
        /// Validation for typing Lower (a-z)
        /// </summary>
        /// <param name="str"></param>
        public static bool ValidationLowerString(string str)
        {
            // Same counting scheme for lowercase a-z with a limit of 4. "ab1" fails on the count,
            // and uppercase letters are not counted.
            int SuccessCount = 0;

            for (char ch = 'a'; ch <= 'z'; ch++)
                SuccessCount += str.Count(c => c == ch);

            if (SuccessCount != str.Length || str.Length > 4)
                return false;

            return true;
        }

        /// <summary>
        /// Validation for hexa string (0-9,a-f,A-F)
        /// </summary>
        /// <param name="str"></param>
        /// <param name="Maxlength"></param>
        public static bool ValidationHexString(string str, int Maxlength = 4)
        {
            // The three ranges do not overlap, so no character is counted twice. "1aF" counts 3 of
            // 3 and passes with the default limit of 4, "12345" fails on length, and an empty
            // string passes.
            int SuccessCount = 0;

            for (char ch = '0'; ch <= '9'; ch++)
                SuccessCount += str.Count(c => c == ch);
            for (char ch = 'a'; ch <= 'f'; ch++)
                SuccessCount += str.Count(c => c == ch);
            for (char ch = 'A'; ch <= 'F'; ch++)
                SuccessCount += str.Count(c => c == ch);

            if (SuccessCount != str.Length || str.Length > Maxlength)
                return false;

            return true;
        }

        /// <summary>
        /// Validation for typing Lower (a-z,BackKey,Mark,Paste)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ValidationLetter(object sender, KeyPressEventArgs e)
        {
            // Lowercases before testing, so uppercase letters are accepted and inserted as
            // lowercase. Digits and punctuation are dropped.
            e.KeyChar = Char.ToLower(e.KeyChar);
            char ch = e.KeyChar;
            if ((ch >= 'a' && ch <= 'z') || (ch == 8) || (ch == 22) || (ch == 1) || (ch == 3) || (ch == 24))
            {
            }
            else
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Validation convert char to lower 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ValidationLower(object sender, KeyPressEventArgs e)
        {
            // Only converts the key to lowercase; nothing is rejected.
            e.KeyChar = Char.ToLower(e.KeyChar);
        }

        /// <summary>
        /// Validation for typing IP (0-9,.,BackKey,Mark,Paste)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ValidationIPAddress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Checks only single characters, not address structure, so "999..1" can be typed.
            if ((ch >= '0' && ch <= '9') || (ch == '.') || (ch == 8) || (ch == 22) || (ch == 1) || (ch == 3) || (ch == 24))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validation for typing key (0-9,a-z,A-Z,BackKey)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ValidationKey(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Accepts printable ASCII 32-126 except 34 ("), 38 (&), 44 (,), 60 (<) and 62 (>),
            // plus Backspace. Ctrl codes such as 22 are not listed, so they are marked handled
            // like any other rejected key.
            if ((ch >= '0' && ch <= '9') ||
                (ch >= 'a' && ch <= 'z') ||
                (ch >= 'A' && ch <= 'Z') ||
                (ch == 33) ||
                (ch >= 35 && ch <= 37) ||
                (ch >= 39 && ch <= 43) ||
                (ch >= 45 && ch <= 59) ||
                (ch == 61) ||
                (ch >= 63 && ch <= 95) ||
                (ch >= 96 && ch <= 126) ||
                (ch == 8) ||
                (ch == 32))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validation for typing URL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ValidationUri(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Allows letters, digits and ' ( ) * + - . / ! $ = & , ; ? _ ~ @ :, plus Backspace,
            // Enter, Escape and Ctrl+A/C/V/X. Space, #, % and the double quote are dropped.
            if ((ch >= '0' && ch <= '9') ||
                (ch >= 'a' && ch <= 'z') ||
                (ch >= 'A' && ch <= 'Z') ||
                (ch >= 39 && ch <= 41) ||
                (ch >= 45 && ch <= 47) ||
                (ch == 42) ||
                (ch == 43) ||
                (ch == 33) ||
                (ch == 36) ||
                (ch == 61) ||
                (ch == 38) ||
                (ch == 44) ||
                (ch == 59) ||
                (ch == 63) ||
                (ch == 95) ||
                (ch == 126) ||
                (ch == 64) ||
                (ch == 58) ||
                (ch == 8) ||
                (ch == 13) ||
                (ch == 27) ||
                (ch == 1) ||
                (ch == 3) ||
                (ch == 22) ||
                (ch == 24))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validation for typing URL
        /// </summary>
        /// <param name="str"></param>
        public static bool ValidationUriForString(string str)
        {
            // Checks a whole string against the same character set as ValidationUri, counting
            // Escape and CR characters but not Backspace or the Ctrl codes, and caps the length at
            // 189. No two counted groups overlap.
            int SuccessCount = 0;

            for (char ch = '0'; ch <= '9'; ch++)
                SuccessCount += str.Count(c => c == ch);
            for (char ch = 'A'; ch <= 'Z'; ch++)
                SuccessCount += str.Count(c => c == ch);
            for (char ch = 'a'; ch <= 'z'; ch++)
                SuccessCount += str.Count(c => c == ch);
            for (char ch = (char)39; ch <= (char)41; ch++)
                SuccessCount += str.Count(c => c == ch);
            for (char ch = (char)45; ch <= (char)47; ch++)
                SuccessCount += str.Count(c => c == ch);

            SuccessCount += str.Count(c => c == '*');
            SuccessCount += str.Count(c => c == '+');
            SuccessCount += str.Count(c => c == '!');
            SuccessCount += str.Count(c => c == '$');
            SuccessCount += str.Count(c => c == '=');
            SuccessCount += str.Count(c => c == '&');
            SuccessCount += str.Count(c => c == ',');
            SuccessCount += str.Count(c => c == ';');
            SuccessCount += str.Count(c => c == '?');
            SuccessCount += str.Count(c => c == '_');
            SuccessCount += str.Count(c => c == '~');
            SuccessCount += str.Count(c => c == '@');
            SuccessCount += str.Count(c => c == ':');
            SuccessCount += str.Count(c => c == ((char)27));
            SuccessCount += str.Count(c => c == ((char)13));

            if (SuccessCount != str.Length || str.Length > 189)
                return false;

            return true;
        }

        /// <summary>
        /// Validation for Katakana string (Katakana letters, long vowel mark, Latin letters, numerals and punctuation marks)
        /// </summary>
        /// <param name="str"></param>
        public static bool ValidationKatakanaForString(string str)
        {
            char[] charStr = str.ToCharArray();
            for (int i = 0; i < charStr.Length; i++)
            {
                // Accepts Katakana U+30A1 to U+30FA, the prolonged sound mark U+30FC, space, and
                // ASCII 0x21-0x7E except 0x22, 0x26, 0x2C, 0x3C and 0x3E. That ASCII set is the
                // same as ValidationKey's. The first other character returns false; there is no
                // length limit, and an empty string returns true.
                if ((charStr[i] >= 0x30A1 && charStr[i] <= 0x30FA)
                    || (charStr[i] == 0x30FC)
                    || (charStr[i] >= 0x0023 && charStr[i] <= 0x0025)
                    || (charStr[i] == 0x0021)
                    || (charStr[i] >= 0x0027 && charStr[i] <= 0x002B)
                    || (charStr[i] >= 0x002D && charStr[i] <= 0x003B)
                    || (charStr[i] == 0x003D)
                    || (charStr[i] >= 0x003F && charStr[i] <= 0x007E)
                    || (charStr[i] == 0x0020))
                {
                    //OK
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Check for Range
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="value"></param>
        public static bool CheckInRange(int min, int max, int value)
        {
            // Inclusive at both ends; when min is greater than max, no value passes.
            return (value >= min && value <= max ? true : false);
        }

        /// <summary>
        /// Set Language Font For Form
        /// </summary>
        /// <param name="form"></param>
        public static void SetFont(Form form)
        {
            string fontName = "";
            fontName = GetFontName();

            Font fontOld, fontNew;

            // Updates only the form's direct children and the direct children of any
            // TableLayoutPanel among them. Controls nested deeper, and the panels themselves, keep
            // their font.
            foreach (Control ctrl in form.Controls)
            {
                if (ctrl is TableLayoutPanel)
                {
                    foreach (Control c in ctrl.Controls)
                    {
                        fontOld = c.Font;
                        // Only the family changes; size, style, unit, GDI charset and the vertical
                        // flag are copied from the old font.
                        fontNew = new Font(fontName,
                                              fontOld.Size,
                                              fontOld.Style,
                                              fontOld.Unit,
                                              fontOld.GdiCharSet,
                                              fontOld.GdiVerticalFont);
                        c.Font = fontNew;
                    }
                    continue;
                }
                else
                {
                    fontOld = ctrl.Font;
                    fontNew = new Font(fontName,
                                          fontOld.Size,
                                          fontOld.Style,
                                          fontOld.Unit,
                                          fontOld.GdiCharSet,
                                          fontOld.GdiVerticalFont);
                }

                // Every branch assigns the same font through the Font property, so the type tests
                // do not change the outcome.
                if (ctrl is Label)
                {
                    ((Label)ctrl).Font = fontNew;
                }
                else if (ctrl is TextBox)
                {
                    ((TextBox)ctrl).Font = fontNew;
                }
                else if (ctrl is CustomRadio)
                {
                    ((CustomRadio)ctrl).Font = fontNew;
                }
                else if (ctrl is CustomCheckBox)
                {
                    ((CustomCheckBox)ctrl).Font = fontNew;
                }
                else if (ctrl is RadioButton)
                {
                    ((RadioButton)ctrl).Font = fontNew;
                }
                else if (ctrl is ComboBox)
                {
                    ((ComboBox)ctrl).Font = fontNew;
                }
                else if (ctrl is CheckBox)
                {
                    ((CheckBox)ctrl).Font = fontNew;
                }
                else
                {
                    ctrl.Font = fontNew;
                }
            }
        }

        /// <summary>
        /// Get Font Name For User Culture
        /// </summary>
        /// <returns></returns>
        public static string GetFontName()
        {
            string fontName = "";

            // Any culture not listed gets Segoe UI, the same font as English.
            switch (GUIDataManager.CurrentCulture)
            {
                case "en-US":
                case "en-GB":
                    fontName = "Segoe UI";
                    break;
                case "ja-JP":
                    fontName = "Meiryo UI";
                    break;
                case "zh-CN":
                    fontName = "Microsoft YaHei";
                    break;
                default:
                    fontName = "Segoe UI";
                    break;
            }

            return fontName;
        }


        /// <summary>
        /// Validate for display file name
        /// </summary>
        /// <param name="fileName"></param>
        public static string ValidateFileName(string fileName)
        {
            int charNum = 0;
            string newFileName = "";
            char[] charFileName = fileName.ToCharArray();

            // A name longer than 256 UTF-8 bytes shows a localized message box with the close
            // button enabled, and truncation then proceeds as for any other name.
            if (Encoding.UTF8.GetByteCount(fileName) > 256)
            {
                ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_IMP_COMP"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, 0, true);
            }

            for (int i = 0; i < charFileName.Length; i++)
            {
                // A character with a bit set in its high byte (above 0xFF) counts as two units. It
                // is kept only while the running count is below 63, so it still fits in 64; a
                // narrow character is kept while the count is below 64. The count keeps growing
                // past the limit, so no later character is kept.
                if ((charFileName[i] & 0xFF00) != 0)
                {
                    if (charNum < m_displayFilenameLengthLimit - 1)
                    {
                        newFileName = newFileName + charFileName[i];
                    }
                    charNum += 2;
                }
                else
                {
                    if (charNum < m_displayFilenameLengthLimit)
                    {
                        newFileName = newFileName + charFileName[i];
                    }
                    ++charNum;
                }
            }

            // "..." is appended only when the total width exceeds 64. Seventy ASCII characters
            // keep the first 64 plus "...", while exactly 64 come back unchanged.
            if (charNum > m_displayFilenameLengthLimit)
            {
                newFileName += "...";
            }
            return newFileName;
        }

        /// <summary>
        /// Encrypt an input string
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string EncryptData(string input)
        {
            // Encodes as UTF-16 little-endian, inverts every bit of each byte, and Base64-encodes
            // the result. For example, "A" gives bytes 41 00, which invert to BE FF and become
            // "vv8=".
            byte[] bytedata = Encoding.Unicode.GetBytes(input);
            for (int i = 0; i < bytedata.Count(); i++)
            {
                bytedata[i] = (byte)(~bytedata[i]);
            }
            string encryptData = Convert.ToBase64String(bytedata);
            return encryptData;
        }

        /// <summary>
        /// Decrypt an input string
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string DecryptData(string input)
        {
            // Reverses EncryptData: inverting each byte again restores it, and the bytes are read
            // back as UTF-16. Input that is not valid Base64 makes Convert.FromBase64String throw
            // FormatException.
            byte[] bytedata = Convert.FromBase64String(input);
            for (int i = 0; i < bytedata.Count(); i++)
            {
                bytedata[i] = (byte)(~bytedata[i]);
            }
            string encryptData = Encoding.Unicode.GetString(bytedata);
            return encryptData;
        }
    }
}
