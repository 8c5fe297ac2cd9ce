/// <summary>
/// Validator for BoxFile whose feature check returns FeatureFlags.gbd(), ignoring the file.
/// </summary>
internal sealed class NvValidator : ValidatorBase<BoxFile>
{
    private bool IsFeatureEnabled(BoxFile file)
    {
        return FeatureFlags.gbd();
    }
}
