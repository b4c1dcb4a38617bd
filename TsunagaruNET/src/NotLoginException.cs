/*
 * Signals an operation attempted without a login; outside code can only use the parameterless
 * constructor, whose message is always "not login".
 */
using System;

namespace TsunagaruNET
{
    public class NotLoginException : ApplicationException
    {
        private NotLoginException( string message, Exception innerException )
            : base(message, innerException)
        {
        }

        private NotLoginException( string message )
            : base(message)
        {
        }

        public NotLoginException()
            : base( "not login" ) 
        {
        }
    }
}
