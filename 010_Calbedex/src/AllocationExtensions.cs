using System.Xml.Linq;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;

/// <summary>
/// Extensions for allocation results.
/// </summary>
internal static class AllocationExtensions
{
    /// <summary>
    /// Builds a <see cref="ValueHolder"/> from the model id and external id of a
    /// <see cref="ProgramElement.SuccessfulAllocation"/> object.
    /// </summary>
    /// <param name="input"><paramref name="input"/></param>
    /// <returns>Constructed <see cref="ValueHolder"/> from input, or null.</returns>
    public static ValueHolder ToRecord(this ProgramElement.SuccessfulAllocation input)
    {
        // A null allocation gives a null stamp instead of an exception, so callers must check the
        // result.
        if (input == null)
        {
            return null;
        }
        ValueHolder stamp = new ValueHolder();
        // The model id goes into the stamp's number, and the external id goes into its text.
        stamp.SetNumber(input.ModelId);
        stamp.SetText(input.ExternalId);
        return stamp;
    }
}
