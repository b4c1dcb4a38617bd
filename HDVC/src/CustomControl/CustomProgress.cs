/*
 * Builds the whole window in its constructor with fixed pixel positions and has no methods of its
 * own; the caller only shows and closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HDVC.Forms.Common;

namespace HDVC.CustomControl
{
    /// <summary>
    /// Modal "please wait" window ProgressDialog shows while its background work runs: the title,
    /// the message and a running bar. It has no close box; ProgressDialog closes it when the work
    /// completes.
    /// </summary>
    public class CustomProgress : Form
    {
        private Label labelMessage;
        private ProgressBar progressBar;

        public CustomProgress(string title, string message)
        {
            this.labelMessage = new Label();
            this.progressBar = new ProgressBar();
            // Layout is suspended while the controls are set up and resumed at the end without
            // forcing a layout pass.
            this.SuspendLayout();

            this.labelMessage.BackColor = Color.Transparent;
            this.labelMessage.Location = new Point(12, 20);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(301, 40);
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMessage.Text = message;

            this.progressBar.Location = new Point(12, 72);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(301, 20);
            // Marquee style animates continuously and ignores Value; MarqueeAnimationSpeed is the
            // delay in milliseconds between steps.
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.progressBar.MarqueeAnimationSpeed = 50;

            // Without auto-scaling, the 325 x 112 client area fits the controls exactly: 12 px
            // margins on each side of the 301 px controls, with the bar ending at 92.
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(325, 112);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.progressBar);
            this.Font = new Font(GUIHelper.GetFontName(), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            // With no control box, the title bar has no close button or system menu, so the user
            // cannot dismiss the window.
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            // CenterParent centres the window on its owner when it is shown with ShowDialog.
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title;
            this.ResumeLayout(false);
        }
    }
}
