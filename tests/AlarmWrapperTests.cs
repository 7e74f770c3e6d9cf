/*
 * Checks the alarm watcher against alarms.txt, where each line is one event for the key in its
 * first field. A later line for a key overrides an earlier one, and a new line seen by a later
 * check is reported as a change. The tests cover four cases: the first load, later changes, a
 * reset and an unnamed watcher.
 */
using StudioToolkitWrapper;
using Xunit;

// The tests of this class share alarms.txt; xunit runs one class's tests one at a time.
public class AlarmWrapperTests
{
    [Fact]
    public void FirstCheckLoadsTheCurrentList()
    {
        TestData.Write("alarms.txt", "Tank1.Hi;2;1;1", "Pump;8;1;0", "Valve;4;0;0", "Tank1.Hi;1;1;0");
        using (var watcher = new AlarmWrapper("Load", 5000, 100))
        {
            watcher.CheckAlarms();

            // Tank1.Hi appears twice, so four lines give three alarms, with the second Tank1.Hi
            // line's values.
            Assert.Equal(3, watcher.Alarms.Count);
            AlarmItem tank = watcher.Alarms["Tank1.Hi"];
            Assert.Equal(AlarmType.HiHi, tank.Type);
            Assert.Equal(AlarmState.Ack, tank.State);
            Assert.False(tank.AckReq);
            Assert.True(tank.Active);
            AlarmItem pump = watcher.Alarms["Pump"];
            Assert.Equal(AlarmType.LoLo, pump.Type);
            Assert.Equal(AlarmState.Ack, pump.State);
            Assert.Equal(AlarmState.Off, watcher.Alarms["Valve"].State);
            // Reloaded reads true once after a load and false on the next read, so reading it
            // clears it.
            Assert.True(watcher.Reloaded);
            Assert.False(watcher.Reloaded);
            // A first check fills Alarms but reports no changes.
            Assert.Null(watcher.ChangedAlarms);
        }
    }

    [Fact]
    public void LaterEventsComeBackAsChanges()
    {
        TestData.Write("alarms.txt", "Tank1.Hi;2;1;1", "Pump;8;1;1");
        using (var watcher = new AlarmWrapper("Changes", 5000, 100))
        {
            watcher.CheckAlarms();
            // Lines appended after a check are new events for the next check.
            TestData.Append("alarms.txt", "Pump;8;0;0", "Tank2.Lo;4;1;1");

            watcher.CheckAlarms();

            var changes = watcher.ChangedAlarms;
            Assert.Equal(new[] { "Pump", "Tank2.Lo" }, changes.ConvertAll(a => a.Key));
            Assert.Equal(AlarmState.On, changes[1].State);
            Assert.True(changes[1].AckReq);
            // ChangedAlarms also clears on read.
            Assert.Null(watcher.ChangedAlarms);
            // Pump's new zeroed line is reported as a change yet removes Pump from Alarms, leaving
            // Tank1.Hi and Tank2.Lo.
            Assert.False(watcher.Alarms.ContainsKey("Pump"));
            Assert.Equal(AlarmType.Lo, watcher.Alarms["Tank2.Lo"].Type);
            Assert.Equal(2, watcher.Alarms.Count);
        }
    }

    [Fact]
    public void ResetReloadsOnTheNextCheck()
    {
        TestData.Write("alarms.txt", "Tank1.Hi;2;1;1");
        using (var watcher = new AlarmWrapper("Reset", 5000, 100))
        {
            watcher.CheckAlarms();
            Assert.True(watcher.Reloaded);
            TestData.Append("alarms.txt", "Pump;8;1;1");

            // Reset turns the next check into a full reload, so the appended Pump lands in Alarms
            // and is not reported as a change.
            watcher.Reset();
            watcher.CheckAlarms();

            Assert.True(watcher.Reloaded);
            Assert.Equal(2, watcher.Alarms.Count);
            Assert.Null(watcher.ChangedAlarms);
        }
    }

    [Fact]
    public void WatcherWithoutNameLoadsNothing()
    {
        TestData.Write("alarms.txt", "Tank1.Hi;2;1;1");
        // An empty name loads nothing: Alarms and ChangedAlarms stay null and Reloaded false.
        using (var watcher = new AlarmWrapper("", 5000, 100))
        {
            watcher.CheckAlarms();

            Assert.Null(watcher.Alarms);
            Assert.Null(watcher.ChangedAlarms);
            Assert.False(watcher.Reloaded);
        }
    }
}
