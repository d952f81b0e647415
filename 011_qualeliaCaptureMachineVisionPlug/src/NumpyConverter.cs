using System;
using qualelia.Capture.MachineVision.PluginLib;
using qualelia.Capture.MachineVision.Plugins.Python.Numpy;
using Python.Runtime;

namespace qualelia.Capture.MachineVision.Plugins.Python
{
    /// <summary>
    /// Converts between QualeliaVisionImage buffers, which hold channels as separate planes, and
    /// uint8 NumPy arrays shaped (height, width) or (height, width, 3) with channels interleaved
    /// per pixel.
    /// </summary>
    internal sealed class NumpyConverter
    {
        /* Numpy array properties such as width, height or channels are computed again on call 
         * for robustness, unfortunately this has a bit of a performance impact. Too tells us 
         * we can work with those properties (e.g. create QualeliaVisionImage with correct properties). */

        private readonly NdArrayFactory ndArrayFactory;

        /// <summary>
        /// Check if the 'numpy' module is available in Python runtime.
        /// </summary>
        /// <exception cref="InvalidOperationException"> Returned if 'numpy' is not available. </exception>
        public NumpyConverter()
        {
            // Without an initialized engine the constructor returns early and ndArrayFactory stays
            // null, so a later ConvertQualeliaToNumpy call will fail on the null factory.
            if (!PythonEngine.IsInitialized)
            {
                return;
            }

            using (Py.GIL())
            {
                PyObject importlib = PyModule.Import("importlib");
                if (!importlib.HasAttr("import_module"))
                {
                    throw new InvalidOperationException("Python module 'importlib' is not available.");
                }
               
                // Imports NumPy through importlib.import_module, and an import failure surfaces
                // from this call as a Python exception rather than the message below.
                PyObject numpyModule = importlib.InvokeMethod("import_module", new PyTuple(new PyObject[] {new PyString("numpy")}));
                if (!numpyModule.HasAttr("empty"))
                {
                    throw new InvalidOperationException("Python module 'numpy' is not available.");
                }

                // The factory keeps a reference to the numpy module and its uint8 type, so this
                // must run under the GIL.
                ndArrayFactory = new NdArrayFactory(numpyModule);

                // check if we can create an basic Numpy array
                try
                {
                    // A 128 x 128 single-channel trial array proves that numpy.empty and the size
                    // attribute behave before any real image is converted.
                    NdArray ndArray = ndArrayFactory.Create(128, 128, 1);
                    if (ndArray.GetSize() != 128 * 128)
                    {
                        throw new InvalidOperationException(
                            $"Instantiated test Numpy array has an invalid size: Expected: {128 * 128} Actual: {ndArray.GetSize()}");
                    }
                }
                catch (Exception e)
                {
                    // The catch also wraps the size-mismatch exception above, so both failures
                    // reach the caller as one message.
                    throw new InvalidOperationException("Could not instantiate a valid Numpy array: " + e);
                }
            }
        }

        /// <summary>
        /// Convert Numpy array to QualeliaVisionImage type.
        /// </summary>
        /// <param name="numpyArray"> Numpy array in of Python iconic variable. </param>
        /// <param name="imagePool"> Image pool to take Qualelia image from and write output data to. </param>
        /// <returns> QualeliaVisionImage image. </returns>
        /// <exception cref="ArgumentException">
        /// Thrown if iconic variable in script does not contain a Numpy array or 
        /// data type is of is unexpected. 
        /// </exception>
        public unsafe QualeliaVisionImage ConvertNumpyToQualelia(dynamic numpyArray, ImagePool imagePool)
        {
            // The script passes a tuple (width, height, channels, array), which is the same layout
            // the plug-in builds around the array of ConvertQualeliaToNumpy.
            int width = numpyArray[0].As<int>();
            int height = numpyArray[1].As<int>();
            int numChannels = numpyArray[2].As<int>();
            NdArray images = new NdArray(numpyArray[3]);
            int size = images.GetSize();

            // Only one-byte elements are accepted, so a uint16 or float array is rejected even
            // when its element count matches.
            if (images.GetDataTypeSizeInBytes() != 1)
            {
                throw new ArgumentException("Invalid Numpy array data type of passed array. Expected data type: 'uint8'.");
            }

            switch (numChannels)
            {
                case 1:
                case 3:
                {
                    // numpy scalar is 1 or 3, images can only have 1 or 3 channels
                    if (size != width * height * numChannels)
                    {
                        // The check counts elements only, so an array with the right total but a
                        // different shape is still accepted, for example 100 x 50 declared as 50 x
                        // 100.
                        throw new ArgumentException(
                            $"Passed Numpy array had an unexpected size. Either the passed width, height or number of channels is wrong. Expected size: {width * height * numChannels} Actual: {size}");
                    }

                    // The copies below walk the buffer linearly, so a non-contiguous view is
                    // first copied into a C-contiguous array.
                    if (!images.PythonObject.GetAttr("flags").GetAttr("c_contiguous").As<bool>())
                    {
                        images = new NdArray(images.PythonObject.InvokeMethod("copy"));
                    }

                    IntPtr pythonData = images.GetDataPtr();

                    QualeliaVisionImage.Formats imageFormat;
                    switch (numChannels)
                    {
                        case 1:
                            imageFormat = QualeliaVisionImage.Formats.Grayscale8Bpp;
                            break;
                        case 3:
                            imageFormat = QualeliaVisionImage.Formats.Rgb24Bpp;
                            break;
                        default:
                            throw new InvalidOperationException("Invalid number of image channels.");
                    }

                    QualeliaVisionImage qualeliaVisionImage = imagePool.Take(width, height, imageFormat);
                    byte[] qualeliaData = qualeliaVisionImage.GetImageData();

                    if (numChannels == 1)
                    {
                        fixed (byte* destPtr = qualeliaVisionImage.GetImageData())
                        {
                            // The destination capacity is the pool buffer length and at most size
                            // bytes are copied, so MemoryCopy throws if the pool image is smaller
                            // than the array.
                            Buffer.MemoryCopy(pythonData.ToPointer(), destPtr, qualeliaData.Length, size);
                        }
                    }
                    else if (numChannels == 3)
                    {
                        byte* ptrPythonData = (byte*)pythonData.ToPointer();
                        // Converts interleaved RGBRGB into three planes. For a 4 x 2 image, size
                        // is 24, so each plane is 8 bytes, and pixel i goes to offsets i, i+8 and
                        // i+16.
                        int perChannelSize = size / 3;
                        int counter = 0;
                        for (int i = 0; i < perChannelSize; i++)
                        {
                            qualeliaData[i] = ptrPythonData[counter];
                            qualeliaData[i + perChannelSize] = ptrPythonData[counter + 1];
                            qualeliaData[i + perChannelSize * 2] = ptrPythonData[counter + 2];
                            counter += 3;
                        }
                    }

                    return qualeliaVisionImage;
                }
                default:
                {
                    // catch invalid numpy scalar
                    throw new ArgumentException($"Invalid number of channels for passed iconic output. Allowed values: 1, 3 Actual: {numChannels}'");
                }
            }
        }

