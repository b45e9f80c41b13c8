/*
 * Base form of the tool windows. It wraps the session's result list in a ScrapeResult and writes
 * each log to the session and, if asked, to the list box. SaveSession copies results and logs into
 * the session and writes it as indented JSON to session.json.
 */
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    // Base of the tool forms: the session, its results and logs, and the browser's driver.
    public class FrmWithCallBack : UIForm
    {
        public const string SessionPath = "session.json";

        // Made by the tool form's designer.
        protected ListBox LogList;

        public AppSession Session { get; }
        public ScrapeResult Result { get; }
        public WebView2DevToolsContext Driver { get; protected set; }
        public int ToolId { get; protected set; }
        public string ToolName { get; protected set; }
        public string Account => Session.Name;
        public bool IsDevelopment => Debugger.IsAttached;

        public FrmWithCallBack(AppSession session)
        {
            Session = session;
            // Result shares the session's Results list, so leads added through it are already in
            // the session.
            Result = new ScrapeResult(session.Results);
        }

        public void AddLog(string message, string type, bool show)
        {
            var log = new Log { Date = DateTime.Now, Type = type, Message = message };
            Session.Logs.Add(log);
            // Every log is kept in the session. The show flag only decides whether it also appears
            // in LogList, which the derived form's designer must have made by then.
            if (show) LogList.Items.Add($"{log.Date:HH:mm:ss} [{log.Type}] {log.Message}");
        }

        public void SaveSession(bool force)
        {
            Session.SetData(Result.Datas, Session.Logs);
            // The relative path puts the file in the working folder, and each call overwrites it.
            File.WriteAllText(SessionPath, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }
    }
}
