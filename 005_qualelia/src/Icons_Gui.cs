/*
 * Turns fixed icon keys into System.Drawing.Image objects: each static method passes a lowercase
 * underscore key and a pixel size to AssemblyStreamHelper.GetGuiImage and returns its result
 * unchanged. Most icons get three overloads: an int size defaulting to 16 with
 * NearestAvailableSize scaling, an int size with a chosen scaling mode, and a
 * MiraToStandardResolutions value cast to int, the last tagged with an IconFileNameIdentifier
 * attribute repeating the key. Fx has only the enum form and HdTimePeriodPdo only the int forms.
 * The methods keep no state and never call one another, so call order does not matter.
 */
using System.Drawing;
using qualelia.Attributes;

namespace qualelia 
{
    public static partial class Icons {

        public static partial class Gui {
    
    
            public static partial class All {
                // nested scope required otherwise member names confuse the compiler because the
                // nested classes share names with the current enclosing scope.
                public static partial class Images {



                    #region public class Fx
                    
                    /// <summary>
                    /// Fx is offered only through MiraToStandardResolutions, so it cannot be asked
                    /// for a scaling mode. The only int that converts implicitly to an enum is the
                    /// constant 0, so Fx(0) compiles and forwards size 0, while Fx(16) is a compile
                    /// error.
                    /// </summary>
                    [IconFileNameIdentifier("fx")]
                    public static Image Fx  
                        (MiraToStandardResolutions standardResolution) {

                        // The key "fx" here and in the attribute above are spelled alike; keep
                        // them identical, as each tagged method in this file does.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx", (int)standardResolution);
                    }
                    #endregion // public class Fx


                    #region public class FxBoxed
                    
                    /// <summary>
                    /// A call such as FxBoxed(32) matches both int overloads. C# picks this one
                    /// because it needs no default filled in, while the other would need
                    /// scalingMode's default. Both end in the same GetGuiImage call, so the choice
                    /// does not change the result.
                    /// </summary>
                    public static Image FxBoxed(int size = 16) {
                     
                        // Worked example: FxBoxed() uses the default and calls
                        // GetGuiImage("fx_boxed", 16, NearestAvailableSize), and FxBoxed(24) calls
                        // it with 24. The size is forwarded unchecked, so zero or negative values
                        // reach GetGuiImage as given.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_boxed", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>
                    /// Chosen when a scaling mode is passed, as in FxBoxed(32, mode), or with named
                    /// arguments such as FxBoxed(size: 32, scalingMode: mode). FxBoxed(scalingMode:
                    /// mode) alone does not compile, because size has no default in this overload.
                    /// </summary>
                    public static Image FxBoxed  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // scalingMode is passed through untouched; no MiraToScalingModes value is
                        // interpreted in this class.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_boxed", size, scalingMode);
                    }

                    /// <summary>
                    /// The attribute argument equals the key used in every FxBoxed overload, so
                    /// renaming this icon means changing all four "fx_boxed" strings together.
                    /// </summary>
                    [IconFileNameIdentifier("fx_boxed")]
                    public static Image FxBoxed  
                        (MiraToStandardResolutions standardResolution) {

                        // The enum's numeric value is passed on as the pixel size, so each
                        // MiraToStandardResolutions member must hold the pixel size it stands
                        // for. No scaling mode is passed here, so GetGuiImage's two-argument form
                        // decides how the image is sized.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_boxed", (int)standardResolution);
                    }
                    #endregion // public class FxBoxed


                    #region public class FxBoxedFilledOrange
                    
                    /// <summary>
                    /// The method name is the key in PascalCase with underscores dropped:
                    /// "fx_boxed_filled_orange" becomes FxBoxedFilledOrange. Every icon in this
                    /// file follows that mapping, which lets a maintainer find the key from a call
                    /// site.
                    /// </summary>
                    public static Image FxBoxedFilledOrange(int size = 16) {
                     
                        // The default 16 is a C# optional parameter and is compiled into each call
                        // site, so callers in other assemblies keep the old value until they are
                        // rebuilt if it is changed here.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_boxed_filled_orange", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>
                    /// Passing NearestAvailableSize explicitly to this overload produces exactly
                    /// the same call as the one-argument overload above.
                    /// </summary>
                    public static Image FxBoxedFilledOrange  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Forwards key, size and mode in that order; this three-argument form of
                        // GetGuiImage is the one both int overloads use.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_boxed_filled_orange", size, scalingMode);
                    }

