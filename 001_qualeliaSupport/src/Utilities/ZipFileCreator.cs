/*
 * Builds a new zip archive from files, directory trees and byte arrays. The constructor opens the
 * output stream and a ZipArchive in create mode, and each Add call appends one entry. Dispose
 * closes the archive, which also closes the stream because leaveOpen is not set. Add all entries
 * before calling Dispose: afterwards zipFile is null, and any call that reaches it throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace qualelia.Support.Utilities
{
	internal class ZipFileCreator : IDisposable
	{
		#region Fields

		private readonly Settings settings;
		private ZipArchive zipFile;
		#endregion

		#region Constructors

		public ZipFileCreator(string fileName, Settings settings = null)
		{
			// This line keeps settings non-null, but the default Settings has a null exclusion
			// list, which AddFile handles with ?. and ?? false.
			this.settings = settings ?? new Settings();
			var stream = new SafeFileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
			zipFile = new ZipArchive(stream, ZipArchiveMode.Create);
		}

		#endregion

		#region IDisposable implementation

		/// <summary>
		/// Setting zipFile to null makes a second Dispose call do nothing.
		/// </summary>
		public void Dispose()
		{
			if (zipFile != null)
			{
				zipFile.Dispose();
				zipFile = null;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// A missing source file is skipped silently. Only one leading backslash is stripped, so
		/// "\logs\a.txt" becomes the entry name "logs\a.txt".
		/// </summary>
		public void AddFile(string fileName, string relativeName)
		{
			if (!File.Exists(fileName))
				return;

			if (relativeName.StartsWith("\\"))
				relativeName = relativeName.Substring(1);

			// FileShare.ReadWrite allows the file to be opened while other handles still have it
			// open for writing.
			using (var fromStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				// The extension match ignores case, so "a.ZIP" is stored uncompressed. With
				// ExcludeFromCompression set to [".jpg"], "b.JPG" is also stored uncompressed,
				// while "c.txt" gets Optimal.
				var compressionLevel = CompressionLevel.Optimal;
				// If the extension of the file is contained in the do not compress list, use NoCompression,
				// else use Optimal.
				if (string.Equals(Path.GetExtension(fileName), ".zip", StringComparison.OrdinalIgnoreCase) ||
					(settings.ExcludeFromCompression?.Any(s => Path.GetExtension(fileName).Equals(s, StringComparison.OrdinalIgnoreCase)) ?? false))
					compressionLevel = CompressionLevel.NoCompression;

				var toEntry = zipFile.CreateEntry(relativeName, compressionLevel);

				DateTime modificationTime = File.GetLastWriteTime(fileName);
				if (modificationTime.Year < 1980 || modificationTime.Year > 2107)	// ZipFile won't add entries older than January 1, 1980 or newer than December 31, 2107
					modificationTime = new DateTime(1980, 1, 1, 0, 0, 0);
				toEntry.LastWriteTime = modificationTime;

				using (var toStream = toEntry.Open())
					fromStream.CopyTo(toStream);
			}
		}

		public void AddDirectory(string directory, string relativeName, bool includeSubdirectories = true)
		{
			if (!Directory.Exists(directory))
				return;

			AddDirectoryInternal(directory, relativeName, includeSubdirectories);
		}

		/// <summary>
		/// The entry name is the file path with every occurrence of directory replaced by
		/// relativeName, and the match is case-sensitive. For example, directory D, relativeName R
		/// and file D\a.txt give the entry "R\a.txt".
		/// </summary>
		private void AddDirectoryInternal(string directory, string relativeName, bool includeSubdirectories)
		{
			string[] files = Directory.GetFiles(directory);
			foreach (string fileName in files)
				AddFile(fileName, fileName.Replace(directory, relativeName));

			if (includeSubdirectories)
			{
				string[] subDirectories = Directory.GetDirectories(directory);
				foreach (var subDirectory in subDirectories)
					AddDirectoryInternal(subDirectory, subDirectory.Replace(directory, relativeName), true);
			}
		}

		/// <summary>
		/// Add an array of bytes to the zip archive at the given location.
		/// </summary>
		/// <param name="bytes">Array of bytes to add to the zip.</param>
		/// <param name="relativeName">Relative name of the new file.</param>
		public void AddBytes(byte[] bytes, string relativeName)
		{
			// A null array adds nothing, and an empty array adds an empty entry. Unlike AddFile,
			// this method neither strips a leading backslash nor sets LastWriteTime.
			if (bytes == null) return;
			using (var zipStream = this.zipFile.CreateEntry(relativeName, CompressionLevel.Optimal).Open())
				zipStream.Write(bytes, 0, bytes.Length);
		}

		#endregion

		#region Public Classes

		public class Settings
		{
			/// <summary>
			/// Entries are compared with the result of Path.GetExtension, so each one needs its
			/// leading dot, such as ".jpg".
			/// </summary>
			public List<string> ExcludeFromCompression { get; set; }
		}

		#endregion
	}
}
