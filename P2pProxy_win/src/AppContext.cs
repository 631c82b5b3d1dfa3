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
/// The program's context: the tray icon and its menu, the settings, the texts, the TV
/// service with the recordings and the profiles. It logs in with the saved account on start.
/// </summary>
public class AppContext : ApplicationContext
{
    public static readonly SettingsStore Settings = new SettingsStore(new Uri(FolderUri() + "settings.ini").LocalPath);
    public static readonly LanguageCatalog Texts = new LanguageCatalog(Settings.GetString(Module.c(18167, 17950, 107), Module.c(1515, 1749, 118), Module.c(17543, 19929, 58)));
    public readonly ServiceHub Service = new ServiceHub();
    public readonly ProfileStore Profiles = new ProfileStore(new Uri(FolderUri() + "profiles.txt").LocalPath);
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
        LogIn();
    }

    /// <summary>
    /// The program's folder as a URI ending in '/'.
    /// </summary>
    public static string FolderUri()
    {
        return new Uri(Path.GetDirectoryName(typeof(AppContext).Assembly.Location) + "/").AbsoluteUri;
    }

    /// <summary>
    /// Whether the program is logged in to the TV service.
    /// </summary>
    public bool IsLoggedIn()
    {
        return Service.Client.LoggedIn;
    }

    /// <summary>
    /// Logs in again with the login and password that the settings dialog saved.
    /// </summary>
    public bool LogIn()
    {
        try
        {
            string encrypted = Settings.GetString(Module.c(60508, 59145, 17), Module.c(26788, 25382, 128), null);
            string password = CryptoLibrary.CryptoHelper.Decrypt<AesCryptoServiceProvider>(encrypted, Environment.MachineName, Module.c(40587, 44256, 2));
            return Service.Client.Login(Settings.GetString(Module.c(21701, 23997, 142), Module.c(9667, 9398, 81), null), password);
        }
        catch (Exception)
        {
            return false;
        }
    }
}
