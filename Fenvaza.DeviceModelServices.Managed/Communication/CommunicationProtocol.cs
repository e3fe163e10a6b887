namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    /// <summary>
    /// Values must match the native protocol constants; GENERIC covers protocols that are not
    /// listed.
    /// </summary>
    public enum CommunicationProtocol
    {
        Undefined = 0, //FDI_CP_UNDEFINED,
        HART = 1, //FDI_CP_HART,
        FF = 2, //FDI_CP_FF,
        ISA100 = 3, //FDI_CP_ISA100,
        PROFIBUS = 4, //FDI_CP_PROFIBUS,
        PROFINET = 5, //FDI_CP_PROFINET,
        GENERIC = 6 //FDI_CP_GENERIC,

    }
}
