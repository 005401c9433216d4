// Stand-in for the RIA Services client (System.Windows.Ria, System.Windows.Ria.Services): the members the
// generated NorthwindContext and WebContext call, with real identity, change tracking, validation, and
// JSON over HTTP to the web project's domain service.
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Ria.Services;

namespace System.Windows.Ria
{
    internal enum EntityState { Detached, Unmodified, Modified, New, Deleted }

    public abstract class Entity : INotifyPropertyChanged
    {
        internal EntityState State;
        internal Entity Original;

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract object GetIdentity();

        protected void ValidateProperty(string propertyName, object value) =>
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });

        /// <summary>The first change of an attached, unmodified entity keeps its original values.</summary>
        protected void RaiseDataMemberChanging(string propertyName)
        {
            if (State != EntityState.Unmodified) return;
            Original = (Entity)MemberwiseClone();
            State = EntityState.Modified;
        }

        protected void RaiseDataMemberChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        internal PropertyInfo[] DataMembers => GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    }

    [Flags]
    public enum EntitySetOperations { None = 0, Add = 1, Edit = 2, Remove = 4, All = Add | Edit | Remove }

    public abstract class EntitySet : IEnumerable
    {
        internal readonly List<Entity> Entities = new();

        public bool HasChanges => Entities.Any(e => e.State != EntityState.Unmodified);

        /// <summary>Adds a new entity, inserted at the next submit.</summary>
        public void Add(Entity entity)
        {
            entity.State = EntityState.New;
            Entities.Add(entity);
        }

        /// <summary>Removes an entity, deleted at the next submit unless it was never submitted.</summary>
        public void Remove(Entity entity)
        {
            if (entity.State == EntityState.New) Entities.Remove(entity);
            else entity.State = EntityState.Deleted;
        }

        /// <summary>A loaded entity attaches unmodified; one whose identity is already here stays as it is.</summary>
        internal Entity Attach(Entity entity)
        {
            var known = Entities.FirstOrDefault(e => Equals(e.GetIdentity(), entity.GetIdentity()));
            if (known != null) return known;
            entity.State = EntityState.Unmodified;
            Entities.Add(entity);
            return entity;
        }

        internal IEnumerable<Entity> Current => Entities.Where(e => e.State != EntityState.Deleted);

        IEnumerator IEnumerable.GetEnumerator() => Current.GetEnumerator();
    }

    public sealed class EntitySet<T> : EntitySet, IEnumerable<T> where T : Entity
    {
        public IEnumerator<T> GetEnumerator() => Current.Cast<T>().GetEnumerator();
    }

    public abstract class EntityContainer
    {
        readonly Dictionary<Type, EntitySet> sets = new();

        /// <summary>
        /// The operations argument is ignored, so every set allows Add, Edit and Remove. In RIA
        /// Services, an operation not listed here is refused with NotSupportedException.
        /// </summary>
        protected void CreateEntitySet<T>(EntitySetOperations operations) where T : Entity => sets[typeof(T)] = new EntitySet<T>();

        public EntitySet<T> GetEntitySet<T>() where T : Entity => (EntitySet<T>)sets[typeof(T)];

        public EntitySet GetEntitySet(Type entityType) => sets[entityType];

        public bool HasChanges => sets.Values.Any(s => s.HasChanges);

        internal List<Entity> Changes => sets.Values.SelectMany(s => s.Entities).Where(e => e.State != EntityState.Unmodified).ToList();
    }

    public class EntityQuery
    {
        internal EntityQuery(string queryName, Type entityType) { QueryName = queryName; EntityType = entityType; }
        public string QueryName { get; }
        public Type EntityType { get; }
    }

    public sealed class EntityQuery<T> : EntityQuery where T : Entity
    {
        internal EntityQuery(string queryName) : base(queryName, typeof(T)) { }
    }

    [JsonConverter(typeof(JsonStringEnumConverter<EntityOperationType>))]
    public enum EntityOperationType { Insert, Update, Delete }

    public class ChangeSetEntry
    {
        public int Id { get; set; }
        public EntityOperationType Operation { get; set; }
        public string EntityType { get; set; }
        public object Entity { get; set; }
        public object OriginalEntity { get; set; }
    }

    public abstract class DomainContext
    {
        protected DomainContext(DomainClient domainClient)
        {
            DomainClient = domainClient;
            EntityContainer = CreateEntityContainer();
        }

        public DomainClient DomainClient { get; }
        public EntityContainer EntityContainer { get; }
        public bool HasChanges => EntityContainer.HasChanges;

        protected abstract EntityContainer CreateEntityContainer();

        /// <summary>Checks the parameters given to a query method against their validation attributes.</summary>
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
            foreach (var parameter in GetType().GetMethod(methodName).GetParameters())
                Validator.ValidateValue(parameters[parameter.Name], new ValidationContext(this) { MemberName = parameter.Name }, parameter.GetCustomAttributes<ValidationAttribute>());
        }

        /// <summary>
        /// The parameters and the two flags are dropped and only the name is kept, so the service
        /// is always called without arguments. RIA Services sends the parameters with the query.
        /// </summary>
        protected EntityQuery<T> CreateQuery<T>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where T : Entity =>
            new EntityQuery<T>(queryName);

        /// <summary>Runs the query and attaches its entities to their set; returns them as the set holds them.</summary>
        public IList<Entity> Load(EntityQuery query) =>
            DomainClient.Query(query).Select(EntityContainer.GetEntitySet(query.EntityType).Attach).ToList();

        /// <summary>Sends every pending change as one change set; accepts them only when the service applied it.</summary>
        public void SubmitChanges()
        {
            // Submitting here is synchronous, and a service failure surfaces as an exception. RIA
            // Services' SubmitChanges runs asynchronously and reports its outcome through a
            // SubmitOperation.
            var changes = EntityContainer.Changes;
            if (changes.Count == 0) return;
            var changeSet = changes.Select((e, i) => new ChangeSetEntry
            {
                Id = i,
                Operation = e.State == EntityState.New ? EntityOperationType.Insert : e.State == EntityState.Deleted ? EntityOperationType.Delete : EntityOperationType.Update,
                EntityType = e.GetType().Name,
                Entity = e,
                OriginalEntity = e.Original,
            }).ToList();
            foreach (var applied in DomainClient.Submit(changeSet).Where(a => a.Operation != EntityOperationType.Delete))
                foreach (var member in changes[applied.Id].DataMembers)
                    member.SetValue(changes[applied.Id], member.GetValue(applied.Entity));
            foreach (var entity in changes)
            {
                if (entity.State == EntityState.Deleted) EntityContainer.GetEntitySet(entity.GetType()).Entities.Remove(entity);
                entity.State = EntityState.Unmodified;
                entity.Original = null;
            }
        }
    }

    /// <summary>The application's context; it becomes Current when the application starts it.</summary>
    public abstract class WebContextBase : IApplicationService
    {
        public static WebContextBase Current { get; private set; }

        void IApplicationService.StartService() => Current = this;
    }
}

