/// <summary>
/// Validate turns the percentage into a whole-number threshold based on the buffer's subscription
/// count. CheckRule then passes while subscriptions minus changes stay within that threshold, so
/// Validate must run first.
/// </summary>
internal sealed class ChangeRatioValidator : IRecordValidator
{
	private int threshold;
	private int percentage = 10;

	public void Validate(EditBuffer buffer)
	{
		// Integer division truncates: 25 subscriptions at 10 percent give 250 / 100 = 2.
		threshold = buffer.GetSubscriptions().Count * percentage / 100;
	}

	public int GetPercentage()
	{
		return percentage;
	}

	public void SetPercentage(int value)
	{
		percentage = value;
	}

	public bool CheckRule(EditBuffer buffer, GraphEdge edge)
	{
		return buffer.GetSubscriptions().Count - buffer.GetChangeCount() <= threshold;
	}
}
