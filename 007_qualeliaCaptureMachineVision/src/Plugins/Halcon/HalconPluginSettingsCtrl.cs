/*
 * Adapts HALCON's HDevEngine types to the plug-in library's machine-vision interfaces and supplies
 * a Windows Forms control that edits a HalconPluginSettings object in place. The control writes
 * each edit straight into the shared settings object, and it calls LoadProgramFunc after the
 * program path changes. When that load fails, it puts back the previous path. HalconDevProgram
 * loads a program from a path, and HalconDevProcedure is built from such a program plus a
 * procedure name. Each HalconProcedureCall it creates takes inputs, runs Execute and returns
 * outputs wrapped as HalconImage or HalconObject. Every wrapper owns one HALCON handle and frees
 * it once, on Dispose or in its finalizer; images and objects also carry a reference count that
 * starts at one.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HalconDotNet;
using qualelia.Capture.MachineVision.Plugins.Halcon.Properties;
using qualelia.Capture.MachineVision.PluginLib;

namespace qualelia.Capture.MachineVision.Plugins.Halcon {
  public class HalconPluginSettingsCtrl : PluginSettingsCtrl {
    /// <summary>
    /// Every handler writes into this shared instance directly instead of keeping a copy, so there
    /// is no separate apply step.
    /// </summary>
    private readonly HalconPluginSettings settings;

    private System.ComponentModel.IContainer components;
    private Panel         grpDebugging;
    private Button        btShowDebugPwd;
    private CheckBox      ckHalconXL;
    private TextBox       tbDebuggingPwd;
    private Label         lbPassword;
    private NumericUpDown numericDebuggingPort;
    private Label         lbPort;
    private CheckBox      ckEnableDebugging;
    private Label         lbProg;
    private TextBox       tbHalconProgPath;
    private Button        btOpenHalconProg;
    private Button        btRefrHalconProg;
    private Label         lbExtProcPath;
    private TextBox       tbExternalProcPath;
    private Button        btOpenProcPath;
    private Button        btOpenHalconInstallPath;
    private Label         lbHalconInstallPath;
    private TextBox       tbHalconInstallPath;

    /// <summary>
    /// InitializeComponent must run first because it creates the controls that are filled here.
    /// When no install path is stored, one is taken from HalconPlugin.FindHalconRootEnvVar and
    /// written back into the settings as well as shown.
    /// </summary>
    public HalconPluginSettingsCtrl(HalconPluginSettings settings) {
      InitializeComponent();

      this.settings               = settings;
      ckHalconXL.Checked          = this.settings.HalconXL;
      tbHalconProgPath.Text       = this.settings.HDevProgramPath;
      tbExternalProcPath.Text     = this.settings.ExternalProcedurePath;
      if (string.IsNullOrEmpty(this.settings.HalconInstallPath))
        this.settings.HalconInstallPath = HalconPlugin.FindHalconRootEnvVar();
      tbHalconInstallPath.Text    = this.settings.HalconInstallPath;
      ckEnableDebugging.Checked   = this.settings.DebugSettings.Enabled;
      tbDebuggingPwd.Text         = this.settings.DebugSettings.Password;
      numericDebuggingPort.Value  = this.settings.DebugSettings.Port;
      numericDebuggingPort.ValueChanged += (s, e) => settings.DebugSettings.Port = (int)numericDebuggingPort.Value;
      numericDebuggingPort.ReadOnly = !ckEnableDebugging.Checked;
      // ReadOnly on a NumericUpDown only blocks typing, and its arrow buttons still change the
      // value. Setting the increment to 0 stops that too while debugging is off;
      // ckEnableDebugging_CheckedChanged repeats the same three steps.
      numericDebuggingPort.Increment = ckEnableDebugging.Checked ? 1 : 0;
      tbDebuggingPwd.ReadOnly     = !ckEnableDebugging.Checked;

      // The program path is applied only when focus leaves the box and validation passes, not on
      // every keystroke.
      tbHalconProgPath.Validated  += tbHalconProgPath_Validated;
    }

    /// <summary>
    /// The chosen file is stored as a full path and LoadProgramFunc is called with true. Its result
    /// is not checked here, and nothing is loaded when no handler is set.
    /// </summary>
    private void btOpenHalconProg_Click(object sender, EventArgs e) {
      using (OpenFileDialog ofd = new OpenFileDialog()) {
        ofd.Title  = Resources.SelectHalconProgram;
        ofd.Filter = Resources.HdevFilesAllFiles;
        if (ofd.ShowDialog(this) == DialogResult.OK) {
          tbHalconProgPath.Text = ofd.FileName;
          settings.HDevProgramPath = Path.GetFullPath(tbHalconProgPath.Text);
          LoadProgramFunc?.Invoke(true);
        }
      }
    }

    /// <summary>
    /// The browser starts at the stored folder when there is one. The chosen folder is shown as
    /// picked but stored as a full path, and no program reload is requested.
    /// </summary>
    private void btOpenProcPath_Click(object sender, EventArgs e) {
      using (FolderBrowserDialog fdb = new FolderBrowserDialog()) {
        if (!string.IsNullOrEmpty(settings.ExternalProcedurePath))
          fdb.SelectedPath = settings.ExternalProcedurePath;
        fdb.Description         = Resources.ExternalProcedurePathBrowser;
        fdb.ShowNewFolderButton = false;

        if (fdb.ShowDialog(this) == DialogResult.OK) {
          tbExternalProcPath.Text   = fdb.SelectedPath;
          settings.ExternalProcedurePath = Path.GetFullPath(fdb.SelectedPath);
        }
      }
    }

    private void btOpenHalconInstallPath_Click(object sender, EventArgs e) {
      using (FolderBrowserDialog fdb = new FolderBrowserDialog()) {
        // The stored folder is used as the starting point only if it still exists on disk.
        if (!string.IsNullOrEmpty(settings.HalconInstallPath) && Directory.Exists(settings.HalconInstallPath))
          fdb.SelectedPath = settings.HalconInstallPath;
        fdb.ShowNewFolderButton = false;

        if (fdb.ShowDialog(this) == DialogResult.OK) {
          string path = fdb.SelectedPath;
          // The path is normalised only when the folder exists; an empty or missing path is stored
          // exactly as returned.
          if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            path = Path.GetFullPath(path);
          tbHalconInstallPath.Text = path;
          settings.HalconInstallPath = path;
        }
      }
    }

    private void ckHalconXL_CheckedChanged(object sender, EventArgs e) {
      settings.HalconXL = ckHalconXL.Checked;
    }

    /// <summary>
    /// Keeps the settings flag and the editability of the port and password fields in step with the
    /// checkbox.
    /// </summary>
    private void ckEnableDebugging_CheckedChanged(object sender, EventArgs e) {
      settings.DebugSettings.Enabled = ckEnableDebugging.Checked;
      numericDebuggingPort.ReadOnly  = !ckEnableDebugging.Checked;
      numericDebuggingPort.Increment = ckEnableDebugging.Checked ? 1 : 0;
      tbDebuggingPwd.ReadOnly        = !ckEnableDebugging.Checked;
    }

    /// <summary>
    /// The password is revealed only while the button is held down; MouseUp masks it again.
    /// </summary>
    private void btShowDebugPwd_MouseDown(object sender, MouseEventArgs e) {
      tbDebuggingPwd.UseSystemPasswordChar = false;
    }

    private void btShowDebugPwd_MouseUp(object sender, MouseEventArgs e) {
      tbDebuggingPwd.UseSystemPasswordChar = true;
    }

    /// <summary>
    /// The password is stored on every keystroke, not on validation.
    /// </summary>
    private void tbDebuggingPwd_TextChanged(object sender, EventArgs e) {
      settings.DebugSettings.Password = tbDebuggingPwd.Text;
    }

    /// <summary>
    /// When no path is stored yet, typed text is never applied here; only the file dialog can set
    /// the first path. Matching text is ignored without regard to case, so "C:\a.hdev" against
    /// "c:\A.HDEV" returns early. Otherwise the new path is stored and loaded. If the load returns
    /// false and the old file still exists, both the setting and the box are restored. If
    /// LoadProgramFunc is null, the comparison null == false is false, so the new path stays
    /// without loading.
    /// </summary>
    private void tbHalconProgPath_Validated(object sender, EventArgs e) {
      if (string.IsNullOrEmpty(settings.HDevProgramPath) || string.Compare(settings.HDevProgramPath, tbHalconProgPath.Text, StringComparison.OrdinalIgnoreCase) == 0)
        return;
      string backup = settings.HDevProgramPath;
      settings.HDevProgramPath = tbHalconProgPath.Text;
      if (LoadProgramFunc?.Invoke(true) == false && !string.IsNullOrEmpty(backup) && File.Exists(backup)) {
        settings.HDevProgramPath = backup;
        tbHalconProgPath.Text = backup;
      }
    }

    /// <summary>
    /// A typed path is normalised only when the folder exists; anything else, including empty text,
    /// is stored as typed.
    /// </summary>
    private void tbHalconInstallPath_Validated(object sender, EventArgs e) {
      string path = tbHalconInstallPath.Text;
      if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
        path = Path.GetFullPath(path);
      settings.HalconInstallPath = path;
    }

    /// <summary>
    /// Reloads the current program by calling LoadProgramFunc with false instead of the true used
    /// after a path change.
    /// </summary>
    private void btRefrHalconProg_Click(object sender, EventArgs e) {
      LoadProgramFunc?.Invoke(false);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Positions and texts come from the control's resources, and every control sits in the single
    /// grpDebugging panel. The port's increment starts at 0 here and is set again by the
    /// constructor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HalconPluginSettingsCtrl));
      grpDebugging            = new Panel();
      btOpenHalconInstallPath = new Button();
      lbHalconInstallPath     = new Label();
      tbHalconInstallPath     = new TextBox();
      btOpenProcPath          = new Button();
      lbExtProcPath           = new Label();
      tbExternalProcPath      = new TextBox();
      btShowDebugPwd          = new Button();
      ckHalconXL              = new CheckBox();
      tbDebuggingPwd          = new TextBox();
      lbPassword              = new Label();
      numericDebuggingPort    = new NumericUpDown();
      lbPort                  = new Label();
      ckEnableDebugging       = new CheckBox();
      lbProg                  = new Label();
      tbHalconProgPath        = new TextBox();
      btOpenHalconProg        = new Button();
      btRefrHalconProg        = new Button();
      grpDebugging.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) numericDebuggingPort).BeginInit();
      SuspendLayout();
      //
      // grpDebugging
      //
      resources.ApplyResources(grpDebugging, "grpDebugging");
      grpDebugging.Controls.Add(btOpenHalconInstallPath);
      grpDebugging.Controls.Add(lbHalconInstallPath);
      grpDebugging.Controls.Add(tbHalconInstallPath);
      grpDebugging.Controls.Add(btOpenProcPath);
      grpDebugging.Controls.Add(lbExtProcPath);
      grpDebugging.Controls.Add(tbExternalProcPath);
      grpDebugging.Controls.Add(btShowDebugPwd);
      grpDebugging.Controls.Add(ckHalconXL);
      grpDebugging.Controls.Add(tbDebuggingPwd);
      grpDebugging.Controls.Add(lbPassword);
      grpDebugging.Controls.Add(numericDebuggingPort);
      grpDebugging.Controls.Add(lbPort);
      grpDebugging.Controls.Add(ckEnableDebugging);
      grpDebugging.Controls.Add(lbProg);
      grpDebugging.Controls.Add(tbHalconProgPath);
      grpDebugging.Controls.Add(btOpenHalconProg);
      grpDebugging.Controls.Add(btRefrHalconProg);
      grpDebugging.Name = "grpDebugging";
      //
      // btOpenHalconInstallPath
      //
      resources.ApplyResources(btOpenHalconInstallPath, "btOpenHalconInstallPath");
      btOpenHalconInstallPath.Image = Resources.img_open;
      btOpenHalconInstallPath.Name = "btOpenHalconInstallPath";
      btOpenHalconInstallPath.UseVisualStyleBackColor = true;
      btOpenHalconInstallPath.Click += btOpenHalconInstallPath_Click;
      //
      // lbHalconInstallPath
      //
      resources.ApplyResources(lbHalconInstallPath, "lbHalconInstallPath");
      lbHalconInstallPath.Name = "lbHalconInstallPath";
      //
      // tbHalconInstallPath
      //
      resources.ApplyResources(tbHalconInstallPath, "tbHalconInstallPath");
      tbHalconInstallPath.Name = "tbHalconInstallPath";
      tbHalconInstallPath.Validated += tbHalconInstallPath_Validated;
      //
      // btOpenProcPath
      //
      resources.ApplyResources(btOpenProcPath, "btOpenProcPath");
      btOpenProcPath.Image = Resources.img_open;
      btOpenProcPath.Name = "btOpenProcPath";
      btOpenProcPath.UseVisualStyleBackColor = true;
      btOpenProcPath.Click += btOpenProcPath_Click;
      //
      // lbExtProcPath
      //
      resources.ApplyResources(lbExtProcPath, "lbExtProcPath");
      lbExtProcPath.Name = "lbExtProcPath";
      //
      // tbExternalProcPath
      //
      resources.ApplyResources(tbExternalProcPath, "tbExternalProcPath");
      tbExternalProcPath.Name = "tbExternalProcPath";
      //
      // btShowDebugPwd
      //
      btShowDebugPwd.Image = Resources.eye;
      resources.ApplyResources(btShowDebugPwd, "btShowDebugPwd");
      btShowDebugPwd.Name = "btShowDebugPwd";
      btShowDebugPwd.UseVisualStyleBackColor = true;
      btShowDebugPwd.MouseDown += btShowDebugPwd_MouseDown;
      btShowDebugPwd.MouseUp += btShowDebugPwd_MouseUp;
      //
      // ckHalconXL
      //
      resources.ApplyResources(ckHalconXL, "ckHalconXL");
      ckHalconXL.Name = "ckHalconXL";
      ckHalconXL.UseVisualStyleBackColor = true;
      ckHalconXL.CheckedChanged += ckHalconXL_CheckedChanged;
      //
      // tbDebuggingPwd
      //
      resources.ApplyResources(tbDebuggingPwd, "tbDebuggingPwd");
      tbDebuggingPwd.Name = "tbDebuggingPwd";
      tbDebuggingPwd.UseSystemPasswordChar = true;
      tbDebuggingPwd.TextChanged += tbDebuggingPwd_TextChanged;
      //
      // lbPassword
      //
      resources.ApplyResources(lbPassword, "lbPassword");
      lbPassword.Name = "lbPassword";
      //
      // numericDebuggingPort
      //
      numericDebuggingPort.Increment = new decimal(new int[] { 0, 0, 0, 0 });
      resources.ApplyResources(numericDebuggingPort, "numericDebuggingPort");
      numericDebuggingPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      numericDebuggingPort.Name = "numericDebuggingPort";
      numericDebuggingPort.Value = new decimal(new int[] { 57786, 0, 0, 0 });
      //
      // lbPort
      //
      resources.ApplyResources(lbPort, "lbPort");
      lbPort.Name = "lbPort";
      //
      // ckEnableDebugging
      //
      resources.ApplyResources(ckEnableDebugging, "ckEnableDebugging");
      ckEnableDebugging.Name = "ckEnableDebugging";
      ckEnableDebugging.UseVisualStyleBackColor = true;
      ckEnableDebugging.CheckedChanged += ckEnableDebugging_CheckedChanged;
      //
      // lbProg
      //
      resources.ApplyResources(lbProg, "lbProg");
      lbProg.Name = "lbProg";
      //
      // tbHalconProgPath
      //
      resources.ApplyResources(tbHalconProgPath, "tbHalconProgPath");
      tbHalconProgPath.Name = "tbHalconProgPath";
      //
      // btOpenHalconProg
      //
      resources.ApplyResources(btOpenHalconProg, "btOpenHalconProg");
      btOpenHalconProg.Image = Resources.img_open;
      btOpenHalconProg.Name = "btOpenHalconProg";
      btOpenHalconProg.UseVisualStyleBackColor = true;
      btOpenHalconProg.Click += btOpenHalconProg_Click;
      //
      // btRefrHalconProg
      //
      resources.ApplyResources(btRefrHalconProg, "btRefrHalconProg");
      btRefrHalconProg.Image = Resources.img_refresh;
      btRefrHalconProg.Name = "btRefrHalconProg";
      btRefrHalconProg.UseVisualStyleBackColor = true;
      btRefrHalconProg.Click += btRefrHalconProg_Click;
      //
      // HalconPluginSettingsCtrl
      //
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(grpDebugging);
      Name = "HalconPluginSettingsCtrl";
      grpDebugging.ResumeLayout(false);
      grpDebugging.PerformLayout();
      ((System.ComponentModel.ISupportInitialize) numericDebuggingPort).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }

  /// <summary>
  /// The program passed in must wrap an HDevProgram, because its GetObject result is cast to that
  /// type; any other implementation fails with InvalidCastException. The program object is only
  /// borrowed and is not disposed here.
  /// </summary>
  public sealed class HalconDevProcedure : IMVDevProcedure {
    private HDevProcedure hDevProcedure;
    private bool isDisposed;

    public HalconDevProcedure(IMVDevProgram program, string procedureName) {
      this.hDevProcedure = new HDevProcedure((HDevProgram) program.GetObject(), procedureName);
    }

    ~HalconDevProcedure() {
      Dispose();
    }

    /// <summary>
    /// Returns the info slot as a string read from the HTuple's S property.
    /// </summary>
    public string GetInfo(string slot) {
      return hDevProcedure.GetInfo(slot).S;
    }

    public int GetInputControlParamCount() {
      return hDevProcedure.GetInputCtrlParamCount();
    }

    public string GetInputControlParamInfo(int index, string slot) {
      return (string) hDevProcedure.GetInputCtrlParamInfo(index, slot);
    }

    public string GetInputControlParamName(int index) {
      return hDevProcedure.GetInputCtrlParamName(index);
    }

    public int GetInputIconicParamCount() {
      return hDevProcedure.GetInputIconicParamCount();
    }

    public string GetInputIconicParamInfo(int index, string slot) {
      return (string) hDevProcedure.GetInputIconicParamInfo(index, slot);
    }

    public string GetInputIconicParamName(int index) {
      return hDevProcedure.GetInputIconicParamName(index);
    }

    public int GetOutputControlParamCount() {
      return hDevProcedure.GetOutputCtrlParamCount();
    }

    public string GetOutputControlParamInfo(int index, string slot) {
      return (string) hDevProcedure.GetOutputCtrlParamInfo(index, slot);
    }

    public string GetOutputControlParamName(int index) {
      return hDevProcedure.GetOutputCtrlParamName(index);
    }

    public int GetOutputIconicParamCount() {
      return hDevProcedure.GetOutputIconicParamCount();
    }

    public string GetOutputIconicParamInfo(int index, string slot) {
      return (string) hDevProcedure.GetOutputIconicParamInfo(index, slot);
    }

    public string GetOutputIconicParamName(int index) {
      return hDevProcedure.GetOutputIconicParamName(index);
    }

    /// <summary>
    /// Each call creates a separate HalconProcedureCall that owns its own HDevProcedureCall, and
    /// the caller must dispose it.
    /// </summary>
    public IMVProcedureCall CreateCall() {
      return new HalconProcedureCall(hDevProcedure.CreateCall());
    }

    /// <summary>
    /// Repeated calls return at once. After the first call the handle is null, so any further
    /// getter throws NullReferenceException. SuppressFinalize stops the finalizer from running
    /// Dispose a second time.
    /// </summary>
    public void Dispose() {
      if (isDisposed) {
        return;
      }

      hDevProcedure?.Dispose();
      hDevProcedure = null;
      isDisposed    = true;
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The program is loaded in the constructor. GetObject hands the raw HDevProgram to
  /// HalconDevProcedure, which uses it without taking ownership.
  /// </summary>
  public sealed class HalconDevProgram : IMVDevProgram {
    private HDevProgram devProgram;
    private bool        isDisposed;

    public HalconDevProgram(string path) {
      devProgram = new HDevProgram(path);
    }

    ~HalconDevProgram() {
      Dispose();
    }

    public object GetObject() {
      return devProgram;
    }

    public bool IsInitialized() {
      return devProgram.IsInitialized();
    }

    public string[] GetProcedureNames() {
      // HALCON returns the names as an HTuple, which is converted to a string array here.
      return (string[]) devProgram.GetLocalProcedureNames();
    }

    public void Dispose() {
      if (isDisposed) {
        return;
      }

      devProgram?.Dispose();
      devProgram = null;
      isDisposed = true;
      GC.SuppressFinalize(this);
    }
  }

  public sealed class HalconImage : IMVImage, IMVIconicObject {
    private HImage hImage;
    private readonly int imageWidth;
    private readonly int imageHeight;
    private readonly int numChannels;
    private bool isDisposed;

    public HalconImage(string type, int imageWidth, int imageHeight) : this(new HImage(type, imageWidth, imageHeight)) { }

    public HalconImage(string type, int imageWidth, int imageHeight, IntPtr pixelPointer) : this(new HImage(type, imageWidth, imageHeight, pixelPointer)) { }

    public HalconImage(string filePath) : this(new HImage(filePath)) { }

    /// <summary>
    /// Starts at 1 for the creator; AddRef and Release adjust it atomically, and reaching zero or
    /// below disposes the image.
    /// </summary>
    private int refCount = 1;
    /// <summary>
    /// Size and channel count are read once and cached. An uninitialised image keeps them at 0,
    /// leaves PixelFormat at its default and reports no memory pressure. The reported pressure is
    /// width × height × channels: 640 × 480 × 3 gives 921600 bytes. Dispose removes the same
    /// product, which stays equal because those fields are readonly.
    /// </summary>
    public HalconImage(HImage hImage) {
      if (hImage == null)
        throw new NullReferenceException("HalconImage::Constructor");
      this.hImage = hImage;

      if (!hImage.IsInitialized())
        return;

      hImage.GetImageSize(out imageWidth, out imageHeight);
      numChannels = hImage.CountChannels().I;

      // Any channel count other than 1 maps to Rgb24, including counts such as 2 or 4.
      PixelFormat = (numChannels == 1) ? PixelFormat.Gray8 : PixelFormat.Rgb24;

      int totalSize = imageWidth * imageHeight * numChannels;
      if (totalSize > 0)
        GC.AddMemoryPressure(totalSize);
    }

    public PixelFormat PixelFormat { get; }

    /// <summary>
    /// Read from the HALCON image on every access and built into a DateTime, with the millisecond
    /// part passed through.
    /// </summary>
    public DateTime TimeStamp {
      get {
        HTuple millisecond, second, minute, hour, day, yearDay, month, year;
        HOperatorSet.GetImageTime(hImage, out millisecond, out second, out minute, out hour, out day, out yearDay, out month, out year);
        return new DateTime(year.I, month.I, day.I, hour.I, minute.I, second.I, millisecond.I);
      }
      set => throw new NotSupportedException("Setting timestamps of HALCON images is not supported.");
    }

    /// <summary>
    /// Returns without copying when the plane count, size or pixel type differs between the two
    /// images. Otherwise each plane is copied with h × w × pixel size bytes; a 640 × 480
    /// single-channel byte image gives one plane of 307200 bytes, a uint2 image twice that.
    /// </summary>
    public unsafe void CopyTo(IMVImage targetImage) {
      IntPtr[] pointers = GetImagePointers(out string fmt, out int w, out int h);
      IntPtr[] targetImagePointers = targetImage.GetImagePointers(out var targetFmt, out var targetW, out var targetH);

      if (pointers.Length != targetImagePointers.Length ||
          w != targetW || h != targetH || fmt != targetFmt)
        return;

      long pixelSize = fmt == "uint2" || fmt == "int2" ? 2 : fmt == "int4" || fmt == "real" ? 4 : fmt == "int8" || fmt == "complex" ? 8 : 1;
      for (int i = 0; i < pointers.Length; i++)
        Buffer.MemoryCopy(pointers[i].ToPointer(), targetImagePointers[i].ToPointer(), targetW * (long) targetH * pixelSize, h * (long) w * pixelSize);
    }

    public int AddRef() {
      return Interlocked.Increment(ref refCount);
    }

    public void Release() {
      if (Interlocked.Decrement(ref refCount) <= 0)
        Dispose();
    }

    /// <summary>
    /// The clone is a new wrapper with its own count of 1, independent of this image's references.
    /// </summary>
    public IMVImage Clone() {
      return new HalconImage(hImage.Clone());
    }

    public object GetObject() {
      return hImage;
    }

    /// <summary>
    /// One channel yields one pointer and three channels yield three plane pointers; other counts
    /// such as 2 or 4 throw. The pointers refer to memory owned by the HALCON image, so they are
    /// usable only while the image is alive.
    /// </summary>
    public IntPtr[] GetImagePointers(out string type, out int width, out int height) {
      int channels = hImage.CountChannels().I;
      switch (channels) {
        case 1:
          return new IntPtr[1] { hImage.GetImagePointer1(out type, out width, out height) };
        case 3:
          IntPtr[] array = new IntPtr[3];
          hImage.GetImagePointer3(out array[0], out array[1], out array[2], out type, out width, out height);
          return array;
        default:
          throw new ArgumentException("Not a supported Halcon format.");
      }
    }

    /// <summary>
    /// The other two images must be HALCON-backed wrappers; they stay owned by the caller and only
    /// their HImage is read.
    /// </summary>
    public IMVImage Compose3(IMVImage image2, IMVImage image3) {
      return new HalconImage(hImage.Compose3((HImage) ((IMVIconicObject) image2).GetObject(), (HImage) ((IMVIconicObject) image3).GetObject()));
    }

    public bool IsInitialized() {
      return hImage.IsInitialized();
    }

    /// <summary>
    /// When the size already matches, this same instance is returned rather than a new one, and no
    /// reference is added. Otherwise the mode maps to a HALCON name: for example, 640 × 480 to 320
    /// × 240 with Bilinear calls ZoomImageSize(320, 240, "bilinear").
    /// </summary>
    public IMVImage Resize(int newWidth, int newHeight, InterpolationMode interpolation) {
      if (imageWidth == newWidth && imageHeight == newHeight)
        return this;

      string haInterpolation;
      switch (interpolation) {
        case InterpolationMode.Invalid:
          haInterpolation = "Invalid";
          break;
        case InterpolationMode.Bilinear:
          haInterpolation = "bilinear";
          break;
        case InterpolationMode.Constant:
          haInterpolation = "constant";
          break;
        case InterpolationMode.Nearest:
          haInterpolation = "nearest_neighbor";
          break;
        case InterpolationMode.Weighted:
          haInterpolation = "weighted";
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(interpolation), interpolation, null);
      }
      return new HalconImage(hImage.ZoomImageSize(newWidth, newHeight, haInterpolation));
    }

    ~HalconImage() {
      Dispose();
    }

    /// <summary>
    /// isDisposed is set before any release, so a call made again during disposal returns at once.
    /// </summary>
    public void Dispose() {
      if (isDisposed)
        return;
      isDisposed = true;

      hImage?.Dispose();
      hImage     = null;
      refCount   = 0;

      int totalSize = imageWidth * imageHeight * numChannels;
      if (totalSize > 0)
        GC.RemoveMemoryPressure(totalSize);

      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Wraps any iconic object with the same reference-count rules as HalconImage; the default
  /// constructor holds an empty HObject.
  /// </summary>
  public sealed class HalconObject : IMVIconicObject {
    private HObject hObject;
    private bool    isDisposed;

    private int refCount = 1;
    public HalconObject() : this(new HObject()) { }
    public HalconObject(HObject hObject) {
      this.hObject = hObject;
    }

    public object GetObject() {
      return hObject;
    }

    ~HalconObject() {
      Dispose();
    }

    public void Dispose() {
      if (isDisposed)
        return;
      isDisposed = true;
      hObject.Dispose();
      hObject = null;
      GC.SuppressFinalize(this);
    }

    public int AddRef() {
      return Interlocked.Increment(ref refCount);
    }

    public void Release() {
      if (Interlocked.Decrement(ref refCount) <= 0)
        Dispose();
    }
  }

  public sealed class HalconProcedureCall : IMVProcedureCall {
    private HDevProcedureCall devProcedureCall;
    private bool              isDisposed;

    public HalconProcedureCall(HDevProcedureCall devProcedureCall) {
      this.devProcedureCall = devProcedureCall;
    }

    ~HalconProcedureCall() {
      Dispose();
    }

    public object GetObject() {
      return devProcedureCall;
    }

    public IMVImage GetOutputIconicParamImage(int index) {
      return new HalconImage(devProcedureCall.GetOutputIconicParamImage(index));
    }

    /// <summary>
    /// Tuples of length 0 or 1 are unwrapped by type to an int, long, double or string, so [3.5]
    /// gives 3.5. Handles and tuples of several elements, such as [1, 2], come back as the HTuple
    /// itself. Any other single-element type yields null.
    /// </summary>
    public object GetOutputCtrlParamObject(int index) {
      HTuple t = devProcedureCall.GetOutputCtrlParamTuple(index);
      if (t.TupleLength() <= 1) {
        switch (t.Type) {
          case HTupleType.INTEGER:
            return t.I;

          case HTupleType.LONG:
            return t.L;

          case HTupleType.DOUBLE:
            return t.D;

          case HTupleType.STRING:
            return t.S;

          case HTupleType.HANDLE:
            return t;
        }
      } else {
        return t;
      }

      return null;
    }

    public void Execute() {
      devProcedureCall.Execute();
    }

    /// <summary>
    /// Passing the object uses up one reference, because Release is called after the hand-over. A
    /// caller that wants to keep using the object must call AddRef first.
    /// </summary>
    public void SetInputIconicParamObject(int index, IMVIconicObject iconic) {
      devProcedureCall.SetInputIconicParamObject(index, (HObject) iconic.GetObject());
      iconic?.Release();
    }

    /// <summary>
    /// A bool becomes 1 or 0, a short is widened to int, and null becomes 0. An HTuple is copied
    /// into a new tuple, and any unmatched type is wrapped in a one-element object array; for
    /// example, true is sent as HTuple(1).
    /// </summary>
    public void SetInputCtrlParamTuple(int index, object ctrlParameter) {
      HTuple p;
      if (ctrlParameter != null) {
        switch (ctrlParameter) {
          case bool pa:
            p = new HTuple(pa ? 1 : 0);
            break;
          case float pa:
            p = new HTuple(pa);
            break;
          case short pa:
            p = new HTuple((int) pa);
            break;
          case int pa:
            p = new HTuple(pa);
            break;
          case int[] pa:
            p = new HTuple(pa);
            break;
          case HTuple pa:
            p = new HTuple(pa);
            break;
          default:
            p = new HTuple(new object[] { ctrlParameter });
            break;
        }
      } else
        p = new HTuple(0);

      devProcedureCall.SetInputCtrlParamTuple(index, p);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DisposeTuple(HTuple tuple) {
      tuple.Dispose();
    }

    /// <summary>
    /// The returned wrapper starts with a count of 1 and belongs to the caller.
    /// </summary>
    public IMVIconicObject GetOutputIconicParamObject(int index) {
      return new HalconObject(devProcedureCall.GetOutputIconicParamObject(index));
    }

    public void Dispose() {
      if (isDisposed) {
        return;
      }

      devProcedureCall?.Dispose();
      devProcedureCall = null;
      isDisposed       = true;
      GC.SuppressFinalize(this);
    }
  }
}
