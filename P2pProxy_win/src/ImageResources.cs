/*
 * Exposes a set of icons and bitmaps stored as embedded resources, each through a static property
 * that fetches its object by name from one shared ResourceManager. Manager builds that
 * ResourceManager on first access over the assembly holding ImageResources, and every image
 * property goes through it, so the first image read also creates it. Culture is passed to each
 * lookup, so setting it changes which localized resource set later reads use. KeyMapper turns a
 * string into one of a fixed set of type names by comparing a hash of it against known values,
 * falling back to "ProcessState".
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

/// <summary>
/// All members are static; the internal constructor keeps code outside the assembly from creating
/// instances, and callers reach the images through the type itself.
/// </summary>
public class ImageResources
{
    // Methods
    internal ImageResources()
    {
    }

    // Properties
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static ResourceManager Manager
    {
        get
        {
            // Checked on every access so that only the first call creates the manager; later calls
            // return the cached instance.
            if (ReferenceEquals(resourceManager, null))
            {
                // The resource set's base name comes from Module.c, and the lookup is done in this
                // class's own assembly, so the images must be embedded there.
                resourceManager = new ResourceManager(Module.c(-42874, 160445, 217), typeof(ImageResources).Assembly);
            }

            return resourceManager;
        }
    }

    /// <summary>
    /// Defaults to null, and ResourceManager treats a null culture as the current thread's UI
    /// culture; assigning a value affects every image property read after that.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    public static Icon MainIcon
    {
        get
        {
            // GetObject returns null when no resource has the name, and the cast then yields null;
            // if the stored object is not an Icon the cast throws InvalidCastException. Every
            // other property below follows this same pattern with its own name and with either
            // Bitmap or Icon.
            return (Icon)Manager.GetObject(Module.c(-26654, 134165, 125), resourceCulture);
        }
    }

    public static Bitmap PrimaryBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(17024, 28645, 611816452), resourceCulture);
        }
    }

    public static Bitmap SecondaryBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(24115, 108609, 178), resourceCulture);
        }
    }

    public static Bitmap TertiaryBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(9232, 3635, -1934867591), resourceCulture);
        }
    }

    public static Bitmap ReadyBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(56936, 52080, 76), resourceCulture);
        }
    }

    public static Icon SecondaryIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(63753, 54056, -557238370), resourceCulture);
        }
    }

    public static Icon ThirdIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(36016, 27746, 125), resourceCulture);
        }
    }

    public static Bitmap StopBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(19184, 169835, 611816452), resourceCulture);
        }
    }

    public static Icon FourthIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(30029, 111538, 189), resourceCulture);
        }
    }

    public static Icon SixthIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(10478, 358, 29), resourceCulture);
        }
    }

    public static Bitmap PendingBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(59325, 49787, 1), resourceCulture);
        }
    }

    public static Bitmap EighthBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(41860, 107458, 157), resourceCulture);
        }
    }

    public static Bitmap RemoveBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(68349, 124900, 611816452), resourceCulture);
        }
    }

    public static Bitmap TenthBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(55711, 179840, 63), resourceCulture);
        }
    }

    public static Bitmap PauseBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(55446, 13478, 253), resourceCulture);
        }
    }

    public static Bitmap EditBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(10968, 48684, 110), resourceCulture);
        }
    }

    public static Icon ThirteenthIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(30029, 26071, 11), resourceCulture);
        }
    }

    public static Bitmap AddBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(39969, 78163, 253), resourceCulture);
        }
    }

    public static Bitmap RecordBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(10412, 2102, 198), resourceCulture);
        }
    }

    public static Icon RecordsIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(9798, 1521, 51), resourceCulture);
        }
    }

    public static Icon DeleteIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(34254, 19520, 46), resourceCulture);
        }
    }

    public static Icon EighteenthIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(49026, 61183, 63), resourceCulture);
        }
    }

    public static Icon NineteenthIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(19842, 25756, 10), resourceCulture);
        }
    }

    public static Bitmap OnlineBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(6427, 54346, 611816452), resourceCulture);
        }
    }

    public static Icon TwentyFirstIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(16247, 79803, 59), resourceCulture);
        }
    }

    public static Icon TwentySecondIcon
    {
        get
        {
            return (Icon)Manager.GetObject(Module.c(19048, 10884, -145), resourceCulture);
        }
    }

    public static Bitmap LockBitmap
    {
        get
        {
            return (Bitmap)Manager.GetObject(Module.c(32418, 21034, 66), resourceCulture);
        }
    }

    // Fields
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;
    public static object SharedState;
}

internal sealed class KeyIndex
{
    // Fields
    internal static Dictionary<string, int> NameCodes;
}

/// <summary>
/// Maps a name to a type name string by comparing hash values rather than the text itself.
/// </summary>
public class KeyMapper
{
    // Fields
    public static object Tag;

    // Methods
    public static string MapToCode(string name)
    {
        // Only the int returned here is compared below, so two different names that give the same
        // value map to the same result.
        int crc = Module.ComputeCrc32(name);

        // The checks run in order and the first match returns; each constant pairs with exactly
        // one returned name.
        if (crc == -33961527)
        {
            return "ChannelGuideForm";
        }

        if (crc == 832661736)
        {
            return "ConfigurationForm";
        }

        if (crc == 968107572)
        {
            return "RecordsForm";
        }

        if (crc == -1244318978)
        {
            return "SettingsForm";
        }

        if (crc == 1857430138)
        {
            return "ImageResources";
        }

        // Any name whose hash matches none of the five constants ends here, including names never
        // meant for this table.
        return "ProcessState";
    }
}
