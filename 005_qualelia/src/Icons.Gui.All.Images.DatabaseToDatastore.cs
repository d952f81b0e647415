/*
 * Each pictogram is exposed as a group of static methods on the nested partial classes
 * Icons.Gui.All.Images. Every method passes three things to AssemblyStreamHelper.GetGuiImage: a
 * fixed lower-case resource name, a pixel size and a scaling mode. Most icons have three
 * overloads: an int size that defaults to 16, an int size with a scaling mode, and a
 * MiraToStandardResolutions value that is cast to the size. These methods keep no state and need
 * no call order. What they share is the name strings, which must match what GetGuiImage looks up,
 * and the NearestAvailableSize default.
 */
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
                    /// The attribute holds the same resource name that the body passes to
                    /// GetGuiImage. The two literals are separate strings, so renaming the resource
                    /// means editing both, or they will disagree.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("database_postgresql")]
                    public static System.Drawing.Image DatabasePostgresql(MiraToStandardResolutions standardResolution)
                    {
                        // The cast turns the enum member into its underlying int, and GetGuiImage
                        // receives that int as the pixel size. A member whose value is 32 asks for
                        // 32 pixels. The scaling mode is fixed here, so a caller who needs another
                        // mode must use an int overload.
                        return AssemblyStreamHelper.GetGuiImage("database_postgresql", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// A call with no argument binds here with size 16, because the two-parameter
                    /// overload has no default for size. A call such as DatabaseRefresh(24) also
                    /// binds here, not to the next overload. C# prefers the candidate that needs no
                    /// default value filled in.
                    /// </summary>
                    public static System.Drawing.Image DatabaseRefresh(int size = 16)
                    {
                        // The size is forwarded unchecked. Zero, negative or very large values
                        // reach GetGuiImage exactly as given, and any limit or error for them
                        // comes from there.
                        return AssemblyStreamHelper.GetGuiImage("database_refresh", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// This overload is chosen when a scaling mode is written out. For example,
                    /// DatabaseRefresh(48, mode) sends 48 and that mode. Its default for
                    /// scalingMode is the same mode the one-parameter overload hard-codes, so a
                    /// call that omits the mode makes the same request whichever of the two it
                    /// binds to.
                    /// </summary>
                    public static System.Drawing.Image DatabaseRefresh(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Its siblings pass a fixed mode, but this overload forwards the caller's
                        // mode. That makes it the route by which a non-default scaling reaches
                        // GetGuiImage for this picture.
                        return AssemblyStreamHelper.GetGuiImage("database_refresh", size, scalingMode);
                    }

                    /// <summary>
                    /// Of the three overloads for this picture, the enum one carries the identifier
                    /// attribute. Its string matches the literal used in all three bodies.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("database_refresh")]
                    public static System.Drawing.Image DatabaseRefresh(MiraToStandardResolutions standardResolution)
                    {
                        // An enum value outside the declared members still casts, because C#
                        // allows any int value under an enum type. (MiraToStandardResolutions)20
                        // would send 20 as the size.
                        return AssemblyStreamHelper.GetGuiImage("database_refresh", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// A bare DatabaseRuler() asks GetGuiImage for 16 pixels with
                    /// NearestAvailableSize. The 16 is copied into each caller's compiled call
                    /// site, so changing it here affects other assemblies only after they are
                    /// rebuilt.
                    /// </summary>
                    public static System.Drawing.Image DatabaseRuler(int size = 16)
                    {
                        // The literal is the key GetGuiImage receives for this picture. It is the
                        // method name in lower case with underscores between the words, so
                        // DatabaseRuler becomes database_ruler.
                        return AssemblyStreamHelper.GetGuiImage("database_ruler", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Named arguments also select this overload. DatabaseRuler(size: 32,
                    /// scalingMode: m) passes 32 and m, while DatabaseRuler(size: 32) on its own
                    /// binds to the one-parameter form.
                    /// </summary>
                    public static System.Drawing.Image DatabaseRuler(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The image from GetGuiImage is returned without inspection. No field here
                        // holds or caches it between calls.
                        return AssemblyStreamHelper.GetGuiImage("database_ruler", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("database_ruler")]
                    public static System.Drawing.Image DatabaseRuler(MiraToStandardResolutions standardResolution)
                    {
                        // A literal 0 converts implicitly to any enum. Even so, DatabaseRuler(0)
                        // binds to the int overload, because the identity conversion to int is the
                        // better match.
                        return AssemblyStreamHelper.GetGuiImage("database_ruler", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    public static System.Drawing.Image DatabaseSap(int size = 16)
                    {
                        // How a requested size such as 64 is matched to a stored image is decided
                        // inside GetGuiImage. This method adds only the fixed name and mode.
                        return AssemblyStreamHelper.GetGuiImage("database_sap", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// A MiraToScalingModes value as the second argument can bind only here,
                    /// since the other two overloads take a single parameter.
                    /// </summary>
                    public static System.Drawing.Image DatabaseSap(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("database_sap", size, scalingMode);
                    }

                    /// <summary>
                    /// The enum route and the int route both end in GetGuiImage with an int.
                    /// Casting 32 to the enum here and passing 32 to the int overload produce the
                    /// same request.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("database_sap")]
                    public static System.Drawing.Image DatabaseSap(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("database_sap", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// A caller working at a scaled display density computes the size itself. At
                    /// 150 percent, 16 * 150 / 100 = 24, so it passes 24 here. No density
                    /// arithmetic happens in this method.
                    /// </summary>
                    public static System.Drawing.Image DatabaseSqlite(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("database_sqlite", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Passing the mode by position or by name makes no difference. Both compile to
                    /// a call of this overload with both values set.
                    /// </summary>
                    public static System.Drawing.Image DatabaseSqlite(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("database_sqlite", size, scalingMode);
                    }

                    /// <summary>
                    /// The attribute string here and the literals in the two int overloads above
                    /// must stay equal. Otherwise the standard-resolution route and the int route
                    /// name different resources.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("database_sqlite")]
                    public static System.Drawing.Image DatabaseSqlite(MiraToStandardResolutions standardResolution)
                    {
                        // The named argument standardResolution: selects this overload directly.
                        // No int overload has a parameter with that name.
                        return AssemblyStreamHelper.GetGuiImage("database_sqlite", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The datastore pictures follow the same three-overload pattern. The name
                    /// strings list the parts in the order of the PascalCase method name, here
                    /// datastore, filled, gray, flash, outline, arrow.
                    /// </summary>
                    public static System.Drawing.Image DatastoreFilledGrayFlashOutlineArrow(int size = 16)
                    {
                        // Any exception raised by GetGuiImage passes straight to the caller,
                        // because there is no try or catch around the call.
                        return AssemblyStreamHelper.GetGuiImage("datastore_filled_gray_flash_outline_arrow", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Assigning the method group to a Func&lt;int, MiraToScalingModes,
                    /// System.Drawing.Image&gt; selects this overload. Optional parameters play no
                    /// part in method group conversion.
                    /// </summary>
                    public static System.Drawing.Image DatastoreFilledGrayFlashOutlineArrow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_filled_gray_flash_outline_arrow", size, scalingMode);
                    }

                    /// <summary>
                    /// When a block like this is copied to add a picture, all four literals must be
                    /// edited: this attribute and the three bodies.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("datastore_filled_gray_flash_outline_arrow")]
                    public static System.Drawing.Image DatastoreFilledGrayFlashOutlineArrow(MiraToStandardResolutions standardResolution)
                    {
                        // The default from the int overloads does not apply here. Every size on
                        // this path comes from the enum member that is passed.
                        return AssemblyStreamHelper.GetGuiImage("datastore_filled_gray_flash_outline_arrow", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// A Func&lt;int, System.Drawing.Image&gt; built from this method group binds
                    /// to this one-parameter overload. The two-parameter form does not fit that
                    /// delegate even though its second parameter is optional.
                    /// </summary>
                    public static System.Drawing.Image DatastoreFilledGrayQuestionmark(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_filled_gray_questionmark", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The mode default is copied into each caller's compiled call, like the size
                    /// default. A caller that relies on it keeps the compiled-in mode until it is
                    /// rebuilt.
                    /// </summary>
                    public static System.Drawing.Image DatastoreFilledGrayQuestionmark(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_filled_gray_questionmark", size, scalingMode);
                    }

                    /// <summary>
                    /// The identifier literal ends in questionmark, written as one word, exactly as
                    /// in the bodies. A differently split spelling would name another string.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("datastore_filled_gray_questionmark")]
                    public static System.Drawing.Image DatastoreFilledGrayQuestionmark(MiraToStandardResolutions standardResolution)
                    {
                        // A Func<MiraToStandardResolutions, System.Drawing.Image> built from
                        // this method group picks this overload.
                        return AssemblyStreamHelper.GetGuiImage("datastore_filled_gray_questionmark", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The gray-outline pictures begin here. Their strings differ from the green
                    /// and orange ones below only in the colour word.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGrayClock(int size = 16)
                    {
                        // No field is read or written here. Concurrent calls can therefore affect
                        // each other only through GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_clock", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGrayClock(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_clock", size, scalingMode);
                    }

                    /// <summary>
                    /// The literal for this picture is datastore_outline_gray_clock. The green and
                    /// orange clock pictures further down use the same pattern with a different
                    /// colour word.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("datastore_outline_gray_clock")]
                    public static System.Drawing.Image DatastoreOutlineGrayClock(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_clock", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// This method's name, DatastoreOutlineGrayFlashFilledGreen, holds two colours.
                    /// The string keeps both in the same order: gray for the outline, then green
                    /// after flash_filled.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGrayFlashFilledGreen(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_flash_filled_green", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGrayFlashFilledGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // For example, DatastoreOutlineGrayFlashFilledGreen(32, mode) sends the
                        // name datastore_outline_gray_flash_filled_green, 32 and mode unchanged.
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_flash_filled_green", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_gray_flash_filled_green")]
                    public static System.Drawing.Image DatastoreOutlineGrayFlashFilledGreen(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_flash_filled_green", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The arrow picture's name is the previous picture's name with _arrow added.
                    /// Editing the shorter string by mistake would make both methods load the same
                    /// image.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGrayFlashFilledGreenArrow(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_flash_filled_green_arrow", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGrayFlashFilledGreenArrow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_flash_filled_green_arrow", size, scalingMode);
                    }

                    /// <summary>
                    /// The attribute here must carry the _arrow suffix. Without it, the attribute
                    /// would equal the one on the previous picture's enum overload.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("datastore_outline_gray_flash_filled_green_arrow")]
                    public static System.Drawing.Image DatastoreOutlineGrayFlashFilledGreenArrow(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_flash_filled_green_arrow", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The name datastore_outline_gray_flash_outline ends in outline, while its
                    /// neighbours end in filled_green. Only that tail tells the two apart.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGrayFlashOutline(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_flash_outline", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGrayFlashOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_flash_outline", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_gray_flash_outline")]
                    public static System.Drawing.Image DatastoreOutlineGrayFlashOutline(MiraToStandardResolutions standardResolution)
                    {
                        // With a member whose value is 48, this returns whatever GetGuiImage gives
                        // for datastore_outline_gray_flash_outline at 48 with
                        // NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_flash_outline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The one-argument call DatastoreOutlineGrayNew(20) binds here and passes 20
                    /// unchanged, not rounded to a standard resolution.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGrayNew(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_new", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGrayNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // This forwards the caller's mode. The one-parameter sibling above always
                        // sends NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_new", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_gray_new")]
                    public static System.Drawing.Image DatastoreOutlineGrayNew(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_new", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// This gray ruler picture has the same three overloads as the DatabaseRuler
                    /// group above, under a different literal.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGrayRuler(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_ruler", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGrayRuler(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_ruler", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_gray_ruler")]
                    public static System.Drawing.Image DatastoreOutlineGrayRuler(MiraToStandardResolutions standardResolution)
                    {
                        // The standard-resolution value and the fixed mode are the only inputs.
                        // Two calls with the same member produce identical GetGuiImage requests.
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_gray_ruler", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The green-outline family begins here. Each base action, such as change,
                    /// clock or delete, is followed by a variant whose name adds _pdo.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenAdd(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_add", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // A mode passed here reaches GetGuiImage as is. A value cast from an int
                        // outside the declared MiraToScalingModes members is not checked here
                        // either.
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_add", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_add")]
                    public static System.Drawing.Image DatastoreOutlineGreenAdd(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_add", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The change picture and the change_pdo picture that follows differ only in
                    /// that suffix. Each literal has to be checked against the method name above
                    /// it.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenChange(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_change", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenChange(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_change", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_change")]
                    public static System.Drawing.Image DatastoreOutlineGreenChange(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_change", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// DatastoreOutlineGreenChangePdo maps to datastore_outline_green_change_pdo.
                    /// The Pdo part of the name appears in lower case at the end of the string.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenChangePdo(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_change_pdo", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenChangePdo(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_change_pdo", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_change_pdo")]
                    public static System.Drawing.Image DatastoreOutlineGreenChangePdo(MiraToStandardResolutions standardResolution)
                    {
                        // The literal ends in _pdo. Dropping that suffix would make this enum
                        // overload return the plain change picture.
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_change_pdo", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The clock pictures follow the same layout. Defaulting to 16 happens at the
                    /// caller, so DatastoreOutlineGreenClock() compiles as
                    /// DatastoreOutlineGreenClock(16).
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenClock(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_clock", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenClock(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_clock", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_clock")]
                    public static System.Drawing.Image DatastoreOutlineGreenClock(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_clock", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The _pdo variant of the clock keeps the same defaults and mode as its base
                    /// picture. Only the name string changes.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenClockPdo(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_clock_pdo", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenClockPdo(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_clock_pdo", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_clock_pdo")]
                    public static System.Drawing.Image DatastoreOutlineGreenClockPdo(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_clock_pdo", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// For example, DatastoreOutlineGreenDelete(32) binds to this overload and
                    /// sends datastore_outline_green_delete, 32 and NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenDelete(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_delete", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenDelete(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_delete", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_delete")]
                    public static System.Drawing.Image DatastoreOutlineGreenDelete(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_delete", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// This delete_pdo picture sits beside the plain delete picture. Its three
                    /// bodies and its attribute must all carry the _pdo suffix.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenDeletePdo(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_delete_pdo", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenDeletePdo(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_delete_pdo", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_delete_pdo")]
                    public static System.Drawing.Image DatastoreOutlineGreenDeletePdo(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_delete_pdo", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The green and gray new pictures differ only in the colour word of the
                    /// literal: datastore_outline_green_new here and datastore_outline_gray_new
                    /// above.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenNew(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_new", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_new", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_new")]
                    public static System.Drawing.Image DatastoreOutlineGreenNew(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_new", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// Qdr is lowered to qdr in the literal, matching the pattern used by every
                    /// other name in this class.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenQdr(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_qdr", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenQdr(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_qdr", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_qdr")]
                    public static System.Drawing.Image DatastoreOutlineGreenQdr(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_qdr", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// Like the other _arrow names, this string is its base picture's name with
                    /// _arrow appended.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineGreenQdrArrow(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_qdr_arrow", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineGreenQdrArrow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_qdr_arrow", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_green_qdr_arrow")]
                    public static System.Drawing.Image DatastoreOutlineGreenQdrArrow(MiraToStandardResolutions standardResolution)
                    {
                        // The standard-resolution path sends no scaling mode of its own choosing.
                        // It always passes NearestAvailableSize, whatever the member's value.
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_green_qdr_arrow", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// Unlike the other outline pictures here, this orange picture has no action
                    /// word. Its string stops at datastore_outline_orange, and the orange variants
                    /// below extend it.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrange(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrange(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange")]
                    public static System.Drawing.Image DatastoreOutlineOrange(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The orange-outline pictures repeat the green family's actions with the
                    /// colour word changed. The method names and literals line up in the same way.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeAdd(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_add", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_add", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_add")]
                    public static System.Drawing.Image DatastoreOutlineOrangeAdd(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_add", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// For example, DatastoreOutlineOrangeChange(24, mode) sends
                    /// datastore_outline_orange_change, 24 and mode. The int overload with the same
                    /// 24 would send NearestAvailableSize instead.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeChange(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_change", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeChange(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_change", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_change")]
                    public static System.Drawing.Image DatastoreOutlineOrangeChange(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_change", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The _pdo variant follows the same suffix rule as the green family above.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeChangePdo(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_change_pdo", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeChangePdo(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_change_pdo", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_change_pdo")]
                    public static System.Drawing.Image DatastoreOutlineOrangeChangePdo(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_change_pdo", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// A size of 0 passed here is forwarded as 0. Whether that gives an image, an
                    /// error or something else depends on GetGuiImage.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeClock(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_clock", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeClock(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_clock", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_clock")]
                    public static System.Drawing.Image DatastoreOutlineOrangeClock(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_clock", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The orange clock is the only clock picture with an _arrow form, in
                    /// datastore_outline_orange_clock_arrow.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeClockArrow(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_clock_arrow", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeClockArrow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_clock_arrow", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_clock_arrow")]
                    public static System.Drawing.Image DatastoreOutlineOrangeClockArrow(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_clock_arrow", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// This delete picture is matched below by datastore_outline_orange_delete_pdo.
                    /// The two literals differ only in the suffix.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeDelete(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_delete", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeDelete(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_delete", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_delete")]
                    public static System.Drawing.Image DatastoreOutlineOrangeDelete(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_delete", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    public static System.Drawing.Image DatastoreOutlineOrangeDeletePdo(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_delete_pdo", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeDeletePdo(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_delete_pdo", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_delete_pdo")]
                    public static System.Drawing.Image DatastoreOutlineOrangeDeletePdo(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_delete_pdo", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// The diagnostic picture appears only in the orange family. Its literal is
                    /// datastore_outline_orange_diagnostic.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeDiagnostic(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_diagnostic", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeDiagnostic(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_diagnostic", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_diagnostic")]
                    public static System.Drawing.Image DatastoreOutlineOrangeDiagnostic(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_diagnostic", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// This picture is the gray flash_filled_green picture above with orange as the
                    /// outline colour. Its literal differs from that one only in that colour word.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeFlashFilledGreen(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_filled_green", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeFlashFilledGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_filled_green", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_flash_filled_green")]
                    public static System.Drawing.Image DatastoreOutlineOrangeFlashFilledGreen(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_filled_green", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// Adding _arrow makes this name distinct from the previous orange picture. All
                    /// four of its literals have to keep that suffix.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeFlashFilledGreenArrow(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_filled_green_arrow", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    public static System.Drawing.Image DatastoreOutlineOrangeFlashFilledGreenArrow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_filled_green_arrow", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("datastore_outline_orange_flash_filled_green_arrow")]
                    public static System.Drawing.Image DatastoreOutlineOrangeFlashFilledGreenArrow(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_filled_green_arrow", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                     
                    /// <summary>
                    /// With no argument this asks for 16 pixels. An explicit size, such as 32, is
                    /// passed through unchanged.
                    /// </summary>
                    public static System.Drawing.Image DatastoreOutlineOrangeFlashOutline(int size = 16)
                    {
                        // The literal ends in flash_outline, not flash_filled_green, and that tail
                        // alone separates this picture from the two orange flash pictures above.
                        return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_outline", size, MiraToScalingModes.NearestAvailableSize);
                    }
                }
            }
        }
    }
}
