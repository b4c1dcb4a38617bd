/*
 * Supplies fixed layout measures, colours and text keys for the WinForms screens, plus a
 * main-window size mode picked from the desktop resolution. GetDefaultMainSize sets the shared
 * m_currentMainSize from SystemInformation.VirtualScreen. StandardRatio, FullSize, DisplayArea,
 * TsunagaruArea, BottomArea and SecondReduceWidth all branch on that field, so their results
 * follow whichever mode it last chose. In each mode the area getters fill nested structs whose
 * sizes add up to the full window. GetHistoryMessage separately maps the message key that ended a
 * call to a history reason key and a result code string.
 */
using System.Drawing;


using System.Windows.Forms;

namespace HDVC.Forms.Common
{
	public static class DesignInfo
	{
		public const float SELF_VIDEO_RATIO = 5f;

		/// <summary>
		/// Unlike the const members, the Color fields and PANEL_OFFSET are writable statics, so an
		/// assignment anywhere changes the value every later reader sees.
		/// </summary>
		public static Color BACKCOLOR = Color.FromArgb(255, 36, 36, 36);

		public const int MAINFORM_HOR_PADDING = 0;

		public const int MAINFORM_VER_PADDING = 0;

		public static int PANEL_OFFSET = 1;

		public static Color TEXTBOX_GRAYOUT_COLOR = Color.FromArgb(255, 178, 178, 178);

		/// <summary>
		/// Message of the exception thrown when a settings XML read or write returns non-zero.
		/// </summary>
		public const string XML_SYSTEM_ERR_MSG = "VCCoreSetting.xml File I/O Error";

		/// <summary>
		/// Text put in the (masked) encryption key box while a key is stored; it stands for the key
		/// and is never saved. It holds '<' and '>', which the box refuses as typed input.
		/// </summary>
		public const string ENCRYPT_KEY_VALUE = "<<KEY>>";

		public static Color LISTVIEW_GRID_COLOR = Color.Gray;

		public static Color LISTVIEW_BACK_COLOR = Color.FromArgb(255, 0, 0, 102);

		public static Color LISTVIEW_TEXT_COLOR = Color.White;

		/// <summary>
		/// Only GetDefaultMainSize writes this field, and every size-dependent getter below reads
		/// it. Use those getters after it has run; calling it again on a changed desktop changes
		/// all later results.
		/// </summary>
		private static MainSize m_currentMainSize;

		/// <summary>
		/// Each read builds a fresh Size. Because Size is a value type, a caller that changes the
		/// returned value changes only its own copy.
		/// </summary>
		public static Size COM_LOGO_SIZE
		{
			get
			{
				Size result = new Size(200, 200);
				return result;
			}
		}

		public static Size COM_BUTTON_SIZE
		{
			get
			{
				Size result = new Size(142, 82);
				return result;
			}
		}

		public static Size BUTTON_SIZE
		{
			get
			{
				return new Size(95, 28);
			}
		}

		public static float FORM_FONT_SIZE
		{
			get
			{
				float result = 9f;
				return result;
			}
		}

		public static int FORM_VER_PADING
		{
			get
			{
				int result = 10;
				return result;
			}
		}

		public static int TABLE_VER_PADING
		{
			get
			{
				int result = 30;
				return result;
			}
		}

		public static int BUTTON_HOR_PADING
		{
			get
			{
				int result = 20;
				return result;
			}
		}

		public static int FORM_HOR_PADING
		{
			get
			{
				int result = 10;
				return result;
			}
		}

		public static int VER_CONTROLS_DISTANCE
		{
			get
			{
				int result = 12;
				return result;
			}
		}

		public static int VER_CONTROLS_GROUPS_DISTANCE
		{
			get
			{
				int result = 6;
				return result;
			}
		}

		public static int HOR_2BUTTONS_DISTANCE
		{
			get
			{
				int result = 19;
				return result;
			}
		}

