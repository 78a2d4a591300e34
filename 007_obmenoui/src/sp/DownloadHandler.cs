using CefSharp;

namespace obmeno.ui.sp
{
    // https://github.com/cefsharp/CefSharp/wiki/General-Usage#how-to-redirect-downloaded-files
    public class DownloadHandler : IDownloadHandler
    {
        // Called before a download begins.
        // CefSharp v 48.0.0.0
        public void OnBeforeDownload(IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
        {
            // Both overloads exist so the handler matches the IDownloadHandler shape of either
            // CefSharp interface version.
            string path = getDownloadPath(downloadItem.SuggestedFileName);
            if (path == null) return;
            // Not calling Continue cancels the download; the second argument asks CEF to show the
            // save dialog.
            callback.Continue(path, true);
        }
        // Called when a download's status or progress information has been updated. 
        // CefSharp v 48.0.0.0
        public void OnDownloadUpdated(IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
        {
            if (downloadItem.IsComplete)
            {
            }
            
        }

        // Called before a download begins.
        // CefSharp v 49.0.0.0
        public void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
        {
            string path = getDownloadPath(downloadItem.SuggestedFileName);
            if (path == null) return;
            callback.Continue(path, true);
        }

        // Builds the target path in the working folder; returns null when the name does not stay inside it.
        private static string getDownloadPath(string a_suggested)
        {
            string folder = System.IO.Directory.GetCurrentDirectory();
            string name = a_suggested ?? "";
            // Invalid file-name characters include the path separators, so a suggested name cannot
            // point into a subfolder.
            foreach (char c in System.IO.Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, name));
            string dir = System.IO.Path.GetDirectoryName(path);
            // The check compares folders with trailing backslashes trimmed and case ignored. A
            // name of ".." resolves to the parent folder and is rejected.
            if (dir == null || !string.Equals(dir.TrimEnd('\\'), folder.TrimEnd('\\'), System.StringComparison.OrdinalIgnoreCase)) return null;
            return path;
        }
        // Called when a download's status or progress information has been updated. 
        // CefSharp v 49.0.0.0
        public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
        {
        }

        public bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod)
        {
            // Every download request is allowed; the path check above decides where it can go.
            return true;
        }
    }
}
