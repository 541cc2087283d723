// Stand-in for the AutoUpdater.NET library (not served by any registry here), with only the
// members the program calls. Start reads an update feed, an XML file such as
//   <item><version>1.2.0.0</version><url>https://host/setup.exe</url><mandatory>false</mandatory></item>
// compares its version with the running program's and raises CheckForUpdateEvent, with Error
// set when the feed can't be read. DownloadUpdate downloads the file the feed names into the
// temp folder and says whether that worked; it runs nothing.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    public class Mandatory
    {
        public bool Value { get; set; }
    }

    public class UpdateInfoEventArgs : EventArgs
    {
        public Exception Error { get; set; }
        public bool IsUpdateAvailable { get; set; }
        public Mandatory Mandatory { get; set; } = new Mandatory();
        public Version CurrentVersion { get; set; }
        public Version InstalledVersion { get; set; }
        public string DownloadURL { get; set; }
    }

    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    public static class AutoUpdater
    {
        public static bool ShowSkipButton = true;
        public static bool ShowRemindLaterButton = true;

        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        public static void Start(string appCast)
        {
            UpdateInfoEventArgs args = new UpdateInfoEventArgs
            {
                InstalledVersion = (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetName().Version
            };
            try
            {
                string xml;
                using (WebClient client = new WebClient())
                    xml = client.DownloadString(appCast);
                XElement item = XDocument.Parse(xml).Root;
                args.CurrentVersion = new Version(item.Element("version").Value.Trim());
                args.DownloadURL = item.Element("url")?.Value.Trim();
                args.Mandatory.Value = bool.TryParse(item.Element("mandatory")?.Value.Trim(), out bool mandatory) && mandatory;
                args.IsUpdateAvailable = args.CurrentVersion > args.InstalledVersion;
            }
            catch (Exception ex)
            {
                args.Error = ex;
            }
            CheckForUpdateEvent?.Invoke(args);
        }

        public static bool DownloadUpdate(UpdateInfoEventArgs args)
        {
            Uri uri = new Uri(args.DownloadURL);
            string target = Path.Combine(Path.GetTempPath(), Path.GetFileName(uri.LocalPath));
            using (WebClient client = new WebClient())
                client.DownloadFile(uri, target);
            return File.Exists(target);
        }
    }
}