                    /// <summary>
                    /// Of the three FxBoxedFilledOrange overloads only this one carries
                    /// IconFileNameIdentifier, the same arrangement as each other tagged icon in
                    /// this file.
                    /// </summary>
                    [IconFileNameIdentifier("fx_boxed_filled_orange")]
                    public static Image FxBoxedFilledOrange  
                        (MiraToStandardResolutions standardResolution) {

                        // An enum variable can hold a value with no named member, and the cast
                        // passes it on unchanged, so (MiraToStandardResolutions)20 would request
                        // size 20.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_boxed_filled_orange", (int)standardResolution);
                    }
                    #endregion // public class FxBoxedFilledOrange


                    #region public class FxFilledOrange
                    
                    /// <summary>
                    /// FxFilledOrange differs from FxBoxedFilledOrange only by its key; the two
                    /// share no code path other than GetGuiImage.
                    /// </summary>
                    public static Image FxFilledOrange(int size = 16) {
                     
                        // Worked example: FxFilledOrange(32) resolves to this overload and
                        // requests "fx_filled_orange" at 32 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_filled_orange", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>
                    /// A call with two positional arguments can bind only here, since neither other
                    /// overload takes two parameters.
                    /// </summary>
                    public static Image FxFilledOrange  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Nothing between the caller and GetGuiImage changes the mode, so the
                        // caller's MiraToScalingModes choice is exactly what GetGuiImage receives.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_filled_orange", size, scalingMode);
                    }

                    /// <summary>
                    /// Even FxFilledOrange(0) binds to an int overload, because the identity
                    /// conversion to int beats the constant-0 conversion to the enum; reaching this
                    /// overload needs a MiraToStandardResolutions argument.
                    /// </summary>
                    [IconFileNameIdentifier("fx_filled_orange")]
                    public static Image FxFilledOrange  
                        (MiraToStandardResolutions standardResolution) {

                        // Sizing on this path is left to GetGuiImage's two-argument form, so a
                        // change there affects every standard-resolution overload in this file at
                        // once.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_filled_orange", (int)standardResolution);
                    }
                    #endregion // public class FxFilledOrange


                    #region public class FxScript
                    