		public static int HOR_3BUTTONS_DISTANCE
		{
			get
			{
				int result = 19;
				return result;
			}
		}

		public static int TEXTBOX_HEIGHT
		{
			get
			{
				int result = 23;
				return result;
			}
		}

		public static int LINE_PADDING
		{
			get
			{
				int result = 1;
				return result;
			}
		}

		public static int RADIO_HEIGHT
		{
			get
			{
				int result = 18;
				return result;
			}
		}

		public static int CHECKBOX_HEIGHT
		{
			get
			{
				int result = 20;
				return result;
			}
		}

		public static int FIRST_LABEL_WIDTH
		{
			get
			{
				int result = 170;
				return result;
			}
		}

		public static int LISTVIEW_VER_MARGIN
		{
			get
			{
				int result = 0;
				return result;
			}
		}

		public static int LISTVIEW_FIRST_COL_WIDTH
		{
			get
			{
				int result = 125;
				return result;
			}
		}

		public static int LISTVIEW_TEXT_INDENT
		{
			get
			{
				int result = 6;
				return result;
			}
		}

		public static int LISTVIEW_GRID_SIZE
		{
			get
			{
				int result = 2;
				return result;
			}
		}

		public static int LISTVIEW_ROW_HEIGHT
		{
			get
			{
				int result = 25;
				return result;
			}
		}

		public static float LISTVIEW_FONT1_SIZE
		{
			get
			{
				float result = 11f;
				return result;
			}
		}

		public static float LISTVIEW_FONT2_SIZE
		{
			get
			{
				float result = 10f;
				return result;
			}
		}

		public static int LISTVIEW_HISTORY_ROW_HEIGHT
		{
			get
			{
				int result = 48;
				return result;
			}
		}

		public static int LISTVIEW_MENU_ROW_HEIGHT
		{
			get
			{
				int result = 25;
				return result;
			}
		}

