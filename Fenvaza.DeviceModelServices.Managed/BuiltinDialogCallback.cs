namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Carries a built-in dialog's native call identifier and native callback to the managed
    /// dialog support. The pointers are owned by the native side.
    /// </summary>
    internal unsafe class BuiltinDialogCallback<T> : ICallback<T>
    {
        private Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* _unmanagedCallIdentifier;
        private void* _unmanagedCallback;

        /// <summary>
        /// Keeps the pointers without copying them.
        /// </summary>
        public BuiltinDialogCallback(Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, void* unmanagedCallback)
        {
            _unmanagedCallIdentifier = callIdentifier;
            _unmanagedCallback = unmanagedCallback;
        }
    }
}
