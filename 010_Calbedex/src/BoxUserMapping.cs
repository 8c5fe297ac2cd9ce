/// <summary>
/// Extension method that turns a UserAccount into a BoxUserBuilder, returned as an IPropertyRecord,
/// or null for a null account. Each account field goes to one builder setter, paired exactly as
/// written.
/// </summary>
static class BoxUserMapping
{
    internal static IPropertyRecord ToBoxUser(this UserAccount account)
    {
        if (account is null)
            return null;

        var user = new BoxUserBuilder();

        user.SetId((EntityId)account.Id);
        user.Name = account.Name;
        user.SetLabel(account.PhotoURL);
        user.SetEnabled(account.IsStared);
        user.SetVisible(account.IsBlocked);
        user.SetReadOnly(account.IsMFARequired);
        user.SetParentId(account.SiteRightID);
        user.SetLastUsedByUser(account.LastUsedByUser);
        // A null Modules list passes null to SetChildren; otherwise each module is converted with
        // CategoryMapper.ToCategory.
        user.SetChildren(account.Modules?.ConvertAll<ChildItem>(CategoryMapper.ToCategory));
        user.SetBoxFolderRequired(account.BoxFolderRequired);
        user.SetSourceId(account.SiteID);
        user.SetHasBoxFolders(account.HasBoxFolders);

        return user;
    }
}
