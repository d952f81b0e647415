/*
 * Wraps text to a maximum line width, breaking at whitespace where it can. Existing line breaks
 * are kept.
 */
using System;
using System.Text;

namespace qualelia.Utilities
{
    public static class TextWrapper
    {
        /// <summary>
        /// This extension method wraps text to have at most maxNrCharacters per line
        /// </summary>
        public static string WrapText(this string text, int maxNrCharacters)
        {
            // Null, empty or a width below 1 returns the input unchanged.
            if (string.IsNullOrEmpty(text) || maxNrCharacters < 1)
                return text;

            StringBuilder sb = new StringBuilder();

            // CRLF is turned into LF first so that each source line is wrapped on its own; output
            // lines end with Environment.NewLine through AppendLine.
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            foreach (string text2 in lines)
            {
                int i = 0;
                while (i < text2.Length)
                {
                    int remainingLength = text2.Length - i;
                    int checkLength = Math.Min(maxNrCharacters, remainingLength);
                    // The chunk fits as it is when it reaches the end of the line or the next
                    // character is whitespace, so no break has to be searched for.
                    if (i + checkLength == text2.Length || (i + checkLength < text2.Length && char.IsWhiteSpace(text2[i + checkLength])))
                    {
                        sb.AppendLine(text2.Substring(i, checkLength).TrimEnd());
                        i += checkLength;
                        // skip all white space at the beginning of a new line
                        while (i < text2.Length && char.IsWhiteSpace(text2[i]))
                            i++;
                        continue;
                    }
                    // time to search for last whitespace
                    int lastWhitespace = -1;
                    // Searches back from the last character of the chunk, e.g. "hello world" at
                    // width 8 finds the space at index 5 and emits "hello".
                    for (int j = i + checkLength - 1; j >= i; j--)
                    {
                        if (char.IsWhiteSpace(text2[j]))
                        {
                            lastWhitespace = j;
                            break;
                        }
                    }
                    // A chunk without whitespace is cut hard at the full width.
                    if (lastWhitespace < i)
                        lastWhitespace = i + checkLength;
                    sb.AppendLine(text2.Substring(i, lastWhitespace - i).TrimEnd());
                    i = lastWhitespace;
                    // skip all white space at the beginning of a new line
                    while (i < text2.Length && char.IsWhiteSpace(text2[i]))
                        i++;
                }
                // An empty source line still produces an empty output line, so blank lines are
                // kept.
                if (text2.Length == 0)
                    sb.AppendLine();
            }
            // Trailing whitespace and the final newline are removed from the whole result.
            return sb.ToString().TrimEnd();
        }
    }
}
