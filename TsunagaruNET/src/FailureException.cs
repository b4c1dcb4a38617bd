/*
 * Carries a numeric failure code with a message, putting the code in front of the message text and
 * exposing it as a raw integer and, when recognised, as an ErrCode value. Every other constructor
 * chains down to the int-code, message and inner-exception one, so Id is always set there.
 */
using System;
using TsunagaruNET;

namespace TsunagaruNET
{
    public class FailureException : ApplicationException
    {
        public int Id { get; private set; }

        /// <summary>
        /// Falls back to FAULT_UNKNOWN when Id matches no ErrCode member, so an unknown code never
        /// produces an undefined enum value.
        /// </summary>
        public ErrCode ErrorCode
        {
            get {
                if (Enum.IsDefined(typeof(ErrCode), Id))
                    return (ErrCode)Id;
                else
                    return ErrCode.FAULT_UNKNOWN;
            }
        }

        /// <summary>
        /// The base message becomes "(code):message", e.g. code 5 with "busy" gives "(5):busy"; the
        /// parameterless form uses code 0.
        /// </summary>
        public FailureException( int codeNum, string message, Exception innerException )
            : base("(" + codeNum + "):" + message, innerException)
        {
            Id = codeNum;
        }

        public FailureException( ErrCode code, string message, Exception innerException )
            : this((int)code, message, innerException)
        {
        }

        public FailureException( int codeNum, string message )
            : this(codeNum, message, null)
        {
        }

        public FailureException( ErrCode code, string message )
            : this(code, message, null)
        {
        }

        public FailureException( string message )
            : this(0, message)
        {
        }

        public FailureException( ErrCode code )
            : this(code, "")
        {
        }

        public FailureException( int codeNum )
            : this(codeNum, "")
        {
        }

        public FailureException()
            : this("")
        {
        }
    }
}
