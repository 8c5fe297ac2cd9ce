/*
 * Rewrites absolute URLs that pass scheme and host checks, and offers helpers that encode paths
 * and strip text using two fixed patterns. NormalizeUrl and NormalizeUri both go through
 * TryNormalize, which either returns a rebuilt Uri or rejects the input. On rejection the caller
 * gets its input back unchanged, and rewrites are reported through Logger.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;

internal sealed class UrlNormalizer
{
    /// <summary>
    /// Defaults to a no-op so that TryNormalize can always invoke it; callers may assign their own
    /// sink.
    /// </summary>
    public static Action<MethodBase, string> Logger = delegate (MethodBase method, string message)
    {
    };

    private static readonly Regex UnsafeCharsPattern = new Regex(StringResolver.ResolveString(194205744));

    private static readonly Regex UnsafeSequencesPattern = new Regex(StringResolver.ResolveString(194206672));

    public static string NormalizeUrl(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            // Strings that are not absolute URIs, or that TryNormalize rejects, are returned as
            // passed.
            if (Uri.TryCreate(url, UriKind.Absolute, out var result) && TryNormalize(result, out result))
            {
                return result.ToString();
            }
            return url;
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

    private static bool TryNormalize(Uri uri, out Uri normalized)
    {
        // This is set before any check, so every rejection returns the input Uri in normalized.
        normalized = uri;
        if (uri == null)
        {
            return false;
        }
        // The URL is rejected unless the scheme is one of two accepted values, the host is a DNS
        // name (an IP address fails), the host contains a required substring, and the text does
        // not end, ignoring case, in a given suffix.
        if (uri.Scheme != StringResolver.ResolveString(194206696) && uri.Scheme != StringResolver.ResolveString(194206691))
        {
            return false;
        }
        string text = uri.ToString();
        if (Uri.CheckHostName(uri.Host) != UriHostNameType.Dns)
        {
            return false;
        }
        if (!uri.Host.Contains(StringResolver.ResolveString(194123022)))
        {
            return false;
        }
        if (text.ToLower().EndsWith(StringResolver.ResolveString(194206615)))
        {
            return false;
        }
        string value = text;
        // At most one of the two substring replacements runs: the first whose search text occurs.
        // string.Replace rewrites every occurrence, not just the one at num.
        int num = text.IndexOf(StringResolver.ResolveString(194206596));
        if (num != -1)
        {
            value = text.Replace(StringResolver.ResolveString(194206596), StringResolver.ResolveString(194206559));
            if (uri.Scheme == StringResolver.ResolveString(194206691))
            {
                Logger(MethodBase.GetCurrentMethod(), StringResolver.ResolveString(194206564) + text + StringResolver.ResolveString(194206483));
            }
        }
        else if ((num = text.IndexOf(StringResolver.ResolveString(194206423))) != -1)
        {
            value = text.Replace(StringResolver.ResolveString(194206423), StringResolver.ResolveString(194206442));
            if (uri.Scheme == StringResolver.ResolveString(194206691))
            {
                Logger(MethodBase.GetCurrentMethod(), StringResolver.ResolveString(194206564) + text + StringResolver.ResolveString(194206483));
            }
        }
        else if (uri.Host.Contains(StringResolver.ResolveString(194206391)) && uri.Host.Split(new string[1] { StringResolver.ResolveString(194206391) }, StringSplitOptions.None)[0].Contains(StringResolver.ResolveString(194123022)))
        {
            Logger(MethodBase.GetCurrentMethod(), StringResolver.ResolveString(194206303) + text + StringResolver.ResolveString(194206287));
        }
        // For the first accepted scheme, a leading part of the text as long as another resolved
        // string is cut off and replaced by a new prefix.
        if (uri.Scheme == StringResolver.ResolveString(194206696))
        {
            Logger(MethodBase.GetCurrentMethod(), StringResolver.ResolveString(194206303) + text + StringResolver.ResolveString(194206315));
            value = StringResolver.ResolveString(194206259) + value.Substring(StringResolver.ResolveString(194195025).Length);
        }
        normalized = new Uri(value);
        return true;
    }

    public static string UrlEncodePath(string path)
    {
        return HttpUtility.UrlEncode(path).Replace(StringResolver.ResolveString(194189491), StringResolver.ResolveString(194206242));
    }

    public static string StripUnsafeChars(string text)
    {
        return UnsafeCharsPattern.Replace(text, StringResolver.ResolveString(194146416));
    }

    public static string StripUnsafeSequences(string text)
    {
        return UnsafeSequencesPattern.Replace(text, StringResolver.ResolveString(194146416));
    }

    public static string EscapeLastSegment(string path)
    {
        // Only the last segment is escaped: for example, a/b/c d splits into a, b and c d, and the
        // last becomes c%20d. A path with no slash is escaped whole.
        string[] array = path.Split('/');
        array[array.Length - 1] = Uri.EscapeDataString(array[array.Length - 1]);
        return string.Join(StringResolver.ResolveString(194122046), array);
    }
}
