using System;
using System.IO;
using System.Text;

/// <summary>
/// The save file's format: UTF-8 text kept as Base64.
/// </summary>
public static class Base64
{
    public static void WriteAllText(string path, string text)
    {
        File.WriteAllText(path, Convert.ToBase64String(Encoding.UTF8.GetBytes(text)));
    }

    public static string DecodeToString(string text)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(text));
    }
}
