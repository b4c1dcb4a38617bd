using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms.Common;

namespace HDVC.Forms.Display
{
    /// <summary>
    /// Borderless window the call engine renders the received main video into. Its handle is
    /// handed to the renderer as the parent window, and MainHDVC places and sizes it for each
    /// layout.
    /// </summary>
    public class DisplayMainVideo : Form
    {
        private System.ComponentModel.IContainer components;

        public DisplayMainVideo()
        {
            string funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                              MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(funcname + " Info");
            InitializeComponent();
        }

        /// <summary>
        /// The renderer draws into this window, so it is told to fit the new size. Failures are
        /// only logged, so resizing never throws.
        /// </summary>
        private void DisplayMainVideo_Resize(object sender, EventArgs e)
        {
            try
            {
                DeviceManager.ResizeRenderWindowWrapper();
            }
            catch (Exception ex)
            {
                string funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                  MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Error(funcname + " Error message " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // DisplayMainVideo
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.ClientSize = new System.Drawing.Size(738, 409);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DisplayMainVideo";
            this.ShowInTaskbar = false;
            this.Text = "DisplayMainVideo";
            this.Resize += new EventHandler(this.DisplayMainVideo_Resize);
            this.ResumeLayout(false);
        }
    }
}
