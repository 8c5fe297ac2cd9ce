using System.IO;
using BimServer.Rendering.DCCommon;
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Xunit;

/// <summary>
/// The enum mappings (modules, application and product types, capture kinds), the custom property ids,
/// the short buffer view, edge spacing, the CSV row reader and the dates the value converter stores.
/// </summary>
public class MappingAndReaderTests
{
    [Theory]
    [InlineData(ModuleKind.Comments, ChildItem.Comments)]
    [InlineData(ModuleKind.PointCloud, ChildItem.PointCloud)]
    [InlineData(ModuleKind.Collab, ChildItem.Unknown)]
    public void ModulesMapToCategoriesAndUnlistedOnesToUnknown(ModuleKind module, ChildItem expected)
    {
        Assert.Equal(expected, module.ToCategory());
    }

    [Theory]
    [InlineData(ApplicationTypeEnum.CalbedexFM, ProductType.CalbedexFm)]
    [InlineData(ApplicationTypeEnum.CalbedexFreeBIM, ProductType.CalbedexFreeBim)]
    [InlineData((ApplicationTypeEnum)99, ProductType.Unknown)]
    public void ApplicationTypesMapToProductTypes(ApplicationTypeEnum type, ProductType expected)
    {
        Assert.Equal(expected, type.ToAppType());
    }

    [Theory]
    [InlineData(ProductTypeEnum.CalbedexFM, CloudDescriptor.CalbedexFM)]
    [InlineData(ProductTypeEnum.CalbedexApartment, CloudDescriptor.CalbedexApartment)]
    [InlineData((ProductTypeEnum)99, CloudDescriptor.CalbedexBuild)]
    public void ProductsMapToCloudInfoWithTheirBuildingKind(ProductTypeEnum type, CloudDescriptor expected)
    {
        Assert.Null(ProductMapping.ToCatalogItem(null));
        Assert.Equal(expected, new ProductItem { Type = type }.ToCatalogItem().GetDescriptor());
    }

    [Fact]
    public void CustomPropertyNamesGetIdsBelowTheFixedOnesOncePerName()
    {
        int first = CustomPropertyIdRegistry.GetOrAssignId("Custom Name A");
        Assert.True(first < (int)CustomPropertyId.IfcModelPropertyConfig);
        Assert.Equal(first, CustomPropertyIdRegistry.GetOrAssignId("CUSTOM name a"));
        Assert.Equal(first - 1, CustomPropertyIdRegistry.GetOrAssignId("Custom Name B"));
    }

    [Fact]
    public void ShortViewReadsLittleEndianShortsAndDropsAnOddByte()
    {
        var stream = new MemoryStream();
        stream.Write(new byte[] { 1, 0, 2, 1, 0xFF, 0xFF, 9 }, 0, 7);
        var view = new ShortBufferView(ref stream);
        Assert.Equal(3, view.Count);
        Assert.Equal((short)0x0102, view[1]);
        Assert.Equal((short)-1, view[2u]);

        var tail = new ShortBufferView(ref stream, 2, 4);
        Assert.Equal(2, tail.Count);
        Assert.Equal((short)0x0102, tail[0]);
    }

    [Theory]
    [InlineData(false, 0, (int)SpacingValidator.SpacingResult.Overlap)]
    [InlineData(true, 0, (int)SpacingValidator.SpacingResult.None)]
    [InlineData(true, 1, (int)SpacingValidator.SpacingResult.Mismatch)]
    public void EdgeSpacingComparesTheNormalsOfItsTriangles(bool sameFacing, int secondIndex, int expectedResult)
    {
        var expected = (SpacingValidator.SpacingResult)expectedResult;
        var a = new ModelItem2(new Vector33(0, 0, 0));
        var b = new ModelItem2(new Vector33(1, 0, 0));
        var c = new ModelItem2(new Vector33(0, 1, 0));
        var edge = new SpacingValidator(a, b);
        edge.GetCandidates().Add(new Triangle(a, b, c));
        Assert.Equal(SpacingValidator.SpacingResult.Single, edge.ValidateSpacing(out _));
        edge.GetCandidates().Add(sameFacing ? new Triangle(a, b, c, secondIndex) : new Triangle(b, a, c, secondIndex));
        Assert.Equal(expected, edge.ValidateSpacing(out double spacing));
        if (expected == SpacingValidator.SpacingResult.Overlap)
            Assert.InRange(spacing, 0.98, 1.0);
    }

    [Theory]
    [InlineData("a,b,", (int)ReadFlags.EmptyRow, "a|b|")]
    [InlineData("\"x,\"\"y\"\"\",z", (int)ReadFlags.EmptyRow, "x,\"y\"|z")]
    [InlineData("\nq", (int)ReadFlags.SkipEmpty, "q")]
    [InlineData("\nq", (int)ReadFlags.EmptyRow, "")]
    [InlineData("\"two\nlines\"", (int)ReadFlags.EmptyRow, "two\r\nlines")]
    public void CsvRowsSplitOnTheSeparatorAndKeepQuotedText(string text, int flags, string expected)
    {
        using (var reader = new CsvRowReader(new StringReader(text), (ReadFlags)flags))
        {
            reader.SetFirstChar(',');
            reader.SetSecondChar('"');
            var fields = new System.Collections.Generic.List<string> { "stale", "stale", "stale", "stale" };
            Assert.True(reader.ReadFields(fields));
            Assert.Equal(expected, string.Join("|", fields).Replace(System.Environment.NewLine, "\r\n"));
        }
    }

    [Fact]
    public void ALocalDateIsStoredAsMillisecondsSinceTheUtcEpoch()
    {
        // A local zone nine hours ahead of UTC, without daylight saving, for this case only.
        string zone = System.Environment.GetEnvironmentVariable("TZ");
        System.Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
        System.TimeZoneInfo.ClearCachedData();
        try
        {
            System.Type type = typeof(System.DateTime);
            object value = new System.DateTime(1970, 1, 2, 9, 0, 0, System.DateTimeKind.Local);
            new SerializedValueConverter().ConvertToSerializable(ref type, ref value);
            Assert.Equal(86400000L, value);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("TZ", zone);
            System.TimeZoneInfo.ClearCachedData();
        }
    }

    [Theory]
    [InlineData(CaptureElementKind.PointCloud, CaptureElementTypeEnum.Pointcloud)]
    [InlineData(CaptureElementKind.Image2D, CaptureElementTypeEnum.Image2D)]
    public void CaptureKindsMapOneToOneAndAnUnlistedOneIsRefused(CaptureElementKind kind, CaptureElementTypeEnum expected)
    {
        Assert.Equal(expected, kind.ToCaptureElementType());
        Assert.Throws<UnexpectedEnumValueException>(() => CaptureElementKind.Unknown.ToCaptureElementType());
    }
}
