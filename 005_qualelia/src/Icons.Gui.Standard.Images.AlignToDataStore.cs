#pragma warning disable
using System;
using System.Drawing;
using qualelia.Attributes;
namespace qualelia
{
    public static partial class Icons
    {
        public static partial class Gui
        {
            public static partial class Standard
            {
                public static partial class Images
                {
                    /// <summary>
                    /// This hook has the same shape as in the All group. Its upper-case ref
                    /// parameter name is not always the key: ArrowDown's hook uses ARROW_DOWN while
                    /// its key is arrow_down_boxed.
                    /// </summary>
                    static partial void AlignBottomOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ALIGN_BOTTOM);

                    /// <summary>
                    /// AlignBottom() and AlignBottom(16) both end as GetGuiImage("align_bottom",
                    /// 16, NearestAvailableSize). The one-int form wins over the next overload
                    /// because that one would need its scalingMode default.
                    /// </summary>
                    public static System.Drawing.Image AlignBottom(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("align_bottom", size, MiraToScalingModes.NearestAvailableSize); }

                    /// <summary>
                    /// Reached when a mode is given. Size and mode pass through with no checks, so
                    /// a size such as 0 is validated, if anywhere, inside GetGuiImage.
                    /// </summary>
                    public static System.Drawing.Image AlignBottom(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("align_bottom", size, scalingMode); }

                    /// <summary>
                    /// Both markers sit on this overload only, so reflecting over the class finds
                    /// each standard icon exactly once, through its enum accessor, and can read its
                    /// key from IconFileNameIdentifier.
                    /// </summary>
                    [StandardIcon]
                    [IconFileNameIdentifier("align_bottom")]
                    public static System.Drawing.Image AlignBottom(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("align_bottom", (System.Int32)standardResolution); }

                    static partial void AlignCenterOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ALIGN_CENTER);