		/// <summary>
		/// Returns true only when the virtual screen, the bounding rectangle of all monitors,
		/// matches both width and height exactly. A 1920x1080 monitor with a second monitor beside
		/// it therefore does not match 1920x1080.
		/// </summary>
		private static bool CheckResolution(int width, int height)
		{
			bool result = false;
			Rectangle virtualScreen = SystemInformation.VirtualScreen;
			if (virtualScreen.Width == width)
			{
				if (SystemInformation.VirtualScreen.Height == height)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Picks ms800x450 for the listed 16:9 and 4:3 resolutions up to 1600x1200, and ms1280x720
		/// for exactly 1920x1080 or 2048x1536. Otherwise it picks ms1280x720 only when the virtual
		/// screen is both wider than 1920 and taller than 1080.
		/// </summary>
		public static void GetDefaultMainSize()
		{
			DesignInfo.m_currentMainSize = MainSize.ms800x450;
			if (DesignInfo.CheckResolution(854, 480) || DesignInfo.CheckResolution(1024, 576) || DesignInfo.CheckResolution(1280, 720) || DesignInfo.CheckResolution(1366, 768) || DesignInfo.CheckResolution(1600, 900) || DesignInfo.CheckResolution(800, 600) || DesignInfo.CheckResolution(1024, 768) || DesignInfo.CheckResolution(1152, 864) || DesignInfo.CheckResolution(1280, 960) || DesignInfo.CheckResolution(1400, 1050) || DesignInfo.CheckResolution(1600, 1200))
			{
				DesignInfo.m_currentMainSize = MainSize.ms800x450;
			}
			else
			{
				if (DesignInfo.CheckResolution(1920, 1080) || DesignInfo.CheckResolution(2048, 1536))
				{
					DesignInfo.m_currentMainSize = MainSize.ms1280x720;
				}
				else
				{
					// When neither list matches, a width above 1920 with a height of 1080 or less
					// makes no assignment, so the ms800x450 set on entry stands. For example,
					// 3840x1080 from two side-by-side full-HD monitors gives ms800x450, while
					// 2560x1440 gives ms1280x720.
					Rectangle virtualScreen = SystemInformation.VirtualScreen;
					if (virtualScreen.Width > 1920)
					{
						if (SystemInformation.VirtualScreen.Height > 1080)
						{
							DesignInfo.m_currentMainSize = MainSize.ms1280x720;
						}
					}
					else
					{
						DesignInfo.m_currentMainSize = MainSize.ms800x450;
					}
				}
			}
		}

		public static MainSize CurrentMainSize
		{
			get
			{
				return DesignInfo.m_currentMainSize;
			}
		}

		/// <summary>
		/// Gives 1.777 for ms1280x720 and 1.333 otherwise. That includes any mode besides the two
		/// named here, because the starting value is already 1.333.
		/// </summary>
		public static double StandardRatio
		{
			get
			{
				double result = 1.333;
				MainSize currentMainSize = DesignInfo.m_currentMainSize;
				if (currentMainSize != MainSize.ms1280x720)
				{
					if (currentMainSize == MainSize.ms800x450)
					{
						result = 1.333;
					}
				}
				else
				{
					result = 1.777;
				}
				return result;
			}
		}

		/// <summary>
		/// Returns the whole window size for the current mode; any other mode yields the empty
		/// Size, 0 by 0.
		/// </summary>
		public static Size FullSize
		{
			get
			{
				Size result = default(Size);
				if (DesignInfo.m_currentMainSize == MainSize.ms1280x720)
				{
					result = new Size(1280, 720);
				}
				else
				{
					if (DesignInfo.m_currentMainSize == MainSize.ms800x450)
					{
						result = new Size(800, 450);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// The display area takes the window width left after the 270-wide TsunagaruArea (1010 +
		/// 270 = 1280, 530 + 270 = 800). Its height is what is left above the 61-high BottomArea
		/// (659 + 61 = 720, 389 + 61 = 450). An unhandled mode leaves FullSize empty.
		/// </summary>
		public static DesignInfo.DisplaySize DisplayArea
		{
			get
			{
				DesignInfo.DisplaySize result = default(DesignInfo.DisplaySize);
				if (DesignInfo.m_currentMainSize == MainSize.ms1280x720)
				{
					result.FullSize = new Size(1010, 659);
				}
				else
				{
					if (DesignInfo.m_currentMainSize == MainSize.ms800x450)
					{
						result.FullSize = new Size(530, 389);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// The two modes differ only in the heights of FullSize and Body, each 270 less at
		/// ms800x450. That matches the 270-pixel drop in window height from 720 to 450.
		/// </summary>
		public static DesignInfo.TsunagaruSize TsunagaruArea
		{
			get
			{
				DesignInfo.TsunagaruSize result = default(DesignInfo.TsunagaruSize);
				if (DesignInfo.m_currentMainSize == MainSize.ms1280x720)
				{
					result.FullSize = new Size(270, 659);
					result.HeaderStatus.FullSize = new Size(270, 30);
					result.HeaderStatus.Margin = new Size(8, 2);
					result.HeaderStatus.Icon = new Size(26, 26);
					result.HeaderButton = new Size(90, 47);
					// Body height is what remains after the 30-high status header and the 47-high
					// header buttons: 659 - 30 - 47 = 582 here, and 389 - 30 - 47 = 312 in the
					// smaller mode.
					result.Body = new Size(270, 582);
					result.DialerBox = new Size(270, 52);
					result.FontSize = 24f;
					result.NumberButton = new Size(90, 52);
				}
				else
				{
					if (DesignInfo.m_currentMainSize == MainSize.ms800x450)
					{
						result.FullSize = new Size(270, 389);
						result.HeaderStatus.FullSize = new Size(270, 30);
						result.HeaderStatus.Margin = new Size(8, 2);
						result.HeaderStatus.Icon = new Size(26, 26);
						result.HeaderButton = new Size(90, 47);
						result.Body = new Size(270, 312);
						result.DialerBox = new Size(270, 52);
						result.FontSize = 24f;
						result.NumberButton = new Size(90, 52);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Spans the full window width in each mode with a fixed 61-pixel height, and the toolbar
		/// measures are the same in both modes. The status area width and its FirstColumn both
		/// shrink by 480, the gap between 1280 and 800 (755 to 275, 495 to 15).
		/// </summary>
		public static DesignInfo.BottomSize BottomArea
		{
			get
			{
				DesignInfo.BottomSize result = default(DesignInfo.BottomSize);
				if (DesignInfo.m_currentMainSize == MainSize.ms1280x720)
				{
					result.FullSize = new Size(1280, 61);
					result.Margin = new Size(3, 3);
					result.ToolbarArea.FullSize = new Size(610, 61);
					result.ToolbarArea.SeparateWidth = 2;
					result.ToolbarArea.Button = new Size(47, 51);
					result.ToolbarArea.SmallDistance = 4;
					result.ToolbarArea.MediumDistance = 10;
					result.ToolbarArea.LargeDistance = 18;
					result.StatusArea.FullSize = new Size(755, 61);
					result.StatusArea.FirstColumn = 495;
					result.StatusArea.StatusText = new Size(240, 11);
					result.StatusArea.FontSize = 9f;
					result.StatusArea.TextDistance = 3;
					result.StatusArea.TextButtonDistance = 3;
					result.StatusArea.Button = new Size(20, 20);
					result.StatusArea.ButtonDistance = 10;
				}
				else
				{
					if (DesignInfo.m_currentMainSize == MainSize.ms800x450)
					{
						result.FullSize = new Size(800, 61);
						result.Margin = new Size(3, 3);
						result.ToolbarArea.FullSize = new Size(610, 61);
						result.ToolbarArea.SeparateWidth = 2;
						result.ToolbarArea.Button = new Size(47, 51);
						result.ToolbarArea.SmallDistance = 4;
						result.ToolbarArea.MediumDistance = 10;
						result.ToolbarArea.LargeDistance = 18;
						result.StatusArea.FullSize = new Size(275, 61);
						result.StatusArea.FirstColumn = 15;
						result.StatusArea.StatusText = new Size(240, 11);
						result.StatusArea.FontSize = 9f;
						result.StatusArea.TextDistance = 3;
						result.StatusArea.TextButtonDistance = 3;
						result.StatusArea.Button = new Size(20, 20);
						result.StatusArea.ButtonDistance = 10;
					}
				}
				return result;
			}
		}

		public static int IMAGE_SOURCE_BUTTON_WIDTH
		{
			get
			{
				int result = 85;
				return result;
			}
		}

		public static int FirstReduceWidth
		{
			get
			{
				int result = 159;
				return result;
			}
		}

		/// <summary>
		/// Follows the mode through BottomArea: 495 at ms1280x720 and 15 at ms800x450. It is 0 when
		/// neither mode applies, since BottomArea then returns the default struct.
		/// </summary>
		public static int SecondReduceWidth
		{
			get
			{
				int firstColumn = DesignInfo.BottomArea.StatusArea.FirstColumn;
				return firstColumn;
			}
		}

		/// <summary>
		/// The result code combines direction and outcome: "0" for a normal end of an incoming call
		/// and "2" for a normal end of an outgoing call. Any other ending gives "1" if incoming and
		/// "3" if outgoing. Only a disconnect message after communication began counts as a normal
		/// end here.
		/// </summary>
		public static void GetHistoryMessage(string errorMessage, bool inCommingCall, bool startCommunication, out string historyMessage, out string result)
		{
			result = "-1";
			historyMessage = "";
			string text = errorMessage;
			switch (text)
			{
				case "MSG_M_NETWORK_NOT_CONNECTED":
				case "MSG_COM_REQUEST_TIMEOUT":
				case "MSG_COM_INVALID_DEST_ADDRESS_NAT":
				case "MSG_COM_INVALID_DEST_ADDRESS":
				case "MSG_M_RTPPORT_ACQUIRED_FAIL":
				case "MSG_COM_NO_RESPONSE_FROM_DEST":
				case "MSG_M_RESOLVE_ADDR_FAIL":
				case "MSG_M_SERVER_CONNECTION_FAIL":
					historyMessage = "LBL_8_3_REASON_CONNECTION_FAILURE";
					break;
				case "MSG_COM_START_CALL_NONSUPPORT":
					historyMessage = "LBL_8_3_REASON_NO_RESPONSE";
					break;
				case "MSG_COM_CONF_OTHER_ERR":
					historyMessage = "LBL_8_3_REASON_NOT_SUPPORTED";
					break;
				case "MSG_COM_CRYPT_SETTING_MISMATCH":
					historyMessage = "LBL_8_3_REASON_ENCRYPTION_SETTING_MISMATCH";
					break;
				case "MSG_COM_CRYPT_KEY_MISMATCH":
					historyMessage = "LBL_8_3_REASON_ENCRYPTION_KEY_MISMATCH";
					break;
				case "MSG_COM_DEST_BUSY":
					historyMessage = "LBL_8_3_REASON_BUSY";
					break;
				case "MSG_COM_CONF_ROOM_NO_PERMISSION":
				case "MSG_COM_CONF_ROOM_NOT_READY":
					historyMessage = "LBL_8_3_REASON_CONNECTION_FAILURE_BY_MPCS";
					break;
				case "MSG_COM_CONNECTION_DEFINED":
					historyMessage = "LBL_8_3_REASON_REJECTED";
					break;
				case "MSG_COM_DISCONNECTED":
				case "MSG_COM_DEST_DISCONNECTED":
					// A disconnect before communication started is recorded as a connection
					// failure and keeps result "-1", so it ends as "1" or "3".
					if (startCommunication)
					{
						historyMessage = "LBL_8_3_REASON_NORMAL";
						result = "0";
					}
					else
					{
						historyMessage = "LBL_8_3_REASON_CONNECTION_FAILURE";
					}
					break;
				// Unlisted keys, null included, get the normal reason text but keep result "-1",
				// so the code becomes "1" or "3". For example, an unknown key on an outgoing call
				// gives LBL_8_3_REASON_NORMAL with "3".
				default:
					historyMessage = "LBL_8_3_REASON_NORMAL";
					break;
			}
			// At this point result is either "-1" or "0"; both branches below replace "-1", and
			// only an incoming normal end keeps "0".
			if (result == "0")
			{
				if (!inCommingCall)
				{
					result = "2";
				}
			}
			else
			{
				if (inCommingCall)
				{
					result = "1";
				}
				else
				{
					result = "3";
				}
			}
		}

		/// <summary>
		/// The area getters fill these layout structs fresh on every call and return them by value.
		/// Editing one never changes what DesignInfo hands out next.
		/// </summary>
		public struct BottomSize
		{
			public Size FullSize;

			public Size Margin;

			public DesignInfo.ToolbarSize ToolbarArea;

			public DesignInfo.StatusSize StatusArea;
		}

		public struct DisplaySize
		{
			public Size FullSize;
		}

		public struct HeaderStatusSize
		{
			public Size FullSize;

			public Size Margin;

			public Size Icon;
		}

		public struct StatusSize
		{
			public Size FullSize;

			public Size StatusText;

			public float FontSize;

			public int FirstColumn;

			public int TextDistance;

			public int TextButtonDistance;

			public Size Button;

			public int ButtonDistance;
		}

		public struct ToolbarSize
		{
			public Size FullSize;

			public Size Button;

			public int SeparateWidth;

			public int SmallDistance;

			public int MediumDistance;

			public int LargeDistance;
		}

		public struct TsunagaruSize
		{
			public Size FullSize;

			public DesignInfo.HeaderStatusSize HeaderStatus;

			public Size HeaderButton;

			public Size Body;

			public Size DialerBox;

			public float FontSize;

			public Size NumberButton;
		}
	}
}
