/*
 * One read result entry, pairing the returned Value with its StatusCode.
 */
namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    public struct CommServerReadResponseItem
    {
        public Value ItemValue;
        public StatusCode ItemStatus;
    }
}
