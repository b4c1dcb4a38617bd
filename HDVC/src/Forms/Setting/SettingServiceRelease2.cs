/*
 * Shows the last page of the service release as a borderless black form with a localized message,
 * a finish button and a white separator line. The constructor must build the controls, then load
 * the text, then lay them out, because the header's height and the line's position both come from
 * the header text and its bounds. The line's end points are kept in four fields; Resize recomputes
 * them and Paint draws between them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.Forms.Common;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// Last page of the service release: it reports that the service has been released. The
    /// release itself is done by SettingServiceRelease1.
    /// </summary>
    public class SettingServiceRelease2 : Form
    {
        /// <summary>
        /// End points of the separator line, set by SetupColumnTableLayoutPanel and read by the
        /// Paint handler; both ends share one Y, so the line is horizontal.
        /// </summary>
        private int m_X1;
        private int m_Y1;
        private int m_X2;
        private int m_Y2;

        private IContainer components;
        private Label labelHeader;
        private Button buttonFinish;

        public SettingServiceRelease2()
        {
            InitializeComponent();
            // Text is loaded before SetupMainLayout because the header height is counted from the
            // message's lines.
            LoadLocalizeString();
            SetupMainLayout();
        }

        private void SetupMainLayout()
        {
            Size = DesignInfo.DisplayArea.FullSize;

            labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            labelHeader.Width = ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
            // Each line of the message gets 20 pixels, counted by '\n'.
            labelHeader.Height = 20 * labelHeader.Text.Split('\n').Length;

            SetupColumnTableLayoutPanel();

            buttonFinish.Size = DesignInfo.BUTTON_SIZE;
            // Puts the button in the bottom-right corner inside the form padding: X is the client
            // width minus the padding minus the button width, and Y is worked out the same way
            // from the height.
            buttonFinish.Location = new Point(ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonFinish.Width, ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonFinish.Height);
        }

        private void LoadLocalizeString()
        {
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_NAT_RELEASE_COMP");
            buttonFinish.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_FINISH");
            GUIHelper.SetFont(this);
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            // The main GUI returns to the dialer before the release's last page closes.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            Close();
        }

        private void SettingServiceRelease2_Load(object sender, EventArgs e)
        {
            Focus();
            // Keyboard focus starts on the finish button.
            ActiveControl = buttonFinish;
        }

        private void SettingServiceRelease2_Paint(object sender, PaintEventArgs e)
        {
            // A new pen is made for each paint and disposed right after drawing.
            Pen pen = new Pen(Color.White);
            e.Graphics.DrawLine(pen, m_X1, m_Y1, m_X2, m_Y2);
            pen.Dispose();
        }

        private void SettingServiceRelease2_Resize(object sender, EventArgs e)
        {
            SetupColumnTableLayoutPanel();
        }

        /// <summary>
        /// The separator line under the message follows the client width.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            // Depends on labelHeader.Bottom, so the header must already be sized when this runs.
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelHeader = new Label();
            this.buttonFinish = new Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = Color.White;
            this.labelHeader.Location = new Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(506, 20);
            this.labelHeader.TabIndex = 1;
            this.labelHeader.Text = "\"NAT Traversal\" service has been released.";
            // 
            // buttonFinish
            // 
            this.buttonFinish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonFinish.BackColor = SystemColors.Control;
            this.buttonFinish.FlatAppearance.BorderSize = 0;
            this.buttonFinish.Location = new Point(433, 351);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new Size(85, 26);
            this.buttonFinish.TabIndex = 0;
            this.buttonFinish.Text = "Complete";
            this.buttonFinish.UseVisualStyleBackColor = false;
            this.buttonFinish.Click += new EventHandler(this.buttonFinish_Click);
            // 
            // SettingServiceRelease2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(530, 389);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.buttonFinish);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SettingServiceRelease2";
            this.Text = "SettingServiceRelease2";
            this.Load += new EventHandler(this.SettingServiceRelease2_Load);
            this.Paint += new PaintEventHandler(this.SettingServiceRelease2_Paint);
            this.Resize += new EventHandler(this.SettingServiceRelease2_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
