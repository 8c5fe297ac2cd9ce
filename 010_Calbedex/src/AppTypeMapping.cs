/// <summary>
/// Extension method that turns the program element's application-type enum into the matching
/// ProductType. Unknown, and any value not listed (for example an undefined integer cast to the
/// enum), falls back to ProductType.Unknown.
/// </summary>
internal static class AppTypeMapping
{
	public static ProductType ToAppType(this ProgramElement.ApplicationTypeEnum applicationType)
	{
		return applicationType switch
		{
			ProgramElement.ApplicationTypeEnum.Unknown => ProductType.Unknown, 
			ProgramElement.ApplicationTypeEnum.CalbedexQA => ProductType.CalbedexQa, 
			ProgramElement.ApplicationTypeEnum.PureBIM => ProductType.PureBim, 
			ProgramElement.ApplicationTypeEnum.CalbedexBV => ProductType.CalbedexBv, 
			ProgramElement.ApplicationTypeEnum.CalbedexFM => ProductType.CalbedexFm, 
			ProgramElement.ApplicationTypeEnum.CalbedexBP => ProductType.CalbedexBp, 
			ProgramElement.ApplicationTypeEnum.CalbedexFreeBIM => ProductType.CalbedexFreeBim, 
			_ => ProductType.Unknown, 
		};
	}
}
