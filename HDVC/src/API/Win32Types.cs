/*
 * Declares the Win32 constants and structures the window code passes across P/Invoke: message,
 * hit-test, wParam, flag and index values as enums, and native structures as sequential structs.
 * The enums carry the winuser.h numbers, so a received value can be cast straight to them. The
 * structs keep native field order, so the marshaller can copy them to and from message parameters.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace HDVC.API
{
    /// <summary>
    /// WM_NCHITTEST results (winuser.h HT* codes).
    /// </summary>
    public enum HitTest
    {
        /// <summary>
        /// HTERROR makes the default handler beep on a click, and HTTRANSPARENT passes the hit test
        /// to the window underneath.
        /// </summary>
        HTERROR = -2,
        HTTRANSPARENT = -1,
        HTNOWHERE = 0,
        HTCLIENT = 1,
        HTCAPTION = 2,
        HTSYSMENU = 3,
        HTGROWBOX = 4,
        HTMENU = 5,
        HTHSCROLL = 6,
        HTVSCROLL = 7,
        HTMINBUTTON = 8,
        HTMAXBUTTON = 9,
        HTLEFT = 10,
        HTRIGHT = 11,
        HTTOP = 12,
        HTTOPLEFT = 13,
        HTTOPRIGHT = 14,
        HTBOTTOM = 15,
        HTBOTTOMLEFT = 16,
        HTBOTTOMRIGHT = 17,
        HTBORDER = 18,
        HTOBJECT = 19,
        HTCLOSE = 20,
        HTHELP = 21,
        // Not a Win32 code: CustomForm draws the maximize button of a maximized window with it.
        HTRESTORE = 22
    }

    /// <summary>
    /// Window messages (WM_*) CustomForm handles.
    /// </summary>
    public enum Win32Messages
    {
        SIZE = 0x0005,
        ACTIVATE = 0x0006,
        SHOWWINDOW = 0x0018,
        ACTIVATEAPP = 0x001C,
        GETMINMAXINFO = 0x0024,
        WINDOWPOSCHANGING = 0x0046,
        WINDOWPOSCHANGED = 0x0047,
        STYLECHANGED = 0x007D,
        NCCALCSIZE = 0x0083,
        NCHITTEST = 0x0084,
        NCPAINT = 0x0085,
        NCMOUSEMOVE = 0x00A0,
        NCLBUTTONDOWN = 0x00A1,
        NCLBUTTONUP = 0x00A2,
        MDIACTIVATE = 0x0222,
        MOUSEHOVER = 0x02A1,
        NCMOUSELEAVE = 0x02A2,
        MOUSELEAVE = 0x02A3
    }

    /// <summary>
    /// wParam values of WM_ACTIVATE, WM_SIZE and WM_NCCALCSIZE.
    /// </summary>
    public enum Win32Param
    {
        /// <summary>
        /// Several names share a value (FALSE, WA_INACTIVE and SIZE_RESTORED are all 0), so compare
        /// the numbers; Enum.ToString on such a value may return any of those names.
        /// </summary>
        FALSE = 0,
        TRUE = 1,
        WA_INACTIVE = 0,
        WA_ACTIVE = 1,
        WA_CLICKACTIVE = 2,
        SIZE_RESTORED = 0,
        SIZE_MINIMIZED = 1,
        SIZE_MAXIMIZED = 2
    }

    /// <summary>
    /// SetWindowPos / WINDOWPOS flags.
    /// </summary>
    [Flags]
    public enum SWPFlag : uint
    {
        /// <summary>
        /// Bits combine with OR; for example SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER |
        /// SWP_FRAMECHANGED is 0x27, which resends WM_NCCALCSIZE without moving or resizing the
        /// window.
        /// </summary>
        SWP_NOSIZE = 0x0001,
        SWP_NOMOVE = 0x0002,
        SWP_NOZORDER = 0x0004,
        SWP_NOREDRAW = 0x0008,
        SWP_NOACTIVATE = 0x0010,
        SWP_FRAMECHANGED = 0x0020
    }

    /// <summary>
    /// GetDCEx flags.
    /// </summary>
    [Flags]
    public enum DCXFlags : uint
    {
        DCX_WINDOW = 0x00000001,
        DCX_CACHE = 0x00000002,
        DCX_CLIPCHILDREN = 0x00000008,
        DCX_CLIPSIBLINGS = 0x00000010
    }

    /// <summary>
    /// GetWindowLong / SetWindowLong indexes.
    /// </summary>
    public enum GWLIndex
    {
        GWL_EXSTYLE = -20,
        GWL_STYLE = -16
    }

    /// <summary>
    /// Sequential layout keeps native field order, so reordering or adding fields here breaks the
    /// marshalled copy.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        /// <summary>
        /// Right and Bottom are exclusive edges, so Left 10 and Right 110 give a Rectangle of width
        /// 100.
        /// </summary>
        public Rectangle ToRectangle()
        {
            return Rectangle.FromLTRB(Left, Top, Right, Bottom);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPOS
    {
        public IntPtr hwnd;
        public IntPtr hwndInsertAfter;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public int flags;
    }

    /// <summary>
    /// When wParam is TRUE, rect0 holds the proposed window rectangle on entry and must hold the
    /// new client rectangle on return; lppos points to a WINDOWPOS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NCCALCSIZE_PARAMS
    {
        public RECT rect0;
        public RECT rect1;
        public RECT rect2;
        public IntPtr lppos;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MINMAXINFO
    {
        public POINT ptReserved;
        public POINT ptMaxSize;
        public POINT ptMaxPosition;
        public POINT ptMinTrackSize;
        public POINT ptMaxTrackSize;
    }
}
