/*
 * Makes sort keys in which embedded numbers compare by value, and folds hash codes together.
 * PadNumericRuns walks the text and, at every switch between digit and non-digit characters, hands
 * the finished run to AppendRun, which creates the StringBuilder on first use.
 */
using System.Text;

internal sealed class SortKeyHelper
{
    /// <summary>
    ///     Pads every run of digits with leading zeros to ten characters so that the text sorts naturally.
    /// </summary>
    public static string PadNumericRuns(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }

        StringBuilder builder = null;
        var runStart = 0;
        var isNumber = char.IsNumber(text[0]);
        for (var i = 1; i != text.Length; i++)
        {
            var current = char.IsNumber(text[i]);
            if (isNumber != current)
            {
                AppendRun(ref builder, text, runStart, i - 1, isNumber);
                runStart = i;
                isNumber = current;
            }
        }

        // No switch and no digits means plain text, which is returned as is without allocating;
        // text that is all digits, such as "42", still becomes "0000000042".
        if (builder == null && !isNumber)
        {
            return text;
        }

        AppendRun(ref builder, text, runStart, text.Length - 1, isNumber);
        return builder.ToString();
    }

    private static void AppendRun(ref StringBuilder builder, string text, int start, int end, bool isNumber)
    {
        if (builder == null)
        {
            builder = new StringBuilder(text.Length + 10);
        }

        var length = end - start + 1;
        // Runs of ten or more digits are copied unpadded, so "a7b" gives "a0000000007b" while
        // longer numbers are not truncated.
        if (isNumber && length < 10)
        {
            builder.Append(new string('0', 10 - length));
        }

        builder.Append(text.Substring(start, length));
    }

    /// <summary>
    ///     Combines several hash codes to one single hash code.
    /// </summary>
    public static int CombineHash(int[] hashes)
    {
        // An empty array returns 17, since the loop body never runs.
        if (hashes.Length == 1)
        {
            return hashes[0];
        }

        var hash = 17;
        foreach (var h in hashes)
        {
            hash = (hash * 23) + h;
        }

        return hash;
    }
}
