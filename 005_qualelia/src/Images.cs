/*
 * Hands out named interface images as System.Drawing Image objects, each fetched through
 * AssemblyStreamHelper.GetGuiImage with a fixed lowercase key, a pixel size and a
 * MiraToScalingModes value. An icon is reached through overloads that take a pixel size
 * defaulting to 16, a pixel size plus a caller-chosen scaling mode, or a
 * MiraToStandardResolutions value whose integer is sent in the size position. The
 * standard-resolution overload also carries an IconFileNameIdentifier attribute naming the same
 * key as its call. No state is kept here and calls may come in any order. Every method is a single
 * forwarding expression, so loading, sizing and failure behaviour all belong to GetGuiImage.
 */
using System.Drawing;
using qualelia.Attributes;

namespace qualelia
{
    public static partial class Icons
    {
        public static partial class Gui
        {
            public static partial class All
            {
                public static partial class Images
                {
                    /// <summary>
                    /// Calling TextBeginsWith() with no argument fetches "text_begins_with" at 16
                    /// pixels with NearestAvailableSize. The mode is written into this overload, so
                    /// a caller who needs another mode must use the two-argument form.
                    /// </summary>
                    public static Image TextBeginsWith(int size = 16) => AssemblyStreamHelper.GetGuiImage("text_begins_with",  size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// A call with only a size, such as TextBeginsWith(24), binds to the overload
                    /// above rather than this one. C# prefers the candidate that needs no default
                    /// filled in. Both give the same call, and this overload is chosen only when a
                    /// scaling mode is passed, as in TextBeginsWith(24, mode).
                    /// </summary>
                    public static Image TextBeginsWith(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("text_begins_with",  size, scalingMode);
                    /// <summary>
                    /// The attribute text and the literal key in the call below are two separate
                    /// copies of "text_begins_with". Renaming the icon means changing both, or the
                    /// attribute and the image actually fetched will name different resources.
                    /// </summary>
                    [IconFileNameIdentifier("text_begins_with")]
                    public static Image TextBeginsWith(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("text_begins_with", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Keys are the method name split at its capitals into lowercase words joined
                    /// by underscores, so TextContains maps to "text_contains". Lookup depends only
                    /// on this string, so renaming the method alone leaves the returned image
                    /// unchanged.
                    /// </summary>
                    public static Image TextContains(int size = 16) => AssemblyStreamHelper.GetGuiImage("text_contains",  size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// The size is passed through with no range check. A zero, negative or very
                    /// large value reaches GetGuiImage exactly as given, and whatever that method
                    /// does with it is what the caller gets.
                    /// </summary>
                    public static Image TextContains(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("text_contains",  size, scalingMode);
                    /// <summary>
                    /// The enum argument is cast to int and that number goes in the same position
                    /// as the pixel size of the other overloads. A value outside the named members
                    /// still casts and is forwarded unchanged, since a C# enum can hold any value
                    /// of its underlying type.
                    /// </summary>
                    [IconFileNameIdentifier("text_contains")]
                    public static Image TextContains(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("text_contains", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The same key is written out three times per icon, once in each overload. A
                    /// slip in just one copy, say "text_end_with" here, would make that overload
                    /// ask for a different resource than its two siblings.
                    /// </summary>
                    public static Image TextEndsWith(int size = 16) => AssemblyStreamHelper.GetGuiImage("text_ends_with",  size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// Only this overload lets the caller choose the scaling mode. The one-argument
                    /// overloads, by size or by standard resolution, always send
                    /// NearestAvailableSize.
                    /// </summary>
                    public static Image TextEndsWith(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("text_ends_with",  size, scalingMode);
                    /// <summary>
                    /// Of the three overloads only the standard-resolution one carries
                    /// IconFileNameIdentifier. Reflecting over this class for that attribute
                    /// therefore yields exactly one method per attributed icon, never the int-size
                    /// forms.
                    /// </summary>
                    [IconFileNameIdentifier("text_ends_with")]
                    public static Image TextEndsWith(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("text_ends_with", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Negated filters insert "not" after "text", so TextNotBeginsWith reads
                    /// "text_not_begins_with". The key follows the word order of the method name
                    /// rather than a separate naming rule.
                    /// </summary>
                    public static Image TextNotBeginsWith(int size = 16) => AssemblyStreamHelper.GetGuiImage("text_not_begins_with",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TextNotBeginsWith(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("text_not_begins_with",  size, scalingMode);
                    /// <summary>
                    /// As with every attributed overload, the attribute string and the call's key
                    /// must stay identical. Here both are "text_not_begins_with".
                    /// </summary>
                    [IconFileNameIdentifier("text_not_begins_with")]
                    public static Image TextNotBeginsWith(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("text_not_begins_with", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// TextNotContains(32) sends "text_not_contains", 32 and NearestAvailableSize.
                    /// Every argument except the size is fixed in the code, so two calls with the
                    /// same size make the identical request.
                    /// </summary>
                    public static Image TextNotContains(int size = 16) => AssemblyStreamHelper.GetGuiImage("text_not_contains",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TextNotContains(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("text_not_contains",  size, scalingMode);
                    [IconFileNameIdentifier("text_not_contains")]
                    public static Image TextNotContains(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("text_not_contains", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image TextNotEndsWith(int size = 16) => AssemblyStreamHelper.GetGuiImage("text_not_ends_with",  size, MiraToScalingModes.NearestAvailableSize);
                    /// <summary>
                    /// An explicit mode, as in TextNotEndsWith(20, mode), is forwarded untouched
                    /// together with the size 20. No value is checked or adjusted on the way.
                    /// </summary>
                    public static Image TextNotEndsWith(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("text_not_ends_with",  size, scalingMode);
                    [IconFileNameIdentifier("text_not_ends_with")]
                    public static Image TextNotEndsWith(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("text_not_ends_with", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// ThumbDown and ThumbUp differ only in the last word of their keys,
                    /// "thumb_down" and "thumb_up". Nothing is shared between calls in this class,
                    /// so each request stands on its own.
                    /// </summary>
                    public static Image ThumbDown(int size = 16) => AssemblyStreamHelper.GetGuiImage("thumb_down",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image ThumbDown(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("thumb_down",  size, scalingMode);
                    [IconFileNameIdentifier("thumb_down")]
                    public static Image ThumbDown(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("thumb_down", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image ThumbUp(int size = 16) => AssemblyStreamHelper.GetGuiImage("thumb_up",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image ThumbUp(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("thumb_up",  size, scalingMode);
                    /// <summary>
                    /// Passing an enum constant selects this overload, while an int selects a size
                    /// overload. An enum value reaches the size overloads only through an explicit
                    /// cast, because C# has no implicit conversion from an enum to int.
                    /// </summary>
                    [IconFileNameIdentifier("thumb_up")]
                    public static Image ThumbUp(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("thumb_up", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Timeline is a single capitalised word, so its key is "timeline" with no
                    /// underscore. TimeLength below maps to "time_length", because the split
                    /// follows the capitals of the method name.
                    /// </summary>
                    public static Image Timeline(int size = 16) => AssemblyStreamHelper.GetGuiImage("timeline",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image Timeline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("timeline",  size, scalingMode);
                    [IconFileNameIdentifier("timeline")]
                    public static Image Timeline(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("timeline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// TimeBasedDivided(16) and TimeBasedDivided() make the same call,
                    /// "time_based_divided" at 16 with NearestAvailableSize, since 16 is the
                    /// default size.
                    /// </summary>
                    public static Image TimeBasedDivided(int size = 16) => AssemblyStreamHelper.GetGuiImage("time_based_divided",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TimeBasedDivided(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("time_based_divided",  size, scalingMode);
                    [IconFileNameIdentifier("time_based_divided")]
                    public static Image TimeBasedDivided(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("time_based_divided", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The three time-based keys share the "time_based_" prefix and differ only in
                    /// their tail. A prefix change therefore has to be made in every copy of each
                    /// of them.
                    /// </summary>
                    public static Image TimeBasedSignalLoaded(int size = 16) => AssemblyStreamHelper.GetGuiImage("time_based_signal_loaded",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TimeBasedSignalLoaded(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("time_based_signal_loaded",  size, scalingMode);
                    [IconFileNameIdentifier("time_based_signal_loaded")]
                    public static Image TimeBasedSignalLoaded(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("time_based_signal_loaded", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The trailing word is written Nok in the method name and "nok" in the key.
                    /// Only the case changes; the letters stay as they are.
                    /// </summary>
                    public static Image TimeBasedSignalLoadNok(int size = 16) => AssemblyStreamHelper.GetGuiImage("time_based_signal_load_nok",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TimeBasedSignalLoadNok(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("time_based_signal_load_nok",  size, scalingMode);
                    [IconFileNameIdentifier("time_based_signal_load_nok")]
                    public static Image TimeBasedSignalLoadNok(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("time_based_signal_load_nok", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image TimeLength(int size = 16) => AssemblyStreamHelper.GetGuiImage("time_length",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TimeLength(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("time_length",  size, scalingMode);
                    /// <summary>
                    /// Every attributed overload here follows the same shape: attribute key, enum
                    /// cast to int, fixed NearestAvailableSize. Adding an icon means repeating all
                    /// three overloads with one key.
                    /// </summary>
                    [IconFileNameIdentifier("time_length")]
                    public static Image TimeLength(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("time_length", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// ToolboxService maps to "toolbox_service". Like every other icon, it passes
                    /// nothing beyond key, size and mode, so any difference between icons lies only
                    /// in the key string.
                    /// </summary>
                    public static Image ToolboxService(int size = 16) => AssemblyStreamHelper.GetGuiImage("toolbox_service",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image ToolboxService(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("toolbox_service",  size, scalingMode);
                    [IconFileNameIdentifier("toolbox_service")]
                    public static Image ToolboxService(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("toolbox_service", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// TrashBin() and TrashBin(16) both request "trash_bin" at 16 pixels. A size of
                    /// 32 would change only the second argument of the call.
                    /// </summary>
                    public static Image TrashBin(int size = 16) => AssemblyStreamHelper.GetGuiImage("trash_bin",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TrashBin(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("trash_bin",  size, scalingMode);
                    [IconFileNameIdentifier("trash_bin")]
                    public static Image TrashBin(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("trash_bin", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// TwoDimensionalData spells the dimension in words, while View2dTop further on
                    /// uses a digit. Each key simply mirrors its own method name.
                    /// </summary>
                    public static Image TwoDimensionalData(int size = 16) => AssemblyStreamHelper.GetGuiImage("two_dimensional_data",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TwoDimensionalData(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("two_dimensional_data",  size, scalingMode);
                    [IconFileNameIdentifier("two_dimensional_data")]
                    public static Image TwoDimensionalData(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("two_dimensional_data", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image TypoBoxed(int size = 16) => AssemblyStreamHelper.GetGuiImage("typo_boxed",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TypoBoxed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("typo_boxed",  size, scalingMode);
                    [IconFileNameIdentifier("typo_boxed")]
                    public static Image TypoBoxed(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("typo_boxed", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// TypoBoxedFilledGrey uses "grey", while the user icons further on use "gray".
                    /// Keys are exact strings, so each spelling must be kept as written on both the
                    /// method and attribute copies.
                    /// </summary>
                    public static Image TypoBoxedFilledGrey(int size = 16) => AssemblyStreamHelper.GetGuiImage("typo_boxed_filled_grey",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TypoBoxedFilledGrey(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("typo_boxed_filled_grey",  size, scalingMode);
                    [IconFileNameIdentifier("typo_boxed_filled_grey")]
                    public static Image TypoBoxedFilledGrey(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("typo_boxed_filled_grey", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// TypoLabel and TypoLabelMultistate are separate keys. A size request for one
                    /// has no bearing on the other.
                    /// </summary>
                    public static Image TypoLabel(int size = 16) => AssemblyStreamHelper.GetGuiImage("typo_label",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TypoLabel(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("typo_label",  size, scalingMode);
                    [IconFileNameIdentifier("typo_label")]
                    public static Image TypoLabel(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("typo_label", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Multistate is one capitalised word in the method name, giving
                    /// "typo_label_multistate" rather than "typo_label_multi_state".
                    /// </summary>
                    public static Image TypoLabelMultistate(int size = 16) => AssemblyStreamHelper.GetGuiImage("typo_label_multistate",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image TypoLabelMultistate(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("typo_label_multistate",  size, scalingMode);
                    [IconFileNameIdentifier("typo_label_multistate")]
                    public static Image TypoLabelMultistate(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("typo_label_multistate", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Undo and Upload are single-word names, so their keys are just the lowercase
                    /// name, "undo" and "upload".
                    /// </summary>
                    public static Image Undo(int size = 16) => AssemblyStreamHelper.GetGuiImage("undo",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image Undo(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("undo",  size, scalingMode);
                    [IconFileNameIdentifier("undo")]
                    public static Image Undo(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("undo", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image Upload(int size = 16) => AssemblyStreamHelper.GetGuiImage("upload",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image Upload(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("upload",  size, scalingMode);
                    [IconFileNameIdentifier("upload")]
                    public static Image Upload(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("upload", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The user icons share the "user_person_" prefix and add group or single,
                    /// colour, shape and action words in the order they appear in the method name.
                    /// For example, UserPersonSingleBlueAdd gives "user_person_single_blue_add".
                    /// </summary>
                    public static Image UserPersonGroup(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_group",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonGroup(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_group",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_group")]
                    public static Image UserPersonGroup(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_group", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The colour word follows the group word, so UserPersonGroupBlue requests
                    /// "user_person_group_blue" and not a key with "blue" first.
                    /// </summary>
                    public static Image UserPersonGroupBlue(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_group_blue",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonGroupBlue(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_group_blue",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_group_blue")]
                    public static Image UserPersonGroupBlue(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_group_blue", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image UserPersonSingle(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_single",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonSingle(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_single",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_single")]
                    public static Image UserPersonSingle(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_single", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// The action word comes last in the key. UserPersonSingleAdd(24) therefore
                    /// sends "user_person_single_add" with 24 and NearestAvailableSize.
                    /// </summary>
                    public static Image UserPersonSingleAdd(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_single_add",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonSingleAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_single_add",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_single_add")]
                    public static Image UserPersonSingleAdd(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_single_add", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image UserPersonSingleBlue(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_single_blue",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonSingleBlue(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_single_blue",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_single_blue")]
                    public static Image UserPersonSingleBlue(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_single_blue", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image UserPersonSingleBlueAdd(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_single_blue_add",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonSingleBlueAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_single_blue_add",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_single_blue_add")]
                    public static Image UserPersonSingleBlueAdd(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_single_blue_add", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Delete variants exist for both the plain and the blue single-user image.
                    /// Each is its own key, and this code picks no alternative key when one is
                    /// requested.
                    /// </summary>
                    public static Image UserPersonSingleBlueDelete(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_single_blue_delete",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonSingleBlueDelete(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_single_blue_delete",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_single_blue_delete")]
                    public static Image UserPersonSingleBlueDelete(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_single_blue_delete", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// With five words after "user", this is the longest key in the class,
                    /// "user_person_single_boxed_filled_blue". The same splitting rule applies,
                    /// however many words the name has.
                    /// </summary>
                    public static Image UserPersonSingleBoxedFilledBlue(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_single_boxed_filled_blue",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonSingleBoxedFilledBlue(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_single_boxed_filled_blue",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_single_boxed_filled_blue")]
                    public static Image UserPersonSingleBoxedFilledBlue(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_single_boxed_filled_blue", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image UserPersonSingleDelete(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_single_delete",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonSingleDelete(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_single_delete",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_single_delete")]
                    public static Image UserPersonSingleDelete(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_single_delete", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Here the colour is spelled "gray". A caller asking for a grey user image
                    /// must use this exact method, since no "grey" user key is requested anywhere
                    /// in the class.
                    /// </summary>
                    public static Image UserPersonSingleGray(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_single_gray",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonSingleGray(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_single_gray",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_single_gray")]
                    public static Image UserPersonSingleGray(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_single_gray", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// UserPersonSingleGrayLight adds "light" after "gray", giving
                    /// "user_person_single_gray_light". It is a separate request from the plain
                    /// gray icon.
                    /// </summary>
                    public static Image UserPersonSingleGrayLight(int size = 16) => AssemblyStreamHelper.GetGuiImage("user_person_single_gray_light",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image UserPersonSingleGrayLight(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("user_person_single_gray_light",  size, scalingMode);
                    [IconFileNameIdentifier("user_person_single_gray_light")]
                    public static Image UserPersonSingleGrayLight(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("user_person_single_gray_light", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Verify(MiraToStandardResolutions) passes the cast enum value as the size
                    /// and NearestAvailableSize as the mode, exactly like the int form with that
                    /// number.
                    /// </summary>
                    public static Image Verify(int size = 16) => AssemblyStreamHelper.GetGuiImage("verify",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image Verify(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("verify",  size, scalingMode);
                    [IconFileNameIdentifier("verify")]
                    public static Image Verify(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("verify", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// A digit and the letter after it stay together as one segment, so View2dTop
                    /// becomes "view_2d_top" and View3dSurface becomes "view_3d_surface".
                    /// </summary>
                    public static Image View2dTop(int size = 16) => AssemblyStreamHelper.GetGuiImage("view_2d_top",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image View2dTop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("view_2d_top",  size, scalingMode);
                    [IconFileNameIdentifier("view_2d_top")]
                    public static Image View2dTop(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("view_2d_top", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    public static Image View3dSurface(int size = 16) => AssemblyStreamHelper.GetGuiImage("view_3d_surface",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image View3dSurface(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("view_3d_surface",  size, scalingMode);
                    [IconFileNameIdentifier("view_3d_surface")]
                    public static Image View3dSurface(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("view_3d_surface", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// View3dWireframe and View3dSurface share the "view_3d_" prefix and differ
                    /// only in the last word of the key.
                    /// </summary>
                    public static Image View3dWireframe(int size = 16) => AssemblyStreamHelper.GetGuiImage("view_3d_wireframe",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image View3dWireframe(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("view_3d_wireframe",  size, scalingMode);
                    [IconFileNameIdentifier("view_3d_wireframe")]
                    public static Image View3dWireframe(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("view_3d_wireframe", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// WarningYellowFilled(48, mode) sends "warning_yellow_filled", 48 and the
                    /// given mode straight through. The colour and fill words appear in method-name
                    /// order.
                    /// </summary>
                    public static Image WarningYellowFilled(int size = 16) => AssemblyStreamHelper.GetGuiImage("warning_yellow_filled",  size, MiraToScalingModes.NearestAvailableSize);
                    public static Image WarningYellowFilled(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("warning_yellow_filled",  size, scalingMode);
                    [IconFileNameIdentifier("warning_yellow_filled")]
                    public static Image WarningYellowFilled(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("warning_yellow_filled", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);

                    /// <summary>
                    /// Waterfall() asks GetGuiImage for "waterfall" at 16 pixels with
                    /// NearestAvailableSize, the same default size and mode as every other
                    /// single-size overload.
                    /// </summary>
                    public static Image Waterfall(int size = 16) => AssemblyStreamHelper.GetGuiImage("waterfall",  size, MiraToScalingModes.NearestAvailableSize);
                }
            }
        }
    }
}
