/*
 * Player whose graph manager is built in unmanaged memory, with the output media subtype picked
 * from the color format given at construction. Both constructors set initParams before calling
 * Initialize, and CreateGraphManager reads initParams when it runs. The parameterless constructor
 * defaults to YUY2.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using qualelia.CaptureCAM.Filters;
using qualelia.CaptureCAM.Filters.Encoder;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
    public class EmbeddedPlayer : CCPlayer
    {
        public class InitParams
        {
            public enum ColorFormat
            {
                YUY2,
                BGR24Planar,
                BGR24Packed, // RGB24
            }

            public ColorFormat OutputColorFormat;
        }

        protected bool bNoDelay = false;
        protected InitParams initParams;

        public EmbeddedPlayer(InitParams initParams) : base(true)
        {
            this.initParams = initParams;
            // initParams is assigned before this call so any use of it from Initialize sees the
            // chosen format.
            Initialize();
        }

        public EmbeddedPlayer() : base(true)
        {
            InitParams p = new InitParams();
            this.initParams = p;
            p.OutputColorFormat = InitParams.ColorFormat.YUY2;
            Initialize();
        }

        public bool NoDelay
        {
            get { return bNoDelay; }
            set { bNoDelay = value; }
        }

        public Bitmap GetErrorImage(int width, int height)
        {
            Bitmap image = errorPresenter.GetErrorImage(width, height);
            // Keeps this player reachable until the error image has been produced.
            GC.KeepAlive(this);
            return image;
        }

        protected override unsafe CDSGraphManager* CreateGraphManager()
        {
            Guid subType;
            bool flag;

            // Each format gives a subtype and a flag for the graph manager: YUY2 gives YUY2 and
            // true, BGR24Packed gives RGB24 and false, BGR24Planar gives RGB32 and true.
            switch (initParams.OutputColorFormat)
            {
                case InitParams.ColorFormat.YUY2:
                    subType = MEDIASUBTYPE_YUY2;
                    flag = true;
                    break;

                case InitParams.ColorFormat.BGR24Packed:
                    subType = MEDIASUBTYPE_RGB24;
                    flag = false;
                    break;

                case InitParams.ColorFormat.BGR24Planar:
                    subType = MEDIASUBTYPE_RGB32;
                    flag = true;
                    break;

                default:
                    // Reached only for a value cast into the enum outside its three members,
                    // before any memory is allocated.
                    throw new ArgumentException("EmbeddedPlayer::CreateGraphManager: Invalid output color format: " + initParams.OutputColorFormat);
            }

            GC.KeepAlive(this);

            // The manager lives in an AllocHGlobal block, and the returned pointer hands that
            // block to the caller.
            CEmbeddedDSGraphManager* graphManager = (CEmbeddedDSGraphManager*)Marshal.AllocHGlobal(sizeof(CEmbeddedDSGraphManager));
            try
            {
                *graphManager = new CEmbeddedDSGraphManager(this, subType, flag);
            }
            catch
            {
                // If the constructor throws, the block is freed here and the exception rethrown,
                // so the allocation is not leaked.
                Marshal.FreeHGlobal((IntPtr)graphManager);
                throw;
            }

            return (CDSGraphManager*)graphManager;
        }
    }
}
