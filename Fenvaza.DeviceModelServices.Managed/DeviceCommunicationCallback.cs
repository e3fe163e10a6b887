/*
 * Pairs an unmanaged call identifier pointer with a native callback handle pointer for results of
 * type IEnumerable<TransactionResponse>. Both pointers are stored as given, without copying what
 * they point to.
 */
using Fenvaza.DeviceModelServices.Managed.Communication;
using System.Collections.Generic;
using Fenvaza.DeviceModelServices.Datatypes.External;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class DeviceCommunicationCallback : ICallback<IEnumerable<TransactionResponse>>
    {
        /// <summary>
        /// This is the external datatypes CallIdentifier, not the managed CallIdentifier class.
        /// </summary>
        unsafe private Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* _unmanagedCallIdentifier;
        unsafe private NativeCallbackHandle* _unmanagedCallback;

        unsafe public DeviceCommunicationCallback(Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, NativeCallbackHandle* unmanagedCallback)
        {
            _unmanagedCallIdentifier = callIdentifier;
            _unmanagedCallback = unmanagedCallback;
        }
    }
}
