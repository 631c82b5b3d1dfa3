/*
 * Plugin contract: set up from an XML string, it lists route URLs, answers HTTP requests, returns
 * content for parameters and runs menu actions.
 */
using System.Collections.Generic;

namespace PluginProxy
{
    public interface IPluginProxy
    {
        string Id { get; }

        string Name { get; }

        void Init(string xmlString);

        IEnumerable<string> GetRouteUrls();

        IRequestData HttpRequest(string url, Dictionary<string, string> headers);


        IPluginContent GetContent(Dictionary<string, string> parames);


        IEnumerable<string> GetMenus();
        void ClickMenu(string menuId);


    }
}
