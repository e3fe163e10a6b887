/*
 * Pairs an argument name with a Value; both are set once in the constructor and read back through
 * get-only properties.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public class ActionArgument
    {
        private string _Name;
        private Value _Value;

        public ActionArgument(string argumentName, Value argumentValue)
        {
            _Name = argumentName;
            _Value = argumentValue;
        }

        public string Name
        {
            get { return _Name; }
        }

        public Value Value
        {
            get { return _Value; }
        }


    }
}
