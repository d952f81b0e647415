/*
 * Writes an in-memory value or an existing disk file into a new entry of an open ZipArchive, each
 * entry compressed at the optimal level.
 */
namespace qualelia.CaptureCAM.Utility
{
    using System.IO;
    using System.IO.Compression;
    public static class ZipFileExtensions
    {
        public static void AddEntry(this ZipArchive archive, string fileName, object content)

        {
            var zipcontent = archive.CreateEntry(fileName, CompressionLevel.Optimal).Open();
            using (zipcontent) // should call dispose on the file at the end
            {
                // A byte array is written raw; any other object, including a string, goes through
                // a StreamWriter, which writes its text form.
                if (content is byte[])
                    zipcontent.Write(content as byte[], 0, (content as byte[]).Length);
                else
                    using (StreamWriter sw = new StreamWriter(zipcontent))
                    {
                        sw.Write(content);
                    }
            }
        }

        public static void AddFile(this ZipArchive archive, string filePath)
        {
            // Only the file name is kept, so same-named files from different folders become
            // entries with the same name.
            ZipArchiveEntry archiveFile = archive.CreateEntry(Path.GetFileName(filePath), CompressionLevel.Optimal);
            using (var fileToCompressStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (Stream zipStream = archiveFile.Open())
                fileToCompressStream.CopyTo(zipStream);
        }
    }
}
