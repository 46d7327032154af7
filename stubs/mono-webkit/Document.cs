// The stand-in engine's document: the written markup, parsed into elements that keep their place
// in it, for the lookups that the WebBrowser's HtmlDocument and HtmlElement make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
#pragma warning disable 0067
    public class Element : IElement
    {
        internal string tag;
        internal string text = "";
        internal Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal List<Element> children = new List<Element>();
        internal Element parent;
        internal Document owner;
        internal int start;
        internal int end;

        internal Element(Document owner, string tag)
        {
            this.owner = owner;
            this.tag = tag;
        }

        public event NodeEventHandler Click;
        public event NodeEventHandler DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnBlur, OnFocus;

        /// <summary>
        /// "click" and "onclick" raise the Click event; other events are not kept.
        /// </summary>
        public void FireEvent(string eventName)
        {
            // Other event names are dropped in this stub, while a browser engine dispatches mouse,
            // key and focus events too.
            if ((eventName == "click" || eventName == "onclick") && Click != null)
            {
                Click(this, new NodeEventArgs(this));
            }
        }

        public string GetAttribute(string name)
        {
            string value;
            return attributes.TryGetValue(name, out value) ? value : "";
        }

        public bool HasAttribute(string name)
        {
            return attributes.ContainsKey(name);
        }

        public void SetAttribute(string name, string value)
        {
            attributes[name] = value;
        }

        public string Style
        {
            get { return GetAttribute("style"); }
            set { SetAttribute("style", value); }
        }

        /// <summary>
        /// The descendant elements with that tag name, in document order; "*" names them all.
        /// </summary>
        public IElementCollection GetElementsByTagName(string name)
        {
            ElementCollection found = new ElementCollection();
            Collect(name, found);
            return found;
        }

        private void Collect(string name, ElementCollection found)
        {
            foreach (Element child in children)
            {
                if (child.tag != "#text" && (name == "*" || string.Equals(child.tag, name, StringComparison.OrdinalIgnoreCase)))
                {
                    found.Add(child);
                }
                child.Collect(name, found);
            }
        }

        internal Element Find(Predicate<Element> match)
        {
            foreach (Element child in children)
            {
                Element found = match(child) ? child : child.Find(match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public string OuterHTML
        {
            get { return owner.markup.Substring(start, end - start); }
            // Setting OuterHTML does nothing here; in a browser DOM it replaces the element with
            // the new markup.
            set { }
        }

        public string InnerText
        {
            get
            {
                if (tag == "#text")
                {
                    return System.Net.WebUtility.HtmlDecode(text);
                }
                StringBuilder inner = new StringBuilder();
                foreach (Element child in children)
                {
                    if (child.tag != "script" && child.tag != "style")
                    {
                        inner.Append(child.InnerText);
                    }
                }
                return inner.ToString();
            }
            // Setting InnerText does nothing here, while a browser replaces the element's content
            // with that text.
            set { }
        }

        public string TagName { get { return tag.ToUpperInvariant(); } }
        public string LocalName { get { return tag; } }
        public virtual NodeType Type { get { return tag == "#text" ? NodeType.Text : NodeType.Element; } }
        public string Value { get { return text; } set { text = value; } }
        public IDocument Owner { get { return owner; } }
        public INode Parent { get { return parent; } }
        public IElementCollection All { get { return GetElementsByTagName("*"); } }
        public IElementCollection Children { get { return new ElementCollection(children.FindAll(c => c.tag != "#text")); } }
        public INodeList ChildNodes { get { return new ElementCollection(children); } }
        public INode FirstChild { get { return children.Count > 0 ? children[0] : null; } }
        public INode LastChild { get { return children.Count > 0 ? children[children.Count - 1] : null; } }
        public INode Next { get { return Sibling(1); } }
        public INode Previous { get { return Sibling(-1); } }

        private Element Sibling(int step)
        {
            int index = parent == null ? -1 : parent.children.IndexOf(this) + step;
            return index >= 0 && index < parent.children.Count ? parent.children[index] : null;
        }

        public IElement AppendChild(IElement child)
        {
            children.Add((Element)child);
            return child;
        }

        public IntPtr AccessibleObject { get { return IntPtr.Zero; } }
        /// <summary>
        /// Attributes is null here, whereas a DOM gives the element's attribute collection.
        /// </summary>
        public IAttributeCollection Attributes { get { return null; } }
        /// <summary>
        /// These four leave the tree untouched here; in a DOM they insert, remove or replace the
        /// node.
        /// </summary>
        public INode AppendChild(INode child) { return child; }
        public INode InsertBefore(INode newChild, INode refChild) { return newChild; }
        public INode RemoveChild(INode child) { return child; }
        public INode ReplaceChild(INode newChild, INode oldChild) { return oldChild; }
        /// <summary>
        /// No handler is attached or removed here, so such handlers never run.
        /// </summary>
        public void AttachEventHandler(string eventName, Delegate handler) { }
        public void AttachEventHandler(string eventName, EventHandler handler) { }
        public void DetachEventHandler(string eventName, Delegate handler) { }
        public void DetachEventHandler(string eventName, EventHandler handler) { }
        public void Blur() { }
        public void Focus() { }
        public void ScrollIntoView(bool alignWithTop) { }
        /// <summary>
        /// Sizes, offsets and scroll extents read 0 here because nothing is laid out, unlike a
        /// rendering engine.
        /// </summary>
        public int ClientHeight { get { return 0; } }
        public int ClientWidth { get { return 0; } }
        public Stream ContentStream { get { return null; } }
        public bool Disabled { get; set; }
        /// <summary>
        /// InnerHTML reads as empty here, while a browser returns the element's inner markup.
        /// </summary>
        public string InnerHTML { get { return ""; } set { } }
        public int OffsetHeight { get { return 0; } }
        public int OffsetLeft { get { return 0; } }
        public IElement OffsetParent { get { return null; } }
        public int OffsetTop { get { return 0; } }
        public int OffsetWidth { get { return 0; } }
        public string OuterText { get { return InnerText; } set { } }
        public int ScrollHeight { get { return 0; } }
        public int ScrollLeft { get; set; }
        public int ScrollTop { get; set; }
        public int ScrollWidth { get { return 0; } }
        public int TabIndex { get; set; }
    }

    public class Document : Element, IDocument
    {
        private static readonly string[] Void = { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "wbr" };
        private static readonly string[] RawText = { "script", "style", "textarea", "title" };
        private static readonly Regex TagNamePattern = new Regex(@"^[A-Za-z][^\s/>]*");
        private static readonly Regex AttributePattern = new Regex(@"([^\s=/]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s'""]+)))?");

        internal string markup = "";
        private WebBrowser browser;

        public Document(WebBrowser browser, string url) : base(null, "#document")
        {
            this.owner = this;
            this.browser = browser;
            Url = url;
        }

        public string Url { get; private set; }
        public override NodeType Type { get { return NodeType.Document; } }

        /// <summary>
        /// Replaces the document's content with that markup.
        /// </summary>
        public void Write(string markup)
        {
            Parse(markup ?? "");
            if (browser.Document == this)
            {
                browser.Show();
            }
        }

        public IElement GetElementById(string id)
        {
            return Find(e => e.HasAttribute("id") && e.GetAttribute("id") == id);
        }

        public IElement DocumentElement { get { return Find(e => e.tag == "html") ?? this; } }
        public IElement Body { get { return Find(e => e.tag == "body") ?? this; } }

        public string Title
        {
            get
            {
                Element title = Find(e => e.tag == "title");
                return title == null ? "" : title.InnerText;
            }
            // Setting Title does nothing here; in a browser it changes the document's title.
            set { }
        }

        /// <summary>
        /// Builds the element tree. Elements left open are closed by their parent's end tag or the
        /// end of the markup; end tags with no open element are passed over.
        /// </summary>
        private void Parse(string html)
        {
            markup = html;
            children.Clear();
            end = html.Length;
            List<Element> open = new List<Element> { this };
            int pos = 0;
            while (pos < html.Length)
            {
                int lt = NextTag(html, pos);
                AddText(open[open.Count - 1], html.Substring(pos, lt - pos));
                if (lt >= html.Length)
                {
                    break;
                }
                if (string.CompareOrdinal(html, lt, "<!--", 0, 4) == 0)
                {
                    int close = html.IndexOf("-->", lt + 4, StringComparison.Ordinal);
                    pos = close < 0 ? html.Length : close + 3;
                    continue;
                }
                int gt = TagEnd(html, lt);
                string inner = html.Substring(lt + 1, gt - lt - 1);
                pos = Math.Min(gt + 1, html.Length);
                if (inner.StartsWith("!") || inner.StartsWith("?"))
                {
                    continue;
                }
                if (inner.StartsWith("/"))
                {
                    string name = inner.Substring(1).Trim().ToLowerInvariant();
                    int k = open.FindLastIndex(e => e.tag == name);
                    if (k > 0)
                    {
                        for (int j = k; j < open.Count; j++)
                        {
                            open[j].end = pos;
                        }
                        open.RemoveRange(k, open.Count - k);
                    }
                    continue;
                }
                Element element = new Element(this, TagNamePattern.Match(inner).Value.ToLowerInvariant());
                element.start = lt;
                element.parent = open[open.Count - 1];
                element.parent.children.Add(element);
                foreach (Match m in AttributePattern.Matches(inner.Substring(element.tag.Length)))
                {
                    string value = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
                    element.attributes[m.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(value);
                }
                if (inner.EndsWith("/") || Array.IndexOf(Void, element.tag) >= 0)
                {
                    element.end = pos;
                }
                else if (Array.IndexOf(RawText, element.tag) >= 0)
                {
                    int close = html.IndexOf("</" + element.tag, pos, StringComparison.OrdinalIgnoreCase);
                    close = close < 0 ? html.Length : close;
                    AddText(element, html.Substring(pos, close - pos));
                    int closeEnd = html.IndexOf('>', close);
                    pos = closeEnd < 0 ? html.Length : closeEnd + 1;
                    element.end = pos;
                }
                else
                {
                    open.Add(element);
                }
            }
            foreach (Element element in open)
            {
                element.end = html.Length;
            }
        }

        /// <summary>
        /// Where the next tag starts: a '&lt;' followed by a letter, '/', '!' or '?'; any other
        /// '&lt;' is text.
        /// </summary>
        private static int NextTag(string html, int pos)
        {
            for (int i = html.IndexOf('<', pos); i >= 0 && i + 1 < html.Length; i = html.IndexOf('<', i + 1))
            {
                char c = html[i + 1];
                if (char.IsLetter(c) || c == '/' || c == '!' || c == '?')
                {
                    return i;
                }
            }
            return html.Length;
        }

        /// <summary>
        /// The '&gt;' that ends the tag at lt; a quote counts only where it opens an attribute's
        /// value, so a stray quote does not swallow the markup after it.
        /// </summary>
        private static int TagEnd(string html, int lt)
        {
            for (int i = lt + 1; i < html.Length; i++)
            {
                if (html[i] == '>')
                {
                    return i;
                }
                if (html[i] == '=')
                {
                    int v = i + 1;
                    while (v < html.Length && char.IsWhiteSpace(html[v]))
                    {
                        v++;
                    }
                    if (v < html.Length && (html[v] == '"' || html[v] == '\''))
                    {
                        int close = html.IndexOf(html[v], v + 1);
                        i = close < 0 ? html.Length : close;
                    }
                }
            }
            return html.Length;
        }

        private void AddText(Element parent, string content)
        {
            if (content.Length > 0)
            {
                parent.children.Add(new Element(this, "#text") { text = content, parent = parent });
            }
        }

        public IElementCollection Anchors { get { return GetElementsByTagName("a"); } }
        public IElementCollection Links { get { return GetElementsByTagName("a"); } }
        public IElementCollection Forms { get { return GetElementsByTagName("form"); } }
        public IElementCollection Images { get { return GetElementsByTagName("img"); } }
        public IElementCollection Applets { get { return GetElementsByTagName("applet"); } }
        public IElement CreateElement(string tagName) { return new Element(this, tagName.ToLowerInvariant()); }
        /// <summary>
        /// CreateAttribute and GetElement give null here, where a browser returns an attribute or
        /// the element at that point.
        /// </summary>
        public IAttribute CreateAttribute(string name) { return null; }
        public IElement GetElement(int x, int y) { return null; }
        /// <summary>
        /// No script runs here and the result is always empty, unlike a browser engine.
        /// </summary>
        public string InvokeScript(string script) { return ""; }
        public IElement Active { get { return null; } }
        public string ActiveLinkColor { get; set; }
        public string BackColor { get; set; }
        public string Background { get; set; }
        public string Charset { get; set; }
        public string Cookie { get; set; }
        public IDocumentType DocType { get { return null; } }
        public string Domain { get { return ""; } }
        public string ForeColor { get; set; }
        public IDOMImplementation Implementation { get { return null; } }
        public string LinkColor { get; set; }
        public IStylesheetList Stylesheets { get { return null; } }
        public string VisitedLinkColor { get; set; }
        public IWindow Window { get { return null; } }
        public event EventHandler LoadStopped;
    }

    public class ElementCollection : ArrayList, IElementCollection
    {
        public ElementCollection()
        {
        }

        public ElementCollection(IEnumerable<Element> elements)
        {
            foreach (Element element in elements)
            {
                Add(element);
            }
        }

        IElement IElementCollection.this[int index]
        {
            get { return (IElement)this[index]; }
            set { this[index] = value; }
        }

        INode INodeList.this[int index]
        {
            get { return (INode)this[index]; }
            set { this[index] = value; }
        }
    }
#pragma warning restore 0067
}
