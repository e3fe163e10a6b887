using System;
using uFdiDtm.DataContracts;

namespace uFdiDtm.DeviceBO.Services
{
    /// <summary>
    /// This interface provides Client session services.
    /// </summary>
    internal interface IClientSession
    {
        /// <summary>
        /// Register a new Session.
        /// </summary>
        /// <param name="clientAppInfo">The clientAppInfo.</param>
        /// <param name="activeSignalInterval">Ref parameter specifying device active interval.</param>
        /// <returns>The session id.</returns>      
        Guid Register(ClientAppInfo clientAppInfo, ref int activeSignalInterval);

        /// <summary>
        /// Unregisters device instance.
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        void Unregister(Guid sessionId);

        /// <summary>
        /// Fires when the service is shutting down.
        /// </summary>
        event ServiceShutdownDelegate ServiceShutdownEvent;
    }
}
