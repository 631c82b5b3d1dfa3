/*
 * Covers the configuration dialog and the helpers behind it. It checks that saved values show up
 * again in a new dialog, that ports and certificate paths are validated, and that profiles are
 * kept in profiles.txt. It also checks CryptoHelper round trips, language files under lang and the
 * ImageResources images. Folder is the program's own folder, so these tests write real
 * settings.ini, profiles.txt and lang files there and share them with the other tests in the
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Xunit;

[Collection("TV service")]
public class SettingsTests
{
    /// <summary>
    /// FolderUri returns a URI, and LocalPath turns it into a file-system path.
    /// </summary>
    private static readonly string Folder = new Uri(AppContext.FolderUri()).LocalPath;
    private readonly TvService service;

    public SettingsTests(TvService service)
    {
        this.service = service;
    }

    [Fact]
    public void OkSavesAndANewDialogShowsTheSavedValues()
    {
        // A file named xx.txt must exist under lang for the combo box to offer the key xx.
        Directory.CreateDirectory(Path.Combine(Folder, "lang"));
        File.WriteAllText(Path.Combine(Folder, "lang", "xx.txt"), "");
        Ui.Run(() =>
        {
            var context = new AppContext();
            var form = new ConfigurationForm(context);
            form.Show();
            Ui.Get<TextBox>(form, "apiPortBox").Text = "5123";
            Ui.Get<TextBox>(form, "directoryBox").Text = "/tmp/p2p-records";
            Ui.Get<TextBox>(form, "passwordBox").Text = "pass word";
            string identifier = Guid.NewGuid().ToString();
            Ui.Get<TextBox>(form, "identifierBox").Text = identifier;
            Ui.Get<NumericUpDown>(form, "bufferNumeric").Value = 2048;
            var languages = Ui.Get<ComboBox>(form, "languageComboBox");
            languages.SelectedItem = languages.Items.Cast<KeyValuePair<string, string>>().First(language => language.Key == "xx");
            Ui.Get<Button>(form, "okButton").PerformClick();
            form.Close();
            // IsBusy is static, so a dialog that stayed busy would affect every later dialog in
            // the process.
            Assert.False(ConfigurationForm.IsBusy);

            var again = new ConfigurationForm(context);
            again.Show();
            Assert.Equal("5123", Ui.Get<TextBox>(again, "apiPortBox").Text);
            Assert.Equal("/tmp/p2p-records", Ui.Get<TextBox>(again, "directoryBox").Text);
            Assert.Equal("pass word", Ui.Get<TextBox>(again, "passwordBox").Text);
            Assert.Equal(identifier, Ui.Get<TextBox>(again, "identifierBox").Text);
            Assert.Equal(2048, Ui.Get<NumericUpDown>(again, "bufferNumeric").Value);
            Assert.Equal("xx", ((KeyValuePair<string, string>)Ui.Get<ComboBox>(again, "languageComboBox").SelectedItem).Key);
            // The settings.ini line that starts with this key must differ from the typed password,
            // while the new dialog still shows the plain text.
            Assert.NotEqual("pass word", File.ReadAllText(Path.Combine(Folder, "settings.ini")).Split('\n').First(line => line.StartsWith(Module.c(60508, 59145, 17))));
            again.Close();
        });
    }

    [Fact]
    public void APortOverItsCeilingAndAMissingCertificateAreCaught()
    {
        Ui.Run(() =>
        {
            var form = new ConfigurationForm(new AppContext());
            form.Show();
            var enginePort = Ui.Get<TextBox>(form, "enginePortBox");
            string saved = enginePort.Text;
            // 70000 is above 65535, the highest TCP port, so the box must keep its earlier text.
            enginePort.Text = "70000";
            Assert.Equal(saved, enginePort.Text);

            // GetTempFileName creates an empty file, so this path exists and the box may be
            // checked; once the path points to a file that is not there, the box must uncheck
            // itself.
            string certificate = Path.GetTempFileName();
            var certificateBox = Ui.Get<TextBox>(form, "certificateBox");
            var certificateCheckBox = Ui.Get<CheckBox>(form, "certificateCheckBox");
            certificateBox.Text = certificate;
            certificateCheckBox.Checked = true;
            Assert.True(certificateCheckBox.Checked);
            certificateBox.Text = certificate + ".missing";
            Assert.False(certificateCheckBox.Checked);
            form.Close();
        });
    }

    [Fact]
    public void ProfilesAreAddedOnOkOnlyKeptAcrossStartsAndRemoved()
    {
        // Deleting profiles.txt first makes the store start empty whatever earlier runs left
        // behind.
        File.Delete(Path.Combine(Folder, "profiles.txt"));
        Ui.Run(() =>
        {
            AppContext context = service.LoggedIn();
            var form = new ConfigurationForm(context);
            form.Show();
            Ui.Get<TabControl>(form, "tabControl").SelectedTab = Ui.Get<TabPage>(form, "connectionTab");
            var profiles = Ui.Get<ComboBox>(form, "profileComboBox");
            // Each Answer is set up before the click that opens the modal SettingsForm; the first
            // confirms Home, the second cancels Away, so only Home is kept.
            Ui.Answer(dialog => dialog is SettingsForm, dialog => { Ui.Get<TextBox>(dialog, "nameBox").Text = "Home"; Ui.Get<Button>(dialog, "okButton").PerformClick(); });
            Ui.Get<Button>(form, "addProfileButton").PerformClick();
            Ui.Answer(dialog => dialog is SettingsForm, dialog => { Ui.Get<TextBox>(dialog, "nameBox").Text = "Away"; Ui.Get<Button>(dialog, "cancelButton").PerformClick(); });
            Ui.Get<Button>(form, "addProfileButton").PerformClick();
            Assert.Equal(new[] { "Home" }, profiles.Items.Cast<string>());
            // A new ProfileStore on the same file shows that the profile was written to disk and
            // not only added to the list.
            Assert.Equal(new[] { "Home" }, new ProfileStore(Path.Combine(Folder, "profiles.txt")).All().Select(profile => profile.Name));

            profiles.SelectedItem = "Home";
            Ui.Get<Button>(form, "removeProfileButton").PerformClick();
            Assert.Empty(profiles.Items);
            // A new AppContext reads the same file, so the removal must be saved as well.
            Assert.Empty(new AppContext().Profiles.All());
            form.Close();
        });
    }

    [Fact]
    public void CryptoHelperRoundTripsAndFailsOnAnotherSalt()
    {
        // Decrypting with the same second and third arguments gives the text back; a different
        // third argument must make decryption throw a CryptographicException or a subclass of it.
        string encrypted = CryptoLibrary.CryptoHelper.Encrypt<AesCryptoServiceProvider>("secret", "machine", "salt of one");
        Assert.NotEqual("secret", encrypted);
        Assert.Equal("secret", CryptoLibrary.CryptoHelper.Decrypt<AesCryptoServiceProvider>(encrypted, "machine", "salt of one"));
        Assert.ThrowsAny<CryptographicException>(() => CryptoLibrary.CryptoHelper.Decrypt<AesCryptoServiceProvider>(encrypted, "machine", "salt of two"));
    }

    [Fact]
    public void ALanguageFileGivesItsTextsAndAnUnknownKeyItself()
    {
        Directory.CreateDirectory(Path.Combine(Folder, "lang"));
        // Languages is keyed by the file name without .txt, and for this file its value is yy as
        // well; looking up a key the file lacks gives back the key itself.
        File.WriteAllText(Path.Combine(Folder, "lang", "yy.txt"), "greeting=Hello there\n");
        Assert.Equal("yy", LanguageCatalog.Languages()["yy"]);
        var texts = new LanguageCatalog("yy");
        Assert.Equal("Hello there", texts["greeting"]);
        Assert.Equal("farewell", texts["farewell"]);
    }

    [Fact]
    public void EveryImageResourceGivesItsImage()
    {
        var properties = typeof(ImageResources).GetProperties().Where(property => property.PropertyType == typeof(Icon) || property.PropertyType == typeof(Bitmap)).ToList();
        // 27 is the number of Icon and Bitmap properties, so adding or removing an image resource
        // changes this count.
        Assert.Equal(27, properties.Count);
        Assert.All(properties, property => Assert.NotNull(property.GetValue(null)));
    }
}
