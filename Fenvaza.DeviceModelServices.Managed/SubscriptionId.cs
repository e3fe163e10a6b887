/*
 * Wraps an unsigned subscription id. The class is sealed and does not override Equals, so two
 * instances compare by reference.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public sealed class SubscriptionId
    {
        private uint _Id;

        public SubscriptionId(uint id)
        {
            _Id = id;
        }

        public uint Id
        {
            get { return _Id; }
        }


    }
}
