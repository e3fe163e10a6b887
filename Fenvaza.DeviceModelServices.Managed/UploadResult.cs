/*
 * Holds the single StatusCode result of an upload, read back through GetResultCode.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public class UploadResult
    {
        private StatusCode _resultCode;

        public UploadResult(StatusCode resultCode)
        {
            _resultCode = resultCode;
        }

        public StatusCode GetResultCode()
        {
            return _resultCode;
        }
    }
}
