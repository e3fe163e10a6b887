/*
 * One write result entry, which carries only the item's StatusCode.
 */
namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    public struct CommServerWriteResponseItem
    {
        public  StatusCode ItemStatus;
    }
}
