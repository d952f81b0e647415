/*
 * Groups the version string, serializer and logger given to the file buffer classes.
 */
using Microsoft.Extensions.Logging;

namespace qualelia.Utilities.FileBuffer;

public record FileBufferSettings(string Version, IFileBufferSerializer Serializer, ILogger Logger);
