/*
 * A content item that also holds child items, can return them ordered by a query, and reports
 * whether sorting is supported.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PluginProxy
{
    [XmlRoot("items")]
    public interface IPluginContainer : IPluginContent
    {
        IEnumerable<IPluginContent> Children { get; }
        IEnumerable<IPluginContent> OrderBy(string query);

        bool CanSorted { get; }
    }
}
