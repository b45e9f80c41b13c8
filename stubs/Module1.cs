// Stand-in for the string-hiding runtime: it returns the text it is given and decodes nothing.
public static class Module1
{
    public static string SERT(string text, int key) => text;
}
