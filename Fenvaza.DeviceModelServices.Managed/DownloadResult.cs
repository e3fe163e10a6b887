/*
 * Holds the single StatusCode result of a download, read back through GetResultCode.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public class DownloadResult
    {
        private StatusCode _resultCode;

        public DownloadResult(StatusCode resultCode)
        {
            _resultCode = resultCode;
        }

        public StatusCode GetResultCode()
        {
            return _resultCode;
        }
    }
}
