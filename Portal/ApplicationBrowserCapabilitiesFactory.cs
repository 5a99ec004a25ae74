/*
 * Customizes ASP.NET browser capability detection so that each HttpBrowserCapabilities object it
 * processes maps the Page type to a Telerik page-state adapter. DefaultProcessBrowsers delegates
 * to one private step that records this mapping.
 */
namespace ASP
{
    
    
    public class ApplicationBrowserCapabilitiesFactory : System.Web.Configuration.BrowserCapabilitiesFactory
    {
        
        public override void ConfigureCustomCapabilities(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
        }
        
        /// <summary>
        /// The ignoreApplicationBrowsers flag is not consulted, so the mapping is added whatever
        /// its value.
        /// </summary>
        protected override void DefaultProcessBrowsers(bool ignoreApplicationBrowsers, System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
            this.DefaultrefbrowseridAProcess(headers, browserCaps);
        }
        
        private bool DefaultrefbrowseridAProcess(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
            System.Collections.IDictionary dictionary;
            dictionary = browserCaps.Capabilities;
            // The key is the assembly-qualified Page type name, and the value names the adapter
            // type as a string.
            browserCaps.Adapters["System.Web.UI.Page, System.Web, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"] = "Telerik.Web.UI.RadHiddenFieldPageStateCompression";
            return true;
        }
        
        protected override void PopulateMatchedHeaders(System.Collections.IDictionary dictionary)
        {
            base.PopulateMatchedHeaders(dictionary);
        }
    }
}
