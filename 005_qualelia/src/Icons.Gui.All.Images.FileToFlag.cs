/*
 * Supplies named accessors for GUI images: each method forwards a fixed string key, a pixel size
 * and a scaling mode to AssemblyStreamHelper.GetGuiImage and returns the System.Drawing.Image it
 * yields. Every icon except FlagFrance has three overloads: a size defaulting to 16 with
 * NearestAvailableSize, a size with a caller-chosen scaling mode, and a MiraToStandardResolutions
 * value cast to int as the size. Only the third overload carries an IconFileNameIdentifier
 * attribute, whose argument repeats the key used in the call. No state is kept here, so calls need
 * no particular order, and other partial declarations of these nested classes can add further
 * icons.
 */
namespace qualelia
{
    using qualelia.Attributes;

    public static partial class Icons
    {
        public static partial class Gui
        {
            public static partial class All
            {
                public static partial class Images
                {
                    /// <summary>
                    /// With no argument this yields GetGuiImage("files_reload", 16,
                    /// NearestAvailableSize). A lone int such as FilesReload(32) also binds here
                    /// rather than to the next overload, because C# prefers the candidate that
                    /// needs no default filled in. That call gives GetGuiImage("files_reload", 32,
                    /// NearestAvailableSize), and the same holds for FilesReload(size: 32).
                    /// </summary>
                    public static System.Drawing.Image FilesReload(int size = 16) => AssemblyStreamHelper.GetGuiImage("files_reload", size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// Chosen when a scaling mode is passed, as in FilesReload(24, mode), which
                    /// forwards 24 and mode unchanged. Size has no default here, so FilesReload()
                    /// cannot bind to this overload. FilesReload(scalingMode: mode) does not
                    /// compile, because no overload accepts a scaling mode without a size.
                    /// </summary>
                    public static System.Drawing.Image FilesReload(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("files_reload", size, scalingMode);
                    /// <summary>
                    /// The attribute string is written separately from the key in the call below,
                    /// so renaming an icon's key means editing both to keep them equal. The enum's
                    /// numeric value becomes the size argument unchanged. The scaling mode is fixed
                    /// at NearestAvailableSize, so a standard resolution can't be combined with
                    /// another mode through this overload.
                    /// </summary>
                    [IconFileNameIdentifier("files_reload")]
                    public static System.Drawing.Image FilesReload(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("files_reload", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// A distinct key, "files_reload_auto", not derived from the files_reload
                    /// entry: FilesReloadAuto() asks GetGuiImage for it at 16 with
                    /// NearestAvailableSize, and FilesReloadAuto(48) asks for it at 48.
                    /// </summary>
                    public static System.Drawing.Image FilesReloadAuto(int size = 16) => AssemblyStreamHelper.GetGuiImage("files_reload_auto", size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// FilesReloadAuto(48, mode) is the only way to request this key with a mode
                    /// other than NearestAvailableSize, since both neighbouring overloads hard-code
                    /// that mode.
                    /// </summary>
                    public static System.Drawing.Image FilesReloadAuto(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("files_reload_auto", size, scalingMode);
                    /// <summary>
                    /// Tagged with the same key as the two calls above; passing a standard
                    /// resolution changes only the size handed on.
                    /// </summary>
                    [IconFileNameIdentifier("files_reload_auto")]
                    public static System.Drawing.Image FilesReloadAuto(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("files_reload_auto", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileCsv(0) binds here and not to the enum overload, even though the literal
                    /// 0 converts implicitly to any enum, because the identity conversion to int is
                    /// the better match. The size then reaches GetGuiImage as 0, since no range
                    /// check happens at this level.
                    /// </summary>
                    public static System.Drawing.Image FileCsv(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_csv", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileCsv(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_csv", size, scalingMode);
                    /// <summary>
                    /// FileCsv(someResolution) and FileCsv((int)someResolution) produce the same
                    /// GetGuiImage call, so this overload is a typed shorthand for the cast.
                    /// </summary>
                    [IconFileNameIdentifier("file_csv")]
                    public static System.Drawing.Image FileCsv(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_csv", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Every key in this file is the method name in lower snake case, e.g. FileDat
                    /// to "file_dat" and FileGroupQuestionmark to "file_group_questionmark". The
                    /// string is typed into each call, not computed from the name.
                    /// </summary>
                    public static System.Drawing.Image FileDat(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDat(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat", size, scalingMode);
                    [IconFileNameIdentifier("file_dat")]
                    public static System.Drawing.Image FileDat(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The file_dat_* entries are separate whole keys, not suffixes appended at
                    /// runtime to "file_dat"; FileDatAdd(32) requests "file_dat_add" at 32 with
                    /// NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FileDatAdd(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_add", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDatAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_add", size, scalingMode);
                    /// <summary>
                    /// The attribute names "file_dat_add", the same string that all three
                    /// FileDatAdd overloads pass to GetGuiImage.
                    /// </summary>
                    [IconFileNameIdentifier("file_dat_add")]
                    public static System.Drawing.Image FileDatAdd(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_add", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileDatDelete() and FileDatDelete(16) both bind to this overload and make
                    /// identical calls, since 16 is the default size.
                    /// </summary>
                    public static System.Drawing.Image FileDatDelete(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_delete", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDatDelete(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_delete", size, scalingMode);
                    [IconFileNameIdentifier("file_dat_delete")]
                    public static System.Drawing.Image FileDatDelete(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_delete", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The returned image comes straight from GetGuiImage. This accessor neither
                    /// stores nor disposes it, so whether a caller may dispose it is decided by
                    /// GetGuiImage, not here.
                    /// </summary>
                    public static System.Drawing.Image FileDatFolder(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_folder", size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// For FileDatFolder, as for every icon in this file, choosing a scaling mode
                    /// other than NearestAvailableSize requires this two-argument form.
                    /// </summary>
                    public static System.Drawing.Image FileDatFolder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_folder", size, scalingMode);
                    [IconFileNameIdentifier("file_dat_folder")]
                    public static System.Drawing.Image FileDatFolder(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_folder", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileDatFolderFailed(64) forwards "file_dat_folder_failed", 64 and
                    /// NearestAvailableSize. The size is not adjusted here, so 64 is exactly what
                    /// GetGuiImage receives.
                    /// </summary>
                    public static System.Drawing.Image FileDatFolderFailed(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_failed", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDatFolderFailed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_failed", size, scalingMode);
                    [IconFileNameIdentifier("file_dat_folder_failed")]
                    public static System.Drawing.Image FileDatFolderFailed(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_failed", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileDatFolderNew shares nothing with FileDatFolder beyond the call to
                    /// GetGuiImage; only the key string differs between them.
                    /// </summary>
                    public static System.Drawing.Image FileDatFolderNew(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_new", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDatFolderNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_new", size, scalingMode);
                    [IconFileNameIdentifier("file_dat_folder_new")]
                    public static System.Drawing.Image FileDatFolderNew(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_new", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The key "file_dat_folder_one_new" is passed verbatim as a literal, so the
                    /// compiler cannot check it against any stored image name.
                    /// </summary>
                    public static System.Drawing.Image FileDatFolderOneNew(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_one_new", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDatFolderOneNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_one_new", size, scalingMode);
                    [IconFileNameIdentifier("file_dat_folder_one_new")]
                    public static System.Drawing.Image FileDatFolderOneNew(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_one_new", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileDatFolderOneTime(24) yields GetGuiImage("file_dat_folder_one_time", 24,
                    /// NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image FileDatFolderOneTime(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_one_time", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDatFolderOneTime(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_one_time", size, scalingMode);
                    /// <summary>
                    /// The attribute sits only on this enum form, so reflection over methods
                    /// carrying IconFileNameIdentifier finds at most one FileDatFolderOneTime
                    /// overload, not all three.
                    /// </summary>
                    [IconFileNameIdentifier("file_dat_folder_one_time")]
                    public static System.Drawing.Image FileDatFolderOneTime(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_one_time", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The longest key in this file; FileDatFolderOneTimeFailed(32, mode) forwards
                    /// it with size 32 and the given mode.
                    /// </summary>
                    public static System.Drawing.Image FileDatFolderOneTimeFailed(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_one_time_failed", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDatFolderOneTimeFailed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_one_time_failed", size, scalingMode);
                    [IconFileNameIdentifier("file_dat_folder_one_time_failed")]
                    public static System.Drawing.Image FileDatFolderOneTimeFailed(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_folder_one_time_failed", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileDatNew(20) requests "file_dat_new" at 20 with NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FileDatNew(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_new", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDatNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_new", size, scalingMode);
                    [IconFileNameIdentifier("file_dat_new")]
                    public static System.Drawing.Image FileDatNew(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_new", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileDatReprocessing() requests "file_dat_reprocessing" at the default size
                    /// 16.
                    /// </summary>
                    public static System.Drawing.Image FileDatReprocessing(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_dat_reprocessing", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDatReprocessing(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_dat_reprocessing", size, scalingMode);
                    [IconFileNameIdentifier("file_dat_reprocessing")]
                    public static System.Drawing.Image FileDatReprocessing(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_dat_reprocessing", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The file_document_* entries start a second family of keys with the same
                    /// three-overload shape; FileDocumentAdd(24) requests "file_document_add" at
                    /// 24.
                    /// </summary>
                    public static System.Drawing.Image FileDocumentAdd(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_document_add", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDocumentAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_document_add", size, scalingMode);
                    [IconFileNameIdentifier("file_document_add")]
                    public static System.Drawing.Image FileDocumentAdd(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_document_add", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static System.Drawing.Image FileDocumentDelete(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_document_delete", size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// The mode is passed through untouched, so any MiraToScalingModes value,
                    /// including an integer cast to that enum that matches no named member, reaches
                    /// GetGuiImage as given.
                    /// </summary>
                    public static System.Drawing.Image FileDocumentDelete(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_document_delete", size, scalingMode);
                    [IconFileNameIdentifier("file_document_delete")]
                    public static System.Drawing.Image FileDocumentDelete(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_document_delete", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileDocumentLayout(16) and FileDocumentLayout() produce the same call,
                    /// because the default equals the explicit value.
                    /// </summary>
                    public static System.Drawing.Image FileDocumentLayout(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_document_layout", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDocumentLayout(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_document_layout", size, scalingMode);
                    [IconFileNameIdentifier("file_document_layout")]
                    public static System.Drawing.Image FileDocumentLayout(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_document_layout", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileDocumentOutline and FileDocumentOutlineEmpty below use different keys;
                    /// the second is not a mode or flag of the first.
                    /// </summary>
                    public static System.Drawing.Image FileDocumentOutline(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_document_outline", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDocumentOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_document_outline", size, scalingMode);
                    [IconFileNameIdentifier("file_document_outline")]
                    public static System.Drawing.Image FileDocumentOutline(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_document_outline", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileDocumentOutlineEmpty(48) requests "file_document_outline_empty" at 48
                    /// with NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FileDocumentOutlineEmpty(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_document_outline_empty", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileDocumentOutlineEmpty(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_document_outline_empty", size, scalingMode);
                    [IconFileNameIdentifier("file_document_outline_empty")]
                    public static System.Drawing.Image FileDocumentOutlineEmpty(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_document_outline_empty", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileExtFolder(32) requests "file_ext_folder" at 32 with
                    /// NearestAvailableSize; the ext_folder entries follow the dat_folder ones in
                    /// shape but use their own keys.
                    /// </summary>
                    public static System.Drawing.Image FileExtFolder(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_ext_folder", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileExtFolder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_ext_folder", size, scalingMode);
                    [IconFileNameIdentifier("file_ext_folder")]
                    public static System.Drawing.Image FileExtFolder(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_ext_folder", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileExtFolderFailed() requests "file_ext_folder_failed" at 16.
                    /// </summary>
                    public static System.Drawing.Image FileExtFolderFailed(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_ext_folder_failed", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileExtFolderFailed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_ext_folder_failed", size, scalingMode);
                    [IconFileNameIdentifier("file_ext_folder_failed")]
                    public static System.Drawing.Image FileExtFolderFailed(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_ext_folder_failed", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileExtFolderNew(24, mode) forwards "file_ext_folder_new", 24 and mode
                    /// unchanged.
                    /// </summary>
                    public static System.Drawing.Image FileExtFolderNew(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_ext_folder_new", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileExtFolderNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_ext_folder_new", size, scalingMode);
                    [IconFileNameIdentifier("file_ext_folder_new")]
                    public static System.Drawing.Image FileExtFolderNew(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_ext_folder_new", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The key keeps Questionmark as one segment, "questionmark", matching how the
                    /// method name spells it.
                    /// </summary>
                    public static System.Drawing.Image FileGroupQuestionmark(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_group_questionmark", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileGroupQuestionmark(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_group_questionmark", size, scalingMode);
                    [IconFileNameIdentifier("file_group_questionmark")]
                    public static System.Drawing.Image FileGroupQuestionmark(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_group_questionmark", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileHdq(48) requests "file_hdq" at 48 with NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FileHdq(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_hdq", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileHdq(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_hdq", size, scalingMode);
                    [IconFileNameIdentifier("file_hdq")]
                    public static System.Drawing.Image FileHdq(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_hdq", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FilePdc and FilePdo below differ only in their key strings; each forwards
                    /// size and mode the same way.
                    /// </summary>
                    public static System.Drawing.Image FilePdc(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_pdc", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FilePdc(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_pdc", size, scalingMode);
                    [IconFileNameIdentifier("file_pdc")]
                    public static System.Drawing.Image FilePdc(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_pdc", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static System.Drawing.Image FilePdo(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_pdo", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FilePdo(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_pdo", size, scalingMode);
                    [IconFileNameIdentifier("file_pdo")]
                    public static System.Drawing.Image FilePdo(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_pdo", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FilePdoFolder(24) requests "file_pdo_folder" at 24.
                    /// </summary>
                    public static System.Drawing.Image FilePdoFolder(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_pdo_folder", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FilePdoFolder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_pdo_folder", size, scalingMode);
                    [IconFileNameIdentifier("file_pdo_folder")]
                    public static System.Drawing.Image FilePdoFolder(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_pdo_folder", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FilePdoNew() requests "file_pdo_new" at the default 16.
                    /// </summary>
                    public static System.Drawing.Image FilePdoNew(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_pdo_new", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FilePdoNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_pdo_new", size, scalingMode);
                    [IconFileNameIdentifier("file_pdo_new")]
                    public static System.Drawing.Image FilePdoNew(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_pdo_new", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static System.Drawing.Image FilePdoUpload(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_pdo_upload", size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// FilePdoUpload(32, mode) forwards "file_pdo_upload", 32 and mode with no
                    /// change.
                    /// </summary>
                    public static System.Drawing.Image FilePdoUpload(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_pdo_upload", size, scalingMode);
                    [IconFileNameIdentifier("file_pdo_upload")]
                    public static System.Drawing.Image FilePdoUpload(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_pdo_upload", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileRoh() requests "file_roh" at 16 with NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FileRoh(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_roh", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileRoh(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_roh", size, scalingMode);
                    [IconFileNameIdentifier("file_roh")]
                    public static System.Drawing.Image FileRoh(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_roh", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FileXml(32) requests "file_xml" at 32.
                    /// </summary>
                    public static System.Drawing.Image FileXml(int size = 16) => AssemblyStreamHelper.GetGuiImage("file_xml", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FileXml(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("file_xml", size, scalingMode);
                    [IconFileNameIdentifier("file_xml")]
                    public static System.Drawing.Image FileXml(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("file_xml", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The filter keys drop the file_ prefix; Filter() requests "filter" at 16.
                    /// </summary>
                    public static System.Drawing.Image Filter(int size = 16) => AssemblyStreamHelper.GetGuiImage("filter", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image Filter(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("filter", size, scalingMode);
                    [IconFileNameIdentifier("filter")]
                    public static System.Drawing.Image Filter(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("filter", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FilterRemove(20) requests "filter_remove" at 20 with NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FilterRemove(int size = 16) => AssemblyStreamHelper.GetGuiImage("filter_remove", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FilterRemove(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("filter_remove", size, scalingMode);
                    [IconFileNameIdentifier("filter_remove")]
                    public static System.Drawing.Image FilterRemove(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("filter_remove", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Flag() requests the plain "flag" key at 16. The country flags below use
                    /// their own keys rather than combining "flag" with a country name at runtime.
                    /// </summary>
                    public static System.Drawing.Image Flag(int size = 16) => AssemblyStreamHelper.GetGuiImage("flag", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image Flag(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("flag", size, scalingMode);
                    [IconFileNameIdentifier("flag")]
                    public static System.Drawing.Image Flag(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("flag", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FlagBrazil(32) requests "flag_brazil" at 32 with NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FlagBrazil(int size = 16) => AssemblyStreamHelper.GetGuiImage("flag_brazil", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FlagBrazil(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("flag_brazil", size, scalingMode);
                    [IconFileNameIdentifier("flag_brazil")]
                    public static System.Drawing.Image FlagBrazil(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("flag_brazil", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The _border entries are separate keys; FlagBrazilBorder(32) asks for
                    /// "flag_brazil_border", and nothing here derives it from FlagBrazil.
                    /// </summary>
                    public static System.Drawing.Image FlagBrazilBorder(int size = 16) => AssemblyStreamHelper.GetGuiImage("flag_brazil_border", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FlagBrazilBorder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("flag_brazil_border", size, scalingMode);
                    [IconFileNameIdentifier("flag_brazil_border")]
                    public static System.Drawing.Image FlagBrazilBorder(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("flag_brazil_border", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FlagChina() requests "flag_china" at 16.
                    /// </summary>
                    public static System.Drawing.Image FlagChina(int size = 16) => AssemblyStreamHelper.GetGuiImage("flag_china", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FlagChina(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("flag_china", size, scalingMode);
                    [IconFileNameIdentifier("flag_china")]
                    public static System.Drawing.Image FlagChina(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("flag_china", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FlagChinaBorder(24, mode) forwards "flag_china_border", 24 and mode.
                    /// </summary>
                    public static System.Drawing.Image FlagChinaBorder(int size = 16) => AssemblyStreamHelper.GetGuiImage("flag_china_border", size, MiraToScalingModes.NearestAvailableSize);
                    public static System.Drawing.Image FlagChinaBorder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("flag_china_border", size, scalingMode);
                    [IconFileNameIdentifier("flag_china_border")]
                    public static System.Drawing.Image FlagChinaBorder(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("flag_china_border", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// FlagFrance(32) requests "flag_france" at 32 with NearestAvailableSize.
                    /// Unlike the icons above, FlagFrance has no MiraToStandardResolutions
                    /// overload, so a caller holding a standard resolution must cast it to int. No
                    /// IconFileNameIdentifier attribute in this file names "flag_france".
                    /// </summary>
                    public static System.Drawing.Image FlagFrance(int size = 16) => AssemblyStreamHelper.GetGuiImage("flag_france", size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// Reached only when a scaling mode is given; FlagFrance(16, mode) forwards 16
                    /// and mode unchanged.
                    /// </summary>
                    public static System.Drawing.Image FlagFrance(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("flag_france", size, scalingMode);
                }
            }
        }
    }
}
