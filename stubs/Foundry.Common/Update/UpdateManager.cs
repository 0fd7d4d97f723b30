// Replacement for the maker's Foundry.Common library: checks an update feed in the background.
using System;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace Foundry.Common.Update
{
    public static class UpdateManager
    {
        private const int RequestTimeout = 5000;

        /// <summary>
        /// Reads the feed in the background once the owner's window exists, and tells the user on
        /// the owner's UI thread when it names a newer version than the entry assembly's.
        /// </summary>
        /// <param name="userRequested">True when the user asked for the check: a failed check
        /// and "no update" are then reported too; false passes them over silently.</param>
        public static void ExecuteUpdateProcess(Form owner, string feedUrl, bool userRequested)
        {
            var current = (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetName().Version;

            if (owner.IsHandleCreated)
            {
                Task.Run(() => Check(owner, feedUrl, userRequested, current));
            }
            else
            {
                EventHandler handleCreated = null;
                handleCreated = (s, e) =>
                {
                    owner.HandleCreated -= handleCreated;
                    Task.Run(() => Check(owner, feedUrl, userRequested, current));
                };
                owner.HandleCreated += handleCreated;
            }
        }

        private static void Check(Form owner, string feedUrl, bool userRequested, Version current)
        {
            Version latest;
            string downloadUrl;

            try
            {
                // Feed format: <update version="1.2.0.0" url="https://example/download"/> (url optional).
                var request = WebRequest.Create(feedUrl);
                request.Timeout = RequestTimeout;

                var document = new XmlDocument { XmlResolver = null };
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    document.Load(stream);
                }

                latest = new Version(document.DocumentElement.GetAttribute("version"));
                downloadUrl = document.DocumentElement.GetAttribute("url");
            }
            catch (Exception)
            {
                if (userRequested)
                {
                    Show(owner, "The update check failed. Please try again later.", MessageBoxIcon.Warning);
                }
                return;
            }

            if (latest > current)
            {
                var text = "A new version (" + latest + ") is available.";
                if (!string.IsNullOrEmpty(downloadUrl))
                {
                    text += Environment.NewLine + Environment.NewLine + "Download it from " + downloadUrl;
                }
                Show(owner, text, MessageBoxIcon.Information);
            }
            else if (userRequested)
            {
                Show(owner, "No update found: this is the latest version.", MessageBoxIcon.Information);
            }
        }

        private static void Show(Form owner, string text, MessageBoxIcon icon)
        {
            try
            {
                owner.BeginInvoke(new Action(() => MessageBox.Show(owner, text, "Update", MessageBoxButtons.OK, icon)));
            }
            catch (InvalidOperationException)
            {
                // The owner was closed meanwhile; nobody is left to tell.
            }
        }
    }
}
