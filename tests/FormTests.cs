/*
 * Opens the tool form on a session already marked RUNNING with two targets. It checks that the
 * form resumes as soon as it is shown, visits only the first target, and then shows Start again
 * and writes a stopped session with two logs. Last, it checks that the button toggles between Stop
 * and Start.
 */
using Newtonsoft.Json;
using Obsalin;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

public class FormTests
{
    /// <summary>
    /// Reads a private instance field of the form by reflection; the tests use it for the
    /// designer's controls.
    /// </summary>
    private static T Field<T>(FrmHomelyComAu form, string name)
        => (T)typeof(FrmHomelyComAu).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    [Fact]
    public void ResumesARunningSessionAndStopsOnClick() => Ui.Run(() =>
    {
        // SessionPath is relative, so the form writes the session into the test's temporary
        // folder, and the test reads it back from there.
        Directory.SetCurrentDirectory(Ui.Folder);
        var session = new AppSession("", "tester", new AppSettings()) { LastProcess = "RUNNING" };
        session.Targets.Add(new LeadTarget { Url = Ui.Url("first.html") });
        session.Targets.Add(new LeadTarget { Url = Ui.Url("second.html") });
        using (var form = new FrmHomelyComAu(session))
        {
            form.Show();
            var button = Field<Button>(form, "BtnProses");
            Assert.Equal("Stop", button.Text);
            Assert.False(Field<ComboBox>(form, "Category").Enabled);
            // The progress bar's maximum is the number of targets, here 2.
            Assert.Equal(2, Field<ProgressBar>(form, "Progres").Maximum);

            // The hidden container selector finds nothing on the first page, so the run ends and saves.
            Ui.PumpUntil(() => session.Logs.Count >= 2);
            Assert.Equal(Ui.Url("first.html"), Field<BrowserControl>(form, "Browser").WebView.CoreWebView2.Source);
            Assert.Equal(2, session.Targets.Count);
            Assert.Equal("Start", button.Text);
            Assert.True(Field<ComboBox>(form, "Category").Enabled);
            Assert.False(Field<Button>(form, "BtnExportToExcel").Visible);
            var saved = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(FrmWithCallBack.SessionPath));
            Assert.False(saved.IsProcessing);
            Assert.Equal(2, saved.Logs.Count);

            // One click starts a new run and the next stops it, and the button text follows each
            // change.
            button.PerformClick();
            Assert.Equal("Stop", button.Text);
            button.PerformClick();
            Assert.Equal("Start", button.Text);
        }
        return Task.CompletedTask;
    });
}
