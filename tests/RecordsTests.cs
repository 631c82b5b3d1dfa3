/*
 * Covers scheduled recordings end to end against the TvService fixture. A programme picked in the
 * channel guide becomes a pending record shown in the records grid. The Records object writes a
 * stream into a file, pauses, resumes and stops. A pending record starts and stops on its own
 * schedule while a locked one is left alone. The records window rejects a bad edit and closes
 * itself when no one is logged in. The form tests run inside Ui.Run and reach private handlers
 * through Ui.Call by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TTVProxy;
using TTVProxy.TTVApi;
using Xunit;

/// <summary>
/// xUnit does not run tests of one named collection in parallel, which matters because they share
/// the service, the settings and the recordings store.
/// </summary>
[Collection("TV service")]
public class RecordsTests
{
    private readonly TvService service;

    public RecordsTests(TvService service)
    {
        this.service = service;
    }

    [Fact]
    public void AProgrammePickedInTheGuideIsListedToggledAndDeleted()
    {
        Ui.Run(() =>
        {
            AppContext context = service.LoggedIn();
            var records = new RecordsForm(context);
            records.Show();
            Ui.Get<Button>(records, "addButton").PerformClick();
            var guide = Application.OpenForms.OfType<ChannelGuideForm>().Single();
            var tree = Ui.Get<TreeView>(guide, "channelTree");
            // This is the first channel of the second group; its programme node at index 1 is the
            // one that gets scheduled.
            TreeNode channel = tree.Nodes[1].Nodes[0];
            // The first double-click on the channel fills in its programme nodes; the second, on a
            // programme, picks that programme, and the records form must turn it into a single
            // pending record.
            ServiceTests.DoubleClick(tree, channel);
            ServiceTests.DoubleClick(tree, channel.Nodes[1]);
            guide.Close();

            Records record = context.Service.Recordings.All().Single();
            var epg = (Epg)channel.Nodes[1].Tag;
            Assert.Equal(RecordStatus.Pending, record.Status);
            Assert.Equal(new[] { epg.StartTime, epg.EndTime }, new[] { record.Start, record.End });
            // The record carries the torrent id of the chosen channel from the test service's
            // data.
            Assert.Equal("match3", record.TorrentId);

            var grid = Ui.Get<DataGridView>(records, "recordsGrid");
            Assert.True(Ui.Pump(() => grid.Rows.Count == 1));
            Assert.Same(record, grid.Rows[0].Tag);
            grid.CurrentCell = null;
            Ui.Call(records, "OnOpening", records, EventArgs.Empty);
            grid.CurrentCell = grid.Rows[0].Cells[1];
            // The toggle switches the status from Pending to Lock and back again; while the record
            // is locked, the record menu item must be enabled.
            Ui.Get<Button>(records, "toggleButton").PerformClick();
            Assert.Equal(RecordStatus.Lock, record.Status);
            Assert.True(Ui.Get<ToolStripMenuItem>(records, "recordMenuItem").Enabled);
            Ui.Get<Button>(records, "toggleButton").PerformClick();
            Assert.Equal(RecordStatus.Pending, record.Status);

            Ui.Get<Button>(records, "deleteButton").PerformClick();
            Assert.Empty(context.Service.Recordings.All());
            Assert.Equal(0, grid.Rows.Count);
            records.Close();
        });
    }

    [Fact]
    public void RecordWritesTheStreamPauseHaltsItRecordResumesAndStopEnds()
    {
        service.LoggedIn();
        // A fresh folder for each run keeps files left by earlier runs out of the size checks.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        var record = new Records("record1", folder) { TorrentId = "news1" };
        string file = Path.Combine(folder, "record1");
        Func<long> size = () => File.Exists(file) ? new FileInfo(file).Length : 0;

        // Waits 300 ms for writing to settle, asserts that the size stays the same over a further
        // 500 ms, and returns that size.
        Func<long> halted = () =>
        {
            Thread.Sleep(300);
            long before = size();
            Thread.Sleep(500);
            Assert.Equal(before, size());
            return before;
        };

        Directory.CreateDirectory(folder);
        // The file already holds other text, and the final check needs it to start with the
        // stream, so Record must replace what was there.
        File.WriteAllText(file, "an earlier run's recording");
        record.Record();
        Assert.Equal(RecordStatus.Running, record.Status);
        Assert.True(Ui.Pump(() => size() > 8192));
        record.Pause();
        Assert.Equal(RecordStatus.Paused, record.Status);
        long paused = halted();

        record.Record();
        // Resuming must grow the file by more than 8192 bytes past the size it had while paused.
        Assert.True(Ui.Pump(() => size() > paused + 8192));
        record.Stop();
        Assert.Equal(RecordStatus.Stopped, record.Status);
        halted();
        // The test stream's bytes repeat the torrent id, so the file begins with at least two
        // copies of it.
        Assert.StartsWith("news1news1", File.ReadAllText(file));
    }

    [Fact]
    public void ThePendingRecordStartsAndStopsByItselfAndTheLockedOneWaits()
    {
        // The context is not logged in; the recordings store has to start and stop records by
        // itself.
        var records = new AppContext().Service.Recordings;
        // NextNumber keeps the two names distinct, so each record writes its own file; both
        // records cover the next four seconds on the same channel.
        var pending = new Records("pending" + records.NextNumber(), Path.GetTempPath()) { Id = "p", TorrentId = "world2", Status = RecordStatus.Pending, Start = DateTime.Now, End = DateTime.Now.AddSeconds(4) };
        var locked = new Records("locked" + records.NextNumber(), Path.GetTempPath()) { Id = "l", TorrentId = "world2", Status = RecordStatus.Lock, Start = pending.Start, End = pending.End };
        records.Add(pending);
        records.Add(locked);
        // The pending record must first reach Running within the given limit and then Stopped once
        // its End has passed, while the locked record keeps Lock throughout.
        Assert.True(Ui.Pump(() => pending.Status == RecordStatus.Running, 3));
        Assert.True(Ui.Pump(() => pending.Status == RecordStatus.Stopped));
        Assert.Equal(RecordStatus.Lock, locked.Status);
        // Both records are removed by Id so they do not remain in the store for other tests.
        records.Remove("p");
        records.Remove("l");
    }

    [Fact]
    public void AStartEditedPastItsEndIsRefusedAndReset()
    {
        Ui.Run(() =>
        {
            AppContext context = service.LoggedIn();
            var record = new Records("edited", Path.GetTempPath()) { Id = "e", Name = "Film", Status = RecordStatus.Lock, Start = DateTime.Now.AddHours(1), End = DateTime.Now.AddHours(2) };
            DateTime start = record.Start, end = record.End;
            context.Service.Recordings.Add(record);
            var records = new RecordsForm(context);
            records.Show();
            var grid = Ui.Get<DataGridView>(records, "recordsGrid");
            Assert.True(Ui.Pump(() => grid.Rows.Count == 1));
            grid.CurrentCell = grid.Rows[0].Cells[2];
            // The start is moved from one hour ahead to three hours ahead, which puts it past the
            // end two hours ahead.
            grid.Rows[0].Cells[2].Value = DateTime.Now.AddHours(3).ToString();
            Func<string> message = Ui.CloseMessageBox();
            // The change handler is called for column 2, row 0; it must show a message, restore
            // both times and set the status to Pending.
            Ui.Call(records, "OnChanged", grid, new DataGridViewCellEventArgs(2, 0));
            Assert.Equal(Module.c(68953, 70895, 250), message());
            Assert.Equal(RecordStatus.Pending, record.Status);
            Assert.Equal(new[] { start, end }, new[] { record.Start, record.End });
            records.Close();
            context.Service.Recordings.Remove("e");
        });
    }

    [Fact]
    public void WithoutALoginTheRecordsWindowSaysSoAndCloses()
    {
        Ui.Run(() =>
        {
            // Clearing this setting leaves the new context without a login, so the window must
            // show a message box and dispose itself.
            AppContext.Settings.Set(Module.c(60508, 59145, 17), Module.c(26788, 25382, 128), "");
            var context = new AppContext();
            Func<string> message = Ui.CloseMessageBox();
            var records = new RecordsForm(context);
            records.Show();
            Assert.True(Ui.Pump(() => records.IsDisposed));
            Assert.Equal(Module.c(61975, 61519, 253), message());
        });
    }
}
