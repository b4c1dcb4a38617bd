/*
 * Declares the shared enumerations for service kinds, authentication outcomes, target platforms
 * and numeric fault codes.
 */
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace TsunagaruNET {
	public enum ServiceType { Unknown, New, Update, Reregist, Active };
	public enum AuthResult { SUCCESS, CANCELED };
	/// <summary>
	/// Values are explicit and sparse, so casting an integer with no matching member still yields
	/// an ErrCode rather than throwing.
	/// </summary>
	public enum ErrCode {
		/// <summary>
		/// Zero is also the default for any unassigned ErrCode field.
		/// </summary>
		FAULT_UNKNOWN = 0,
		FAULT_INVALID_ACTIVATION_KEY = 100,
		FAULT_NO_ACTIVATION_KEY      = 101,
		FAULT_USED_ACTIVATION_KEY    = 102,
		FAULT_INVALID_REGISTRATION_ID = 200,
		FAULT_INVALID_MAC_ADDRESS = 400,
		FAULT_NO_MAC_ADDRESS      = 401,
		FAULT_USED_MAC_ADDRESS    = 402,
		FAULT_INVALID_REGISTRATION_KEY = 500,
		FAULT_NO_REGISTRATION_KEY      = 501,
		FAULT_INVALID_TERMINAL_NUMBER = 700,
		FAULT_NO_TERMINAL_NUMBER      = 701,
		FAULT_USED_TERMINAL_NUMBER    = 702,
		FAULT_NO_RELEASE_MACHINE_FOR_NUMBER = 703,

		FAULT_NO_LICENCE = 1001,
		FAULT_FREE_LICENCE_USED = 1003,
		FAULT_OVER_LICENCE      = 1004,
		FAULT_FORBIDDEN_LICENCE = 1007,
		FAULT_INVALID_CAPTCHA = 1010,
		FAULT_NO_SESSION      = 1011,
		FAULT_OVER_ACCOUNT_COUNT = 1020,
		FAULT_OVER_TERMINAL_NUMBER_COUNT = 1021,

		FAULT_NEXTGEN_SERVER = 8001,

		FAULT_KMS_CONNECT = 9000,

		FAULT_DATABASE = 9500,
	};

	public enum Platform { ANDROID, WINDOWS };
}
