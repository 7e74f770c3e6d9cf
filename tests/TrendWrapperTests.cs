/*
 * Checks the trend wrapper against files named trend/<tag>.txt, whose lines give Unix seconds and
 * a value. A request returns each tag's samples within Start and End, both ends included, and
 * NumSamples caps how many come back and sets HasMoreData. Completed requests are keyed by Context
 * and handed back once. Other tests cover the result codes, cancelling, and recovering after a
 * repeated Context throws.
 */
using System;
using System.Collections.Generic;
using StudioToolkitWrapper;
using Xunit;

public class TrendWrapperTests
{
    /// <summary>
    /// Turns Unix seconds into a UTC DateTime, so At(0) is the Unix epoch.
    /// </summary>
    static DateTime At(long unixSeconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixSeconds);
    }

    static TrendRequest Request(object context, long start, long end, params string[] tags)
    {
        return new TrendRequest { Context = context, Start = At(start), End = At(end), Tags = new List<string>(tags) };
    }

    static TrendRequest Run(TrendRequest request)
    {
        var trends = new TrendWrapper();
        trends.AddRequest(request);
        trends.ProcessRequests();
        // Completed requests are keyed by Context, here a string.
        return trends.GetCompletedRequests()[request.Context];
    }

    [Fact]
    public void ReturnsEachTagsSamplesInsideTheWindow()
    {
        TestData.Write("trend/Level.txt", "1000;1.5", "2000;2.5", "3000;3.5", "4000;4.5");
        TestData.Write("trend/Flow.txt", "2500;10", "5000;20");

        TrendRequest done = Run(Request("window", 2000, 3000, "Level", "Flow"));

        Assert.Equal(TrendRequestResult.Ok, done.Result);
        List<TrendSample> level = done.Samples["Level"];
        // Times are compared after ToUniversalTime, so local or UTC both match; the samples at
        // 2000 and 3000 show both window ends are included.
        Assert.Equal(new[] { At(2000), At(3000) }, level.ConvertAll(s => s.Time.ToUniversalTime()));
        Assert.Equal(new[] { 2.5, 3.5 }, level.ConvertAll(s => s.Value));
        // Flow's sample at 2500 is inside the window and the one at 5000 is not, which leaves the
        // single value 10.
        Assert.Equal(10.0, Assert.Single(done.Samples["Flow"]).Value);
        Assert.False(done.HasMoreData["Level"]);

        TrendRequest limited = Request("limited", 0, 5000, "Level");
        // Four samples fall in the window from 0 to 5000, so a cap of 2 returns the first two and
        // flags HasMoreData.
        limited.NumSamples = 2;
        limited = Run(limited);
        Assert.Equal(new[] { 1.5, 2.5 }, limited.Samples["Level"].ConvertAll(s => s.Value));
        Assert.True(limited.HasMoreData["Level"]);
    }

    [Fact]
    public void RequestsThatCannotBeServedSayWhy()
    {
        TestData.Write("trend/Pressure.txt", "1000;1");

        Assert.Equal(TrendRequestResult.InvalidNumberOfTags, Run(Request("none", 0, 5000)).Result);
        Assert.Equal(TrendRequestResult.InvalidRequest, Run(Request("reversed", 5000, 0, "Pressure")).Result);
        // One unknown tag fails the whole request even though Pressure exists.
        Assert.Equal(TrendRequestResult.ServerCallFailed, Run(Request("unknown", 0, 5000, "Pressure", "NoSuchTag")).Result);
        // Pressure's only sample, at 1000, lies outside the window from 2000 to 3000.
        Assert.Equal(TrendRequestResult.NoData, Run(Request("empty", 2000, 3000, "Pressure")).Result);
    }

    [Fact]
    public void CancelledRequestsNeverComeBackAndFinishedOnesComeOnce()
    {
        TestData.Write("trend/Speed.txt", "1000;1");
        var trends = new TrendWrapper();
        trends.AddRequest(Request("kept", 0, 5000, "Speed"));
        trends.AddRequest(Request("cancelled", 0, 5000, "Speed"));
        trends.CancelRequest("cancelled");

        trends.ProcessRequests();

        Dictionary<object, TrendRequest> completed = trends.GetCompletedRequests();
        Assert.Equal(new object[] { "kept" }, completed.Keys);
        // A second collection is empty, so finished requests are returned only once.
        Assert.Empty(trends.GetCompletedRequests());
    }

    [Fact]
    public async System.Threading.Tasks.Task ARepeatedUncollectedContextThrowsButReleasesTheWrapper()
    {
        TestData.Write("trend/Torque.txt", "1000;1");
        var trends = new TrendWrapper();
        trends.AddRequest(Request("again", 0, 5000, "Torque"));
        trends.ProcessRequests();
        trends.AddRequest(Request("again", 0, 5000, "Torque"));

        // "again" is still uncollected, so the repeat throws, and the wrapper must then still hand
        // back the first result within five seconds.
        Assert.Throws<ArgumentException>(() => trends.ProcessRequests());

        var collect = System.Threading.Tasks.Task.Run(() => trends.GetCompletedRequests());
        Assert.Same(collect, await System.Threading.Tasks.Task.WhenAny(collect, System.Threading.Tasks.Task.Delay(5000)));
        Assert.Equal(new object[] { "again" }, (await collect).Keys);
    }
}
