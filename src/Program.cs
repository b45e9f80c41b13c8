/*
 * Starts the application. It reads settings.json and session.json from the working folder when
 * they exist and uses new objects when they do not, then runs the homely.com.au tool form on that
 * session.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace Obsalin
{
    internal static class Program
    {
        private const string SettingsPath = "settings.json";

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var cfg = File.Exists(SettingsPath) ? JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(SettingsPath)) : new AppSettings();
            var session = File.Exists(FrmWithCallBack.SessionPath)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(FrmWithCallBack.SessionPath))
                : new AppSession("", "", cfg);
            // The settings just read are put on the session, whether it was loaded or new.
            session.Cfg = cfg;
            Application.Run(new FrmHomelyComAu(session));
        }
    }
}
