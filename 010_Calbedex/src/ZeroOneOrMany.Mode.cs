internal partial struct ZeroOneOrMany<T0>
{
	/// <summary>
	/// Which field holds the data. Zero is the default, so a default value holds nothing.
	/// </summary>
	private enum Mode
	{
		Zero,
		One,
		More
	}
}
