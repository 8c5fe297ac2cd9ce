/*
 * Loads icons from embedded resources on first request and keeps each decoded image in a static
 * field for later calls. Each accessor checks its own field, calls LoadImage with a resource name
 * taken from ResourceStringTable, and stores the result. LoadImage picks a PNG, GIF or icon
 * decoder by the name's ending and returns the first frame. On any failure it logs and returns
 * null.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

/// <summary>
/// This class provides icons from resource.
/// </summary>
public static class ImageResources
{
    /// <summary>
    /// There is one cache field per accessor; each stays null until its accessor gets a non-null
    /// image back from LoadImage.
    /// </summary>
    private static ImageSource cachedImage02;
    private static ImageSource cachedImage01;
    private static ImageSource cachedImage04;
    private static ImageSource cachedImage03;
    private static ImageSource cachedImage06;
    private static ImageSource cachedImage05;
    private static ImageSource cachedImage12;
    private static ImageSource cachedImage11;
    private static ImageSource cachedImage07;
    private static ImageSource cachedImage08;
    private static ImageSource cachedImage17;
    private static ImageSource cachedImage15;
    private static ImageSource cachedImage16;
    private static ImageSource cachedImage18;
    private static ImageSource cachedImage19;
    private static ImageSource cachedImage14;
    private static ImageSource cachedImage13;
    private static ImageSource cachedImage10;
    private static ImageSource cachedImage09;

    /// <summary>
    /// The field is read into a local, filled on the first call and returned as it is afterwards.
    /// </summary>
    public static ImageSource CachedImage01()
    {
        ImageSource result = cachedImage01;
        if (null == result)
        {
            // A failed load returns null and leaves the field null, so each later call tries to
            // load again and logs again.
            result = LoadImage(ResourceStringTable.GetString(1402946792));
            cachedImage01 = result;
        }

        // After a successful load every call returns the same object, so all callers share one
        // ImageSource.
        return result;
    }

    /// <summary>
    /// Same pattern as CachedImage01; only the cache field and the resource key differ. A new icon
    /// needs a new field, key and accessor kept together.
    /// </summary>
    public static ImageSource CachedImage02()
    {
        ImageSource result = cachedImage02;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946562));
            cachedImage02 = result;
        }

        return result;
    }

    public static ImageSource CachedImage03()
    {
        ImageSource result = cachedImage03;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946620));
            cachedImage03 = result;
        }

        return result;
    }

    public static ImageSource CachedImage04()
    {
        ImageSource result = cachedImage04;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946600));
            cachedImage04 = result;
        }

        return result;
    }

    public static ImageSource CachedImage05()
    {
        ImageSource result = cachedImage05;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946628));
            cachedImage05 = result;
        }

        return result;
    }

    public static ImageSource CachedImage06()
    {
        ImageSource result = cachedImage06;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946672));
            cachedImage06 = result;
        }

        return result;
    }

    public static ImageSource CachedImage07()
    {
        ImageSource result = cachedImage07;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946668));
            cachedImage07 = result;
        }

        return result;
    }

    public static ImageSource CachedImage08()
    {
        ImageSource result = cachedImage08;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946968));
            cachedImage08 = result;
        }

        return result;
    }

    /// <summary>
    /// Accessor order does not follow field declaration order, so match each accessor to its field
    /// by name when editing.
    /// </summary>
    public static ImageSource CachedImage12()
    {
        ImageSource result = cachedImage12;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946996));
            cachedImage12 = result;
        }

        return result;
    }

    public static ImageSource CachedImage11()
    {
        ImageSource result = cachedImage11;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946990));
            cachedImage11 = result;
        }

        return result;
    }

    public static ImageSource CachedImage10()
    {
        ImageSource result = cachedImage10;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402947032));
            cachedImage10 = result;
        }

        return result;
    }

    public static ImageSource CachedImage09()
    {
        ImageSource result = cachedImage09;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402947070));
            cachedImage09 = result;
        }

        return result;
    }

    public static ImageSource CachedImage14()
    {
        ImageSource result = cachedImage14;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946836));
            cachedImage14 = result;
        }

        return result;
    }

    public static ImageSource CachedImage13()
    {
        ImageSource result = cachedImage13;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946828));
            cachedImage13 = result;
        }

        return result;
    }

    public static ImageSource CachedImage15()
    {
        ImageSource result = cachedImage15;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946852));
            cachedImage15 = result;
        }

        return result;
    }

    public static ImageSource CachedImage17()
    {
        ImageSource result = cachedImage17;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946886));
            cachedImage17 = result;
        }

        return result;
    }

    public static ImageSource CachedImage16()
    {
        ImageSource result = cachedImage16;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402946936));
            cachedImage16 = result;
        }

        return result;
    }

    public static ImageSource CachedImage18()
    {
        ImageSource result = cachedImage18;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402947217));
            cachedImage18 = result;
        }

        return result;
    }

    public static ImageSource CachedImage19()
    {
        ImageSource result = cachedImage19;
        if (null == result)
        {
            result = LoadImage(ResourceStringTable.GetString(1402947253));
            cachedImage19 = result;
        }

        return result;
    }

    /// <summary>
    /// Returns the first frame of the decoded image or null. Exceptions do not leave this method,
    /// so callers must handle a null result.
    /// </summary>
    public static ImageSource LoadImage(string iconFile)
    {
        try
        {
            // The stream is left open because with BitmapCacheOption.Default the decoder may read
            // pixels from it after construction.
            Stream inputStream = EmbeddedResourceLoader.OpenResourceStream(iconFile);
            BitmapDecoder bitmapDecoder;

            // Matching runs on the lowercased name, so a capitalised ending in the name still
            // matches a lowercase ending.
            if (iconFile.ToLower().EndsWith(ResourceStringTable.GetString(1402947237)))
            {
                // PreservePixelFormat keeps the stored pixel format instead of letting WPF convert
                // it.
                bitmapDecoder = new PngBitmapDecoder(inputStream, BitmapCreateOptions.PreservePixelFormat,
                    BitmapCacheOption.Default);
            }
            else if (iconFile.ToLower().EndsWith(ResourceStringTable.GetString(1402947240)))
            {
                bitmapDecoder = new GifBitmapDecoder(inputStream, BitmapCreateOptions.PreservePixelFormat,
                    BitmapCacheOption.Default);
            }
            else if (iconFile.ToLower().EndsWith(ResourceStringTable.GetString(1402947295)))
            {
                bitmapDecoder = new IconBitmapDecoder(inputStream, BitmapCreateOptions.PreservePixelFormat,
                    BitmapCacheOption.Default);
            }
            else
            {
                // An unknown ending throws, but the catch below turns it into a log entry and a
                // null result.
                throw new ArgumentException(ResourceStringTable.GetString(1402947269));
            }

            // Only the first frame is used; further frames of a multi-image icon or an animated
            // GIF are ignored.
            return bitmapDecoder.Frames[0];
        }
        catch (Exception ex)
        {
            // Every exception is caught, whether from a missing resource or a decode error, and
            // logged with the exception attached.
            Logger.LogError(ResourceStringTable.GetString(1402947315), ex);
        }

        return null;
    }
}
