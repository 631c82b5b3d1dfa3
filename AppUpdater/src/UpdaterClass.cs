/*
 * Fetches the server's version string and the installed executable's file version, decides whether
 * the server's is newer, downloads an archive and unpacks it over the program's directory. The
 * constructor reads both versions, Check compares them, DownloadUpd writes the archive and Update
 * backs up the directory and extracts into it, so Update must run after DownloadUpd. The console
 * flag sends all feedback to console lines instead of a progress window or message box. On Windows
 * the archive lives in TemplDir, elsewhere in /tmp.
 */
using Ionic.Zip;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace Updater
{
    public class CUpdater
    {
        public readonly string NewVersion;
        public string[] SaveFiles;
        private string _temp;
        private AppUpdater.Form1 updForm;
        private string _updver;
        private string _curver;
        /// <summary>
        /// Set once by the constructor; when true no window is created and progress and errors go
        /// to the console.
        /// </summary>
        private bool _console;

        /// <summary>
        /// Drops dots and surrounding whitespace, so a trailing newline from the server is
        /// harmless, and compares the digits as integers: "1.2.3" against "1.2.4" gives 123 &lt;
        /// 124, so true. After a failed constructor both are "1" and the result is false.
        /// </summary>
        public bool Check()
        {
            _curver = _curver.Replace(".", "").Trim();
            _updver = _updver.Replace(".", "").Trim();
            int cur = int.Parse(_curver);
            int upd = int.Parse(_updver);
            return upd > cur;
        }

        /// <summary>
        /// The update server's base address; the environment variable P2PPROXY_UPDATE_URL points it
        /// elsewhere.
        /// </summary>
        public static string ServerUrl => Environment.GetEnvironmentVariable("P2PPROXY_UPDATE_URL") ?? "http://203.0.113.10:12345/distr/";

        public string ExeDir => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Resolved once and cached: the user-level TEMP variable, else the system temp path; if
        /// that lookup throws, a temp folder under the executable's directory is used and created
        /// when absent.
        /// </summary>
        public string TemplDir
        {
            get
            {
                if (string.IsNullOrEmpty(_temp))
                {
                    try
                    {
                        _temp = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) ?? Path.GetTempPath();
                    }
                    catch (Exception)
                    {
                        _temp = ExeDir + "/temp";
                        if (!Directory.Exists(_temp))
                        {
                            Directory.CreateDirectory(_temp);
                        }
                    }
                }
                return _temp;
            }
        }
        /// <summary>
        /// In window mode the form is shown before the request so its total can be set from
        /// ContentLength, clamped to 0 when the server reports -1 for an unknown length.
        /// </summary>
        public void DownloadUpd()
        {
            if (!_console)
            {
                updForm = new AppUpdater.Form1();
                updForm.Show();
            }
            WebRequest request = WebRequest.Create(ServerUrl + "P2pProxy.zip");
            using WebResponse response = request.GetResponse();
            if (!_console)
            {
                updForm.SetTotalSize((ulong)Math.Max(0, response.ContentLength));
            }
            using Stream dataStream = response.GetResponseStream();
            // Copies in chunks of up to 65535 bytes; each chunk advances the form's progress by
            // its size, or prints the running total in console mode.
            Byte[] buff = new byte[0xFFFF];
            using var fs =
                Environment.OSVersion.Platform == PlatformID.Win32NT
                    ? new FileStream(TemplDir + "/P2pProxy.zip", FileMode.Create, FileAccess.Write)
                    : new FileStream("/tmp/P2pProxy.zip", FileMode.Create, FileAccess.Write);
            int loaded = 0;

            if (dataStream != null)
            {
                int readed = dataStream.Read(buff, 0, buff.Length);
                while (readed > 0)
                {
                    fs.Write(buff, 0, readed);
                    loaded += readed;
                    if (!_console)
                    {
                        updForm.SetProgress(updForm.GetProgress() + (ulong)readed);
                    }
                    else
                    {
                        Console.WriteLine("Загрузка обновления: {0}/{1}", loaded, response.ContentLength);
                    }
                    readed = dataStream.Read(buff, 0, buff.Length);
                }
                fs.Close();
            }
            if (!_console)
            {
                updForm.Close();
            }
        }
        /// <summary>
        /// Extraction runs only if the backup step succeeded; a backup failure reports the error
        /// and returns.
        /// </summary>
        public void Update()
        {
            try
            {
                Directory.CreateDirectory(ExeDir + "/backup");
                // Uri.LocalPath normalizes the separators so this can match an entry from
                // Directory.GetDirectories, keeping the backup folder from being moved into
                // itself.
                var backupDir = new Uri(ExeDir + "/backup").LocalPath;
                foreach (var file in Directory.GetFiles(ExeDir))
                {
                    // Files are copied with overwrite, replacing an earlier backup; directories
                    // are moved, and a same-named backup folder is deleted first because
                    // Directory.Move fails when the target exists.
                    File.Copy(file, ExeDir + "/backup/" + Path.GetFileName(file), true);
                }
                foreach (var dir in Directory.GetDirectories(ExeDir))
                {
                    if (
                        dir.Equals(backupDir, StringComparison.OrdinalIgnoreCase)
                        )
                        continue;
                    if (Directory.Exists(ExeDir + "/backup/" + Path.GetFileName(dir)))
                    {
                        Directory.Delete(ExeDir + "/backup/" + Path.GetFileName(dir), true);
                    }
                    Directory.Move(dir, ExeDir + "/backup/" + Path.GetFileName(dir));
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
                return;
            }
            try
            {
                using var zip =
                    Environment.OSVersion.Platform == PlatformID.Win32NT
                        ? new ZipFile(TemplDir + "/P2pProxy.zip")
                        : new ZipFile("/tmp/P2pProxy.zip");
                zip.FlattenFoldersOnExtract = false;
                zip.ExtractProgress += zip_ExtractProgress;
                zip.ZipError += zip_ZipError;

                zip.TempFileFolder = TemplDir;
                Directory.SetCurrentDirectory(TemplDir);

                // Entry errors are skipped rather than thrown, and existing files are overwritten
                // without prompting.
                zip.ZipErrorAction = ZipErrorAction.Skip;
                zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                foreach (var e in zip)
                {
                    // This loop skips an entry whose resolved path falls outside the executable's
                    // directory, such as one named with "../", and also one whose existing file
                    // cannot be deleted.
                    if (!Path.GetFullPath(ExeDir + "/" + e.FileName).StartsWith(ExeDir + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (File.Exists(ExeDir + "/" + e.FileName))
                    {
                        try
                        {
                            File.Delete(ExeDir + "/" + e.FileName);
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                    e.Extract(ExeDir);
                }
                zip.ExtractAll(ExeDir, ExtractExistingFileAction.OverwriteSilently);
                zip.Dispose();
                GC.Collect();
                // The downloaded archive is removed only when extraction finished without an
                // exception.
                File.Delete(Environment.OSVersion.Platform == PlatformID.Win32NT ? TemplDir + "/P2pProxy.zip" : "/tmp/P2pProxy.zip");
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Exit code 1 lets a caller see that the update failed.
        /// </summary>
        private void ShowError(Exception e)
        {
            Environment.ExitCode = 1;
            if (_console)
                Console.WriteLine("Ошибка обновления: {0}", e.Message);
            else
                MessageBox.Show(e.Message, "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void zip_ZipError(object sender, ZipErrorEventArgs e)
        {
        }

        private void zip_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
        }
        /// <summary>
        /// Any failure fetching version.txt or reading the file version leaves both versions "1",
        /// so Check reports no update.
        /// </summary>
        public CUpdater(bool console = false)
        {
            try
            {
                _console = console;
                WebClient client = new WebClient();

                string newVerInfo = client.DownloadString(ServerUrl + "version.txt");
                _updver = newVerInfo;
                _curver = FileVersionInfo.GetVersionInfo(ExeDir + (console ? "/P2pProxy_console.exe" : "/P2pProxy_win.exe")).FileVersion;
            }
            catch (Exception)
            {
                _curver = "1";
                _updver = _curver;
            }
        }
    }

    public struct UpdFile
    {
        public string Name;
        public ulong Size;
        public ProcedureType Procedure;

        public enum ProcedureType
        {
            Unpack, Copy
        }
    }
}
