using System;
using System.Collections.Generic;
using SpdReaderWriterCore;
using SpdReaderWriterGUI.Properties;

public static class AppState
{
    private static byte[] cp;

    /// <summary>
    /// The loaded data. Each assignment renews kw and is handed on through DataChanged.
    /// </summary>
    public static byte[] cP
    {
        get { return cp; }
        set
        {
            cp = value;
            kw = value == null ? null : new Spd(value);
            DataChanged?.Invoke(null, EventArgs.Empty);
        }
    }

    public static event EventHandler DataChanged;

    /// <summary>
    /// The path of a raw file whose data validated.
    /// </summary>
    public static string Rw;

    public static Spd kw;

    public static string CurrentFile;

    public static Settings Settings => Settings.Default;
}

public static class Global
{
    public static void Debug(string text)
    {
        System.Diagnostics.Debug.WriteLine(text);
    }
}

public static class Lang
{
    private static readonly Dictionary<string, string> texts = new Dictionary<string, string> {
        {"fwUpdateDownloadCount", "{0} options changed"},
        {"fwUpdateDownloadCountOne", "{0} option changed"},
        {"hexViewForegroundSameAsBackgroundTitle", "Same colours"},
        {"hexViewForegroundSameAsBackgroundMsg", "The font colour is the same as the background colour."},
        {"hexViewForegroundSmallContrastTitle", "Low contrast"},
        {"hexViewForegroundSmallContrastMsg", "The font colour is very close to the background colour."}
    };

    public static string Get(string key)
    {
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}

public static class Multilingual
{
    /// <summary>
    /// Font button caption: name, size, style.
    /// </summary>
    public static string TcqC = "{0}, {1}, {2}";

    /// <summary>
    /// Group size item that stands for a whole row.
    /// </summary>
    public static string TcqG = "Row";
}
