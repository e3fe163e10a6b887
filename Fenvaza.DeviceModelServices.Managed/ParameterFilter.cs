using System.Linq;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Only one filter applies per StartGetParameters call; All takes in the Static, Modified and
    /// Device sets.
    /// </summary>
    public enum ParameterFilter
    {
        //! Return all parameters (static, modified and device)
        All = 0,//FDI_PF_ALL
        //! Return only file data type parameters
        File = 1,//FDI_PF_FILE
        //! Return only static parameters
        Static = 2,//FDI_PF_STATIC
        //! Return parameters they are modified
        Modified = 3,//FDI_PF_MODIFIED
        //! Return parameters updated from device
        Device = 4,//FDI_PF_DEVICE
        //!New return only use-local parameters
        Local = 5,//FDI_PF_LOCAL
    }
}
