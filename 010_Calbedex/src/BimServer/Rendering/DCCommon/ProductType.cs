using System.ComponentModel;

/// <summary>
/// The Description strings are the product names used externally. The numeric values must not be
/// renumbered.
/// </summary>
public enum ProductType
{
    Unknown = 0,
    [Description("CalbedexQA")] CalbedexQa = 1,
    [Description("CalbedexBV")] CalbedexBv = 2,
    [Description("CalbedexFM")] CalbedexFm = 3,
    [Description("CalbedexBP")] CalbedexBp = 4,
    [Description("CalbedexFreeBIM")] CalbedexFreeBim = 5,
    PureBim = 666
}
