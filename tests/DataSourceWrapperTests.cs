/*
 * Checks the data-source wrapper against Batches.csv, whose first row names the columns. Fields
 * picks columns and their order, Condition filters rows by a column value, and each result code
 * names the first thing that made a request unservable. Further tests cover cancelling, replacing
 * requests under the same ID, and recovering after a repeated ID throws.
 */
using System.Collections.Generic;
using StudioToolkitWrapper;
using Xunit;

public class DataSourceWrapperTests
{
    static DataSourceRequest Request(string id, string dataSource, string condition, params string[] fields)
    {
        var request = new DataSourceRequest { ID = id, Fields = new List<string>(fields) };
        request.Parameters.DataSource = dataSource;
        request.Parameters.Condition = condition;
        return request;
    }

    /// <summary>
    /// Adds, processes and collects one request by its ID; the indexer throws if the ID did not
    /// come back.
    /// </summary>
    static DataSourceRequest Run(DataSourceRequest request)
    {
        var sources = new DataSourceWrapper();
        sources.AddRequest(request);
        sources.ProcessRequests();
        return sources.GetCompletedRequests()[request.ID];
    }

    /// <summary>
    /// xunit builds a new instance per test, so the file is rewritten before each one.
    /// </summary>
    public DataSourceWrapperTests()
    {
        TestData.Write("datasource/Batches.csv", "Id;Product;Status", "1;Milk;Done", "2;Juice;Open", "3;Water;Done");
    }

    [Fact]
    public void ReturnsTheMatchingRowsInFieldOrder()
    {
        // Status=Done keeps rows 1 and 3, and the fields Product then Id give ["Milk","1"] and
        // ["Water","3"].
        DataSourceRequest done = Run(Request("done", "Batches", "Status=Done", "Product", "Id"));

        Assert.Equal(DataSourceRequestResult.Ok, done.Result);
        Assert.Equal(2, done.Lines.Count);
        Assert.Equal(new[] { "Milk", "1" }, done.Lines[0]);
        Assert.Equal(new[] { "Water", "3" }, done.Lines[1]);
    }

    [Fact]
    public void RequestsThatCannotBeServedSayWhy()
    {
        // The expected causes are no fields, an empty data source, an unknown column Price, an
        // unknown source, and no row matching the condition.
        Assert.Equal(DataSourceRequestResult.InvalidNumberOfFields, Run(Request("a", "Batches", "")).Result);
        Assert.Equal(DataSourceRequestResult.InvalidRequest, Run(Request("b", "", "", "Id")).Result);
        Assert.Equal(DataSourceRequestResult.NoColMatch, Run(Request("c", "Batches", "", "Id", "Price")).Result);
        Assert.Equal(DataSourceRequestResult.ServerCallFailed, Run(Request("d", "Unknown", "", "Id")).Result);
        Assert.Equal(DataSourceRequestResult.NoData, Run(Request("e", "Batches", "Status=Lost", "Id")).Result);
    }

    [Fact]
    public void CancelledRequestsNeverComeBackAndAnIdIsReplaced()
    {
        var sources = new DataSourceWrapper();
        sources.AddRequest(Request("cancelled", "Batches", "", "Id"));
        sources.CancelRequest("cancelled");
        sources.AddRequest(Request("same", "Batches", "Status=Open", "Id"));
        // The second request with ID "same" replaces the first, so the result is Product for
        // Status=Done, whose first line is Milk.
        sources.AddRequest(Request("same", "Batches", "Status=Done", "Product"));

        sources.ProcessRequests();

        Dictionary<string, DataSourceRequest> completed = sources.GetCompletedRequests();
        Assert.Equal(new[] { "same" }, completed.Keys);
        Assert.Equal(new[] { "Milk" }, completed["same"].Lines[0]);
    }

    [Fact]
    public async System.Threading.Tasks.Task ARepeatedUncollectedIdThrowsButReleasesTheWrapper()
    {
        var sources = new DataSourceWrapper();
        sources.AddRequest(Request("again", "Batches", "", "Id"));
        sources.ProcessRequests();
        // This ID's first result has not been collected yet, so processing this request throws
        // ArgumentException.
        sources.AddRequest(Request("again", "Batches", "", "Id"));

        Assert.Throws<System.ArgumentException>(() => sources.ProcessRequests());

        var collect = System.Threading.Tasks.Task.Run(() => sources.GetCompletedRequests());
        // WhenAny returning collect shows the collection finished within five seconds, so the
        // throw left the wrapper usable, and the first result is still there.
        Assert.Same(collect, await System.Threading.Tasks.Task.WhenAny(collect, System.Threading.Tasks.Task.Delay(5000)));
        Assert.Equal(new[] { "again" }, (await collect).Keys);
    }
}
