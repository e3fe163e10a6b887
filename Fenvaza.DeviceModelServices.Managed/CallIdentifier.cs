/*
 * Holds a string that identifies one call, either supplied by the caller or newly generated.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class CallIdentifier
    {
        private string _Identifier;

        public CallIdentifier(String identifier)
        {
            _Identifier = identifier;
        }

        /// <summary>
        /// Generates a new random GUID and stores its default text form.
        /// </summary>
        public CallIdentifier()
        {
            Guid _guid = Guid.NewGuid();
            _Identifier = _guid.ToString();
        }

        public string Identifier
        {
            get { return _Identifier; }
        }
    }
}
