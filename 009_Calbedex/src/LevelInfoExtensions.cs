/// <summary>
/// Converts an OptionsHolder into a new LevelInfo, mapping its primary text, name, scale, enabled
/// flag, notes and converted attachment onto the level fields, and returns null for a null holder.
/// </summary>
internal static class LevelInfoExtensions
{
    public static LevelInfo ToLevelInfo(this OptionsHolder holder)
    {
        if (holder == null)
        {
            return null;
        }

        LevelInfo info = new LevelInfo();
        info.ExternalID = holder.GetPrimaryText();
        info.Name = holder.Name;
        info.Elevation = holder.GetScale();
        info.Has3D = holder.GetEnabled();
        info.DefaultDrawingExternalID = holder.GetNotes();
        info.UserType = UserTypeConverter.Convert(holder.GetAttachment());
        return info;
    }
}
