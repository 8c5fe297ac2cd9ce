using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;
using Xunit;

public class VersionTests
{
    /// <summary>
    /// The third case fails under string comparison, where "2.10.0" sorts below "2.9.0"; it passes
    /// only if each part is compared as a number.
    /// </summary>
    [Theory]
    [InlineData("2.0.0", "2.0.0", 0)]
    [InlineData("2.0.0", "2.0.1", -1)]
    [InlineData("2.10.0", "2.9.0", 1)]
    public void PluginVersionsCompareNumericallyPartByPart(string a, string b, int sign)
    {
        var left = new PluginVersion(a);
        var right = new PluginVersion(b);
        // Each operator is checked on its own against the expected sign, so == and < must stay
        // consistent with <= for every case.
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
        // Keys are equal only when both the version and the outdated flag match.
        Assert.True(key.Equals(new PluginVersionKey(new PluginVersion("2.0.0"), false)));
        Assert.False(key.Equals(new PluginVersionKey(new PluginVersion("2.0.0"), true)));
        Assert.False(key.Equals(new PluginVersionKey(new PluginVersion("2.0.1"), false)));
    }
}

public class VersionCheckTests
{
    private static readonly CADVersion Host = new CADVersion(CadProgram.Navisworks, "Navisworks Manage", "21", "21.0 / 1", "en-US", null);

    private static void License(params PluginVersionKey[] keys)
    {
        var config = new PluginConfiguration();
        config.SetCadListsByProgram(new Dictionary<CadProgram, List<PluginVersionKey>> { [CadProgram.Navisworks] = keys.ToList() });
        ConfigStore.SetConfig(config);
    }

    [Theory]
    [InlineData("2.0.0", false, (int)VersionState.Licensed)]
    [InlineData("2.0.0", true, (int)VersionState.Outdated)]
    [InlineData("1.9.0", false, (int)VersionState.NotLicensed)]
    public void ThePluginVersionIsCheckedAgainstTheVersionsLicensedForTheHost(string licensed, bool outdated, int expected)
    {
        // The host set here makes the check read the Navisworks licence list filled in below.
        ProjectContext.SetVersions(Host, new PluginVersion("2.0.0"));
        // A licensed 2.0.0 flagged outdated gives Outdated; a lower licensed 1.9.0 does not cover
        // 2.0.0 and gives NotLicensed.
        License(new PluginVersionKey(new PluginVersion(licensed), outdated));
        try
        {
            Assert.Equal((VersionState)expected, PluginVersionCheck.ResolveState(new PluginVersion("2.0.0")).GetState());
        }
        finally
        {
            // Clearing the configuration keeps later tests without licence data, which the refusal
            // test below relies on.
            ConfigStore.SetConfig(null);
        }
    }

    [Fact]
    public void TheRibbonPluginsStartIsRefusedWithoutLicenceData()
    {
        Assert.Equal(VersionState.NoLicenseData, PluginVersionCheck.ResolveState(new PluginVersion("2.0.0")).GetState());
        // The plug-in's static constructor takes the host's version from the host and checks it
        // first; nothing after the check (sign-in host, message-box bridge) is set up.
        Assert.Throws<TypeInitializationException>(() => new CalbedexCommandPlugin());
        // The host and plug-in versions are stored before the failing check, so they stay readable
        // after the throw.
        Assert.Equal(CadProgram.Navisworks, ProjectContext.GetCadProgram());
        Assert.Equal("2.0.0", ProjectContext.GetCurrentVersion().ToString());
    }
}
