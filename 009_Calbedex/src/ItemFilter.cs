/*
 * Static checks over Item data: whether an edition list names exactly one supported product
 * edition, and whether a feature list contains a given feature.
 */
using System.Collections.Generic;
using System.Linq;

internal sealed class ItemFilter : FilterBase<Item>
{
    private static bool IsSupportedEdition(List<ProductEdition> editions)
    {
        List<ProductEdition> supported = new List<ProductEdition>
        {
            ProductEdition.CalbedexQa,
            ProductEdition.CalbedexFm,
            ProductEdition.CalbedexFreeBim
        };
        // SingleOrDefault gives the default edition for an empty list, which the next check
        // rejects, and throws when the list holds more than one edition.
        ProductEdition edition = editions.SingleOrDefault();
        return edition != default(ProductEdition) && supported.Contains(edition);
    }

    private static bool HasFeature(PluginFeature feature, List<PluginFeature> features)
    {
        return features.Contains(feature);
    }
}
