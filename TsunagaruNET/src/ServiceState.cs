/*
 * Holds one service-state result: the constructor sets the service type, registration key,
 * terminal number and paying flag, and the private setters keep them fixed afterwards.
 */
namespace TsunagaruNET {
    public class ServiceState {

        public ServiceType ServiceType { get; private set; }

        public string RegistrationKey { get; private set; }

        public string TerminalNumber { get; private set; }

        public bool PayingFlag { get; private set; }

        public ServiceState(ServiceType serviceType, string registrationKey, string terminalNumber, bool payingFlag) {
            this.ServiceType = serviceType;
            this.RegistrationKey = registrationKey;
            this.TerminalNumber = terminalNumber;
            this.PayingFlag = payingFlag;
        }

    }
}
