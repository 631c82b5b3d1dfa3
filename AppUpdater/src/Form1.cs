/*
 * Shows a download's progress as a percentage bar: the caller sets the total size first, then
 * reports each byte count through SetProgress, which stores it, rescales it to 0–100 and pumps
 * waiting window messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppUpdater
{
    /// <summary>
    /// The download's progress window. The download runs on the window's own thread, so each step
    /// paints the window itself.
    /// </summary>
    public class Form1 : Form
    {
        private ulong totalSize;
        private ulong progress;
        private ProgressBar progressBar;

        public Form1()
        {
            InitializeComponent();
        }

        public void SetTotalSize(ulong size)
        {
            totalSize = size;
        }

        public ulong GetProgress()
        {
            return progress;
        }

        public void SetProgress(ulong value)
        {
            progress = value;
            // Integer division scales bytes to percent, so 500 of 2000 bytes shows 25. A count
            // past the total is held at 100, and a zero total shows 0 instead of dividing by zero.
            progressBar.Value = totalSize == 0 ? 0 : (int)Math.Min(100, value * 100 / totalSize);
            Application.DoEvents();
        }

        private void InitializeComponent()
        {
            progressBar = new ProgressBar();
            SuspendLayout();
            progressBar.Location = new Point(12, 12);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(360, 23);
            progressBar.TabIndex = 0;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 47);
            Controls.Add(progressBar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Update";
            ResumeLayout(false);
        }
    }
}
