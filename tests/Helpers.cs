using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ui
{
    /// <summary>
    /// The build's output folder, where the programs stand.
    /// </summary>
    public static readonly string Bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "../../bin"));

    /// <summary>
    /// Runs window code on a thread of its own, as the program's UI thread, and rethrows its failure.
    /// </summary>
    public static void Run(Action action)
    {
        Exception error = null;
        var thread = new Thread(() =>
        {
            try { action(); }
            catch (Exception e) { error = e; }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        if (error != null)
            throw new Exception("UI thread failed", error);
    }

    public static T Get<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static void Call(object owner, string name, params object[] arguments)
    {
        owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
    }

    /// <summary>
    /// Handles window events until the condition holds or the seconds are over.
    /// </summary>
    public static bool Pump(Func<bool> until, double seconds = 10)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!until() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return until();
    }

    /// <summary>
    /// Does what a user does in the next window that opens and matches, while a modal window's own
    /// message loop runs; it gives that window once it was there.
    /// </summary>
    public static Func<Form> Answer(Func<Form, bool> match, Action<Form> act)
    {
        Form found = null;
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += delegate
        {
            found = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && match(form));
            if (found == null)
                return;
            timer.Stop();
            act(found);
        };
        timer.Start();
        return () => found;
    }

    /// <summary>
    /// Closes the next message box and gives its message.
    /// </summary>
    public static Func<string> CloseMessageBox()
    {
        Func<Form> box = Answer(form => form.GetType().Name == "MessageBoxForm", form => form.Close());
        return () => box() == null ? null : Get<string>(box(), "msgbox_text");
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

/// <summary>
/// The TV service stand-in on free ports, with the program's settings pointed at it.
/// </summary>
public class TvService : IDisposable
{
    private readonly Process process;
    public readonly int EnginePort = Ui.FreePort();

    public TvService()
    {
        int port = Ui.FreePort();
        process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}/TvService.exe\" \"{0}/sample.json\" {1} {2}", Ui.Bin, port, EnginePort))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        process.StandardOutput.ReadLine();
        AppContext.Settings.Set("service", "address", "http://127.0.0.1:" + port + "/");
    }

    /// <summary>
    /// A program context logged in as the settings dialog saves the sample account.
    /// </summary>
    public AppContext LoggedIn()
    {
        AppContext.Settings.Set(Module.c(1506, 1373, 132), Module.c(62034, 63978, 148), EnginePort.ToString());
        AppContext.Settings.Set(Module.c(21701, 23997, 142), Module.c(9667, 9398, 81), "viewer@example.org");
        AppContext.Settings.Set(Module.c(60508, 59145, 17), Module.c(26788, 25382, 128), CryptoLibrary.CryptoHelper.Encrypt<AesCryptoServiceProvider>("secret", Environment.MachineName, Module.c(40587, 44256, 2)));
        var context = new AppContext();
        Assert.True(context.IsLoggedIn());
        return context;
    }

    public void Dispose()
    {
        process.Kill();
    }
}

[CollectionDefinition("TV service")]
public class TvServiceCollection : ICollectionFixture<TvService>
{
}
