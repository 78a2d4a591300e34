// Stand-in for CefSharp (the WinForms Chromium browser control). It renders nothing: a browser
// keeps the address it is asked to load, keeps each JavaScript object
// registered by name so that a caller can reach it as a page would (invokeRegistered), records the
// scripts it is asked to run, and hands a download to its download handler, writing the content
// where the handler continues it.
using System;
using System.Collections.Generic;
using System.IO;

namespace CefSharp
{
    public interface IBrowser
    {
        void CloseBrowser(bool forceClose);
    }

    public interface IBrowserProcessHandler
    {
    }

    public interface IWebBrowser
    {
        string Address { get; }
        void Load(string a_url);
        IJavascriptObjectRepository JavascriptObjectRepository { get; }
    }

    public class JavascriptBindingSettings
    {
        public bool LegacyBindingEnabled;
    }

    public class BindingOptions
    {
        public static readonly BindingOptions DefaultBinder = new BindingOptions();
    }

    public interface IJavascriptObjectRepository
    {
        JavascriptBindingSettings Settings { get; }
        void Register(string a_name, object a_object, bool isAsync = false, BindingOptions options = null);
    }

    public class DownloadItem
    {
        public string Url;
        public string SuggestedFileName;
        public string FullPath;
        public bool IsComplete;
        public bool IsCancelled;
        public int PercentComplete;
    }

    public interface IBeforeDownloadCallback
    {
        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback
    {
        void Cancel();
    }

    public interface IDownloadHandler
    {
        bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod);
        void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);
        void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    public abstract class CefSettingsBase
    {
        public Dictionary<string, string> CefCommandLineArgs = new Dictionary<string, string>();
    }

    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        public static bool Initialize(CefSettingsBase a_settings, bool performDependencyCheck = true, IBrowserProcessHandler browserProcessHandler = null)
        {
            // Nothing is started here, unlike CefSharp, which launches the Chromium runtime and
            // can return false; this stub always reports success.
            IsInitialized = true;
            return true;
        }
    }

    public static class CefRuntime
    {
        public static void SubscribeAnyCpuAssemblyResolver(string a_base_path = null)
        {
        }
    }

    public static class CefSharpSettings
    {
        public static bool WcfEnabled;
    }

    public static class WebBrowserExtensions
    {
        /// <summary>
        /// Unlike CefSharp, which runs the script in the page, this stub only records it for
        /// getExecutedScripts.
        /// </summary>
        public static void ExecuteScriptAsync(this IWebBrowser a_browser, string a_script)
        {
            ((WinForms.ChromiumWebBrowser)a_browser).executedScripts.Add(a_script);
        }
    }
}

namespace CefSharp.WinForms
{
    public class CefSettings : CefSettingsBase
    {
    }

    public class ChromiumWebBrowser : System.Windows.Forms.Control, IWebBrowser, IJavascriptObjectRepository, IBrowser
    {
        private string address;
        private JavascriptBindingSettings settings = new JavascriptBindingSettings();
        private Dictionary<string, object> registered = new Dictionary<string, object>();
        internal List<string> executedScripts = new List<string>();

        public IDownloadHandler DownloadHandler { get; set; }

        public ChromiumWebBrowser(string a_address)
        {
            address = a_address;
        }

        public string Address
        {
            get { return address; }
        }

        public IJavascriptObjectRepository JavascriptObjectRepository
        {
            get { return this; }
        }

        public JavascriptBindingSettings Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// Takes the address.
        /// </summary>
        public void Load(string a_url)
        {
            // CefSharp navigates and renders the page; here nothing is fetched and only Address
            // changes.
            address = a_url;
        }

        public void Register(string a_name, object a_object, bool isAsync = false, BindingOptions options = null)
        {
            registered[a_name] = a_object;
        }

        /// <summary>
        /// What a page's script does with a registered object: calls its method by name.
        /// </summary>
        public object invokeRegistered(string a_name, string a_method, params object[] a_args)
        {
            object _target = registered[a_name];
            return _target.GetType().GetMethod(a_method).Invoke(_target, a_args);
        }

        public IList<string> getExecutedScripts()
        {
            return executedScripts;
        }

        /// <summary>
        /// A download the page starts: the handler decides where it goes, and the content is
        /// written there.
        /// </summary>
        public string download(DownloadItem a_item, byte[] a_content)
        {
            if (DownloadHandler == null || !DownloadHandler.CanDownload(this, this, a_item.Url, "GET"))
                return null;
            Callback _callback = new Callback();
            DownloadHandler.OnBeforeDownload(this, this, a_item, _callback);
            if (_callback.path == null)
                return null;
            File.WriteAllBytes(_callback.path, a_content);
            a_item.FullPath = _callback.path;
            a_item.IsComplete = true;
            a_item.PercentComplete = 100;
            // CefSharp reports progress in several updates while the download runs; this stub
            // writes everything at once and calls OnDownloadUpdated a single time, already
            // complete.
            DownloadHandler.OnDownloadUpdated(this, this, a_item, _callback);
            return _callback.path;
        }

        private class Callback : IBeforeDownloadCallback, IDownloadItemCallback
        {
            public string path;

            public void Continue(string downloadPath, bool showDialog)
            {
                path = downloadPath;
            }

            public void Cancel()
            {
                path = null;
            }
        }

        /// <summary>
        /// Empty in this stub; in CefSharp this closes the browser.
        /// </summary>
        public void CloseBrowser(bool forceClose)
        {
        }
    }
}
