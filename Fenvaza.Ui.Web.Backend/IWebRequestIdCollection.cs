/*
 * Declares adding and removing web request id strings, where Remove reports whether it succeeded.
 */
namespace Fenvaza.Ui.Web.Backend
{
    public interface IWebRequestIdCollection
    {
        void Add(string webRequestId);
        bool Remove(string webRequestId);
    }
}
