/*
 * Describes an EDD file by name, label, help text, identity and a shared flag. All are given to
 * the constructor and exposed through get-only properties.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class EddFile
    {
        private String _name;
        private String _label;
        private String _help;
        private String _identity;
        /// <summary>
        /// Stored exactly as passed; nothing here derives it from the other fields.
        /// </summary>
        private Boolean _shared;

        public EddFile(String name, String label, String help, String identity, Boolean shared)
        {
            _name = name;
            _label = label;
            _help = help;
            _identity = identity;
            _shared = shared;
        }

        public String Name
        {
            get { return _name; }
        }

        public String Label
        {
            get { return _label; }
        }

        public String Help
        {
            get { return _help; }
        }

        public String Identity
        {
            get { return _identity; }
        }

        public Boolean Shared
        {
            get { return _shared; }
        }

    }
}
