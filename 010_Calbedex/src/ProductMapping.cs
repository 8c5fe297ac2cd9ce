/*
 * Turns a ProductItem into a new CloudInfo through an extension method that copies the item's
 * fields into the matching setters, converting the item type to a building kind first.
 */
using Calbedex.Plugins.Core.RPC;

internal static class ProductMapping
{
    public static CloudInfo ToCatalogItem(this ProductItem item)
    {
        // A null item gives null rather than an empty CloudInfo.
        if (item == null)
            return null;

        var productEntity = new CloudInfo();
        productEntity.SetDescriptor(ProductTypeExtensions.ToBuildingKind(item.Type));
        productEntity.Name = item.Name;
        productEntity.SetPath(item.ItemId);
        productEntity.SetPublic(item.IsFavorite);
        productEntity.SetLabel(item.PhotoUrl);
        // The site user id is stored in the size field.
        productEntity.SetSizeBytes(item.SiteUserId);
        productEntity.SetReadOnly(item.Blocked);
        productEntity.SetCreatedAt(item.LastUseDate);

        return productEntity;
    }
}
