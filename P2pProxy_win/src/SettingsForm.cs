/*
 * Edits a profile's name in a dialog. The change is written into the caller's ProfileEntry object
 * itself, so nothing reaches the profiles file until ProfileStore.Save runs. Enter acts as OK, and
 * Escape as Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The profile dialog: OK gives the profile the edited name, Cancel leaves it as it was.
/// </summary>
public class SettingsForm : Form
{
    private readonly ProfileEntry profile;
    private Label nameLabel;
    private TextBox nameBox;
    private Button okButton;
    private Button cancelButton;

    public SettingsForm(ProfileEntry entry)
    {
        InitializeComponent();
        profile = entry;
        nameBox.Text = entry.Name;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        profile.Name = nameBox.Text;
        DialogResult = DialogResult.OK;
    }

    private void InitializeComponent()
    {
        nameLabel = new Label();
        nameBox = new TextBox();
        okButton = new Button();
        cancelButton = new Button();
        SuspendLayout();
        // nameLabel
        nameLabel.AutoSize = true;
        nameLabel.Location = new Point(8, 11);
        nameLabel.Name = "nameLabel";
        nameLabel.Size = new Size(35, 13);
        nameLabel.TabIndex = 0;
        nameLabel.Text = "Name";
        // nameBox
        nameBox.Location = new Point(63, 8);
        nameBox.Name = "nameBox";
        nameBox.Size = new Size(180, 20);
        nameBox.TabIndex = 1;
        // okButton
        okButton.Location = new Point(12, 40);
        okButton.Name = "okButton";
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 2;
        okButton.Text = "OK";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(okButton_Click);
        // cancelButton
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(168, 40);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 3;
        cancelButton.Text = "Cancel";
        cancelButton.UseVisualStyleBackColor = true;
        // SettingsForm
        AcceptButton = okButton;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(255, 75);
        Controls.Add(nameLabel);
        Controls.Add(nameBox);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SettingsForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Profile";
        ResumeLayout(false);
        PerformLayout();
    }
}
