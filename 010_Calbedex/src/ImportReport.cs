using System.Collections.Generic;

/// <summary>
/// Outcome of a building model import, with its errors and warnings.
/// </summary>
internal sealed class ImportReport
{
	public long BuildingModelId { get; set; }

	/// <summary>
	/// Both lists start empty rather than null, so callers can add to them straight away.
	/// </summary>
	public List<string> Errors { get; set; } = [];
	public List<string> Warnings { get; set; } = [];
}
