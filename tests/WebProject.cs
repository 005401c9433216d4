/*
 * Gives each test class instance its own server process and SQLite file. The constructor redirects
 * the console and picks a port, Start launches the web project and waits until it accepts
 * connections, Scalar reads the database directly, and Dispose kills the process and deletes the
 * file.
 */
using System.Diagnostics;
using System.Globalization;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;
using SilverlightHost;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

/// <summary>The web project on a free loopback port with a fresh database file; the console captured.</summary>
public class WebProject : IDisposable
{
    readonly string database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
    Process process;

    public WebProject()
    {
        Console.SetOut(Output);
        Console.SetError(Output);
        // Binding to port 0 lets the system choose a free port, which is then released for the
        // server to take; Start and Stop reuse the same Url.
        var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        Url = $"http://127.0.0.1:{((System.Net.IPEndPoint)listener.LocalEndpoint).Port}/";
        listener.Stop();
        Start();
    }

    public string Url { get; }
    public StringWriter Output { get; } = new();

    public void Start()
    {
        var web = Path.Combine(AppContext.BaseDirectory, "_277374_RiaServicesExample.Web.dll");
        process = Process.Start("dotnet", [web, "--urls", Url, "--Logging:LogLevel:Default=Warning", "--ConnectionStrings:Northwind=Data Source=" + database]);
        // Polls every 100 ms; once tries reaches 300 or the process has exited, the
        // SocketException propagates out of Start.
        for (var tries = 0; ; tries++)
        {
            try
            {
                using var client = new TcpClient();
                client.Connect(new Uri(Url).Host, new Uri(Url).Port);
                return;
            }
            catch (SocketException) when (!process.HasExited && tries < 300)
            {
                Thread.Sleep(100);
            }
        }
    }

    public void Stop()
    {
        process.Kill();
        process.WaitForExit();
    }

    public PluginHost OpenPage() => new(new Uri(Url));

    public string Scalar(string sql)
    {
        using var connection = new SqliteConnection("Data Source=" + database);
        connection.Open();
        // Invariant culture keeps decimals such as 23.25 written with a dot.
        return Convert.ToString(new SqliteCommand(sql, connection).ExecuteScalar(), CultureInfo.InvariantCulture);
    }

    public void Dispose()
    {
        Stop();
        // Pooled connections may still hold the file open, so the pools are cleared before it is
        // deleted.
        SqliteConnection.ClearAllPools();
        File.Delete(database);
    }
}
