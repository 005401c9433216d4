// What the markup compiler generates for App.xaml.
namespace _277374_RiaServicesExample {
    public partial class App : System.Windows.Application {
        private bool _contentLoaded;
        
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/_277374_RiaServicesExample;component/App.xaml", System.UriKind.Relative));
        }
    }
}
