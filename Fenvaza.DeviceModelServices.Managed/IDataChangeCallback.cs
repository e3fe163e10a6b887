namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Receives the data changes of a subscription.
    /// </summary>
    public interface IDataChangeCallback
    {
    }
}
