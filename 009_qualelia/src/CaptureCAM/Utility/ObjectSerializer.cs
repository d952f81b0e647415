using System;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace qualelia.CaptureCAM.Utility
{
    public static class ObjectSerializer
    {
        public static byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;

            //read about BinaryFormatter Class
            //http://msdn.microsoft.com/en-us/library/system.runtime.serialization.formatters.binary.binaryformatter.aspx
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                //Serializes an object, or graph of connected objects, to the given stream.
                //https://msdn.microsoft.com/en-us/library/xz1swa0h(v=vs.110).aspx
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public static object ByteArrayToObject(byte[] arrBytes)
        {
            if (arrBytes == null)
                return null;

            //read about BinaryFormatter Class
            //http://msdn.microsoft.com/en-us/library/system.runtime.serialization.formatters.binary.binaryformatter.aspx
            using (var memStream = new MemoryStream())
            {
                var binForm = new BinaryFormatter();
                memStream.Write(arrBytes, 0, arrBytes.Length);
                memStream.Seek(0, SeekOrigin.Begin);
                //Deserializes the data on the provided stream and reconstitutes the graph of objects.
                //https://msdn.microsoft.com/en-us/library/1c941h27(v=vs.110).aspx
                var obj = binForm.Deserialize(memStream);
                return obj;
            }
        }

    }
}
