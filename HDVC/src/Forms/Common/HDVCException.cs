using System;

namespace HDVC.Forms.Common
{
    /// <summary>
    /// A failure which occured in operation.
    /// </summary>
    public class HDVCException : ApplicationException
    {
        private ErrorCodes m_errorCode;

        /// <summary>
        /// HDVC Operation Exception
        /// </summary>
        /// <param name="errorCode"></param>
        public HDVCException(ErrorCodes errorCode)
        {
            // Stored unchecked; the check happens on every read of ErrorCode.
            m_errorCode = errorCode;
        }

        /// <summary>
        /// Get the error information for code of the exception.
        /// </summary>
        public ErrorCodes ErrorCode
        {
            get
            {
                //Check if error code is defined by Enum
                if (Enum.IsDefined(typeof(ErrorCodes), m_errorCode) == true)
                {
                    return m_errorCode;
                }
                else
                {
                    return ErrorCodes.FAULT_UNKNOWN;
                }
            }
        }
    }
}
