/*
 * Produces random values from one cryptographic generator shared by all calls and created in the
 * static constructor; each call fills a new 4- or 8-byte buffer and reinterprets the bytes with
 * BitConverter.
 */
using System;
using System.Security.Cryptography;

internal static class SecureRandom
{
	private static readonly RandomNumberGenerator generator;

	static SecureRandom()
	{
		generator = RandomNumberGenerator.Create();
	}

	public static int NextInt()
	{
		var bytes = new byte[4];
		generator.GetBytes(bytes);
		return BitConverter.ToInt32(bytes, 0);
	}

	public static uint NextUInt()
	{
		var bytes = new byte[4];
		generator.GetBytes(bytes);
		return BitConverter.ToUInt32(bytes, 0);
	}

	public static long NextLong()
	{
		var bytes = new byte[8];
		generator.GetBytes(bytes);
		return BitConverter.ToInt64(bytes, 0);
	}

	public static ulong NextULong()
	{
		var bytes = new byte[8];
		generator.GetBytes(bytes);
		return BitConverter.ToUInt64(bytes, 0);
	}

	public static double NextDouble()
	{
		var bytes = new byte[8];
		generator.GetBytes(bytes);
		// Dividing by 2048 keeps the top 53 bits, and dividing by 2^53 maps them into [0, 1); all
		// bits set gives 1 - 2^-53.
		return BitConverter.ToUInt64(bytes, 0) / 2048ul / 9007199254740992.0;
	}
}
