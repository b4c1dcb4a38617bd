using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using HDVC.Business;
using HDVC.Forms.Common;

namespace HDVC.Forms.Display
{
    /// <summary>
    /// Screen shown while a call is being disconnected. It also ends a call whose invite came
    /// back after the user had already cancelled it.
    /// </summary>
    public partial class DisplayDisconnect : Form
    {
        public DisplayDisconnect()
        {
            InitializeComponent();
            LoadLocalizeString();
        }

        /// <summary>
        /// Runs on Load and on every Resize. All positions come from the current client size.
        /// </summary>
        private void SetupMainLayout()
        {
            this.BackColor = DesignInfo.BACKCOLOR;
            this.pictureBoxImage.Size = DesignInfo.COM_LOGO_SIZE;
            this.labelMessage.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;

            // The image and the message are centred together in the client area.
            Int32 iTop = (this.ClientRectangle.Height - this.pictureBoxImage.Height - this.labelMessage.Height - DesignInfo.VER_CONTROLS_DISTANCE) / 2;
            this.pictureBoxImage.Location = new Point((this.ClientRectangle.Width - this.pictureBoxImage.Width) / 2, iTop);
            this.labelMessage.Location = new Point(DesignInfo.FORM_VER_PADING, this.pictureBoxImage.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
        }

        private void LoadLocalizeString()
        {
            this.labelMessage.Text = GUIDataManager.LocalizeManager.GetString("MSG_popup_DISCONNECTING");
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// Raised by the dialer, history and address book call threads when the invite returns
        /// after the user cancelled the call, so the engine is told to end it. It runs on that
        /// background thread and holds vccResource like the other engine calls.
        /// </summary>
        public void CallSendCancel()
        {
            String strTrace = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(strTrace + @" Info");

            lock (ComManager.vccResource)
            {
                ComManager.VCC_EndCallWrapper();
            }
        }

        private void DisplayDisconnect_Load(object sender, EventArgs e)
        {
            SetupMainLayout();
        }

        private void DisplayDisconnect_Resize(object sender, EventArgs e)
        {
            SetupMainLayout();
        }
    }
}
