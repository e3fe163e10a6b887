/*
 * Checks that Remove reports true for an id that is present and false once it is gone.
 */
using Fenvaza.Ui.Web.Backend;
using Xunit;

namespace Tests.WebBackend
{
    public class WebRequestIdCollectionTests
    {
        [Fact]
        public void RemoveReportsPresenceOnce()
        {
            var collection = new WebRequestIdCollection();
            collection.Add("request-1");

            Assert.True(collection.Remove("request-1"));
            Assert.False(collection.Remove("request-1"));
        }
    }
}
