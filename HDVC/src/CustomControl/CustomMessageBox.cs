/*
 * Shows a modal-style message dialog with a title, message text, an optional system icon and one
 * to three buttons built from a MessageBoxButtons value. The constructor sizes the form to the
 * message, creates and places the buttons, and stores the default-button index and close-box flag.
 * Shown then focuses the default button, a button click records that button's DialogResult and
 * closes the form, and FormClosed sets the result to None if no button was clicked. Callers read
 * the outcome from ClickButtonID after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HDVC.API;
using static HDVC.Business.GUIDataManager;
using HDVC.Forms.Common;

namespace HDVC.CustomControl
{
    public partial class CustomMessageBox : Form
    {
        /// <summary>
        /// Win32 class style CS_NOCLOSE, which disables the title-bar close box and the Close item
        /// of the system menu.
        /// </summary>
        private const Int32 CP_NOCLOSE_BUTTON = 0x200;

        /// <summary>
        /// Result reported through ClickButtonID: the clicked button's Tag, or None when the form
        /// closed some other way.
        /// </summary>
        private System.Windows.Forms.DialogResult m_clickButtonID;
        private List<Button> m_buttonList;
        /// <summary>
        /// Index into m_buttonList of the button focused when the form is shown.
        /// </summary>
        private Int32 m_defaultButton;
        private Boolean m_enableClose;
        /// <summary>
        /// Set only by ButtonClick, so FormClosed can tell a button close from any other close.
        /// </summary>
        private Boolean m_buttonClick;

        /// <summary>
        /// defaultButton must be a valid index for the button set, for example 0 or 1 for YesNo, or
        /// SetDefaultButton throws when the form is shown.
        /// </summary>
        public CustomMessageBox(string title, string message, MessageBoxButtons buttonType,
            MessageBoxIcon iconType, Int32 defaultButton = 0, Boolean closeButtonStatus = false)
        {
            InitializeComponent();

            this.SetupMainLayout(title, message, buttonType, iconType);

            this.m_defaultButton = defaultButton;
            this.m_enableClose = closeButtonStatus;
        }

        /// <summary>
        /// WinForms reads CreateParams when the window handle is created, so m_enableClose must be
        /// set before then; while it is false, CS_NOCLOSE is added to the class style.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param;

                param = base.CreateParams;

                if (this.m_enableClose == false)
                {
                    param.ClassStyle = param.ClassStyle | CP_NOCLOSE_BUTTON;
                }

                return param;
            }
        }

        public System.Windows.Forms.DialogResult ClickButtonID
        {
            get
            {
                return this.m_clickButtonID;
            }
        }


        private void ButtonClick(Object sender, EventArgs e)
        {
            // Every button from CreateButton carries a DialogResult in Tag, so this cast holds for
            // all buttons wired here.
            this.m_clickButtonID = (System.Windows.Forms.DialogResult)((Button)sender).Tag;

            this.m_buttonClick = true;

            Close();
        }

        private void SetupMainLayout(String title, String message, MessageBoxButtons buttonType, MessageBoxIcon iconType)
        {
            this.Text = title;
            this.labelMessage.Text = message;

            Int32 i;

            // Line count is estimated by splitting on '\n' only, so a "\r\n" line break also
            // counts once.
            String[] temp = this.labelMessage.Text.Split('\n');

            Int32 lineLength = temp.Length;

            for (i = 0; i < temp.Length; i++)
            {
                // Each line adds its length divided by 60 in integer division before rounding, so
                // a 130-character line adds 2 and a 59-character line adds 0.
                lineLength += (int)Math.Round((double)(temp[i].Length / 60), 0);
            }

            // The label holds three lines at design size; each extra estimated line grows the form
            // and label by 20 pixels. Example: two lines, one of 130 characters, give 2 + 2 = 4,
            // so both grow by 20.
            if (lineLength > 3)
            {
                this.Height += (lineLength - 3) * 20;
                this.labelMessage.Height += (lineLength - 3) * 20;
            }

            // Buttons are placed after the height change because their Y positions are taken from
            // the grown ClientRectangle.
            List<Button> buttonList = CreateButton(buttonType);

            for (i = 0; i < buttonList.Count; i++)
            {
                buttonList[i].Size = DesignInfo.BUTTON_SIZE;
                buttonList[i].BackColor = System.Drawing.SystemColors.Control;
                buttonList[i].Click += ButtonClick;
                // TabIndex follows list order, so Tab moves left to right across the buttons.
                buttonList[i].TabIndex = i;
            }

            if (buttonList.Count == 1)
            {
                // A single button is centred horizontally and sits FORM_HOR_PADING above the
                // bottom edge.
                buttonList[0].Location = new Point((ClientRectangle.Width - buttonList[0].Width) / 2, ClientRectangle.Height - buttonList[0].Height - DesignInfo.FORM_HOR_PADING);
            }
            else if (buttonList.Count == 2)
            {
                // Two buttons sit either side of the centre line, half of HOR_2BUTTONS_DISTANCE
                // away from it; all buttons share BUTTON_SIZE, so using button 1's width here
                // gives the same result.
                buttonList[0].Location = new Point(ClientRectangle.Width / 2 - buttonList[1].Width - (DesignInfo.HOR_2BUTTONS_DISTANCE) / 2, ClientRectangle.Height - buttonList[0].Height - DesignInfo.FORM_HOR_PADING);
                buttonList[1].Location = new Point(ClientRectangle.Width / 2 + (DesignInfo.HOR_2BUTTONS_DISTANCE) / 2, buttonList[0].Location.Y);
            }
            else if (buttonList.Count == 3)
            {
                // Three buttons are centred as a group: the left edge is half of what remains of
                // the width after three buttons and two gaps; the others follow at
                // HOR_3BUTTONS_DISTANCE spacing.
                buttonList[0].Location = new Point((ClientRectangle.Width - buttonList[0].Width * 3 - DesignInfo.HOR_3BUTTONS_DISTANCE * 2) / 2, ClientRectangle.Height - buttonList[0].Height - DesignInfo.FORM_HOR_PADING);
                buttonList[1].Location = new Point(buttonList[0].Right + DesignInfo.HOR_3BUTTONS_DISTANCE, buttonList[0].Top);
                buttonList[2].Location = new Point(buttonList[1].Right + DesignInfo.HOR_3BUTTONS_DISTANCE, buttonList[0].Top);
            }

            for (i = 0; i < buttonList.Count; i++)
            {
                this.Controls.Add(buttonList[i]);
            }

            // Kept for the Shown handler, which sets focus once the buttons are visible.
            this.m_buttonList = buttonList;

            this.pictureBoxIcon.Image = this.GetIcon(iconType);
        }

        private void SetDefaultButton(List<Button> buttonList, Int32 defaultButton)
        {
            // Each button is focused in turn, and the final Focus call on the chosen index decides
            // which one ends up focused.
            for (Int32 i = 0; i < buttonList.Count; i++)
            {
                buttonList[i].Focus();
            }

            buttonList[defaultButton].Focus();
        }

        /// <summary>
        /// Converts the chosen system icon to a bitmap; None and any value not matched here give
        /// null, leaving the picture box empty.
        /// </summary>
        private Image GetIcon(MessageBoxIcon iconType)
        {
            Image image = null;

            if (iconType == MessageBoxIcon.Asterisk)
            {
                image = SystemIcons.Asterisk.ToBitmap();
            }
            else if (iconType == MessageBoxIcon.Error)
            {
                image = SystemIcons.Error.ToBitmap();
            }
            else if (iconType == MessageBoxIcon.Exclamation)
            {
                image = SystemIcons.Exclamation.ToBitmap();
            }
            else if (iconType == MessageBoxIcon.Hand)
            {
                image = SystemIcons.Hand.ToBitmap();
            }
            else if (iconType == MessageBoxIcon.Information)
            {
                image = SystemIcons.Information.ToBitmap();
            }
            else if (iconType == MessageBoxIcon.Question)
            {
                image = SystemIcons.Question.ToBitmap();
            }
            else if (iconType == MessageBoxIcon.Error)
            {
                image = SystemIcons.Warning.ToBitmap();
            }
            else if (iconType == MessageBoxIcon.Warning)
            {
                image = SystemIcons.Warning.ToBitmap();
            }
            else if (iconType == MessageBoxIcon.None)
            {
                image = null;
            }

            return image;
        }

        /// <summary>
        /// Returns buttons in left-to-right display order with their DialogResult in Tag and
        /// localized text; a MessageBoxButtons value not listed gives an empty list and no buttons
        /// are placed.
        /// </summary>
        private List<Button> CreateButton(MessageBoxButtons buttonType)
        {
            List<Button> buttonList = new List<Button>();
            Button button = null;

            switch (buttonType)
            {
                case MessageBoxButtons.OK:
                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.OK;
                    button.Text = LocalizeManager.GetString("MSG_COM_OK");
                    buttonList.Add(button);

                    break;

                case MessageBoxButtons.OKCancel:
                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.OK;
                    button.Text = LocalizeManager.GetString("MSG_COM_OK");
                    buttonList.Add(button);

                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.Cancel;
                    button.Text = LocalizeManager.GetString("BTN_M_CANCEL");
                    buttonList.Add(button);

                    break;

                case MessageBoxButtons.YesNo:
                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.Yes;
                    button.Text = LocalizeManager.GetString("BTN_COM_YES");
                    buttonList.Add(button);

                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.No;
                    button.Text = LocalizeManager.GetString("BTN_COM_NO");
                    buttonList.Add(button);

                    break;

                case MessageBoxButtons.YesNoCancel:
                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.Yes;
                    button.Text = LocalizeManager.GetString("BTN_COM_YES");
                    buttonList.Add(button);

                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.No;
                    button.Text = LocalizeManager.GetString("BTN_COM_NO");
                    buttonList.Add(button);

                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.Cancel;
                    button.Text = LocalizeManager.GetString("BTN_M_CANCEL");
                    buttonList.Add(button);

                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.Abort;
                    button.Text = LocalizeManager.GetString("No.xxx-ABORT");
                    buttonList.Add(button);

                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.Retry;
                    button.Text = LocalizeManager.GetString("No.xxx-RETRY");
                    buttonList.Add(button);

                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.Ignore;
                    button.Text = LocalizeManager.GetString("No.xxx-IGNORE");
                    buttonList.Add(button);

                    break;

                case MessageBoxButtons.RetryCancel:
                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.Retry;
                    button.Text = LocalizeManager.GetString("No.xxx-RETRY");
                    buttonList.Add(button);

                    button = new Button();
                    button.Tag = System.Windows.Forms.DialogResult.Cancel;
                    button.Text = LocalizeManager.GetString("BTN_M_CANCEL");
                    buttonList.Add(button);

                    break;
            }

            return buttonList;
        }

        /// <summary>
        /// Runs after the form is visible, when focus can be given to a button.
        /// </summary>
        private void CustomMessageBox_Shown(Object sender, EventArgs e)
        {
            this.SetDefaultButton(this.m_buttonList, this.m_defaultButton);

            // Win32API call meant to bring this window in front of other applications once it is
            // shown.
            Win32API.SetForegroundWindow(this.Handle);
        }

        private void CustomMessageBox_FormClosed(Object sender, FormClosedEventArgs e)
        {
            // Any close other than a button click, for example Alt+F4 when the close box is
            // enabled, reports None.
            if (this.m_buttonClick == false)
            {
                this.m_clickButtonID = System.Windows.Forms.DialogResult.None;
            }
        }
    }
}
