/*
 * Event arguments that carry one public, writable message string, set by the constructor.
 */
using System;

namespace Granados.SSH {
    public class AbnormalTerminationEventArgs : EventArgs {
        public string Message;
        public AbnormalTerminationEventArgs(string message) {
            Message = message;
        }
    }
}
