/*
 * Wraps a Python object taken to be a numpy array and reads three facts from it through Python.NET
 * attribute lookups: the address of its data buffer, its element count and the bytes per element.
 * A failed lookup or conversion in these reads is rethrown as an ArgumentException that carries
 * the original error.
 */
using System;
using Python.Runtime;

namespace qualelia.Capture.MachineVision.Plugins.Python.Numpy
{
    /// <summary>
    /// Simple wrapper for numpy array methods.
    /// </summary>
    internal sealed class NdArray : IDisposable
    {
        public NdArray(PyObject pythonObject)
        {
            PythonObject = pythonObject;
        }

        public PyObject PythonObject { get; }

        public IntPtr GetDataPtr()
        {
            try
            {
                // ctypes.data is the buffer address as a Python int; reading it as long keeps
                // 64-bit addresses whole.
                return new IntPtr(PythonObject.GetAttr("ctypes").GetAttr("data").As<long>());
            }
            catch (Exception e)
            {
                throw new ArgumentException("The passed Python iconic object is not a valid Numpy array.", e);
            }
        }

        public int GetSize()
        {
            try
            {
                // size counts elements over all dimensions, not bytes: a (480, 640, 3) array gives
                // 921600.
                return PythonObject.GetAttr("size").As<int>();
            }
            catch (Exception e)
            {
                throw new ArgumentException("Iconic Python object is not a valid Numpy array.", e);
            }
        }

        public int GetDataTypeSizeInBytes()
        {
            try
            {
                // Bytes per element (1 for uint8); times GetSize it gives the buffer length in
                // bytes.
                return PythonObject.GetAttr("itemsize").As<int>();
            }
            catch (Exception e)
            {
                throw new ArgumentException("The passed Python iconic object is not a valid Numpy array.", e);
            }
        }

        /// <summary>
        /// Call under the GIL.
        /// </summary>
        public void Dispose()
        {
            // Disposes the same PyObject the constructor received, so the caller's reference
            // becomes unusable as well.
            PythonObject.Dispose();
        }
    }
}
