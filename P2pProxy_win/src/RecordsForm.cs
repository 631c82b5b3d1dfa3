/*
 * Shows the recordings held by appContext.Service.Recordings in a grid, and lets the user add,
 * delete, lock or unlock, pause, start and stop them from toolbar buttons or the matching context
 * menu items. A Windows Forms timer calls RefreshRows about every 1.3 s. RefreshRows compares grid
 * rows with the collection by reference, removes and adds rows, then has UpdateRows rewrite every
 * row's cells. Through ReloadFields, the enabled state of the buttons and menu items is rewritten
 * too. New records come from ChannelGuideForm, whose EpgSelected event reaches Add; Add only puts
 * the record into the collection, and the next tick shows it. Cell edits flow back into the record
 * through OnChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TTVProxy;
using TTVProxy.TTVApi;

/// <summary>
/// Lists scheduled recordings and keeps the grid in step with the collection returned by
/// appContext.Service.Recordings.All(). Each row's Tag holds its Records instance, and cells are
/// always in the order status, name, start, end, which the index-based Cells access depends on.
/// </summary>
public class RecordsForm : Form
{
    /// <summary>
    /// This is a System.Windows.Forms.Timer, so Tick runs on the UI thread and never overlaps the
    /// click, edit or load handlers.
    /// </summary>
    private readonly Timer refreshTimer;
    /// <summary>
    /// Supplies the recordings collection and the login check, and is passed on to each
    /// ChannelGuideForm that AddRecord opens.
    /// </summary>
    private readonly AppContext appContext;
    /// <summary>
    /// Only the context menu is created with this container; the grid and buttons are released
    /// through the form's Controls when base.Dispose runs.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel toolbarPanel;
    private System.Windows.Forms.Button deleteButton;
    private System.Windows.Forms.Button addButton;
    private System.Windows.Forms.DataGridView recordsGrid;
    private System.Windows.Forms.ContextMenuStrip recordsMenu;
    private System.Windows.Forms.ToolStripMenuItem addMenuItem;
    private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toggleMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pauseMenuItem;
    private System.Windows.Forms.ToolStripMenuItem recordMenuItem;
    private System.Windows.Forms.ToolStripMenuItem stopMenuItem;
    private System.Windows.Forms.Button toggleButton;
    private System.Windows.Forms.Button recordButton;
    private System.Windows.Forms.Button pauseButton;
    private System.Windows.Forms.Button stopButton;
    /// <summary>
    /// These four columns are added to the grid in this order, giving status, name, start and end
    /// the cell indexes 0, 1, 2 and 3.
    /// </summary>
    private System.Windows.Forms.DataGridViewImageColumn statusColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn startColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn endColumn;

    /// <summary>
    /// Builds the controls first, because every assignment below writes to fields that
    /// InitializeComponent creates. It then replaces their images and captions and starts the
    /// timer; the grid is first filled in Load, not here.
    /// </summary>
    public RecordsForm(AppContext context)
    {
        InitializeComponent();

        appContext = context;

        Icon = ImageResources.RecordsIcon;
        addButton.BackgroundImage = ImageResources.MainIcon.ToBitmap();
        deleteButton.BackgroundImage = ImageResources.DeleteIcon.ToBitmap();

        toggleButton.Image = ImageResources.LockBitmap;
        pauseButton.Image = ImageResources.PauseBitmap;
        recordButton.Image = ImageResources.RecordBitmap;
        stopButton.Image = ImageResources.StopBitmap;

        addMenuItem.Image = ImageResources.MainIcon.ToBitmap();
        deleteMenuItem.Image = ImageResources.DeleteIcon.ToBitmap();
        toggleMenuItem.Image = ImageResources.LockBitmap;
        stopMenuItem.Image = ImageResources.StopBitmap;
        pauseMenuItem.Image = ImageResources.PauseBitmap;
        recordMenuItem.Image = ImageResources.RecordBitmap;

        toggleButton.Text = AppContext.Texts[Module.c(43236, 46364, 61)];
        pauseButton.Text = AppContext.Texts[Module.c(44152, 46977, 140)];
        recordButton.Text = AppContext.Texts[Module.c(10970, 13692, 160)];
        stopButton.Text = AppContext.Texts[Module.c(37636, 36267, 153)];
        addMenuItem.Text = AppContext.Texts[Module.c(20610, 19662, 191)];
        deleteMenuItem.Text = AppContext.Texts[Module.c(43292, 45905, 146)];
        toggleMenuItem.Text = AppContext.Texts[Module.c(62667, 61413, 185)];
        stopMenuItem.Text = AppContext.Texts[Module.c(28054, 30609, 74)];
        pauseMenuItem.Text = AppContext.Texts[Module.c(40987, 48411, 109)];
        recordMenuItem.Text = AppContext.Texts[Module.c(41249, 48112, 93)];
        // Unlike the other headers and captions, this one is assigned without a lookup in
        // AppContext.Texts.
        statusColumn.HeaderText = Module.c(8729, 16099, 160);
        nameColumn.HeaderText = AppContext.Texts[Module.c(15484, 9739, 152)];
        startColumn.HeaderText = AppContext.Texts[Module.c(3702, 3130, 79)];
        endColumn.HeaderText = AppContext.Texts[Module.c(25026, 32667, 135)];

        refreshTimer = new Timer();
        // 1273 ms, about 1.3 s between refreshes.
        refreshTimer.Interval = 1273;
        // Setting Enabled already starts a WinForms timer, so Start repeats it. Attaching Tick
        // afterwards still catches the first tick, because ticks arrive through the message loop
        // only after the constructor has returned.
        refreshTimer.Enabled = true;
        refreshTimer.Tick += RefreshRows;
        refreshTimer.Start();
    }

    /// <summary>
    /// Removes rows whose record is gone, adds rows for new records, then refreshes every remaining
    /// row.
    /// </summary>
    private void RefreshRows(object sender, EventArgs e)
    {
        List<DataGridViewRow> deleted;
        List<Records> added;
        lock (recordsGrid.Rows)
        {
            // Matches are collected into lists first because adding or removing rows while
            // enumerating Rows would break the enumeration. Tag is typed object, so the != below
            // compares references, and a record only counts as shown if this exact instance is on
            // a row.
            deleted = recordsGrid.Rows.Cast<DataGridViewRow>().Where(row => !appContext.Service.Recordings.All().Contains(row.Tag)).ToList();
            // All() is called again for every row tested in the first query, and once more here;
            // with 3 rows that is 4 calls per tick.
            added = appContext.Service.Recordings.All().Where(record => recordsGrid.Rows.Cast<DataGridViewRow>().All(row => row.Tag != record)).ToList();
        }
        foreach (var row in deleted)
        {
            DeleteRow(row);
        }

        foreach (var record in added)
        {
            AddRow(record);
        }

        // Rows just added by AddRow are rewritten here as well, in the same pass as the existing
        // ones.
        UpdateRows();
    }

    private void UpdateRows()
    {
        lock (recordsGrid.Rows)
        {
            // Each pass rewrites every cell of every row. ReloadFields sits inside the loop, so
            // with 5 rows and a current row it runs 5 times per tick, each time for that same
            // current row.
            foreach (DataGridViewRow row in recordsGrid.Rows)
            {
                Records cRecord = row.Tag as Records;
                // A row whose Tag is not a Records ends the whole pass. Rows after it keep their
                // old values, and the buttons are not reloaded for them.
                if (cRecord == null)
                    return;

                // Any status without its own case, Pending included, shows the pending image.
                switch (cRecord.Status)
                {
                    case RecordStatus.Stopped:
                        row.Cells[0].Value = ImageResources.StopBitmap;
                        break;
                    case RecordStatus.Paused:
                        row.Cells[0].Value = ImageResources.PauseBitmap;
                        break;
                    case RecordStatus.Lock:
                        row.Cells[0].Value = ImageResources.LockBitmap;
                        break;
                    case RecordStatus.Running:
                        row.Cells[0].Value = ImageResources.RecordBitmap;
                        break;
                    case RecordStatus.Online:
                        row.Cells[0].Value = ImageResources.OnlineBitmap;
                        break;
                    case RecordStatus.Ready:
                        row.Cells[0].Value = ImageResources.ReadyBitmap;
                        break;
                    default:
                        row.Cells[0].Value = ImageResources.PendingBitmap;
                        break;
                }

                row.Cells[1].Value = cRecord.Name;
                row.Cells[2].Value = cRecord.Start.ToString();
                row.Cells[3].Value = cRecord.End.ToString();

                // Runs on every tick so the buttons and menu items follow status changes made
                // outside this form. The nested lock taken by ReloadFields is the same monitor,
                // which is reentrant, so it does not deadlock.
                if (recordsGrid.CurrentRow != null)
                    ReloadFields(null, new DataGridViewCellEventArgs(recordsGrid.CurrentCell.ColumnIndex, recordsGrid.CurrentCell.RowIndex));
            }
        }
    }

    private void AddRow(Records record)
    {
        // The row's Tag is the record instance itself, which is what the reference checks in
        // RefreshRows compare against.
        var row = new DataGridViewRow { Tag = record };

        // Cells are added in column order; the index used for each Value must match its position.
        row.Cells.Add(new DataGridViewImageCell());
        switch (record.Status)
        {
            case RecordStatus.Stopped:
                row.Cells[0].Value = ImageResources.StopBitmap;
                break;
            case RecordStatus.Paused:
                row.Cells[0].Value = ImageResources.PauseBitmap;
                break;
            case RecordStatus.Lock:
                row.Cells[0].Value = ImageResources.LockBitmap;
                break;
            case RecordStatus.Running:
                row.Cells[0].Value = ImageResources.RecordBitmap;
                break;
            case RecordStatus.Online:
                row.Cells[0].Value = ImageResources.OnlineBitmap;
                break;
            default:
                row.Cells[0].Value = ImageResources.PendingBitmap;
                break;
        }

        row.Cells.Add(new DataGridViewTextBoxCell());
        row.Cells[1].Value = record.Name;

        row.Cells.Add(new DataGridViewTextBoxCell());
        row.Cells[2].Value = record.Start.ToString();

        row.Cells.Add(new DataGridViewTextBoxCell());
        // Every added row sets this column format again, to the same value each time.
        recordsGrid.Columns[2].DefaultCellStyle.Format = Module.c(25025, 32694, 206);

        row.Cells[3].Value = record.End.ToString();
        recordsGrid.Columns[3].DefaultCellStyle.Format = Module.c(20969, 20473, 111);
      
        lock (recordsGrid.Rows)
        {
            recordsGrid.Rows.Add(row);
        }
    }

    private void DeleteRow(DataGridViewRow row)
    {
        lock (recordsGrid.Rows)
        {
            recordsGrid.Rows.Remove(row);
        }
    }

    /// <summary>
    /// Opens a new, non-modal guide on each click; the programme chosen there arrives later through
    /// EpgSelected in Add. Nothing here keeps a reference to the guide.
    /// </summary>
    private void AddRecord(object sender, EventArgs e)
    {
        ChannelGuideForm guide = new ChannelGuideForm(appContext);
        guide.EpgSelected += new ChannelGuideForm.EpgSelectedHandler(Add);
        guide.Show();
    }

    /// <summary>
    /// Only adds the record to the collection. Its row appears on the next RefreshRows, which finds
    /// that this instance is not yet on any row. The name is formatted from the programme name, and
    /// the times come straight from the Epg.
    /// </summary>
    private void Add(Epg aEpg, Channel aChannel)
    {
        string recordPrefix = Module.c(45647, 44890, 213);
        int recordNumber = appContext.Service.Recordings.NextNumber();
        // The key is the prefix followed by the number from NextNumber(); the Guid in Id is what
        // DeleteRecord passes to Recordings.Remove.
        Records record = new Records(recordPrefix + recordNumber, appContext.Service.Recordings.Folder())
        {
            Name = string.Format(Module.c(67901, 70326, 90), aEpg.name),
            Id = Guid.NewGuid().ToString(),
            Start = aEpg.StartTime,
            End = aEpg.EndTime,
            Status = RecordStatus.Pending,
            TorrentId = aChannel.GetId()
        };

        appContext.Service.Recordings.Add(record);
    }

    /// <summary>
    /// Removes the record from the collection by Id and drops its row at once. The next RefreshRows
    /// therefore finds neither a stale row nor a missing one.
    /// </summary>
    private void DeleteRecord(object sender, EventArgs e)
    {
        if (recordsGrid.CurrentRow != null)
        {
            var rRecord = recordsGrid.CurrentRow.Tag as Records;
            if (rRecord != null)
                appContext.Service.Recordings.Remove(rRecord.Id);

            // The row is removed at once, even when its Tag is not a Records.
            DeleteRow(recordsGrid.CurrentRow);
        }
    }

    /// <summary>
    /// Handles RowEnter and is also called directly by other handlers; of its arguments, only
    /// e.RowIndex is used. Example: a Running record turns toggle off, pause on, record off and
    /// stop on. A Paused record turns toggle off, pause off, record on and stop on.
    /// </summary>
    private void ReloadFields(object sender, DataGridViewCellEventArgs e)
    {   
        lock (recordsGrid.Rows)
        {
            DataGridViewRow rCurrentRow = recordsGrid.Rows[e.RowIndex];
            Records rRecord = (Records)rCurrentRow.Tag;
            if (rRecord == null)
                return;

            // Toggle only applies to Lock and Pending; Pause needs a status other than Pending,
            // Lock, Stopped or Paused; Record needs one other than Pending, Stopped or Running;
            // Stop needs one other than Pending, Lock or Stopped. Each menu item is shown only
            // when its button is enabled.
            toggleButton.Enabled = rRecord.Status == RecordStatus.Lock || rRecord.Status == RecordStatus.Pending;
            // The image shows the state a click would move to: a Pending record shows the lock
            // image, and a Lock record shows the pending image.
            toggleButton.Image = rRecord.Status == RecordStatus.Pending ? ImageResources.LockBitmap : ImageResources.PendingBitmap;
            toggleButton.Text = rRecord.Status != RecordStatus.Pending ? AppContext.Texts[Module.c(15920, 23756, 224)] :
            AppContext.Texts[Module.c(51957, 55208, 128)];
            toggleMenuItem.Enabled = rRecord.Status == RecordStatus.Lock || rRecord.Status == RecordStatus.Pending;
            toggleMenuItem.Image = rRecord.Status == RecordStatus.Pending ? ImageResources.LockBitmap : ImageResources.PendingBitmap;
            toggleMenuItem.Text = rRecord.Status == RecordStatus.Pending ? AppContext.Texts[Module.c(57487, 64252, 158)] :
            AppContext.Texts[Module.c(60360, 63098, 236)];
            toggleMenuItem.Visible = toggleButton.Enabled;
            pauseButton.Enabled = rRecord.Status != RecordStatus.Pending && rRecord.Status != RecordStatus.Lock && rRecord.Status != RecordStatus.Stopped && rRecord.Status != RecordStatus.Paused;
            pauseMenuItem.Visible = pauseMenuItem.Enabled = pauseButton.Enabled;
            recordButton.Enabled = rRecord.Status != RecordStatus.Pending && rRecord.Status != RecordStatus.Stopped && rRecord.Status != RecordStatus.Running;
            recordMenuItem.Visible = recordMenuItem.Enabled = recordButton.Enabled;
            stopButton.Enabled = rRecord.Status != RecordStatus.Pending && rRecord.Status != RecordStatus.Lock && rRecord.Status != RecordStatus.Stopped;
            stopMenuItem.Visible = stopMenuItem.Enabled = stopButton.Enabled;
        }
    }

    /// <summary>
    /// Handles Load. Without a login it shows a message and closes without filling the grid; the
    /// posted Close raises FormClosed, and OnClose then stops the timer.
    /// </summary>
    private void RecordsForm_Load(object sender, EventArgs e)
    {
        if (!appContext.IsLoggedIn())
        {
            MessageBox.Show(Module.c(61975, 61519, 253));
            // Close is posted rather than called so the form closes after Load has returned, not
            // from inside it.
            BeginInvoke(new Action(Close));
            return;
        }

        // Fills the grid once at load, so it does not stay empty until the first tick about 1.3 s
        // later.
        RefreshRows(sender, e);
    }

    /// <summary>
    /// Wired to Opened, so it runs once the menu is already showing. Only Enabled is cleared here;
    /// Visible keeps whatever the last ReloadFields set.
    /// </summary>
    private void OnOpening(object sender, EventArgs e)
    {
        // Only clears the menu when no row is current; otherwise the state set by ReloadFields is
        // kept.
        if (recordsGrid.CurrentRow == null)
        {
            toggleMenuItem.Enabled = false;
            stopMenuItem.Enabled = false;
            pauseMenuItem.Enabled = false;
            recordMenuItem.Enabled = false;
        }
    }

    /// <summary>
    /// Serves both toggleButton and toggleMenuItem. After flipping the status, it sets the status
    /// cell and the toggle captions at once rather than waiting for the tick. ReloadFields then
    /// recomputes every button, writing the toggle image and text once more. Example: a Pending
    /// record becomes Lock, its cell shows the lock image, and the toggle shows the pending image.
    /// </summary>
    private void OnPending(object sender, EventArgs e)
    {
        if (recordsGrid.CurrentRow != null)
        {
            Records rRecord = recordsGrid.CurrentRow.Tag as Records;
            if (rRecord == null)
                return;

            // Pending becomes Lock and every other status becomes Pending; the button is only
            // enabled for these two states.
            rRecord.Status = rRecord.Status == RecordStatus.Pending ? RecordStatus.Lock : RecordStatus.Pending;
            recordsGrid.CurrentRow.Cells[0].Value = rRecord.Status == RecordStatus.Pending ? ImageResources.PendingBitmap : ImageResources.LockBitmap;
            toggleButton.Image = rRecord.Status == RecordStatus.Pending ? ImageResources.LockBitmap : ImageResources.PendingBitmap;
            toggleButton.Text = rRecord.Status != RecordStatus.Pending ?
            AppContext.Texts[Module.c(9555, 15726, 216)] :
            AppContext.Texts[Module.c(23632, 17998, 99)];
            toggleMenuItem.Image = rRecord.Status == RecordStatus.Pending ? ImageResources.LockBitmap : ImageResources.PendingBitmap;
            toggleMenuItem.Text = rRecord.Status != RecordStatus.Pending ? AppContext.Texts[Module.c(304, 6564, 132)] :
            AppContext.Texts[Module.c(21216, 20493, 90)];

            ReloadFields(sender, new DataGridViewCellEventArgs(
                recordsGrid.CurrentCell.ColumnIndex, recordsGrid.CurrentCell.RowIndex));
        }
    }

    /// <summary>
    /// The actual work is left to Records.Pause; any status change it makes reaches the grid and
    /// buttons on the next tick.
    /// </summary>
    private void OnPause(object sender, EventArgs e)
    {
        if (recordsGrid.CurrentRow != null)
        {
            Records rRecord = (Records)recordsGrid.CurrentRow.Tag;
            rRecord.Pause();
        }
    }

    private void OnRecord(object sender, EventArgs e)
    {
        if (recordsGrid.CurrentRow == null) return;

        Records rRecord = recordsGrid.CurrentRow.Tag as Records;
        if (rRecord == null)
            return;

        // The buttons are refreshed for Online before Record() is called; any status Record() sets
        // afterwards appears on the next tick.
        rRecord.Status = RecordStatus.Online;
        ReloadFields(this, new DataGridViewCellEventArgs(recordsGrid.CurrentCell.ColumnIndex, recordsGrid.CurrentCell.RowIndex));
        rRecord.Record();
    }

    /// <summary>
    /// Follows the same pattern as pause: Records.Stop does the work, and the timer refreshes the
    /// row and buttons afterwards.
    /// </summary>
    private void OnStop(object sender, EventArgs e)
    {
        if (recordsGrid.CurrentRow != null)
        {
            var rRecord = recordsGrid.CurrentRow.Tag as Records;
            if (rRecord == null)
                return;

            rRecord.Stop();
        }
    }

    /// <summary>
    /// Handles CellEndEdit for any column, so editing only the name still reparses both time cells.
    /// Example: start 10:00 and end 09:00 fails the rStart &gt; rEnd check. Both cells then revert
    /// to the record's times, and the record goes back to Pending.
    /// </summary>
    private void OnChanged(object sender, DataGridViewCellEventArgs e)
    {
        if (recordsGrid.CurrentRow != null)
        {
            Records rRecord = (Records)recordsGrid.CurrentRow.Tag;
            if (rRecord != null)
            {
                DateTime rStart;
                bool rStartParse = DateTime.TryParse((string)recordsGrid.CurrentRow.Cells[2].Value, out rStart);

                DateTime rEnd;
                bool rEndParse = DateTime.TryParse((string)recordsGrid.CurrentRow.Cells[3].Value, out rEnd);

                // Both cells must parse, and start may equal end but not come after it. Parsing
                // uses the current culture, the same one ToString used to fill the cells, so
                // unedited values round-trip.
                if (!rStartParse || !rEndParse || rStart > rEnd)
                {
                    string message = AppContext.Texts[Module.c(68953, 70895, 250)];
                    string caption = AppContext.Texts[Module.c(20786, 20725, 190)];
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // Rejected input puts both time cells back to the record's times and the record
                    // back to Pending.
                    rStart = rRecord.Start;
                    rEnd = rRecord.End;

                    recordsGrid.CurrentRow.Cells[2].Value = rStart.ToString();
                    recordsGrid.CurrentRow.Cells[3].Value = rEnd.ToString();
                    
                    rRecord.Status = RecordStatus.Pending;
                    recordsGrid.CurrentRow.Cells[0].Value = ImageResources.PendingBitmap;

                    ReloadFields(sender, new DataGridViewCellEventArgs(recordsGrid.CurrentCell.ColumnIndex, recordsGrid.CurrentCell.RowIndex));
                }

                // The name is written back whether or not the times were accepted.
                rRecord.Name = (string) recordsGrid.CurrentRow.Cells[1].Value;
                // On rejection, rStart and rEnd were already reset to the record's own times, so
                // these assignments leave Start and End unchanged.
                rRecord.Start = rStart;
                rRecord.End = rEnd;
            }
        }
    }

    private void OnClose(object sender, FormClosedEventArgs e)
    {
        // The timer was not created through components, so Dispose below would never reach it and
        // it must be stopped and disposed here.
        refreshTimer.Stop();
        refreshTimer.Dispose();
    }

    /// <summary>
    /// components holds only the context menu. The grid, panel and buttons are disposed by
    /// base.Dispose, as children of the form.
    /// </summary>
    protected override void Dispose(bool rDispose)
    {
        if (rDispose && (components != null))
            components.Dispose();

        base.Dispose(rDispose);
    }

    /// <summary>
    /// Creates, lays out and wires every control: each toolbar button and its menu item call the
    /// same handler. CellEndEdit goes to OnChanged, RowEnter to ReloadFields, Opened to OnOpening,
    /// and Load and FormClosed to RecordsForm_Load and OnClose. Captions assigned here are
    /// overwritten by the constructor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle startCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle endCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        this.toolbarPanel = new System.Windows.Forms.Panel();
        this.recordButton = new System.Windows.Forms.Button();
        this.pauseButton = new System.Windows.Forms.Button();
        this.stopButton = new System.Windows.Forms.Button();
        this.toggleButton = new System.Windows.Forms.Button();
        this.deleteButton = new System.Windows.Forms.Button();
        this.addButton = new System.Windows.Forms.Button();
        this.recordsGrid = new System.Windows.Forms.DataGridView();
        this.recordsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toggleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.pauseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.recordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.stopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.statusColumn = new System.Windows.Forms.DataGridViewImageColumn();
        this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.startColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.endColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.toolbarPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.recordsGrid)).BeginInit();
        this.recordsMenu.SuspendLayout();
        this.SuspendLayout();

        this.toolbarPanel.Controls.Add(this.recordButton);
        this.toolbarPanel.Controls.Add(this.pauseButton);
        this.toolbarPanel.Controls.Add(this.stopButton);
        this.toolbarPanel.Controls.Add(this.toggleButton);
        this.toolbarPanel.Controls.Add(this.deleteButton);
        this.toolbarPanel.Controls.Add(this.addButton);
        this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
        this.toolbarPanel.Name = Module.c(54829, 50565, 185);
        this.toolbarPanel.Size = new System.Drawing.Size(579, 31);
        this.toolbarPanel.TabIndex = 0;

        this.recordButton.FlatAppearance.BorderSize = 0;
        this.recordButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
        this.recordButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.recordButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.recordButton.Location = new System.Drawing.Point(453, 0);
        this.recordButton.Name = Module.c(66895, 73034, 80);
        this.recordButton.Size = new System.Drawing.Size(120, 32);
        this.recordButton.TabIndex = 5;
        this.recordButton.Text = Module.c(60090, 62140, 226);
        this.recordButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.recordButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.recordButton.UseVisualStyleBackColor = true;
        this.recordButton.Click += OnRecord;

        this.pauseButton.FlatAppearance.BorderSize = 0;
        this.pauseButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
        this.pauseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.pauseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.pauseButton.Location = new System.Drawing.Point(329, 0);
        this.pauseButton.Name = Module.c(46459, 44196, 65);
        this.pauseButton.Size = new System.Drawing.Size(120, 32);
        this.pauseButton.TabIndex = 4;
        this.pauseButton.Text = Module.c(24107, 32279, 136);
        this.pauseButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.pauseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.pauseButton.UseVisualStyleBackColor = true;
        this.pauseButton.Click += OnPause;

        this.stopButton.FlatAppearance.BorderSize = 0;
        this.stopButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
        this.stopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.stopButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.stopButton.Location = new System.Drawing.Point(205, 0);
        this.stopButton.Name = Module.c(48941, 57088, 22);
        this.stopButton.Size = new System.Drawing.Size(120, 32);
        this.stopButton.TabIndex = 3;
        this.stopButton.Text = Module.c(61184, 61186, 27);
        this.stopButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.stopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.stopButton.UseVisualStyleBackColor = true;
        this.stopButton.Click += OnStop;

        this.toggleButton.FlatAppearance.BorderSize = 0;
        this.toggleButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
        this.toggleButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.toggleButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toggleButton.Location = new System.Drawing.Point(82, 0);
        this.toggleButton.Name = Module.c(50035, 55824, 251);
        this.toggleButton.Size = new System.Drawing.Size(120, 32);
        this.toggleButton.TabIndex = 2;
        this.toggleButton.Text = Module.c(65238, 73094, 244);
        this.toggleButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.toggleButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.toggleButton.UseVisualStyleBackColor = true;
        this.toggleButton.Click += OnPending;

        this.deleteButton.FlatAppearance.BorderSize = 0;
        this.deleteButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
        this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.deleteButton.Location = new System.Drawing.Point(44, 0);
        this.deleteButton.Name = Module.c(29521, 27104, 206);
        this.deleteButton.Size = new System.Drawing.Size(32, 32);
        this.deleteButton.TabIndex = 1;
        this.deleteButton.UseVisualStyleBackColor = true;
        this.deleteButton.Click += DeleteRecord;

        this.addButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.addButton.FlatAppearance.BorderSize = 0;
        this.addButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
        this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.addButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.addButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
        this.addButton.Location = new System.Drawing.Point(3, 0);
        this.addButton.Name = Module.c(54744, 50886, 198);
        this.addButton.Size = new System.Drawing.Size(32, 32);
        this.addButton.TabIndex = 0;
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += AddRecord;

        this.recordsGrid.AllowUserToAddRows = false;
        this.recordsGrid.AllowUserToDeleteRows = false;
        this.recordsGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
        this.recordsGrid.ColumnHeadersHeight = 21;
        this.recordsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.recordsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.statusColumn,
            this.nameColumn,
            this.startColumn,
            this.endColumn});
        this.recordsGrid.ContextMenuStrip = this.recordsMenu;
        this.recordsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.recordsGrid.Location = new System.Drawing.Point(0, 31);
        this.recordsGrid.Name = Module.c(51834, 54001, 165);
        this.recordsGrid.RowHeadersVisible = false;
        this.recordsGrid.RowHeadersWidth = 15;
        this.recordsGrid.RowTemplate.Height = 20;
        this.recordsGrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.recordsGrid.ShowCellErrors = false;
        this.recordsGrid.ShowEditingIcon = false;
        this.recordsGrid.ShowRowErrors = false;
        this.recordsGrid.Size = new System.Drawing.Size(579, 230);
        this.recordsGrid.TabIndex = 1;
        this.recordsGrid.CellEndEdit += OnChanged;
        this.recordsGrid.RowEnter += ReloadFields;

        this.recordsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addMenuItem,
            this.deleteMenuItem,
            this.toggleMenuItem,
            this.pauseMenuItem,
            this.recordMenuItem,
            this.stopMenuItem});
        this.recordsMenu.Name = Module.c(50616, 54988, 185);
        this.recordsMenu.Size = new System.Drawing.Size(154, 136);
        this.recordsMenu.Opened += OnOpening;

        this.addMenuItem.Name = Module.c(61198, 60999, 57);
        this.addMenuItem.Size = new System.Drawing.Size(153, 22);
        this.addMenuItem.Text = Module.c(21837, 19307, 189);
        this.addMenuItem.Click += AddRecord;

        this.deleteMenuItem.Name = Module.c(47342, 43057, 68);
        this.deleteMenuItem.Size = new System.Drawing.Size(153, 22);
        this.deleteMenuItem.Text = Module.c(42535, 46807, 53);
        this.deleteMenuItem.Click += DeleteRecord;

        this.toggleMenuItem.Name = Module.c(71451, 67758, 243);
        this.toggleMenuItem.Size = new System.Drawing.Size(153, 22);
        this.toggleMenuItem.Text = Module.c(28951, 28301, 42);
        this.toggleMenuItem.Click += OnPending;

        this.pauseMenuItem.Name = Module.c(67071, 71520, 135);
        this.pauseMenuItem.Size = new System.Drawing.Size(153, 22);
        this.pauseMenuItem.Text = Module.c(35155, 38671, 109);
        this.pauseMenuItem.Click += OnPause;

        this.recordMenuItem.Name = Module.c(26142, 30559, 149);
        this.recordMenuItem.Size = new System.Drawing.Size(153, 22);
        this.recordMenuItem.Text = Module.c(15365, 8715, 126);
        this.recordMenuItem.Click += OnRecord;

        this.stopMenuItem.Name = Module.c(15598, 8921, 10);
        this.stopMenuItem.Size = new System.Drawing.Size(153, 22);
        this.stopMenuItem.Text = Module.c(1128067271, 5607, 8);
        this.stopMenuItem.Click += OnStop;

        this.statusColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.statusColumn.HeaderText = Module.c(18880, 21569, 173);
        this.statusColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
        this.statusColumn.Name = Module.c(70561, 68667, 177);
        this.statusColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.statusColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        this.statusColumn.Width = 32;

        this.nameColumn.HeaderText = Module.c(5644, 2187, 58);
        this.nameColumn.Name = Module.c(72219, 66719, 93);
        this.nameColumn.Width = 235;

        startCellStyle.NullValue = null;
        this.startColumn.DefaultCellStyle = startCellStyle;
        this.startColumn.HeaderText = Module.c(68336, 70493, 108);
        this.startColumn.Name = Module.c(64673, 58087, 54);
        this.startColumn.Width = 150;

        endCellStyle.NullValue = null;
        this.endColumn.DefaultCellStyle = endCellStyle;
        this.endColumn.HeaderText = Module.c(72335, 66740, 209);
        this.endColumn.Name = Module.c(38327, 35063, 106);
        this.endColumn.Width = 150;

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(579, 261);
        this.Controls.Add(this.recordsGrid);
        this.Controls.Add(this.toolbarPanel);
        this.MinimumSize = new System.Drawing.Size(595, 300);
        this.Name = Module.c(43798, 46115, 116);
        this.Text = Module.c(5444, 2458, 137);

        this.FormClosed += OnClose;
        this.Load += RecordsForm_Load;
        this.toolbarPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.recordsGrid)).EndInit();
        this.recordsMenu.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
