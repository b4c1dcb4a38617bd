using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms.Common;

namespace HDVC.Forms.Display
{
    /// <summary>
    /// Incoming call screen. It shows the caller and rings; the user accepts or declines the call
    /// here (or through the external interface). With auto answer it accepts the call at once.
    /// </summary>
    public partial class DisplayCallIn : Form
    {
        private static Thread m_answerThread;

        public event CloseCallEventHandler CloseCallInEvent;
        private Boolean m_autoAnswer = false;
        private Boolean m_fRingTone = true;
        private ComManager.VccAnswerCall m_answer;

        /// <summary>
        /// autoAnswer accepts the call on Load without ringing; isSound decides whether Load
        /// starts the ring tone for a manual answer.
        /// </summary>
        public DisplayCallIn(Boolean autoAnswer, Boolean isSound)
        {
            InitializeComponent();
            LoadLocalizeString();
            m_autoAnswer = autoAnswer;
            m_fRingTone = isSound;
        }

        /// <summary>
        /// Runs on Load and on every Resize. All positions come from the current client size.
        /// </summary>
        private void SetupMainLayout()
        {
            this.BackColor = DesignInfo.BACKCOLOR;
            this.pictureBoxAcceptCall.Size = this.pictureBoxDeclineCall.Size = DesignInfo.COM_BUTTON_SIZE;
            // The two buttons sit side by side, centred at the bottom: accept on the left.
            Int32 iLeft = (this.ClientRectangle.Width - this.pictureBoxAcceptCall.Width - this.pictureBoxDeclineCall.Width - DesignInfo.HOR_2BUTTONS_DISTANCE) / 2;
            this.pictureBoxAcceptCall.Location = new Point(iLeft, this.ClientRectangle.Height - this.pictureBoxAcceptCall.Height - DesignInfo.FORM_HOR_PADING);
            this.pictureBoxDeclineCall.Location = new Point(this.pictureBoxAcceptCall.Right + DesignInfo.HOR_2BUTTONS_DISTANCE, this.pictureBoxAcceptCall.Top);
            // An automatic answer needs no buttons.
            this.pictureBoxAcceptCall.Visible = this.pictureBoxDeclineCall.Visible = !m_autoAnswer;

            this.pictureBoxImage.Size = DesignInfo.COM_LOGO_SIZE;

            // Same vertical split as the outgoing call screen: image, call type and caller are
            // centred in the height left above the buttons.
            Int32 iMove = (this.pictureBoxAcceptCall.Top - this.pictureBoxImage.Height - this.labelCallType.Height - this.labelName.Height - (DesignInfo.VER_CONTROLS_DISTANCE * 2)) / 2;
            this.pictureBoxImage.Location = new Point((this.ClientRectangle.Width - this.pictureBoxImage.Width) / 2, iMove);

            this.labelCallType.Location = new Point((this.ClientRectangle.Width - GUIHelper.StringLenghtInPixel(this.CreateGraphics(), this.labelCallType.Text, this.labelCallType.Font)) / 2, this.pictureBoxImage.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);

            // Must run before labelName is placed, because changing its text changes the
            // auto-sized width.
            this.SetlabelString();
            this.labelName.Location = new Point((this.ClientRectangle.Width - this.labelName.Width) / 2, this.labelCallType.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
        }

        /// <summary>
        /// Shows the caller (its address book name, or its number) on one line, truncated to the
        /// client width.
        /// </summary>
        private void SetlabelString()
        {
            Graphics graphic = this.labelName.CreateGraphics();
            String source = GUIDataManager.Source;

            Int32 iLengthLabel = GUIHelper.StringLenghtInPixel(graphic, source, this.labelName.Font);
            if (iLengthLabel > this.ClientRectangle.Width)
            {
                this.labelName.Text = CustomListView.TruncateString(source, this.ClientRectangle.Width, graphic, this.labelName.Font);
            }
            else
            {
                this.labelName.Text = source;
            }
        }

        private void LoadLocalizeString()
        {
            this.labelCallType.Text = GUIDataManager.LocalizeManager.GetString("LBL_12_2_RINGING");
            GUIHelper.SetFont(this);
        }

        /// <summary>
        /// The answer runs on a background STA thread so the UI is not blocked. The lock
        /// serialises it with other users of vccResource.
        /// </summary>
        private void CreateThreadAnswerCall(ComManager.VccAnswerCall answer)
        {
            m_answer = answer;
            m_answerThread = new Thread(AnswerCall);
            m_answerThread.IsBackground = true;
            m_answerThread.SetApartmentState(ApartmentState.STA);
            m_answerThread.Start();
        }

        private void AnswerCall()
        {
            lock (ComManager.vccResource)
            {
                ComManager.VCC_AnswerCallWrapper(m_answer);
            }
        }

        /// <summary>
        /// Accepts the call. The engine then reports the connection, which moves the main screen
        /// to the call.
        /// </summary>
        public void AcceptCall()
        {
            String strTrace = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(strTrace + @" Info");

            StopRinging();
            // The buttons are disabled so the call is answered only once.
            this.pictureBoxAcceptCall.Enabled = this.pictureBoxDeclineCall.Enabled = false;
            CreateThreadAnswerCall(ComManager.VccAnswerCall.VCC_ANSWER_CALL_ACCEPT);
        }

        /// <summary>
        /// Declines the call. The engine only goes back to idle, so the record of the refused call
        /// is completed here (no duration, no rate, incoming not connected, rejected); it is saved
        /// with the other call records when the main screen returns to the Tsunagaru screens.
        /// </summary>
        public void DeclineCall()
        {
            String strTrace = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + @"/" + MethodInfo.GetCurrentMethod().Name;
            GUIEventLogger.Info(strTrace + @" Info");

            StopRinging();
            this.pictureBoxAcceptCall.Enabled = this.pictureBoxDeclineCall.Enabled = false;

            GUIDataManager.CallHistory[(Int32)HistoryData.D_ENDTIME] = "00:00:00";
            GUIDataManager.CallHistory[(Int32)HistoryData.D_DESC] = "-";
            GUIDataManager.ResultCall = "1";
            GUIDataManager.HistoryID = "LBL_8_3_REASON_REJECTED";

            CreateThreadAnswerCall(ComManager.VccAnswerCall.VCC_ANSWER_CALL_DECLINE);
        }

        public void StopRinging()
        {
            DeviceManager.StopRingSoundWrapper();
        }

        private void pictureBoxAcceptCall_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
                AcceptCall();
            }
        }

        private void pictureBoxDeclineCall_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
                DeclineCall();
            }
        }

        private void DisplayCallIn_Resize(object sender, EventArgs e)
        {
            SetupMainLayout();
        }

        private void DisplayCallIn_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopRinging();

            if (CloseCallInEvent != null)
            {
                CloseCallInEvent();
            }
        }

        private void DisplayCallIn_Load(object sender, EventArgs e)
        {
            // Marks the record as an incoming call (GUIDataManager.CallType), as the outgoing call
            // screen marks its own with "2".
            GUIDataManager.CallHistory[(Int32)HistoryData.D_CALLTYPE] = "0";

            // Stopping first keeps the ring tone from starting over a sound that is already
            // playing.
            DeviceManager.StopRingSoundWrapper();

            SetupMainLayout();

            if (m_autoAnswer)
            {
                AcceptCall();
            }
            else if (m_fRingTone)
            {
                DeviceManager.StartRingSoundWrapper();
            }
        }
    }
}
