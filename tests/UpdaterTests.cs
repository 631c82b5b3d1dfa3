/*
 * Each test gets its own temporary folder holding copies of the updater, DotNetZip.dll and the
 * main program, plus a notes.txt that reads old. An HttpListener thread serves bytes from files by
 * name and records each requested name in asked. Run sets version.txt, starts the updater under
 * mono in that folder with P2PPROXY_UPDATE_URL pointing at the server, and returns the updater's
 * output once it has exited. Dispose stops the server and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>
/// Runs AppUpdater.exe in a copy of the program folder against an update server of the test's own.
/// </summary>
public class UpdaterTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    private readonly HttpListener server = new HttpListener();
    private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
    private readonly List<string> asked = new List<string>();
    /// <summary>
    /// The port is picked for each instance, and xUnit builds a new instance for each test, so
    /// every test has its own prefix.
    /// </summary>
    private readonly string url = "http://127.0.0.1:" + Ui.FreePort() + "/distr/";
    private int exitCode;

    public UpdaterTests()
    {
        Directory.CreateDirectory(folder);
        foreach (string name in new[] { "AppUpdater.exe", "DotNetZip.dll", "P2pProxy_win.exe" })
            File.Copy(Path.Combine(Ui.Bin, name), Path.Combine(folder, name));
        File.WriteAllText(Path.Combine(folder, "notes.txt"), "old");
        // The archive holds a single notes.txt that reads new, so a successful update shows up as
        // that file's changed content.
        using (var zip = new MemoryStream())
        {
            // The ZipArchive must be disposed before ToArray so that its central directory is
            // written into the stream.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create))
            using (var entry = new StreamWriter(archive.CreateEntry("notes.txt").Open()))
                entry.Write("new");
            files["P2pProxy.zip"] = zip.ToArray();
        }
        server.Prefixes.Add(url);
        server.Start();
        new Thread(() =>
        {
            while (server.IsListening)
            {
                HttpListenerContext context = server.GetContext();
                // Only the last path segment selects the file to serve.
                string name = Path.GetFileName(context.Request.Url.AbsolutePath);
                asked.Add(name);
                // Setting ContentLength64 before writing makes the listener send a fixed length
                // rather than chunked encoding.
                context.Response.ContentLength64 = files[name].Length;
                context.Response.OutputStream.Write(files[name], 0, files[name].Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        server.Close();
        Directory.Delete(folder, true);
    }

    private string Run(string version, string arguments = "", string serverUrl = null)
    {
        // The updater compares this text with the program's version.
        files["version.txt"] = Encoding.ASCII.GetBytes(version);
        var start = new ProcessStartInfo("mono", "AppUpdater.exe " + arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true };
        start.EnvironmentVariables["P2PPROXY_UPDATE_URL"] = serverUrl ?? url;
        using (Process updater = Process.Start(start))
        {
            // Output is read to the end before WaitForExit so that a full pipe cannot stall the
            // child process.
            string output = updater.StandardOutput.ReadToEnd();
            Assert.True(updater.WaitForExit(60000));
            exitCode = updater.ExitCode;
            return output;
        }
    }

    [Fact]
    public void ANewerVersionIsDownloadedTheOldFilesBackedUpAndReplaced()
    {
        Run("1.0.2.7");
        Assert.Equal("old", File.ReadAllText(Path.Combine(folder, "backup", "notes.txt")));
        Assert.True(File.Exists(Path.Combine(folder, "backup", "P2pProxy_win.exe")));
        Assert.Equal("new", File.ReadAllText(Path.Combine(folder, "notes.txt")));
    }

    [Fact]
    public void TheSameVersionChangesNothing()
    {
        Run("1.0.2.6");
        // With an equal version only version.txt is requested, so the archive is never downloaded.
        Assert.Equal(new[] { "version.txt" }, asked);
        Assert.False(Directory.Exists(Path.Combine(folder, "backup")));
        Assert.Equal("old", File.ReadAllText(Path.Combine(folder, "notes.txt")));
    }

    [Fact]
    public void AnUnreachableServerChangesNothing()
    {
        // Nothing listens on this second free port, so the test's own server receives no requests.
        Run("1.0.2.7", "", "http://127.0.0.1:" + Ui.FreePort() + "/distr/");
        Assert.Empty(asked);
        Assert.False(Directory.Exists(Path.Combine(folder, "backup")));
    }

    [Fact]
    public void TheConsoleModeChecksTheConsoleProgramAndPrintsItsProgress()
    {
        // In console mode the updater works on P2pProxy_console.exe, so the program is copied
        // under that name and the original is removed.
        File.Copy(Path.Combine(folder, "P2pProxy_win.exe"), Path.Combine(folder, "P2pProxy_console.exe"));
        File.Delete(Path.Combine(folder, "P2pProxy_win.exe"));
        string output = Run("1.0.2.7", "console");
        // Progress is printed as bytes received, a slash, then the total, so a finished download
        // prints the archive's length on both sides.
        Assert.Contains(files["P2pProxy.zip"].Length + "/" + files["P2pProxy.zip"].Length, output);
        Assert.Equal("new", File.ReadAllText(Path.Combine(folder, "notes.txt")));
    }

    [Fact]
    public void ACorruptArchiveIsReportedAndFailsTheRun()
    {
        File.Copy(Path.Combine(folder, "P2pProxy_win.exe"), Path.Combine(folder, "P2pProxy_console.exe"));
        files["P2pProxy.zip"] = Encoding.ASCII.GetBytes("not an archive");
        string output = Run("1.0.2.7", "console");
        Assert.Contains("Ошибка обновления", output);
        Assert.Equal(1, exitCode);
        // An archive that cannot be read must leave the installed notes.txt as it was.
        Assert.Equal("old", File.ReadAllText(Path.Combine(folder, "notes.txt")));
    }
}
