/*
 * Declares a device kind enum and the user settings that the program reads through
 * AppState.Settings. Each property reads and writes the base class indexer under its own name, and
 * its default is a string that the settings system converts to the property type when no stored
 * value exists. Save writes every value back before saving, so all are persisted rather than only
 * the changed ones.
 */
using System.Configuration;
using System.Drawing;

namespace SpdReaderWriterGUI
{
    /// <summary>
    /// Members are stored by name in the settings file, so renaming one would stop a saved value
    /// from being read.
    /// </summary>
    public enum DeviceType
    {
        None,
        Arduino,
        Smbus
    }
}

namespace SpdReaderWriterGUI.Properties
{
    /// <summary>
    /// User settings of the program, kept in the user's configuration file.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so it can be used from several threads.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Casts the stored or default value; a property read as a different type than it was
        /// stored as throws InvalidCastException.
        /// </summary>
        private T Get<T>(string name) => (T)this[name];

        /// <summary>
        /// Mono writes only the values that were set and reads the others back empty, so every
        /// value is set before saving.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                // Reading returns the stored value or the converted default, and writing it
                // straight back counts it as set for the save that follows.
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        /// <summary>
        /// Parsed by the font converter from a "name, size" string; OnResetZoomClick restores the
        /// viewer to this font.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Courier New, 9.75pt")]
        public Font hexViewFont { get => Get<Font>(nameof(hexViewFont)); set => this[nameof(hexViewFont)] = value; }

        /// <summary>
        /// Both colour defaults are system colour names, so they follow the system theme until the
        /// user sets a fixed colour.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("WindowText")]
        public Color hexViewFontColor { get => Get<Color>(nameof(hexViewFontColor)); set => this[nameof(hexViewFontColor)] = value; }

        [UserScopedSetting, DefaultSettingValue("Control")]
        public Color hexViewBgColor { get => Get<Color>(nameof(hexViewBgColor)); set => this[nameof(hexViewBgColor)] = value; }

