/*
 * Builds a ResourceManager for a named resource set inside a given assembly, and computes a CRC-32
 * over a string's UTF-8 bytes. Every resolver branch ends in PluginResources.ResolveKey, which
 * returns the key unchanged. So the base name handed to the ResourceManager always equals the
 * requested name. The two methods share no state.
 */
using System;
using System.Diagnostics.Contracts;
using System.Reflection;
using System.Resources;
using System.Text;
using PluginProxy;

partial class Module
{
    public static object PrimaryHandle;
    public static object SecondaryHandle;
    public static object ContextHandle;
    public static object DataHandle;
    public static object EventHandle;
    public static object FallbackHandle;
    public static object GlobalHandle;
    public static int RetryCount;
    public static int IndexValue;
    public static int TimeoutSeconds;
    public static int BufferSize;
    public static int MaxLength;
    public static int MinLength;
    public static int PageSize;
    public static int OffsetValue;
    public static int LimitValue;


    public static ResourceManager GetResourceManager(string resourceName, Assembly assembly)
    {
        string baseName;
        string assemblyName;


        assemblyName = assembly.FullName;

        // Compares the full display name exactly, so a name with any other version or key token
        // falls to the default branch, which resolves the same way.
        switch (assemblyName)
        {
            case "P2pProxy_win, Version=1.0.2.6, Culture=neutral, PublicKeyToken=null":
                baseName = WinPluginResources.ResolveKey(resourceName);
                break;

            case "P2pProxy_console, Version=1.0.2.6, Culture=neutral, PublicKeyToken=null":
                baseName = ConsolePluginResources.ResolveKey(resourceName);
                break;

            case "P2pProxy, Version=1.0.2.6, Culture=neutral, PublicKeyToken=null":
                baseName = ProxyPluginResources.ResolveKey(resourceName);
                break;

            case "gui, Version=1.0.2.6, Culture=neutral, PublicKeyToken=null":
                baseName = GuiPluginResources.ResolveKey(resourceName);
                break;

            case "PluginProxy, Version=2.0.0.0, Culture=neutral, PublicKeyToken=null":
                baseName = PluginResources.ResolveKey(resourceName);
                break;

            default:
                baseName = PluginResources.ResolveKey(resourceName);
                break;
        }

        // A null name throws here; a null assembly has already failed when FullName was read.
        return new ResourceManager(baseName, assembly);

    }



    /// <summary>
    /// Unreflected CRC-32 with generator polynomial 0x04C11DB7, starting from all ones and with no
    /// final XOR; an empty string returns -1.
    /// </summary>
    internal static int ComputeCrc32(string value)
    {
        int hash = -1;
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        int i;
        foreach (byte b in bytes)
        {
            // Each byte is XORed into the top eight bits, and then eight one-bit shifts move it
            // out.
            hash = hash ^ (b << 24);
            // The int is sign-extended for the long mask, so the test sees bit 31; when that bit
            // is set the shift also XORs in the polynomial.
            for (i = 0; i < 8; i++)
                if ((hash & 0x80000000L) == 2147483648L)
                    hash = (hash << 1) ^ 0x4C11DB7;
                else
                    hash <<= 1;
        }
        return hash;
    }
}




public class PluginResources
{
    public static object SessionHandle;
    public static object BaseHandle;
    public static object CacheHandle;
    public static int RevisionNumber;

    public static string ResolveKey(string key)
    {
        return key;
    }
}

/// <summary>
/// These subclasses declare nothing, so ResolveKey called through any of their names binds to the
/// base method.
/// </summary>
public class WinPluginResources : PluginResources { }

public class ConsolePluginResources : PluginResources { }

public class ProxyPluginResources : PluginResources { }

public class GuiPluginResources : PluginResources { }
