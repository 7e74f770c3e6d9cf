/*
 * Drives each wrapper once, in the order a caller would use it. The alarm watcher is checked
 * twice. Trend and data-source requests are added, processed and then collected. The changes
 * counter is read twice, and the authentication object is queried and logged off. Results go to
 * the console one line per item, with null checks wherever a wrapper may leave a collection unset.
 */
using System;
using System.Collections.Generic;
using StudioToolkitWrapper;

/// <summary>
/// Does what a program using the library does, once, and prints each result: a line an item.
/// </summary>
class Program
{
    static void Main()
    {
        using (var alarms = new AlarmWrapper("Example", 5000, 100))
        {
            alarms.CheckAlarms();
            // Alarms stays null when nothing was loaded, which the tests expect of an unnamed
            // watcher, so it is checked before enumerating.
            if (alarms.Alarms != null)
                foreach (AlarmItem alarm in alarms.Alarms.Values)
                    Console.WriteLine("alarm {0}: {1} {2}", alarm.Key, alarm.Type, alarm.State);
            // The second check reports only what changed since the first; with no change
            // ChangedAlarms can be null, so the count falls back to 0.
            alarms.CheckAlarms();
            List<AlarmItem> changes = alarms.ChangedAlarms;
            Console.WriteLine("alarm changes after one more check: {0}", changes == null ? 0 : changes.Count);
        }

        var trends = new TrendWrapper();
        trends.AddRequest(new TrendRequest
        {
            Context = "example",
            Start = new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc),
            End = new DateTime(2026, 12, 2, 0, 0, 0, DateTimeKind.Utc),
            Tags = new List<string> { "Tank1.Level" }
        });
        // Added requests are only served here, and GetCompletedRequests then returns the finished
        // ones, so the three calls must come in this order.
        trends.ProcessRequests();
        foreach (TrendRequest done in trends.GetCompletedRequests().Values)
        {
            Console.WriteLine("trend request: {0}", done.Result);
            if (done.Samples != null)
                foreach (KeyValuePair<string, List<TrendSample>> tag in done.Samples)
                    foreach (TrendSample sample in tag.Value)
                        Console.WriteLine("sample {0} {1:u} {2}", tag.Key, sample.Time.ToUniversalTime(), sample.Value);
        }

        var sources = new DataSourceWrapper();
        var rows = new DataSourceRequest { ID = "example", Fields = new List<string> { "Product", "Quantity" } };
        // Parameters is used without being created here, so a new request already carries one.
        rows.Parameters.DataSource = "Batches";
        rows.Parameters.Condition = "Status=Done";
        sources.AddRequest(rows);
        sources.ProcessRequests();
        foreach (DataSourceRequest done in sources.GetCompletedRequests().Values)
        {
            Console.WriteLine("data source request: {0}", done.Result);
            if (done.Lines != null)
                foreach (List<string> line in done.Lines)
                    Console.WriteLine("row {0}", string.Join(" ", line));
        }

        var helpers = new Helpers();
        // This result is dropped: the first call only records the counter, so the printed value
        // says whether it moved between the two calls.
        helpers.IsSMAChangesCounterChanged();
        Console.WriteLine("SMA changes counter moved: {0}", helpers.IsSMAChangesCounterChanged());

        using (var authentication = new RemoteAuthentication())
        {
            Console.WriteLine("security enabled: {0}", authentication.IsSecurityEnabled());
            Console.WriteLine("logged off: {0}", authentication.Logoff());
        }
    }
}
