using System;
using System.IO;

// Two local pages, written once into a folder of their own.
public static class Pages
{
    public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "scraper-tests-" + Guid.NewGuid())).FullName;

    static Pages()
    {
        File.WriteAllText(Path.Combine(Folder, "first.html"), "<html><body><h1>First</h1></body></html>");
        File.WriteAllText(Path.Combine(Folder, "second.html"), "<html><body><h1>Second</h1></body></html>");
    }

    public static string Url(string name) => new Uri(Path.Combine(Folder, name)).AbsoluteUri;
}
