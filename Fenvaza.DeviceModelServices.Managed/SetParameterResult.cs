/*
 * Pairs a parameter path with the StatusCode returned for setting it, both fixed at construction.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public class SetParameterResult
    {
        private string _path;
        private StatusCode _resultCode;

        public SetParameterResult(string path, StatusCode resultCode)
        {
            _resultCode = resultCode;
            _path = path;
        }

        public StatusCode ResultCode { get { return _resultCode; } }
        public string Path { get { return _path; } }
    }
}
