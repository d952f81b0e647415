namespace qualelia.Utilities.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("qualelia.Utilities.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to delete buffer file.
        /// </summary>
        internal static string FileBufferDeleteFileError {
            get {
                return ResourceManager.GetString("FileBufferDeleteFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create buffer directory.
        /// </summary>
        internal static string FileBufferDirectoryCreateFailed {
            get {
                return ResourceManager.GetString("FileBufferDirectoryCreateFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk is full.
        /// </summary>
        internal static string FileBufferDiskFull {
            get {
                return ResourceManager.GetString("FileBufferDiskFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader state missing. Cannot recover WriteIndex reliably.
        /// </summary>
        internal static string FileBufferFailedRecover {
            get {
                return ResourceManager.GetString("FileBufferFailedRecover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to write to buffer file.
        /// </summary>
        internal static string FileBufferFailedWrite {
            get {
                return ResourceManager.GetString("FileBufferFailedWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create a new buffer file.
        /// </summary>
        internal static string FileBufferFileCreateFailed {
            get {
                return ResourceManager.GetString("FileBufferFileCreateFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error reading from buffer file.
        /// </summary>
        internal static string FileBufferFileErrorReading {
            get {
                return ResourceManager.GetString("FileBufferFileErrorReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buffer file expired.
        /// </summary>
        internal static string FileBufferFileExpired {
            get {
                return ResourceManager.GetString("FileBufferFileExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buffer file from future.
        /// </summary>
        internal static string FileBufferFileFromFuture {
            get {
                return ResourceManager.GetString("FileBufferFileFromFuture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buffer file exceeds maximum allowed size.
        /// </summary>
        internal static string FileBufferFileOverSize {
            get {
                return ResourceManager.GetString("FileBufferFileOverSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This buffer path is invalid. Its name should contain 2 underscores ([index]_[length].buf).
        /// </summary>
        internal static string FileBufferInvalidPathFormat {
            get {
                return ResourceManager.GetString("FileBufferInvalidPathFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed drive not found in the buffer directory.
        /// </summary>
        internal static string FileBufferNoFixedDisk {
            get {
                return ResourceManager.GetString("FileBufferNoFixedDisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not enough space in the file buffer.
        /// </summary>
        internal static string FileBufferNotEnoughSpace {
            get {
                return ResourceManager.GetString("FileBufferNotEnoughSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error reading index state in standard reader.
        /// </summary>
        internal static string FileBufferPersistanceReadIndexError {
            get {
                return ResourceManager.GetString("FileBufferPersistanceReadIndexError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard reader state version mismatch.
        /// </summary>
        internal static string FileBufferPersistanceVersionMismatch {
            get {
                return ResourceManager.GetString("FileBufferPersistanceVersionMismatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to cannot write cause there is not enough space.
        /// </summary>
        internal static string MemoryBufferOverflow {
            get {
                return ResourceManager.GetString("MemoryBufferOverflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BufferLengthAtStart overflow during enfoce fixed write.
        /// </summary>
        internal static string MemoryBufferOverflowFixed {
            get {
                return ResourceManager.GetString("MemoryBufferOverflowFixed", resourceCulture);
            }
        }
    }
}
