using System;
using qualelia.Capture.MachineVision.PluginLib;
using Python.Runtime;

namespace qualelia.Capture.MachineVision.Plugins.Python.Numpy
{
    /// <summary>
    /// The process-wide numpy converter; its results are pooled images of ImagePool.Instance.
    /// </summary>
    internal sealed class NumpyPool : IDisposable
    {
        private NumpyConverter converter;

        private NumpyPool(NumpyConverter converter)
        {
            this.converter = converter;
        }

        public static NumpyPool Instance { get; private set; }

        /// <summary>
        /// Call without the GIL; the converter takes it and throws when numpy is missing.
        /// </summary>
        public static void InitializeNumpy()
        {
            Instance = new NumpyPool(new NumpyConverter());
        }

        /// <summary>
        /// Returns the bare uint8 array, shaped (h, w) or (h, w, 3). Call under the GIL.
        /// </summary>
        public NdArray ConvertQualeliaToNumpy(QualeliaVisionImage image)
        {
            return converter.ConvertQualeliaToNumpy(image);
        }

        /// <summary>
        /// Takes a (width, height, channels, array) tuple. Call under the GIL.
        /// </summary>
        public QualeliaVisionImage ConvertNumpyToQualelia(PyObject tuple)
        {
            return converter.ConvertNumpyToQualelia(tuple, ImagePool.Instance);
        }

        public void Dispose()
        {
            converter = null;
            if (Instance == this)
                Instance = null;
        }
    }
}
