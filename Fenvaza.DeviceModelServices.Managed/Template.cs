/*
 * Describes a template by name, label and help text. All three are set once in the constructor,
 * read through get-only properties and not checked for null.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public class Template
    {
        private string _name;
        private string _label;
        private string _help;

        public Template(string name, string label, string help)
        {
            _name = name;
            _label = label;
            _help = help;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Label
        {
            get { return _label; }
        }

        public string Help
        {
            get { return _help; }
        }

    }
}
