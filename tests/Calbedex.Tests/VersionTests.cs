using Calbedex.Plugins.Core.Validation.VersionValidation;
using Xunit;

public class VersionTests
{
    [Theory]
    [InlineData("2.0.0", "2.0.0", 0)]
    [InlineData("2.0.0", "2.0.1", -1)]
    [InlineData("2.10.0", "2.9.0", 1)]
    public void PluginVersionsCompareNumericallyPartByPart(string a, string b, int sign)
    {
        var left = new PluginVersion(a);
        var right = new PluginVersion(b);
        Assert.Equal(sign == 0, left == right);
        Assert.Equal(sign < 0, left < right);
        Assert.Equal(sign > 0, left > right);
        Assert.Equal(sign <= 0, left <= right);
    }

    [Theory]
    [InlineData("2.0")]
    [InlineData("2.x.0")]
    [InlineData("")]
    public void AVersionWithoutThreeNumericPartsIsInvalid(string text)
    {
        Assert.False(new PluginVersion(text).IsValid);
    }

    [Fact]
    public void LicensedVersionKeysMatchOnVersionAndFlag()
    {
        var key = new PluginVersionKey(new PluginVersion("2.0.0"), false);
        Assert.True(key.Equals(new PluginVersionKey(new PluginVersion("2.0.0"), false)));
        Assert.False(key.Equals(new PluginVersionKey(new PluginVersion("2.0.0"), true)));
        Assert.False(key.Equals(new PluginVersionKey(new PluginVersion("2.0.1"), false)));
    }
}
