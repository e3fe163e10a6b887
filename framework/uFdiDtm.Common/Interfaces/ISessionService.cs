using System;
using System.ServiceModel;
using uFDI.Infrastructure;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.Exceptions;

namespace uFdiDtm.Interfaces
{
    /// <summary>
    /// Sessions of clients with the FDI server: register, keep alive, unregister.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ISessionServicesCallback))]
    public interface ISessionService
    {
        /// <summary>
        /// Registers a client; the interval asked for (ms) comes back as the one granted.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FdiException))]
        Guid Register(ClientAppInfo clientAppInfo, ref int activeSignalInterval);

        /// <summary>Ends a session.</summary>
        [OperationContract]
        [FaultContract(typeof(InvalidSessionException))]
        void Unregister(Guid sessionId);

        /// <summary>Tells the server the session is still alive.</summary>
        [OperationContract]
        [FaultContract(typeof(InvalidSessionException))]
        void SignalActiveSession(Guid sessionId);
    }

    /// <summary>
    /// Calls from the FDI server to a session's client.
    /// </summary>
    public interface ISessionServicesCallback
    {
        /// <summary>The server is shutting down.</summary>
        [OperationContract(IsOneWay = true)]
        void OnServiceShutdown();

        /// <summary>An event message of the server.</summary>
        [OperationContract(IsOneWay = true)]
        void NotifyServerEvents(string message);
    }
}
