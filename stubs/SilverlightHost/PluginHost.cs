// Stand-in for the browser page that hosts the plug-in: creates App as the plug-in does, prints the page
// and takes typed commands (edit ROW COLUMN VALUE, delete ROW, click BUTTON, quit). An exception out of
// the application's code goes to Application.UnhandledException; unhandled, it stops the plug-in.
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightHost;

public class PluginHost
{
    /// <summary>Opens the page at pageUri: starts the application and runs what it queued.</summary>
    public PluginHost(Uri pageUri)
    {
        HtmlPage.DocumentUri = pageUri;
        Guard(() => new _277374_RiaServicesExample.App().Start());
        RunQueue();
    }

    public bool Stopped { get; private set; }

    public IEnumerable<object> Elements => Tree(Application.Current?.RootVisual);

    public RadGridView GridView => Elements.OfType<RadGridView>().FirstOrDefault();

    static IEnumerable<object> Tree(object element) => element == null ? [] : new[] { element }.Concat(element switch
    {
        UserControl control => Tree(control.Content),
        Grid grid => grid.Children.SelectMany(Tree),
        _ => [],
    });

    /// <summary>Runs one typed command and prints the page; false on quit or once the plug-in stopped.</summary>
    public bool Execute(string line)
    {
        var words = line.Split(' ', 4);
        var grid = GridView;
        var row = words.Length > 1 && int.TryParse(words[1], out var n) && n >= 1 && n <= (grid?.Rows.Count ?? 0) ? n : 0;
        var button = Elements.OfType<Button>().FirstOrDefault(b => line == $"click {b.Content}");
        if (words[0] == "quit")
        {
            Guard(Application.Current.Stop);
            return false;
        }
        if (words[0] == "edit" && row > 0 && words.Length == 4 && grid.Columns.Any(c => c.Name == words[2]))
            Guard(() => grid.EditCell(row, words[2], words[3]));
        else if (words[0] == "delete" && row > 0)
            Guard(() => grid.DeleteRow(row));
        else if (button != null)
            Guard(button.RaiseClick);
        else
            Console.WriteLine("commands: edit ROW COLUMN VALUE | delete ROW | click BUTTON | quit");
        RunQueue();
        if (!Stopped) Print();
        return !Stopped;
    }

    public void Print()
    {
        foreach (var element in Elements)
        {
            if (element is RadGridView grid)
            {
                var rows = grid.Rows;
                Console.WriteLine("#  " + string.Join(" | ", grid.Columns.Select(c => c.Name)));
                for (var i = 0; i < rows.Count; i++)
                    Console.WriteLine($"{i + 1}. " + string.Join(" | ", grid.Columns.Select(c => c.GetValue(rows[i]))));
                if (grid.CellError != null) Console.WriteLine("! " + grid.CellError);
            }
            if (element is Button button) Console.WriteLine($"[{button.Content}]");
        }
    }

    void Guard(Action action)
    {
        if (Stopped) return;
        try
        {
            action();
        }
        catch (Exception ex)
        {
            if (Application.Current?.Report(ex) == true) return;
            Console.Error.WriteLine(ex);
            Stopped = true;
        }
    }

    void RunQueue()
    {
        while (!Stopped && Deployment.Current.Dispatcher.TryDequeue(out var action)) Guard(action);
    }

    public static int Main(string[] args)
    {
        var host = new PluginHost(new Uri(args[0]));
        if (!host.Stopped) host.Print();
        while (!host.Stopped && host.Execute(Console.ReadLine() ?? "quit")) { }
        return host.Stopped ? 1 : 0;
    }
}
