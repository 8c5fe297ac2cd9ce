/// <summary>
/// Editions 1 to 5 each carry an EditionCode string, while Unknown at 0 and PureBim at 666 carry
/// none.
/// </summary>
public enum ProductEdition
{
    Unknown = 0,
    [EditionCode("CalbedexQA")]
    CalbedexQa = 1,
    [EditionCode("CalbedexBV")]
    CalbedexBv = 2,
    [EditionCode("CalbedexFM")]
    CalbedexFm = 3,
    [EditionCode("CalbedexBP")]
    CalbedexBp = 4,
    [EditionCode("CalbedexFreeBIM")]
    CalbedexFreeBim = 5,
    PureBim = 666,
}
