/*
 * Hosts the Northwind service over HTTP. It takes the "Northwind" connection string, falling back
 * to App_Data/Northwind.db beside the binary. It runs Northwind.sql once, while the database has
 * no tables. It turns any exception thrown further down the pipeline into a 500 JSON body, and
 * maps the two queries and SubmitChanges under one service path.
 */
using Microsoft.Data.Sqlite;
using _277374_RiaServicesExample.Web;

var builder = WebApplication.CreateBuilder(args);
// A null naming policy keeps property names exactly as declared, such as RootResults and
// ErrorMessage. System.Text.Json on the client matches names case-sensitively by default.
builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
var appData = Path.Combine(AppContext.BaseDirectory, "App_Data");
var connectionString = builder.Configuration.GetConnectionString("Northwind") ?? $"Data Source={Path.Combine(appData, "Northwind.db")}";

// A database without tables is created from the script.
using (var connection = new SqliteConnection(connectionString))
{
    connection.Open();
    var command = new SqliteCommand("SELECT count(*) FROM sqlite_master WHERE type = 'table'", connection);
    if ((long)command.ExecuteScalar() == 0)
    {
        command.CommandText = File.ReadAllText(Path.Combine(appData, "Northwind.sql"));
        command.ExecuteNonQuery();
    }
}

var service = new NorthwindService(connectionString);
var app = builder.Build();

// A failure answers a DomainServiceFault.
app.Use(async (context, next) =>
{
    try
    {
        await next(context);
    }
    catch (Exception ex)
    {
        context.Response.StatusCode = 500;
        await context.Response.WriteAsJsonAsync(new { ErrorCode = 500, ErrorMessage = ex.Message });
    }
});

const string Service = "/_277374_RiaServicesExample-Web-NorthwindService.svc/";
app.MapGet(Service + "GetCustomers", () => Result(service.GetCustomers()));
app.MapGet(Service + "GetProducts", () => Result(service.GetProducts()));
app.MapPost(Service + "SubmitChanges", (List<ChangeSetEntry> changeSet) => service.SubmitChanges(changeSet));
app.Run();

// Each query answer wraps its rows together with their count, for example three rows give
// TotalCount 3.
static object Result(List<Dictionary<string, object>> rows) => new { RootResults = rows, TotalCount = rows.Count };
