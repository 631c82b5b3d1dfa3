/*
 * Shows the application's settings in a five-tab Windows Forms dialog and saves them.
 * ConfigurationForm_Load reads each value from AppContext.Settings into the controls and decrypts
 * the stored password. okButton_Click writes the values back with the same arguments used to read
 * them, encrypts the password, and then closes the form. While the form is open, TextChanged and
 * KeyPress handlers keep the numeric boxes within limits and untick the certificate option when
 * its file is missing. The profile buttons change context.Profiles and save it after each change,
 * and the static IsBusy flag is true from Load until FormClosed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

/// <summary>
/// Settings dialog bound to one AppContext, whose profile list and login are used by the profile
/// buttons and by okButton_Click.
/// </summary>
public class ConfigurationForm : Form
{
    #region Initialization
    /// <summary>
    /// Shared by every instance: set true in ConfigurationForm_Load and false in
    /// ConfigurationForm_FormClosed, so it reports whether a configuration form is currently
    /// showing.
    /// </summary>
    private static bool isBusy;
    public static bool IsBusy { get { return isBusy; } private set { isBusy = value; } }
    /// <summary>
    /// Lookup from a text box's Name to a validation case in ValidatedBox_TextChanged, built once
    /// on first use and then shared by all instances.
    /// </summary>
    private static Dictionary<string, int> nameCodes;
    /// <summary>
    /// Reset to false at the end of password loading, so only edits the user makes afterwards
    /// decide whether okButton_Click tries to log in.
    /// </summary>
    private bool passwordChanged;
    /// <summary>
    /// Values loaded in ConfigurationForm_Load, which ValidatedBox_TextChanged writes back into a
    /// box when its text is rejected.
    /// </summary>
    private int fallbackPort, enginePort, apiPort, sourcePort;
    private readonly AppContext context;
    private System.ComponentModel.IContainer components;

    private Button cancelButton;
    private Button okButton;
    private TabControl tabControl;
    private TabPage accountTab;
    private TextBox passwordBox;
    private TextBox addressBox;
    private Label passwordLabel;
    private Label addressLabel;
    private TabPage storageTab;
    private CheckBox storageOptionCheckBox;
    private TextBox cacheLimitBox;
    private TextBox directoryBox;
    private Label cacheLimitLabel;
    private Button browseDirectoryButton;
    private Label directoryLabel;
    private TabPage serverTab;
    private TextBox serverPortBox;
    private Label serverPortLabel;
    private TabPage connectionTab;
    private Button removeProfileButton;
    private Button addProfileButton;
    private Button editProfileButton;
    private ComboBox profileComboBox;
    private Label profileLabel;
    private TextBox localPortBox;
    private TextBox certificateBox;
    private TextBox sourcePortBox;
    private TextBox apiPortBox;
    private TextBox enginePortBox;
    private Label localPortLabel;
    private Button browseCertificateButton;
    private CheckBox certificateCheckBox;
    private Label sourcePortLabel;
    private Label apiPortLabel;
    private Label enginePortLabel;
    private TabPage advancedTab;
    private TextBox extraBox;
    private Label extraLabel;
    private Label languageLabel;
    private ComboBox languageComboBox;
    private TextBox identifierBox;
    private Label identifierLabel;
    private Label bufferLabel;
    private NumericUpDown bufferNumeric;
    private NumericUpDown factorNumeric;
    private Label factorLabel;

    /// <summary>
    /// InitializeComponent runs first, and context is used only by the event handlers it wires up.
    /// </summary>
    public ConfigurationForm(AppContext context)
    {
        InitializeComponent();
        this.context = context;
    }

    /// <summary>
    /// Fills captions first, then fills each control from AppContext.Settings. Setting a box's Text
    /// here already fires its TextChanged validation.
    /// </summary>
    private void ConfigurationForm_Load(object sender, EventArgs e)
    {
        Text = AppContext.Texts[Module.c(49228, 51225, 117)];
        accountTab.Text = Module.c(19311, 19193, 25);
        storageTab.Text = AppContext.Texts[Module.c(65178, 66989, 73)];
        addressLabel.Text = AppContext.Texts[Module.c(33962, 33706, 185)];
        passwordLabel.Text = AppContext.Texts[Module.c(5907, 7974, 153)];
        serverPortLabel.Text = AppContext.Texts[Module.c(40207, 40197, 143)];
        directoryLabel.Text = AppContext.Texts[Module.c(71341, 73046, 46)];
        apiPortLabel.Text = AppContext.Texts[Module.c(43616, 43756, 57)];
        sourcePortLabel.Text = AppContext.Texts[Module.c(9072, 8757, 57)];
        enginePortLabel.Text = AppContext.Texts[Module.c(70218, 70440, 142)];
        certificateCheckBox.Text = AppContext.Texts[Module.c(619, 808, 126)];
        cacheLimitLabel.Text = Module.c(63244, 64876, 26);
        localPortLabel.Text = AppContext.Texts[Module.c(44011, 44278, 10)];

        addressBox.Text = AppContext.Settings.GetString(Module.c(21701, 23997, 142), Module.c(9667, 9398, 81), Module.c(48013, 47489, 85));
        serverPortBox.Text = AppContext.Settings.GetInt(Module.c(70383, 73765, 175), Module.c(70141, 74054, 28), 8081).ToString();

        string password = string.Empty;
        try
        {
            string encrypted = AppContext.Settings.GetString(Module.c(60508, 59145, 17), Module.c(26788, 25382, 128), Module.c(17671, 17026, 203));
            // The machine name and the third argument must match the Encrypt call in
            // okButton_Click. Any exception here falls into the empty catch and leaves password
            // empty, which takes the branch below.
            password = CryptoLibrary.CryptoHelper.Decrypt<AesCryptoServiceProvider>(encrypted, Environment.MachineName, Module.c(40587, 44256, 2));
        }
        catch
        {
        }
        if (string.IsNullOrEmpty(password))
        {
            password = Module.c(9617, 8850, 198);
            AppContext.Settings.GetString(Module.c(51449, 52949, 94), Module.c(42711, 45374, 141), Module.c(21277, 21731, 149));
        }
        // Assigning Text raises passwordBox_TextChanged and sets passwordChanged, so the next line
        // clears it again; otherwise every OK would call context.LogIn().
        passwordBox.Text = password;
        passwordChanged = false;

        cancelButton.Text = AppContext.Texts[Module.c(41607, 42260, 41)];
        okButton.Text = AppContext.Texts[Module.c(19273, 19457, 226)];
        IsBusy = true;

        // LocalPath turns the file URI built from AppContext.FolderUri() into a plain filesystem
        // path for display.
        directoryBox.Text = AppContext.Settings.GetString(Module.c(17788, 19825, 10), Module.c(33040, 37042, 119), new Uri(string.Concat(AppContext.FolderUri(), Module.c(71180, 73835, 0))).LocalPath);

        // Kept in a field before the box is filled, so a rejected engine port can be restored from
        // it; for example, 4212 when nothing else is stored.
        enginePort = AppContext.Settings.GetInt(Module.c(1506, 1373, 132), Module.c(62034, 63978, 148), 4212);
        enginePortBox.Text = enginePort.ToString();
        apiPort = AppContext.Settings.GetInt(Module.c(60529, 58266, 165), Module.c(23669, 21433, 19), 5000);
        apiPortBox.Text = apiPort.ToString();
        sourcePort = AppContext.Settings.GetInt(Module.c(1192, 3065, 183), Module.c(9507, 11345, 145), 0);
        sourcePortBox.Text = sourcePort.ToString();

        string certificate = AppContext.Settings.GetString(Module.c(49189, 53210, 182), Module.c(48946, 52706, 254), null);
        // With no certificate path, the option is forced off and the stored checkbox value is not
        // read at all.
        if (string.IsNullOrEmpty(certificate))
        {
            certificateCheckBox.Checked = false;
        }
        else
        {
            certificateBox.Text = certificate;
            certificateCheckBox.Checked = AppContext.Settings.GetBool(Module.c(65772, 69961, 173), Module.c(45012, 49222, 104), false);
        }

        localPortBox.Text = AppContext.Settings.GetInt(Module.c(3095, 1112, 0), Module.c(38813, 38329, 217), 5554).ToString();

        if (context != null)
            profileComboBox.Items.AddRange(context.Profiles.All().Select(profile => profile.Name).ToArray());

        // Without a login, the whole profile row is disabled, though the names were already added
        // to the list above.
        if (!context.IsLoggedIn())
        {
            profileLabel.Enabled = false;
            profileComboBox.Enabled = false;
            addProfileButton.Enabled = false;
            editProfileButton.Enabled = false;
            removeProfileButton.Enabled = false;
        }

        cacheLimitBox.Text = AppContext.Settings.GetInt(Module.c(24235, 28446, 112), Module.c(34568, 34142, 211), 60).ToString();
        factorNumeric.Text = AppContext.Settings.GetString(Module.c(54206, 57448, 52), Module.c(65595, 68844, 182), Module.c(38667, 37215, 93));
        bufferNumeric.Text = AppContext.Settings.GetString(Module.c(40889, 44212, 137), Module.c(43539, 42597, 147), Module.c(64185, 62942, 135));
        // A fresh Guid is offered each time no identifier is stored; it becomes permanent only
        // once okButton_Click saves identifierBox.
        identifierBox.Text = AppContext.Settings.GetString(Module.c(47048, 46328, 44), Module.c(40664, 43569, 131), Guid.NewGuid().ToString());

        // The dictionary is bound through a BindingSource, so each item is a KeyValuePair<string,
        // string>; okButton_Click relies on this when it casts SelectedItem.
        var bindingSource = new BindingSource();
        Dictionary<string, string> languages = LanguageCatalog.Languages();
        bindingSource.DataSource = languages;
        languageComboBox.DataSource = bindingSource;
        languageComboBox.DisplayMember = Module.c(19167, 17957, 68);
        languageComboBox.ValueMember = Module.c(32973, 35430, 125);
        string language = AppContext.Settings.GetString(Module.c(18167, 17950, 107), Module.c(1515, 1749, 118), Module.c(17543, 19929, 58));
        // Selects the stored language if the catalogue contains it, and otherwise the fixed
        // fallback key.
        languageComboBox.SelectedItem = languages.ContainsKey(language)
            ? languages.First(pair => pair.Key == language)
            : languages.First(pair => pair.Key == Module.c(17177, 24302, 0));

        extraBox.Text = AppContext.Settings.GetString(Module.c(68124, 66311, 25), Module.c(46159, 48279, 100), Module.c(34221, 36516, 163));
        storageOptionCheckBox.Checked = AppContext.Settings.GetBool(Module.c(289, 3776, 49), Module.c(29201, 31627, 215), true);
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
        Close();
    }
    /// <summary>
    /// Save all changes
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
        // An empty address is replaced before saving, so the address is never stored empty.
        if (addressBox.Text == string.Empty)
            addressBox.Text = Module.c(42681, 42301, 244);
        // The password is written on every OK, even when unchanged, re-encrypted with the same
        // machine-name arguments that ConfigurationForm_Load decrypts with.
        AppContext.Settings.Set(Module.c(60508, 59145, 17), Module.c(26788, 25382, 128), CryptoLibrary.CryptoHelper.Encrypt<AesCryptoServiceProvider>(passwordBox.Text, Environment.MachineName, Module.c(40587, 44256, 2)));
        AppContext.Settings.Set(Module.c(21701, 23997, 142), Module.c(9667, 9398, 81), addressBox.Text);
        AppContext.Settings.Set(Module.c(70383, 73765, 175), Module.c(70141, 74054, 28), serverPortBox.Text);
        AppContext.Settings.Set(Module.c(17788, 19825, 10), Module.c(33040, 37042, 119), directoryBox.Text);
        AppContext.Settings.Set(Module.c(1506, 1373, 132), Module.c(62034, 63978, 148), enginePortBox.Text);
        AppContext.Settings.Set(Module.c(1192, 3065, 183), Module.c(9507, 11345, 145), sourcePortBox.Text);
        AppContext.Settings.Set(Module.c(60529, 58266, 165), Module.c(23669, 21433, 19), apiPortBox.Text);
        // Booleans are stored as their ToString text, which ConfigurationForm_Load reads back with
        // GetBool.
        AppContext.Settings.Set(Module.c(65772, 69961, 173), Module.c(45012, 49222, 104), certificateCheckBox.Checked.ToString());
        AppContext.Settings.Set(Module.c(49189, 53210, 182), Module.c(48946, 52706, 254), certificateBox.Text);
        AppContext.Settings.Set(Module.c(24235, 28446, 112), Module.c(34568, 34142, 211), cacheLimitBox.Text);
        AppContext.Settings.Set(Module.c(54206, 57448, 52), Module.c(65595, 68844, 182), factorNumeric.Text);
        AppContext.Settings.Set(Module.c(40889, 44212, 137), Module.c(43539, 42597, 147), bufferNumeric.Text);
        AppContext.Settings.Set(Module.c(47048, 46328, 44), Module.c(40664, 43569, 131), identifierBox.Text);
        AppContext.Settings.Set(Module.c(3095, 1112, 0), Module.c(38813, 38329, 217), localPortBox.Text);
        // The cast holds because the combo box's data source is the language dictionary, so the
        // selected item is a KeyValuePair.
        var language = (KeyValuePair<string, string>)languageComboBox.SelectedItem;
        AppContext.Settings.Set(Module.c(18167, 17950, 107), Module.c(1515, 1749, 118), language.Key);
        AppContext.Settings.Set(Module.c(68124, 66311, 25), Module.c(46159, 48279, 100), extraBox.Text);
        AppContext.Settings.Set(Module.c(289, 3776, 49), Module.c(29201, 31627, 215), storageOptionCheckBox.Checked.ToString());

        // With a changed password, the form closes only when context.LogIn() returns true. Otherwise
        // it stays open.
        if (passwordChanged)
        {
            // All settings are already written at this point, so a failed login keeps the form
            // open but does not undo the saved values.
            if (context.LogIn())
            {
                Close();
                return;
            }
        }
        else
            Close();
    }

    /// <summary>
    /// Clears the shared flag however the form closes, whether by OK, Cancel, or the window's close
    /// box.
    /// </summary>
    private void ConfigurationForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        IsBusy = false;
    }

    /// <summary>
    /// Backspace (code 8) and characters that char.IsNumber accepts pass through; any other key is
    /// replaced by the null character. For example, '7' is kept and 'a' becomes 0.
    /// </summary>
    private void NumericBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (!char.IsNumber(e.KeyChar) && (e.KeyChar != 8))
            e.KeyChar = (char)0;
    }

    /// <summary>
    /// Looks up the sender's Name in nameCodes and runs the matching check; boxes whose Name is not
    /// a key are left alone.
    /// </summary>
    private void ValidatedBox_TextChanged(object sender, EventArgs e)
    {
        var box = sender as TextBox;
        if (box == null)
            return;
        string name = box.Name;
        if (name == null)
            return;
        if (nameCodes == null)
        {
            // The seven entries map box names to cases 0–6; certificateBox's Name, for instance,
            // is set from the same call as entry 6.
            var codes = new Dictionary<string, int>(7);
            codes.Add(Module.c(55114, 55566, 41), 0);
            codes.Add(Module.c(69615, 66075, 196), 1);
            codes.Add(Module.c(2018, 1544, 166), 2);
            codes.Add(Module.c(27944, 32366, 119), 3);
            codes.Add(Module.c(29364, 25332, 19), 4);
            codes.Add(Module.c(46531, 47126, 147), 5);
            codes.Add(Module.c(59724, 64237, 4), 6);
            nameCodes = codes;
        }
        int code;
        if (!nameCodes.TryGetValue(name, out code))
            return;
        int value;
        switch (code)
        {
            // Rejects text that does not parse or exceeds 65534. For example, "70000" fits the
            // five-character limit and parses, but is replaced by the stored value; writing Text
            // fires this handler again, and the replacement then passes.
            case 0:
                if (!int.TryParse(box.Text, out value) || value > 65534 || box.Text == Module.c(18756, 17904, 90))
                    box.Text = fallbackPort.ToString();
                break;
            case 1:
                if (!int.TryParse(box.Text, out value) || value > 65534 || box.Text == Module.c(71469, 71552, 249))
                    box.Text = enginePort.ToString();
                break;
            case 2:
                // Same rule as the port cases, but with a ceiling of 60000.
                if (!int.TryParse(box.Text, out value) || value > 60000 || box.Text == Module.c(65254, 69532, 10))
                    box.Text = Module.c(45482, 48581, 62);
                break;
            // Only emptiness is checked here, because the box allows up to ten digits and any
            // value is otherwise kept.
            case 3:
                if (String.IsNullOrEmpty(box.Text))
                    box.Text = sourcePort.ToString();
                break;
            // Validates and resets cacheLimitBox directly instead of using the sender.
            case 4:
                if (!int.TryParse(cacheLimitBox.Text, out value) || value > 65534 || cacheLimitBox.Text == Module.c(46637, 47405, 133))
                    cacheLimitBox.Text = Module.c(28123, 32998, 212);
                break;
            case 5:
                if (!int.TryParse(box.Text, out value) || value > 65534 || box.Text == Module.c(30071, 31077, 1))
                    box.Text = Module.c(37573, 40006, 75);
                break;
            case 6:
                // Only unticks the certificate option and leaves the path text as typed.
                if (box.Text == Module.c(663, 5675, 129) || !File.Exists(box.Text))
                    certificateCheckBox.Checked = false;
                break;
        }
    }

    private void browseDirectoryButton_Click(object sender, EventArgs e)
    {
        // The using block disposes the dialog, and the path changes only on OK.
        using (var browser = new FolderBrowserDialog())
            if (browser.ShowDialog() == DialogResult.OK)
                directoryBox.Text = browser.SelectedPath;
    }

    private void passwordBox_TextChanged(object sender, EventArgs e)
    {
        passwordChanged = true;
    }

    private void sourcePortLabel_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Unticking here fires CheckedChanged again, but Checked is then false, so the handler returns
    /// without another message.
    /// </summary>
    private void certificateCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (certificateCheckBox.Checked && !File.Exists(certificateBox.Text))
        {
            MessageBox.Show(Module.c(23210, 20003, 199));
            certificateCheckBox.Checked = false;
        }
    }

    private void browseCertificateButton_Click(object sender, EventArgs e)
    {
        using (FileDialog browser = new OpenFileDialog() { Filter = Module.c(65313, 70295, 189) })
        {
            if (browser.ShowDialog() == DialogResult.OK)
            {
                certificateBox.Text = browser.FileName;
                // Setting Checked runs certificateCheckBox_CheckedChanged, which checks again that
                // the chosen file exists.
                certificateCheckBox.Checked = true;
            }
        }
    }

    private void editProfileButton_Click(object sender, EventArgs e)
    {
        // Matches on the displayed text, so if two profiles share a name, the first one is edited.
        var proxySettings = (from node in context.Profiles.All() where node.Name == profileComboBox.Text select node).FirstOrDefault();

        if (proxySettings == null)
        {
            MessageBox.Show(Module.c(32428, 37359, 51), Module.c(58417, 63553, 137), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        var settingsDialog = new SettingsForm(proxySettings);

        // Closed fires before ShowDialog returns, so the profiles are saved before the dialog is
        // disposed on the next lines.
        settingsDialog.Closed += delegate
        {
            if (settingsDialog.DialogResult == DialogResult.OK)
                context.Profiles.Save();
        };
        settingsDialog.ShowDialog();
        settingsDialog.Dispose();
    }

    private void addProfileButton_Click(object sender, EventArgs e)
    {
        // The entry is created with a fixed name and joins context.Profiles only if SettingsForm
        // closes with OK; a cancelled entry is simply dropped.
        var proxySettings = new ProfileEntry(Module.c(49612, 54749, 144));
        var settingsDialog = new SettingsForm(proxySettings);

        settingsDialog.Closed += delegate
        {
            if (settingsDialog.DialogResult == DialogResult.OK)
            {
                context.Profiles.Add(proxySettings);
                context.Profiles.Save();
                // The name is read after the dialog, so the list shows the name as edited, and it
                // becomes the selection.
                profileComboBox.Items.Add(proxySettings.Name);
                profileComboBox.SelectedItem = proxySettings.Name;
            }
        };
        settingsDialog.ShowDialog();
        settingsDialog.Dispose();
    }

    private void removeProfileButton_Click(object sender, EventArgs e)
    {
        // When nothing is selected, SelectedItem is null, no profile matches, and the error
        // message is shown instead.
        var proxySettings = (from node in context.Profiles.All() where node.Name == (string)profileComboBox.SelectedItem select node).FirstOrDefault();

        if (proxySettings == null)
        {
            MessageBox.Show(Module.c(48860, 53970, 207), Module.c(27281, 32114, 102), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        // Removed from the collection and saved before the list entry goes, so the file and the
        // list stay in step.
        context.Profiles.Remove(proxySettings);
        context.Profiles.Save();
        profileComboBox.Items.Remove(profileComboBox.SelectedItem);
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Standard Form disposal, which releases the designer's component container before the base
    /// form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }
    #endregion

    #region Designer
    /// <summary>
    /// Builds all controls with layout suspended, then wires the events: ValidatedBox_TextChanged
    /// goes to the port, cache limit and certificate boxes, and NumericBox_KeyPress to the numeric
    /// ones. BeginInit and EndInit on the two NumericUpDowns defer range checks, so setting Value
    /// 1900 works even though Maximum is assigned in the same block. AcceptButton and CancelButton
    /// map Enter and Esc to OK and Cancel.
    /// </summary>
    private void InitializeComponent()
    {
        cancelButton = new Button();
        okButton = new Button();
        connectionTab = new TabPage();
        removeProfileButton = new Button();
        addProfileButton = new Button();
        editProfileButton = new Button();
        profileComboBox = new ComboBox();
        profileLabel = new Label();
        localPortBox = new TextBox();
        certificateBox = new TextBox();
        sourcePortBox = new TextBox();
        apiPortBox = new TextBox();
        enginePortBox = new TextBox();
        localPortLabel = new Label();
        browseCertificateButton = new Button();
        certificateCheckBox = new CheckBox();
        sourcePortLabel = new Label();
        apiPortLabel = new Label();
        enginePortLabel = new Label();
        serverTab = new TabPage();
        serverPortBox = new TextBox();
        serverPortLabel = new Label();
        storageTab = new TabPage();
        cacheLimitBox = new TextBox();
        directoryBox = new TextBox();
        cacheLimitLabel = new Label();
        browseDirectoryButton = new Button();
        directoryLabel = new Label();
        accountTab = new TabPage();
        passwordBox = new TextBox();
        addressBox = new TextBox();
        passwordLabel = new Label();
        addressLabel = new Label();
        tabControl = new TabControl();
        advancedTab = new TabPage();
        extraBox = new TextBox();
        extraLabel = new Label();
        languageLabel = new Label();
        languageComboBox = new ComboBox();
        identifierBox = new TextBox();
        identifierLabel = new Label();
        bufferLabel = new Label();
        bufferNumeric = new NumericUpDown();
        factorNumeric = new NumericUpDown();
        factorLabel = new Label();
        storageOptionCheckBox = new CheckBox();
        connectionTab.SuspendLayout();
        serverTab.SuspendLayout();
        storageTab.SuspendLayout();
        accountTab.SuspendLayout();
        tabControl.SuspendLayout();
        advancedTab.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)bufferNumeric).BeginInit();
        ((System.ComponentModel.ISupportInitialize)factorNumeric).BeginInit();
        SuspendLayout();
        // cancelButton
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(198, 233);
        cancelButton.Name = Module.c(3020, 8264, 206);
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 5;
        cancelButton.Text = Module.c(4477, 1152, 39);
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += new EventHandler(cancelButton_Click);
        // okButton
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(12, 233);
        okButton.Name = Module.c(70722, 67792, 18);
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 4;
        okButton.Text = Module.c(21715, 18272, 222);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(okButton_Click);
        // connectionTab
        connectionTab.Controls.Add(removeProfileButton);
        connectionTab.Controls.Add(addProfileButton);
        connectionTab.Controls.Add(editProfileButton);
        connectionTab.Controls.Add(profileComboBox);
        connectionTab.Controls.Add(profileLabel);
        connectionTab.Controls.Add(localPortBox);
        connectionTab.Controls.Add(certificateBox);
        connectionTab.Controls.Add(sourcePortBox);
        connectionTab.Controls.Add(apiPortBox);
        connectionTab.Controls.Add(enginePortBox);
        connectionTab.Controls.Add(localPortLabel);
        connectionTab.Controls.Add(browseCertificateButton);
        connectionTab.Controls.Add(certificateCheckBox);
        connectionTab.Controls.Add(sourcePortLabel);
        connectionTab.Controls.Add(apiPortLabel);
        connectionTab.Controls.Add(enginePortLabel);
        connectionTab.Location = new Point(4, 22);
        connectionTab.Name = Module.c(54810, 51826, 16);
        connectionTab.Padding = new Padding(3);
        connectionTab.Size = new Size(278, 205);
        connectionTab.TabIndex = 3;
        connectionTab.Text = Module.c(72293, 69404, 8);
        connectionTab.UseVisualStyleBackColor = true;
        // removeProfileButton
        removeProfileButton.BackgroundImage = ImageResources.RemoveBitmap;
        removeProfileButton.BackgroundImageLayout = ImageLayout.Stretch;
        removeProfileButton.Location = new Point(251, 105);
        removeProfileButton.Name = Module.c(59448, 64598, 161);
        removeProfileButton.Size = new Size(24, 24);
        removeProfileButton.TabIndex = 15;
        removeProfileButton.UseVisualStyleBackColor = true;
        removeProfileButton.Click += new EventHandler(removeProfileButton_Click);
        // addProfileButton
        addProfileButton.BackgroundImage = ImageResources.AddBitmap;
        addProfileButton.BackgroundImageLayout = ImageLayout.Stretch;
        addProfileButton.Location = new Point(227, 105);
        addProfileButton.Name = Module.c(2473, 7090, 215);
        addProfileButton.Size = new Size(24, 24);
        addProfileButton.TabIndex = 14;
        addProfileButton.UseVisualStyleBackColor = true;
        addProfileButton.Click += new EventHandler(addProfileButton_Click);
        // editProfileButton
        editProfileButton.BackgroundImage = ImageResources.EditBitmap;
        editProfileButton.BackgroundImageLayout = ImageLayout.Stretch;
        editProfileButton.Location = new Point(203, 105);
        editProfileButton.Name = Module.c(39424, 36660, 7);
        editProfileButton.Size = new Size(24, 24);
        editProfileButton.TabIndex = 13;
        editProfileButton.UseVisualStyleBackColor = true;
        editProfileButton.Click += new EventHandler(editProfileButton_Click);
        // profileComboBox
        profileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        profileComboBox.FormattingEnabled = true;
        profileComboBox.Location = new Point(105, 107);
        profileComboBox.Name = Module.c(27847, 32790, 231);
        profileComboBox.Size = new Size(97, 21);
        profileComboBox.TabIndex = 12;
        // profileLabel
        profileLabel.AutoSize = true;
        profileLabel.Location = new Point(3, 109);
        profileLabel.Name = Module.c(28439, 25041, 104);
        profileLabel.Size = new Size(104, 13);
        profileLabel.TabIndex = 11;
        profileLabel.Text = Module.c(37817, 34126, 112);
        // localPortBox
        localPortBox.Location = new Point(97, 28);
        localPortBox.MaxLength = 5;
        localPortBox.Name = Module.c(37430, 34798, 194);
        localPortBox.Size = new Size(70, 20);
        localPortBox.TabIndex = 10;
        // certificateBox
        certificateBox.Location = new Point(11, 179);
        certificateBox.Name = Module.c(59724, 64237, 4);
        certificateBox.Size = new Size(216, 20);
        certificateBox.TabIndex = 7;
        certificateBox.TextChanged += new EventHandler(ValidatedBox_TextChanged);
        // sourcePortBox
        sourcePortBox.Location = new Point(97, 80);
        sourcePortBox.MaxLength = 10;
        sourcePortBox.Name = Module.c(27944, 32366, 119);
        sourcePortBox.Size = new Size(70, 20);
        sourcePortBox.TabIndex = 5;
        sourcePortBox.TextChanged += new EventHandler(ValidatedBox_TextChanged);
        sourcePortBox.KeyPress += new KeyPressEventHandler(NumericBox_KeyPress);
        // apiPortBox
        apiPortBox.Location = new Point(97, 54);
        apiPortBox.MaxLength = 5;
        apiPortBox.Name = Module.c(67113, 72538, 142);
        apiPortBox.Size = new Size(70, 20);
        apiPortBox.TabIndex = 3;
        apiPortBox.TextChanged += new EventHandler(ValidatedBox_TextChanged);
        apiPortBox.KeyPress += new KeyPressEventHandler(NumericBox_KeyPress);
        // enginePortBox
        enginePortBox.Location = new Point(97, 3);
        enginePortBox.MaxLength = 5;
        enginePortBox.Name = Module.c(69615, 66075, 196);
        enginePortBox.Size = new Size(70, 20);
        enginePortBox.TabIndex = 1;
        enginePortBox.TextChanged += new EventHandler(ValidatedBox_TextChanged);
        enginePortBox.KeyPress += new KeyPressEventHandler(NumericBox_KeyPress);
        // localPortLabel
        localPortLabel.AutoSize = true;
        localPortLabel.Location = new Point(8, 31);
        localPortLabel.Name = Module.c(37667, 35114, 102);
        localPortLabel.Size = new Size(44, 13);
        localPortLabel.TabIndex = 9;
        localPortLabel.Text = Module.c(56507, 53013, 207);
        // browseCertificateButton
        browseCertificateButton.Location = new Point(228, 178);
        browseCertificateButton.Name = Module.c(4157, 442, 121);
        browseCertificateButton.Size = new Size(24, 22);
        browseCertificateButton.TabIndex = 8;
        browseCertificateButton.Text = Module.c(54038, 51430, 178);
        browseCertificateButton.UseVisualStyleBackColor = true;
        browseCertificateButton.Click += new EventHandler(browseCertificateButton_Click);
        // certificateCheckBox
        certificateCheckBox.AutoSize = true;
        certificateCheckBox.Location = new Point(11, 156);
        certificateCheckBox.Name = Module.c(37490, 35103, 97);
        certificateCheckBox.Size = new Size(60, 17);
        certificateCheckBox.TabIndex = 6;
        certificateCheckBox.Text = Module.c(28715, 25241, 32);
        certificateCheckBox.UseVisualStyleBackColor = true;
        certificateCheckBox.CheckedChanged += new EventHandler(certificateCheckBox_CheckedChanged);
        // sourcePortLabel
        sourcePortLabel.AutoSize = true;
        sourcePortLabel.Location = new Point(8, 83);
        sourcePortLabel.Name = Module.c(22919, 18912, 137);
        sourcePortLabel.Size = new Size(83, 13);
        sourcePortLabel.TabIndex = 4;
        sourcePortLabel.Text = Module.c(39567, 37075, 147);
        sourcePortLabel.Click += new EventHandler(sourcePortLabel_Click);
        // apiPortLabel
        apiPortLabel.AutoSize = true;
        apiPortLabel.Location = new Point(8, 57);
        apiPortLabel.Name = Module.c(63435, 60138, 26);
        apiPortLabel.Size = new Size(57, 13);
        apiPortLabel.TabIndex = 2;
        apiPortLabel.Text = Module.c(40609, 46263, 70);
        // enginePortLabel
        enginePortLabel.AutoSize = true;
        enginePortLabel.Location = new Point(8, 6);
        enginePortLabel.Name = Module.c(5174, 1673, 246);
        enginePortLabel.Size = new Size(45, 13);
        enginePortLabel.TabIndex = 0;
        enginePortLabel.Text = Module.c(50941, 56293, 44);
        // serverTab
        serverTab.Controls.Add(serverPortBox);
        serverTab.Controls.Add(serverPortLabel);
        serverTab.Location = new Point(4, 22);
        serverTab.Name = Module.c(33819, 38606, 70);
        serverTab.Padding = new Padding(3);
        serverTab.Size = new Size(278, 205);
        serverTab.TabIndex = 2;
        serverTab.Text = Module.c(40635, 46673, 187);
        serverTab.UseVisualStyleBackColor = true;
        // serverPortBox
        serverPortBox.Location = new Point(76, 6);
        serverPortBox.MaxLength = 6;
        serverPortBox.Name = Module.c(41979, 46004, 37);
        serverPortBox.Size = new Size(51, 20);
        serverPortBox.TabIndex = 3;
        serverPortBox.TextChanged += new EventHandler(ValidatedBox_TextChanged);
        serverPortBox.KeyPress += new KeyPressEventHandler(NumericBox_KeyPress);
        // serverPortLabel
        serverPortLabel.AutoSize = true;
        serverPortLabel.Location = new Point(8, 9);
        serverPortLabel.Name = Module.c(1180, 5112, 201);
        serverPortLabel.Size = new Size(51, 13);
        serverPortLabel.TabIndex = 2;
        serverPortLabel.Text = Module.c(6229, 4168, 241);
        // storageTab
        storageTab.Controls.Add(storageOptionCheckBox);
        storageTab.Controls.Add(cacheLimitBox);
        storageTab.Controls.Add(directoryBox);
        storageTab.Controls.Add(cacheLimitLabel);
        storageTab.Controls.Add(browseDirectoryButton);
        storageTab.Controls.Add(directoryLabel);
        storageTab.Location = new Point(4, 22);
        storageTab.Name = Module.c(55215, 53185, 203);
        storageTab.Size = new Size(278, 205);
        storageTab.TabIndex = 1;
        storageTab.Text = Module.c(22352, 20091, 150);
        storageTab.UseVisualStyleBackColor = true;
        // cacheLimitBox
        cacheLimitBox.Location = new Point(157, 51);
        cacheLimitBox.MaxLength = 5;
        cacheLimitBox.Name = Module.c(29364, 25332, 19);
        cacheLimitBox.Size = new Size(70, 20);
        cacheLimitBox.TabIndex = 10;
        cacheLimitBox.TextChanged += new EventHandler(ValidatedBox_TextChanged);
        cacheLimitBox.KeyPress += new KeyPressEventHandler(NumericBox_KeyPress);
        // directoryBox
        directoryBox.Location = new Point(6, 25);
        directoryBox.Name = Module.c(10695, 14890, 236);
        directoryBox.Size = new Size(221, 20);
        directoryBox.TabIndex = 4;
        // cacheLimitLabel
        cacheLimitLabel.AutoSize = true;
        cacheLimitLabel.Location = new Point(3, 54);
        cacheLimitLabel.Name = Module.c(18573, 24455, 244);
        cacheLimitLabel.Size = new Size(58, 13);
        cacheLimitLabel.TabIndex = 9;
        cacheLimitLabel.Text = Module.c(19864, 23647, 107);
        // browseDirectoryButton
        browseDirectoryButton.Location = new Point(228, 24);
        browseDirectoryButton.Name = Module.c(35919, 40195, 206);
        browseDirectoryButton.Size = new Size(24, 22);
        browseDirectoryButton.TabIndex = 5;
        browseDirectoryButton.Text = Module.c(30263, 28422, 150);
        browseDirectoryButton.UseVisualStyleBackColor = true;
        browseDirectoryButton.Click += new EventHandler(browseDirectoryButton_Click);
        // directoryLabel
        directoryLabel.AutoSize = true;
        directoryLabel.Location = new Point(4, 8);
        directoryLabel.Name = Module.c(29924, 25542, 212);
        directoryLabel.Size = new Size(64, 13);
        directoryLabel.TabIndex = 3;
        directoryLabel.Text = Module.c(7224, 3371, 143);
        // accountTab
        accountTab.Controls.Add(passwordBox);
        accountTab.Controls.Add(addressBox);
        accountTab.Controls.Add(passwordLabel);
        accountTab.Controls.Add(addressLabel);
        accountTab.Location = new Point(4, 22);
        accountTab.Name = Module.c(13710, 9126, 205);
        accountTab.Padding = new Padding(3);
        accountTab.Size = new Size(278, 205);
        accountTab.TabIndex = 0;
        accountTab.Text = Module.c(25975, 29602, 173);
        accountTab.UseVisualStyleBackColor = true;
        // passwordBox
        passwordBox.Location = new Point(63, 29);
        passwordBox.Name = Module.c(64985, 71387, 32);
        passwordBox.PasswordChar = '*';
        passwordBox.Size = new Size(108, 20);
        passwordBox.TabIndex = 3;
        passwordBox.TextChanged += new EventHandler(passwordBox_TextChanged);
        // addressBox
        addressBox.Location = new Point(63, 3);
        addressBox.Name = Module.c(21298, 16801, 202);
        addressBox.Size = new Size(108, 20);
        addressBox.TabIndex = 2;
        // passwordLabel
        passwordLabel.AutoSize = true;
        passwordLabel.Location = new Point(8, 32);
        passwordLabel.Name = Module.c(43640, 47748, 252);
        passwordLabel.Size = new Size(35, 13);
        passwordLabel.TabIndex = 1;
        passwordLabel.Text = Module.c(3946, 2299, 242);
        // addressLabel
        addressLabel.AutoSize = true;
        addressLabel.Location = new Point(7, 7);
        addressLabel.Name = Module.c(362, 5864, 171);
        addressLabel.Size = new Size(35, 13);
        addressLabel.TabIndex = 0;
        addressLabel.Text = Module.c(5018, 1269, 252);
        // tabControl
        tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tabControl.Controls.Add(accountTab);
        tabControl.Controls.Add(storageTab);
        tabControl.Controls.Add(serverTab);
        tabControl.Controls.Add(connectionTab);
        tabControl.Controls.Add(advancedTab);
        tabControl.Location = new Point(0, 0);
        tabControl.Name = Module.c(-516, 5980, 232);
        tabControl.SelectedIndex = 0;
        tabControl.Size = new Size(286, 231);
        tabControl.TabIndex = 0;
        // advancedTab
        advancedTab.Controls.Add(extraBox);
        advancedTab.Controls.Add(extraLabel);
        advancedTab.Controls.Add(languageLabel);
        advancedTab.Controls.Add(languageComboBox);
        advancedTab.Controls.Add(identifierBox);
        advancedTab.Controls.Add(identifierLabel);
        advancedTab.Controls.Add(bufferLabel);
        advancedTab.Controls.Add(bufferNumeric);
        advancedTab.Controls.Add(factorNumeric);
        advancedTab.Controls.Add(factorLabel);
        advancedTab.Location = new Point(4, 22);
        advancedTab.Name = Module.c(61626, 59079, 82);
        advancedTab.Padding = new Padding(3);
        advancedTab.Size = new Size(278, 205);
        advancedTab.TabIndex = 4;
        advancedTab.Text = Module.c(10207, 15853, 183);
        advancedTab.UseVisualStyleBackColor = true;
        // extraBox
        extraBox.Location = new Point(68, 4);
        extraBox.Name = Module.c(23908, 19043, 7);
        extraBox.Size = new Size(201, 20);
        extraBox.TabIndex = 9;
        // extraLabel
        extraLabel.AutoSize = true;
        extraLabel.Location = new Point(5, 7);
        extraLabel.Name = Module.c(67487, 73859, 104);
        extraLabel.Size = new Size(51, 13);
        extraLabel.TabIndex = 8;
        extraLabel.Text = Module.c(30488, 28885, 249);
        // languageLabel
        languageLabel.AutoSize = true;
        languageLabel.Location = new Point(8, 111);
        languageLabel.Name = Module.c(27195, 31677, 134);
        languageLabel.Size = new Size(53, 13);
        languageLabel.TabIndex = 7;
        languageLabel.Text = Module.c(39657, 35694, 234);
        // languageComboBox
        languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        languageComboBox.Items.AddRange(new object[] { Module.c(59008, 65840, 246) });
        languageComboBox.Location = new Point(92, 108);
        languageComboBox.Name = Module.c(15773, 10732, 140);
        languageComboBox.Size = new Size(177, 21);
        languageComboBox.TabIndex = 6;
        // identifierBox
        identifierBox.Location = new Point(41, 82);
        identifierBox.Name = Module.c(10306, 16196, 120);
        identifierBox.Size = new Size(228, 20);
        identifierBox.TabIndex = 5;
        // identifierLabel
        identifierLabel.AutoSize = true;
        identifierLabel.Location = new Point(6, 85);
        identifierLabel.Name = Module.c(57844, 62731, 13);
        identifierLabel.Size = new Size(27, 13);
        identifierLabel.TabIndex = 4;
        identifierLabel.Text = Module.c(24311, 30771, 50);
        // bufferLabel
        bufferLabel.AutoSize = true;
        bufferLabel.Location = new Point(6, 58);
        bufferLabel.Name = Module.c(21660, 17057, 144);
        bufferLabel.Size = new Size(32, 13);
        bufferLabel.TabIndex = 3;
        bufferLabel.Text = Module.c(22659, 20045, 100);
        // bufferNumeric
        bufferNumeric.Location = new Point(194, 56);
        bufferNumeric.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
        bufferNumeric.Name = Module.c(25509, 29522, 145);
        bufferNumeric.Size = new Size(75, 20);
        bufferNumeric.TabIndex = 2;
        bufferNumeric.Value = new decimal(new int[] { 1900, 0, 0, 0 });
        // factorNumeric
        factorNumeric.Location = new Point(194, 29);
        factorNumeric.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        factorNumeric.Name = Module.c(47117, 41885, 19);
        factorNumeric.Size = new Size(75, 20);
        factorNumeric.TabIndex = 1;
        factorNumeric.Value = new decimal(new int[] { 127, 0, 0, 0 });
        // factorLabel
        factorLabel.AutoSize = true;
        factorLabel.Location = new Point(6, 31);
        factorLabel.Name = Module.c(25125, 32156, 186);
        factorLabel.Size = new Size(144, 13);
        factorLabel.TabIndex = 0;
        factorLabel.Text = Module.c(52390, 55296, 48);
        // storageOptionCheckBox
        storageOptionCheckBox.AutoSize = true;
        storageOptionCheckBox.Location = new Point(9, 90);
        storageOptionCheckBox.Name = Module.c(25357, 32334, 22);
        storageOptionCheckBox.Size = new Size(159, 17);
        storageOptionCheckBox.TabIndex = 11;
        storageOptionCheckBox.Text = Module.c(47210, 41998, 248);
        storageOptionCheckBox.UseVisualStyleBackColor = true;
        // ConfigurationForm
        AcceptButton = okButton;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(285, 261);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        Controls.Add(tabControl);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = Module.c(12429, 11160, 75);
        StartPosition = FormStartPosition.CenterScreen;
        Text = Module.c(64183, 59121, 164);
        FormClosed += new FormClosedEventHandler(ConfigurationForm_FormClosed);
        Load += new EventHandler(ConfigurationForm_Load);
        connectionTab.ResumeLayout(false);
        connectionTab.PerformLayout();
        serverTab.ResumeLayout(false);
        serverTab.PerformLayout();
        storageTab.ResumeLayout(false);
        storageTab.PerformLayout();
        accountTab.ResumeLayout(false);
        accountTab.PerformLayout();
        tabControl.ResumeLayout(false);
        advancedTab.ResumeLayout(false);
        advancedTab.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)bufferNumeric).EndInit();
        ((System.ComponentModel.ISupportInitialize)factorNumeric).EndInit();
        ResumeLayout(false);
    }
    #endregion
}
