using System;
using System.IO;

/// <summary>
/// The runtime stand-in's data folder: one fresh temporary folder for the test run, named to the
/// stand-in through TOOLKIT_RUNTIME_DATA.
/// </summary>
static class TestData
{
    static readonly string Folder;

    static TestData()
    {
        Folder = Path.Combine(Path.GetTempPath(), "toolkit-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(Folder, "trend"));
        Directory.CreateDirectory(Path.Combine(Folder, "datasource"));
        Environment.SetEnvironmentVariable("TOOLKIT_RUNTIME_DATA", Folder);
    }

    public static void Write(string relative, params string[] lines)
    {
        File.WriteAllLines(Path.Combine(Folder, relative), lines);
    }

    public static void Append(string relative, params string[] lines)
    {
        File.AppendAllLines(Path.Combine(Folder, relative), lines);
    }
}
