internal static class ProductTypeExtensions
{
    public static CloudDescriptor ToBuildingKind(this tp.ProductTypeEnum productType)
    {
        switch (productType)
        {
            case tp.ProductTypeEnum.CalbedexFM:
                {
                    return CloudDescriptor.CalbedexFM;
                }
            case tp.ProductTypeEnum.CalbedexApartment:
                {
                    return CloudDescriptor.CalbedexApartment;
                }
            // Any unlisted product type maps to CalbedexBuild.
            case tp.ProductTypeEnum.CalbedexBuild:
            default:
                {
                    return CloudDescriptor.CalbedexBuild;
                }
        }
    }
}
