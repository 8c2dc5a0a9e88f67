/*
 * An application exception that can carry the ConnectionProtocol a failure concerns, alongside the
 * usual message and inner exception.
 */
using System;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Interfaces {
    public class ProtocolNotFoundException : System.ApplicationException {
        /// <summary>
        /// Set only by the two constructors that take a protocol; otherwise it keeps the default
        /// value of its type.
        /// </summary>
        private ConnectionProtocol protocol;
        public ConnectionProtocol Protocol {
            get {
                return protocol;
            }
        }

        public ProtocolNotFoundException() : base() {
        }

        public ProtocolNotFoundException(string message) : base(message) {
        }

        public ProtocolNotFoundException(string message, ConnectionProtocol prot) : base(message) {
            protocol = prot;
        }

        public ProtocolNotFoundException(string message, Exception inner) : base(message, inner) {
        }

        public ProtocolNotFoundException(string message, Exception inner, ConnectionProtocol prot) : base(message, inner) {
            protocol = prot;
        }

        /// <summary>
        /// Restores the message and inner exception through the base class; the protocol is not
        /// read from info, so a deserialized instance has it at its default.
        /// </summary>
        protected ProtocolNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }
}
