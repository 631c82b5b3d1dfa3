/*
 * One node of a plugin's content tree: its id, title, icon, parent, media and delivery kind, and
 * its URLs.
 */
using System.Xml.Serialization;

namespace PluginProxy
{
    [XmlRoot("item")]
    public interface IPluginContent
    {
        string Id { get; }
        string Title { get; }
        string Icon { get; }
        IPluginContainer Parent { get; }
        string GetUrl(string type);
        PluginMediaType PluginMediaType { get; }
        TranslationType Translation { get; }
        SourceUrl GetSourceUrl();
    }
}
