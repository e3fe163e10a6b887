/*
 * Lets native code call into a managed IDeviceCommunication through function pointers. The
 * constructor wraps the two private forwarding methods in Cdecl delegates, and the two pointer
 * properties give native code function pointers to those delegates. When native code calls through
 * a pointer, the matching method converts the native call identifier into a managed
 * CallIdentifier, then forwards the call to the stored device communication. Starting also
 * converts the native request vector and wraps the native callback handle, so the managed side
 * gets a callback for its responses. The instance must stay reachable for as long as native code
 * may use the pointers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fenvaza.DeviceModelServices.Managed.Communication;
using UnmanagedCallIdentifier = Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Exposes a managed device communication to unmanaged code
    /// through native function pointers.
    /// </summary>
    public class DeviceCommunicationConverter
    {
        private IDeviceCommunication _managedDeviceCommunication;
        /// <summary>
        /// The delegates are kept in fields because a pointer from GetFunctionPointerForDelegate is
        /// valid only while its delegate has not been garbage collected.
        /// </summary>
        private StartTransactionsDelegate _StartTransactionsDelegate;
        private CancelTransactionsDelegate _CancelTransactionsDelegate;

        /// <summary>
        /// Native signature used to cancel transactions.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate void CancelTransactionsDelegate(UnmanagedCallIdentifier* callIdentifier);

        /// <summary>
        /// Native signature used to start transactions.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate void StartTransactionsDelegate(UnmanagedCallIdentifier* callIdentifier, std.RequestVector* transactionRequests, NativeCallbackHandle* callback);

        /// <summary>
        /// Creates a converter for the supplied managed device communication.
        /// </summary>
        /// <param name="deviceCommunication">The managed device communication to forward calls to.</param>
        public unsafe DeviceCommunicationConverter(IDeviceCommunication deviceCommunication)
        {
            // A null target is rejected here, so the forwarding methods can use the field without
            // a check.
            if (deviceCommunication == null)
            {
                throw new ArgumentNullException("deviceCommunication");
            }

            _managedDeviceCommunication = deviceCommunication;
            _StartTransactionsDelegate = new StartTransactionsDelegate(StartTransactions);
            _CancelTransactionsDelegate = new CancelTransactionsDelegate(CancelTransactions);
        }

        /// <summary>
        /// Native function pointer that starts transactions.
        /// </summary>
        public unsafe void* PointerToStartTransactions
        {
            get
            {
                // Each read wraps the delegate created once in the constructor, not a new
                // delegate.
                IntPtr pointer = Marshal.GetFunctionPointerForDelegate<StartTransactionsDelegate>(_StartTransactionsDelegate);
                return pointer.ToPointer();
            }
        }

        /// <summary>
        /// Native function pointer that cancels transactions.
        /// </summary>
        public unsafe void* PointerToCancelTransactions
        {
            get
            {
                IntPtr pointer = Marshal.GetFunctionPointerForDelegate<CancelTransactionsDelegate>(_CancelTransactionsDelegate);
                return pointer.ToPointer();
            }
        }

        private unsafe void StartTransactions(UnmanagedCallIdentifier* callIdentifier, std.RequestVector* transactionRequests, NativeCallbackHandle* callback)
        {
            CallIdentifier managedCallIdentifier = NativeConversions.ConvertCallIdentifier(callIdentifier);
            IEnumerable<TransactionRequest> requests = NativeConversions.ConvertTransactionRequests(transactionRequests);
            // The callback gets the native identifier pointer and handle, not the managed
            // identifier made above.
            ICallback<IEnumerable<TransactionResponse>> managedCallback = new DeviceCommunicationCallback(callIdentifier, callback);
            _managedDeviceCommunication.StartTransactions(managedCallIdentifier, requests, managedCallback);
        }

        private unsafe void CancelTransactions(UnmanagedCallIdentifier* callIdentifier)
        {
            CallIdentifier managedCallIdentifier = NativeConversions.ConvertCallIdentifier(callIdentifier);
            _managedDeviceCommunication.CancelTransactions(managedCallIdentifier);
        }
    }
}
