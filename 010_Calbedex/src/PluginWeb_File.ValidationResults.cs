/*
 * An ApiResponse carrying ServiceResponse validation results, starting with an empty list so
 * callers can add results at once.
 */
using System.Collections.Generic;

internal sealed class ValidationReport : ApiResponse
{
    private List<ServiceResponse> validationResults = new List<ServiceResponse>();

    public List<ServiceResponse> ValidationResults
    {
        get
        {
            return validationResults;
        }
        set => validationResults = value;
    }
}
