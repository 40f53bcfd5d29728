// Stand-in for the runtime that held the program's hidden strings and numbers. That runtime is
// not part of this repository and is not rebuilt: nothing is decoded and there is no table.
// - A string is the key written as text, then "|*". Every hidden name stays distinct, so resource
//   lookups find their entries, and a file dialog's Filter gets the "name|pattern" pair it needs.
// - A number is 64 for every key. Each use in the files accepts it: it is a valid
//   ContentAlignment, AnchorStyles and MessageBoxIcon value, a colour channel up to 255 and a
//   usable size. Of those values it is the largest, so LoadFile's raw-file window and the text
//   prompt's MaxLength keep the most room.
// - A float is 8.25 for every key: a font size that every font accepts.
using System;
using System.Globalization;

public static class Module
{
    public static T KjQ<T>(int key)
    {
        return Value<T>(key);
    }

    public static T gjQ<T>(int key)
    {
        return Value<T>(key);
    }

    private static T Value<T>(int key)
    {
        if (typeof(T) == typeof(string))
        {
            return (T)(object)(key.ToString(CultureInfo.InvariantCulture) + "|*");
        }
        object number = typeof(T) == typeof(float) ? 8.25f : (object)64;
        return (T)Convert.ChangeType(number, typeof(T), CultureInfo.InvariantCulture);
    }
}