namespace System.Windows.Ria.Services
{
    public abstract class DomainClient
    {
        public abstract IEnumerable<Entity> Query(EntityQuery query);

        /// <summary>Returns the entries as the service applied them, each Entity of its own entity type.</summary>
        public abstract IEnumerable<ChangeSetEntry> Submit(IList<ChangeSetEntry> changeSet);
    }

    public class QueryResult<T>
    {
        public IEnumerable<T> RootResults { get; set; }
        public int TotalCount { get; set; }
    }

    public class DomainServiceFault
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>Calls the domain service at serviceUri, relative to the hosting page unless absolute.</summary>
    public class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        static readonly HttpClient Http = new();
        readonly Uri serviceUri;

        public WebDomainClient(Uri serviceUri) { this.serviceUri = serviceUri; }

        public override IEnumerable<Entity> Query(EntityQuery query) =>
            Send<QueryResult<JsonElement>>(HttpMethod.Get, query.QueryName, null).RootResults.Select(e => (Entity)e.Deserialize(query.EntityType));

        public override IEnumerable<ChangeSetEntry> Submit(IList<ChangeSetEntry> changeSet)
        {
            var applied = Send<List<ChangeSetEntry>>(HttpMethod.Post, "SubmitChanges", new StringContent(JsonSerializer.Serialize(changeSet), Encoding.UTF8, "application/json"));
            foreach (var entry in applied)
                entry.Entity = ((JsonElement)entry.Entity).Deserialize(changeSet[entry.Id].Entity.GetType());
            return applied;
        }

        T Send<T>(HttpMethod method, string operation, HttpContent content)
        {
            var service = serviceUri.IsAbsoluteUri ? serviceUri : new Uri(Browser.HtmlPage.DocumentUri, serviceUri);
            using var response = Http.Send(new HttpRequestMessage(method, service + "/" + operation) { Content = content });
            using var body = response.Content.ReadAsStream();
            if (!response.IsSuccessStatusCode)
                throw new InvalidOperationException(operation + " failed: " + JsonSerializer.Deserialize<DomainServiceFault>(body).ErrorMessage);
            return JsonSerializer.Deserialize<T>(body);
        }
    }
}
