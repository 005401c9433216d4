/*
 * Runs the generated domain context directly against the web project's service, with each test
 * getting a fresh database through the WebProject base. Each test checks both the client-side
 * entity sets and the rows that Scalar reads back from the database file.
 */
using _277374_RiaServicesExample.Web;

namespace Tests;

public class NorthwindContextTests : WebProject
{
    /// <summary>
    /// Builds a new context on the service endpoint under the base Url, so a second call sees only
    /// what the database holds.
    /// </summary>
    NorthwindContext Context() => new(new Uri(Url + "_277374_RiaServicesExample-Web-NorthwindService.svc"));

    [Fact]
    public void Products_load_save_and_take_the_database_key()
    {
        var context = Context();
        context.Load(context.GetProductsQuery());
        // The second load must merge into the same set: five products are still counted, not ten.
        context.Load(context.GetProductsQuery());
        var gumbo = context.Products.Single(p => p.ProductID == 5);
        Assert.Equal(5, context.Products.Count());
        Assert.Equal((21.35m, (short?)0, true), (gumbo.UnitPrice, gumbo.UnitsInStock, gumbo.Discontinued));

        gumbo.UnitPrice = 25m;
        context.Products.Remove(context.Products.Single(p => p.ProductID == 1));
        var tofu = new Products { ProductName = "Tofu" };
        context.Products.Add(tofu);
        // The first submit inserts Tofu and lets the database assign its key, which the assertion
        // below expects as 6; the second submit then updates that new row's price.
        context.SubmitChanges();
        tofu.UnitPrice = 23.25m;
        context.SubmitChanges();

        Assert.Equal("6", tofu.ProductID.ToString());
        Assert.Equal("25", Scalar("SELECT UnitPrice FROM Products WHERE ProductID = 5"));
        Assert.Equal("0", Scalar("SELECT count(*) FROM Products WHERE ProductID = 1"));
        Assert.Equal("23.25", Scalar("SELECT UnitPrice FROM Products WHERE ProductID = 6 AND ProductName = 'Tofu'"));
        var reloaded = Context();
        reloaded.Load(reloaded.GetProductsQuery());
        var reloadedTofu = reloaded.Products.Single(p => p.ProductID == 6);
        Assert.Equal((null, null, false), (reloadedTofu.SupplierID, reloadedTofu.UnitsInStock, reloadedTofu.Discontinued));
    }

    [Fact]
    public void Customer_is_inserted_and_a_refused_change_set_applies_nothing()
    {
        var context = Context();
        context.Load(context.GetCustomersQuery());
        context.Customers.Add(new Customers { CustomerID = "BLAUS", CompanyName = "Blauer See Delikatessen" });
        context.SubmitChanges();
        Assert.Equal("Blauer See Delikatessen", Scalar("SELECT CompanyName FROM Customers WHERE CustomerID = 'BLAUS'"));

        context.Customers.First().City = "Paris";
        context.Customers.Add(new Customers { CustomerID = "BLAUS", CompanyName = "Blauer See" });

        // The duplicate BLAUS key makes the whole change set fail, so the pending City edit is not
        // stored either and the context keeps its changes.
        Assert.Throws<InvalidOperationException>(context.SubmitChanges);
        Assert.Equal("Berlin", Scalar("SELECT City FROM Customers WHERE CustomerID = 'ALFKI'"));
        Assert.True(context.HasChanges);
    }
}
