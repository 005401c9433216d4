namespace _277374_RiaServicesExample {
    using System.Windows;
    using System.Windows.Ria;
    using _277374_RiaServicesExample.Web;
    
    
    /// <summary>
    /// Provides access to the Silverlight or ASP.NET compatibility authentication service.
    /// </summary>
    public sealed class WebContext : WebContextBase {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="WebContext"/> class.
        /// </summary>
        public WebContext() {
        }
        
        /// <summary>
        /// Gets the current WebContext instance.
        /// </summary>
        public static new WebContext Current {
            get {
                // The cast fails if the current context was registered as a different
                // WebContextBase subtype.
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}
