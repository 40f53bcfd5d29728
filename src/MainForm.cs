/*
 * Holds the state and controls of the program's main window, a partial Windows Forms class built
 * on BaseForm. Instance fields keep the connection details, the flags for scanning, reading,
 * writing and busy states, references to three worker threads and a lock object. Static fields
 * hold values shared by every MainForm instance, such as command-line arguments and the debug,
 * auto-connect, elevation and first-run flags. The menus, toolbar, status bar, tabs, list view and
 * hex viewer are stored as fields, and the constructor calls InitializeComponent. Native GDI,
 * user32 and DWM functions are declared for reading window bounds and copying screen pixels into
 * bitmaps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

public partial class MainForm : BaseForm {
    private string deviceName;

    private string logText;

    /// <summary>
    /// Starts as DeviceType.None and is public, so other code can read or change the selected
    /// device kind directly.
    /// </summary>
    public SpdReaderWriterGUI.DeviceType DeviceKind = SpdReaderWriterGUI.DeviceType.None;

    private string labelText = "";

    private bool isConnected;

    private byte deviceIndex;

    private bool isInitialized = false;

    private int retryCount;

    private bool isClosing = false;

    private bool isDirty;

    /// <summary>
    /// These statics belong to the class, not to one window, so a change made through one MainForm
    /// is seen by every other instance.
    /// </summary>
    public static int InstanceCount;

    public static bool DebugEnabled;

    public static bool AutoConnect;

    public static bool IsElevated;

    public static bool IsFirstRun;

    private int updateInterval = 0;

    /// <summary>
    /// Each thread field is null until a thread is assigned to it.
    /// </summary>
    private Thread readerThread;

    private Thread writerThread;

    private Thread monitorThread;

    private byte eepromAddress;

    public static bool CrcValid;

    public static string[] CommandLineArgs;

    private bool isScanning;

    private bool isWriting;

    private bool isReading;

    private bool isBusy;

    private string lastFilePath;

    private static string DefaultTitle;

    private static int MaxRetries;

    /// <summary>
    /// Static, so a single captured bitmap is shared by all instances rather than held per window.
    /// </summary>
    private static Bitmap ScreenCapture;

    /// <summary>
    /// A dedicated private object used only as a lock target, so no code outside this class can
    /// take the same lock.
    /// </summary>
    private object syncLock = new object();

    /// <summary>
    /// Starts null, so any code that disposes it must check for null first.
    /// </summary>
    private IContainer components = null;

    private FormWindowState previousWindowState;

    private FormWindowState restoredWindowState;

    /// <summary>
    /// The Win32 SRCCOPY raster operation, which tells BitBlt to copy source pixels to the
    /// destination unchanged.
    /// </summary>
    private const int SrcCopy = 13369376;

    /// <summary>
    /// The Win32 WS_CHILD window style bit.
    /// </summary>
    private const int ChildWindowStyle = 1073741824;

    /// <summary>
    /// The Win32 SW_RESTORE show command, which brings a minimized or maximized window back to its
    /// normal size and position.
    /// </summary>
    private const int ShowRestore = 9;

    private MenuStrip mainMenu;

    private ToolStripMenuItem fileMenu;

    private ToolStripMenuItem editMenu;

    private ToolStripMenuItem toolsMenu;

    private ToolStripMenuItem helpMenu;

    private ToolStripMenuItem openItem;

    private ToolStripMenuItem saveItem;

    private ToolStripMenuItem exitItem;

    private ToolStripMenuItem connectItem;

    private ToolStripMenuItem disconnectItem;

    private ToolStripMenuItem refreshItem;

    private ToolStripMenuItem aboutItem;

    private ToolStripMenuItem settingsItem;

    private StatusStrip statusBar;

    private ToolStripStatusLabel statusLabel;

    private ToolStripMenuItem deviceMenu;

    private ToolStripMenuItem readMenuItem;

    private ToolStripStatusLabel progressLabel;

    private ToolStripMenuItem verifyMenuItem2;

    private ToolStripButton readToolButton;

    private ToolStripButton actionButton;

    private ToolStripSeparator firstSeparator;

    private ToolStripSeparator secondSeparator;

    private ToolStripSeparator thirdSeparator;

    private ToolStripButton eraseToolButton;

    private ToolStrip toolStrip;

    private ToolStripProgressBar progressBar;

    private ToolStripButton verifyToolButton;

    private ToolStripSeparator fourthSeparator;

    private ToolStripSeparator fifthSeparator;

    private ToolStripMenuItem portMenu;

    private ToolStripMenuItem ddr4MenuItem;

    private TabControl mainTabs;

    private TabPage contentTab;

    private Button browseButton;

    private Button startButton;

    private ToolStripMenuItem recentFilesMenu;

    private ToolStripMenuItem languageMenu;

    private ToolStripMenuItem themeMenu;

    private ToolStripSeparator helpSeparator;

    private ToolStripButton stopToolButton;

    private ToolStripButton pauseToolButton;

    private ToolStripButton resumeToolButton;

    private ToolStripSeparator optionsSeparator;

    private ToolStripMenuItem exportMenuItem2;

    private ToolStripMenuItem importMenuItem;

    private ToolStripSeparator importSeparator;

    private ContextMenuStrip listContextMenu;

    private ToolStripMenuItem copyItem;

    private ContextMenuStrip contextMenu;

    private ToolStripMenuItem selectAllItem;

    private ToolStripMenuItem deleteItem;

    private ToolStripMenuItem renameItem;

    private ToolStripMenuItem propertiesItem;

    private ListView logList;

    private ColumnHeader nameColumn;

    private ColumnHeader sizeColumn;

    private ToolStripButton refreshToolButton;

    private ToolStripMenuItem logMenuItem;

    private ToolStripMenuItem clearLogItem;

    private ToolStripSeparator logSeparator;

    private ToolStripMenuItem sortMenuItem;

    private ToolStripMenuItem filterMenuItem;

    private ToolStripSeparator filterSeparator;

    private ToolStripMenuItem zoomInItem;

    private ToolStripMenuItem zoomOutItem;

    private ToolStripMenuItem resetZoomItem;

    private ToolStripButton zoomInToolButton;

    private ToolStripButton zoomOutToolButton;

    private ToolStripSeparator zoomSeparator;

    private ToolStripMenuItem windowMenuItem;

    private ToolStripButton pinToolButton;

    private ToolStripMenuItem pinMenuItem;

    private ToolStripMenuItem closeItem;

    private ToolStripSplitButton historySplitButton;

    private ToolStripMenuItem historyMenuItem;

    private ToolStripSeparator historySeparator;

    private ToolStripMenuItem recentItem;

    private TabPage editTab;

    private ColumnHeader valueColumn;

    private ToolStripStatusLabel deviceStatusLabel;

    private ToolStripMenuItem editSettingsItem;

    private ToolStripMenuItem resetItem;

    private ToolStripSeparator resetSeparator;

    private ToolStripMenuItem backupItem;

    private ToolStripMenuItem restoreItem;

    private ToolStripMenuItem verifyMenuItem;

    private ToolStripSeparator verifySeparator;

    private ToolStripMenuItem eraseMenuItem;

    private ToolStripMenuItem formatMenuItem;

    private ToolStripMenuItem dumpMenuItem;

    private ToolStripMenuItem loadMenuItem;

    private ToolStripSeparator loadSeparator;

    private ToolStripMenuItem saveAsItem;

    private ToolStripButton saveToolButton;

    private ToolStripMenuItem undoItem;

    private ToolStripMenuItem redoItem;

    private ToolStripMenuItem cutItem;

    private ToolStripSeparator cutSeparator;

    private ToolStripMenuItem pasteItem;

    private ToolStripMenuItem exportMenuItem;

    private ToolStripMenuItem replaceItem;

    private ToolStripMenuItem gotoItem;

    private OpenFileDialog openFileDialog;

    private SaveFileDialog saveFileDialog;

    private HexViewer hexView;

    private ImageList iconList;

    private ToolStripStatusLabel connectionStatusLabel;

    private ToolStripStatusLabel voltageStatusLabel;

    private ToolStripStatusLabel timeStatusLabel;

    private ToolStripStatusLabel speedStatusLabel;

    private ToolStripMenuItem updateMenuItem;

    private ToolStripMenuItem donateMenuItem;

    private ToolStripMenuItem feedbackMenuItem;

    private ToolStripMenuItem checkUpdatesItem;

    private ToolStripButton helpToolButton;

    /// <summary>
    /// The arguments are, in order, the destination DC, destination x and y, width and height, the
    /// source DC, source x and y, and the raster operation such as SrcCopy. It returns false on
    /// failure.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern bool BitBlt(nint p0, int p1, int p2, int p3, int p4, nint p5, int p6, int p7, int p8);

    /// <summary>
    /// The new bitmap matches the colour format of the given DC and has the given width and height.
    /// It must be freed with DeleteObject once it is no longer selected into a DC.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern nint CreateCompatibleBitmap(nint p0, int p1, int p2);

    /// <summary>
    /// Creates a memory DC compatible with the given DC. A bitmap has to be selected into it before
    /// BitBlt can draw there, and it must be freed with DeleteDC rather than ReleaseDC.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern nint CreateCompatibleDC(nint p0);

    [DllImport("gdi32.dll")]
    private static extern nint DeleteDC(nint p0);

    [DllImport("gdi32.dll")]
    private static extern nint DeleteObject(nint p0);

    [DllImport("user32.dll")]
    private static extern nint GetDesktopWindow();

    /// <summary>
    /// Returns a DC covering the whole window, including its non-client area. It must be given back
    /// with ReleaseDC, passing the same window handle.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern nint GetWindowDC(nint p0);

    [DllImport("user32.dll")]
    private static extern bool ReleaseDC(nint p0, nint p1);

    /// <summary>
    /// Returns the object that was selected before. Selecting that object back in frees the new
    /// bitmap so it can be deleted.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern nint SelectObject(nint p0, nint p1);

    /// <summary>
    /// SetLastError is on, so after a false return Marshal.GetLastWin32Error gives the failure
    /// code. The rectangle is in screen coordinates.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool GetWindowRect(nint p0, out NativeRect p1);

    [DllImport("user32.dll")]
    private static extern nint GetForegroundWindow();

    [DllImport("user32.dll")]
    private static extern nint GetActiveWindow();

    /// <summary>
    /// The last argument is the size in bytes of the NativeRect being filled. A return value of
    /// zero means success, and any other value is an HRESULT error code.
    /// </summary>
    [DllImport("dwmapi.dll")]
    private static extern int DwmGetWindowAttribute(nint p0, int p1, out NativeRect p2, int p3);

    /// <summary>
    /// NoInlining stops the JIT from inlining this constructor into its callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MainForm() {
        // The control fields have no initializers, so they stay null until InitializeComponent
        // assigns them. Nothing in the constructor may touch them before this call.
        InitializeComponent();
    }
}
