/*
 * Shows the outgoing-call screen while a call is being placed. On load it writes the start time
 * and call type "2" into the shared call history, stops any ring sound and starts it again only
 * when the constructor flag allows it, then centres the controls in the client area. A left-button
 * release on the stop button, or StopCall, marks the invite as rejected, then either ends the call
 * on a background thread or only flags a user cancel. It rewrites the history as call type "3"
 * with a zero end time, closes the form and moves the main status to disconnect once. On close it
 * stops ringing unless an incoming call is flagged, then raises CloseOutCallEvent.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms.Common;

namespace HDVC.Forms.Display
{
    public partial class DisplayCallOut : Form
    {
        private const Int32 THISFORM_HOR_PADDING = 70;
        private const Int32 THISFORM_VER_CONTROLS_DISTANCE = 20;
        /// <summary>
        /// Static, so every instance shares it, and each CreateThreadCancelConference call
        /// overwrites it with the newest thread.
        /// </summary>
        private static Thread m_initThread;

		/// <summary>
		/// Raised at the end of DisplayCallOut_FormClosed, after ringing has been handled.
		/// </summary>
		public event CloseCallEventHandler CloseOutCallEvent;
		/// <summary>
		/// Set by the constructor; when false, DisplayCallOut_Load only stops the ring sound and
		/// never starts one.
		/// </summary>
		private Boolean m_fRingBackTone = true;

		public DisplayCallOut(Boolean isSound)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized text replaces the designer's
            // "Dialing..." before layout measures that label.
            LoadLocalizeString();
			m_fRingBackTone = isSound ;
        }
        
        private void SetupMainLayout()
        {
			this.BackColor = DesignInfo.BACKCOLOR;
            this.pictureBoxStopCall.Size = DesignInfo.COM_BUTTON_SIZE;
            this.pictureBoxStopCall.Location = new System.Drawing.Point((this.ClientRectangle.Width - this.pictureBoxStopCall.Width) / 2, this.ClientRectangle.Height - pictureBoxStopCall.Height - DesignInfo.FORM_HOR_PADING);


            this.pictureBoxImage.Size = DesignInfo.COM_LOGO_SIZE;

			// Half of the height left above the stop button once the image, both labels and two
			// gaps are taken out, which centres the stack vertically; e.g. Top 380, image 150,
			// labels 25 each, gap 20 gives (380-150-25-25-40)/2 = 70.
			Int32 iMove = (this.pictureBoxStopCall.Top - this.pictureBoxImage.Height - this.labelCallType.Height - this.labelName.Height - (DesignInfo.VER_CONTROLS_DISTANCE * 2)) / 2;
            this.pictureBoxImage.Location = new System.Drawing.Point((this.ClientRectangle.Width - this.pictureBoxImage.Width) / 2, iMove);

            // Centred by the measured pixel width of the text rather than by the label's Width.
            this.labelCallType.Location = new System.Drawing.Point((this.ClientRectangle.Width - GUIHelper.StringLenghtInPixel(this.CreateGraphics(), this.labelCallType.Text, this.labelCallType.Font)) / 2, this.pictureBoxImage.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
			
            // Must run before the next line, because labelName is AutoSize and its Width only
            // matches the destination text after the text is set.
            this.SetlabelString();
            this.labelName.Location = new System.Drawing.Point((this.ClientRectangle.Width - this.labelName.Width) / 2, this.labelCallType.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
        }

        /// <summary>
        /// Fills labelName from GUIDataManager.Destination and truncates it when the text would be
        /// wider than the client area.
        /// </summary>
        private void SetlabelString()
        {
            Graphics graphic = this.labelName.CreateGraphics();

            Int32 iLengthLabel = GUIHelper.StringLenghtInPixel(graphic, GUIDataManager.Destination, this.labelName.Font);

            // Clamps the truncation target to the client width; e.g. text 900 px wide in a 715 px
            // client is cut to fit 715 px.
            if (iLengthLabel > this.ClientRectangle.Width)
            {
                iLengthLabel = this.ClientRectangle.Width;
            }

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.FormatFlags = StringFormatFlags.NoWrap;

            // This centred, no-wrap measurement, not iLengthLabel, decides whether truncation
            // happens.
            SizeF strSize = graphic.MeasureString(GUIDataManager.Destination, this.labelName.Font, new Point(0, 0), strFormat);

            if (strSize.Width > this.ClientRectangle.Width)
            {
                this.labelName.Text = CustomListView.TruncateString(GUIDataManager.Destination, iLengthLabel, graphic, this.labelName.Font);
            }
            else
            {
                this.labelName.Text = GUIDataManager.Destination;
            }
        }

        private void LoadLocalizeString()
        {
            this.labelCallType.Text = GUIDataManager.LocalizeManager.GetString("LBL_12_1_SIGNALING");
            GUIHelper.SetFont(this);
        }		

        /// <summary>
        /// Runs CancelConference on a background STA thread so ending the call does not block the
        /// UI thread and does not keep the process alive.
        /// </summary>
        public void CreateThreadCancelConference()
        {
            m_initThread = new Thread(CancelConference);
            m_initThread.IsBackground = true;
            m_initThread.SetApartmentState(ApartmentState.STA);
            m_initThread.Start();
        }

        private void CancelConference()
        {                    
			// Locking ComManager.vccResource serializes the end-call with any other code that
			// locks the same object.
			lock (ComManager.vccResource)
			{
            	ComManager.VCC_EndCallWrapper();
			}
        }

        private void pictureBoxStopCall_MouseUp(object sender, MouseEventArgs e)
        {       
            // A null e comes from StopCall and counts as a left-button release.
            if ((e == null) || (MouseButtons.Left == e.Button))
            {
				GUIDataManager.RejectInvite = true;
				DeviceManager.StopRingSoundWrapper();
                String strTrace = MethodInfo.GetCurrentMethod().DeclaringType.Namespace + @"/" + MethodInfo.GetCurrentMethod().DeclaringType.Name + @"/" + MethodInfo.GetCurrentMethod().Name;
                GUIEventLogger.Info(strTrace + @" Info" );

                Cursor.Current = Cursors.WaitCursor;
                // When the invite has already returned, the call is ended on a thread and the flag
                // cleared; otherwise only IsUserCancelCall is set.
                if (GUIDataManager.IsSendInviteReturn)
                {
					GUIDataManager.IsSendInviteReturn = false;
					CreateThreadCancelConference();
                }
                else
                {
                    GUIDataManager.IsUserCancelCall = true;
                }

                DeviceManager.StopRingSoundWrapper();

				// Call type "3" overwrites the "2" written in DisplayCallOut_Load.
				GUIDataManager.CallHistory[(Int32)HistoryData.D_ENDTIME] = "00:00:00";
                GUIDataManager.CallHistory[(Int32)HistoryData.D_DESC] = "-";
                GUIDataManager.CallHistory[(Int32)HistoryData.D_CALLTYPE] = "3";
                Cursor.Current = Cursors.Default;
             
				Close();

				// The IsCallDisconnection guard sets the disconnect status only once, so a second
				// stop does not set MainGUIStatus again.
				if ( GUIDataManager.IsCallDisconnection == false )
				{
					GUIDataManager.IsCallDisconnection = true;
					GUIDataManager.MainGUIStatus = GUIStatus.gsDisCall;
				}
            }
        }

        private void DisplayCallOut_Resize(object sender, EventArgs e)
        {
            SetupMainLayout();
        }

        private void DisplayCallOut_FormClosed(object sender, FormClosedEventArgs e)
        {
           // Ringing is left running while IsCommingCall is true.
           if (GUIDataManager.IsCommingCall == false)
           {
             	StopRinging();
           }
		   
		   if (CloseOutCallEvent != null)
			{
				CloseOutCallEvent();
			}
        }

        public void StopRinging()
        {           
            	DeviceManager.StopRingSoundWrapper();
        }

		private void DisplayCallOut_Load(object sender, EventArgs e)
		{
			// Local time, formatted like 2024/01/31 13:05:09.
			GUIDataManager.CallHistory[(Int32)HistoryData.D_STARTTIME] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            GUIDataManager.CallHistory[(Int32)HistoryData.D_CALLTYPE] = "2";
			
			// Stopping first clears any ring sound already playing before it is started again.
			DeviceManager.StopRingSoundWrapper();
			if(m_fRingBackTone == true)
			{
				DeviceManager.StartRingSoundWrapper();
			}
			
			SetupMainLayout();
		}

        /// <summary>
        /// Performs the same stop sequence as a left click on the stop button, by passing null
        /// arguments.
        /// </summary>
        public void StopCall()
        {
            this.pictureBoxStopCall_MouseUp(null, null);
        }
    }
}
