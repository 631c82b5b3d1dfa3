/*
 * Outcome of a plugin HTTP request: its headers, a body stream and a numeric status.
 */
using System.Collections.Generic;
using System.IO;

namespace PluginProxy
{
    public interface IRequestData
    {
        Dictionary<string, string> Headers { get; }

        Stream GetStream();

        ushort ResultState { get; }
    }
}
