/*
 * Compares strings in natural order. Digit runs compare by numeric value, letters compare without
 * case, and other characters compare by code. Both interface methods lead to the static Compare,
 * which walks the two strings in step. Compare passes each pair of digit runs to CompareNum, which
 * uses ScanNumEnd to find where each run ends and where its first non-zero digit is. CompareNum
 * then moves both indexes onto the last digit of the run. So "file9" sorts before "file10",
 * because 9 has fewer significant digits than 10.
 */
using System.Collections;
using System.Collections.Generic;

namespace qualelia.Utilities
{
    public class StringNumericComparer : IComparer, IComparer<string>
    {
        public int Compare(object x, object y)
        {
            string s1 = x as string;
            string s2 = y as string;
            // Both arguments are strings, or null, or one of each; only then is the string
            // comparison used.
            if ((s1 != null || x == null) && (s2 != null || y == null))
            {
                return Compare(s1, s2);
            }
            // Any non-null non-string argument gives -1 regardless of order, so this is not
            // symmetric for such input.
            return -1;
        }

        int IComparer<string>.Compare(string s1, string s2)
        {
            return Compare(s1, s2);
        }

        public static int Compare(string s1, string s2)
        {
            // Null sorts before any string and empty before any non-empty string, so Compare(null,
            // "") is -1 and Compare("", "a") is -1.
            if ((s1 == null) && (s2 == null))
                return 0;
            else if (s1 == null)
                return -1;
            else if (s2 == null)
                return 1;
            else if ((s1.Length == 0) && (s2.Length == 0))
                return 0;

            else if (s1.Length == 0)
                return -1;
            else if (s2.Length == 0)
                return 1;

            // Only the first character is checked here: a string starting with a letter or digit
            // sorts after one that does not, so "_b" comes before "a".
            bool c1IsDigitOrLetter = char.IsLetterOrDigit(s1, 0);
            bool c2IsDigitOrLetter = char.IsLetterOrDigit(s2, 0);
            if (c1IsDigitOrLetter && !c2IsDigitOrLetter) return 1;
            else if (!c1IsDigitOrLetter && c2IsDigitOrLetter) return -1;

            int ix1 = 0;
            int ix2 = 0;
            int compareSigned = 0;
            do
            {
                bool c1IsDigit = char.IsDigit(s1, ix1);
                bool c2IsDigit = char.IsDigit(s2, ix2);
                if (!c1IsDigit && !c2IsDigit)
                {
                    bool c1IsLetter = char.IsLetter(s1, ix1);
                    bool c2IsLetter = char.IsLetter(s2, ix2);
                    if (c1IsLetter == c2IsLetter)
                    {
                        if (c1IsLetter)
                            compareSigned = char.ToLower(s1[ix1]) - char.ToLower(s2[ix2]);
                        else
                            compareSigned = s1[ix1] - s2[ix2];
                        if (compareSigned != 0)
                            return compareSigned;
                    }
                    else
                    {
                        // A letter sorts after any other non-digit character at the same position.
                        if (c1IsLetter) // and c2 not
                            return 1;
                        else if (c2IsLetter)
                            return -1;
                    }
                }
                else if (c1IsDigit && c2IsDigit)
                {
                    // CompareNum moves ix1 and ix2 to the last digit of their runs, so the
                    // increments below step past the whole number.
                    compareSigned = CompareNum(s1, ref ix1, s2, ref ix2);
                    if (compareSigned != 0)
                        return compareSigned;
                }
                else
                {   // one is digit, other is not digit
                    // A digit sorts before a non-digit at the same position, e.g. "a1" before
                    // "ab".
                    if (c1IsDigit) // and c2 not
                        return -1;
                    else if (c2IsDigit)
                        return 1;
                }
                ++ix1;
                ++ix2;
                // A string that ends while the other goes on sorts first, as with "ab" before
                // "abc"; two strings that end together compare equal.
                if ((ix1 >= s1.Length) && (ix2 >= s2.Length))
                    break;
                else if (ix1 >= s1.Length)
                    return -1;
                else if (ix2 >= s2.Length)
                    return 1;
            }
            while (true);
            return 0;
        }

        private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
        {
            int nzStart1 = 0;
            int nzStart2 = 0; // nz = non zero
            int end1 = 0;
            int end2 = 0;
            ScanNumEnd(s1, i1, ref end1, ref nzStart1);
            ScanNumEnd(s2, i2, ref end2, ref nzStart2);
            int numStart1 = i1;
            // Leaving the index on the last digit, not after it, fits the caller's following ++.
            i1 = end1 - 1;
            int numStart2 = i2;
            i2 = end2 - 1;

            int nzLength1 = (end1 - nzStart1);
            int nzLength2 = (end2 - nzStart2);

            // More significant digits means a larger number, so "10" beats "9" before any digit is
            // compared; leading zeros are not counted.
            if (nzLength1 < nzLength2)
                return -1;
            else if (nzLength1 > nzLength2)
                return 1;

            int j1 = nzStart1;
            int j2 = nzStart2;
            // The lengths are equal here, so j2 stays in range; an all-zero run has a length of
            // zero and skips this loop.
            while (j1 <= i1)
            {
                int cmp = s1[j1] - s2[j2];
                if (cmp != 0)
                {
                    if (cmp < 0)
                        return -1;
                    else
                        return 1;
                }
                j1++;
                j2++;
            }

            int fieldLength1 = end1 - numStart1;
            int fieldLength2 = end2 - numStart2;
            // For equal values the longer field, with more leading zeros, sorts first, e.g. "007"
            // against "7": lengths 3 and 1 give -1.
            if (fieldLength1 == fieldLength2)
                return 0;
            else if (fieldLength1 > fieldLength2)
                return -1;
            else
                return 1;
        }

        /*
		*s			the string to scan
		* start		starting index
		* end		output: 1 after last digit
		* nzStart	output: first non-zero
		*/
        private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
        {
            nzStart = start;
            end = start;
            bool countZeros = true;
            // The caller makes sure s[start] is a digit; the loop stops at the first non-digit or
            // at the end of the string.
            while (char.IsDigit(s, end))
            {
                if (countZeros && (s[end] == '0'))
                {
                    // Only leading zeros advance nzStart, so for "000" nzStart and end are both 3.
                    nzStart++;
                }
                else
                {
                    countZeros = false;
                }
                end++;
                if (end >= s.Length)
                    break;
            }
        }
    }
}
