/// <summary>
/// Holds one mutable string key and string value pair, whose properties read and overwrite their
/// backing fields directly, with no checks on null or any other input.
/// </summary>
internal sealed class CacheEntry

{

    private string entryValue;

    private string entryKey;



    public string Value

    {

        get

        {

            return entryValue;

        }

        set

        {

            entryValue = value;

        }

    }



    public string Key

    {

        get

        {

            return entryKey;

        }

        set

        {

            entryKey = value;

        }

    }

}
