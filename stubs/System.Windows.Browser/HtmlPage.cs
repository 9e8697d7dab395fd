// Stand-in for the browser page API on the desktop: the page address is the export server's.
using System;
using System.Diagnostics;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlDocument Document { get; } = new HtmlDocument();

        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlDocument
    {
        /// <summary>EXPORT_SERVER_URL, default http://localhost:5080/ (the export server's address).</summary>
        public Uri DocumentUri
        {
            get { return new Uri(Environment.GetEnvironmentVariable("EXPORT_SERVER_URL") ?? "http://localhost:5080/"); }
        }
    }

    public class HtmlWindow
    {
        /// <summary>Opens the address with the desktop's default handler; target is not used.</summary>
        public void Navigate(Uri navigateToUri, string target)
        {
            Process.Start(new ProcessStartInfo(navigateToUri.AbsoluteUri) { UseShellExecute = true });
        }
    }
}
