/*
 * Pairs an EddDataTypeEnum kind with an integer size for one data item.
 */
namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    public struct EddDataTypeInfo
    {
        public EddDataTypeEnum EddDataType;
        public int Size;
    }
}
