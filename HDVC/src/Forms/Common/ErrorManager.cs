/*
 * Turns numeric error codes into localization keys and reports them. ShowError logs the code, then
 * shows a localized error box unless PreventMessage is set, and finally closes the application for
 * a fixed set of fatal codes. GetErrorMessage does the code-to-key mapping, and
 * GUIDataManager.LocalizeManager turns that key into display text.
 */
using System;
using System.Reflection;
using System.Text;
using HDVC;
using HDVC.Business;
using HDVC.Forms.Common;
using System.Windows.Forms;

namespace HDVC.Forms.Common
{
    public static class ErrorManager
    {
        /// <summary>
        /// Process-wide switch: when it is true, ShowError still logs and still closes on fatal
        /// codes; only the message box is skipped.
        /// </summary>
        private static bool prevent_message = false;
        public static bool PreventMessage { get { return prevent_message; } set { prevent_message = value; } }

        public static String GetErrorMessage(int errorCode)
        {

            // Every path, including default, assigns a key, so the result is never null. Several
            // codes share one key; for example, 100 and 101 both give MSG_M_WRONG_ACTKEY.
            string errorMessage = null;

            switch (errorCode)
            {

                // These twelve codes are exactly the ones ShowError treats as fatal, so their quit
                // message is followed by shutdown.
                case 0:
                case 10200:
                case 10201:
                case 10301:
                case 10302:
                case 10303:
                case 10304:
                case 10305:
                case 10306:
                case 10308:
                case 10400:
                case -9999:
                    errorMessage = "MSG_M_SYSTEM_ERR_QUIT";
                    break;
                case 1:
                    errorMessage = "MSG_M_START_FAIL";
                    break;
                case 10202:
                    errorMessage = "MSG_M_ADDRFILE_INCORRECT";
                    break;
                case 10203:
                    errorMessage = "MSG_M_ADDRFILE_NOT_ACCESSIBLE";
                    break;
                case 100:
                case 101:
                    errorMessage = "MSG_M_WRONG_ACTKEY";
                    break;
                case 102:
                    errorMessage = "MSG_M_REGISTERED_ACTKEY";
                    break;
                case 200:
                    errorMessage = "MSG_M_WRONG_REGID";
                    break;
                case 400:
                case 401:
                case 402:
                case 500:
                case 501:
                case 700:
                case 702:
                    errorMessage = "MSG_M_UNEXPECTED_RESP_SERVER";
                    break;
                case 701:
                case 1001:
                    errorMessage = "MSG_M_NAT_CONTACT_RELEASED";
                    break;
                case 703:
                    errorMessage = "MSG_ERR_NO_RELEASE_MACHINE_FOR_NUMBER";
                    break;
                case 1003:
                    errorMessage = "MSG_M_ALREADY_REGISTERD_ACTKEY";
                    break;
                case 1004:
                    errorMessage = "MSG_M_NAT_EXCED_6YEARS";
                    break;
                case 1007:
                    errorMessage = "MSG_M_NOT_USE_LICENSE";
                    break;
                case 1010:
                    errorMessage = "MSG_M_SECURITY_CODE_VALID";
                    break;
                case 1011:
                case 10502:
                    errorMessage = "MSG_M_NETOWORK_NOT_RESPONDING";
                    break;
                case 1020:
                case 1021:
                case 8001:
                case 9000:
                case 9500:
                    errorMessage = "MSG_M_SERVICE_STOP_TMP";
                    break;
                case 10401:
                    errorMessage = "MSG_COM_ADDRESS_FORMAT_MISMATCH";
                    break;
                case 10501:
                    errorMessage = "MSG_M_SERVER_CONNECTION_FAIL";
                    break;
                case 10503:
                    errorMessage = "MSG_M_NETWORK_NOT_CONNECTED";
                    break;
                // Unknown codes, such as 12345, also get the quit key, but ShowError does not
                // close the application for them.
                default:
                    errorMessage = "MSG_M_SYSTEM_ERR_QUIT";
                    break;

            }

            return errorMessage;
         }

        public static void ShowError(int errorCode)
        {
            // Reflection yields "HDVC.Forms.Common/ErrorManager/ShowError", which is logged in
            // front of the code.
            string methodPath = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            // Logging comes first and does not depend on PreventMessage, so every reported code is
            // recorded.
            GUIEventLogger.Error(methodPath + " System Error Code " + errorCode);

            if (!PreventMessage)
            {
                GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString(GetErrorMessage(errorCode)), MessageBoxButtons.OK, MessageBoxIcon.Error, 0, true, false, null);
            }

            // Shutdown comes after the log and message calls, and the list matches the explicit
            // quit cases in GetErrorMessage. For example, code 10305 closes the application, while
            // code 1 shows MSG_M_START_FAIL and returns.
            if (errorCode == 10200 ||
                errorCode == 10201 ||
                errorCode == 10301 ||
                errorCode == 10302 ||
                errorCode == 10303 ||
                errorCode == 10304 ||
                errorCode == 10305 ||
                errorCode == 10306 ||
                errorCode == 10308 ||
                errorCode == 10400 ||
                errorCode == -9999 ||
                errorCode == 0)
            {
                //close hdvc application;
                GUIDataManager.CloseHDVCApplication();
            }

        }
    }
}
