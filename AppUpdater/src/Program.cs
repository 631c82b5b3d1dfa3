using System;
using System.Linq;

namespace AppUpdater
{
    static class Program
    {
        /// <summary>
        /// Updates the program beside this one when the update server has a newer version; the
        /// argument "console" reports progress as lines instead of a window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var updater = new Updater.CUpdater(args.Contains("console"));
            if (updater.Check())
            {
                updater.DownloadUpd();
                updater.Update();
            }
        }
    }
}