                    /// <summary>
                    /// No field in this class holds an image: each call goes to GetGuiImage afresh,
                    /// and whether results are reused is decided inside AssemblyStreamHelper.
                    /// </summary>
                    public static Image FxScript(int size = 16) {
                     
                        // FxScript() with no arguments can match only this overload, since the
                        // other int overload requires size.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_script", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>
                    /// Supply a MiraToScalingModes value to override the NearestAvailableSize
                    /// default; omitting it repeats the one-argument form's behaviour.
                    /// </summary>
                    public static Image FxScript  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Worked example: FxScript(48, mode) calls GetGuiImage("fx_script", 48,
                        // mode).
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_script", size, scalingMode);
                    }

                    /// <summary>
                    /// The attribute key "fx_script" matches the string in both int overloads'
                    /// calls.
                    /// </summary>
                    [IconFileNameIdentifier("fx_script")]
                    public static Image FxScript  
                        (MiraToStandardResolutions standardResolution) {

                        // Same cast-and-forward body as the other standard-resolution overloads;
                        // only the key differs.
                        return AssemblyStreamHelper.GetGuiImage
                            ("fx_script", (int)standardResolution);
                    }
                    #endregion // public class FxScript


                    #region public class Gauge
                    
                    /// <summary>
                    /// Gauge opens a run of gauge_ keys that differ only by suffix, so dropping a
                    /// suffix, for example turning "gauge_linear_scale" into "gauge_linear",
                    /// silently requests a neighbouring icon's key.
                    /// </summary>
                    public static Image Gauge(int size = 16) {
                     
                        // Requests "gauge" at the given size, 16 by default, with
                        // NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>
                    /// Under C#'s overload rules a one-argument call always prefers the overload
                    /// above, so ordinary calls never fall back on this scalingMode default; it
                    /// only matters when scalingMode is supplied.
                    /// </summary>
                    public static Image Gauge  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Size and mode are forwarded without any range check.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged with the same key "gauge" that its int overloads pass.
                    /// </summary>
                    [IconFileNameIdentifier("gauge")]
                    public static Image Gauge  
                        (MiraToStandardResolutions standardResolution) {

                        // Example: a MiraToStandardResolutions member whose value is 32 produces
                        // GetGuiImage("gauge", 32).
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge", (int)standardResolution);
                    }
                    #endregion // public class Gauge


                    #region public class GaugeCircrange
                    
                    /// <summary>
                    /// The key "gauge_circrange" keeps "circrange" as one word, so the name is
                    /// GaugeCircrange rather than GaugeCircRange; the mapping capitalises only
                    /// after underscores.
                    /// </summary>
                    public static Image GaugeCircrange(int size = 16) {
                     
                        // GaugeCircrange() requests "gauge_circrange" at 16 with
                        // NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circrange", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>
                    /// Two-argument form; size and mode go to GetGuiImage in the order its
                    /// three-argument form takes them.
                    /// </summary>
                    public static Image GaugeCircrange  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circrange", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute key and call key are both "gauge_circrange".
                    /// </summary>
                    [IconFileNameIdentifier("gauge_circrange")]
                    public static Image GaugeCircrange  
                        (MiraToStandardResolutions standardResolution) {

                        // Passes the enum's value as the size and no mode.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circrange", (int)standardResolution);
                    }
                    #endregion // public class GaugeCircrange


                    #region public class GaugeCircular
                    
                    /// <summary>
                    /// GaugeCircular, GaugeCircularScale and GaugeCircularTwice share the prefix
                    /// "gauge_circular"; only the suffix in each string tells their images apart.
                    /// </summary>
                    public static Image GaugeCircular(int size = 16) {
                     
                        // Worked example: GaugeCircular(20) requests "gauge_circular" at 20 with
                        // NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circular", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>
                    /// GaugeCircular(20, NearestAvailableSize) makes exactly the same GetGuiImage
                    /// call as GaugeCircular(20).
                    /// </summary>
                    public static Image GaugeCircular  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circular", size, scalingMode);
                    }

                    /// <summary>
                    /// The attribute repeats "gauge_circular" and not the longer keys of its
                    /// siblings.
                    /// </summary>
                    [IconFileNameIdentifier("gauge_circular")]
                    public static Image GaugeCircular  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circular", (int)standardResolution);
                    }
                    #endregion // public class GaugeCircular


                    #region public class GaugeCircularScale
                    
                    /// <summary>
                    /// Returns whatever GetGuiImage gives for "gauge_circular_scale"; no null check
                    /// or fallback image is applied here.
                    /// </summary>
                    public static Image GaugeCircularScale(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circular_scale", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>
                    /// The mode default here matches the one-argument overload, so both int forms
                    /// agree when no mode is given.
                    /// </summary>
                    public static Image GaugeCircularScale  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circular_scale", size, scalingMode);
                    }

                    /// <summary>
                    /// Keeps the same key as the int overloads of GaugeCircularScale.
                    /// </summary>
                    [IconFileNameIdentifier("gauge_circular_scale")]
                    public static Image GaugeCircularScale  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circular_scale", (int)standardResolution);
                    }
                    #endregion // public class GaugeCircularScale


                    #region public class GaugeCircularTwice
                    
                    /// <summary>
                    /// "Twice" in the name maps to the "_twice" suffix of the key.
                    /// </summary>
                    public static Image GaugeCircularTwice(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circular_twice", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GaugeCircularTwice  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // A size of 0 or below is passed through as given.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circular_twice", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged with "gauge_circular_twice", the same string both int overloads use.
                    /// </summary>
                    [IconFileNameIdentifier("gauge_circular_twice")]
                    public static Image GaugeCircularTwice  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_circular_twice", (int)standardResolution);
                    }
                    #endregion // public class GaugeCircularTwice


                    #region public class GaugeLinear
                    
                    /// <summary>
                    /// The gauge_linear keys mirror the gauge_circular ones, with "_scale" and
                    /// "_twice" suffixes, and add "gauge_linear_pointer", which has no circular
                    /// counterpart here.
                    /// </summary>
                    public static Image GaugeLinear(int size = 16) {
                     
                        // Worked example: GaugeLinear(64) requests "gauge_linear" at 64 with
                        // NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GaugeLinear  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Forwards the caller's mode unchanged.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute key equals the call key "gauge_linear".
                    /// </summary>
                    [IconFileNameIdentifier("gauge_linear")]
                    public static Image GaugeLinear  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear", (int)standardResolution);
                    }
                    #endregion // public class GaugeLinear


                    #region public class GaugeLinearPointer
                    
                    /// <summary>
                    /// GaugeLinearPointer and GaugePointer use different keys,
                    /// "gauge_linear_pointer" and "gauge_pointer", so they request separate images.
                    /// </summary>
                    public static Image GaugeLinearPointer(int size = 16) {
                     
                        // Default size 16 applies when the argument is omitted.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear_pointer", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GaugeLinearPointer  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Worked example: GaugeLinearPointer(16, mode) calls
                        // GetGuiImage("gauge_linear_pointer", 16, mode).
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear_pointer", size, scalingMode);
                    }

                    /// <summary>
                    /// Only this GaugeLinearPointer overload carries the attribute.
                    /// </summary>
                    [IconFileNameIdentifier("gauge_linear_pointer")]
                    public static Image GaugeLinearPointer  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear_pointer", (int)standardResolution);
                    }
                    #endregion // public class GaugeLinearPointer


