/// <summary>
/// default(TenantKind) is Unknown, and PureBim carries no TenantCode attribute, so a lookup by that
/// attribute finds nothing for it.
/// </summary>
public enum TenantKind
{
    Unknown = 0,
    [TenantCode("CalbedexQA")]
    CalbedexQa = 1,
    [TenantCode("CalbedexBV")]
    CalbedexBv = 2,
    [TenantCode("CalbedexFM")]
    CalbedexFm = 3,
    [TenantCode("CalbedexBP")]
    CalbedexBp = 4,
    [TenantCode("CalbedexFreeBIM")]
    CalbedexFreeBim = 5,
    PureBim = 666,
}
