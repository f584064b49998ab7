// Stand-in for the package's licence key tool (CR1-for-MT4-LicenseKeyTool-ja.exe), another
// program of the product. It only reports that it was started: it makes, asks for and accepts
// no key. The report goes to the file named by STUBS_LOG, or to the console.
using System;
using System.IO;

internal static class LicenseKeyTool
{
    private static void Main()
    {
        var report = "licence key tool stand-in started: " + typeof(LicenseKeyTool).Assembly.Location;
        var log = Environment.GetEnvironmentVariable("STUBS_LOG");
        if (string.IsNullOrEmpty(log))
        {
            Console.WriteLine(report);
        }
        else
        {
            File.AppendAllText(log, report + Environment.NewLine);
        }
    }
}
