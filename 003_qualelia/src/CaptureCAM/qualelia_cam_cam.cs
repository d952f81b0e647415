/*
 * Holds a camera stream profile and its resolution, each with readable ToString output, plus a
 * VAPIX version holder whose number can be locked. CVapixVersion defaults to 3 when built without
 * a version. The constructor that takes a version fixes it, so later Number assignments are
 * ignored.
 */
using System;

namespace qualelia.CaptureCAM
{
	public class StreamProfile
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string VideoCodec { get; set; }
        public StreamProfileResolution Resolution { get; set; }
        public int Compression { get; set; }
        public int Framerate { get; set; }
        public int GOP { get; set; }

        public override string ToString()
        {
            // Resolution prints through its own ToString, for example "1920x1080".
            return string.Format("{0}: {1} ({2}),\r\n\tVideoCodec:{3}\r\n\tResolution:{4}\r\n\tCompression:{5}\r\n\tFramerate:{6}\r\n\tGOP:{7}", Index, Name, Description, VideoCodec, Resolution, Compression, Framerate, GOP);
        }
    }

	public class StreamProfileResolution
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public override string ToString()
        {
            return string.Format("{0}x{1}", Width, Height);
        }
    }

    internal class CVapixVersion
    {
        private readonly bool bVersionNotChangable;
        private int versionNr = 3;//default cam to version 3 if nothing provided

        public CVapixVersion()
        {
            
        }
        public CVapixVersion(int version)
        {
            versionNr = version;
            bVersionNotChangable = true;
        }

        public int Number 
        { 
            get
            {
                return versionNr;
            }
            set
            {
                // Assignments to a locked version are dropped without error, so callers that need
                // the effective value should read Number back.
                if (bVersionNotChangable)
                    return;//do not change
                else
                    versionNr = value;
            }
        }


    }

}
