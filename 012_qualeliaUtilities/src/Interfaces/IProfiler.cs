/*
 * Declares a settings store that writes and reads typed values by section and entry name, and that
 * can list and delete sections and values. Each typed read takes a default to return when no value
 * is found. Some Int, UInt64 and Object overloads leave out the section name.
 */
using System.Drawing;

namespace qualelia.Utilities.Interfaces
{
    /// <summary>
    /// Per-user settings store, addressed by section and entry.
    /// </summary>
    public interface IProfiler
    {
        /// <summary>
        /// This overload has no section parameter, so the implementation decides which section it
        /// writes to.
        /// </summary>
        void WriteProfileInt(string entry, int val);
        void WriteProfileInt(string section, string entry, int val);
        void WriteProfileUInt64(string section, string entry, ulong val);
        void WriteProfileBool(string section, string entry, bool val);
        /// <summary>
        /// Color, Font and Size are the System.Drawing types, so implementations must store and
        /// rebuild them.
        /// </summary>
        void WriteProfileColor(string section, string entry, Color cl);
        void WriteProfileFont(string section, string entry, Font f);
        void WriteProfileSize(string section, string entry, Size s);
        void WriteProfileString(string section, string entry, string val);
        void WriteProfileMultiString(string section, string entry, string[] val);
        void WriteProfileDouble(string section, string entry, double val);
        void WriteProfileObject(string entry, object val);
        void WriteProfileObject(string section, string entry, object val);

        int ReadProfileInt(string entry, int defaultVal);
        int ReadProfileInt(string section, string entry, int defaultVal);
        ulong ReadProfileUInt64(string entry, ulong defaultVal);
        ulong ReadProfileUInt64(string section, string entry, ulong defaultVal);
        bool ReadProfileBool(string section, string entry, bool defaultVal);
        Color ReadProfileColor(string section, string entry, Color defCl);
        Font ReadProfileFont(string section, string entry, Font defFont);
        Size ReadProfileSize(string section, string entry, Size defSize);
        string ReadProfileString(string section, string entry, string defaultVal);
        /// <summary>
        /// Unlike the other reads, this one takes no default value.
        /// </summary>
        string[] ReadProfileMultiString(string section, string entry);
        double ReadProfileDouble(string section, string entry, double defaultVal);
        object ReadProfileObject(string entry, object defaultVal);
        object ReadProfileObject(string section, string entry, object defaultVal);

        /// <summary>
        /// GetKeyNames and GetValueNames both take a section and return names; they are separate
        /// members with separate results.
        /// </summary>
        string[] GetKeyNames(string section);
        string[] GetValueNames(string section);
        /// <summary>
        /// Delete takes only a section, while DeleteValue also names one entry within it.
        /// </summary>
        void Delete(string section);
        void DeleteValue(string section, string entry);
    }
}
