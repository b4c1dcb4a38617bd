/*
 * Groups a mode flag, video and audio mute flags and two port numbers into one value.
 */
using System;
using System.Windows.Forms;
using HDVC.Forms.Common;
using HDVC.Business;
using HDVC.Forms.Setting;

namespace HDVC.Forms
{
    public struct LoadArgs
    {
        public bool isExtMode;
        public bool isVideoMute;
        public bool isAudioMute;
        public UInt16 SendPort;
        public UInt16 RecvPort;
        /// <summary>
        /// Parameter order is mode, send port, receive port, video mute, audio mute, unlike the
        /// field order.
        /// </summary>
        public LoadArgs(bool exitmode, UInt16 sendport, UInt16 recvport, bool videomute, bool audiomute)
        {
            isExtMode = exitmode;
            isVideoMute = videomute;
            isAudioMute = audiomute;
            SendPort = sendport;
            RecvPort = recvport;
        }
    }
}