                    /// <summary>
                    /// The six Align icons keep method name and key in step, as in align_center to
                    /// AlignCenter, unlike the arrow and status icons further down.
                    /// </summary>
                    public static System.Drawing.Image AlignCenter(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("align_center", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image AlignCenter(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("align_center", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("align_center")]
                    public static System.Drawing.Image AlignCenter(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("align_center", (System.Int32)standardResolution); }

                    static partial void AlignLeftOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ALIGN_LEFT);

                    /// <summary>
                    /// AlignLeft(0) binds here, because identity conversion beats the implicit
                    /// conversion of literal zero to an enum. Size 0 is then handed to GetGuiImage
                    /// unchanged.
                    /// </summary>
                    public static System.Drawing.Image AlignLeft(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("align_left", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image AlignLeft(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("align_left", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("align_left")]
                    public static System.Drawing.Image AlignLeft(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("align_left", (System.Int32)standardResolution); }

                    static partial void AlignMiddleOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ALIGN_MIDDLE);

                    public static System.Drawing.Image AlignMiddle(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("align_middle", size, MiraToScalingModes.NearestAvailableSize); }

                    /// <summary>
                    /// AlignMiddle(scalingMode: m) without a size does not compile: this overload
                    /// requires size, and the one above has no scalingMode parameter.
                    /// </summary>
                    public static System.Drawing.Image AlignMiddle(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("align_middle", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("align_middle")]
                    public static System.Drawing.Image AlignMiddle(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("align_middle", (System.Int32)standardResolution); }

                    static partial void AlignRightOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ALIGN_RIGHT);

                    /// <summary>
                    /// Method group conversion ignores defaults. Func&lt;int, Image&gt; binds this
                    /// overload, and Func&lt;int, MiraToScalingModes, Image&gt; binds the next
                    /// one.
                    /// </summary>
                    public static System.Drawing.Image AlignRight(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("align_right", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image AlignRight(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("align_right", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("align_right")]
                    public static System.Drawing.Image AlignRight(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("align_right", (System.Int32)standardResolution); }

                    static partial void AlignTopOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ALIGN_TOP);

                    public static System.Drawing.Image AlignTop(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("align_top", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image AlignTop(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("align_top", size, scalingMode); }

                    /// <summary>
                    /// StandardIcon is used without arguments on every enum accessor in this class,
                    /// so it records membership in the standard set and nothing more.
                    /// </summary>
                    [StandardIcon]
                    [IconFileNameIdentifier("align_top")]
                    public static System.Drawing.Image AlignTop(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("align_top", (System.Int32)standardResolution); }

                    /// <summary>
                    /// The method and the hook say ARROW_DOWN, but the image loaded is
                    /// arrow_down_boxed. The key literal in the calls decides what comes back, not
                    /// the names.
                    /// </summary>
                    static partial void ArrowDownOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ARROW_DOWN);

                    /// <summary>
                    /// For example, ArrowDown(32) calls GetGuiImage("arrow_down_boxed", 32,
                    /// NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image ArrowDown(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_down_boxed", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ArrowDown(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_down_boxed", size, scalingMode); }

                    /// <summary>
                    /// The identifier keeps the _boxed suffix so it matches the key actually
                    /// loaded. A value built from the method name would not match.
                    /// </summary>
                    [StandardIcon]
                    [IconFileNameIdentifier("arrow_down_boxed")]
                    public static System.Drawing.Image ArrowDown(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_down_boxed", (System.Int32)standardResolution); }

                    static partial void ArrowLeftOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ARROW_LEFT);

                    /// <summary>
                    /// All four arrows add _boxed to their key, so Left, Right and Up follow the
                    /// same naming rule as ArrowDown.
                    /// </summary>
                    public static System.Drawing.Image ArrowLeft(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_left_boxed", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ArrowLeft(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_left_boxed", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("arrow_left_boxed")]
                    public static System.Drawing.Image ArrowLeft(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_left_boxed", (System.Int32)standardResolution); }

                    static partial void ArrowRightOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ARROW_RIGHT);

                    public static System.Drawing.Image ArrowRight(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_right_boxed", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ArrowRight(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_right_boxed", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("arrow_right_boxed")]
                    public static System.Drawing.Image ArrowRight(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_right_boxed", (System.Int32)standardResolution); }

                    static partial void ArrowUpOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ARROW_UP);

                    /// <summary>
                    /// ArrowUp(24, mode) and ArrowUp(24) differ only in the mode passed. Both load
                    /// arrow_up_boxed at 24.
                    /// </summary>
                    public static System.Drawing.Image ArrowUp(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_up_boxed", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ArrowUp(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_up_boxed", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("arrow_up_boxed")]
                    public static System.Drawing.Image ArrowUp(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("arrow_up_boxed", (System.Int32)standardResolution); }

                    /// <summary>
                    /// The hook is named CAPTURE while the key is capture_view. As with the arrows,
                    /// only the string literal selects the image.
                    /// </summary>
                    static partial void CaptureOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image CAPTURE);

                    /// <summary>
                    /// Capture(24) loads capture_view at 24 pixels with NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image Capture(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("capture_view", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image Capture(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("capture_view", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("capture_view")]
                    public static System.Drawing.Image Capture(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("capture_view", (System.Int32)standardResolution); }

                    static partial void CertificateOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image CERTIFICATE);

                    public static System.Drawing.Image Certificate(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("certificate", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image Certificate(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("certificate", size, scalingMode); }

                    /// <summary>
                    /// Key and method name line up exactly here, certificate to Certificate, with
                    /// no suffix.
                    /// </summary>
                    [StandardIcon]
                    [IconFileNameIdentifier("certificate")]
                    public static System.Drawing.Image Certificate(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("certificate", (System.Int32)standardResolution); }

                    /// <summary>
                    /// For the status icons the ref parameter name matches the key,
                    /// CIRCLE_CROSS_FILLED_RED, while the method name gives the meaning.
                    /// </summary>
                    static partial void ErrorOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image CIRCLE_CROSS_FILLED_RED);

                    /// <summary>
                    /// Error() becomes GetGuiImage("circle_cross_filled_red", 16,
                    /// NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image Error(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("circle_cross_filled_red", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image Error(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("circle_cross_filled_red", size, scalingMode); }

                    /// <summary>
                    /// To find this icon by its file key, search for circle_cross_filled_red, not
                    /// error.
                    /// </summary>
                    [StandardIcon]
                    [IconFileNameIdentifier("circle_cross_filled_red")]
                    public static System.Drawing.Image Error(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("circle_cross_filled_red", (System.Int32)standardResolution); }

                    static partial void InfoOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image CIRCLE_INFO_BLUE_FILLED_WHITE);

                    /// <summary>
                    /// Info loads circle_info_blue_filled_white. Switching to another image means
                    /// changing the literal in all three accessors and in the attribute.
                    /// </summary>
                    public static System.Drawing.Image Info(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("circle_info_blue_filled_white", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image Info(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("circle_info_blue_filled_white", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("circle_info_blue_filled_white")]
                    public static System.Drawing.Image Info(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("circle_info_blue_filled_white", (System.Int32)standardResolution); }

                    static partial void QuestionOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image CIRCLE_QUESTION_FILLED_BLUE);

                    public static System.Drawing.Image Question(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("circle_question_filled_blue", size, MiraToScalingModes.NearestAvailableSize); }

                    /// <summary>
                    /// Question(20, mode) passes circle_question_filled_blue with 20 and the given
                    /// mode. The key is the only thing that sets it apart from Error and Info.
                    /// </summary>
                    public static System.Drawing.Image Question(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("circle_question_filled_blue", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("circle_question_filled_blue")]
                    public static System.Drawing.Image Question(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("circle_question_filled_blue", (System.Int32)standardResolution); }

                    static partial void CollapseOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image COLLAPSE);

                    /// <summary>
                    /// Collapse and CollapseAll use separate keys, collapse and collapse_all, and
                    /// share nothing beyond the GetGuiImage call.
                    /// </summary>
                    public static System.Drawing.Image Collapse(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("collapse", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image Collapse(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("collapse", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("collapse")]
                    public static System.Drawing.Image Collapse(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("collapse", (System.Int32)standardResolution); }

                    static partial void CollapseAllOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image COLLAPSE_ALL);

                    public static System.Drawing.Image CollapseAll(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("collapse_all", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image CollapseAll(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("collapse_all", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("collapse_all")]
                    public static System.Drawing.Image CollapseAll(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("collapse_all", (System.Int32)standardResolution); }

                    static partial void CopyOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image COPY);

                    /// <summary>
                    /// Copy sits in a nested static class, so callers reach it as
                    /// Icons.Gui.Standard.Images.Copy.
                    /// </summary>
                    public static System.Drawing.Image Copy(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("copy", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image Copy(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("copy", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("copy")]
                    public static System.Drawing.Image Copy(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("copy", (System.Int32)standardResolution); }

                    /// <summary>
                    /// Delete maps to cross_red, a different key from Error's
                    /// circle_cross_filled_red, so the two stay distinct images.
                    /// </summary>
                    static partial void DeleteOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image CROSS_RED);

                    public static System.Drawing.Image Delete(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("cross_red", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image Delete(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("cross_red", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("cross_red")]
                    public static System.Drawing.Image Delete(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("cross_red", (System.Int32)standardResolution); }

                    static partial void CutOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image CUT);

                    /// <summary>
                    /// Cut uses the same three-way pattern: the size defaults to 16, the mode to
                    /// NearestAvailableSize, and the enum form takes neither.
                    /// </summary>
                    public static System.Drawing.Image Cut(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("cut", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image Cut(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("cut", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("cut")]
                    public static System.Drawing.Image Cut(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("cut", (System.Int32)standardResolution); }

                    /// <summary>
                    /// The five data-store icons encode fill, colour and badge in the key: filled
                    /// gray with a question mark here, and outline green or orange with clock, qdr
                    /// or diagnostic below.
                    /// </summary>
                    static partial void DataStoreUnknownOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image DATASTORE_FILLED_GRAY_QUESTIONMARK);

                    public static System.Drawing.Image DataStoreUnknown(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_filled_gray_questionmark", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image DataStoreUnknown(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_filled_gray_questionmark", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("datastore_filled_gray_questionmark")]
                    public static System.Drawing.Image DataStoreUnknown(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_filled_gray_questionmark", (System.Int32)standardResolution); }

                    static partial void PdaTimebasedDataStoreOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image DATASTORE_OUTLINE_GREEN_CLOCK);

                    /// <summary>
                    /// Pda names map to the green outline keys and Hd names to the orange ones. The
                    /// method prefix is the only place that pairing is written down.
                    /// </summary>
                    public static System.Drawing.Image PdaTimebasedDataStore(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_clock", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image PdaTimebasedDataStore(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_clock", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("datastore_outline_green_clock")]
                    public static System.Drawing.Image PdaTimebasedDataStore(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_clock", (System.Int32)standardResolution); }

                    static partial void PdaQdrDataStoreOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image DATASTORE_OUTLINE_GREEN_QDR);

                    /// <summary>
                    /// PdaQdrDataStore(16) loads datastore_outline_green_qdr at 16 pixels with
                    /// NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image PdaQdrDataStore(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_qdr", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image PdaQdrDataStore(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_qdr", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("datastore_outline_green_qdr")]
                    public static System.Drawing.Image PdaQdrDataStore(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_qdr", (System.Int32)standardResolution); }

                    static partial void HdTimebasedDataStoreOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image DATASTORE_OUTLINE_ORANGE_CLOCK);

                    /// <summary>
                    /// HdTimebasedDataStore shares the clock badge with PdaTimebasedDataStore. Only
                    /// the colour part of the key, orange against green, separates them.
                    /// </summary>
                    public static System.Drawing.Image HdTimebasedDataStore(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_clock", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image HdTimebasedDataStore(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_clock", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("datastore_outline_orange_clock")]
                    public static System.Drawing.Image HdTimebasedDataStore(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_clock", (System.Int32)standardResolution); }

                    static partial void HdDataStoreDiagnosticOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image DATASTORE_OUTLINE_ORANGE_DIAGNOSTIC);

                    /// <summary>
                    /// Last icon of the class. A new standard icon needs the same four copies of
                    /// its key, plus the StandardIcon marker on its enum overload to join the set.
                    /// </summary>
                    public static System.Drawing.Image HdDataStoreDiagnostic(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_diagnostic", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image HdDataStoreDiagnostic(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_diagnostic", size, scalingMode); }

                    [StandardIcon]
                    [IconFileNameIdentifier("datastore_outline_orange_diagnostic")]
                    public static System.Drawing.Image HdDataStoreDiagnostic(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_diagnostic", (System.Int32)standardResolution); }
                }
            }
        }
    }
}
