using System;
using System.Linq;
using System.Windows.Threading;
using DataSetting;
using FCTerm2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// DriverInterface as the program calls it, against the drive stand-in that run-tests.sh starts
/// (alarm 5, temperature 47) on the other end of the line in FCTERM2_PORT.
/// </summary>
public class DriveTests
{
    const int Step = 100;
    readonly DriverInterface driver = new DriverInterface();

    public DriveTests()
    {
        // Settings.Default is shared, so each test's constructor sets the port again; DriveErrors
        // points it at a missing port.
        FCTerm2.Properties.Settings.Default.Port = Environment.GetEnvironmentVariable("FCTERM2_PORT");
    }

    static ParameterAttribute Attr(string id, string meta, string def = "0")
    {
        return new ParameterAttribute { ID = id, Meta = meta, Default = def };
    }

    static ParameterContext Context(params ParameterAttribute[] attributes)
    {
        var list = new AttributeCollection();
        foreach (var a in attributes)
        {
            list.Add(a);
        }
        return new ParameterContext { Attributes = list };
    }

    static ParameterContext Profile()
    {
        // the higher bit field of parameter 0x12 comes first
        return Context(Attr("10-0", "2"), Attr("11-0", "1"), Attr("12-1", "1,4,240"), Attr("12-0", "1,0,15"));
    }

    static string[] Values(ParameterContext ctx)
    {
        return ctx.Attributes.Select(a => a.Value).ToArray();
    }

    /// <summary>
    /// Runs a nested dispatcher frame on the test thread so queued dispatcher work such as timer
    /// ticks gets processed; a 5 ms timer ends the frame once done returns true or ms have passed.
    /// </summary>
    static void Pump(Func<bool> done, int ms)
    {
        var frame = new DispatcherFrame();
        var end = DateTime.Now.AddMilliseconds(ms);
        var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(5) };
        timer.Tick += (s, e) => frame.Continue = !done() && DateTime.Now < end;
        timer.Start();
        Dispatcher.PushFrame(frame);
        timer.Stop();
    }

    [Fact]
    public void WriteThenReadGivesTheValuesBack()
    {
        var written = Profile();
        // -1234 must come back negative from a two-byte parameter, and 3 and 5 go to two fields of
        // parameter 0x12, so writing one field must keep the other.
        string[] values = { "-1234", "200", "3", "5" };
        for (int i = 0; i < values.Length; i++)
        {
            written.Attributes[i].Value = values[i];
        }
        driver.Write(written);

        var read = Profile();
        driver.Read(read);
        Assert.Equal(values, Values(read));
    }

    [Fact]
    public void InitFillsAFreshContextWithTheSavedValues()
    {
        var written = Context(Attr("13-0", "2"), Attr("14-0", "4"));
        written.Attributes[0].Value = "321";
        // 70000 needs the four-byte width, and the fresh defaults 7 and 8 must be replaced by the
        // values read from the drive.
        written.Attributes[1].Value = "70000";
        driver.Write(written);

        var fresh = Context(Attr("13-0", "2", "7"), Attr("14-0", "4", "8"));
        driver.Init(fresh);
        Assert.Equal(new[] { "321", "70000" }, Values(fresh));
    }

    [Fact]
    public void ValueReadPositionResetAndAlarmReset()
    {
        var val = new ValueReadContext();
        driver.ValueRead(val);
        Assert.Equal(val.CommandPosition - Step, val.EncoderPosition);
        Assert.Equal(Step, val.Diff);
        Assert.Equal(47u, val.Temperature);
        Assert.Equal(5, val.AlarmBitmap);

        driver.PositionReset();
        driver.ValueRead(val);
        // PositionReset read the positions one request before this ValueRead
        Assert.Equal(val.CommandPosition - Step, val.CommandPositionOffset);
        Assert.Equal(val.EncoderPosition - Step, val.EncoderPositionOffset);

        driver.Reset();
        driver.ValueRead(val);
        Assert.Equal(0, val.AlarmBitmap);
    }

    [Fact]
    public void MonitorRunFillsDataListFromTheDrive()
    {
        var monitor = new FCTerm2.Monitor(driver);
        monitor.IsRun = true;
        Pump(() => monitor.DataList.Count >= 3, 5000);
        monitor.IsRun = false;
        // Pumps 400 ms more after stopping before the samples are read.
        Pump(() => false, 400);

        var first = monitor.DataList[0];
        var second = monitor.DataList[1];
        Assert.Equal(first.CPosition + Step, second.CPosition);
        Assert.True(second.time >= first.time);
        Assert.Equal(first.CPosition - Step, first.FBPosition);
        Assert.Equal(Step, first.Diff);
        Assert.Equal(1, first.Status0 & 1);
        Assert.Equal(1, first.Status1 & 1);
    }

    [Fact]
    public void MonitorSingleRunStopsAfterItsBatch()
    {
        var monitor = new FCTerm2.Monitor(driver);
        monitor.IsSingleRun = true;
        monitor.IsRun = true;
        Pump(() => !monitor.IsRun, 20000);
        Pump(() => false, 400);

        Assert.False(monitor.IsRun);
        Assert.False(monitor.IsSingleRun);
        // A single run must stop on its own, clear IsSingleRun and leave exactly SingleRunCount
        // samples.
        Assert.Equal(FCTerm2.Monitor.SingleRunCount, monitor.DataList.Count);
    }

    [Fact]
    public void DriveErrors()
    {
        Assert.Equal("parameter meta error", Assert.Throws<Exception>(() => driver.Read(Context(Attr("10-0", "2,0")))).Message);
        Assert.Equal("exec command", Assert.Throws<Exception>(() => driver.Write(Context(Attr("40-0", "2")))).Message);

        FCTerm2.Properties.Settings.Default.Port = "/dev/no-such-port";
        Assert.ThrowsAny<Exception>(() => driver.Read(Profile()));
    }
}
