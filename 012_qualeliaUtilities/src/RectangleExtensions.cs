/*
 * Formats a Rectangle as X;Y;Width;Height, e.g. "10;20;300;200".
 */
using System.Drawing;

namespace qualelia.Utilities
{
    public static class RectangleExtensions
    {
        public static string ToSemicolonString(this Rectangle value)
        {
            return string.Format("{0};{1};{2};{3}", value.X, value.Y, value.Width, value.Height);
        }
    }
}
