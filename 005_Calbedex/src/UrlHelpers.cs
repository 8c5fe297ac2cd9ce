/*
 * Rewrites absolute URLs whose scheme, host and text pass a series of checks, and offers helpers
 * that encode or strip parts of URL strings. Both NormalizeUrl overloads go through TryConvert. It
 * returns at the first failed check with the URI unchanged. Otherwise it may replace one of two
 * fragments throughout the string and may swap the scheme, reporting rewrites through
 * TraceCallback. The regex helpers use patterns built once in static fields.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;

internal sealed class UrlHelpers
{
    /// <summary>
    /// Defaults to a no-op. Assigning another delegate lets callers observe rewrites, receiving the
    /// calling method and a message.
    /// </summary>
    public static Action<MethodBase, string> TraceCallback = (methodBase, message) =>
    {
    };

    /// <summary>
    /// Static initializers build both patterns when the type is first used, so an invalid pattern
    /// surfaces as TypeInitializationException on first access.
    /// </summary>
    private static readonly Regex DisallowedCharsRegex = new Regex(ResourceStringCache.GetString(-1250893082));

    private static readonly Regex DisallowedSegmentsRegex = new Regex(ResourceStringCache.GetString(-1250893562));

    /// <summary>
    /// URLをセキュリティ要件に基づいて変換する。
    /// </summary>
    /// <param name="输入url">元のURL文字列。</param>
    /// <returns>変換されたURL文字列。</returns>
    public static string NormalizeUrl(string 输入url)
    {
        if (string.IsNullOrEmpty(输入url))
        {
            return 输入url;
        }

        // 文字列をUriオブジェクトに変換して試行
        if (!Uri.TryCreate(输入url, UriKind.Absolute, out var uri))
        {
            // Relative or unparsable text is returned exactly as given.
            return 输入url;
        }

        // TryConvertメソッドを使用して変換
        if (TryConvert(uri, out var convertedUri))
        {
            return convertedUri.ToString();
        }

        // Also reached when a check in TryConvert fails, so the caller gets its own string back,
        // not a re-serialized Uri.
        return 输入url;
    }

    public static Uri NormalizeUrl(Uri uri)
    {
        if (uri == null)
        {
            return uri;
        }

        // TryConvertメソッドを使用して変換
        TryConvert(uri, out var convertedUri);

        // TryConvert sets the output to the input before any check, so a failed conversion still
        // returns the original Uri.
        return convertedUri;
    }

    /// <summary>
    /// Uriを条件に基づいて変換する。
    /// </summary>
    /// <param name="uri">元のUriオブジェクト。</param>
    /// <param name="输出uri">変換されたUriオブジェクト、または変換条件を満たさない場合は元のUriオブジェクト。</param>
    /// <returns>変換が成功したかどうか。</returns>
    private static bool TryConvert(Uri uri, out Uri 输出uri)
    {
        输出uri = uri;

        if (uri == null)
        {
            return false;
        }

        // 対象のスキーム以外は対象外
        if (uri.Scheme != ResourceStringCache.GetString(-1250893506) && uri.Scheme != ResourceStringCache.GetString(-1250893515))
        {
            // Any other scheme returns false with the output still equal to the input.
            return false;
        }

        //文字列形式でのチェック
        string uriString = uri.ToString();

        // ホスト名がドメインかどうかのチェック
        if (Uri.CheckHostName(uri.Host) != UriHostNameType.Dns)
        {
            // CheckHostName must report Dns, so IP-address hosts and other host types are
            // excluded.
            return false;
        }

        // ホスト名の文字のチェック
        if (!uri.Host.Contains(ResourceStringCache.GetString(-1250840616)))
        {
            return false;
        }

        // 特定の文字列で終わる場合は対象外
        if (uriString.ToLower().EndsWith(ResourceStringCache.GetString(-1250893503)))
        {
            // The suffix test runs on the lower-cased full string, so it is case-insensitive and
            // covers path and query.
            return false;
        }

        string 拡張 = uriString;

        // ドメイン部分を置換
        if (uriString.IndexOf(ResourceStringCache.GetString(-1250893486)) != -1)
        {
            // Replace works on the whole URL string, so matches in the path or query are rewritten
            // too. The second fragment is tried only when the first is absent.
            拡張 = uriString.Replace(ResourceStringCache.GetString(-1250893486), ResourceStringCache.GetString(-1250893431));
            if (uri.Scheme == ResourceStringCache.GetString(-1250893515))
            {
                TraceCallback(MethodBase.GetCurrentMethod(), ResourceStringCache.GetString(-1250893390) + uriString + ResourceStringCache.GetString(-1250893371));
            }
        }
        // ドメイン部分を置換
        else if (uriString.IndexOf(ResourceStringCache.GetString(-1250893823)) != -1)
        {
            拡張 = uriString.Replace(ResourceStringCache.GetString(-1250893823), ResourceStringCache.GetString(-1250893764));
            if (uri.Scheme == ResourceStringCache.GetString(-1250893515))
            {
                TraceCallback(MethodBase.GetCurrentMethod(), ResourceStringCache.GetString(-1250893390) + uriString + ResourceStringCache.GetString(-1250893371));
            }
        }
        // ホスト名が特定の文字列を含む場合
        else if (uri.Host.Contains(ResourceStringCache.GetString(-1250893727)) &&
                 uri.Host.Split(new[] { ResourceStringCache.GetString(-1250893727) }, StringSplitOptions.None)[0].Contains(ResourceStringCache.GetString(-1250840616)))
        {
            // This branch only traces; the text is left as it is apart from the scheme step below.
            TraceCallback(MethodBase.GetCurrentMethod(), ResourceStringCache.GetString(-1250893687) + uriString + ResourceStringCache.GetString(-1250893671));
        }

        // スキームを置き換える
        if (uri.Scheme == ResourceStringCache.GetString(-1250893506))
        {
            TraceCallback(MethodBase.GetCurrentMethod(), ResourceStringCache.GetString(-1250893687) + uriString + ResourceStringCache.GetString(-1250893635));
            // The scheme is swapped by dropping a prefix whose length comes from another cached
            // string and prepending a replacement. This runs on the possibly rewritten text, so
            // both changes can combine.
            拡張 = ResourceStringCache.GetString(-1250893595) + 拡張.Substring(ResourceStringCache.GetString(-1250913145).Length);
        }

        // 拡張されたURLから新しいUriオブジェクトを生成
        输出uri = new Uri(拡張);
        // True is returned once every check passes, even if no replacement altered the text. The
        // new Uri above throws UriFormatException if the rebuilt text is not a valid absolute URI.
        return true;
    }

/// <summary>
/// URLの特殊文字をエンコードする。
/// </summary>
/// <param name="input">元のURL文字列</param>
/// <returns>エンコード後のURL文字列</returns>
public static string EncodeSegment(string input)
    {
        // URLエンコードし、さらに一部の文字列を置き換える
        return HttpUtility.UrlEncode(input).Replace(ResourceStringCache.GetString(-1250909595), ResourceStringCache.GetString(-1250893580));
    }

/// <summary>
/// URLから許可されない文字を削除する。
/// </summary>
/// <param name="input">元のURL文字列</param>
/// <returns>削除した後のURL文字列</returns>
public static string RemoveDisallowedChars(string input)
    {
        // Every match is replaced with the same cached replacement string. A null input makes
        // Regex.Replace throw ArgumentNullException.
        return DisallowedCharsRegex.Replace(input, ResourceStringCache.GetString(-1250833754));
    }

    /// <summary>
    /// URLから許可されない部分を削除する。
    /// </summary>
    /// <param name="input">元のURL文字列</param>
    /// <returns>削除した後のURL文字列</returns>
    public static string RemoveDisallowedSegments(string input)
    {
        // Uses the second pattern with the same replacement as RemoveDisallowedChars.
        return DisallowedSegmentsRegex.Replace(input, ResourceStringCache.GetString(-1250833754));
    }

    /// <summary>
    /// URLの最後のセグメントをエンコードする
    /// </summary>
    /// <param name="urlPath">元のURLパス</param>
    /// <returns>エンコード後のURLパス</returns>
    public static string EscapeLastSegment(string urlPath)
    {
        string[] segments = urlPath.Split('/');
        // Only the text after the last '/' is escaped, so "a/b c" has its last part turned into
        // "b%20c". Input without '/' is escaped whole, and a trailing '/' leaves an empty last
        // segment unchanged.
        segments[segments.Length - 1] = Uri.EscapeDataString(segments[segments.Length - 1]);

        // The pieces are rejoined with a cached separator string rather than a literal character.
        string encodedPath = string.Join(ResourceStringCache.GetString(-1250841624), segments);
        return encodedPath;
    }
}
