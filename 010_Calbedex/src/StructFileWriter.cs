/*
 * Writes a binary file made of a fixed 32-bit value, the marshalled Header2, an optional Footer2
 * and the raw Data bytes, in that order. Save reads the public Header, Footer and Data fields as
 * they stand, and any failure while writing deletes the partial file and rethrows.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

internal sealed class StructFileWriter
{
	#region Structs
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct Footer2
	{
		public uint Part1;
		public uint Part2;
		public uint Part3;
		public uint Part4;
		public uint Part5;
	}
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct InfoBlock
	{
		public uint Reserved1;
		public uint Flags;
		public uint Code;
		public uint Reserved2;
		public uint Reserved3;
		public uint Reserved4;
		public uint Reserved5;
		public uint Reserved6;
	}
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct Header2
	{
		public uint Size;
		public uint Reserved1;
		public uint Reserved2;
		public uint Reserved3;
		public uint Reserved4;
		public uint Reserved5;
		public uint Reserved6;
		public uint Reserved7;
		public uint Reserved8;
		public uint Reserved9;
		public uint Reserved10;
		public uint Reserved11;
		public uint Reserved12;
		public uint Reserved13;
		public uint Reserved14;
		public uint Reserved15;
		public uint Reserved16;
		public uint Reserved17;
		public InfoBlock Info;
		public uint Reserved18;
		public uint Reserved19;
		public uint Reserved20;
		public uint Reserved21;
		public uint Reserved22;
	}
	#endregion
	public Header2 Header;
	public Footer2 Footer;
	public byte[] Data;
	public StructFileWriter()
	{
		// Size is the marshalled header length: 18 uints, an 8-uint InfoBlock and 5 more uints
		// make 31 × 4 = 124 bytes.
		Header.Size = 124U;
		Header.Reserved7 = 0U;
		Header.Reserved8 = 0U;
		Header.Reserved9 = 0U;
		Header.Reserved10 = 0U;
		Header.Reserved11 = 0U;
		Header.Reserved12 = 0U;
		Header.Reserved13 = 0U;
		Header.Reserved14 = 0U;
		Header.Reserved15 = 0U;
		Header.Reserved16 = 0U;
		Header.Reserved17 = 0U;
		Header.Reserved18 = 0U;
		Header.Reserved19 = 0U;
		Header.Reserved20 = 0U;
		Header.Reserved21 = 0U;
		Header.Reserved22 = 0U;
	}
	public void Save(string path)
	{
		// The footer is included only when the flag bit with value 4 is set in Info.Flags and
		// Info.Code equals a fixed constant.
		bool writeFooter = (this.Header.Info.Flags & 4U) > 0U && this.Header.Info.Code == 808540228U;
		byte[] headerBytes = StructFileWriter.ToBytes<StructFileWriter.Header2>(this.Header);
		byte[] footerBytes = writeFooter ? StructFileWriter.ToBytes<StructFileWriter.Footer2>(this.Footer) : null;
		Stream stream;
		try
		{
			FileStream fileStream = File.Create(path);
			stream = fileStream;
			try
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(stream))
				{
					// BinaryWriter writes this leading value as four little-endian bytes ahead of
					// the header.
					binaryWriter.Write(542327876U);
					binaryWriter.Write(headerBytes);
					if (writeFooter)
					{
						binaryWriter.Write(footerBytes);
					}
					// Write(byte[]) throws on null Data, which lands in the catch and deletes the
					// file.
					binaryWriter.Write(this.Data);
				}
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
			}
		}
		catch (Exception)
		{
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			throw;
		}
	}
	/// <summary>
	/// Copies a struct's sequential, 4-byte-packed layout through unmanaged memory into a new byte
	/// array of its marshalled size.
	/// </summary>
	private static byte[] ToBytes<T>(T value) where T : struct
	{
		int size = Marshal.SizeOf<T>(value);
		byte[] bytes = new byte[size];
		IntPtr intPtr = Marshal.AllocHGlobal(size);
		Marshal.StructureToPtr<T>(value, intPtr, false);
		Marshal.Copy(intPtr, bytes, 0, size);
		Marshal.FreeHGlobal(intPtr);
		return bytes;
	}
}
