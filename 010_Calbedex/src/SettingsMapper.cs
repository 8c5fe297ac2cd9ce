/// <summary>
/// Extension that turns an ElementFilter into a new ModelInfo, or returns null for a null filter;
/// the file path goes through Check.CareFilePath and the flags come from the filter's getters.
/// </summary>
internal static class SettingsMapper
{
    internal static ModelInfo ToSettings(this ElementFilter filter)
    {
        return filter == null
            ? null
            : new ModelInfo
            {
                File = Check.CareFilePath(filter.FilePath),
                OnlySurroundings = filter.GetClipOnlySurroundings(),
                EnableGridlines = filter.GetEnableGridlines(),
                EnableRooms = filter.GetEnableGridlines(),
            };
    }
}
