// Stand-in for the browser engine that Mono's WinForms WebBrowser loads when
// MONO_BROWSER_ENGINE=webkit: assembly mono-webkit, type Mono.WebKit.WebBrowser. It draws nothing.
// Navigation.Go(url) raises LoadStarted, downloads the page with WebClient (so through http_proxy),
// then raises LoadCommited and LoadFinished. Document.DocumentElement.OuterHTML is the page's text
// and Document.Title its <title>. Every other member does nothing or throws NotImplementedException.
// Built by stubs/start: mcs -target:library -r:Mono.WebBrowser -out:mono-webkit.dll MonoWebKit.cs
using System;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser
    {
        internal string Page;

        public bool Load(IntPtr handle, int width, int height) { return true; }
        public void Activate() { }
        public void Deactivate() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Resize(int width, int height) { }
        public void Shutdown() { }
        public void ExecuteScript(string script) { throw new NotImplementedException(); }
        public void Render(byte[] data) { throw new NotImplementedException(); }
        public void Render(string html) { throw new NotImplementedException(); }
        public void Render(string html, string uri, string contentType) { throw new NotImplementedException(); }
        public bool Initialized { get { return true; } }
        public bool Offline { get; set; }
        public IWindow Window { get { throw new NotImplementedException(); } }
        public IDocument Document { get { return (IDocument)new Dom(typeof(IDocument), this).GetTransparentProxy(); } }
        public INavigation Navigation { get { return (INavigation)new Dom(typeof(INavigation), this).GetTransparentProxy(); } }

        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp;
        public event NodeEventHandler MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;

        internal void Go(string url)
        {
            LoadStarted(this, new LoadStartedEventArgs(url, ""));
            using (WebClient wc = new WebClient())
                Page = wc.DownloadString(url);
            LoadCommited(this, new LoadCommitedEventArgs(url));
            LoadFinished(this, new LoadFinishedEventArgs(url));
        }
    }

    /// <summary>
    /// Answers the few DOM and navigation calls that WinForms makes, for whichever interface it
    /// stands in for; any other call throws NotImplementedException.
    /// </summary>
    class Dom : RealProxy
    {
        private WebBrowser browser;

        public Dom(Type type, WebBrowser browser) : base(type)
        {
            this.browser = browser;
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result = null;
            if (call.MethodName == "Go" && call.ArgCount == 1 && call.GetArg(0) is string)
                browser.Go((string)call.GetArg(0));
            else if (call.MethodName == "get_DocumentElement")
                result = new Dom(typeof(IElement), browser).GetTransparentProxy();
            else if (call.MethodName == "get_OuterHTML")
                result = browser.Page;
            else if (call.MethodName == "get_Title")
                result = Regex.Match(browser.Page, "<title>(.*?)</title>", RegexOptions.IgnoreCase).Groups[1].Value;
            else
                return new ReturnMessage(new NotImplementedException(call.MethodName), call);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
