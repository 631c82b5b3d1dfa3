/*
 * A source address paired with its kind: torrent, content id or file.
 */
using System;

namespace PluginProxy
{
    public enum SourceType
    {
        Torrent, ContentId,File
    }

    public struct SourceUrl
    {
        public string Url;
        public SourceType Type;
    }
}
