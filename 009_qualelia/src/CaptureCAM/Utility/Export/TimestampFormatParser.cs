using System;
using System.Text.RegularExpressions;

namespace qualelia.CaptureCAM.Utility.Export
{
    /// <summary>
    /// Fills the export caption format: variables such as &lt;CameraName&gt; and one &lt;dt:FMT&gt;
    /// date/time token.
    /// </summary>
    public class TimestampFormatParser
    {
        public enum SupportedVariable
        {
            SourceName
        }

        public string InsertVariable(string format, SupportedVariable variable, string value)
        {
            if (format == null) return string.Empty;
            string token = variable == SupportedVariable.SourceName ? "<CameraName>" : null;
            return format.Replace(token, value ?? string.Empty);
        }

        /// <summary>
        /// Item1 is a composite format with {0} in place of the first &lt;dt:FMT&gt; token, Item2 is FMT.
        /// Without a token the format comes back unchanged with an empty Item2.
        /// </summary>
        public Tuple<string, string> ExtractDateTimeFormats(string format)
        {
            Match m = Regex.Match(format ?? string.Empty, "<dt:(.*?)>");
            if (!m.Success) return Tuple.Create(format, string.Empty);
            string before = Escape(format.Substring(0, m.Index));
            string after = Escape(format.Substring(m.Index + m.Length));
            return Tuple.Create(before + "{0}" + after, m.Groups[1].Value);
        }

        private static string Escape(string text) => text.Replace("{", "{{").Replace("}", "}}");
    }
}
