using System;
using System.Diagnostics;

namespace TelreRo.Common
{
    /// <summary>
    /// Hands a URL (web page, mailto:) to the desktop's default handler.
    /// </summary>
    public static class DefaultBrowser
    {
        public static void Open(string url)
        {
            if (url == null)
                throw new ArgumentNullException("url");

            PlatformID platform = Environment.OSVersion.Platform;
            // macOS also goes through xdg-open.
            if (platform == PlatformID.Unix || platform == PlatformID.MacOSX)
            {
                // Process.Start(url) does not reach the desktop under Mono; xdg-open does.
                ProcessStartInfo startInfo = new ProcessStartInfo("xdg-open", "\"" + url.Replace("\"", "%22") + "\"");
                // Runs xdg-open as a program. Quotes in the URL are sent as %22 so the URL stays
                // one argument.
                startInfo.UseShellExecute = false;
                // The started process is not waited for; using only releases its handle.
                using (Process.Start(startInfo)) { }
            }
            else
            {
                using (Process.Start(url)) { }
            }
        }
    }
}
