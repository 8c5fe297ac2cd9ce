namespace BoxUpload
{
    /// <summary>
    /// A file name is refused when it holds a character that file names may not contain.
    /// </summary>
    internal static class NameValidator
    {
        public static bool HasInvalidCharacters(string name)
        {
            return name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0;
        }
    }
}
