/*
 * Kinds of package (device, communication or legacy), numbered 0 to 2.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public enum PackageType
    {
        DevicePackage = 0, //FDI_PT_DEVICE_PACKAGE,
        CommunicationPackage = 1,//FDI_PT_COMMUNICATION_PACKAGE,
        LegacyPackage = 2//FDI_PT_LEGACY_PACKAGE,
    };
}
