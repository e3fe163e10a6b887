/*
 * Holds settable web host options: an HTML path, environment name and port, plus debugging and
 * content-policy switches that stay null unless set.
 */
namespace Fenvaza.Ui.Web.Backend.Configuration
{
    public class UipWebConfiguration
    {
        public string UipHtmlPath { get; set; }
        public string Environment { get; set; }
        public int Port { get; set; }
        public int? RemoteDebuggingPort { get; set; }
        public bool? ShowDevTools { get; set; }
        public bool? DisableContentSecurityPolicy { get; set; }
    }
}
