/*
 * Kinds of media a content item can carry.
 */
namespace PluginProxy
{
    public enum PluginMediaType
    {
        Audio,Image,Video
    }
}
