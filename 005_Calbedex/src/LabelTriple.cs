/// <summary>
/// Holds three independent label texts, primary, secondary and tertiary, each stored exactly as
/// given through a getter and setter pair, with no checks or defaults.
/// </summary>
public sealed class LabelTriple {
    private string primaryText;
    private string secondaryText;
    private string tertiaryText;

    public string GetPrimaryText() {
        return primaryText;
    }

    public void SetPrimaryText(string value) {
        primaryText = value;
    }

    public string GetSecondaryText() {
        return secondaryText;
    }

    public void SetSecondaryText(string value) {
        secondaryText = value;
    }

    public string GetTertiaryText() {
        return tertiaryText;
    }

    public void SetTertiaryText(string value) {
        tertiaryText = value;
    }
}
