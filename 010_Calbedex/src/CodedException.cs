/*
 * Exception that carries an integer code beside its message, with or without an inner exception.
 */
using System;

internal sealed class CodedException : Exception
{
	private readonly int code;

	public CodedException(string message, int? code = null) : base(message)
	{
		// A missing or null code is stored as -1.
		this.code = code.GetValueOrDefault(-1);
	}

	public CodedException(string message, Exception innerException, int? code = null) : base(message, innerException)
	{
		this.code = code.GetValueOrDefault(-1);
	}

	public int GetCode()
	{
		return code;
	}
}
