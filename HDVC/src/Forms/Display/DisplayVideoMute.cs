/*
 * A borderless black form that shows only the camera-mute picture and holds no state of its own.
 * After designer setup, SetupMainLayout applies the shared background colour and logo size,
 * centres the picture horizontally, and places it vertically in the space left after reserving
 * room below.
 */
using System.Windows.Forms;
using HDVC.Forms.Common;
using HDVC.Properties;
using System.Drawing;
using System.Reflection;


namespace HDVC.Forms.Display
{
    public class DisplayVideoMute : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBoxVideoMute;

        public DisplayVideoMute()
        {
            string funcname = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + "/" +
                                     MethodInfo.GetCurrentMethod().DeclaringType.Name + "/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(funcname + " Info");
            InitializeComponent();
            SetupMainLayout();
        }

        private void SetupMainLayout()
        {
            this.BackColor = DesignInfo.BACKCOLOR;

            this.pictureBoxVideoMute.Size = DesignInfo.COM_LOGO_SIZE;
            // Half the height left after subtracting the button height, four paddings, the
            // picture, a fixed 50 and two control gaps; a negative result puts the picture above
            // the top edge.
            int ytop = ( this.Height - DesignInfo.COM_BUTTON_SIZE.Height
                        - DesignInfo.FORM_HOR_PADING*4
                        - pictureBoxVideoMute.Height
                        - 50
                        - DesignInfo.VER_CONTROLS_DISTANCE*2) / 2 ;
            this.pictureBoxVideoMute.Location = new System.Drawing.Point((this.Width - pictureBoxVideoMute.Width)/2, ytop);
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
            this.pictureBoxVideoMute = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVideoMute)).BeginInit();
            this.SuspendLayout();
            //
            // pictureBoxVideoMute
            //
            this.pictureBoxVideoMute.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxVideoMute.Image = Resources.cam_mute;
            this.pictureBoxVideoMute.Location = new System.Drawing.Point(194, 89);
            this.pictureBoxVideoMute.Name = "pictureBoxVideoMute";
            this.pictureBoxVideoMute.Size = new System.Drawing.Size(179, 148);
            this.pictureBoxVideoMute.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxVideoMute.TabIndex = 0;
            this.pictureBoxVideoMute.TabStop = false;
            //
            // DisplayVideoMute
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.ClientSize = new System.Drawing.Size(591, 448);
            this.Controls.Add(this.pictureBoxVideoMute);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DisplayVideoMute";
            this.ShowInTaskbar = false;
            this.Text = "DisplayVideoMute";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVideoMute)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