        /// <summary>
        /// A single-character default, stored as a char.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue(".")]
        public char textViewNonAsciiPlaceholder { get => Get<char>(nameof(textViewNonAsciiPlaceholder)); set => this[nameof(textViewNonAsciiPlaceholder)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool hexVewOffsetDecimal { get => Get<bool>(nameof(hexVewOffsetDecimal)); set => this[nameof(hexVewOffsetDecimal)] = value; }

        /// <summary>
        /// With the defaults, 16 bytes per row in groups of 8 give two groups per row.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("16")]
        public int hexViewBytesPerRow { get => Get<int>(nameof(hexViewBytesPerRow)); set => this[nameof(hexViewBytesPerRow)] = value; }

        [UserScopedSetting, DefaultSettingValue("8")]
        public int hexViewGroupBytes { get => Get<int>(nameof(hexViewGroupBytes)); set => this[nameof(hexViewGroupBytes)] = value; }

        /// <summary>
        /// Parsed by enum member name; CopyText reads this together with hexViewCopyFormatting.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("SpaceDelimited")]
        public CopyFormat hexViewCopyFormat { get => Get<CopyFormat>(nameof(hexViewCopyFormat)); set => this[nameof(hexViewCopyFormat)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool hexViewCopyFormatting { get => Get<bool>(nameof(hexViewCopyFormatting)); set => this[nameof(hexViewCopyFormatting)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool hexViewHighlightSimilarBytes { get => Get<bool>(nameof(hexViewHighlightSimilarBytes)); set => this[nameof(hexViewHighlightSimilarBytes)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool hexViewShowGrid { get => Get<bool>(nameof(hexViewShowGrid)); set => this[nameof(hexViewShowGrid)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool hexViewShowOffset { get => Get<bool>(nameof(hexViewShowOffset)); set => this[nameof(hexViewShowOffset)] = value; }

        /// <summary>
        /// Read by Log: autoscroll keeps the newest line visible.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool logAutoscroll { get => Get<bool>(nameof(logAutoscroll)); set => this[nameof(logAutoscroll)] = value; }

        /// <summary>
        /// Read by Log and OnColumnWidthChanged to resize the log columns to their text.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool logAutosizeColumns { get => Get<bool>(nameof(logAutosizeColumns)); set => this[nameof(logAutosizeColumns)] = value; }

        /// <summary>
        /// When off, Log leaves the number column empty.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool logCounter { get => Get<bool>(nameof(logCounter)); set => this[nameof(logCounter)] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int settingsLastTab { get => Get<int>(nameof(settingsLastTab)); set => this[nameof(settingsLastTab)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool showButtonCaptions { get => Get<bool>(nameof(showButtonCaptions)); set => this[nameof(showButtonCaptions)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool showRswpButton { get => Get<bool>(nameof(showRswpButton)); set => this[nameof(showRswpButton)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool showScreenShotButton { get => Get<bool>(nameof(showScreenShotButton)); set => this[nameof(showScreenShotButton)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool showVerifyButton { get => Get<bool>(nameof(showVerifyButton)); set => this[nameof(showVerifyButton)] = value; }

        /// <summary>
        /// Stored as ushort, so values are limited to 0 to 65535.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public ushort smbusMaxPci { get => Get<ushort>(nameof(smbusMaxPci)); set => this[nameof(smbusMaxPci)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool smbusRswpSupport { get => Get<bool>(nameof(smbusRswpSupport)); set => this[nameof(smbusRswpSupport)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool smbusSharedAccessWarning { get => Get<bool>(nameof(smbusSharedAccessWarning)); set => this[nameof(smbusSharedAccessWarning)] = value; }

        /// <summary>
        /// Stored as uint, so a negative value cannot be stored.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("5")]
        public uint smbusStatusTimeout { get => Get<uint>(nameof(smbusStatusTimeout)); set => this[nameof(smbusStatusTimeout)] = value; }

        /// <summary>
        /// Parsed as an int from its decimal default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("115200")]
        public int spBaudRate { get => Get<int>(nameof(spBaudRate)); set => this[nameof(spBaudRate)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool spEnableDtr { get => Get<bool>(nameof(spEnableDtr)); set => this[nameof(spEnableDtr)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool spEnableRts { get => Get<bool>(nameof(spEnableRts)); set => this[nameof(spEnableRts)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool updateCheck { get => Get<bool>(nameof(updateCheck)); set => this[nameof(updateCheck)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool windowLocationRestore { get => Get<bool>(nameof(windowLocationRestore)); set => this[nameof(windowLocationRestore)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool windowMoveOpacity { get => Get<bool>(nameof(windowMoveOpacity)); set => this[nameof(windowMoveOpacity)] = value; }

        /// <summary>
        /// An int with a default of 80.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("80")]
        public int windowMoveOpacityValue { get => Get<int>(nameof(windowMoveOpacityValue)); set => this[nameof(windowMoveOpacityValue)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool wpDdr4BlockSelect { get => Get<bool>(nameof(wpDdr4BlockSelect)); set => this[nameof(wpDdr4BlockSelect)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool wpSilent { get => Get<bool>(nameof(wpSilent)); set => this[nameof(wpSilent)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool writeCheckWpBeforeWrite { get => Get<bool>(nameof(writeCheckWpBeforeWrite)); set => this[nameof(writeCheckWpBeforeWrite)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool writeIgnoreBadCrc { get => Get<bool>(nameof(writeIgnoreBadCrc)); set => this[nameof(writeIgnoreBadCrc)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool writeOverwriteAllBytes { get => Get<bool>(nameof(writeOverwriteAllBytes)); set => this[nameof(writeOverwriteAllBytes)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool writeVerify { get => Get<bool>(nameof(writeVerify)); set => this[nameof(writeVerify)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool writeWarning { get => Get<bool>(nameof(writeWarning)); set => this[nameof(writeWarning)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool autoConnect { get => Get<bool>(nameof(autoConnect)); set => this[nameof(autoConnect)] = value; }

        /// <summary>
        /// Fully qualified because the enum lives in a different namespace from this class; the
        /// default is parsed by member name.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Arduino")]
        public SpdReaderWriterGUI.DeviceType autoConnectDeviceType { get => Get<SpdReaderWriterGUI.DeviceType>(nameof(autoConnectDeviceType)); set => this[nameof(autoConnectDeviceType)] = value; }
    }
}
