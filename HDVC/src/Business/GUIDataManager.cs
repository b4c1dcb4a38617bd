/*
 * Holds GUI-wide state in one static class: culture and resource manager, call-progress flags, two
 * parallel ten-slot call-history lists, status and toolbar button lists, readiness conditions,
 * video window ratios and handles, and version helpers. Listeners subscribe through custom event
 * accessors that update each private delegate field with a compare-and-swap retry loop, and
 * several setters and Raise/Update methods invoke those fields synchronously on the caller's
 * thread when a value changes. InitilizeGUIData must run before StatusButton, ToolbarButton,
 * CallHistory, CallHistory2 or any readiness method is used, since those lists are null until it
 * builds them. Readiness elements are read and written under the statflg lock, and
 * CheckReadyCondition picks which conditions count from ConnectionMode and three settings read
 * through DeviceManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

using HDVC.Forms.Common;
using System.Resources;
using System.Windows.Forms;

namespace HDVC.Business
{
    /*!
     * \addtogroup Business
     * @{ */
    // Delegate declaration.
    /*!
    *  Change Ready Status Event Handle
    */
    public delegate void ChangeReadyStatusEventHandler(bool readyStatus);

    /*!
     *  Change GUI Status Event Handle
     */
    public delegate void ChangeGUIStatusEventHandler();

    /*!
     *  Change Button Status Bar Status Event Handle
     */
    public delegate void ChangeButtonStatusbarEventHandler(StatusButtonID id);

    /*!
     *  Change Language Setting Event Handle
     */
    public delegate void ChangeLanguageSettingEventHandler();

    /*!
     *  Change Date and Time Event Handle
     */
    public delegate void ChangeDateTimeFormatEventHandler();

    /*!
     *  Change Connection Mode Event Handle
     */
    public delegate void ChangeConnectionModeEventHandler();

    /*!
     *  Change Video Source Event Handle
     */
    public delegate void ChangeVideoSourceEventHandler();
    /// <summary>
    /// Parameterless notification delegates for the window-ratio setters and the close, static
    /// NAT/SIP port and incoming-call notifications; the two bool delegates below carry the new mic
    /// or speaker icon state.
    /// </summary>
    public delegate void ChangeSelfViewWindowEventHandler();
    public delegate void ChangeSubRenderWindowEventHandler();
    public delegate void ChangeRenderWindowEventHandler();
    public delegate void CloseHDVCApplicationEventHandler();
    public delegate void SetMicIconStatusEventHandler(bool sts);
    public delegate void SetSpeakIconStatusEventHandler(bool sts);
    public delegate void ChangeStaticNATSIPPortEventHandler();
    public delegate void IncomingCallEventHandler();

    /// <summary>
    /// Provide Global Data that are related to GUI
    /// </summary>
    public static class GUIDataManager
    {
        // declare culture
        public const string JAPANESE_CULTURE = "ja-JP";
        /// <summary>
        /// Within this class only JAPANESE_CULTURE is compared, through JapaneseCulture; the other
        /// culture strings are stored here but not read here.
        /// </summary>
        public const string ENGLISH_OTHER_CULTURE = "en-US";
        public const string ENGLISH_EUROPE_CULTURE = "en-GB";
        public const string CHINESE_CULTURE = "zh-CN"; 
        /// <summary>
        /// Stays null until LocalizeManager is first assigned; the getter returns whatever was last
        /// stored, including null.
        /// </summary>
        private static ResourceManager m_resourceManager = null;
        /// <summary>
        /// Loaded from SettingManager.CurrentCulture by InitilizeGUIData and afterwards changed
        /// only through CurrentCulture, which raises no event.
        /// </summary>
        private static string m_culture;

        // Specify  language for localization.
        public static ResourceManager LocalizeManager
        {
            get { return m_resourceManager;}
            // Comparison is by reference, so assigning the instance already held does nothing,
            // while any different instance, or null replacing a non-null manager, stores it and
            // runs the ChangeLanguageSetting handlers before the setter returns.
            set
            {
                if (m_resourceManager != value)
                {
                    m_resourceManager = value;
                    // Raise Event Change Language Setting
                    if (ChangeLanguageSetting != null) ChangeLanguageSetting();
                }
            }
        }

        // Returns true if current culture is Japanese
        public static bool JapaneseCulture
        {
            get
            {
                // Ordinal, case-sensitive string equality: only exactly "ja-JP" yields true; a
                // null culture (before InitilizeGUIData) or "ja-jp" yields false.
                if (CurrentCulture == JAPANESE_CULTURE)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Plain flag exposed through CurrentInitServiceRegister; nothing in this class reads it.
        /// </summary>
        private static bool m_initServiceRegister = false;
        private static bool m_IsTempFileExist = false;
        /// <summary>
        /// Private delegate fields holding each combined handler list; the public events below add
        /// and remove through them, and only methods and setters in this class invoke them, after a
        /// null check that skips the call when nobody is subscribed.
        /// </summary>
        private static ChangeReadyStatusEventHandler ChangeReadyStatus;
        private static ChangeGUIStatusEventHandler ChangeGUIScreen;
        private static ChangeButtonStatusbarEventHandler ChangeButtonStatusbar;
        private static ChangeLanguageSettingEventHandler ChangeLanguageSetting;
        private static ChangeDateTimeFormatEventHandler ChangeDateTimeFormat;
        private static ChangeConnectionModeEventHandler ChangeConnectionMode;
        private static ChangeVideoSourceEventHandler ChangeVideoSource;
        private static ChangeSelfViewWindowEventHandler ChangeSelfViewWindow;
        private static ChangeSubRenderWindowEventHandler ChangeSubRenderWindow;
        private static ChangeRenderWindowEventHandler ChangeRenderWindow;
        private static CloseHDVCApplicationEventHandler CloseHDVCApplicationHandler;
        private static SetMicIconStatusEventHandler SetMicIconStatus;
        private static SetSpeakIconStatusEventHandler SetSpeakIconStatus;
        private static ChangeStaticNATSIPPortEventHandler ChangeStaticNATSIPPort;
        private static IncomingCallEventHandler IncomingCall;

        /// <summary>
        /// Plain display flags and volume levels with no change events; the two volumes start at 75
        /// and their setters accept any int without a range check.
        /// </summary>
        private static bool m_showInfo = false;
        private static bool m_showMicVolumn = false;
        private static bool m_showSpeakerVolumn = false;
        private static bool m_showSetting = false;
        private static int m_micVolumn = 75; //default value
        private static int m_speakerVolumn = 75; //default value

        /// <summary>
        /// Holds the default ComMode value until InitilizeGUIData loads
        /// SettingManager.CurrentComMode; CheckReadyCondition chooses its rule set from it.
        /// </summary>
        private static ComMode m_connectMode; // Specify connection mode for the application.

        // Add event for changing ready status.
        public static event ChangeReadyStatusEventHandler ChangeReadyStatusEvent
        {
            // Lock-free add: snapshot the field, build the combined list, and let CompareExchange
            // store it only if the field still equals the snapshot. If another thread changed it
            // in between, CompareExchange returns that newer list, the loop retries from it, and
            // no subscription is lost. Example: two threads adding A and B from null both build
            // single-handler lists; the first swap stores A, the second sees A instead of null and
            // retries, storing A+B.
            add
            {
                ChangeReadyStatusEventHandler changeHandler = ChangeReadyStatus;
                ChangeReadyStatusEventHandler prevHandler;
                do
                {
                    prevHandler = changeHandler;
                    ChangeReadyStatusEventHandler newHandler =
                        (ChangeReadyStatusEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeReadyStatusEventHandler>(ref ChangeReadyStatus, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            // Same retry loop with Delegate.Remove, which drops the last matching occurrence of
            // value; removing a handler that is not subscribed leaves the list unchanged, and
            // removing the only handler leaves null, which the raising code treats as no
            // subscribers.
            remove
            {
                ChangeReadyStatusEventHandler changeHandler = ChangeReadyStatus;
                ChangeReadyStatusEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeReadyStatusEventHandler newHandler =
                        (ChangeReadyStatusEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeReadyStatusEventHandler>(ref ChangeReadyStatus, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        // Add event for changing GUI screen.
        public static event ChangeGUIStatusEventHandler ChangeGUIScreenEvent
        {
            // Same swap loop as ChangeReadyStatusEvent; these handlers are run only by the
            // MainGUIStatus setter while it holds m_mutex, so they execute inside that mutex.
            add
            {
                ChangeGUIStatusEventHandler changeHandler = ChangeGUIScreen;
                ChangeGUIStatusEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeGUIStatusEventHandler newHandler =
                        (ChangeGUIStatusEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeGUIStatusEventHandler>(ref ChangeGUIScreen, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeGUIStatusEventHandler changeHandler = ChangeGUIScreen;
                ChangeGUIStatusEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeGUIStatusEventHandler newHandler =
                        (ChangeGUIStatusEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeGUIStatusEventHandler>(ref ChangeGUIScreen, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        // Add event for changing button status bar status.
        public static event ChangeButtonStatusbarEventHandler ChangeButtonStatusbarEvent
        {
            // Same swap loop; handlers are run only by UpdateStatusBar, after the matching
            // button's Status has already been updated, and receive that button's ID.
            add
            {
                ChangeButtonStatusbarEventHandler changeHandler = ChangeButtonStatusbar;
                ChangeButtonStatusbarEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeButtonStatusbarEventHandler newHandler =
                        (ChangeButtonStatusbarEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeButtonStatusbarEventHandler>(ref ChangeButtonStatusbar, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeButtonStatusbarEventHandler changeHandler = ChangeButtonStatusbar;
                ChangeButtonStatusbarEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeButtonStatusbarEventHandler newHandler =
                        (ChangeButtonStatusbarEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeButtonStatusbarEventHandler>(ref ChangeButtonStatusbar, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }
        
        // Add event for changing language setting
        public static event ChangeLanguageSettingEventHandler ChangeLanguageSettingEvent
        {
            // Same swap loop; raised only when LocalizeManager receives a different instance, not
            // when CurrentCulture changes.
            add
            {
                ChangeLanguageSettingEventHandler changeHandler = ChangeLanguageSetting;
                ChangeLanguageSettingEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeLanguageSettingEventHandler newHandler =
                        (ChangeLanguageSettingEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeLanguageSettingEventHandler>(ref ChangeLanguageSetting, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeLanguageSettingEventHandler changeHandler = ChangeLanguageSetting;
                ChangeLanguageSettingEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeLanguageSettingEventHandler newHandler =
                        (ChangeLanguageSettingEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeLanguageSettingEventHandler>(ref ChangeLanguageSetting, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        // Add event for changing date time format
        public static event ChangeDateTimeFormatEventHandler ChangeDateTimeFormatEvent
        {
            // Same swap loop; raised by both the DateFormat and HourFormat setters when the stored
            // value changes.
            add
            {
                ChangeDateTimeFormatEventHandler changeHandler = ChangeDateTimeFormat;
                ChangeDateTimeFormatEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeDateTimeFormatEventHandler newHandler =
                        (ChangeDateTimeFormatEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeDateTimeFormatEventHandler>(ref ChangeDateTimeFormat, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeDateTimeFormatEventHandler changeHandler = ChangeDateTimeFormat;
                ChangeDateTimeFormatEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeDateTimeFormatEventHandler newHandler =
                        (ChangeDateTimeFormatEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeDateTimeFormatEventHandler>(ref ChangeDateTimeFormat, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        // Add event for changing connection mode.
        public static event ChangeConnectionModeEventHandler ChangeConnectionModeEvent
        {
            // Same swap loop; raised only by RaiseChangeConnectionModeEvent, since the
            // ConnectionMode setter stores silently.
            add
            {
                ChangeConnectionModeEventHandler changeHandler = ChangeConnectionMode;
                ChangeConnectionModeEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeConnectionModeEventHandler newHandler =
                        (ChangeConnectionModeEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeConnectionModeEventHandler>(ref ChangeConnectionMode, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeConnectionModeEventHandler changeHandler = ChangeConnectionMode;
                ChangeConnectionModeEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeConnectionModeEventHandler newHandler =
                        (ChangeConnectionModeEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeConnectionModeEventHandler>(ref ChangeConnectionMode, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        // Add event for changing media source.
        public static event ChangeVideoSourceEventHandler ChangeVideoSourceEvent
        {
            // Same swap loop; raised on every assignment to VideoSource, whatever the value.
            add
            {
                ChangeVideoSourceEventHandler changeHandler = ChangeVideoSource;
                ChangeVideoSourceEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeVideoSourceEventHandler newHandler =
                        (ChangeVideoSourceEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeVideoSourceEventHandler>(ref ChangeVideoSource, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeVideoSourceEventHandler changeHandler = ChangeVideoSource;
                ChangeVideoSourceEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeVideoSourceEventHandler newHandler =
                        (ChangeVideoSourceEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeVideoSourceEventHandler>(ref ChangeVideoSource, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        /// <summary>
        /// Same swap loop; raised by SelfviewWindowRatio when it accepts a new non-zero value.
        /// </summary>
        public static event ChangeSelfViewWindowEventHandler ChangeSelfViewWindowEvent
        {
            add
            {
                ChangeSelfViewWindowEventHandler changeHandler = ChangeSelfViewWindow;
                ChangeSelfViewWindowEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeSelfViewWindowEventHandler newHandler =
                        (ChangeSelfViewWindowEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeSelfViewWindowEventHandler>(ref ChangeSelfViewWindow, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeSelfViewWindowEventHandler changeHandler = ChangeSelfViewWindow;
                ChangeSelfViewWindowEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeSelfViewWindowEventHandler newHandler =
                        (ChangeSelfViewWindowEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeSelfViewWindowEventHandler>(ref ChangeSelfViewWindow, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        /// <summary>
        /// Same swap loop; raised by SubRenderWindowRatio when it accepts a new non-zero value.
        /// </summary>
        public static event ChangeSubRenderWindowEventHandler ChangeSubRenderWindowEvent
        {
            add
            {
                ChangeSubRenderWindowEventHandler changeHandler = ChangeSubRenderWindow;
                ChangeSubRenderWindowEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeSubRenderWindowEventHandler newHandler =
                        (ChangeSubRenderWindowEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeSubRenderWindowEventHandler>(ref ChangeSubRenderWindow, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeSubRenderWindowEventHandler changeHandler = ChangeSubRenderWindow;
                ChangeSubRenderWindowEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeSubRenderWindowEventHandler newHandler =
                        (ChangeSubRenderWindowEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeSubRenderWindowEventHandler>(ref ChangeSubRenderWindow, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        /// <summary>
        /// Same swap loop; raised by RenderWindowRatio when it accepts a new non-zero value.
        /// </summary>
        public static event ChangeRenderWindowEventHandler ChangeRenderWindowEvent
        {
            add
            {
                ChangeRenderWindowEventHandler changeHandler = ChangeRenderWindow;
                ChangeRenderWindowEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeRenderWindowEventHandler newHandler =
                        (ChangeRenderWindowEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeRenderWindowEventHandler>(ref ChangeRenderWindow, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeRenderWindowEventHandler changeHandler = ChangeRenderWindow;
                ChangeRenderWindowEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeRenderWindowEventHandler newHandler =
                        (ChangeRenderWindowEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeRenderWindowEventHandler>(ref ChangeRenderWindow, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        // Add event for closing HDVC application event.
        public static event CloseHDVCApplicationEventHandler CloseHDVCApplicationEvent
        {
            // Same swap loop; raised only through CloseHDVCApplication.
            add
            {
                CloseHDVCApplicationEventHandler changeHandler = CloseHDVCApplicationHandler;
                CloseHDVCApplicationEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    CloseHDVCApplicationEventHandler newHandler =
                        (CloseHDVCApplicationEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <CloseHDVCApplicationEventHandler>(ref CloseHDVCApplicationHandler, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                CloseHDVCApplicationEventHandler changeHandler = CloseHDVCApplicationHandler;
                CloseHDVCApplicationEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    CloseHDVCApplicationEventHandler newHandler =
                        (CloseHDVCApplicationEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <CloseHDVCApplicationEventHandler>(ref CloseHDVCApplicationHandler, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        // Add event for changing icon on mic.
        public static event SetMicIconStatusEventHandler SetMicIconStatusEvent
        {
            // Same swap loop; raised through GUIUpdateMicIcon with the bool it receives.
            add
            {
                SetMicIconStatusEventHandler changeHandler = SetMicIconStatus;
                SetMicIconStatusEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    SetMicIconStatusEventHandler newHandler =
                        (SetMicIconStatusEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <SetMicIconStatusEventHandler>(ref SetMicIconStatus, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                SetMicIconStatusEventHandler changeHandler = SetMicIconStatus;
                SetMicIconStatusEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    SetMicIconStatusEventHandler newHandler =
                        (SetMicIconStatusEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <SetMicIconStatusEventHandler>(ref SetMicIconStatus, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }
        
        // Add event for changing icon on speaker.
        public static event SetSpeakIconStatusEventHandler SetSpeakIconStatusEvent
        {
            // Same swap loop; raised through GUIUpdateSpeakIcon with the bool it receives.
            add
            {
                SetSpeakIconStatusEventHandler changeHandler = SetSpeakIconStatus;
                SetSpeakIconStatusEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    SetSpeakIconStatusEventHandler newHandler =
                        (SetSpeakIconStatusEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <SetSpeakIconStatusEventHandler>(ref SetSpeakIconStatus, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                SetSpeakIconStatusEventHandler changeHandler = SetSpeakIconStatus;
                SetSpeakIconStatusEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    SetSpeakIconStatusEventHandler newHandler =
                        (SetSpeakIconStatusEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <SetSpeakIconStatusEventHandler>(ref SetSpeakIconStatus, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        // Add event for changing STUN and SIP Port.
        public static event ChangeStaticNATSIPPortEventHandler ChangeStaticNATSIPPortEvent
        {
            // Same swap loop; raised only through ChangeStaticNATSetting.
            add
            {
                ChangeStaticNATSIPPortEventHandler changeHandler = ChangeStaticNATSIPPort;
                ChangeStaticNATSIPPortEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeStaticNATSIPPortEventHandler newHandler =
                        (ChangeStaticNATSIPPortEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeStaticNATSIPPortEventHandler>(ref ChangeStaticNATSIPPort, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                ChangeStaticNATSIPPortEventHandler changeHandler = ChangeStaticNATSIPPort;
                ChangeStaticNATSIPPortEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    ChangeStaticNATSIPPortEventHandler newHandler =
                        (ChangeStaticNATSIPPortEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <ChangeStaticNATSIPPortEventHandler>(ref ChangeStaticNATSIPPort, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        //Incoming call event addition
        public static event IncomingCallEventHandler IncomingCallEvent
        {
            // Same swap loop; raised only through CloseMessageBoxWhenIncomingCall.
            add
            {
                IncomingCallEventHandler changeHandler = IncomingCall;
                IncomingCallEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    IncomingCallEventHandler newHandler =
                        (IncomingCallEventHandler)
                        Delegate.Combine(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <IncomingCallEventHandler>(ref IncomingCall, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
            remove
            {
                IncomingCallEventHandler changeHandler = IncomingCall;
                IncomingCallEventHandler prevHandler;

                do
                {
                    prevHandler = changeHandler;
                    IncomingCallEventHandler newHandler =
                        (IncomingCallEventHandler)
                        Delegate.Remove(prevHandler, value);
                    changeHandler = Interlocked.CompareExchange
                        <IncomingCallEventHandler>(ref IncomingCall, newHandler, prevHandler);
                } while (changeHandler != prevHandler);
            }
        }

        /// <summary>
        /// Plain flag with no event and no reads inside this class.
        /// </summary>
        private static bool m_RequestStatuschk = false;
        public static bool RequestStatusChk
        {
            get { return m_RequestStatuschk; }
            set { m_RequestStatuschk = value; }
        }

        /// <summary>
        /// volatile makes a write from one thread visible to reads on other threads without a lock;
        /// it does not make a check-then-set sequence on the flag atomic.
        /// </summary>
        private static volatile bool m_callDisConnection = false;
        public static bool IsCallDisconnection
        {
            get { return m_callDisConnection; }
            set { m_callDisConnection = value; }
        }

        /// <summary>
        /// Runs the IncomingCall handlers synchronously on the calling thread; with no subscribers
        /// it does nothing.
        /// </summary>
        public static void CloseMessageBoxWhenIncomingCall()
        {
            // Raise Event Incoming Call
            if (IncomingCall != null) IncomingCall();
        }
        /// <summary>
        /// Check for reject incoming call.
        /// </summary>
        private static volatile bool m_rejectIncomingCall = false;
        /// <summary>
        /// Backed by a volatile field so the value set on one thread is seen by others; no event is
        /// raised.
        /// </summary>
        public static bool IsRejectlIncomingCall
        {
            get { return m_rejectIncomingCall; }
            set { m_rejectIncomingCall = value; }
        }

        /// <summary>
        /// Check for cancel incoming call.
        /// </summary>
        private static volatile bool m_cancelIncomingCall = false;
        /// <summary>
        /// Volatile-backed flag like IsRejectlIncomingCall; stored as given, no event.
        /// </summary>
        public static bool IsCancelIncomingCall
        {
            get { return m_cancelIncomingCall; }
            set { m_cancelIncomingCall = value; }
        }

        /// <summary>
        /// Data for shown the sub message after received stun login result.
        /// </summary>
        private static volatile bool m_showSTUNMessage = false;
        /// <summary>
        /// Volatile-backed flag; stored as given, no event.
        /// </summary>
        public static bool IsShowStunMessage
        {
            get { return m_showSTUNMessage; }
            set { m_showSTUNMessage = value; }
        }

        /// <summary>
        /// Data for check response from called side.
        /// </summary>
        private static volatile bool m_sendInviteReturn = false;
        /// <summary>
        /// Volatile-backed flag; stored as given, no event.
        /// </summary>
        public static bool IsSendInviteReturn
        {
            get { return m_sendInviteReturn; }
            set { m_sendInviteReturn = value; }
        }

        /// <summary>
        /// Data for check whether the user cancelled the call.
        /// </summary>
        private static volatile bool m_userCancelCall = false;
        /// <summary>
        /// Volatile-backed flag; stored as given, no event.
        /// </summary>
        public static bool IsUserCancelCall
        {
            get { return m_userCancelCall; }
            set { m_userCancelCall = value; }
        }

        /// <summary>
        /// Plain storage, starting as an empty string and not validated.
        /// </summary>
        private static string m_currentIPAddress = "";
        public static string CurrentIPAddress
        {
            get { return m_currentIPAddress; }
            set { m_currentIPAddress = value; }
        }

        /// <summary>
        /// false copies each CallHistory slot into CallHistory2, true copies CallHistory2 into
        /// CallHistory. The loop runs over the destination's count and reads the source at the same
        /// index, so both lists must be at least that long; InitilizeGUIData gives each ten slots,
        /// but a shorter list assigned through a setter makes the indexer throw
        /// ArgumentOutOfRangeException. Only string references are copied, so the two lists remain
        /// separate objects.
        /// </summary>
        public static void CopyHistoryData(bool copyMode)
        {
            if (!copyMode)  // Send invite
            {
                for (int i = 0; i < CallHistory2.Count; i++)
                {
                    CallHistory2[i] = CallHistory[i];
                }
            }
            else  // Receive invite
            {
                for (int i = 0; i < CallHistory.Count; i++)
                {
                    CallHistory[i] = CallHistory2[i];
                }
            }
        }

        /// <summary>
        /// The flags from here to StartCall are plain non-volatile storage with no events; the
        /// class only stores and returns them.
        /// </summary>
        private static bool m_incomingInviteEnd = false;
        public static bool IncommingInviteEnd
        {
            get { return m_incomingInviteEnd; }
            set { m_incomingInviteEnd = value; }
        }

        private static bool m_callDuration = false;
        public static bool CallDuration
        {
            get { return m_callDuration; }
            set { m_callDuration = value; }
        }

        // SIP Status
        private static int m_sipState = -1;
        public static int SIPState
        {
            get { return m_sipState; }
            set { m_sipState = value; }
        }

        // STUN Status
        private static int m_stunState = -1;
        public static int STUNState
        {
            get { return m_stunState; }
            set { m_stunState = value; }
        }

        private static bool m_isDeleteAddressBook = false;
        public static bool IsDeleteAddressBookItem
        {
            get { return m_isDeleteAddressBook; }
            set { m_isDeleteAddressBook = value; }
        }

        private static bool m_isSendInviteSuccess = false;
        public static bool IsSendInviteSuccess
        {
            get { return m_isSendInviteSuccess; }
            set { m_isSendInviteSuccess = value; }
        }

        private static bool m_isIncomingCall = false;
        public static bool IsCommingCall
        {
            get { return m_isIncomingCall; }
            set { m_isIncomingCall = value; }
        }

        private static bool m_rejectInvite = false;
        public static bool RejectInvite
        {
            get { return m_rejectInvite; }
            set { m_rejectInvite = value; }
        }

        private static bool m_menuService = false;
        public static bool MenuService
        {
            get { return m_menuService; }
            set { m_menuService = value; }
        }


        /// <summary>
        /// Volatile string reference; RefreshCallHistory and RefreshCallHistory2 both reset it
        /// together with m_historyID and m_resultCall.
        /// </summary>
        private static volatile string m_messageID = "";
        public static string MessageID
        {
            get { return m_messageID; }
            set { m_messageID = value; }
        }

        private static string m_historyID = "";
        public static string HistoryID
        {
            get { return m_historyID; }
            set { m_historyID = value; }
        }

        private static string m_resultCall = "";
        public static string ResultCall
        {
            get { return m_resultCall; }
            set { m_resultCall = value; }
        }

        /// <summary>
        /// Plain int, starting at 0, with no range check.
        /// </summary>
        private static int m_openMessage = 0;
        public static int OpenMessage
        {
            get { return m_openMessage; }
            set { m_openMessage = value; }
        }

        /// <summary>
        /// Plain int, starting at 0, with no bounds check against any list.
        /// </summary>
        private static int m_cursorPostionInAddressBook = 0;
        public static int CursorPostionInAddressBook
        {
            get { return m_cursorPostionInAddressBook; }
            set { m_cursorPostionInAddressBook = value; }
        }

        private static bool m_startCall = false;
        public static bool StartCall
        {
            get { return m_startCall; }
            set { m_startCall = value; }
        }

        /// <summary>
        /// Each of the four methods below runs its handler list synchronously when one is
        /// subscribed and otherwise does nothing.
        /// </summary>
        public static void ChangeStaticNATSetting()
        {
            if (ChangeStaticNATSIPPort != null) ChangeStaticNATSIPPort();
        }

        public static void CloseHDVCApplication()
        {
            if (CloseHDVCApplicationHandler != null) CloseHDVCApplicationHandler();
        }

        public static void GUIUpdateMicIcon(bool sts)
        {
            if (SetMicIconStatus != null) SetMicIconStatus(sts);
        }
        public static void GUIUpdateSpeakIcon(bool sts)
        {
            if (SetSpeakIconStatus != null) SetSpeakIconStatus(sts);
        }

        private static string m_historyItemName = "";
        public static string HistoryItemName
        {
            get { return m_historyItemName; }
            set { m_historyItemName = value; }
        }

        private static string m_addressItemName = "";
        public static string AddressBookItemName
        {
            get { return m_addressItemName; }
            set { m_addressItemName = value; }
        }

        /// <summary>
        /// Starts as gsDialer and is set only by callers; MainGUIStatus does not update it.
        /// </summary>
        private static GUIStatus m_beforeCallGUIStatus = GUIStatus.gsDialer;
        // Main GUI Status before the call
        public static GUIStatus BeforeCallGUIStatus
        {
            get { return m_beforeCallGUIStatus; }
            set { m_beforeCallGUIStatus = value; }
        }

        /// <summary>
        /// Zero is rejected and an equal value is ignored by exact double comparison; any other
        /// value is stored and ChangeSelfViewWindow runs. Example: setting 1.5 raises once, setting
        /// 1.5 again raises nothing, setting 0 leaves 1.5. NaN always compares unequal, so
        /// assigning NaN stores it and raises every time.
        /// </summary>
        private static double m_SelfviewWindowRatio = 1.777;
        public static double SelfviewWindowRatio
        {
            get { return m_SelfviewWindowRatio; }
            set
            {
                if (value != 0 && m_SelfviewWindowRatio != value)
                {
                    m_SelfviewWindowRatio = value;
                    if (ChangeSelfViewWindow != null) ChangeSelfViewWindow();
                }
            }
        }
        /// <summary>
        /// Same accept-and-notify rule as SelfviewWindowRatio, raising ChangeRenderWindow.
        /// </summary>
        private static double m_RenderWindowRatio = 1.777;
        public static double RenderWindowRatio
        {
            get { return m_RenderWindowRatio; }
            set
            {
                if (value != 0 && m_RenderWindowRatio != value)
                {
                    m_RenderWindowRatio = value;
                    if (ChangeRenderWindow != null) ChangeRenderWindow();
                }
            }
        }
        /// <summary>
        /// Same accept-and-notify rule, raising ChangeSubRenderWindow.
        /// </summary>
        private static double m_SubRenderWindowRatio = 1.777;
        public static double SubRenderWindowRatio
        {
            get { return m_SubRenderWindowRatio; }
            set
            {
                if (value != 0 && m_SubRenderWindowRatio != value)
                {
                    m_SubRenderWindowRatio = value;
                    if (ChangeSubRenderWindow != null) ChangeSubRenderWindow();
                }
            }
        }

        /// <summary>
        /// Window handles default to IntPtr.Zero until a caller stores one; the class never
        /// validates or releases them.
        /// </summary>
        private static IntPtr m_subVideoHandle;
        public static IntPtr SubVideoHandle
        {
            get
            {
                return m_subVideoHandle;
            }
            set { m_subVideoHandle = value; }
        }
        private static IntPtr m_mainVideoHandle;
        public static IntPtr MainVideoHandle
        {
            get { return m_mainVideoHandle; }
            set { m_mainVideoHandle = value; }
        }
        /// <summary>
        /// Plain flag, false by default, with no event.
        /// </summary>
        private static bool m_netStatus;
        public static bool NetworkStatus
        {
            get { return m_netStatus; }
            set { m_netStatus = value; }
        }

        private static IntPtr m_selfVideoHandle;
        public static IntPtr SelfVideoHandle
        {
            get { return m_selfVideoHandle; }
            set { m_selfVideoHandle = value; }
        }
        /// <summary>
        /// The inequality check has no effect beyond plain assignment; any int, including negative
        /// values, is stored and no event is raised.
        /// </summary>
        public static int MicVolumn
        {
            get { return m_micVolumn; }
            set
            {
                if (m_micVolumn != value) m_micVolumn = value;
            }
        }
        /// <summary>
        /// Same as MicVolumn: stored as given with no range check or event.
        /// </summary>
        public static int SpeakerVolumn
        {
            get { return m_speakerVolumn; }
            set
            {
                if (m_speakerVolumn != value) m_speakerVolumn = value;
            }
        }
        /// <summary>
        /// Display toggles stored as given, all false at start.
        /// </summary>
        public static bool ShowInfo
        {
            get { return m_showInfo; }
            set { m_showInfo = value; }
        }
        public static bool ShowMicVolumn
        {
            get { return m_showMicVolumn; }
            set { m_showMicVolumn = value; }
        }
        public static bool ShowSpeakerVolumn
        {
            get { return m_showSpeakerVolumn; }
            set { m_showSpeakerVolumn = value; }
        }
        public static bool ShowSetting
        {
            get { return m_showSetting; }
            set { m_showSetting = value; }
        }

        // Initial GUI
        public static void InitilizeGUIData()
        {
            // Order matters: culture and lists must exist before any caller uses the readiness or
            // button APIs. m_guiStatus is written directly rather than through MainGUIStatus, so
            // no ChangeGUIScreen event fires and the previous status is left as it was.
            try
            {
                DesignInfo.GetDefaultMainSize();
                m_guiStatus = GUIStatus.gsInitialize;
                m_culture = SettingManager.CurrentCulture;

                // Status button IDs "21" to "26" are the strings UpdateStatusBar converts to int
                // and matches against StatusButtonID. Index 3 of this list, the Crypto entry, is
                // the one CurrentEncryption reads.
                m_statusButton = new ButtonList();
                m_statusButton.Add(new ButtonData("21", "Micro", DeviceStatus.dsOn));
                m_statusButton.Add(new ButtonData("22", "Speaker", DeviceStatus.dsOn));
                m_statusButton.Add(new ButtonData("23", "Camera", DeviceStatus.dsOn));
                m_statusButton.Add(new ButtonData("24", "Crypto", SettingManager.CurrentEncryption));
                m_statusButton.Add(new ButtonData("25", "Network", NetStatus.nsLevel0));
                m_statusButton.Add(new ButtonData("26", "DualStream", DualStreamStatus.dsOff));

                // Toolbar IDs run "0" to "10" in insertion order; every entry starts at bsNormal.
                m_toolbarButton = new ButtonList();
                m_toolbarButton.Add(new ButtonData("0", "ViewAll", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("1", "Help", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("2", "Info", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("3", "MicOn", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("4", "MicVol", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("5", "Speaker", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("6", "CamOn", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("7", "Setting", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("8", "Menu", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("9", "TalkOff", ButtonStatus.bsNormal));
                m_toolbarButton.Add(new ButtonData("10", "ChangeSource", ButtonStatus.bsNormal));

                // One slot per ReadyCondition value, all false, so the application counts as not
                // ready until each condition is reported through UpdateReadyCondition.
                m_readyCondition = new List<bool>();
                for (int i = 0; i < (int)ReadyCondition.rcCount; i++)
                    m_readyCondition.Add(false);

                m_callHistory = new List<string>();
                m_callHistory2 = new List<string>();
                // Both history lists get exactly ten empty slots; CallType reads slot 7 and
                // CopyHistoryData relies on equal lengths.
                for (int i = 0; i < 10; i++)
                {
                    m_callHistory.Add("");
                    m_callHistory2.Add("");
                }

                m_connectMode = SettingManager.CurrentComMode;
            }
            catch (Exception ex)
            {
                // Builds a "Namespace/Class/Method" label for the log line; the exception is
                // rethrown, so the caller sees the failure and any lists built before it stay
                // assigned.
                String name = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(name + " Error message " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Write-only. Reads m_statusButton[3] (the Crypto entry), so it throws if InitilizeGUIData
        /// has not run, and forwards the value to UpdateStatusBar under StatusButtonID.LockID,
        /// which does its own status check before raising an event.
        /// </summary>
        public static CryptoStatus CurrentEncryption
        {
            set
            {
                if (m_statusButton[3].Status != (object)value)  // The third is Crypto button
                    UpdateStatusBar(StatusButtonID.LockID, value);
            }
        }
        /// <summary>
        /// Write-only and the value is discarded: every assignment just runs the ChangeVideoSource
        /// handlers.
        /// </summary>
        public static string VideoSource
        {
            set
            {
                if (ChangeVideoSource != null) ChangeVideoSource();
            }
        }

        /// <summary>
        /// Blanks each slot in place, so the list keeps its ten entries and indexes such as
        /// CallType's slot 7 stay valid; the three shared call IDs are also cleared.
        /// </summary>
        public static void RefreshCallHistory()
        {
            for (int i = 0; i < m_callHistory.Count; i++)
                m_callHistory[i] = "";
            m_messageID = "";
            m_historyID = "";
            m_resultCall = "";
        }

        /// <summary>
        /// Same as RefreshCallHistory for the second list; it clears the same shared message,
        /// history and result fields.
        /// </summary>
        public static void RefreshCallHistory2()
        {
            for (int i = 0; i < m_callHistory2.Count; i++)
                m_callHistory2[i] = "";
            m_messageID = "";
            m_historyID = "";
            m_resultCall = "";
        }

        /// <summary>
        /// The setter replaces the list outright; CallType and CopyHistoryData then index into
        /// whatever list was assigned, so it must keep at least the expected number of slots.
        /// </summary>
        public static List<string> CallHistory
        {
            get { return m_callHistory; }
            set { m_callHistory = value; }
        }

        public static List<string> CallHistory2
        {
            get { return m_callHistory2; }
            set { m_callHistory2 = value; }
        }

        /// <summary>
        /// True only when slot 7 holds exactly "0" or "1"; any other text, such as the blank left
        /// by RefreshCallHistory, gives false. Fewer than eight slots throws.
        /// </summary>
        public static bool CallType
        {
            get
            {
                // History Call Index 7 is Calltype (Receive or Send)
                if (CallHistory[7] == "0" || CallHistory[7] == "1")
                    return true;
                else
                    return false;
            }
        }

        // Status update on GUI
        public static void UpdateStatusBar(StatusButtonID buttonID, object status)
        {
            // Linear search that converts each button's string ID to int on every pass; a
            // non-numeric ID throws FormatException. Example: a buttonID whose int value is 25
            // matches the "25" Network entry. Only the first match is considered, and if its
            // status already equals the new one (by the == operator on these operands) the loop
            // stops without an event. With no matching ID nothing happens.
            foreach (ButtonData m_buttonData in StatusButton)
            {
                if ((int)buttonID == Convert.ToInt32(m_buttonData.ID))
                {
                    if (m_buttonData.Status == status) break;
                    m_buttonData.Status = status;
                    // Raise Event to GUI
                    if (ChangeButtonStatusbar != null) ChangeButtonStatusbar(buttonID);
                    break;
                }
            }
        }

        /// <summary>
        /// Update whether a condition is fullfilled before application is ready
        /// </summary>
        /// <param name="condition">Ready Condition</param>
        /// <param name="status">Condition status</param>
        public static void UpdateReadyCondition(ReadyCondition condition, bool status,
                                                string Filename, int line)
        {
            // The lock covers only the compare-and-store and its log line, so two threads
            // reporting the same change cannot both notify. Filename and line appear only in the
            // log text. Example: reporting true for a condition already true neither logs nor
            // notifies.
            bool bNotify = false;
            lock (statflg)
            {
                if (m_readyCondition[(int)condition] != status)
                {
                    DataBaseLog_Printf("[GUI] UpdateReadyCondition : " + condition.ToString() + " = " + status.ToString() + " <" + Filename + ":" + line + "> ");

                    m_readyCondition[(int)condition] = status;
                    bNotify = true;
                }
            }

            // Raise Event Change Ready Status
            if (bNotify
             && ChangeReadyStatus != null)
            {
                // Runs after the lock is released, so handlers execute without statflg held, and
                // the recomputed status reflects every condition at that moment, including updates
                // made by other threads since the store.
                bool readyStatus = CheckReadyCondition();
                ChangeReadyStatus(readyStatus);
            }
        }

        /// <summary>
        /// Whether procedure in connecting or been connected with STUN login is fulfilled or not
        /// </summary>
        public static bool CheckStunReadyCondition()
        {
            // Reads just the rcSTUNEnabled slot under the lock; the other conditions are ignored
            // here.
            bool result = false;
            lock (statflg)
            {
                result = (m_readyCondition[(int)ReadyCondition.rcSTUNEnabled]);
            }
            return result;
        }

        /// <summary>
        /// Check whether all conditions for starting App are fullfilled or not
        /// </summary>
        /// <returns>True if all conditions are fullfilled</returns>
        public static bool CheckReadyCondition()
        {
            // Each element is locked on its own, so the result is not a single atomic snapshot; a
            // condition can change between reads. The loop stops at the first unmet condition,
            // logs its name and returns false.
            bool result = true;

            // In this mode every condition except rcSTUNEnabled must be true; the brace-less if
            // guards the whole lock block that follows.
            if (ConnectionMode == ComMode.cmTsunagaruMode)
            {
                for (int i = 0; i < (int)ReadyCondition.rcCount; i++)
                {
                    if ((int)ReadyCondition.rcSTUNEnabled != i)
                        lock (statflg)
                        {
                            if (!m_readyCondition[i])
                            {
                                DataBaseLog_Printf("[GUI] Not Ready Yet : " + ((ReadyCondition)i).ToString());
                                result = false;
                                break;
                            }
                        }
                }
            }
            else
            {
                //For over NAT, whether enabling NAT over UPnP or STUN, then depends on WAN IP Address
                StringBuilder sb = new StringBuilder(256);
                DeviceManager.DataBase_ReadSettingParam("//GUI/OverNATSetting", sb, (uint)sb.Capacity);
                string overNAT = sb.ToString();
                DeviceManager.DataBase_ReadSettingParam("//GUI/StaticNATSetting", sb, (uint)sb.Capacity);
                string staticNAT = sb.ToString();
                DeviceManager.DataBase_ReadSettingParam("//GUI/GetWANAddr", sb, (uint)sb.Capacity);
                string getWAN = sb.ToString();

                // Outside cmTsunagaruMode the rcSTUNServer, rcSIPServer and rcVideoPort conditions
                // are never required.
                for (int i = 0; i < (int)ReadyCondition.rcCount; i++)
                {
                    if ((int)ReadyCondition.rcSTUNServer != i
                     && (int)ReadyCondition.rcSIPServer != i
                     && (int)ReadyCondition.rcVideoPort != i)
                    {
                        if ((int)ReadyCondition.rcSTUNEnabled == i)
                        {
                            // && binds tighter than ||, so rcSTUNEnabled is required when overNAT
                            // is "1", or when staticNAT and getWAN are both "1". Example: overNAT
                            // "0", staticNAT "1", getWAN "0" skips it; overNAT "1" alone requires
                            // it.
                            if (overNAT == "1" || staticNAT == "1" && getWAN == "1")
                            {
                                lock (statflg)
                                {
                                    if (!m_readyCondition[i])
                                    {
                                        DataBaseLog_Printf("[GUI] Not Ready Yet : " + ((ReadyCondition)i).ToString());
                                        result = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            lock (statflg)
                            {
                                if (!m_readyCondition[i])
                                {
                                    DataBaseLog_Printf("[GUI] Not Ready Yet : " + ((ReadyCondition)i).ToString());
                                    result = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        // Provide delegate for Toolbar Buttons
        private static ButtonList m_toolbarButton;
        /// <summary>
        /// Get-only and null until InitilizeGUIData runs; callers change entries through the
        /// returned list rather than replacing it.
        /// </summary>
        public static ButtonList ToolbarButton
        {
            get { return m_toolbarButton; }
        }

        // Provide delegate for Status Buttons
        private static ButtonList m_statusButton;
        /// <summary>
        /// Get-only and null until InitilizeGUIData runs; UpdateStatusBar and CurrentEncryption
        /// both read it.
        /// </summary>
        public static ButtonList StatusButton
        {
            get { return m_statusButton; }
        }

        // Current Main GUI Staus Delegate
        private static GUIStatus m_guiStatus;
        /// <summary>
        /// Set only by the MainGUIStatus setter or by direct assignment through
        /// PreviousMainGUIStatus.
        /// </summary>
        private static GUIStatus m_guiPreviousStatus;
        /// <summary>
        /// Plain storage; this class never sets or reads it itself.
        /// </summary>
        private static GUIStatus m_PrevDialStatus;

        public static GUIStatus MainGUIStatus
        {
            get { return m_guiStatus; }
            set
            {
                // The mutex serialises status changes across threads. A Mutex belongs to the
                // thread that acquired it and can be re-entered by that thread, so a handler on
                // the same thread may set MainGUIStatus again, while other threads block until
                // ReleaseMutex.
                m_mutex.WaitOne();
                if (m_guiStatus != value)
                {
                    m_guiPreviousStatus = m_guiStatus;
                    // A transition out of gsInitialize records gsDialer as the previous status, so
                    // this path never stores gsInitialize there.
                    if (m_guiPreviousStatus == GUIStatus.gsInitialize)
                        m_guiPreviousStatus = GUIStatus.gsDialer;
                    m_guiStatus = value;
                    // Raise Event Change GUI Status
                    if (ChangeGUIScreen != null) ChangeGUIScreen();
                }
                m_mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Direct assignment bypasses the mutex and raises no event.
        /// </summary>
        public static GUIStatus PreviousMainGUIStatus
        {
            get { return m_guiPreviousStatus; }
            set { m_guiPreviousStatus = value; }
        }

        public static GUIStatus PrevDialStatus
        {
            get { return m_PrevDialStatus; }
            set { m_PrevDialStatus = value; }
        }

        // Public Property for Owner IP Address
        private static string m_ownerIP = "192.168.0.1";
        /// <summary>
        /// Every read calls InfoManager.GetOwnerIP and caches the result in m_ownerIP, so the
        /// field's initial value is replaced on the first read and never returned by this getter.
        /// </summary>
        public static string OwnerIP
        {
            get
            {
                m_ownerIP = InfoManager.GetOwnerIP();
                return m_ownerIP;
            }
        }

        // Public Property for Destination IP Address
        private static string m_destination = "192.168.0.1";
        /// <summary>
        /// Plain storage with no validation of the address format.
        /// </summary>
        public static string Destination
        {
            get { return m_destination; }
            set { m_destination = value; }
        }

        // Specify Current the Equipment of VPN
        private static string m_equipment = "";
        public static string Equipment
        {
            get { return m_equipment; }
            set { m_equipment = value; }
        }

        // Public Property for Source IP Address
        private static string m_source = "";
        public static string Source
        {
            get { return m_source; }
            set { m_source = value; }
        }


        // Public Property for Ready Window condition 
        public static bool IsTempFileExist
        {
            // The inequality check has no effect beyond plain assignment; no event is raised.
            get { return m_IsTempFileExist; }
            set
            {
                if (m_IsTempFileExist != value)
                    m_IsTempFileExist = value;
            }
        }

        // Specify Current Culture for the application.
        // Calls JPN, English US, English UK, Chinese
        public static string CurrentCulture
        {
            // JapaneseCulture compares against this value, so changing it changes that result at
            // once.
            get { return m_culture; }
            set
            {
                if (m_culture != value) m_culture = value;    // We don't raise the event here, that will be done
                // after the culture change event from setting is raised.
            }
        }

        public static bool CurrentInitServiceRegister
        {
            get { return m_initServiceRegister; }
            // Same plain-assignment behaviour as IsTempFileExist; no event.
            set
            {
                if (m_initServiceRegister != value) m_initServiceRegister = value;
            }
        }

        private static string m_dateFormat;
        public static string DateFormat
        {
            // The getter always asks SettingManager and never returns m_dateFormat. On any
            // exception it logs, shows the cdDateTimeWrong error and returns an empty string.
            // MethodBase.GetCurrentMethod here reports the accessor, so the log label ends in
            // get_DateFormat.
            get
            {
                // Set date format
                string dateFormat = "";
                try
                {
                    dateFormat = SettingManager.CurrentDateFormat;
                }
                catch (Exception ex)
                {
                    String name = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(name + " Error message " + ex.Message);
                    ErrorManager.ShowError(ErrorID.cdDateTimeWrong);
                    return dateFormat;
                }
                return dateFormat;
            }
            // Stores into m_dateFormat and runs ChangeDateTimeFormat only when the string differs;
            // a later read of DateFormat still comes from SettingManager.
            set
            {
                if (m_dateFormat != value)
                {
                    m_dateFormat = value;
                    if (ChangeDateTimeFormat != null) ChangeDateTimeFormat();
                }
            }
        }
        public static string HourFormat
        {
            // Same pattern as DateFormat: read from SettingManager.CurrentHourFormat, and on
            // failure log, show cdDateTimeWrong and return an empty string.
            get
            {
                // Set hour format
                string hourFormat = "";
                try
                {
                    hourFormat = SettingManager.CurrentHourFormat;
                }
                catch (Exception ex)
                {
                    String name = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(name + " Error message " + ex.Message);
                    ErrorManager.ShowError(ErrorID.cdDateTimeWrong);
                    return hourFormat;
                }
                return hourFormat;
            }
            // Writes the same m_dateFormat field as the DateFormat setter, so assigning a string
            // equal to the last value stored by either setter raises nothing.
            set
            {
                if (m_dateFormat != value)
                {
                    m_dateFormat = value;
                    if (ChangeDateTimeFormat != null) ChangeDateTimeFormat();
                }
            }
        }

        // Specify Connection Mode,Could be Over NAT or Normal
        public static ComMode ConnectionMode
        {
            // Stores silently; listeners learn of a mode change only when
            // RaiseChangeConnectionModeEvent is called.
            get { return m_connectMode; }
            set
            {
                if (m_connectMode != value) m_connectMode = value;
            }
        }

        // Call Ready Status Changed Event
        public static void RaiseChangeReadyStatusEvent()
        {
            // Raise Event Change Ready Status
            if (ChangeReadyStatus != null)
            {
                // Recomputes the full readiness, which can log the first unmet condition and,
                // outside cmTsunagaruMode, reads three settings from DeviceManager on each call;
                // it runs only when someone has subscribed.
                bool readyStatus = CheckReadyCondition();
                ChangeReadyStatus(readyStatus);
            }
        }

        // Call Connection Mode Changed from Setting Event
        public static void RaiseChangeConnectionModeEvent()
        {
            // Raise Event Change Connection Mode Status
            if (ChangeConnectionMode != null) ChangeConnectionMode();
        }

        // Check for new HDVC version
        public static bool HasNewVersion()
        {
            bool result = false;
            try
            {
                string newVersion = ServiceManager.TsunagaruNet.GetVersion();
                Version version = VersionParse(newVersion);
                if (version != null)
                {
                    Assembly assMy = Assembly.GetExecutingAssembly();
                    Version versionCurrent = assMy.GetName().Version;
                    int res = version.CompareTo(versionCurrent);
                    if (res > 0) result = true;
                }
            }
            catch (Exception ex)
            {
                String name = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(name + " Error message " + ex.Message);
                Cursor.Current = Cursors.Default;
            }
            return result;
        }

        public static Version VersionParse(string versionString)
        {
            try
            {
                string[] items = versionString.Split(new char[] { '.' });
                if (items.Length == 3)
                {
                    int x = int.Parse(items[0]);
                    int y = int.Parse(items[1]);
                    int z = int.Parse(items[2]);
                    Version v = new Version(x, y, z);
                    return v;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                String name = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(name + " Error message " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns a negative, zero or positive Version comparison. If only version2 fails to
        /// parse, CompareTo(null) yields a positive result; if version1 fails, the call on null
        /// throws, is logged, and -1 is returned, the same value as "older". Example: "2.0.0"
        /// against "1.9.9" is positive.
        /// </summary>
        public static int CompareVersion(string version1, string version2)
        {
            try
            {
                Version v1 = VersionParse(version1);
                Version v2 = VersionParse(version2);
                return v1.CompareTo(v2);
            }
            catch (Exception ex)
            {
                String name = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(name + " Error message " + ex.Message);
                return -1;
            }
        }


        //DataBase.dll
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DataBaseLog_Printf")]
        static extern int DataBaseLog_Printf(string format);

        // Object lock
        private static volatile Mutex m_mutex = new Mutex();
        /// <summary>
        /// statflg guards the elements of m_readyCondition; m_mutex, declared above, guards only
        /// the MainGUIStatus setter.
        /// </summary>
        private static object statflg = new object();

        // Structure
        private static List<string> m_callHistory;
        /// <summary>
        /// Parallel to m_callHistory with the same ten slots; CopyHistoryData moves values between
        /// the two.
        /// </summary>
        private static List<string> m_callHistory2;
        /// <summary>
        /// Indexed by ReadyCondition cast to int with rcCount entries; volatile covers only
        /// publishing the list reference, while element reads and writes go through statflg.
        /// </summary>
        private static volatile List<bool> m_readyCondition;
    }
    /* @} */
}
