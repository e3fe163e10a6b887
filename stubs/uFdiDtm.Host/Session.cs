// Stand-in for the FDI server uFdiDtm.Host.exe (part of it): a registered client session.
using System;
using uFdiDtm.DataContracts;
using uFdiDtm.Interfaces;

namespace uFdiDtm.Host
{
    /// <summary>A client registered with the server and its callback channels.</summary>
    internal class Session
    {
        /// <summary>Identifier of the session.</summary>
        public Guid Id { get; set; }

        /// <summary>The client.</summary>
        public ClientAppInfo Client { get; set; }

        /// <summary>Keep-alive interval granted, in milliseconds.</summary>
        public int ActiveSignalInterval { get; set; }

        /// <summary>Time of the last sign of life.</summary>
        public DateTime LastSignal { get; set; }

        /// <summary>Callback of the session channel.</summary>
        public ISessionServicesCallback SessionCallback { get; set; }

        /// <summary>Callback of the device model channel; set by Initialize.</summary>
        public IFdiDeviceModelServiceCallback DeviceCallback { get; set; }
    }
}
