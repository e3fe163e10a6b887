using System;
using UnmanagedCommunicationProtocol = Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommunicationProtocol;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    /// <summary>
    /// Class to convert between unmanaged <see cref="UnmanagedCommunicationProtocol.Protocol"/>
    /// and managed <see cref="CommunicationProtocol"/>.
    /// </summary>
    class CommunicationProtocolConverter
    {
        /// <summary>
        /// Private constructor to prevent instantiation. This class contains only
        /// static methods, so instantiation is not required.
        /// </summary>
        private CommunicationProtocolConverter() { }

        /// <summary>
        /// Convert an unmanaged <see cref="UnmanagedCommunicationProtocol.Protocol"/> to a managed <see cref="CommunicationProtocol"/>.
        /// </summary>
        /// <param name="protocol">The unmanaged CommunicationProtocol.Protocol to convert.</param>
        /// <returns>A managed CommunicationProtocol object that represents the supplied unmanaged CommunicationProtocol.Protocol object.</returns>
        public static CommunicationProtocol ToManaged(UnmanagedCommunicationProtocol.Protocol protocol)
        {
            // Each unmanaged protocol maps to exactly one managed value, and ToUnmanaged below
            // maps each one back, so a value added here must also be added there or a round trip
            // will throw.
            switch (protocol)
            {
                case UnmanagedCommunicationProtocol.Protocol.Hart:
                    return CommunicationProtocol.HART;

                case UnmanagedCommunicationProtocol.Protocol.Fieldbus:
                    return CommunicationProtocol.FF;

                case UnmanagedCommunicationProtocol.Protocol.Isa100:
                    return CommunicationProtocol.ISA100;

                case UnmanagedCommunicationProtocol.Protocol.Profibus:
                    return CommunicationProtocol.PROFIBUS;

                case UnmanagedCommunicationProtocol.Protocol.ProfiNet:
                    return CommunicationProtocol.PROFINET;

                case UnmanagedCommunicationProtocol.Protocol.Generic:
                    return CommunicationProtocol.GENERIC;

                // Any value outside the six listed ones throws, including an out-of-range integer
                // cast to the enum. The parameter name given to the exception is not the name of
                // this method's parameter.
                default:
                    throw new ArgumentException("Invalid Communication Protocol", "communicationProtocol");                
            }
        }

        /// <summary>
        /// Convert a managed CommunicationProtocol to an unmanaged CommunicationProtocol.Protocol.
        /// </summary>
        /// <param name="protocol">The managed CommunicationProtocol to convert.</param>
        /// <returns>An unmanaged CommunicationProtocol.Protocol value that represents the supplied managed CommunicationProtocol.</returns>
        public static UnmanagedCommunicationProtocol.Protocol ToUnmanaged(CommunicationProtocol protocol)
        {
            // This is the inverse of ToManaged, so converting HART to unmanaged and back yields
            // HART again. Keep both switches in step when either enum changes.
            switch (protocol)
            {
                case CommunicationProtocol.HART:
                    return UnmanagedCommunicationProtocol.Protocol.Hart;

                case CommunicationProtocol.FF:
                    return UnmanagedCommunicationProtocol.Protocol.Fieldbus;

                case CommunicationProtocol.ISA100:
                    return UnmanagedCommunicationProtocol.Protocol.Isa100;

                case CommunicationProtocol.PROFIBUS:
                    return UnmanagedCommunicationProtocol.Protocol.Profibus;

                case CommunicationProtocol.PROFINET:
                    return UnmanagedCommunicationProtocol.Protocol.ProfiNet;

                case CommunicationProtocol.GENERIC:
                    return UnmanagedCommunicationProtocol.Protocol.Generic;

                // Unknown managed values throw rather than falling back to Generic, so a new
                // protocol is never silently sent to native code as a generic one.
                default:
                    throw new ArgumentException("Invalid Communication Protocol", "communicationProtocol");
            }
        }
    }
}
