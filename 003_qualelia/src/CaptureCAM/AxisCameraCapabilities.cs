/*
 * Reads what an Axis camera reports about itself and turns its text formats into values the
 * program can use. Setting CameraFirmwareString parses a dotted firmware string into Firmware and
 * sets FirmwareAvailable. SetAvailableResolutions expands a comma list so that each analog size
 * appears once as PAL and once as NTSC. NormalizeResolution and DenormalizeResolution add and
 * strip that suffix. GetWidthAndHeight turns a "WxH" string or a suffixed analog name into pixel
 * sizes, so a bare analog name must be normalized before it is sized.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace qualelia.CaptureCAM
{
    ///<summary>
    ///Class containing all the Axis Camera Capabilities.
    ///</summary>
    public class AxisCameraCapabilities
    {
        public string CameraFirmwareString
        {
            get => cameraFirmwareString;
            // The raw string is stored before parsing, so if parsing throws, the field holds the
            // new text while Firmware and FirmwareAvailable keep their old values. A null value
            // throws, and a value made only of dots leaves no parts, so parts[0] throws.
            set
            {
                cameraFirmwareString = value;
                string[] parts = cameraFirmwareString.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                int Major = ParseVersionPart(parts[0], true);
                int Minor = 0, Revision = 0, Supplement = 0;
                if (parts.Length == 2)
                    Minor = ParseVersionPart(parts[1], false);
                else if (parts.Length == 3)
                {
                    Int32.TryParse(parts[1], out Minor);
                    Revision = ParseVersionPart(parts[2], false);
                }
                else if (parts.Length > 3)
                {
                    Int32.TryParse(parts[1], out Minor);
                    Int32.TryParse(parts[2], out Revision);
                    Supplement = ParseVersionPart(parts[3], false);
                }

                Firmware = new Version(Major, Minor, Revision, Supplement);
                FirmwareAvailable = true;
            }
        }

        /// <summary>
        /// Returns 0 when a part has no digits, or when its digits overflow Int32.
        /// </summary>
        private static int ParseVersionPart(string part, bool bFirstPart)
        {
            int toReturn = 0;
            // The first part keeps only the digits at its end, so "V5" gives 5 but "5x" gives 0.
            // Later parts take the first run of digits, so "10beta" gives 10 and "rc2" gives 2.
            var numberInStr = Regex.Match(part, bFirstPart ? "[0-9]+$" : "[0-9]+");
            if (numberInStr.Success)
                Int32.TryParse(numberInStr.Value, out toReturn);
            return toReturn;
        }

        public AxisCameraCapabilities()
        {
            CameraModel = string.Empty;
            cameraFirmwareString = string.Empty;
            AvailableCodingFormats = string.Empty;
            AvailableResolutions = null;
            AvailableRotations = string.Empty;
            CamerasAvailable = 1;
            SupportsPTZ = false;
            FirmwareAvailable = false;
            SupportsMBR = false;
            SupportsABR = false;
        }

        public string CameraModel;
        private string cameraFirmwareString;
        public string AvailableCodingFormats;
        public string[] AvailableResolutions;
        public string AvailableRotations;
        public int CamerasAvailable;
        public bool SupportsMBR;
        public bool SupportsABR;

        public Version Firmware { get; private set; }
        public bool SupportsPTZ { get; set; }
        public bool FirmwareAvailable { get; private set; }

        /// <summary>
        /// Null or empty input sets the list to null, not to an empty array. Example: "D1,1280x720"
        /// becomes "D1 (PAL)", "D1 (NTSC)", "1280x720". Empty items between commas are dropped, and
        /// order and duplicates are kept.
        /// </summary>
        public void SetAvailableResolutions(string avRes)
        {
            if (string.IsNullOrEmpty(avRes))
            {
                AvailableResolutions = null;
                return;
            }
            var availableOptions = avRes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var newRes = new List<string>(availableOptions.Length);
            foreach (string option in availableOptions)
            {
                if (option == "D1" || option == "4CIF" || option == "2CIFEXP" || option == "2CIF" || option == "CIF" || option == "QCIF")
                {
                    newRes.Add(option + " (PAL)");
                    newRes.Add(option + " (NTSC)");
                }
                else
                    newRes.Add(option);
            }
            AvailableResolutions = newRes.ToArray();
        }

        /// <summary>
        /// Maps a bare analog name to its PAL form, so "CIF" becomes "CIF (PAL)". Any other string,
        /// including one that already has a suffix, comes back unchanged.
        /// </summary>
        public static string NormalizeResolution(string res)
        {
            //resolution string can be [width]x[height] or D1p4CIFN
            if (res == "D1" || res == "4CIF" || res == "2CIFEXP" || res == "2CIF" || res == "CIF" || res == "QCIF")
                return res + " (PAL)";
            return res;
        }
        /// <summary>
        /// A round trip through NormalizeResolution loses the standard: "CIF (NTSC)" becomes "CIF"
        /// and then "CIF (PAL)". A null argument throws.
        /// </summary>
        public static string DenormalizeResolution(string res)
        {
            //resolution string can be [width]x[height] or D1p4CIFN
            if (res.EndsWith(" (PAL)"))
                return res.Substring(0, res.Length - " (PAL)".Length);
            else if (res.EndsWith(" (NTSC)"))
                return res.Substring(0, res.Length - " (NTSC)".Length);
            return res;
        }

        /// <summary>
        /// Width and height are ref, so when nothing matches, such as unknown text or a bare "D1",
        /// the caller's values stay as they were.
        /// </summary>
        public static void GetWidthAndHeight(string res, ref int width, ref int height)
        {
            // "1280x720" gives 1280 and 720. A side that fails to parse becomes 0, because
            // TryParse writes 0 on failure. Text with more than one 'x' goes on to the name table.
            var resSpl = res.Split(new Char[] { 'x' });
            if (resSpl.Length == 2)
            {
                Int32.TryParse(resSpl[0], out width);
                Int32.TryParse(resSpl[1], out height);
                return;
            }
            switch (res)
            {
                // PAL sizes use 576, 288 or 144 lines and NTSC sizes use 480, 240 or 120. 2CIFEXP
                // has the same size as 4CIF in each standard.
                case "D1 (PAL)":
                    width = 720;
                    height = 576;
                    break;
                case "4CIF (PAL)":
                    width = 704;
                    height = 576;
                    break;
                case "2CIFEXP (PAL)":
                    width = 704;
                    height = 576;
                    break;
                case "2CIF (PAL)":
                    width = 704;
                    height = 288;
                    break;
                case "CIF (PAL)":
                    width = 352;
                    height = 288;
                    break;
                case "QCIF (PAL)":
                    width = 176;
                    height = 144;
                    break;
                case "D1 (NTSC)":
                    width = 720;
                    height = 480;
                    break;
                case "4CIF (NTSC)":
                    width = 704;
                    height = 480;
                    break;
                case "2CIFEXP (NTSC)":
                    width = 704;
                    height = 480;
                    break;
                case "2CIF (NTSC)":
                    width = 704;
                    height = 240;
                    break;
                case "CIF (NTSC)":
                    width = 352;
                    height = 240;
                    break;
                case "QCIF (NTSC)":
                    width = 176;
                    height = 120;
                    break;
            }
        }
    }
}
