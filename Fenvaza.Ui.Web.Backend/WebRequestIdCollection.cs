/*
 * Set of web request ids, built on a ConcurrentDictionary with unused null values. Add ignores
 * duplicates, and Remove reports whether the id was present. A null id throws
 * ArgumentNullException.
 */
using System.Collections.Concurrent;

namespace Fenvaza.Ui.Web.Backend
{
    public class WebRequestIdCollection : IWebRequestIdCollection
    {
        readonly ConcurrentDictionary<string, object> _webRequestIds = new ConcurrentDictionary<string, object>();

        public void Add(string webRequestId)
        {
            _webRequestIds.TryAdd(webRequestId, null);
        }

        public bool Remove(string webRequestId)
        {
            if (_webRequestIds.TryRemove(webRequestId, out var _))
            {
                return true;
            }

            return false;
        }
    }
}
