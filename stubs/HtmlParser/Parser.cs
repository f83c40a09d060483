// Stand-in for the Winista HTML parser, which no registry serves: only the members that
// Business calls. The parsing itself is handed to HtmlAgilityPack.
using HtmlAgilityPack;
using Winista.Text.HtmlParser.Filters;
using Winista.Text.HtmlParser.Util;

namespace Winista.Text.HtmlParser
{
    public class Parser
    {
        private readonly HtmlDocument document = new HtmlDocument();

        public static Parser CreateParser(string html, string charset)
        {
            Parser parser = new Parser();
            parser.document.LoadHtml(html ?? "");
            return parser;
        }

        /// <summary>
        /// Every element of the filter's tag name in document order, nested ones included.
        /// </summary>
        public NodeList ExtractAllNodesThatMatch(TagNameFilter filter)
        {
            NodeList list = new NodeList();
            foreach (HtmlNode node in document.DocumentNode.Descendants(filter.Name))
            {
                list.Add(new TagNode(node));
            }
            return list;
        }
    }

    public class TagNode
    {
        private readonly HtmlNode node;

        public TagNode(HtmlNode node)
        {
            this.node = node;
        }

        public string ToHtml()
        {
            return node.OuterHtml;
        }

        /// <summary>
        /// A 19-character heading with the tag name, then the node's HTML: the tag text starts at
        /// index 19, so in `&lt;table id="3001"` the first digit of the id is the 31st character.
        /// </summary>
        public override string ToString()
        {
            return string.Format("TagNode {0,-9}: ", node.Name) + node.OuterHtml;
        }
    }
}

namespace Winista.Text.HtmlParser.Filters
{
    public class TagNameFilter
    {
        public TagNameFilter(string name)
        {
            Name = name.ToLowerInvariant();
        }

        public string Name { get; private set; }
    }
}

namespace Winista.Text.HtmlParser.Util
{
    public class NodeList : System.Collections.Generic.List<TagNode>
    {
    }
}
