// What the markup compiler generates for MainPage.xaml.
namespace _277374_RiaServicesExample {
    public partial class MainPage : System.Windows.Controls.UserControl {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.DomainDataSource NorthwindDataSource;
        internal Telerik.Windows.Controls.RadGridView radGridView;
        private bool _contentLoaded;
        
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/_277374_RiaServicesExample;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.NorthwindDataSource = ((System.Windows.Controls.DomainDataSource)(this.FindName("NorthwindDataSource")));
            this.radGridView = ((Telerik.Windows.Controls.RadGridView)(this.FindName("radGridView")));
        }
    }
}
