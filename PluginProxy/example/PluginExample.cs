// An example plug-in for the PluginProxy API: one container that holds one item. Its Main plays
// the host: it initialises the plug-in, asks for its content, walks the children and makes one
// request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using PluginProxy;

namespace PluginExample
{
    public class ExamplePlugin : IPluginProxy
    {
        private Folder root;

        public string Id => "example";

        public string Name => "Example plug-in";

        public void Init(string xmlString)
        {
            // A missing title attribute casts to a null title instead of throwing. Init must run
            // before GetContent, which otherwise returns null.
            root = new Folder("videos", (string)XElement.Parse(xmlString).Attribute("title"));
        }

        public IEnumerable<string> GetRouteUrls() => new[] { "/example" };

        /// <summary>
        /// Every URL gets the same plain-text answer naming it, with status 200, whatever the
        /// headers.
        /// </summary>
        public IRequestData HttpRequest(string url, Dictionary<string, string> headers) => new Answer("Hello from " + url);

        public IPluginContent GetContent(Dictionary<string, string> parames) => root;

        public IEnumerable<string> GetMenus() => Enumerable.Empty<string>();

        public void ClickMenu(string menuId)
        {
        }
    }

    public class Item : IPluginContent
    {
        public Item(string id, string title, IPluginContainer parent)
        {
            Id = id;
            Title = title;
            Parent = parent;
        }

        public string Id { get; }
        public string Title { get; }
        public string Icon => null;
        public IPluginContainer Parent { get; }
        /// <summary>
        /// The type argument is ignored. Each item's URL falls under the /example route that
        /// GetRouteUrls declares, so the clip is /example/clip.
        /// </summary>
        public string GetUrl(string type) => "/example/" + Id;
        public PluginMediaType PluginMediaType => PluginMediaType.Video;
        public TranslationType Translation => TranslationType.VoD;
        /// <summary>
        /// The source is the same relative URL, marked as a file.
        /// </summary>
        public SourceUrl GetSourceUrl() => new SourceUrl { Url = GetUrl(null), Type = SourceType.File };
    }

    public class Folder : Item, IPluginContainer
    {
        /// <summary>
        /// With no parent the folder is the root, and its single child gets the folder as its
        /// parent.
        /// </summary>
        public Folder(string id, string title) : base(id, title, null)
        {
            Children = new IPluginContent[] { new Item("clip", "A clip", this) };
        }

        public IEnumerable<IPluginContent> Children { get; }
        /// <summary>
        /// The query is ignored, so the children are always ordered by title.
        /// </summary>
        public IEnumerable<IPluginContent> OrderBy(string query) => Children.OrderBy(child => child.Title);
        public bool CanSorted => true;
    }

    public class Answer : IRequestData
    {
        private readonly string body;

        public Answer(string body)
        {
            this.body = body;
        }

        /// <summary>
        /// A new dictionary is built on each read, so changes a caller makes to it are not kept.
        /// </summary>
        public Dictionary<string, string> Headers => new Dictionary<string, string> { { "Content-Type", "text/plain" } };
        /// <summary>
        /// Each call gives a fresh stream over the whole body, so the answer can be read more than
        /// once.
        /// </summary>
        public Stream GetStream() => new MemoryStream(Encoding.UTF8.GetBytes(body));
        public ushort ResultState => 200;
    }

    static class Program
    {
        static void Main()
        {
            IPluginProxy plugin = new ExamplePlugin();
            plugin.Init("<config title=\"Example videos\" />");
            Console.WriteLine("{0} ({1})", plugin.Name, plugin.Id);
            Print(plugin.GetContent(new Dictionary<string, string>()), "  ");
            // Asks for the first route, so this prints 200 Hello from /example.
            IRequestData answer = plugin.HttpRequest(plugin.GetRouteUrls().First(), new Dictionary<string, string>());
            Console.WriteLine("{0} {1}", answer.ResultState, new StreamReader(answer.GetStream()).ReadToEnd());
        }

        static void Print(IPluginContent content, string indent)
        {
            Console.WriteLine("{0}{1} {2} {3}", indent, content.Title, content.GetUrl("http"), content.PluginMediaType);
            // The folder prints its own line first, since it is an item too, and then recurses
            // into its clip with two more spaces of indent.
            if (content is IPluginContainer container)
                foreach (IPluginContent child in container.Children)
                    Print(child, indent + "  ");
        }
    }
}
