/*
 * Exercises the program's plug-in surface: KeyMapper's mapping from key to name,
 * Module.GetResourceManager on the program assembly and on another assembly, and the bundled
 * example plug-in, which runs under mono with its output captured and compared line by line.
 */
using System.Diagnostics;
using System.Reflection;
using Xunit;

public class PluginApiTests
{
    [Fact]
    public void KeyMapperGivesTheFormOfAListedChecksumAndTheFallbackElse()
    {
        Assert.Equal("ChannelGuideForm", KeyMapper.MapToCode("ChannelGuideFormiefbR@"));
        // A form name passed as the key is not itself listed, so the fallback name comes back.
        Assert.Equal("ProcessState", KeyMapper.MapToCode("ChannelGuideForm"));
    }

    [Fact]
    public void ResourceManagerResolvesListedAndUnlistedAssemblies()
    {
        Assembly program = typeof(AppContext).Assembly;
        // The updater tests treat this same assembly version as the installed one.
        Assert.Equal("P2pProxy_win, Version=1.0.2.6, Culture=neutral, PublicKeyToken=null", program.FullName);
        Assert.NotNull(Module.GetResourceManager(Module.c(-42874, 160445, 217), program).GetObject(Module.c(-26654, 134165, 125)));
        Assert.Equal("any.name", Module.GetResourceManager("any.name", typeof(PluginApiTests).Assembly).BaseName);
    }

    [Fact]
    public void TheExamplePlaysTheHostAndPrintsTheContentTree()
    {
        // Standard output is redirected so that ReadToEnd collects the whole printed tree; the
        // trailing newline is trimmed before the text is split into lines.
        var start = new ProcessStartInfo("mono", "\"" + Ui.Bin + "/PluginExample.exe\"") { UseShellExecute = false, RedirectStandardOutput = true };
        using (Process example = Process.Start(start))
            Assert.Equal(new[] { "Example plug-in (example)", "  Example videos /example/videos Video", "    A clip /example/clip Video", "200 Hello from /example" },
                example.StandardOutput.ReadToEnd().TrimEnd().Split('\n'));
    }
}
