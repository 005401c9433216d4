/*
 * Drives the Silverlight page through a plugin host against the live web project, issuing text
 * commands such as edit, delete and click, then checking grid rows, captured console output and
 * the database. Row numbers in commands start at one: row 2 is ANATR and row 3 is ANTON, matching
 * the grid order asserted first. Message boxes and page-script errors reach the assertions only as
 * lines in Output.
 */
using System.Windows;
using System.Windows.Controls;
using _277374_RiaServicesExample;
using _277374_RiaServicesExample.Web;

namespace Tests;

public class PageTests : WebProject
{
    const string Anatr = "SELECT City FROM Customers WHERE CustomerID = 'ANATR'";

    [Fact]
    public void Grid_lists_every_customer_of_the_database()
    {
        var rows = OpenPage().GridView.Rows.Cast<Customers>().Select(c => c.CustomerID);

        Assert.Equal(["ALFKI", "ANATR", "ANTON", "AROUT", "BERGS", "BONAP"], rows);
        Assert.Equal("6", Scalar("SELECT count(*) FROM Customers"));
    }

    [Fact]
    public void Failed_load_is_reported_to_the_page_which_goes_on()
    {
        // The service is stopped before the page opens, so its initial load fails; the test
        // expects that failure as a page-script error and the Submit button to keep working.
        Stop();
        var page = OpenPage();

        Assert.True(page.Execute("click Submit"));
        Assert.Contains("[page script] throw new Error(\"Unhandled Error in Silverlight Application Connection refused", Output.ToString());
        Assert.Contains("DDS has no pending changes!!!", Output.ToString());
    }

    [Fact]
    public void WebContext_Current_is_the_one_the_application_created()
    {
        OpenPage();

        Assert.Same(Application.Current.ApplicationLifetimeObjects.OfType<WebContext>().Single(), WebContext.Current);
    }

    [Fact]
    public void Row_edit_is_saved_at_once()
    {
        OpenPage().Execute("edit 2 City Berlin");

        Assert.Equal("Berlin", Scalar(Anatr));
        Assert.Equal("Berlin", OpenPage().GridView.Rows.Cast<Customers>().Single(c => c.CustomerID == "ANATR").City);
    }

    [Fact]
    public void Row_delete_is_saved_at_once()
    {
        var page = OpenPage();
        page.Execute("delete 3");

        Assert.DoesNotContain(page.GridView.Rows.Cast<Customers>(), c => c.CustomerID == "ANTON");
        Assert.Equal("0", Scalar("SELECT count(*) FROM Customers WHERE CustomerID = 'ANTON'"));
    }

    [Fact]
    public void Value_over_the_column_length_is_a_cell_error_and_nothing_is_submitted()
    {
        var page = OpenPage();

        Assert.True(page.Execute("edit 2 City 1234567890123456"));
        Assert.Contains("City", page.GridView.CellError);
        // The rejected value is not written into the entity, so the row keeps its loaded city and
        // the data source has nothing to submit.
        Assert.Equal("México D.F.", ((Customers)page.GridView.Rows[1]).City);
        Assert.False(page.Elements.OfType<DomainDataSource>().Single().HasChanges);
        Assert.Equal("México D.F.", Scalar(Anatr));
    }

    [Fact]
    public void Submit_button_resends_what_a_failed_submit_left_pending()
    {
        var page = OpenPage();
        // A first Submit with nothing pending yields the first "no pending changes" message in the
        // list checked at the end.
        page.Execute("click Submit");
        Stop();
        Exception error = null;
        // Captures the exception raised by the failed save, so the expected page-script line can
        // be rebuilt from its message and stack trace.
        Application.Current.UnhandledException += (sender, e) => error = e.ExceptionObject;

        Assert.True(page.Execute("edit 2 City Berlin"));
        // Doubles backslashes, turns double quotes into single quotes and each CR, LF or CRLF into
        // a literal \n, as the expected output line has them.
        var script = "throw new Error(\"Unhandled Error in Silverlight Application " + (error.Message + error.StackTrace).Replace(@"\", @"\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n").Replace("\r", @"\n") + "\");";
        Assert.Contains("[page script] " + script + Environment.NewLine, Output.ToString());
        Start();
        Assert.Equal("México D.F.", Scalar(Anatr));

        // The first click resends the edit left pending while the service was down; the second
        // finds nothing left.
        page.Execute("click Submit");
        page.Execute("click Submit");

        Assert.Equal("Berlin", Scalar(Anatr));
        var messages = Output.ToString().Split(Environment.NewLine).Where(l => l.StartsWith("[MessageBox]"));
        Assert.Equal(["[MessageBox] DDS has no pending changes!!!", "[MessageBox] DDS has pending changes!!!", "[MessageBox] DDS has no pending changes!!!"], messages);
    }
}
