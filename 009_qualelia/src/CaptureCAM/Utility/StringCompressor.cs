/*
 * Turns text into a Base64 string of UTF-8 bytes compressed with GZip and back again, and
 * compresses or expands byte arrays with raw Deflate. The two pairs use different formats. A
 * result of Compress(byte[]) cannot be given to the string Decompress, even after Base64 encoding,
 * and the reverse fails too. Every method returns null or empty input unchanged. On any failure a
 * method logs the exception and returns null, so a null result can mean either a null input or an
 * error.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace qualelia.CaptureCAM.Utility
{
    public static class StringCompressor
    {
        public static string Compress(string input)
        {
            try
            {
                if (string.IsNullOrEmpty(input))
                {
                    return input;
                }

                var bytes = System.Text.Encoding.UTF8.GetBytes(input);
                using (var outstr = new MemoryStream())
                {
                    // leaveOpen is true so outstr stays usable after this block. Disposing the
                    // GZipStream at the end of the block writes the final compressed block and
                    // footer, so ToArray must only run after it.
                    using (var zipstream = new GZipStream(outstr, CompressionMode.Compress, true))
                    {
                        zipstream.Write(bytes, 0, bytes.Length);
                        
                    }
                    return Convert.ToBase64String(outstr.ToArray());
                }
            }
            catch (Exception e)
            {
                qualelia.Logging.qualeliaLogger.Log(e);
            }

            return null;
        }

        public static string Decompress(string input)
        {
            try
            {
                if (string.IsNullOrEmpty(input))
                {
                    return input;
                }

                // Text that is not valid Base64, or data that is not GZip, throws and ends in the
                // catch, giving null.
                using (var instr = new MemoryStream(Convert.FromBase64String(input)))
                {
                    using (var zipStream = new GZipStream(instr, CompressionMode.Decompress))
                    {
                        // StreamReader decodes as UTF-8 by default, which matches the encoding
                        // Compress uses.
                        using (var sr = new StreamReader(zipStream))
                        {
                            instr.Flush();
                            zipStream.Flush();
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                qualelia.Logging.qualeliaLogger.Log(e);
            }

            return null;
        }

        public static byte[] Compress(byte[] byteArray)
        {
            try
            {
                if (byteArray == null || byteArray.Length == 0)
                {
                    return byteArray;
                }

                using (var outputStream = new MemoryStream())
                {
                    // The Deflate stream must be disposed before ToArray, because disposing it
                    // flushes the last compressed block into outputStream.
                    using (var zipstream = new DeflateStream(outputStream, CompressionLevel.Optimal))
                    {
                        zipstream.Write(byteArray, 0, byteArray.Length);
                    }
                    return outputStream.ToArray();
                }
            }
            catch (Exception e)
            {
                qualelia.Logging.qualeliaLogger.Log(e);
            }
            return null;
        }

        public static byte[] Decompress(byte[] byteArray)
        {
            try
            {
                if (byteArray == null || byteArray.Length == 0)
                {
                    return byteArray;
                }

                using (var outputStream = new MemoryStream())
                {
                    using (var inputStream = new MemoryStream(byteArray))
                    {
                        using (var zipstream = new DeflateStream(inputStream, CompressionMode.Decompress))
                        {
                            // Copies until the Deflate data ends, so the expanded size does not
                            // need to be known in advance.
                            zipstream.CopyTo(outputStream);
                        }
                    }
                    return outputStream.ToArray();
                }
            }
            catch (Exception e)
            {
                qualelia.Logging.qualeliaLogger.Log(e);
            }
            return null;
        }
    }
}
