/*
 * Gives the program's images as 16 by 16 bitmaps, one read-only property per picture, each built
 * by Blank when it is read.
 */
using System.Drawing;

/// <summary>
/// Images of the program. The pictures are not in this repository: each is a blank placeholder.
/// </summary>
internal static class ImageResources
{
    /// <summary>
    /// Each read makes a new bitmap, so two reads of the same property return different objects,
    /// and the code that reads one owns it and should dispose it when done.
    /// </summary>
    private static Bitmap Blank() => new Bitmap(16, 16);

    internal static Bitmap Picture01 => Blank();
    internal static Bitmap Picture03 => Blank();
    internal static Bitmap Picture04 => Blank();
    internal static Bitmap Picture05 => Blank();
    internal static Bitmap Picture10 => Blank();
    internal static Bitmap Picture23 => Blank();
    internal static Bitmap Picture24 => Blank();
    internal static Bitmap Picture25 => Blank();
    internal static Bitmap Picture26 => Blank();
    internal static Bitmap Picture27 => Blank();
    internal static Bitmap Picture29 => Blank();
    internal static Bitmap Picture30 => Blank();
    internal static Bitmap Picture32 => Blank();
    internal static Bitmap Picture35 => Blank();
    internal static Bitmap Picture36 => Blank();
    internal static Bitmap Picture37 => Blank();
    internal static Bitmap Picture38 => Blank();
    internal static Bitmap Picture47 => Blank();
    internal static Bitmap Picture48 => Blank();
    internal static Bitmap Picture53 => Blank();
    internal static Bitmap Picture54 => Blank();
    internal static Bitmap Picture55 => Blank();
    internal static Bitmap Picture57 => Blank();
    internal static Bitmap Picture58 => Blank();
}
