/*
 * Runs a caller's DoWorkEvent handler on a BackgroundWorker while a modal CustomProgress window is
 * shown over the given form, and closes that window once the work completes. DoWorkEvent must be
 * subscribed before ShowDialog, because that is when it is attached to the worker.
 */
using System.Windows.Forms;
using System.ComponentModel;
using HDVC.CustomControl;
using HDVC.Business;

namespace HDVC.Forms.Common
{
    public class ProgressDialog
    {
        public event DoWorkBackgroundEventHandler DoWorkEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm"></param>
        public ProgressDialog(Form mainForm)
        {
            m_mainHDVC = mainForm;
        }

        /// <summary>
        /// ShowDialog - The control is tracked progress by BackgroundWorker
        /// </summary>
        /// <param name="message"></param>
        public void ShowDialog(string message = null)
        {
            // A new worker is created per call, so each ShowDialog runs its own job.
            m_progresWorker = new BackgroundWorker();

            // Support Cancel function
            m_progresWorker.WorkerSupportsCancellation = true;
            m_progresWorker.DoWork += new DoWorkEventHandler(DoWorkEvent);
            m_progresWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CloseProgressDialog);
            m_progresWorker.RunWorkerAsync();
            // With no message, the localized LBL_M_CONNECTING text is shown.
            if (message == null)
            {
                m_progressConnect = new CustomProgress(GUIDataManager.LocalizeManager.GetString("LBL_M_HDVC_WINDOW"),
                    GUIDataManager.LocalizeManager.GetString("LBL_M_CONNECTING"));
            }
            else
            {
                m_progressConnect = new CustomProgress(GUIDataManager.LocalizeManager.GetString("LBL_M_HDVC_WINDOW"),
                    message);
            }
            // Blocks until CloseProgressDialog closes the window from RunWorkerCompleted.
            m_progressConnect.ShowDialog(m_mainHDVC);
        }

        /// <summary>
        /// Close the notification
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseProgressDialog(object sender, RunWorkerCompletedEventArgs e)
        {
            // The null check guards completions without an open window; resetting the field lets a
            // later call create a new window.
            if (m_progressConnect != null)
            {
                m_progressConnect.Close();
                m_progressConnect.Dispose();
            }
            m_progressConnect = null;
        }

        private CustomProgress m_progressConnect;
        private BackgroundWorker m_progresWorker;
        private Form m_mainHDVC;
    }
}
