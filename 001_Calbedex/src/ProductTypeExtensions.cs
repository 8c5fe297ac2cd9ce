internal static class ProductTypeExtensions
{
    /// <summary>
    /// Any product type not listed maps to CalbedexBuild, the same as CalbedexBuild itself.
    /// </summary>
    public static ProductKind ToProductKind(this ProductCatalog.ProductTypeEnum t)
    {
        switch(t)
        {
            case ProductCatalog.ProductTypeEnum.CalbedexBuild:
                return ProductKind.CalbedexBuild;
            case ProductCatalog.ProductTypeEnum.CalbedexFM:
                return ProductKind.CalbedexFm;
            case ProductCatalog.ProductTypeEnum.CalbedexApartment:
                return ProductKind.CalbedexApartment;
            default:
                return ProductKind.CalbedexBuild;
        }
    }
}
