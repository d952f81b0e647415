using System.Drawing;

using qualelia.Attributes;

namespace qualelia
{
  public static partial class Icons
  {
    /// <summary>
    /// Nearest standard resolutions will be loaded and resized with given <see cref="MiraToScalingModes"/>.
    /// <br />If no size is handed over, 16x16 pixel size is used.
    /// </summary>
    public static partial class Gui
    {
      public static partial class All
      {
        public static partial class Images
        {
          /// <summary>
          /// <para><b>Identifier:</b> report_2</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Report2(int size = 16) => AssemblyStreamHelper.GetGuiImage("report_2", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> report_2</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Report2(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("report_2", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> report_2</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("report_2")]
          public static Image Report2(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("report_2", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> resize</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Resize(int size = 16) => AssemblyStreamHelper.GetGuiImage("resize", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> resize</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Resize(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("resize", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> resize</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("resize")]
          public static Image Resize(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("resize", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> rest</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Rest(int size = 16) => AssemblyStreamHelper.GetGuiImage("rest", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> rest</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Rest(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("rest", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> rest</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("rest")]
          public static Image Rest(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("rest", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> retrieve_from_database</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image RetrieveFromDatabase(int size = 16) => AssemblyStreamHelper.GetGuiImage("retrieve_from_database", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> retrieve_from_database</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image RetrieveFromDatabase(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("retrieve_from_database", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> retrieve_from_database</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("retrieve_from_database")]
          public static Image RetrieveFromDatabase(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("retrieve_from_database", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> rotate_0</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Rotate0(int size = 16) => AssemblyStreamHelper.GetGuiImage("rotate_0", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_0</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Rotate0(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("rotate_0", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_0</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("rotate_0")]
          public static Image Rotate0(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("rotate_0", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> rotate_180</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Rotate180(int size = 16) => AssemblyStreamHelper.GetGuiImage("rotate_180", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_180</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Rotate180(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("rotate_180", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_180</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("rotate_180")]
          public static Image Rotate180(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("rotate_180", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> rotate_270</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Rotate270(int size = 16) => AssemblyStreamHelper.GetGuiImage("rotate_270", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_270</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Rotate270(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("rotate_270", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_270</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("rotate_270")]
          public static Image Rotate270(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("rotate_270", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> rotate_360</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Rotate360(int size = 16) => AssemblyStreamHelper.GetGuiImage("rotate_360", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_360</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Rotate360(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("rotate_360", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_360</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("rotate_360")]
          public static Image Rotate360(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("rotate_360", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> rotate_90</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Rotate90(int size = 16) => AssemblyStreamHelper.GetGuiImage("rotate_90", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_90</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Rotate90(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("rotate_90", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> rotate_90</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("rotate_90")]
          public static Image Rotate90(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("rotate_90", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> s7</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image S7(int size = 16) => AssemblyStreamHelper.GetGuiImage("s7", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> s7</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image S7(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("s7", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> s7</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("s7")]
          public static Image S7(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("s7", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> saturation</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Saturation(int size = 16) => AssemblyStreamHelper.GetGuiImage("saturation", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> saturation</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Saturation(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("saturation", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> saturation</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("saturation")]
          public static Image Saturation(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("saturation", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> save_disk</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image SaveDisk(int size = 16) => AssemblyStreamHelper.GetGuiImage("save_disk", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> save_disk</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image SaveDisk(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("save_disk", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> save_disk</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("save_disk")]
          public static Image SaveDisk(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("save_disk", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> scheduled</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Scheduled(int size = 16) => AssemblyStreamHelper.GetGuiImage("scheduled", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> scheduled</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Scheduled(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("scheduled", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> scheduled</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("scheduled")]
          public static Image Scheduled(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("scheduled", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> schedule_calendar_date</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScheduleCalendarDate(int size = 16) => AssemblyStreamHelper.GetGuiImage("schedule_calendar_date", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> schedule_calendar_date</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScheduleCalendarDate(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("schedule_calendar_date", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> schedule_calendar_date</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("schedule_calendar_date")]
          public static Image ScheduleCalendarDate(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("schedule_calendar_date", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> schedule_calendar_date_failed</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScheduleCalendarDateFailed(int size = 16) => AssemblyStreamHelper.GetGuiImage("schedule_calendar_date_failed", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> schedule_calendar_date_failed</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScheduleCalendarDateFailed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("schedule_calendar_date_failed", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> schedule_calendar_date_failed</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("schedule_calendar_date_failed")]
          public static Image ScheduleCalendarDateFailed(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("schedule_calendar_date_failed", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> schedule_calendar_date_new</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScheduleCalendarDateNew(int size = 16) => AssemblyStreamHelper.GetGuiImage("schedule_calendar_date_new", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> schedule_calendar_date_new</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScheduleCalendarDateNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("schedule_calendar_date_new", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> schedule_calendar_date_new</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("schedule_calendar_date_new")]
          public static Image ScheduleCalendarDateNew(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("schedule_calendar_date_new", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> scope</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Scope(int size = 16) => AssemblyStreamHelper.GetGuiImage("scope", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> scope</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Scope(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("scope", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> scope</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("scope")]
          public static Image Scope(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("scope", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_alternate</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScopeArrowAlternate(int size = 16) => AssemblyStreamHelper.GetGuiImage("scope_arrow_alternate", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_alternate</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScopeArrowAlternate(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("scope_arrow_alternate", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_alternate</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("scope_arrow_alternate")]
          public static Image ScopeArrowAlternate(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("scope_arrow_alternate", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_either</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScopeArrowEither(int size = 16) => AssemblyStreamHelper.GetGuiImage("scope_arrow_either", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_either</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScopeArrowEither(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("scope_arrow_either", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_either</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("scope_arrow_either")]
          public static Image ScopeArrowEither(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("scope_arrow_either", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_falling</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScopeArrowFalling(int size = 16) => AssemblyStreamHelper.GetGuiImage("scope_arrow_falling", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_falling</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScopeArrowFalling(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("scope_arrow_falling", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_falling</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("scope_arrow_falling")]
          public static Image ScopeArrowFalling(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("scope_arrow_falling", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_rising</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScopeArrowRising(int size = 16) => AssemblyStreamHelper.GetGuiImage("scope_arrow_rising", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_rising</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScopeArrowRising(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("scope_arrow_rising", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> scope_arrow_rising</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("scope_arrow_rising")]
          public static Image ScopeArrowRising(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("scope_arrow_rising", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> scope_auto</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScopeAuto(int size = 16) => AssemblyStreamHelper.GetGuiImage("scope_auto", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> scope_auto</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScopeAuto(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("scope_auto", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> scope_auto</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("scope_auto")]
          public static Image ScopeAuto(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("scope_auto", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> scope_normal</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScopeNormal(int size = 16) => AssemblyStreamHelper.GetGuiImage("scope_normal", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> scope_normal</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScopeNormal(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("scope_normal", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> scope_normal</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("scope_normal")]
          public static Image ScopeNormal(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("scope_normal", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> scope_single</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ScopeSingle(int size = 16) => AssemblyStreamHelper.GetGuiImage("scope_single", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> scope_single</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ScopeSingle(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("scope_single", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> scope_single</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("scope_single")]
          public static Image ScopeSingle(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("scope_single", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> search</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image Search(int size = 16) => AssemblyStreamHelper.GetGuiImage("search", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> search</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image Search(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("search", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> search</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("search")]
          public static Image Search(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("search", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> send_receive</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image SendReceive(int size = 16) => AssemblyStreamHelper.GetGuiImage("send_receive", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> send_receive</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image SendReceive(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("send_receive", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> send_receive</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("send_receive")]
          public static Image SendReceive(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("send_receive", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> server_connect_general</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ServerConnectGeneral(int size = 16) => AssemblyStreamHelper.GetGuiImage("server_connect_general", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> server_connect_general</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ServerConnectGeneral(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("server_connect_general", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> server_connect_general</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("server_connect_general")]
          public static Image ServerConnectGeneral(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("server_connect_general", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> server_hd</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ServerHd(int size = 16) => AssemblyStreamHelper.GetGuiImage("server_hd", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> server_hd</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ServerHd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("server_hd", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> server_hd</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("server_hd")]
          public static Image ServerHd(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("server_hd", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> server_pda</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ServerPda(int size = 16) => AssemblyStreamHelper.GetGuiImage("server_pda", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> server_pda</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ServerPda(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("server_pda", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> server_pda</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("server_pda")]
          public static Image ServerPda(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("server_pda", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> settings_gears</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image SettingsGears(int size = 16) => AssemblyStreamHelper.GetGuiImage("settings_gears", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> settings_gears</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image SettingsGears(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("settings_gears", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> settings_gears</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("settings_gears")]
          public static Image SettingsGears(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("settings_gears", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> settings_gears_gray</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image SettingsGearsGray(int size = 16) => AssemblyStreamHelper.GetGuiImage("settings_gears_gray", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> settings_gears_gray</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image SettingsGearsGray(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("settings_gears_gray", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> settings_gears_gray</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("settings_gears_gray")]
          public static Image SettingsGearsGray(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("settings_gears_gray", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> settings_gears_single</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image SettingsGearsSingle(int size = 16) => AssemblyStreamHelper.GetGuiImage("settings_gears_single", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> settings_gears_single</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image SettingsGearsSingle(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("settings_gears_single", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> settings_gears_single</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("settings_gears_single")]
          public static Image SettingsGearsSingle(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("settings_gears_single", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> setting_brightness</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image SettingBrightness(int size = 16) => AssemblyStreamHelper.GetGuiImage("setting_brightness", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> setting_brightness</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image SettingBrightness(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("setting_brightness", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> setting_brightness</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("setting_brightness")]
          public static Image SettingBrightness(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("setting_brightness", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> setting_contrast</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image SettingContrast(int size = 16) => AssemblyStreamHelper.GetGuiImage("setting_contrast", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> setting_contrast</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image SettingContrast(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("setting_contrast", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> setting_contrast</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("setting_contrast")]
          public static Image SettingContrast(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("setting_contrast", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> shapes_forms</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ShapesForms(int size = 16) => AssemblyStreamHelper.GetGuiImage("shapes_forms", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> shapes_forms</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ShapesForms(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("shapes_forms", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> shapes_forms</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("shapes_forms")]
          public static Image ShapesForms(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("shapes_forms", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> shield_green_ok</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ShieldGreenOk(int size = 16) => AssemblyStreamHelper.GetGuiImage("shield_green_ok", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> shield_green_ok</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ShieldGreenOk(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("shield_green_ok", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> shield_green_ok</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("shield_green_ok")]
          public static Image ShieldGreenOk(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("shield_green_ok", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> shield_red_wrong</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ShieldRedWrong(int size = 16) => AssemblyStreamHelper.GetGuiImage("shield_red_wrong", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> shield_red_wrong</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ShieldRedWrong(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("shield_red_wrong", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> shield_red_wrong</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("shield_red_wrong")]
          public static Image ShieldRedWrong(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("shield_red_wrong", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> shield_trust</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image ShieldTrust(int size = 16) => AssemblyStreamHelper.GetGuiImage("shield_trust", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> shield_trust</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image ShieldTrust(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("shield_trust", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> shield_trust</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("shield_trust")]
          public static Image ShieldTrust(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("shield_trust", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> signal_analog_green</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image SignalAnalogGreen(int size = 16) => AssemblyStreamHelper.GetGuiImage("signal_analog_green", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> signal_analog_green</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image SignalAnalogGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("signal_analog_green", size, scalingMode);

          /// <summary>
          /// <para><b>Identifier:</b> signal_analog_green</para>
          /// Load the nearest available standard resolution to the given size.<br />Image will be scaled against its aspect ratio.<br />If there is no standard resolution available that fits, an exception will be thrown.
          /// </summary>
          [IconFileNameIdentifier("signal_analog_green")]
          public static Image SignalAnalogGreen(MiraToStandardResolutions standardResolution) => AssemblyStreamHelper.GetGuiImage("signal_analog_green", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
          /// <summary>
          /// <para><b>Identifier:</b> signal_group</para>
          /// Image will be scaled to requested <paramref name="size"/> without respecting aspect ratio.
          /// </summary>
          public static Image SignalGroup(int size = 16) => AssemblyStreamHelper.GetGuiImage("signal_group", size, MiraToScalingModes.NearestAvailableSize);

          /// <summary>
          /// <para><b>Identifier:</b> signal_group</para>
          /// Image will be scaled with <paramref name="scalingMode"/>.
          /// </summary>
          public static Image SignalGroup(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) => AssemblyStreamHelper.GetGuiImage("signal_group", size, scalingMode);
        }
      }
    }
  }
}
