/*
 * Pairs a Bitmap with the GCHandle handed in with it so both are released together, bitmap first,
 * with any exception from either step logged and swallowed.
 */
namespace qualelia.CaptureCAM.Utility.ThermalCameras
{
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;

  public class PinnedBitmap : IDisposable
  {
    public PinnedBitmap(Bitmap bitmap, GCHandle gcHandle)
    {
      this.Bitmap = bitmap;
      this.Handle = gcHandle;
    }

    public Bitmap Bitmap { get; }

    public GCHandle Handle { get; }

    private bool isDisposed = false;

    public void Dispose()
    {
      // Repeat calls return at once.
      if (this.isDisposed)
        return;
      this.isDisposed = true;

      try
      {
        this.Bitmap?.Dispose();
      }
      catch (Exception ex)
      {
        qualelia.Logging.qualeliaLogger.Log(ex);
      }

      try
      {
        // A default, unallocated handle is skipped, so passing one in is allowed.
        if (this.Handle.IsAllocated)
          this.Handle.Free();
      }
      catch (Exception ex)
      {
        qualelia.Logging.qualeliaLogger.Log(ex);
      }

      GC.SuppressFinalize(this);
    }

    ~PinnedBitmap() => Dispose();
  }
}
