/// <summary>
/// Translates level user types between mz.LevelUserTypeEnum and Annotation2 with two extension
/// methods that pair members of the same name, so each listed member converts back to itself after
/// a round trip.
/// </summary>
internal static class LevelUserTypeMapping
{
    public static Annotation2 ToLevelUserKind(this mz.LevelUserTypeEnum levelUserType)
    {
        switch (levelUserType)
        {
        // The default branch is taken only when no case matches, wherever it sits in the switch;
        // any value not listed below, such as an integer cast to the enum, becomes Unknown instead
        // of throwing.
        default:
            return Annotation2.Unknown;
        case mz.LevelUserTypeEnum.Invalid:
            return Annotation2.Invalid;
        case mz.LevelUserTypeEnum.Unknown:
            return Annotation2.Unknown;
        case mz.LevelUserTypeEnum.Normal:
            return Annotation2.Normal;
        case mz.LevelUserTypeEnum.InsertedStorey:
            return Annotation2.InsertedStorey;
        case mz.LevelUserTypeEnum.TopStorey:
            return Annotation2.TopStorey;
        case mz.LevelUserTypeEnum.Mezzanin:
            return Annotation2.Mezzanin;
        case mz.LevelUserTypeEnum.CrawlSpace:
            return Annotation2.CrawlSpace;
        case mz.LevelUserTypeEnum.Parterre:
            return Annotation2.Parterre;
        }
    }

    public static mz.LevelUserTypeEnum ToLevelUserTypeEnum(this Annotation2 levelUserKind)
    {
        switch (levelUserKind)
        {
        // Mirrors the forward mapping: an unlisted Annotation2 value falls back to Unknown, so it
        // does not come back as its original value after a round trip.
        default:
            return mz.LevelUserTypeEnum.Unknown;
        case Annotation2.Invalid:
            return mz.LevelUserTypeEnum.Invalid;
        case Annotation2.Unknown:
            return mz.LevelUserTypeEnum.Unknown;
        case Annotation2.Normal:
            return mz.LevelUserTypeEnum.Normal;
        case Annotation2.InsertedStorey:
            return mz.LevelUserTypeEnum.InsertedStorey;
        case Annotation2.TopStorey:
            return mz.LevelUserTypeEnum.TopStorey;
        case Annotation2.Mezzanin:
            return mz.LevelUserTypeEnum.Mezzanin;
        case Annotation2.CrawlSpace:
            return mz.LevelUserTypeEnum.CrawlSpace;
        case Annotation2.Parterre:
            return mz.LevelUserTypeEnum.Parterre;
        }
    }
}
