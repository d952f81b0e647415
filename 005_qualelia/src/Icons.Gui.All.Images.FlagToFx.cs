/*
 * Maps named interface icons to picture lookups. Every public method here is a static one-line
 * wrapper that passes a fixed name string, a pixel size and a scaling mode to
 * AssemblyStreamHelper.GetGuiImage, then returns that Image unchanged. Each icon name has up to
 * three overloads: one takes a size that defaults to 16, one takes a size plus an explicit scaling
 * mode, and one takes a MiraToStandardResolutions value, which is cast to its integer and paired
 * with NearestAvailableSize. The nested static partial classes hold no fields, so calls are
 * independent and may come in any order. The IconFileNameIdentifier attribute on each
 * standard-resolution overload repeats the same name string that the method passes on.
 */
using System.Drawing;

namespace qualelia
{
    /// <summary>
    /// Icon file class for accessing icon files.
    /// </summary>
    public static partial class Icons
    {
        /// <summary>
        /// All GUI icons.
        /// </summary>
        public static partial class Gui
        {
            /// <summary>
            /// All GUI icons of each scaling mode.
            /// </summary>
            public static partial class All
            {
                /// <summary>
                /// All GUI icons with the given scaling mode.
                /// </summary>
                public static partial class Images
                {
                    /// <summary>
                    /// The attribute's argument and the first argument to GetGuiImage are the same
                    /// literal, and nothing here ties them together, so renaming an icon means
                    /// editing both. In this class the attribute sits on the standard-resolution
                    /// overload, one per icon name.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_france")]
                    public static System.Drawing.Image FlagFrance(MiraToStandardResolutions standardResolution)
                    {
                        // Casting the enum yields its underlying integer, and GetGuiImage receives
                        // that integer as the size. The scaling mode is fixed to
                        // NearestAvailableSize, so this overload gives the caller no way to pick
                        // another mode.
                        return AssemblyStreamHelper.GetGuiImage("flag_france", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Size defaults to 16, so FlagFranceBorder() sends ("flag_france_border", 16,
                    /// NearestAvailableSize). With one argument, such as 24, C# binds here and not
                    /// to the two-parameter overload, because it prefers the candidate that needs
                    /// no default filled in. Both overloads would send the same values anyway.
                    /// </summary>
                    public static System.Drawing.Image FlagFranceBorder(int size = 16)
                    {
                        // No range check happens here: a size of 0 or a negative size is forwarded
                        // exactly as given, and GetGuiImage alone decides what follows.
                        return AssemblyStreamHelper.GetGuiImage("flag_france_border", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Chosen only when a scaling mode is passed explicitly; for example,
                    /// FlagFranceBorder(48, mode) forwards 48 and that mode untouched.
                    /// </summary>
                    public static System.Drawing.Image FlagFranceBorder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_france_border", size, scalingMode);
                    }
                    /// <summary>
                    /// Passing an enum member binds here. Passing the literal 0 binds to the int
                    /// overload instead, because an int argument matches int exactly, even though 0
                    /// also converts implicitly to any enum type.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_france_border")]
                    public static System.Drawing.Image FlagFranceBorder(MiraToStandardResolutions standardResolution)
                    {
                        // Uses the same name string as the int overloads, so all three reach
                        // GetGuiImage with the same key and differ only in how size and mode are
                        // supplied.
                        return AssemblyStreamHelper.GetGuiImage("flag_france_border", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Worked call: FlagGermany(32) becomes GetGuiImage("flag_germany", 32,
                    /// NearestAvailableSize), and FlagGermany() becomes the same call with 16.
                    /// </summary>
                    public static System.Drawing.Image FlagGermany(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_germany", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The scalingMode argument is passed on without inspection, so any
                    /// MiraToScalingModes value reaches GetGuiImage, including one cast from an
                    /// arbitrary integer.
                    /// </summary>
                    public static System.Drawing.Image FlagGermany(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_germany", size, scalingMode);
                    }
                    /// <summary>
                    /// Size comes from (int)standardResolution, and the mode is always
                    /// NearestAvailableSize, whatever the caller might prefer.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_germany")]
                    public static System.Drawing.Image FlagGermany(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_germany", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// flag_germany_border is a key separate from flag_germany; the two methods
                    /// share only the call pattern, so changing one icon's string leaves the other
                    /// unaffected.
                    /// </summary>
                    public static System.Drawing.Image FlagGermanyBorder(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_germany_border", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The int parameter here has no default, so a call that supplies a mode must
                    /// also supply a size.
                    /// </summary>
                    public static System.Drawing.Image FlagGermanyBorder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_germany_border", size, scalingMode);
                    }
                    /// <summary>
                    /// The identifier string matches the name this overload forwards, keeping
                    /// attribute and lookup in step.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_germany_border")]
                    public static System.Drawing.Image FlagGermanyBorder(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_germany_border", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Each call goes straight to GetGuiImage, and no field here caches the result.
                    /// Two calls with the same arguments therefore make two separate requests, and
                    /// each returns whatever GetGuiImage returns that time.
                    /// </summary>
                    public static System.Drawing.Image FlagItaly(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_italy", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// With arguments (16, NearestAvailableSize) this produces the same request as
                    /// FlagItaly() or FlagItaly(16).
                    /// </summary>
                    public static System.Drawing.Image FlagItaly(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_italy", size, scalingMode);
                    }
                    /// <summary>
                    /// Only the enum's numeric value survives the cast; the member's name is not
                    /// passed on, so two members with equal underlying values would produce
                    /// identical requests.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_italy")]
                    public static System.Drawing.Image FlagItaly(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_italy", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The default of 16 is a compile-time constant that C# copies into each call
                    /// site. Callers compiled against this assembly keep sending 16 after this
                    /// default is edited, until they are rebuilt.
                    /// </summary>
                    public static System.Drawing.Image FlagItalyBorder(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_italy_border", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Arguments go to GetGuiImage in the order name, size, mode, the same order
                    /// every wrapper here uses.
                    /// </summary>
                    public static System.Drawing.Image FlagItalyBorder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_italy_border", size, scalingMode);
                    }
                    /// <summary>
                    /// The attribute string and the forwarded name are both flag_italy_border; a
                    /// mismatch would compile without warning.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_italy_border")]
                    public static System.Drawing.Image FlagItalyBorder(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_italy_border", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Example: FlagJapan(20) forwards 20 with NearestAvailableSize, while
                    /// FlagJapan(20, mode) forwards 20 with the chosen mode.
                    /// </summary>
                    public static System.Drawing.Image FlagJapan(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_japan", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Mode is the only value that differs from the one-parameter overload; the key
                    /// and size flow through the same way.
                    /// </summary>
                    public static System.Drawing.Image FlagJapan(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_japan", size, scalingMode);
                    }
                    /// <summary>
                    /// The enum parameter type keeps this overload apart from the int ones, so the
                    /// compiler's overload resolution picks it; no runtime check is involved.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_japan")]
                    public static System.Drawing.Image FlagJapan(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_japan", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The method holds no state, so calls from several threads share nothing
                    /// through the wrapper itself.
                    /// </summary>
                    public static System.Drawing.Image FlagJapanBorder(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_japan_border", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// A caller that already holds a size and a mode can use this overload for any
                    /// icon in the class without branching on the mode.
                    /// </summary>
                    public static System.Drawing.Image FlagJapanBorder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_japan_border", size, scalingMode);
                    }
                    /// <summary>
                    /// The integer behind the enum member is used as the pixel size exactly as
                    /// declared; nothing here rounds or clamps it.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_japan_border")]
                    public static System.Drawing.Image FlagJapanBorder(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_japan_border", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// flag_remove follows the same three-overload pattern as the country flags;
                    /// FlagRemove() requests size 16 with NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FlagRemove(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_remove", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// For example, FlagRemove(64, mode) forwards 64 and mode, and no other
                    /// argument is added or changed.
                    /// </summary>
                    public static System.Drawing.Image FlagRemove(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_remove", size, scalingMode);
                    }
                    /// <summary>
                    /// The key here is flag_remove; it must stay identical in the attribute and in
                    /// the call below.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_remove")]
                    public static System.Drawing.Image FlagRemove(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_remove", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FlagRussia(12) sends ("flag_russia", 12, NearestAvailableSize); the
                    /// requested size is never rewritten here, even when it is odd or small.
                    /// </summary>
                    public static System.Drawing.Image FlagRussia(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_russia", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Explicit-mode variant; it is reached only when two arguments are given,
                    /// since the one-argument form binds to the overload above.
                    /// </summary>
                    public static System.Drawing.Image FlagRussia(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_russia", size, scalingMode);
                    }
                    /// <summary>
                    /// Standard-resolution variant of flag_russia; the mode is fixed, not chosen by
                    /// the caller.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_russia")]
                    public static System.Drawing.Image FlagRussia(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_russia", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Border and plain variants use separate name strings, flag_russia_border
                    /// versus flag_russia, and nothing here derives one from the other.
                    /// </summary>
                    public static System.Drawing.Image FlagRussiaBorder(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_russia_border", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The mode goes through unchanged; any difference between modes is decided
                    /// inside GetGuiImage.
                    /// </summary>
                    public static System.Drawing.Image FlagRussiaBorder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_russia_border", size, scalingMode);
                    }
                    /// <summary>
                    /// Keep this attribute string equal to the literal in the return statement; any
                    /// tooling that reads the attribute sees only this string.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_russia_border")]
                    public static System.Drawing.Image FlagRussiaBorder(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_russia_border", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FlagSpain() and FlagSpain(16) send the same request; the first relies on the
                    /// default, the second supplies it.
                    /// </summary>
                    public static System.Drawing.Image FlagSpain(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_spain", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// With size 0 and any mode, both values are still forwarded as given, since no
                    /// guard exists in this wrapper.
                    /// </summary>
                    public static System.Drawing.Image FlagSpain(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_spain", size, scalingMode);
                    }
                    /// <summary>
                    /// The enum cast is explicit because C# has no implicit conversion from an enum
                    /// to int.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_spain")]
                    public static System.Drawing.Image FlagSpain(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_spain", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// flag_spain_border default request: ("flag_spain_border", 16,
                    /// NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image FlagSpainBorder(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_spain_border", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The scalingMode default on this overload equals the mode that the
                    /// one-parameter overload passes.
                    /// </summary>
                    public static System.Drawing.Image FlagSpainBorder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_spain_border", size, scalingMode);
                    }
                    /// <summary>
                    /// The standard-resolution path for flag_spain_border; the size comes from the
                    /// enum's integer value.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_spain_border")]
                    public static System.Drawing.Image FlagSpainBorder(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_spain_border", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FlagUsa(40) sends ("flag_usa", 40, NearestAvailableSize). A size larger than
                    /// any stored picture is passed through just the same, and handling it is left
                    /// to GetGuiImage.
                    /// </summary>
                    public static System.Drawing.Image FlagUsa(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_usa", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The explicit-mode overload of flag_usa; it adds no logic beyond forwarding
                    /// the caller's two values.
                    /// </summary>
                    public static System.Drawing.Image FlagUsa(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_usa", size, scalingMode);
                    }
                    /// <summary>
                    /// The attribute names flag_usa, matching the literal the method sends.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_usa")]
                    public static System.Drawing.Image FlagUsa(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_usa", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The border variant of the USA flag, keyed by flag_usa_border, with the usual
                    /// default of 16.
                    /// </summary>
                    public static System.Drawing.Image FlagUsaBorder(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_usa_border", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Forwards both caller values; a mode value outside the enum's declared
                    /// members is not rejected here.
                    /// </summary>
                    public static System.Drawing.Image FlagUsaBorder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_usa_border", size, scalingMode);
                    }
                    /// <summary>
                    /// Enum-based access to flag_usa_border, with the mode fixed to
                    /// NearestAvailableSize.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flag_usa_border")]
                    public static System.Drawing.Image FlagUsaBorder(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flag_usa_border", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The flash icons come in several colours, each a separate key;
                    /// FlashFilledBlue() requests flash_filled_blue at 16.
                    /// </summary>
                    public static System.Drawing.Image FlashFilledBlue(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_blue", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Example: FlashFilledBlue(32, mode) forwards 32 and the caller's mode for
                    /// flash_filled_blue.
                    /// </summary>
                    public static System.Drawing.Image FlashFilledBlue(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_blue", size, scalingMode);
                    }
                    /// <summary>
                    /// The attribute string is flash_filled_blue; keep it aligned with the
                    /// forwarded name.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_blue")]
                    public static System.Drawing.Image FlashFilledBlue(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_blue", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Colour lives only in the key string: flash_filled_gray and flash_filled_blue
                    /// differ in nothing else at this level.
                    /// </summary>
                    public static System.Drawing.Image FlashFilledGray(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_gray", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Same forwarding as the other explicit-mode overloads, with key
                    /// flash_filled_gray.
                    /// </summary>
                    public static System.Drawing.Image FlashFilledGray(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_gray", size, scalingMode);
                    }
                    /// <summary>
                    /// The standard-resolution overload for flash_filled_gray, size taken from the
                    /// enum value.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_gray")]
                    public static System.Drawing.Image FlashFilledGray(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_gray", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FlashFilledGreen(24) sends ("flash_filled_green", 24, NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image FlashFilledGreen(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_green", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Mode and size are passed on as received; nothing clamps or validates them
                    /// here.
                    /// </summary>
                    public static System.Drawing.Image FlashFilledGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_green", size, scalingMode);
                    }
                    /// <summary>
                    /// Identifier and forwarded key are both flash_filled_green.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_green")]
                    public static System.Drawing.Image FlashFilledGreen(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_green", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// flash_filled_green_new is a key of its own, not a variant chosen by a flag
                    /// on flash_filled_green, so the two methods never share a request.
                    /// </summary>
                    public static System.Drawing.Image FlashFilledGreenNew(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_green_new", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Explicit-mode access to flash_filled_green_new.
                    /// </summary>
                    public static System.Drawing.Image FlashFilledGreenNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_green_new", size, scalingMode);
                    }
                    /// <summary>
                    /// The attribute value matches the full key, including its _new suffix.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_green_new")]
                    public static System.Drawing.Image FlashFilledGreenNew(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_green_new", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FlashFilledOrange() requests flash_filled_orange at size 16 with
                    /// NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FlashFilledOrange(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_orange", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// It forwards (flash_filled_orange, size, scalingMode) without change.
                    /// </summary>
                    public static System.Drawing.Image FlashFilledOrange(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_orange", size, scalingMode);
                    }
                    /// <summary>
                    /// Enum-based overload; its fixed mode matches the default used by the
                    /// size-only overload.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_filled_orange")]
                    public static System.Drawing.Image FlashFilledOrange(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_filled_orange", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FlashOutline(18) sends ("flash_outline", 18, NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image FlashOutline(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_outline", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Mode chosen by the caller, key fixed to flash_outline.
                    /// </summary>
                    public static System.Drawing.Image FlashOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_outline", size, scalingMode);
                    }
                    /// <summary>
                    /// Attribute and forwarded key are both flash_outline.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_outline")]
                    public static System.Drawing.Image FlashOutline(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_outline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// flash_outline_new is a separate key from flash_outline; both follow the same
                    /// default of 16.
                    /// </summary>
                    public static System.Drawing.Image FlashOutlineNew(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_outline_new", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Forwards size and mode for flash_outline_new.
                    /// </summary>
                    public static System.Drawing.Image FlashOutlineNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_outline_new", size, scalingMode);
                    }
                    /// <summary>
                    /// Keep this string equal to the return statement's literal, flash_outline_new.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flash_outline_new")]
                    public static System.Drawing.Image FlashOutlineNew(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flash_outline_new", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FlipMirrorView() requests flip_mirror_view at 16; a request for 32 sends 32
                    /// unchanged.
                    /// </summary>
                    public static System.Drawing.Image FlipMirrorView(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flip_mirror_view", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Explicit-mode overload for flip_mirror_view; both arguments pass straight
                    /// through.
                    /// </summary>
                    public static System.Drawing.Image FlipMirrorView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flip_mirror_view", size, scalingMode);
                    }
                    /// <summary>
                    /// The standard-resolution overload for flip_mirror_view.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("flip_mirror_view")]
                    public static System.Drawing.Image FlipMirrorView(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("flip_mirror_view", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The folder icons start here; FolderAdd(16) and FolderAdd() make the
                    /// identical request for folder_add.
                    /// </summary>
                    public static System.Drawing.Image FolderAdd(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_add", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Forwards the caller's size and mode for folder_add.
                    /// </summary>
                    public static System.Drawing.Image FolderAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_add", size, scalingMode);
                    }
                    /// <summary>
                    /// The attribute and the call both use folder_add.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_add")]
                    public static System.Drawing.Image FolderAdd(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_add", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderBlue(48) sends ("folder_blue", 48, NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image FolderBlue(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_blue", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Explicit-mode variant for folder_blue, passed through untouched.
                    /// </summary>
                    public static System.Drawing.Image FolderBlue(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_blue", size, scalingMode);
                    }
                    /// <summary>
                    /// Enum-based access to folder_blue; the mode cannot be changed through this
                    /// overload.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_blue")]
                    public static System.Drawing.Image FolderBlue(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_blue", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The folder_browse default request uses size 16 and NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FolderBrowse(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_browse", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Two-argument form for folder_browse; a negative size passes through as it
                    /// does everywhere here.
                    /// </summary>
                    public static System.Drawing.Image FolderBrowse(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_browse", size, scalingMode);
                    }
                    /// <summary>
                    /// The identifier matches the forwarded key folder_browse.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_browse")]
                    public static System.Drawing.Image FolderBrowse(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_browse", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderClosed() requests folder_closed at 16.
                    /// </summary>
                    public static System.Drawing.Image FolderClosed(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_closed", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Caller-selected mode for folder_closed, forwarded as is.
                    /// </summary>
                    public static System.Drawing.Image FolderClosed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_closed", size, scalingMode);
                    }
                    /// <summary>
                    /// Attribute string folder_closed, equal to the literal below.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_closed")]
                    public static System.Drawing.Image FolderClosed(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_closed", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// folder_closed_function is its own key and does not combine folder_closed
                    /// with anything at run time.
                    /// </summary>
                    public static System.Drawing.Image FolderClosedFunction(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_closed_function", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Forwards size and mode for folder_closed_function.
                    /// </summary>
                    public static System.Drawing.Image FolderClosedFunction(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_closed_function", size, scalingMode);
                    }
                    /// <summary>
                    /// The standard-resolution overload; its key keeps the full
                    /// folder_closed_function string.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_closed_function")]
                    public static System.Drawing.Image FolderClosedFunction(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_closed_function", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderGray(20) sends ("folder_gray", 20, NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image FolderGray(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_gray", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Explicit-mode overload for folder_gray.
                    /// </summary>
                    public static System.Drawing.Image FolderGray(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_gray", size, scalingMode);
                    }
                    /// <summary>
                    /// The attribute and the forwarded name agree on folder_gray.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_gray")]
                    public static System.Drawing.Image FolderGray(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_gray", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderNew() requests folder_new at the default size of 16.
                    /// </summary>
                    public static System.Drawing.Image FolderNew(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_new", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Both caller values reach GetGuiImage for folder_new unchanged.
                    /// </summary>
                    public static System.Drawing.Image FolderNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_new", size, scalingMode);
                    }
                    /// <summary>
                    /// Enum-based overload for folder_new, with the mode fixed.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_new")]
                    public static System.Drawing.Image FolderNew(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_new", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderOpen(16, NearestAvailableSize) and FolderOpen() yield the same call
                    /// for folder_open.
                    /// </summary>
                    public static System.Drawing.Image FolderOpen(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Forwards the caller's mode for folder_open.
                    /// </summary>
                    public static System.Drawing.Image FolderOpen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open", size, scalingMode);
                    }
                    /// <summary>
                    /// Identifier string folder_open, matching the call.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open")]
                    public static System.Drawing.Image FolderOpen(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// folder_open_backup is a key distinct from folder_open; the shared prefix has
                    /// no meaning in this code.
                    /// </summary>
                    public static System.Drawing.Image FolderOpenBackup(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_backup", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Explicit-mode forwarding for folder_open_backup.
                    /// </summary>
                    public static System.Drawing.Image FolderOpenBackup(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_backup", size, scalingMode);
                    }
                    /// <summary>
                    /// The attribute must keep the complete key, folder_open_backup.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_backup")]
                    public static System.Drawing.Image FolderOpenBackup(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_backup", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderOpenFunction(28) sends ("folder_open_function", 28,
                    /// NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image FolderOpenFunction(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_function", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Size and mode pass through for folder_open_function.
                    /// </summary>
                    public static System.Drawing.Image FolderOpenFunction(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_function", size, scalingMode);
                    }
                    /// <summary>
                    /// The standard-resolution overload, keyed by folder_open_function.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_function")]
                    public static System.Drawing.Image FolderOpenFunction(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_function", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderOpenMove() requests folder_open_move at 16.
                    /// </summary>
                    public static System.Drawing.Image FolderOpenMove(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_move", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Forwards both values for folder_open_move without inspection.
                    /// </summary>
                    public static System.Drawing.Image FolderOpenMove(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_move", size, scalingMode);
                    }
                    /// <summary>
                    /// The attribute and the call share folder_open_move.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_move")]
                    public static System.Drawing.Image FolderOpenMove(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_move", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderOpenSimulation(36) sends 36 with NearestAvailableSize under the key
                    /// folder_open_simulation.
                    /// </summary>
                    public static System.Drawing.Image FolderOpenSimulation(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_simulation", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Explicit-mode overload for folder_open_simulation.
                    /// </summary>
                    public static System.Drawing.Image FolderOpenSimulation(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_simulation", size, scalingMode);
                    }
                    /// <summary>
                    /// Enum-based access; the integer value of the member becomes the size.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_simulation")]
                    public static System.Drawing.Image FolderOpenSimulation(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_simulation", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// The folder_open_test default request is size 16 with NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image FolderOpenTest(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_test", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Forwards size and mode for folder_open_test.
                    /// </summary>
                    public static System.Drawing.Image FolderOpenTest(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_test", size, scalingMode);
                    }
                    /// <summary>
                    /// Attribute string folder_open_test, identical to the forwarded key.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_open_test")]
                    public static System.Drawing.Image FolderOpenTest(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_open_test", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderRemove() requests folder_remove at 16.
                    /// </summary>
                    public static System.Drawing.Image FolderRemove(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_remove", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Caller-chosen mode for folder_remove, forwarded unchanged.
                    /// </summary>
                    public static System.Drawing.Image FolderRemove(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_remove", size, scalingMode);
                    }
                    /// <summary>
                    /// The standard-resolution overload for folder_remove.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_remove")]
                    public static System.Drawing.Image FolderRemove(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_remove", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderSearch(22) sends ("folder_search", 22, NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image FolderSearch(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_search", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Explicit-mode forwarding for folder_search.
                    /// </summary>
                    public static System.Drawing.Image FolderSearch(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_search", size, scalingMode);
                    }
                    /// <summary>
                    /// Identifier and key are both folder_search.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_search")]
                    public static System.Drawing.Image FolderSearch(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_search", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// FolderUp() requests folder_up at the default 16.
                    /// </summary>
                    public static System.Drawing.Image FolderUp(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_up", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Both arguments go to GetGuiImage for folder_up unchanged.
                    /// </summary>
                    public static System.Drawing.Image FolderUp(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_up", size, scalingMode);
                    }
                    /// <summary>
                    /// Enum-based overload for folder_up, with the mode fixed to
                    /// NearestAvailableSize.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("folder_up")]
                    public static System.Drawing.Image FolderUp(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("folder_up", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Fx has a size-only overload and a size-plus-mode overload; Fx() sends ("fx",
                    /// 16, NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image Fx(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("fx", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Fx(24, mode) forwards 24 and mode; Fx(24) alone binds to the overload above
                    /// and sends NearestAvailableSize.
                    /// </summary>
                    public static System.Drawing.Image Fx(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("fx", size, scalingMode);
                    }
                }
            }
        }
    }
}
