/// <summary>
/// Product editions; five carry a bor attribute string, while Unknown and PureBim carry none.
/// </summary>
public enum ProductEdition
{
    Unknown = 0,
    [bor("CalbedexQA")]
    CalbedexQa = 1,
    [bor("CalbedexBV")]
    CalbedexBv = 2,
    [bor("CalbedexFM")]
    CalbedexFm = 3,
    [bor("CalbedexBP")]
    CalbedexBp = 4,
    PureBim = 666,
    [bor("CalbedexFreeBIM")]
    CalbedexFreeBim = 5
}