                    #region public class GaugeLinearScale
                    
                    /// <summary>
                    /// Linear counterpart of GaugeCircularScale; the two keys differ only in
                    /// "linear" versus "circular".
                    /// </summary>
                    public static Image GaugeLinearScale(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear_scale", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GaugeLinearScale  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Size and mode reach GetGuiImage as given.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear_scale", size, scalingMode);
                    }

                    /// <summary>
                    /// The attribute repeats "gauge_linear_scale".
                    /// </summary>
                    [IconFileNameIdentifier("gauge_linear_scale")]
                    public static Image GaugeLinearScale  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear_scale", (int)standardResolution);
                    }
                    #endregion // public class GaugeLinearScale


                    #region public class GaugeLinearTwice
                    
                    /// <summary>
                    /// Linear counterpart of GaugeCircularTwice, requesting "gauge_linear_twice".
                    /// </summary>
                    public static Image GaugeLinearTwice(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear_twice", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GaugeLinearTwice  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // No validation happens before the call; any int size is accepted.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear_twice", size, scalingMode);
                    }

                    [IconFileNameIdentifier("gauge_linear_twice")]
                    public static Image GaugeLinearTwice  
                        (MiraToStandardResolutions standardResolution) {

                        // Enum value cast to int, no scaling mode passed.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linear_twice", (int)standardResolution);
                    }
                    #endregion // public class GaugeLinearTwice


                    #region public class GaugeLinrange
                    
                    /// <summary>
                    /// "gauge_linrange" mirrors "gauge_circrange", again with the second word kept
                    /// whole, giving GaugeLinrange.
                    /// </summary>
                    public static Image GaugeLinrange(int size = 16) {
                     
                        // GaugeLinrange() requests size 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linrange", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GaugeLinrange  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linrange", size, scalingMode);
                    }

                    /// <summary>
                    /// Same key string as the int overloads.
                    /// </summary>
                    [IconFileNameIdentifier("gauge_linrange")]
                    public static Image GaugeLinrange  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_linrange", (int)standardResolution);
                    }
                    #endregion // public class GaugeLinrange


                    #region public class GaugeNumindics
                    
