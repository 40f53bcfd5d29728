/*
 * Checks the parsing and validation that loading a dump relies on. ParseHexBytes and DecodeEntries
 * turn text dumps into bytes and are reached through Ui.Call on a MainForm, while Spd checks a
 * byte image's type, length and CRC. Ddr4 builds a 512-byte image with both CRC blocks correct, so
 * each check can be shown passing and then failing after a single change.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SpdReaderWriterCore;
using Xunit;

/// <summary>
/// The rules LoadFile rests on: the text dump parsers and the SPD checks.
/// </summary>
public class LoadRuleTests
{
    /// <summary>
    /// Ui.Call rethrows the inner exception, so a FormatException thrown inside ParseHexBytes
    /// reaches Assert.Throws unwrapped.
    /// </summary>
    private static byte[] Parse(MainForm form, string text) => (byte[])Ui.Call(form, "ParseHexBytes", text);

    [Fact]
    public void ParseHexBytesReadsTheValueAfterEachTokensDot()
    {
        using (MainForm form = new MainForm())
        {
            // Each token with a dot yields the bytes after it, and both space and hyphen split
            // tokens. Tokens without a dot, here all three and later the bracketed label, are
            // skipped. A trailing odd hex digit is dropped, so ABC gives only AB.
            Assert.Equal(new byte[] { 0x92, 0x10, 0x0B }, Parse(form, "00.92 01.10-02.0B"));
            Assert.Empty(Parse(form, "92 10 label"));
            Assert.Equal(new byte[] { 0xAB }, Parse(form, "0.ABC"));
            Assert.Equal(new byte[] { 0x1A, 0x2B, 0x3C }, Parse(form, "0.0x1A2B3C"));
            Assert.Equal(new byte[] { 0x12 }, Parse(form, "0.MZ12"));
            Assert.Equal(new byte[] { 0x34 }, Parse(form, "0.12 [Module 1] 1.34"));
            Assert.Throws<FormatException>(() => Parse(form, "0.0x1A"));
            Assert.Throws<FormatException>(() => Parse(form, "0.QQ"));
        }
    }

    [Fact]
    public void DecodeEntriesReadsTheEntryThePickerChooses()
    {
        const string text = "{#1}{00.92}{01.10}{#2}{00.91}";
        using (MainForm form = new MainForm())
        {
            byte[] bytes = null;
            // The picker is answered by choosing the second entry, {#2}, whose only byte is 0x91;
            // cancelling the picker makes DecodeEntries return null.
            Ui.Answer(() => bytes = (byte[])Ui.Call(form, "DecodeEntries", text), dialog => {
                Ui.Find<ComboBox>(dialog, box => true).SelectedIndex = 1;
                Ui.Accept(dialog);
            });
            Assert.Equal(new byte[] { 0x91 }, bytes);
            Ui.Answer(() => bytes = (byte[])Ui.Call(form, "DecodeEntries", text), Ui.Cancel);
            Assert.Null(bytes);
            // A single entry is decoded without a picker, and text with no {#n} marker is refused
            // with DataException.
            Assert.Equal(new byte[] { 0x92, 0x10 }, (byte[])Ui.Call(form, "DecodeEntries", "{#1}{00.92}{01.10}"));
            Assert.Throws<DataException>(() => Ui.Call(form, "DecodeEntries", "{00.92}"));
        }
    }

    private static byte[] Ddr4()
    {
        byte[] bytes = new byte[512];
        bytes[2] = (byte)RamType.DDR4;
        bytes[5] = 0x55;
        // DDR4 layout: the CRC16 of bytes 0 to 125 is stored low byte first in 126 and 127, then
        // the CRC16 of bytes 128 to 253 in 254 and 255.
        int crc = Spd.Crc16(bytes.Take(126));
        bytes[126] = (byte)crc;
        bytes[127] = (byte)(crc >> 8);
        crc = Spd.Crc16(bytes.Skip(128).Take(126));
        bytes[254] = (byte)crc;
        bytes[255] = (byte)(crc >> 8);
        return bytes;
    }

    [Fact]
    public void SpdNeedsAKnownTypeWithItsLengthAndMatchingCrc()
    {
        byte[] bytes = Ddr4();
        Assert.True(Spd.ValidateSpd(bytes));
        Assert.Equal(RamType.DDR4, Spd.GetRamType(bytes));
        Assert.True(new Spd(bytes).CrcStatus);
        Assert.False(Spd.ValidateSpd(bytes.Take(256).ToArray()));
        // Byte 200 lies in the second CRC block, so flipping one bit there breaks CrcStatus.
        bytes[200] ^= 1;
        Assert.False(new Spd(bytes).CrcStatus);
        bytes[2] = 0x99;
        Assert.Equal(RamType.UNKNOWN, Spd.GetRamType(bytes));
        Assert.False(Spd.ValidateSpd(bytes));
        byte[] ddr2 = new byte[128];
        ddr2[2] = (byte)RamType.DDR2;
        // Only byte 2 is nonzero, so byte 63 equals the byte sum of bytes 0 to 62, the DDR2
        // checksum.
        ddr2[63] = (byte)RamType.DDR2;
        Assert.True(new Spd(ddr2).CrcStatus);
    }

    [Fact]
    public void LoadedDataRenewsTheCrcStatus()
    {
        AppState.LoadedData = Ddr4();
        Assert.True(AppState.LoadedSpd.CrcStatus);
        AppState.LoadedData = new byte[512];
        Assert.False(AppState.LoadedSpd.CrcStatus);
    }
}
