using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using SpdReaderWriterCore;

public partial class MainForm : BaseForm
{
    [MethodImpl(MethodImplOptions.NoInlining)] private string NormalizeText(string b)
    {
        // When both brackets are present, the text is cut to the last '['-separated segment
        // containing ']'; the prepended '[' makes that work even if the text starts without one.
        bool flag = b.Contains("[") && b.Contains("]");
        while (flag)
        {
            b = "[" + b;
            string[] strArray = b.Split(new string[1] { "[" }, StringSplitOptions.None);
            int index = 0;
            while (index < strArray.Length)
            {
                string str2 = strArray[index];
                if (str2.Contains("]"))
                    b = str2;
                ++index;
            }
            return b;
        }
        return b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)] private byte[] ParseHexBytes(string b)
    {
        byte[] numArray;
        b = NormalizeText(b);
        char[] chArray1 = new char[2] { ' ', '\x0' };
        b = b.TrimEnd(chArray1);
        char[] chArray2 = new char[2] { '-', ' ' };
        string[] strArray = b.Split(chArray2);
        Queue<byte> mm = new Queue<byte>();
        try
        {
            int index = 0;
            while (index < strArray.Length)
            {
                strArray[index] = strArray[index].TrimEnd(new char[2]
        {
          ' ',
          '\x0'
        });
                // Each token keeps only what follows its first '.', with "MZ" removed, so a token
                // with no '.' becomes empty and adds no bytes.
                strArray[index] = strArray[index].Remove(0, Math.Min(strArray[index].Length, strArray[index].Split('.')[0].Length + 1)).Replace("MZ", "").Trim();
                if (strArray[index].Length > 0)
                {
                    // Only an 8-character token has its "0x" dropped, e.g. "0x1A2B3C" gives bytes
                    // 1A 2B 3C; a shorter "0x" token fails to parse and raises FormatException.
                    if (strArray[index].Contains("0x") && strArray[index].Length == 8)
                        strArray[index] = strArray[index].Replace("0x", "");
                    int num = 0;
                    // Pairs are read two characters at a time, so an odd trailing character is
                    // ignored: "ABC" gives one byte, 0xAB.
                    bool flag = num < strArray[index].Length / 2;
                    while (flag)
                    {
                        mm.Enqueue(Convert.ToByte(strArray[index].Substring(num * 2, 2), 16));
                        ++num;
                        flag = num < strArray[index].Length / 2;
                    }
                }
                ++index;
            }
        }
        catch
        {
            throw new FormatException("Pattern mask conversion error.");
        }
        numArray = mm.ToArray();
        return numArray;
    }

    [MethodImpl(MethodImplOptions.NoInlining)] private byte[] DecodeEntries(string b)
    {
        Queue<string> mm = new Queue<string>();
        // '}' becomes '-' so the text after a brace splits like the other byte tokens; a segment
        // containing '#' starts a new entry.
        string[] strArray1 = b.Split('-', '{');
        int count = 0;
        foreach (string s in strArray1)
        {
            if (s.Trim().Length > 0)
            {
                if (s.Contains("#"))
                    ++count;
                string str = s.Trim().Replace('}', '-');
                mm.Enqueue(str);
            }
        }
        if (count == 0)
            throw new DataException("Pattern mask conversion error.");
        int selected = 1;
        // The user is asked only when there is more than one entry; a negative answer cancels and
        // returns null.
        if (count > 1)
            selected = WriteFile("Select entry", "Entry", Data.ConsecutiveArray<byte>(1, (byte)count, 1));
        if (selected < 0)
            return null;
        StringBuilder stringBuilder = new StringBuilder();
        char[] chArray = new char[1]
    {
      '-'
    };
        int index = 0;
        foreach (string s in mm)
        {
            if (s.Contains("#"))
                ++index;
            // Segments before the chosen entry are skipped and reading stops at the next entry;
            // only segments holding a '-' are kept.
            if (index < selected)
                continue;
            if (index > selected)
                break;
            string[] strArray2 = s.Split(chArray);
            if (strArray2.Length >= 2)
                stringBuilder.Append(s + "-");
        }
        return this.ParseHexBytes(stringBuilder.ToString());
    }

    public void RefreshView2()
    {
      // Nothing is loaded while AppState.cP is null.
      if (AppState.cP == null)
        return;
      this.configStore.LoadBytes(AppState.cP);
      if (this.SP())
        this.configStore.Refresh();
    }

    private void OnDataChanged(object b, EventArgs e)
    {
      Global.Debug(b.ToString());
      this.LoadFile("");
    }
}
