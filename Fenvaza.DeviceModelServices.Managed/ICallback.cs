namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// The callback that completes an asynchronous operation with a result of type T.
    /// </summary>
    public interface ICallback<T>
    {
    }
}
