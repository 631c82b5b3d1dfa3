/*
 * Delivery kinds a content item reports through Translation.
 */
namespace PluginProxy
{
    public enum TranslationType
    {
        Broadcast , VoD,Stream
    }
}
