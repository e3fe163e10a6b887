using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Void Result类型的managed实现.
    /// </summary>
    public struct VoidResult
    {
        /// <summary>
        /// Single shared default instance used where a result carries no data.
        /// </summary>
        public static VoidResult Value;
    }
}
