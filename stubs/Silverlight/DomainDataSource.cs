// Stand-in for the DomainDataSource control (XAML assembly System.Windows.Controls.Ria): loads its
// context's query into Data, and hands removals from Data and submits on to the context.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Ria;

namespace System.Windows.Controls
{
    public class DomainDataSource : FrameworkElement, ISupportInitialize
    {
        public DomainDataSource()
        {
            Data.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Remove)
                    foreach (Entity entity in e.OldItems) DomainContext.EntityContainer.GetEntitySet(entity.GetType()).Remove(entity);
            };
        }

        public DomainContext DomainContext { get; set; }
        public string QueryName { get; set; }
        public bool AutoLoad { get; set; }
        public ObservableCollection<Entity> Data { get; } = new();
        public bool HasChanges => DomainContext.HasChanges;

        public void SubmitChanges() => DomainContext.SubmitChanges();

        /// <summary>Calls the context's method named by QueryName and loads its query into Data.</summary>
        public void Load()
        {
            var query = (EntityQuery)DomainContext.GetType().GetMethod(QueryName).Invoke(DomainContext, null);
            foreach (var entity in DomainContext.Load(query)) Data.Add(entity);
        }

        void ISupportInitialize.BeginInit() { }

        // With AutoLoad, the load runs once the page has loaded.
        void ISupportInitialize.EndInit()
        {
            if (AutoLoad) Deployment.Current.Dispatcher.BeginInvoke(Load);
        }
    }
}
