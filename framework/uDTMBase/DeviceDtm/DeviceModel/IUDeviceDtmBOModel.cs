namespace uDTMBase.DeviceDtm.DeviceModel
{
    /// <summary>
    /// The business object model of a device DTM, as handed to its device implementation.
    /// </summary>
    public interface IUDeviceDtmBOModel
    {
    }
}
