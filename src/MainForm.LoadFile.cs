/*
 * Loads a file's bytes into application state, first asking for a file through a dialog when the
 * given path is empty or missing. The file extension selects how the bytes are read: as text
 * (marked entries or plain hex), as a container whose short header selects an in-place XOR
 * decoding, or as a raw binary. The container route falls back to the raw read when its payload
 * does not decode and validate. Every route sets `data` and `valid`, and `AppState.RawFilePath`
 * ends as the backing file path, null or empty. After a size check, the result goes into
 * `AppState`, the CRC status is copied, a log line is written and the progress bar is filled.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SpdReaderWriterCore;

/// <summary>
/// Main Window
/// </summary>
public partial class MainForm : BaseForm
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadFile(string filePath)
    {
        byte[] data = null;
        bool valid = false;
        string header = string.Empty;

        // Nothing is changed when `CanStartOperation` reports false.
        if (!CanStartOperation())
        {
            return;
        }

        if (!File.Exists(filePath) || filePath.Length == 0)
        {
            // The flag is cleared before the result is examined, so it is also reset when the
            // dialog is cancelled.
            BaseForm.FileDialogOpen = true;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Module.KjQ<string>(-1125254033);
            openFileDialog.FilterIndex = 0;
            openFileDialog.RestoreDirectory = true;
            DialogResult result = openFileDialog.ShowDialog();
            BaseForm.FileDialogOpen = false;
            if (result != DialogResult.OK || string.IsNullOrEmpty(openFileDialog.FileName))
            {
                return;
            }
            filePath = openFileDialog.FileName;
        }

        // Its `Length` is read again later, by the header-size test and by the too-large test.
        FileInfo fileInfo = new FileInfo(filePath);

        if (Path.GetExtension(filePath) == Module.gjQ<string>(-1397041030))
        {
            try
            {
                string text = File.ReadAllText(filePath);
                // Data built from text has no raw file behind it.
                AppState.RawFilePath = null;
                // Text containing any of the three markers goes to `DecodeEntries`; anything else
                // is parsed as hex bytes. Any exception while reading, parsing or validating is
                // logged and shown, and the load is abandoned.
                bool hasEntries = text.Contains(Module.KjQ<string>(-1125254049)) ||
                                  text.Contains(Module.KjQ<string>(-1125256308)) ||
                                  text.Contains(Module.gjQ<string>(-1192634709));
                if (hasEntries)
                {
                    data = DecodeEntries(text);
                }
                else
                {
                    data = ParseHexBytes(text);
                }
                valid = Spd.ValidateSpd(data);
            }
            catch
            {
                Log(Module.KjQ<string>(-1125254057) + Path.GetFileName(filePath), true);
                Dialogs.ShowMessage(Module.gjQ<string>(-1105032000) + Path.GetFileName(filePath), Module.KjQ<string>(-1125254103), MessageButtons.OK, (MessageIcon)Module.gjQ<int>(-765542269));
                return;
            }
        }
        else
        {
            bool readRaw = true;

            if (Path.GetExtension(filePath) == Module.KjQ<string>(-1125254099))
            {
                byte[] fileBytes;
                // If no recognised header is found, `decoded` stays false and this empty array is
                // replaced by the raw read below.
                data = new byte[0];
                try
                {
                    fileBytes = File.ReadAllBytes(filePath);
                }
                catch (Exception ex)
                {
                    Log(ex.Message, true);
                    ShowError(ex.Message);
                    return;
                }

                bool decoded = false;

                // A header is only checked when the file is longer than four bytes and its first
                // byte is 4; the next four bytes become the header text.
                if (fileBytes.Length > 4 && fileBytes[0] == 4)
                {
                    header = Data.BytesToString<byte>(Data.SubArray<byte>(fileBytes, 1u, 4u));
                    if (header.StartsWith(Module.KjQ<string>(-1125254109), StringComparison.InvariantCulture))
                    {
                        // Drops the five header bytes; for example, a 261-byte file leaves a
                        // 256-byte payload.
                        data = Data.TrimArray<byte>(fileBytes, fileBytes.Length - 5, Data.TrimPosition.Start);
                        decoded = true;
                        byte version = Data.StringToNum<byte>(header.Replace(Module.KjQ<string>(-1125254109), ""));
                        // The number after the header prefix, minus a base, picks a scheme from 0
                        // to 3. Any other value shows an error and returns with state unchanged.
                        int variant = version - Module.KjQ<int>(2095967511);

                        if (variant == 0)
                        {
                            for (int i = 0; i < data.Length; i++)
                            {
                                // The int result is truncated to a byte, so the mask is the index
                                // modulo 256; for example, `data[300]` is XORed with 44.
                                data[i] = (byte)(data[i] ^ i);
                            }
                        }
                        else if (variant == 1 || variant == 2)
                        {
                            // `BoolToNum` turns the suffix test into row 0 or 1. The characters of
                            // that row's hex string are applied cyclically from `data[1]` on,
                            // leaving `data[0]` as stored.
                            string key = Data.BytesToHexString(SpdKeyTable.KeyRows[Data.BoolToNum<byte>(header.EndsWith(Module.KjQ<string>(-1125257981), StringComparison.InvariantCulture))]);
                            for (int i = 1; i < data.Length; i++)
                            {
                                data[i] ^= (byte)key[(i - 1) % key.Length];
                            }
                        }
                        else if (variant == 3)
                        {
                            ushort seed = SpdKeyTable.SeedAndStep[0];
                            for (int i = 0; i < data.Length; i++)
                            {
                                byte mask = (byte)(seed >> 8);
                                // The seed advances by the still-encoded byte plus the step and
                                // wraps at 16 bits. The mask is taken before the update, so the
                                // two lines cannot be swapped.
                                seed += (ushort)(data[i] + SpdKeyTable.SeedAndStep[1]);
                                data[i] ^= mask;
                            }
                        }
                        else
                        {
                            string message = Module.gjQ<string>(-696219358) + header + Module.KjQ<string>(-1125255530);
                            ShowError(message);
                            return;
                        }
                    }
                }

                // Only a decoded payload that also passes `ValidateSpd` is accepted; otherwise the
                // same file is re-read raw below.
                valid = decoded && Spd.ValidateSpd(data);
                if (valid)
                {
                    AppState.RawFilePath = null;
                    readRaw = false;
                }
            }

            if (readRaw)
            {
                try
                {
                    // A file of one exact length, or any file longer than the limit, has a
                    // fixed-size window copied from a fixed offset. A file too short for that
                    // window makes `Array.Copy` throw, which is caught below.
                    bool withHeader = fileInfo.Length == Module.KjQ<int>(2095971378);
                    if (withHeader || fileInfo.Length > Module.gjQ<int>(1860076932))
                    {
                        data = new byte[Module.KjQ<int>(2095971379)];
                        Array.Copy(File.ReadAllBytes(filePath), Module.KjQ<int>(2095966263), data, 0, data.Length);
                    }
                    else
                    {
                        data = File.ReadAllBytes(filePath);
                    }
                    // Set before validation, so it can be cleared again when the bytes fail
                    // validation.
                    AppState.RawFilePath = filePath;
                    valid = Spd.ValidateSpd(data);
                    if (!valid)
                    {
                        AppState.RawFilePath = null;
                    }
                }
                catch (Exception ex)
                {
                    Log(ex.Message, true);
                    ShowError(ex.Message);
                    return;
                }
            }
        }

        // Only rejects when the file exceeds the size constant and `data` is either null or still
        // larger than that constant; a window copied out of a larger file passes.
        bool tooLarge = fileInfo.Length > Module.KjQ<int>(2095971379) &&
                        !(data != null && data.Length <= Module.KjQ<int>(2095971379));
        if (tooLarge)
        {
            string message = Module.KjQ<string>(-1125254095) + filePath + Module.KjQ<string>(-1125254092);
            Log(message, true);
            Dialogs.ShowMessage(message, Module.gjQ<string>(150606829), MessageButtons.OK, (MessageIcon)Module.gjQ<int>(-765542269));
            return;
        }

        if (!valid && data == null)
        {
            return;
        }

        if (!valid)
        {
            // Data that fails validation is still loaded, with an empty path rather than null.
            AppState.RawFilePath = string.Empty;
        }

        // `lastFilePath` only changes when a different file is loaded, so reloading the same file
        // keeps the earlier previous path.
        if (AppState.CurrentFile != filePath)
        {
            lastFilePath = AppState.CurrentFile;
            AppState.CurrentFile = filePath;
        }
        AppState.LoadedData = data;

        if (AppState.LoadedSpd != null)
        {
            CrcValid = AppState.LoadedSpd.CrcStatus;
        }

        // Names the raw file when one still exists on disk; otherwise names the loaded path.
        if (AppState.RawFilePath != null && File.Exists(AppState.RawFilePath))
        {
            Log(string.Format(Module.gjQ<string>(530218568), AppState.RawFilePath, Spd.GetRamType(hexView.GetEditedBytes())), false);
        }
        else
        {
            Log(string.Format(Module.gjQ<string>(296611344), filePath, Spd.GetRamType(hexView.GetEditedBytes())), false);
        }

        progressBar.Value = progressBar.Maximum;
    }

    /// <summary>
    /// Applies the hex view settings
    /// </summary>
    private void ApplyHexViewSettings()
    {
        // The values are read from `AppState.Settings` at call time, so later settings changes
        // only show after this method runs again.
        hexView.BackColor = AppState.Settings.hexViewBgColor;
        hexView.Font = AppState.Settings.hexViewFont;
        hexView.ForeColor = AppState.Settings.hexViewFontColor;
        hexView.OffsetFormat = AppState.Settings.hexVewOffsetDecimal ? NumberBase.Decimal : NumberBase.Hexadecimal;
        hexView.NonAsciiPlaceholder = AppState.Settings.textViewNonAsciiPlaceholder;
        hexView.GroupSize = AppState.Settings.hexViewGroupBytes;
        hexView.ShowContentGrid = AppState.Settings.hexViewShowGrid;
        hexView.HighlightSimilarBytes = AppState.Settings.hexViewHighlightSimilarBytes;
        hexView.ShowOffsetPanel = AppState.Settings.hexViewShowOffset;
    }
}
