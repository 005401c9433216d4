// Stand-in for the browser plug-in runtime (System.Windows, System.Windows.Controls, System.Windows.Browser)
// and its reading of XAML: only what App, MainPage and their two XAML files use. The host
// (stubs/SilverlightHost) plays plug-in and browser through Start, Stop, Report and the dispatcher queue.
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace System.Windows
{
    public class UIElement { }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> Names;
        internal int Row;

        public object FindName(string name) => Names != null && Names.TryGetValue(name, out var found) ? found : null;
    }

    public class RoutedEventArgs : EventArgs { }
    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    /// <summary>An object the application keeps for its lifetime, started before Startup.</summary>
    public interface IApplicationService
    {
        void StartService();
    }

    public class Application
    {
        public Application() { Current = this; }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public IList ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>For the host: starts the lifetime objects, then raises Startup.</summary>
        public void Start()
        {
            foreach (var service in ApplicationLifetimeObjects.OfType<IApplicationService>()) service.StartService();
            Startup?.Invoke(this, new StartupEventArgs());
        }

        /// <summary>For the host: raises Exit.</summary>
        public void Stop() => Exit?.Invoke(this, EventArgs.Empty);

        /// <summary>For the host: raises UnhandledException; true when a handler marked it handled.</summary>
        public bool Report(Exception ex)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(ex, false);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        /// <summary>Reads the XAML embedded in the component's assembly and applies it to the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var path = resourceLocator.OriginalString.Split(";component/")[1];
            using var stream = component.GetType().Assembly.GetManifestResourceStream(path);
            var names = new Dictionary<string, object>();
            if (component is FrameworkElement element) element.Names = names;
            Apply(component, XDocument.Load(stream).Root, component, names);
        }

        const string X = "http://schemas.microsoft.com/winfx/2006/xaml";

        static void Apply(object target, XElement xaml, object component, Dictionary<string, object> names)
        {
            var type = target.GetType();
            (target as ISupportInitialize)?.BeginInit();
            foreach (var attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != XName.Get("Class", X)))
            {
                var name = attribute.Name.LocalName;
                if (attribute.Name == XName.Get("Name", X))
                    names[attribute.Value] = target;
                else if (name.Contains('.'))
                {
                    var setter = Resolve(xaml.GetDefaultNamespace(), name.Split('.')[0]).GetMethod("Set" + name.Split('.')[1]);
                    setter.Invoke(null, [target, Value(attribute.Value, setter.GetParameters()[1].ParameterType, names)]);
                }
                else if (type.GetEvent(name) is { } handler)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else
                {
                    var property = type.GetProperty(name);
                    property.SetValue(target, Value(attribute.Value, property.PropertyType, names));
                }
            }
            foreach (var child in xaml.Elements())
            {
                var isProperty = child.Name.LocalName.Contains('.');
                foreach (var content in isProperty ? child.Elements() : new[] { child })
                {
                    var value = Activator.CreateInstance(Resolve(content.Name.Namespace, content.Name.LocalName));
                    Apply(value, content, component, names);
                    var into = isProperty ? type.GetProperty(child.Name.LocalName.Split('.')[1]) : type.GetProperty("Children") ?? type.GetProperty("Content");
                    if (into.GetValue(target) is IList list) list.Add(value);
                    else into.SetValue(target, value);
                }
            }
            (target as ISupportInitialize)?.EndInit();
        }

        static Type Resolve(XNamespace ns, string name)
        {
            var clr = ns.NamespaceName.StartsWith("clr-namespace:") ? ns.NamespaceName[14..].Split(';')[0] : "System.Windows.Controls";
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(clr + "." + name)).First(t => t != null);
        }

        /// <summary>An attribute's value: a {Binding Path, ElementName=...} or text converted to the property's type.</summary>
        internal static object Value(string text, Type type, Dictionary<string, object> names = null)
        {
            if (text.StartsWith("{Binding "))
            {
                var parts = text[9..^1].Split(", ElementName=");
                return names[parts[1]].GetType().GetProperty(parts[0]).GetValue(names[parts[1]]);
            }
            return type.IsInstanceOfType(text) ? text : Convert.ChangeType(text, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
        }
    }

    public class Dispatcher
    {
        readonly Queue<Action> queue = new();

        public void BeginInvoke(Action action) => queue.Enqueue(action);

        /// <summary>For the host, which runs the queue after each event.</summary>
        public bool TryDequeue(out Action action) => queue.TryDequeue(out action);
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();
        public Dispatcher Dispatcher { get; } = new();
    }

    public static class MessageBox
    {
        public static void Show(string messageBoxText) => Console.WriteLine("[MessageBox] " + messageBoxText);
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class RowDefinition
    {
        public string Height { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<RowDefinition> RowDefinitions { get; } = new();
        public List<UIElement> Children { get; } = new();

        public static void SetRow(FrameworkElement element, int value) => element.Row = value;
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;

        /// <summary>For the host: a click on the button.</summary>
        public void RaiseClick() => Click?.Invoke(this, new RoutedEventArgs());
    }
}

namespace System.Windows.Browser
{
    public class HtmlWindow
    {
        /// <summary>The page's script runs in the browser; the host shows it on its error output.</summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine("[page script] " + code);
            return null;
        }
    }

    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();

        /// <summary>The address of the hosting page, given by the host.</summary>
        public static Uri DocumentUri { get; set; }
    }
}

// App.xaml.cs imports these namespaces and uses nothing from them.
namespace System.Windows.Ink { public class Stroke { } }
namespace System.Windows.Media.Animation { public class Storyboard { } }
