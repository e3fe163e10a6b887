/*
 * Pairs an error message with a status code.
 */
namespace Fenvaza.DeviceModelServices.Managed.Errors
{
    public class Error
    {
        private string _message;
        private StatusCode _statusCode;

        /// <summary>
        /// Both arguments are stored as given; neither is checked.
        /// </summary>
        public Error(string message, StatusCode statusCode)
        {
            this._message = message;
            this._statusCode = statusCode;
        }

        public Error(string message)
        {
            this._message = message;
            // A message-only error is always reported as StatusCode.Bad.
            this._statusCode = StatusCode.Bad;
        }

        public string Message
        {
            get { return _message; }
        }

        public StatusCode StatusCode
        {
            get { return _statusCode; }
        }
    }
}
