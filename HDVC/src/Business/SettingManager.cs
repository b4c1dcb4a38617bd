/*
 * Reads and writes application settings for the camera, GUI and sound sections, and derives
 * display formats, culture, encryption state, communication mode and a WAN address from them. Two
 * storage paths are used: DataAccess for section-based tables, single values and SQL queries, and
 * DeviceManager.DataBase_ReadSettingParam for path-style keys read into a 256-character
 * StringBuilder. Every member is static and reads storage again on each call. Most members log
 * failures with a Namespace/Class/Method location through GUIEventLogger and rethrow the original
 * exception. CurrentDateFormat reads CurrentCulture, so one date-format lookup also runs the
 * language query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;

using HDVC.Data;
using HDVC.Forms.Common;
using static HDVC.Business.GUIDataManager;

namespace HDVC.Business
{
	/// <summary>
	/// 설정 데이터 관리자
	/// 설정 데이터를 읽고, 저장하는 로직이 포함
	/// </summary>
	public class SettingManager
	{
		/// <summary>
		/// 카메라 설정 저장
		/// </summary>
		/// <param name="value"></param>
		/// <returns>실행 결과</returns>
		public static Int32 SaveCameraSetting(String value)
		{
			try
			{
				// Stores the whole camera selection as the single Device value of the Camera
				// section and returns DataAccess's result code unchanged.
				return DataAccess.SaveSettingValue("Camera", "Device", value);
			}
			catch (Exception error)
			{
				// Builds a Namespace/Class/Method location for the log line; the bare throw that
				// follows rethrows with the original stack trace.
				String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(location + " Error message " + error.Message);
				throw;
			}
		}

        /// <summary>
        /// 카메라 설정 읽기
        /// </summary>
        /// <param name="loadMode"></param>
        /// <returns></returns>
        public static DataTable LoadCameraSettings(LoadSettingMode loadMode)
        {
			try
			{
				return DataAccess.LoadSettingValues("Camera", loadMode);
			}
			catch (Exception error)
			{
				String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(location + " Error message " + error.Message);
				throw;
			}			
        }

        public static CryptoStatus CurrentEncryption
        {
            get {
                try
                {
                    StringBuilder sb = new StringBuilder(256);
                    // The native return code is ignored; the decision below uses whatever text the
                    // builder holds afterwards.
                    HDVC.Business.DeviceManager.DataBase_ReadSettingParam("//GUI/Encryption", sb, 256);
                    String msg = sb.ToString();

                    // Only the exact string "0" means off; any other content, an empty string
                    // included, reports lsOn.
                    if (msg == "0")
                        return CryptoStatus.lsOff;
                    else
                        return CryptoStatus.lsOn;
                }
                catch (Exception error) { 
                    string location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" 
						            + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" 
						            + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(location + " Error message " + error.Message);
                    throw;
                }
            }
        }

        public static DataTable LoadLanguage()
        {
            // Returns display name and ID for each language; that ID is the value stored under the
            // GUI Language key and looked up again in CurrentCulture.
            String sql = "SELECT Language, ID FROM tblLanguage";
			try
			{
				return DataAccess.ExecuteQuery(sql);
			}
			catch (Exception error)
			{
				String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(location + " Error message " + error.Message);
				throw;
			}          
        }

        /// <summary>
        /// GUI 설정 읽기
        /// </summary>
        /// <param name="loadMode"></param>
        /// <returns></returns>
        public static DataTable LoadGUISettings(LoadSettingMode loadMode)
        {
			try
			{
				// Same section-based load as the camera and sound readers, with loadMode passed
				// straight through.
				return DataAccess.LoadSettingValues("GUI", loadMode);
			}
			catch (Exception error)
			{
				String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(location + " Error message " + error.Message);
				throw;
			}
        }

        /// <summary>
        /// GUI 설정 저장
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public static Int32 SaveGUISettings(List<SettingItem> itemList)
        {
			// Saves the item list under the GUI section and passes DataAccess's result code back
			// to the caller.
			try
			{
				// GUI 설정 저장
				return DataAccess.SaveSettingValues("GUI", itemList);
			}
			catch (Exception error)
			{
				String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(location + " Error message " + error.Message);
				throw;
			}
        }

		/// <summary>
		/// 현재 날짜 포맷
		/// </summary>
		public static String CurrentDateFormat
		{
			get
			{
				// Kept when the stored DateFormat code is anything other than "0", "1" or "2".
				String format = "MM/dd/yyyy";
				
				try
				{
					// The key name comes from indexing DataAccess.GUIKeys with the SettingGUI enum
					// value.
					String date = DataAccess.LoadSettingValue("GUI", DataAccess.GUIKeys[(Int32)SettingGUI.DateFormat], LoadSettingMode.lsmNormal);
					if (date == "0")
						format = "MM/dd/yyyy";
					else if (date == "1")
						format = "dd/MM/yyyy";
					else if (date == "2")
						format = "yyyy/MM/dd";
					// English cultures get the abbreviated month name: stored code "2" under en-GB
					// turns yyyy/MM/dd into yyyy/MMM/dd. A null culture matches neither and keeps
					// the numeric month.
					if (CurrentCulture == "en-US" || CurrentCulture == "en-GB")
						format = format.Replace("MM", "MMM");

					return format;
				}
				catch (Exception error)
				{
					String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
					GUIEventLogger.Error(location + " Error message " + error.Message);
					throw;
				}
			}
		}

		/// <summary>
		/// 현재 시간 포맷
		/// </summary>
		public static String CurrentHourFormat
		{
			get
			{
				String format = "HH:mm"; ;

				try
				{
					String hour = DataAccess.LoadSettingValue("GUI", DataAccess.GUIKeys[(Int32)SettingGUI.HourFormat], LoadSettingMode.lsmNormal);
					// "12" selects the 12-hour clock with an AM/PM designator; "24" and any
					// unrecognised value give HH:mm.
					if (hour == "12")
						format = "hh:mm tt";
					else if (hour == "24")
						format = "HH:mm";
					return format;
				}
				catch (Exception error)
				{
					String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
					GUIEventLogger.Error(location + " Error message " + error.Message);
					throw;
				}
			}
		}

        /// <summary>
        ///  현재 언어코드 얻기 2010.02.02 
        /// </summary>
        public static String CurrentCulture
        {
            get
            {
                // Null is returned when no Language value is stored or the query yields no table.
                String culture = null;

				try
				{
					String languagID = DataAccess.LoadSettingValue("GUI", DataAccess.GUIKeys[(Int32)SettingGUI.Language], LoadSettingMode.lsmNormal);

					if (languagID == null)
					{
						culture = null;
					}
					else
					{
						// Single quotes in the stored ID are doubled so the value stays one SQL
						// string literal; an ID of 1'2 becomes '1''2'.
						String sql = "SELECT Culture FROM tblLanguage WHERE ID ='" + languagID.Replace("'", "''") + "'";

						DataTable dt = DataAccess.ExecuteQuery(sql);
						if (dt == null)
						{
							culture = null;
						}
						else
						{
							// Takes the Culture column of the first row; an empty result table
							// makes Rows[0] throw, which is logged and rethrown below.
							culture = dt.Rows[0][0].ToString();                        
						}
					}
					return culture;
				}
				catch (Exception error)
				{
					String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
					GUIEventLogger.Error(location + " Error message " + error.Message);
					throw;
				}                              
            }
        }

        public static String CurrentMaxRate
        {
            get {
                try
                {
                    StringBuilder sb = new StringBuilder(256);
                    HDVC.Business.DeviceManager.DataBase_ReadSettingParam("//GUI/MaxBandWidth", sb, 256);
                    // Returned as the raw stored text, with no parsing or range check.
                    return sb.ToString();
                }
                catch (Exception error) {
                    String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                                        + MethodBase.GetCurrentMethod().DeclaringType.Name + "/"
                                        + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(location + " Error message " + error.Message);
                    throw;
                }
            }
        }

		/// <summary>
		/// 현재 통신 모드를 알아온다.
		/// </summary>
        public static ComMode CurrentComMode
        {
            get {
                try
                {
                    StringBuilder sb = new StringBuilder(256);
                    HDVC.Business.DeviceManager.DataBase_ReadSettingParam("//GUI/ConnectMode", sb, 256);
                    String msg = sb.ToString();

                    // "0" selects cmTsunagaruMode; every other value, an empty one included, falls
                    // through to cmIPMode.
                    if (msg == "0")
                        return ComMode.cmTsunagaruMode;
                    else
                        return ComMode.cmIPMode;
                }
                catch (Exception error) { 
                    String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/"
                                                        + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" 
                                                        + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(location + " Error message " + error.Message);
                    throw;
                }
            }
        }
        
		/// <summary>
		/// SIP 공인IP를 알아온다.
		/// </summary>
		/// <returns>SIP 공인IP</returns>
		private static String GetWANIPAddressFromSIP()
        {
            String wanIP = "";

            // Passes through ComManager's SIP-derived address; GetWANIPAddressFromSetting treats
            // an empty result as no address.
            wanIP = HDVC.Business.ComManager.WanIpAddressFromSip;

            return wanIP;
        }

        /// <summary>
        /// 마이 스코프에 저장된 컴퓨터의 WAN 아이피 알아 오기.
        /// </summary>
        /// <returns></returns>
        public static String GetWANIPAddressFromSetting()
        {
			// Stays empty whenever the stored flags match none of the four cases below, including
			// any OverNAT value other than "0".
			String result = "";
            try
            {
                StringBuilder sb = new StringBuilder(256);
                int ret = 0;

                //wincall 에 액세스 하는 동안에 실행하고 있을 수 있는 UpdateSetting 스레드에 중복접근으로 인해 쌩거리는것을 방지하기위한 코드 추가
                for( int count = 0; count < 5; ++count )
                {
                    // Tries up to five times, sleeping 300 ms after each nonzero result, so the
                    // wait tops out at 1.5 s before carrying on with whatever the builder holds.
                    ret = DeviceManager.DataBase_ReadSettingParam("//GUI/StaticNATSetting", sb, 256);
                    if (ret == 0)
                        break;

                    Thread.Sleep(300);
                }

				String isStaticNAT = sb.ToString();

                //br-DISABLE_LOCALIZATION
				DeviceManager.DataBase_ReadSettingParam("//GUI/GetWANAddr", sb, 256);
				// The builder is reused for every key, so each value is copied out with ToString
				// right after its own read.
				String GetWanAddress = sb.ToString();

				DeviceManager.DataBase_ReadSettingParam("//GUI/Wan/IpAddr", sb, 256);
				String IpAddr = sb.ToString();

				DeviceManager.DataBase_ReadSettingParam("//GUI/Wan/SipTcpPort", sb, 256);
				String SipTcpPort = sb.ToString();

				DeviceManager.DataBase_ReadSettingParam("//GUI/OverNATSetting", sb, 256);
				String isOverNAT = sb.ToString();
                //er-DISABLE_LOCALIZATION
               
				if (isOverNAT == "0")
				{
					// The four cases are told apart by GetWANAddr and by whether IpAddr and
					// SipTcpPort are empty; all require StaticNATSetting "1". Automatic lookup
					// without a port shows the SIP address or the LBL_COM_UNSETTING_ADDR text.
					if (isStaticNAT == "1" && GetWanAddress == "1" && IpAddr == "" && SipTcpPort == "")
					{
						//- 외부IP --------------
						result = SettingManager.GetWANIPAddressFromSIP();
						if (result == "")
							result = LocalizeManager.GetString("LBL_COM_UNSETTING_ADDR");
					}
					else if (isStaticNAT == "1" && GetWanAddress == "0" && IpAddr != "" && SipTcpPort == "")
					{
						//- IP --------------
						result = IpAddr;
					}
					else if (isStaticNAT == "1" && GetWanAddress == "1" && IpAddr == "" && SipTcpPort != "")
					{
						//- Tcp 포트 ---------------
						result = SettingManager.GetWANIPAddressFromSIP();
						if (result != "")
						{
							// A stored port of 5070 gives address:5070, while 5060 gives the bare
							// address.
							if (SipTcpPort != "5060") //기본값이면 표시않함
								result += ":" + SipTcpPort;
						}
						else
							result = LocalizeManager.GetString("LBL_COM_UNSETTING_ADDR");
					}
					else if (isStaticNAT == "1" && GetWanAddress == "0" && IpAddr != "" && SipTcpPort != "")
					{
						//- IP포트 ---------------
						if (SipTcpPort != "5060") //기본값이면 표시않함
							result = IpAddr + ":" + SipTcpPort;
						else
							result = IpAddr;
					}
				}
            }
            catch{
                // Bare rethrow; unlike the other members this method writes nothing to
                // GUIEventLogger.
                throw;
            }
            return result;

        }

        /// <summary>
        /// 사운드 설정 읽기
        /// </summary>
        /// <param name="loadMode"></param>
        /// <returns></returns>
        public static DataTable LoadSoundSettings(LoadSettingMode loadMode)
        {
			try
			{
				// Loads the Sound section with the caller's mode; errors are logged and rethrown
				// like the other loaders.
				return DataAccess.LoadSettingValues("Sound", loadMode);
			}
			catch (Exception error)
			{
				String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(location + " Error message " + error.Message);
				throw;
			}
        }

        /// <summary>
		/// 사운드 설정 저장
		/// </summary>
		/// <param name="itemList"></param>
		/// <returns></returns>
		public static Int32 SaveSoundSettings(List<SettingItem> itemList)
		{
			// Saves the item list under the Sound section and passes DataAccess's result code
			// back.
			try
			{
				// 사운드 설정 저장
				return DataAccess.SaveSettingValues("Sound", itemList);
			}
			catch (Exception error)
			{
				String location = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
				GUIEventLogger.Error(location + " Error message " + error.Message);
				throw;
			}
		}

	}
}
