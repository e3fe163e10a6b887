namespace uDTMBase.DeviceDtm.Channels
{
    /// <summary>
    /// The DTM that owns channels.
    /// </summary>
    public interface IUDtmChannel
    {
    }
}
