using System;
using System.Collections.Generic;
using SpdReaderWriterCore;
using SpdReaderWriterGUI.Properties;

public static class AppState
{
    private static byte[] loadedData;

    /// <summary>
    /// The loaded data. Each assignment renews LoadedSpd and is handed on through DataChanged.
    /// </summary>
    public static byte[] LoadedData
    {
        get { return loadedData; }
        set
        {
            loadedData = value;
            LoadedSpd = value == null ? null : new Spd(value);
            DataChanged?.Invoke(null, EventArgs.Empty);
        }
    }

    public static event EventHandler DataChanged;

    /// <summary>
    /// The path of a raw file whose data validated.
    /// </summary>
    public static string RawFilePath;

    public static Spd LoadedSpd;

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
    public static string FontCaptionFormat = "{0}, {1}, {2}";

    /// <summary>
    /// Group size item that stands for a whole row.
    /// </summary>
    public static string WholeRowItem = "Row";
}
