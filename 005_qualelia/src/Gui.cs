using System.Drawing;
using qualelia.Attributes;
using System.Resources;

namespace qualelia
{
    /// <summary>
    /// This partial class contains all the methods for getting Gui icons.
    /// </summary>
	public static partial class Icons
	{
		#region Gui Icons
		
		/// <summary>
        /// This partial class contains all the methods for getting Gui icons.
        /// </summary>
        public static partial class Gui
		{
            /// <summary>
            /// This partial class contains all the methods for getting Gui icons.
            /// </summary>
            public static partial class All
			{

                /// <summary>
                /// This partial class contains all the methods for getting Gui images.
                /// </summary>
                public static partial class Images
				{
					
					#region DatastoreOutlineOrangeFlashOutline
					
					/// <summary>
					/// DatastoreOutlineOrangeFlashOutline
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DatastoreOutlineOrangeFlashOutline in a bitmap container.</returns>
					public static Image DatastoreOutlineOrangeFlashOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// This icon has no overload taking only an optional size, so a call with
						// no arguments does not compile here. A call with just a pixel size, such
						// as DatastoreOutlineOrangeFlashOutline(24), binds to this method and uses
						// NearestAvailableSize.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_outline", size, scalingMode);
					}
					/// <summary>
					/// DatastoreOutlineOrangeFlashOutline
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DatastoreOutlineOrangeFlashOutline in a bitmap container.</returns>
					[IconFileNameIdentifier("datastore_outline_orange_flash_outline")]
					public static Image DatastoreOutlineOrangeFlashOutline(MiraToStandardResolutions standardResolution)
					{
						// The cast passes the enum's underlying integer as the pixel size, so the
						// enum members must keep their numeric values equal to pixel sizes. The
						// key string must match the IconFileNameIdentifier on this method, or the
						// attribute points at a different file than the one loaded.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_outline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DatastoreOutlineOrangeFlashOutlineArrow
					
					/// <summary>
					/// DatastoreOutlineOrangeFlashOutlineArrow
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DatastoreOutlineOrangeFlashOutlineArrow in a bitmap container.</returns>
					public static Image DatastoreOutlineOrangeFlashOutlineArrow(int size = 16)
					{
						// With one int argument, C# picks this overload over the one with an
						// optional scaling mode, because it needs no default filled in. Both pass
						// NearestAvailableSize, so a call like
						// DatastoreOutlineOrangeFlashOutlineArrow(32) gives the same result
						// whichever overload is picked.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_outline_arrow", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DatastoreOutlineOrangeFlashOutlineArrow
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DatastoreOutlineOrangeFlashOutlineArrow in a bitmap container.</returns>
					public static Image DatastoreOutlineOrangeFlashOutlineArrow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// Only this overload lets the caller choose the scaling mode. The key must
						// match the one used by the other two overloads in this region, or the
						// three would load different images.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_outline_arrow", size, scalingMode);
					}
					/// <summary>
					/// DatastoreOutlineOrangeFlashOutlineArrow
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DatastoreOutlineOrangeFlashOutlineArrow in a bitmap container.</returns>
					[IconFileNameIdentifier("datastore_outline_orange_flash_outline_arrow")]
					public static Image DatastoreOutlineOrangeFlashOutlineArrow(MiraToStandardResolutions standardResolution)
					{
						// The identifier attribute sits only on this overload, so code that finds
						// icons through the attribute reaches this method and no other. Keep the
						// attribute string and this key the same when renaming the resource.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_outline_arrow", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DatastoreOutlineOrangeGear
					
					/// <summary>
					/// DatastoreOutlineOrangeGear
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DatastoreOutlineOrangeGear in a bitmap container.</returns>
					public static Image DatastoreOutlineOrangeGear(int size = 16)
					{
						// When called with no argument, size is 16. Callers who need another
						// scaling behaviour must use the two-argument overload.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_gear", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DatastoreOutlineOrangeGear
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DatastoreOutlineOrangeGear in a bitmap container.</returns>
					public static Image DatastoreOutlineOrangeGear(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The resource key is the method name in snake_case. A maintainer adding
						// an icon must follow the same mapping, so that the attribute and the
						// lookup stay in line.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_gear", size, scalingMode);
					}
					/// <summary>
					/// DatastoreOutlineOrangeGear
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DatastoreOutlineOrangeGear in a bitmap container.</returns>
					[IconFileNameIdentifier("datastore_outline_orange_gear")]
					public static Image DatastoreOutlineOrangeGear(MiraToStandardResolutions standardResolution)
					{
						// The enum value is the requested size, and scaling is fixed to
						// NearestAvailableSize. A standard resolution therefore never forces an
						// exact resample through this path.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_gear", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DatastoreOutlineOrangeRuler
					
					/// <summary>
					/// DatastoreOutlineOrangeRuler
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DatastoreOutlineOrangeRuler in a bitmap container.</returns>
					public static Image DatastoreOutlineOrangeRuler(int size = 16)
					{
						// The default of 16 matches the size noted in the doc comment. Changing
						// one without the other would make them disagree.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_ruler", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DatastoreOutlineOrangeRuler
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DatastoreOutlineOrangeRuler in a bitmap container.</returns>
					public static Image DatastoreOutlineOrangeRuler(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through unchanged, so its effect depends only
						// on GetGuiImage.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_ruler", size, scalingMode);
					}
					/// <summary>
					/// DatastoreOutlineOrangeRuler
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DatastoreOutlineOrangeRuler in a bitmap container.</returns>
					[IconFileNameIdentifier("datastore_outline_orange_ruler")]
					public static Image DatastoreOutlineOrangeRuler(MiraToStandardResolutions standardResolution)
					{
						// The cast to int must stay. GetGuiImage takes the size as an int here, as
						// in the other overloads.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_ruler", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DatastoreOutlineOrangeRulerArrow
					
					/// <summary>
					/// DatastoreOutlineOrangeRulerArrow
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DatastoreOutlineOrangeRulerArrow in a bitmap container.</returns>
					public static Image DatastoreOutlineOrangeRulerArrow(int size = 16)
					{
						// With one int, as in DatastoreOutlineOrangeRulerArrow(48), this overload
						// wins over the one with an optional scaling mode.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_ruler_arrow", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DatastoreOutlineOrangeRulerArrow
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DatastoreOutlineOrangeRulerArrow in a bitmap container.</returns>
					public static Image DatastoreOutlineOrangeRulerArrow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The key is shared with the other two overloads in this region.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_ruler_arrow", size, scalingMode);
					}
					/// <summary>
					/// DatastoreOutlineOrangeRulerArrow
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DatastoreOutlineOrangeRulerArrow in a bitmap container.</returns>
					[IconFileNameIdentifier("datastore_outline_orange_ruler_arrow")]
					public static Image DatastoreOutlineOrangeRulerArrow(MiraToStandardResolutions standardResolution)
					{
						// The attribute string and this key must stay identical.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_ruler_arrow", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Decoder16
					
					/// <summary>
					/// Decoder16
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Decoder16 in a bitmap container.</returns>
					public static Image Decoder16(int size = 16)
					{
						// The "16" in the name and key is part of the resource identifier, not the
						// size. DecoderMulti-style names use the same scheme, and the default size
						// here is still 16 from the parameter.
						return AssemblyStreamHelper.GetGuiImage("decoder_16", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Decoder16
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Decoder16 in a bitmap container.</returns>
					public static Image Decoder16(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// Asking Decoder16 for size 32 still loads the "decoder_16" resource at
						// the requested size. The suffix does not pick the pixel size.
						return AssemblyStreamHelper.GetGuiImage("decoder_16", size, scalingMode);
					}
					/// <summary>
					/// Decoder16
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Decoder16 in a bitmap container.</returns>
					[IconFileNameIdentifier("decoder_16")]
					public static Image Decoder16(MiraToStandardResolutions standardResolution)
					{
						// The key "decoder_16" must match the attribute above.
						return AssemblyStreamHelper.GetGuiImage("decoder_16", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Decoder32
					
					/// <summary>
					/// Decoder32
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Decoder32 in a bitmap container.</returns>
					public static Image Decoder32(int size = 16)
					{
						// The default size is 16 even though the key ends in 32. Decoder32() with
						// no argument therefore requests 16 pixels of the "decoder_32" image.
						return AssemblyStreamHelper.GetGuiImage("decoder_32", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Decoder32
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Decoder32 in a bitmap container.</returns>
					public static Image Decoder32(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The key suffix and the size argument are independent. Decoder32(64,
						// mode) requests 64 pixels of "decoder_32".
						return AssemblyStreamHelper.GetGuiImage("decoder_32", size, scalingMode);
					}
					/// <summary>
					/// Decoder32
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Decoder32 in a bitmap container.</returns>
					[IconFileNameIdentifier("decoder_32")]
					public static Image Decoder32(MiraToStandardResolutions standardResolution)
					{
						// The attribute and this key both read "decoder_32" and must change
						// together.
						return AssemblyStreamHelper.GetGuiImage("decoder_32", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DecoderMulti
					
					/// <summary>
					/// DecoderMulti
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DecoderMulti in a bitmap container.</returns>
					public static Image DecoderMulti(int size = 16)
					{
						// The default of 16 applies only when no argument is given.
						return AssemblyStreamHelper.GetGuiImage("decoder_multi", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DecoderMulti
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DecoderMulti in a bitmap container.</returns>
					public static Image DecoderMulti(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed straight through.
						return AssemblyStreamHelper.GetGuiImage("decoder_multi", size, scalingMode);
					}
					/// <summary>
					/// DecoderMulti
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DecoderMulti in a bitmap container.</returns>
					[IconFileNameIdentifier("decoder_multi")]
					public static Image DecoderMulti(MiraToStandardResolutions standardResolution)
					{
						// The key must match the attribute string.
						return AssemblyStreamHelper.GetGuiImage("decoder_multi", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DeleteQuestionmark
					
					/// <summary>
					/// DeleteQuestionmark
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DeleteQuestionmark in a bitmap container.</returns>
					public static Image DeleteQuestionmark(int size = 16)
					{
						// A call with one int binds here instead of to the scaling-mode overload.
						return AssemblyStreamHelper.GetGuiImage("delete_questionmark", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DeleteQuestionmark
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DeleteQuestionmark in a bitmap container.</returns>
					public static Image DeleteQuestionmark(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// Only this overload forwards a caller-chosen scaling mode.
						return AssemblyStreamHelper.GetGuiImage("delete_questionmark", size, scalingMode);
					}
					/// <summary>
					/// DeleteQuestionmark
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DeleteQuestionmark in a bitmap container.</returns>
					[IconFileNameIdentifier("delete_questionmark")]
					public static Image DeleteQuestionmark(MiraToStandardResolutions standardResolution)
					{
						// The enum is converted to its integer pixel value.
						return AssemblyStreamHelper.GetGuiImage("delete_questionmark", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Designer
					
					/// <summary>
					/// Designer
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Designer in a bitmap container.</returns>
					public static Image Designer(int size = 16)
					{
						// The single-word key has no underscores, because the method name has one
						// word.
						return AssemblyStreamHelper.GetGuiImage("designer", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Designer
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Designer in a bitmap container.</returns>
					public static Image Designer(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// This shares the "designer" key with the other two overloads.
						return AssemblyStreamHelper.GetGuiImage("designer", size, scalingMode);
					}
					/// <summary>
					/// Designer
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Designer in a bitmap container.</returns>
					[IconFileNameIdentifier("designer")]
					public static Image Designer(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must stay in line.
						return AssemblyStreamHelper.GetGuiImage("designer", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Dictionary
					
					/// <summary>
					/// Dictionary
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Dictionary in a bitmap container.</returns>
					public static Image Dictionary(int size = 16)
					{
						// The key is "dictionary" and the default size is 16.
						return AssemblyStreamHelper.GetGuiImage("dictionary", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Dictionary
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Dictionary in a bitmap container.</returns>
					public static Image Dictionary(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through unchanged.
						return AssemblyStreamHelper.GetGuiImage("dictionary", size, scalingMode);
					}
					/// <summary>
					/// Dictionary
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Dictionary in a bitmap container.</returns>
					[IconFileNameIdentifier("dictionary")]
					public static Image Dictionary(MiraToStandardResolutions standardResolution)
					{
						// The enum value becomes the pixel size.
						return AssemblyStreamHelper.GetGuiImage("dictionary", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DigitalDisplayShowHide
					
					/// <summary>
					/// DigitalDisplayShowHide
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DigitalDisplayShowHide in a bitmap container.</returns>
					public static Image DigitalDisplayShowHide(int size = 16)
					{
						// Each capital in the method name maps to an underscore-separated word in
						// the key: DigitalDisplayShowHide gives "digital_display_show_hide".
						return AssemblyStreamHelper.GetGuiImage("digital_display_show_hide", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DigitalDisplayShowHide
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DigitalDisplayShowHide in a bitmap container.</returns>
					public static Image DigitalDisplayShowHide(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// This uses the same key as the default-size overload.
						return AssemblyStreamHelper.GetGuiImage("digital_display_show_hide", size, scalingMode);
					}
					/// <summary>
					/// DigitalDisplayShowHide
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DigitalDisplayShowHide in a bitmap container.</returns>
					[IconFileNameIdentifier("digital_display_show_hide")]
					public static Image DigitalDisplayShowHide(MiraToStandardResolutions standardResolution)
					{
						// The attribute string must equal this key.
						return AssemblyStreamHelper.GetGuiImage("digital_display_show_hide", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DockWindow
					
					/// <summary>
					/// DockWindow
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DockWindow in a bitmap container.</returns>
					public static Image DockWindow(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("dock_window", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DockWindow
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DockWindow in a bitmap container.</returns>
					public static Image DockWindow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode comes from the caller.
						return AssemblyStreamHelper.GetGuiImage("dock_window", size, scalingMode);
					}
					/// <summary>
					/// DockWindow
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DockWindow in a bitmap container.</returns>
					[IconFileNameIdentifier("dock_window")]
					public static Image DockWindow(MiraToStandardResolutions standardResolution)
					{
						// This uses a standard resolution with nearest available size scaling.
						return AssemblyStreamHelper.GetGuiImage("dock_window", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DockWindowRemove
					
					/// <summary>
					/// DockWindowRemove
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DockWindowRemove in a bitmap container.</returns>
					public static Image DockWindowRemove(int size = 16)
					{
						// The key "dock_window_remove" is distinct from "dock_window". Mixing them
						// up loads the other icon.
						return AssemblyStreamHelper.GetGuiImage("dock_window_remove", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DockWindowRemove
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DockWindowRemove in a bitmap container.</returns>
					public static Image DockWindowRemove(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The key is the same as in the other overloads in this region.
						return AssemblyStreamHelper.GetGuiImage("dock_window_remove", size, scalingMode);
					}
					/// <summary>
					/// DockWindowRemove
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DockWindowRemove in a bitmap container.</returns>
					[IconFileNameIdentifier("dock_window_remove")]
					public static Image DockWindowRemove(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("dock_window_remove", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DocumentNew
					
					/// <summary>
					/// DocumentNew
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DocumentNew in a bitmap container.</returns>
					public static Image DocumentNew(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("document_new", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DocumentNew
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DocumentNew in a bitmap container.</returns>
					public static Image DocumentNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("document_new", size, scalingMode);
					}
					/// <summary>
					/// DocumentNew
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DocumentNew in a bitmap container.</returns>
					[IconFileNameIdentifier("document_new")]
					public static Image DocumentNew(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("document_new", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region DotLines
					
					/// <summary>
					/// DotLines
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>DotLines in a bitmap container.</returns>
					public static Image DotLines(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("dot_lines", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// DotLines
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>DotLines in a bitmap container.</returns>
					public static Image DotLines(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("dot_lines", size, scalingMode);
					}
					/// <summary>
					/// DotLines
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>DotLines in a bitmap container.</returns>
					[IconFileNameIdentifier("dot_lines")]
					public static Image DotLines(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("dot_lines", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Download
					
					/// <summary>
					/// Download
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Download in a bitmap container.</returns>
					public static Image Download(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("download", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Download
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Download in a bitmap container.</returns>
					public static Image Download(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("download", size, scalingMode);
					}
					/// <summary>
					/// Download
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Download in a bitmap container.</returns>
					[IconFileNameIdentifier("download")]
					public static Image Download(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("download", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Duplicate
					
					/// <summary>
					/// Duplicate
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Duplicate in a bitmap container.</returns>
					public static Image Duplicate(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("duplicate", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Duplicate
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Duplicate in a bitmap container.</returns>
					public static Image Duplicate(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("duplicate", size, scalingMode);
					}
					/// <summary>
					/// Duplicate
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Duplicate in a bitmap container.</returns>
					[IconFileNameIdentifier("duplicate")]
					public static Image Duplicate(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("duplicate", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Edit
					
					/// <summary>
					/// Edit
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Edit in a bitmap container.</returns>
					public static Image Edit(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("edit", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Edit
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Edit in a bitmap container.</returns>
					public static Image Edit(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("edit", size, scalingMode);
					}
					/// <summary>
					/// Edit
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Edit in a bitmap container.</returns>
					[IconFileNameIdentifier("edit")]
					public static Image Edit(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("edit", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Encoder16
					
					/// <summary>
					/// Encoder16
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Encoder16 in a bitmap container.</returns>
					public static Image Encoder16(int size = 16)
					{
						// As with Decoder16, the "16" is part of the key, not the pixel size.
						return AssemblyStreamHelper.GetGuiImage("encoder_16", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Encoder16
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Encoder16 in a bitmap container.</returns>
					public static Image Encoder16(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// Encoder16(32, mode) requests 32 pixels of "encoder_16".
						return AssemblyStreamHelper.GetGuiImage("encoder_16", size, scalingMode);
					}
					/// <summary>
					/// Encoder16
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Encoder16 in a bitmap container.</returns>
					[IconFileNameIdentifier("encoder_16")]
					public static Image Encoder16(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("encoder_16", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Encoder32
					
					/// <summary>
					/// Encoder32
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Encoder32 in a bitmap container.</returns>
					public static Image Encoder32(int size = 16)
					{
						// The default request is 16 pixels of the "encoder_32" image.
						return AssemblyStreamHelper.GetGuiImage("encoder_32", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Encoder32
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Encoder32 in a bitmap container.</returns>
					public static Image Encoder32(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The key suffix does not limit the requested size.
						return AssemblyStreamHelper.GetGuiImage("encoder_32", size, scalingMode);
					}
					/// <summary>
					/// Encoder32
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Encoder32 in a bitmap container.</returns>
					[IconFileNameIdentifier("encoder_32")]
					public static Image Encoder32(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("encoder_32", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Equal
					
					/// <summary>
					/// Equal
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Equal in a bitmap container.</returns>
					public static Image Equal(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("equal", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Equal
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Equal in a bitmap container.</returns>
					public static Image Equal(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("equal", size, scalingMode);
					}
					/// <summary>
					/// Equal
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Equal in a bitmap container.</returns>
					[IconFileNameIdentifier("equal")]
					public static Image Equal(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("equal", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Expand
					
					/// <summary>
					/// Expand
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Expand in a bitmap container.</returns>
					public static Image Expand(int size = 16)
					{
						// "expand" and "expand_all" are separate keys.
						return AssemblyStreamHelper.GetGuiImage("expand", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Expand
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Expand in a bitmap container.</returns>
					public static Image Expand(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("expand", size, scalingMode);
					}
					/// <summary>
					/// Expand
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Expand in a bitmap container.</returns>
					[IconFileNameIdentifier("expand")]
					public static Image Expand(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("expand", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region ExpandAll
					
					/// <summary>
					/// ExpandAll
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>ExpandAll in a bitmap container.</returns>
					public static Image ExpandAll(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("expand_all", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// ExpandAll
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>ExpandAll in a bitmap container.</returns>
					public static Image ExpandAll(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("expand_all", size, scalingMode);
					}
					/// <summary>
					/// ExpandAll
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>ExpandAll in a bitmap container.</returns>
					[IconFileNameIdentifier("expand_all")]
					public static Image ExpandAll(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("expand_all", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Export
					
					/// <summary>
					/// Export
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Export in a bitmap container.</returns>
					public static Image Export(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("export", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Export
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Export in a bitmap container.</returns>
					public static Image Export(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("export", size, scalingMode);
					}
					/// <summary>
					/// Export
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Export in a bitmap container.</returns>
					[IconFileNameIdentifier("export")]
					public static Image Export(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("export", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region ExpressionComplex
					
					/// <summary>
					/// ExpressionComplex
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>ExpressionComplex in a bitmap container.</returns>
					public static Image ExpressionComplex(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("expression_complex", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// ExpressionComplex
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>ExpressionComplex in a bitmap container.</returns>
					public static Image ExpressionComplex(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("expression_complex", size, scalingMode);
					}
					/// <summary>
					/// ExpressionComplex
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>ExpressionComplex in a bitmap container.</returns>
					[IconFileNameIdentifier("expression_complex")]
					public static Image ExpressionComplex(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("expression_complex", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region Extract
					
					/// <summary>
					/// Extract
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>Extract in a bitmap container.</returns>
					public static Image Extract(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("extract", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Extract
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>Extract in a bitmap container.</returns>
					public static Image Extract(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("extract", size, scalingMode);
					}
					/// <summary>
					/// Extract
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>Extract in a bitmap container.</returns>
					[IconFileNameIdentifier("extract")]
					public static Image Extract(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("extract", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region EyeInvisible
					
					/// <summary>
					/// EyeInvisible
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>EyeInvisible in a bitmap container.</returns>
					public static Image EyeInvisible(int size = 16)
					{
						// "eye_invisible" and "eye_invisible_inactive" are separate resources.
						return AssemblyStreamHelper.GetGuiImage("eye_invisible", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// EyeInvisible
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>EyeInvisible in a bitmap container.</returns>
					public static Image EyeInvisible(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("eye_invisible", size, scalingMode);
					}
					/// <summary>
					/// EyeInvisible
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>EyeInvisible in a bitmap container.</returns>
					[IconFileNameIdentifier("eye_invisible")]
					public static Image EyeInvisible(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("eye_invisible", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region EyeInvisibleInactive
					
					/// <summary>
					/// EyeInvisibleInactive
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>EyeInvisibleInactive in a bitmap container.</returns>
					public static Image EyeInvisibleInactive(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("eye_invisible_inactive", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// EyeInvisibleInactive
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>EyeInvisibleInactive in a bitmap container.</returns>
					public static Image EyeInvisibleInactive(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("eye_invisible_inactive", size, scalingMode);
					}
					/// <summary>
					/// EyeInvisibleInactive
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>EyeInvisibleInactive in a bitmap container.</returns>
					[IconFileNameIdentifier("eye_invisible_inactive")]
					public static Image EyeInvisibleInactive(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("eye_invisible_inactive", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region EyeVisible
					
					/// <summary>
					/// EyeVisible
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>EyeVisible in a bitmap container.</returns>
					public static Image EyeVisible(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("eye_visible", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// EyeVisible
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>EyeVisible in a bitmap container.</returns>
					public static Image EyeVisible(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("eye_visible", size, scalingMode);
					}
					/// <summary>
					/// EyeVisible
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>EyeVisible in a bitmap container.</returns>
					[IconFileNameIdentifier("eye_visible")]
					public static Image EyeVisible(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("eye_visible", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region EyeVisibleInactive
					
					/// <summary>
					/// EyeVisibleInactive
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>EyeVisibleInactive in a bitmap container.</returns>
					public static Image EyeVisibleInactive(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("eye_visible_inactive", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// EyeVisibleInactive
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>EyeVisibleInactive in a bitmap container.</returns>
					public static Image EyeVisibleInactive(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("eye_visible_inactive", size, scalingMode);
					}
					/// <summary>
					/// EyeVisibleInactive
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>EyeVisibleInactive in a bitmap container.</returns>
					[IconFileNameIdentifier("eye_visible_inactive")]
					public static Image EyeVisibleInactive(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("eye_visible_inactive", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region FastFourierLengthNok
					
					/// <summary>
					/// FastFourierLengthNok
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>FastFourierLengthNok in a bitmap container.</returns>
					public static Image FastFourierLengthNok(int size = 16)
					{
						// "_nok" and "_ok" keys are separate resources. Swapping them shows the
						// opposite icon.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_length_nok", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FastFourierLengthNok
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>FastFourierLengthNok in a bitmap container.</returns>
					public static Image FastFourierLengthNok(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_length_nok", size, scalingMode);
					}
					/// <summary>
					/// FastFourierLengthNok
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>FastFourierLengthNok in a bitmap container.</returns>
					[IconFileNameIdentifier("fast_fourier_length_nok")]
					public static Image FastFourierLengthNok(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_length_nok", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region FastFourierLengthOk
					
					/// <summary>
					/// FastFourierLengthOk
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>FastFourierLengthOk in a bitmap container.</returns>
					public static Image FastFourierLengthOk(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_length_ok", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FastFourierLengthOk
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>FastFourierLengthOk in a bitmap container.</returns>
					public static Image FastFourierLengthOk(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_length_ok", size, scalingMode);
					}
					/// <summary>
					/// FastFourierLengthOk
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>FastFourierLengthOk in a bitmap container.</returns>
					[IconFileNameIdentifier("fast_fourier_length_ok")]
					public static Image FastFourierLengthOk(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_length_ok", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region FastFourierTimeNok
					
					/// <summary>
					/// FastFourierTimeNok
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>FastFourierTimeNok in a bitmap container.</returns>
					public static Image FastFourierTimeNok(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_time_nok", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FastFourierTimeNok
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>FastFourierTimeNok in a bitmap container.</returns>
					public static Image FastFourierTimeNok(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_time_nok", size, scalingMode);
					}
					/// <summary>
					/// FastFourierTimeNok
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>FastFourierTimeNok in a bitmap container.</returns>
					[IconFileNameIdentifier("fast_fourier_time_nok")]
					public static Image FastFourierTimeNok(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_time_nok", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region FastFourierTimeOk
					
					/// <summary>
					/// FastFourierTimeOk
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>FastFourierTimeOk in a bitmap container.</returns>
					public static Image FastFourierTimeOk(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_time_ok", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FastFourierTimeOk
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>FastFourierTimeOk in a bitmap container.</returns>
					public static Image FastFourierTimeOk(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_time_ok", size, scalingMode);
					}
					/// <summary>
					/// FastFourierTimeOk
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>FastFourierTimeOk in a bitmap container.</returns>
					[IconFileNameIdentifier("fast_fourier_time_ok")]
					public static Image FastFourierTimeOk(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("fast_fourier_time_ok", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region FbgsInterface
					
					/// <summary>
					/// FbgsInterface
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>FbgsInterface in a bitmap container.</returns>
					public static Image FbgsInterface(int size = 16)
					{
						// The key uses the name as written, "fbgs".
						return AssemblyStreamHelper.GetGuiImage("fbgs_interface", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FbgsInterface
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>FbgsInterface in a bitmap container.</returns>
					public static Image FbgsInterface(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("fbgs_interface", size, scalingMode);
					}
					/// <summary>
					/// FbgsInterface
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>FbgsInterface in a bitmap container.</returns>
					[IconFileNameIdentifier("fbgs_interface")]
					public static Image FbgsInterface(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("fbgs_interface", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region FftView
					
					/// <summary>
					/// FftView
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>FftView in a bitmap container.</returns>
					public static Image FftView(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("fft_view", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FftView
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>FftView in a bitmap container.</returns>
					public static Image FftView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("fft_view", size, scalingMode);
					}
					/// <summary>
					/// FftView
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>FftView in a bitmap container.</returns>
					[IconFileNameIdentifier("fft_view")]
					public static Image FftView(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("fft_view", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region FilesNext
					
					/// <summary>
					/// FilesNext
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>FilesNext in a bitmap container.</returns>
					public static Image FilesNext(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("files_next", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FilesNext
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>FilesNext in a bitmap container.</returns>
					public static Image FilesNext(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("files_next", size, scalingMode);
					}
					/// <summary>
					/// FilesNext
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>FilesNext in a bitmap container.</returns>
					[IconFileNameIdentifier("files_next")]
					public static Image FilesNext(MiraToStandardResolutions standardResolution)
					{
						// The enum is cast to its integer size.
						return AssemblyStreamHelper.GetGuiImage("files_next", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion

					#region FilesPrevious
					
					/// <summary>
					/// FilesPrevious
					/// </summary>
					/// <param name="size">size of the Image. Default value: 16</param>
					/// <returns>FilesPrevious in a bitmap container.</returns>
					public static Image FilesPrevious(int size = 16)
					{
						// The default size is 16.
						return AssemblyStreamHelper.GetGuiImage("files_previous", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FilesPrevious
					/// </summary>
					/// <param name="size">size of the Image</param>
					/// <param name="scalingMode">Use this to customize scaling behaviour.</param>
					/// <returns>FilesPrevious in a bitmap container.</returns>
					public static Image FilesPrevious(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
					{
						// The scaling mode is passed through.
						return AssemblyStreamHelper.GetGuiImage("files_previous", size, scalingMode);
					}
					/// <summary>
					/// FilesPrevious
					/// </summary>
					/// <param name="standardResolution">size of the Image</param>
					/// <returns>FilesPrevious in a bitmap container.</returns>
					[IconFileNameIdentifier("files_previous")]
					public static Image FilesPrevious(MiraToStandardResolutions standardResolution)
					{
						// The attribute and the key must match.
						return AssemblyStreamHelper.GetGuiImage("files_previous", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
					#endregion
				}
			}
		}
		#endregion
	}
}
