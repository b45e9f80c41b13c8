using Newtonsoft.Json;
using Obsalin;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormTests
{
    private static T Field<T>(FrmHomelyComAu form, string name)
        => (T)typeof(FrmHomelyComAu).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    private static void PumpUntil(Func<bool> done)
    {
        for (var end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end;)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    [Fact]
    public void ResumesARunningSessionAndStopsOnClick()
    {
        Directory.SetCurrentDirectory(Pages.Folder);
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        var session = new AppSession("", "tester", new AppSettings()) { LastProcess = "RUNNING" };
        session.Targets.Add(new LeadTarget { Url = Pages.Url("first.html") });
        session.Targets.Add(new LeadTarget { Url = Pages.Url("second.html") });
        using (var form = new FrmHomelyComAu(session))
        {
            form.Show();
            PumpUntil(() => session.Logs.Count >= 2);

            var button = Field<Button>(form, "BtnProses");
            Assert.Equal("Stop", button.Text);
            Assert.False(Field<ComboBox>(form, "Category").Enabled);
            Assert.Equal(2, Field<ProgressBar>(form, "Progres").Maximum);
            Assert.Equal(Pages.Url("first.html"), Field<BrowserControl>(form, "Browser").WebView.CoreWebView2.Source);
            Assert.Equal(2, session.Targets.Count);

            button.PerformClick();
            Assert.Equal("Start", button.Text);
            Assert.True(Field<ComboBox>(form, "Category").Enabled);
            Assert.False(Field<Button>(form, "BtnExportToExcel").Visible);
            var saved = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(FrmWithCallBack.SessionPath));
            Assert.Equal(session.Logs.Count, saved.Logs.Count);
        }
    }
}
