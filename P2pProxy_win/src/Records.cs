using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace TTVProxy
{
    public enum RecordStatus
    {
        Pending, Lock, Online, Running, Paused, Stopped, Ready
    }

    /// <summary>
    /// One recording: the first Record writes the engine's stream of TorrentId afresh to the file named
    /// by the key in the folder, Pause stops writing until the next Record, which appends, Stop ends it.
    /// </summary>
    public class Records
    {
        public string Name;
        public string Id;
        public DateTime Start;
        public DateTime End;
        public RecordStatus Status;
        public string TorrentId;
        private readonly string folder;
        private readonly string file;
        private WebRequest request;
        private WebRequest first;

        public Records(string key, string folder)
        {
            this.folder = folder;
            file = Path.Combine(folder, key);
        }

        public void Record()
        {
            lock (this)
            {
                Status = RecordStatus.Running;
                request?.Abort();
                request = WebRequest.Create("http://127.0.0.1:" + AppContext.Settings.GetInt(Module.c(1506, 1373, 132), Module.c(62034, 63978, 148), 4212) + "/content/" + TorrentId);
                first = first ?? request;
                new Thread(Write) { IsBackground = true }.Start(request);
            }
        }

        public void Pause()
        {
            Finish(RecordStatus.Paused);
        }

        public void Stop()
        {
            Finish(RecordStatus.Stopped);
        }

        private void Finish(RecordStatus status)
        {
            lock (this)
            {
                Status = status;
                request?.Abort();
                request = null;
            }
        }

        private void Write(object own)
        {
            try
            {
                Directory.CreateDirectory(folder);
                using (WebResponse response = ((WebRequest)own).GetResponse())
                using (var output = new FileStream(file, own == first ? FileMode.Create : FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                    response.GetResponseStream().CopyTo(output);
            }
            catch (Exception)
            {
                // Pause and Stop abort the request, which ends the copy here.
            }
            lock (this)
            {
                // A stream that ended or failed by itself stops the record.
                if (request == own)
                {
                    request = null;
                    Status = RecordStatus.Stopped;
                }
            }
        }
    }

    /// <summary>
    /// The recordings (AppContext.Service.Recordings): their folder, the list and the schedule,
    /// which starts each Pending record when its start comes and stops a running or paused one at
    /// its end.
    /// </summary>
    public class RecordsManager
    {
        private readonly List<Records> records = new List<Records>();
        private readonly Timer schedule;
        private int number;

        public RecordsManager()
        {
            schedule = new Timer(Schedule, null, 1000, 1000);
        }

        /// <summary>
        /// The records folder: the directory of the settings dialog.
        /// </summary>
        public string Folder()
        {
            return AppContext.Settings.GetString(Module.c(17788, 19825, 10), Module.c(33040, 37042, 119), new Uri(string.Concat(AppContext.FolderUri(), Module.c(71180, 73835, 0))).LocalPath);
        }

        /// <summary>
        /// The next record number.
        /// </summary>
        public int NextNumber()
        {
            return Interlocked.Increment(ref number);
        }

        public List<Records> All()
        {
            lock (records)
                return records.ToList();
        }

        public void Add(Records record)
        {
            lock (records)
                records.Add(record);
        }

        public void Remove(string id)
        {
            foreach (Records record in All().Where(record => record.Id == id))
            {
                record.Stop();
                lock (records)
                    records.Remove(record);
            }
        }

        private void Schedule(object state)
        {
            DateTime now = DateTime.Now;
            foreach (Records record in All())
            {
                if (record.Status == RecordStatus.Pending && record.Start <= now && now < record.End)
                    record.Record();
                else if ((record.Status == RecordStatus.Running || record.Status == RecordStatus.Paused) && now >= record.End)
                    record.Stop();
            }
        }
    }
}