        /// <summary>
        /// Convert QualeliaVisionImage to Numpy array.
        /// </summary>
        /// <param name="qualeliaVisionImage"> Qualelia vision image object. </param>
        /// <returns> Numpy array with 1 or 3 channel data. </returns>
        /// <exception cref="InvalidOperationException"> Thrown if there needs to be a color transformation from QualeliaVisionImage to Numpy array on incorrect number of channels. </exception>
        public unsafe NdArray ConvertQualeliaToNumpy(QualeliaVisionImage qualeliaVisionImage)
        {
            NdArray ndArray;
            byte[] qualeliaData = qualeliaVisionImage.GetImageData();

            if (qualeliaVisionImage.NumChannels == 1)
            {
                // The width and height of the array come from the image, so its size equals Width
                // * Height, and that many bytes are read from the image buffer.
                ndArray = ndArrayFactory.Create(qualeliaVisionImage.Width, qualeliaVisionImage.Height, 1);

                int ndSize = ndArray.GetSize();
                IntPtr pythonData = ndArray.GetDataPtr();
                void* ptrPythonData = pythonData.ToPointer();

                fixed (byte* sourcePtr = qualeliaData)
                {
                    Buffer.MemoryCopy(sourcePtr, ptrPythonData, ndSize, ndSize);
                }
            }
            else if (qualeliaVisionImage.NumChannels == 3)
            {
                ndArray = ndArrayFactory.Create(qualeliaVisionImage.Width, qualeliaVisionImage.Height, 3);

                int ndSize = ndArray.GetSize();
                IntPtr pythonData = ndArray.GetDataPtr();
                byte* ptrPythonData = (byte*)pythonData.ToPointer();

                // This is the reverse of the planar-to-interleaved split in
                // ConvertNumpyToQualelia, so a round trip keeps the channel order.
                int perChannelSize = ndSize / 3;
                int counter = 0;
                for (int i = 0; i < perChannelSize; i++)
                {
                    ptrPythonData[counter] = qualeliaData[i];
                    ptrPythonData[counter + 1] = qualeliaData[i + perChannelSize];
                    ptrPythonData[counter + 2] = qualeliaData[i + perChannelSize * 2];
                    counter += 3;
                }
            }
            else
            {
                throw new InvalidOperationException(
                    $"Invalid number of channels for Numpy array creation: {qualeliaVisionImage.NumChannels}");
            }

            return ndArray;
        }

        /// <summary>
        /// Efficient Numpy array creation factory that keeps arguments and input Numpy array values as cache as long as the width and height remain the same.
        /// </summary>
        private class NdArrayFactory
        {
            private PyDict kwargs;
            private PyTuple pyargs1Channel;
            private PyTuple pyargs3Channel;
            private PyObject dataType;
            private readonly PyObject numpyModule;
            private int currentWidth;
            private int currentHeight;

            public NdArrayFactory(PyObject numpyModule)
            {
                this.numpyModule = numpyModule;
                this.dataType = numpyModule.GetAttr("uint8");
            }

            public NdArray Create(int width, int height, int numChannels)
            {
                // The shape tuples are rebuilt only when the size changes. Both the 1- and
                // 3-channel arguments are built together, so switching the channel count at the
                // same size reuses the cache.
                if (kwargs == null || currentWidth != width || currentHeight != height)
                {
                    kwargs = new PyDict();
                    kwargs["dtype"] = dataType;
                    pyargs1Channel = new PyTuple(new PyObject[] {new PyTuple(new PyObject[] {new PyInt(height), new PyInt(width)})});
                    pyargs3Channel = new PyTuple(new PyObject[]
                        {new PyTuple(new PyObject[] {new PyInt(height), new PyInt(width), new PyInt(3)})});

                    currentWidth = width;
                    currentHeight = height;
                }

                PyObject numpyArray;
                if (numChannels == 1)
                {
                    // numpy.empty leaves memory uninitialized, so callers must overwrite every
                    // element.
                    numpyArray = numpyModule.InvokeMethod("empty", pyargs1Channel, kwargs);
                }
                else if (numChannels == 3)
                {
                    numpyArray = numpyModule.InvokeMethod("empty", pyargs3Channel, kwargs);
                }
                else
                {
                    throw new InvalidOperationException(
                        $"Invalid number of channels for Numpy array creation: {numChannels}");
                }

                return new NdArray(numpyArray);
            }
        }
    }
}
