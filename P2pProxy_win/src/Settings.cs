using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// The program's settings (AppContext.Settings): one "section/key=value" line a setting in a file
/// of the program's folder, saved at every write.
/// </summary>
public class SettingsStore
{
    private readonly string file;
    private readonly Dictionary<string, string> values;

    public SettingsStore(string file)
    {
        this.file = file;
        values = Read(file);
    }

    public int GetInt(string section, string key, int value)
    {
        int read;
        return int.TryParse(GetString(section, key, null), out read) ? read : value;
    }

    public string GetString(string section, string key, string value)
    {
        string read;
        lock (values)
            return values.TryGetValue(section + "/" + key, out read) ? read : value;
    }

    public bool GetBool(string section, string key, bool value)
    {
        bool read;
        return bool.TryParse(GetString(section, key, null), out read) ? read : value;
    }

    public void Set(string section, string key, string value)
    {
        lock (values)
        {
            values[section + "/" + key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    /// <summary>
    /// Reads the "name=value" lines of a file; a missing file has none.
    /// </summary>
    public static Dictionary<string, string> Read(string file)
    {
        var values = new Dictionary<string, string>();
        if (File.Exists(file))
            foreach (string line in File.ReadAllLines(file))
                if (line.IndexOf('=') > 0)
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        return values;
    }
}

/// <summary>
/// The texts (AppContext.Texts) of the chosen language, read from its file lang/CODE.txt of
/// "key=text" lines. A key that the file does not hold stands for itself, and so does every key of
/// the built-in language.
/// </summary>
public class LanguageCatalog
{
    private readonly Dictionary<string, string> texts;

    public LanguageCatalog(string language)
    {
        texts = SettingsStore.Read(Path.Combine(Folder, language + ".txt"));
    }

    public string this[string key]
    {
        get
        {
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }

    /// <summary>
    /// The languages offered, code to name: the built-in one and one per file in lang/.
    /// </summary>
    public static Dictionary<string, string> Languages()
    {
        var languages = new Dictionary<string, string> { { Module.c(17177, 24302, 0), Module.c(59008, 65840, 246) } };
        if (Directory.Exists(Folder))
            foreach (string file in Directory.GetFiles(Folder, "*.txt"))
                languages[Path.GetFileNameWithoutExtension(file)] = Path.GetFileNameWithoutExtension(file);
        return languages;
    }

    private static string Folder
    {
        get { return new Uri(AppContext.FolderUri() + "lang").LocalPath; }
    }
}

/// <summary>
/// The connection profiles (AppContext.Profiles), saved one name a line in a file of the program's
/// folder.
/// </summary>
public class ProfileStore
{
    private readonly string file;
    private readonly List<ProfileEntry> profiles;

    public ProfileStore(string file)
    {
        this.file = file;
        profiles = File.Exists(file) ? File.ReadAllLines(file).Select(name => new ProfileEntry(name)).ToList() : new List<ProfileEntry>();
    }

    public List<ProfileEntry> All()
    {
        return profiles;
    }

    public void Add(ProfileEntry profile)
    {
        profiles.Add(profile);
    }

    public void Remove(ProfileEntry profile)
    {
        profiles.Remove(profile);
    }

    public void Save()
    {
        File.WriteAllLines(file, profiles.Select(profile => profile.Name));
    }
}

public class ProfileEntry
{
    /// <summary>
    /// The profile's name.
    /// </summary>
    public string Name;

    public ProfileEntry(string name)
    {
        Name = name;
    }
}
