/*
 * Declares the provider contract: Initialize takes client info and online communication, and may
 * overwrite the caller's activeSignalInterval through ref. DeviceModel then exposes the client,
 * ServiceShutdownEvent signals shutdown, and Uninitialize ends use.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using uDTM.Common.DtmCommunication;
using uFdiDtm.DataContracts;

namespace uFdiDtm.DeviceBO.Services
{
    public delegate void ServiceShutdownDelegate();

    internal delegate void ServiceShutdownEventHandler();

    internal interface IFdiServiceProvider
    {
        IDeviceModelClient DeviceModel { get; }
        
        event ServiceShutdownEventHandler ServiceShutdownEvent;

        void Initialize(ClientAppInfo clientAppInfo, IOnlineCommunication onlineCommunication, ref Int32 activeSignalInterval);

        void Uninitialize();
    }
}
