/*
 * Holds a still-image bitmap with its source file name, offset, length and timestamp.
 */
namespace qualelia.CaptureCAM.Filters
{
	class StillImage
	{
		public System.Drawing.Bitmap Bitmap;
		public string SourceFilename;
		public long Offset;
		public long Length;
		public long Timestamp;
	}
}
