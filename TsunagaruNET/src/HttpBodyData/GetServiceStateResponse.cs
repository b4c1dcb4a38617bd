/*
 * JSON reply describing a service state. Create fills the DataMember properties, and
 * GetServiceState turns the raw integer service_type and the other fields into a ServiceState
 * object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TsunagaruNET.HttpBodyData
{
    [DataContract()]
    internal class GetServiceStateResponse : BodyData
    {
        [DataMember( Name = "result" )]
        public bool Result { get; set; }

        [DataMember( Name = "service_type" )]
        public int ServiceType { get; set; }

        [DataMember( Name = "registration_key" )]
        public string RegistrationKey { get; set; }

        [DataMember( Name = "terminal_number" )]
        public string TerminalNumber { get; set; }

        [DataMember( Name = "paying_flag" )]
        public bool PayingFlag { get; set; }

        [DataMember( Name = "error" )]
        public List<ErrorMessage> Error { get; set; }

        #region Serialize Method

        public static GetServiceStateResponse Create( string body )
        {
            var data = new GetServiceStateResponse();
            data.Text = body;
            return data;
        }

        #endregion

        /// <summary>
        /// Returns null instead of throwing when building the ServiceState fails, so callers must
        /// check the result.
        /// </summary>
        public ServiceState GetServiceState()
        {
            ServiceState srv = null;

            try {
                ServiceType srvType;
                // An integer that matches no ServiceType member becomes ServiceType.Unknown rather
                // than an undefined enum value.
                if (Enum.IsDefined(typeof(ServiceType), ServiceType))
                    srvType = (TsunagaruNET.ServiceType)this.ServiceType;
                else
                    srvType = TsunagaruNET.ServiceType.Unknown;

                srv = new ServiceState(srvType, RegistrationKey, TerminalNumber, PayingFlag);
            } catch (Exception) {
            }

            return srv;
        }
    }
}
