/*
 * Rewrites absolute web addresses into a normalized form and offers small encoding and cleanup
 * helpers. TryNormalize does the work for both public normalizers. It accepts only addresses that
 * pass its scheme, host and suffix checks, applies at most one substring replacement and may swap
 * the leading scheme text. It logs through the replaceable Logger delegate, which does nothing by
 * default. Rejected input is handed back unchanged.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;

/// <summary>
/// Normalizes and encodes web addresses
/// </summary>
internal sealed class UrlNormalizer
{
    public static Action<MethodBase, string> Logger = (method, message) => { };

    private static readonly Regex unsafeCharacters = new Regex(StringTable.Get(319389852));

    private static readonly Regex invalidCharacters = new Regex(StringTable.Get(319389948));

    public static string NormalizeUrlString(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return url;
        }

        Uri uri;
        // Relative or unparsable strings and rejected addresses return the input text as given;
        // accepted ones return the rebuilt Uri's text.
        if (Uri.TryCreate(url, UriKind.Absolute, out uri) && TryNormalize(uri, out uri))
        {
            return uri.ToString();
        }

        return url;
    }

    public static Uri NormalizeUri(Uri uri)
    {
        if (uri == null)
        {
            return uri;
        }

        TryNormalize(uri, out uri);
        return uri;
    }

    private static bool TryNormalize(Uri uri, out Uri result)
    {
        // result is set to the input first, so every false return hands back the original Uri,
        // which NormalizeUri relies on.
        result = uri;
        if (uri == null)
        {
            return false;
        }

        if (uri.Scheme != StringTable.Get(319389892) && uri.Scheme != StringTable.Get(319390001))
        {
            return false;
        }

        string original = uri.ToString();
        if (Uri.CheckHostName(uri.Host) != UriHostNameType.Dns)
        {
            return false;
        }

        if (!uri.Host.Contains(StringTable.Get(319344355)))
        {
            return false;
        }

        // The suffix test lowercases the text, so it matches in any letter case.
        if (original.ToLower().EndsWith(StringTable.Get(319390013)))
        {
            return false;
        }

        string normalized = original;
        // Only the first matching pattern applies, and Replace changes every occurrence of it. The
        // third branch only logs and leaves the text unchanged.
        if (original.IndexOf(StringTable.Get(319389992)) != -1)
        {
            normalized = original.Replace(StringTable.Get(319389992), StringTable.Get(319390069));
            if (uri.Scheme == StringTable.Get(319390001))
            {
                Logger(MethodBase.GetCurrentMethod(), string.Concat(StringTable.Get(319390024), original, StringTable.Get(319390113)));
            }
        }
        else if (original.IndexOf(StringTable.Get(319390205)) != -1)
        {
            normalized = original.Replace(StringTable.Get(319390205), StringTable.Get(319390150));
            if (uri.Scheme == StringTable.Get(319390001))
            {
                Logger(MethodBase.GetCurrentMethod(), string.Concat(StringTable.Get(319390024), original, StringTable.Get(319390113)));
            }
        }
        else if (uri.Host.Contains(StringTable.Get(319397405)) && uri.Host.Split(new string[] { StringTable.Get(319397405) }, StringSplitOptions.None)[0].Contains(StringTable.Get(319344355)))
        {
            Logger(MethodBase.GetCurrentMethod(), string.Concat(StringTable.Get(319397493), original, StringTable.Get(319397477)));
        }

        if (uri.Scheme == StringTable.Get(319389892))
        {
            Logger(MethodBase.GetCurrentMethod(), string.Concat(StringTable.Get(319397493), original, StringTable.Get(319397449)));
            // Drops as many leading characters as one table entry is long and prepends another
            // entry, working on the already replaced text.
            normalized = string.Concat(StringTable.Get(319397505), normalized.Substring(StringTable.Get(319419007).Length));
        }

        // If the rewritten text is not a valid absolute URI, this constructor throws, and nothing
        // here catches the exception.
        result = new Uri(normalized);
        return true;
    }

    public static string EncodeForUrl(string value)
    {
        return HttpUtility.UrlEncode(value).Replace(StringTable.Get(319406942), StringTable.Get(319397518));
    }

    public static string RemoveUnsafeChars(string value)
    {
        return unsafeCharacters.Replace(value, StringTable.Get(319335325));
    }

    public static string RemoveInvalidChars(string value)
    {
        return invalidCharacters.Replace(value, StringTable.Get(319335325));
    }

    public static string EncodePathSegments(string path)
    {
        string[] segments = path.Split('/');
        // Only the last segment is escaped: for "a b/c d" the first segment stays "a b" and the
        // last becomes "c%20d" before joining.
        segments[segments.Length - 1] = Uri.EscapeDataString(segments[segments.Length - 1]);
        return string.Join(StringTable.Get(319343315), segments);
    }
}
