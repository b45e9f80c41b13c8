using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

// Mono's Windows Forms posts each await's continuation to the thread that made the first control,
// so every test that makes controls runs on this one thread, which pumps messages while it waits.
public static class Ui
{
    private static readonly BlockingCollection<Action> tests = new BlockingCollection<Action>();

    // Two local pages, in a folder of their own.
    public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "scraper-tests-" + Guid.NewGuid())).FullName;

    static Ui()
    {
        File.WriteAllText(Path.Combine(Folder, "first.html"), "<html><body><h1>First</h1></body></html>");
        File.WriteAllText(Path.Combine(Folder, "second.html"), "<html><body><h1>Second</h1></body></html>");
        new Thread(() => { foreach (var test in tests.GetConsumingEnumerable()) test(); }) { IsBackground = true }.Start();
    }

    public static string Url(string name) => new Uri(Path.Combine(Folder, name)).AbsoluteUri;

    public static void Run(Func<Task> test)
    {
        var result = new TaskCompletionSource<bool>();
        tests.Add(() =>
        {
            try
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                var task = test();
                PumpUntil(() => task.IsCompleted);
                task.GetAwaiter().GetResult();
                result.SetResult(true);
            }
            catch (Exception e)
            {
                result.SetException(e);
            }
        });
        result.Task.GetAwaiter().GetResult();
    }

    public static void PumpUntil(Func<bool> done)
    {
        for (var end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end;)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }
}
