/*
 * Extension method that copies a product record field by field into a new FolderInfo and returns
 * the type's default for a null input.
 */
using System;

namespace NorriRix
{
    internal static class ProductItemMapper
    {
        public static FolderInfo ToItemModel(this avb.ProductItem product)
        {
            if (product == null)
            {
                // A null product throws no exception here, so callers must handle the default
                // result themselves.
                return default;
            }
            else
            {
                FolderInfo item = new FolderInfo();
                item.SetPlanItemType(ItemTypes.ProductFromInt(product.Type));
                item.Name = product.Name;
                item.SetId(product.ItemId);
                item.SetIsFavorite(product.IsFavorite);
                item.SetPhotoUrl(product.PhotoUrl);
                item.SetSiteUserId((long)product.SiteUserId);
                item.SetBlocked(product.Blocked);
                item.SetLastUseDate(product.LastUseDate);

                return item;
            }
        }
    }
}
