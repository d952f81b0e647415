/*
 * Builds date format strings from the current culture's short date and long time patterns once,
 * when the class is first used. If reading the culture throws, fixed day-month-year patterns are
 * used instead and the exception is logged. The player format comes from the combined pattern on
 * first use, with milliseconds added.
 */
using qualelia.Logging;
using System;
using System.Windows.Forms;

namespace qualelia.CaptureCAM.Utility
{
	public static class Formats
	{
		private static string _playerTimeFormat;
		private static readonly string _dateFormat;

		public static string DateTimeFormat { get; private set; }

		static Formats()
		{
			_playerTimeFormat = string.Empty;
            try
            {
                DateTimeFormat = string.Format("{0} {1}",
                    Application.CurrentCulture.DateTimeFormat.ShortDatePattern,
                    Application.CurrentCulture.DateTimeFormat.LongTimePattern);

                _dateFormat = Application.CurrentCulture.DateTimeFormat.ShortDatePattern;
			}
			catch (Exception ex)
			{
				DateTimeFormat = "dd-MM-yyyy HH:mm:ss";
				_dateFormat = "dd-MM-yyyy";
				qualeliaLogger.Log(ex, "Formats static ctor");
			}
		}

		public static string DateTimeFormatPlayer
		{
			get
			{
				// An empty value means the format has not been built yet; after the first call the
				// cached string is returned.
				if (!string.IsNullOrEmpty(_playerTimeFormat))
					return _playerTimeFormat;

                _playerTimeFormat = DateTimeFormat;
				// For example "dd.MM.yyyy HH:mm:ss" becomes "dd.MM.yyyy HH:mm:ss.fff"; Replace
				// changes every "ss" in the pattern.
				if (!_playerTimeFormat.Contains(".fff"))
					_playerTimeFormat = _playerTimeFormat.Replace("ss", "ss.fff");
				return _playerTimeFormat;
            }
		}

        public static string FormatDateUtc(this DateTime utc)
        {
			// The UTC stamp is turned into local time first, so the date shown is the local
			// calendar day, which near midnight can differ from the UTC day.
			return utc.ToLocalTime().ToString(_dateFormat);
		}

		public static string FormatDate(this DateTime dt)
		{
			return dt.ToString(_dateFormat);
		}
	}
}