                    /// <summary>
                    /// GaugeNumindics and GaugeNumindic differ only by the trailing "s" in their
                    /// keys; dropping it requests the other icon.
                    /// </summary>
                    public static Image GaugeNumindics(int size = 16) {
                     
                        // Worked example: GaugeNumindics(32) calls GetGuiImage("gauge_numindics",
                        // 32, NearestAvailableSize).
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_numindics", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GaugeNumindics  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_numindics", size, scalingMode);
                    }

                    /// <summary>
                    /// The attribute keeps the trailing "s", matching this region's calls.
                    /// </summary>
                    [IconFileNameIdentifier("gauge_numindics")]
                    public static Image GaugeNumindics  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_numindics", (int)standardResolution);
                    }
                    #endregion // public class GaugeNumindics


                    #region public class GaugeNumindic
                    
                    /// <summary>
                    /// Key "gauge_numindic" is the shorter of the two numindic keys.
                    /// </summary>
                    public static Image GaugeNumindic(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_numindic", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GaugeNumindic  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Forwards size and mode without change.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_numindic", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute key matches "gauge_numindic" exactly, with no trailing "s".
                    /// </summary>
                    [IconFileNameIdentifier("gauge_numindic")]
                    public static Image GaugeNumindic  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_numindic", (int)standardResolution);
                    }
                    #endregion // public class GaugeNumindic


                    #region public class GaugePointer
                    
                    /// <summary>
                    /// Plain pointer icon; its key has no "linear" segment, unlike
                    /// GaugeLinearPointer.
                    /// </summary>
                    public static Image GaugePointer(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_pointer", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GaugePointer  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Mode and size pass straight through.
                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_pointer", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged with "gauge_pointer".
                    /// </summary>
                    [IconFileNameIdentifier("gauge_pointer")]
                    public static Image GaugePointer  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("gauge_pointer", (int)standardResolution);
                    }
                    #endregion // public class GaugePointer


                    #region public class GoFilledGreen
                    
                    /// <summary>
                    /// "go_filled_green" maps to GoFilledGreen under the same
                    /// underscore-to-PascalCase rule.
                    /// </summary>
                    public static Image GoFilledGreen(int size = 16) {
                     
                        // GoFilledGreen() requests size 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("go_filled_green", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GoFilledGreen  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("go_filled_green", size, scalingMode);
                    }

                    /// <summary>
                    /// Same key as both int overloads.
                    /// </summary>
                    [IconFileNameIdentifier("go_filled_green")]
                    public static Image GoFilledGreen  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("go_filled_green", (int)standardResolution);
                    }
                    #endregion // public class GoFilledGreen


                    #region public class Graph
                    
                    /// <summary>
                    /// Graph opens a run of keys beginning "graph"; each longer key adds segments
                    /// after "graph_".
                    /// </summary>
                    public static Image Graph(int size = 16) {
                     
                        // Worked example: Graph(24) calls GetGuiImage("graph", 24,
                        // NearestAvailableSize).
                        return AssemblyStreamHelper.GetGuiImage
                            ("graph", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image Graph  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("graph", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged "graph", not any of the longer graph_ keys.
                    /// </summary>
                    [IconFileNameIdentifier("graph")]
                    public static Image Graph  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("graph", (int)standardResolution);
                    }
                    #endregion // public class Graph


                    #region public class GraphDottedArrowLeft
                    
                    /// <summary>
                    /// GraphDottedArrowLeft and GraphDottedArrowRight differ only in the final key
                    /// segment, "left" or "right".
                    /// </summary>
                    public static Image GraphDottedArrowLeft(int size = 16) {
                     
                        // Requests "graph_dotted_arrow_left" at the given size.
                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_dotted_arrow_left", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GraphDottedArrowLeft  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_dotted_arrow_left", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute key matches the left-arrow string.
                    /// </summary>
                    [IconFileNameIdentifier("graph_dotted_arrow_left")]
                    public static Image GraphDottedArrowLeft  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_dotted_arrow_left", (int)standardResolution);
                    }
                    #endregion // public class GraphDottedArrowLeft


                    #region public class GraphDottedArrowRight
                    
                    /// <summary>
                    /// Right-hand counterpart of GraphDottedArrowLeft.
                    /// </summary>
                    public static Image GraphDottedArrowRight(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_dotted_arrow_right", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GraphDottedArrowRight  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Worked example: GraphDottedArrowRight(32, mode) requests
                        // "graph_dotted_arrow_right" at 32 with mode.
                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_dotted_arrow_right", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute key matches the right-arrow string.
                    /// </summary>
                    [IconFileNameIdentifier("graph_dotted_arrow_right")]
                    public static Image GraphDottedArrowRight  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_dotted_arrow_right", (int)standardResolution);
                    }
                    #endregion // public class GraphDottedArrowRight


                    #region public class GraphFolderOffline
                    
                    /// <summary>
                    /// Key "graph_folder_offline" keeps all three segments after "graph".
                    /// </summary>
                    public static Image GraphFolderOffline(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_folder_offline", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GraphFolderOffline  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Forwards the caller's values unchanged.
                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_folder_offline", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged with "graph_folder_offline".
                    /// </summary>
                    [IconFileNameIdentifier("graph_folder_offline")]
                    public static Image GraphFolderOffline  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_folder_offline", (int)standardResolution);
                    }
                    #endregion // public class GraphFolderOffline


                    #region public class GraphHd
                    
                    /// <summary>
                    /// "graph_hd" maps to GraphHd; the two-letter segment becomes "Hd", not "HD",
                    /// under the capitalise-first-letter rule.
                    /// </summary>
                    public static Image GraphHd(int size = 16) {
                     
                        // GraphHd() requests size 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_hd", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GraphHd  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_hd", size, scalingMode);
                    }

                    /// <summary>
                    /// Same "graph_hd" key as the int overloads.
                    /// </summary>
                    [IconFileNameIdentifier("graph_hd")]
                    public static Image GraphHd  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("graph_hd", (int)standardResolution);
                    }
                    #endregion // public class GraphHd


                    #region public class GreaterThan
                    
                    /// <summary>
                    /// GreaterThan and GreaterThanOrEqual share the prefix "greater_than"; only
                    /// "_or_equal" separates their keys.
                    /// </summary>
                    public static Image GreaterThan(int size = 16) {
                     
                        // Worked example: GreaterThan(16) calls GetGuiImage("greater_than", 16,
                        // NearestAvailableSize).
                        return AssemblyStreamHelper.GetGuiImage
                            ("greater_than", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GreaterThan  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("greater_than", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged with the short key "greater_than".
                    /// </summary>
                    [IconFileNameIdentifier("greater_than")]
                    public static Image GreaterThan  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("greater_than", (int)standardResolution);
                    }
                    #endregion // public class GreaterThan


                    #region public class GreaterThanOrEqual
                    
                    /// <summary>
                    /// Requests the "_or_equal" variant of the greater-than icon.
                    /// </summary>
                    public static Image GreaterThanOrEqual(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("greater_than_or_equal", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GreaterThanOrEqual  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Size and mode are passed through as given.
                        return AssemblyStreamHelper.GetGuiImage
                            ("greater_than_or_equal", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute carries the full "greater_than_or_equal" key.
                    /// </summary>
                    [IconFileNameIdentifier("greater_than_or_equal")]
                    public static Image GreaterThanOrEqual  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("greater_than_or_equal", (int)standardResolution);
                    }
                    #endregion // public class GreaterThanOrEqual


                    #region public class GridRaster
                    
                    /// <summary>
                    /// GridRaster opens a run of "grid_raster" keys with filled_blue, lock, remove
                    /// and remove_selection suffixes.
                    /// </summary>
                    public static Image GridRaster(int size = 16) {
                     
                        // GridRaster() requests size 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GridRaster  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged with the bare "grid_raster" key.
                    /// </summary>
                    [IconFileNameIdentifier("grid_raster")]
                    public static Image GridRaster  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster", (int)standardResolution);
                    }
                    #endregion // public class GridRaster


                    #region public class GridRasterFilledBlue
                    
                    /// <summary>
                    /// Key "grid_raster_filled_blue" follows the same colour-suffix pattern as
                    /// "fx_filled_orange".
                    /// </summary>
                    public static Image GridRasterFilledBlue(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_filled_blue", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GridRasterFilledBlue  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Forwards caller's size and mode untouched.
                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_filled_blue", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute key matches the filled-blue string.
                    /// </summary>
                    [IconFileNameIdentifier("grid_raster_filled_blue")]
                    public static Image GridRasterFilledBlue  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_filled_blue", (int)standardResolution);
                    }
                    #endregion // public class GridRasterFilledBlue


                    #region public class GridRasterLock
                    
                    /// <summary>
                    /// Requests "grid_raster_lock".
                    /// </summary>
                    public static Image GridRasterLock(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_lock", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GridRasterLock  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Worked example: GridRasterLock(48, mode) calls
                        // GetGuiImage("grid_raster_lock", 48, mode).
                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_lock", size, scalingMode);
                    }

                    /// <summary>
                    /// Same key as the int overloads.
                    /// </summary>
                    [IconFileNameIdentifier("grid_raster_lock")]
                    public static Image GridRasterLock  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_lock", (int)standardResolution);
                    }
                    #endregion // public class GridRasterLock


                    #region public class GridRasterRemove
                    
                    /// <summary>
                    /// GridRasterRemove and GridRasterRemoveSelection differ only by "_selection";
                    /// shortening the longer key requests this icon.
                    /// </summary>
                    public static Image GridRasterRemove(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_remove", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GridRasterRemove  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // No range check on size before forwarding.
                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_remove", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged "grid_raster_remove".
                    /// </summary>
                    [IconFileNameIdentifier("grid_raster_remove")]
                    public static Image GridRasterRemove  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_remove", (int)standardResolution);
                    }
                    #endregion // public class GridRasterRemove


                    #region public class GridRasterRemoveSelection
                    
                    /// <summary>
                    /// Longest grid_raster key; the method name keeps all five segments.
                    /// </summary>
                    public static Image GridRasterRemoveSelection(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_remove_selection", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GridRasterRemoveSelection  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Forwards size and mode as given.
                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_remove_selection", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute key matches "grid_raster_remove_selection" in full.
                    /// </summary>
                    [IconFileNameIdentifier("grid_raster_remove_selection")]
                    public static Image GridRasterRemoveSelection  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("grid_raster_remove_selection", (int)standardResolution);
                    }
                    #endregion // public class GridRasterRemoveSelection


                    #region public class GroupUngroup
                    
                    /// <summary>
                    /// "group_ungroup" maps to GroupUngroup; both segments are capitalised and
                    /// joined.
                    /// </summary>
                    public static Image GroupUngroup(int size = 16) {
                     
                        // GroupUngroup() requests size 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("group_ungroup", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GroupUngroup  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("group_ungroup", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged with "group_ungroup".
                    /// </summary>
                    [IconFileNameIdentifier("group_ungroup")]
                    public static Image GroupUngroup  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("group_ungroup", (int)standardResolution);
                    }
                    #endregion // public class GroupUngroup


                    #region public class GEModule
                    
                    /// <summary>
                    /// The key "g_e_module" has two single-letter segments, each capitalised, which
                    /// is why the name starts with two capitals: GEModule.
                    /// </summary>
                    public static Image GEModule(int size = 16) {
                     
                        // Worked example: GEModule(32) calls GetGuiImage("g_e_module", 32,
                        // NearestAvailableSize).
                        return AssemblyStreamHelper.GetGuiImage
                            ("g_e_module", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image GEModule  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("g_e_module", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute keeps the underscores between the single letters, matching the
                    /// call key.
                    /// </summary>
                    [IconFileNameIdentifier("g_e_module")]
                    public static Image GEModule  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("g_e_module", (int)standardResolution);
                    }
                    #endregion // public class GEModule


                    #region public class HdServerDown
                    
                    /// <summary>
                    /// HdServerDown and HdServerUp differ only in the final segment of their keys.
                    /// </summary>
                    public static Image HdServerDown(int size = 16) {
                     
                        // Requests "hd_server_down" at the given size.
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_server_down", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image HdServerDown  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_server_down", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute key matches "hd_server_down".
                    /// </summary>
                    [IconFileNameIdentifier("hd_server_down")]
                    public static Image HdServerDown  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_server_down", (int)standardResolution);
                    }
                    #endregion // public class HdServerDown


                    #region public class HdServerUp
                    
                    /// <summary>
                    /// Counterpart of HdServerDown with the "up" segment.
                    /// </summary>
                    public static Image HdServerUp(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_server_up", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image HdServerUp  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Size and mode forwarded unchanged.
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_server_up", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged "hd_server_up".
                    /// </summary>
                    [IconFileNameIdentifier("hd_server_up")]
                    public static Image HdServerUp  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_server_up", (int)standardResolution);
                    }
                    #endregion // public class HdServerUp


                    #region public class HdTimePeriod
                    
                    /// <summary>
                    /// HdTimePeriod opens the "hd_time_period" keys, extended by arrow, disabled
                    /// and pdo suffixes below.
                    /// </summary>
                    public static Image HdTimePeriod(int size = 16) {
                     
                        // HdTimePeriod() requests size 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image HdTimePeriod  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period", size, scalingMode);
                    }

                    /// <summary>
                    /// Tagged with the bare "hd_time_period" key.
                    /// </summary>
                    [IconFileNameIdentifier("hd_time_period")]
                    public static Image HdTimePeriod  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period", (int)standardResolution);
                    }
                    #endregion // public class HdTimePeriod


                    #region public class HdTimePeriodArrow
                    
                    /// <summary>
                    /// Requests the arrow variant, "hd_time_period_arrow".
                    /// </summary>
                    public static Image HdTimePeriodArrow(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period_arrow", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image HdTimePeriodArrow  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Worked example: HdTimePeriodArrow(24, mode) calls
                        // GetGuiImage("hd_time_period_arrow", 24, mode).
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period_arrow", size, scalingMode);
                    }

                    /// <summary>
                    /// Same key as its int overloads.
                    /// </summary>
                    [IconFileNameIdentifier("hd_time_period_arrow")]
                    public static Image HdTimePeriodArrow  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period_arrow", (int)standardResolution);
                    }
                    #endregion // public class HdTimePeriodArrow


                    #region public class HdTimePeriodDisabled
                    
                    /// <summary>
                    /// Requests "hd_time_period_disabled", a separate key from "hd_time_period".
                    /// </summary>
                    public static Image HdTimePeriodDisabled(int size = 16) {
                     
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period_disabled", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    public static Image HdTimePeriodDisabled  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Forwards the caller's values as given.
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period_disabled", size, scalingMode);
                    }

                    /// <summary>
                    /// Attribute key matches the disabled variant.
                    /// </summary>
                    [IconFileNameIdentifier("hd_time_period_disabled")]
                    public static Image HdTimePeriodDisabled  
                        (MiraToStandardResolutions standardResolution) {

                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period_disabled", (int)standardResolution);
                    }
                    #endregion // public class HdTimePeriodDisabled


                    #region public class HdTimePeriodPdo
                    
                    public static Image HdTimePeriodPdo(int size = 16) {
                     
                        // HdTimePeriodPdo has only the two int-size overloads. Callers cannot
                        // request it by MiraToStandardResolutions.
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period_pdo", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>
                    /// Because it has no standard-resolution overload, HdTimePeriodPdo is the only
                    /// icon in this file whose overloads carry no IconFileNameIdentifier attribute.
                    /// </summary>
                    public static Image HdTimePeriodPdo  
                        (int size, MiraToScalingModes scalingMode 
                         = MiraToScalingModes.NearestAvailableSize) {

                        // Worked example: HdTimePeriodPdo(16, mode) calls
                        // GetGuiImage("hd_time_period_pdo", 16, mode).
                        return AssemblyStreamHelper.GetGuiImage
                            ("hd_time_period_pdo", size, scalingMode);
                    }
                    #endregion // public class HdTimePeriodPdo

                }
            }
        }
    }
}
