/*
 * Reports a write's StatusCode with optional InnerErrorInfo detail. The aliases at the top name
 * the same types declared in this namespace.
 */
using StatusCode = Fenvaza.DeviceModelServices.Managed.StatusCode;
using InnerErrorInfo = Fenvaza.DeviceModelServices.Managed.InnerErrorInfo;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class WriteResult
    {
        private StatusCode _ResultCode;
        private InnerErrorInfo _InnerErrorInfo;

        public WriteResult(StatusCode resultCode, InnerErrorInfo innerErrorInfo)
        {
            _ResultCode = resultCode;
            _InnerErrorInfo = innerErrorInfo;
        }

        /// <summary>
        /// This overload leaves InnerErrorInfo null, so readers must test it for null before
        /// reading its fields.
        /// </summary>
        public WriteResult(StatusCode resultCode)
        {
            _ResultCode = resultCode;
            _InnerErrorInfo = null;
        }

        public StatusCode ResultCode
        {
            get { return _ResultCode; }
        }

        public InnerErrorInfo InnerErrorInfo
        {
            get { return _InnerErrorInfo; }
        }

    }
}
