/// <summary>
/// Maps an RPC product type onto the CloudDescriptor of the same name, called as an extension
/// method on the enum value.
/// </summary>
internal static class ProductTypeExtensions
{
    public static CloudDescriptor ToBuildingKind(this Calbedex.Plugins.Core.RPC.ProductTypeEnum productType)
    {
        switch (productType)
        {
            // Only these two cases pick a descriptor of their own.
            case Calbedex.Plugins.Core.RPC.ProductTypeEnum.CalbedexFM:
                {
                    return CloudDescriptor.CalbedexFM;
                }
            case Calbedex.Plugins.Core.RPC.ProductTypeEnum.CalbedexApartment:
                {
                    return CloudDescriptor.CalbedexApartment;
                }
            // Any unlisted product type maps to CalbedexBuild.
            case Calbedex.Plugins.Core.RPC.ProductTypeEnum.CalbedexBuild:
            default:
                {
                    return CloudDescriptor.CalbedexBuild;
                }
        }
    }
}
