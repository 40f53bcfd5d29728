/*
 * Turns pasted text into bytes for the hex view. DecodeEntries splits text into entries marked by
 * '#' and lets the user pick one when there are several. It passes that entry's brace-closed
 * segments to ParseHexBytes, which narrows the text with NormalizeText and converts hex digit
 * pairs to bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using SpdReaderWriterCore;

public partial class MainForm : BaseForm
{
    [MethodImpl(MethodImplOptions.NoInlining)] private string NormalizeText(string text)
    {
        if (text.Contains("[") && text.Contains("]"))
        {
            // The leading "[" aligns the split, and the last segment holding "]" wins, so "a [01]
            // b [02] c" becomes "02] c".
            foreach (string segment in ("[" + text).Split(new[] { "[" }, StringSplitOptions.None))
            {
                if (segment.Contains("]"))
                    text = segment;
            }
        }
        return text;
    }

    [MethodImpl(MethodImplOptions.NoInlining)] private byte[] ParseHexBytes(string text)
    {
        text = NormalizeText(text);
        text = text.TrimEnd(' ', '\x0');
        string[] tokens = text.Split('-', ' ');
        Queue<byte> bytes = new Queue<byte>();
        try
        {
            int index = 0;
            while (index < tokens.Length)
            {
                tokens[index] = tokens[index].TrimEnd(' ', '\x0');
                // Drops everything up to and including the first '.', and a token without '.' is
                // emptied whole: "a.1A2B" gives "1A2B", but "1A2B" alone gives nothing.
                tokens[index] = tokens[index].Remove(0, Math.Min(tokens[index].Length, tokens[index].Split('.')[0].Length + 1)).Replace("MZ", "").Trim();
                if (tokens[index].Length > 0)
                {
                    if (tokens[index].Contains("0x") && tokens[index].Length == 8)
                        tokens[index] = tokens[index].Replace("0x", "");
                    // Only whole pairs are read, so an odd last digit is ignored; a non-hex pair
                    // ends up as a FormatException.
                    for (int pair = 0; pair < tokens[index].Length / 2; pair++)
                    {
                        bytes.Enqueue(Convert.ToByte(tokens[index].Substring(pair * 2, 2), 16));
                    }
                }
                ++index;
            }
        }
        catch
        {
            throw new FormatException("Pattern mask conversion error.");
        }
        return bytes.ToArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)] private byte[] DecodeEntries(string text)
    {
        Queue<string> segments = new Queue<string>();
        int count = 0;
        foreach (string s in text.Split('-', '{'))
        {
            if (s.Trim().Length > 0)
            {
                if (s.Contains("#"))
                    ++count;
                // The '}' turned into '-' marks a segment for the later append step, which skips
                // segments without it.
                segments.Enqueue(s.Trim().Replace('}', '-'));
            }
        }
        if (count == 0)
            throw new DataException("Pattern mask conversion error.");
        int selected = 1;
        if (count > 1)
            selected = AskForValue("Select entry", "Entry", Data.ConsecutiveArray<byte>(1, (byte)count, 1));
        // A negative choice from the prompt yields null instead of bytes.
        if (selected < 0)
            return null;
        StringBuilder stringBuilder = new StringBuilder();
        int index = 0;
        foreach (string s in segments)
        {
            // Each '#' segment starts the next entry, so entry n runs from its '#' up to the next
            // one.
            if (s.Contains("#"))
                ++index;
            if (index < selected)
                continue;
            if (index > selected)
                break;
            if (s.Split('-').Length >= 2)
                stringBuilder.Append(s + "-");
        }
        return this.ParseHexBytes(stringBuilder.ToString());
    }

    public void ShowLoadedData()
    {
      // Nothing is loaded while AppState.LoadedData is null.
      if (AppState.LoadedData == null)
        return;
      this.hexView.LoadBytes(AppState.LoadedData);
      if (this.CanStartOperation())
        this.hexView.Refresh();
    }

    private void OnDataChanged(object sender, EventArgs e)
    {
      Global.Debug(sender.ToString());
      // Any data change reloads through LoadFile with an empty name.
      this.LoadFile("");
    }
}
