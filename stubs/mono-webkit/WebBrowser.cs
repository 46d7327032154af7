// Stand-in browser engine for Mono's System.Windows.Forms.WebBrowser, which has no engine of its
// own on this system. Mono loads it as the assembly "mono-webkit" when MONO_BROWSER_ENGINE=webkit.
// It keeps the written markup as a document to look elements up in, and shows the document's text
// with each <a> and <input> as a button that raises that element's click. No layout, CSS or script.
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
#pragma warning disable 0067
    public class WebBrowser : IWebBrowser, INavigation
    {
        private static readonly string[] Hidden = { "head", "script", "style", "title" };
        private static readonly string[] Blocks = { "body", "br", "dd", "div", "dl", "dt", "form", "h1", "h2", "h3", "h4", "h5", "h6", "hr", "li", "ol", "p", "table", "tr", "ul" };
        private static readonly FieldInfo DocumentReady = typeof(WebBrowserBase).GetField("documentReady", BindingFlags.Instance | BindingFlags.NonPublic);

        private Control host;
        private FlowLayoutPanel view;
        private Document document;
        private StringBuilder text = new StringBuilder();
        private bool finishPending;

        public bool Initialized { get { return host != null; } }
        public IDocument Document { get { return document; } }
        public INavigation Navigation { get { return this; } }
        /// <summary>
        /// Window is always null in this stub, while a real engine hands out the page's window
        /// object.
        /// </summary>
        public IWindow Window { get { return null; } }
        public bool Offline { get; set; }

        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;

        public bool Load(IntPtr handle, int width, int height)
        {
            host = Control.FromHandle(handle);
            view = new FlowLayoutPanel();
            view.Dock = DockStyle.Fill;
            view.AutoScroll = true;
            view.BackColor = Color.White;
            host.Controls.Add(view);
            document = new Document(this, "about:blank");
            return true;
        }

        public void Go(string url)
        {
            Go(url, LoadFlags.None);
        }

        public void Go(string url, LoadFlags flags)
        {
            document = new Document(this, string.IsNullOrEmpty(url) ? "about:blank" : url);
            Show();
            Loaded();
        }

        /// <summary>
        /// Reload only marks the document ready and raises the load notice again; a real engine
        /// loads the current page anew.
        /// </summary>
        public void Reload()
        {
            Loaded();
        }

        public void Reload(ReloadOption option)
        {
            Loaded();
        }

        public void Home()
        {
            Go("about:blank");
        }

        /// <summary>
        /// The document is ready at once, as the Windows browser's blank page is: the control hands
        /// out its Document only once it is told so, which it otherwise learns from LoadFinished.
        /// LoadFinished itself comes later, from the message loop, so its handlers see what was
        /// written meanwhile; loads that follow before it is raised share that one notice.
        /// </summary>
        private void Loaded()
        {
            DocumentReady.SetValue(host, true);
            if (finishPending)
            {
                return;
            }
            finishPending = true;
            host.BeginInvoke(new MethodInvoker(delegate
            {
                finishPending = false;
                if (!host.IsDisposed && LoadFinished != null)
                {
                    LoadFinished(this, new LoadFinishedEventArgs(document.Url));
                }
            }));
        }

        /// <summary>
        /// Lays the document's text out in the browser's area, a new line at each block element.
        /// </summary>
        internal void Show()
        {
            view.SuspendLayout();
            while (view.Controls.Count > 0)
            {
                view.Controls[0].Dispose();
            }
            Show(document);
            Flush(true);
            view.ResumeLayout();
        }

        private void Show(Element parent)
        {
            foreach (Element node in parent.children)
            {
                if (node.tag == "#text")
                {
                    text.Append(node.text);
                }
                else if (Array.IndexOf(Hidden, node.tag) >= 0 || (node.tag == "input" && node.GetAttribute("type").ToLowerInvariant() == "hidden"))
                {
                }
                else if (node.tag == "a" || node.tag == "input")
                {
                    Flush(false);
                    Button button = new Button();
                    button.Text = node.tag == "a" ? Regex.Replace(node.InnerText, @"\s+", " ") : node.GetAttribute("value");
                    button.AutoSize = true;
                    button.FlatStyle = FlatStyle.Flat;
                    button.ForeColor = Color.Blue;
                    button.Cursor = Cursors.Hand;
                    button.Click += delegate { node.FireEvent("click"); };
                    view.Controls.Add(button);
                }
                else
                {
                    bool block = Array.IndexOf(Blocks, node.tag) >= 0;
                    Flush(block);
                    Show(node);
                    Flush(block);
                }
            }
        }

        private void Flush(bool lineBreak)
        {
            string line = Collapse(text.ToString());
            text.Length = 0;
            if (line.Trim().Length > 0)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.MaximumSize = new Size(Math.Max(200, view.ClientSize.Width - 25), 0);
                label.Text = line;
                view.Controls.Add(label);
            }
            if (lineBreak && view.Controls.Count > 0)
            {
                view.SetFlowBreak(view.Controls[view.Controls.Count - 1], true);
            }
        }

        private static string Collapse(string markupText)
        {
            return System.Net.WebUtility.HtmlDecode(Regex.Replace(markupText, @"\s+", " "));
        }

        public void Activate() { }
        public void Deactivate() { }
        public void ExecuteScript(string script) { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        /// <summary>
        /// The Render overloads ignore what they are given, while a real engine shows the given
        /// markup or data as the page.
        /// </summary>
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        /// <summary>
        /// Resize does nothing; the view keeps the host's size through its docking instead.
        /// </summary>
        public void Resize(int width, int height) { }
        public void Shutdown() { }

        /// <summary>
        /// No history is kept here: CanGoBack and CanGoForward are always false, HistoryCount is 0,
        /// and Back, Forward and Go by index do nothing, whereas a real browser steps through the
        /// pages it has visited.
        /// </summary>
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public void Stop() { }
    }
#pragma warning restore 0067
}
