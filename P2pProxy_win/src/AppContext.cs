using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.Run(new AppContext());
    }
}

/// <summary>
/// The program's context: the tray icon and its menu, the settings (e), the texts (f), the TV
/// service with the recordings (g) and the profiles (h). It logs in with the saved account on start.
/// </summary>
public class AppContext : ApplicationContext
{
    public static readonly SettingsStore e = new SettingsStore(new Uri(c() + "settings.ini").LocalPath);
    public static readonly LanguageCatalog f = new LanguageCatalog(e.b(Module.c(18167, 17950, 107), Module.c(1515, 1749, 118), Module.c(17543, 19929, 58)));
    public readonly ServiceHub g = new ServiceHub();
    public readonly ProfileStore h = new ProfileStore(new Uri(c() + "profiles.txt").LocalPath);
    private readonly NotifyIcon trayIcon;

    public AppContext()
    {
        var menu = new ContextMenuStrip();
        menu.Items.Add("Records", null, delegate { new RecordsForm(this).Show(); });
        menu.Items.Add("Settings", null, delegate
        {
            if (!ConfigurationForm.IsBusy)
                new ConfigurationForm(this).Show();
        });
        menu.Items.Add("Exit", null, delegate
        {
            trayIcon.Visible = false;
            ExitThread();
        });
        trayIcon = new NotifyIcon { Icon = ImageResources.MainIcon, ContextMenuStrip = menu, Text = "P2pProxy", Visible = true };
        w();
    }

    /// <summary>
    /// The program's folder as a URI ending in '/'.
    /// </summary>
    public static string c()
    {
        return new Uri(Path.GetDirectoryName(typeof(AppContext).Assembly.Location) + "/").AbsoluteUri;
    }

    /// <summary>
    /// Whether the program is logged in to the TV service.
    /// </summary>
    public bool i()
    {
        return g.c.LoggedIn;
    }

    /// <summary>
    /// Logs in again with the login and password that the settings dialog saved.
    /// </summary>
    public bool w()
    {
        try
        {
            string encrypted = e.b(Module.c(60508, 59145, 17), Module.c(26788, 25382, 128), null);
            string password = CryptoLibrary.CryptoHelper.Decrypt<AesCryptoServiceProvider>(encrypted, Environment.MachineName, Module.c(40587, 44256, 2));
            return g.c.Login(e.b(Module.c(21701, 23997, 142), Module.c(9667, 9398, 81), null), password);
        }
        catch (Exception)
        {
            return false;
        }
    }
}
