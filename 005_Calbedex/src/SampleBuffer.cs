using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

	/// <summary>
	/// This is a type-punning layout: the runtime does not check array types, so a typed view's
	/// Length is the byte count, and indexing past the real element count is not caught.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 2)]
	internal sealed class SampleBuffer
	{
		[FieldOffset(0)]
		public byte[] ByteView;

		[FieldOffset(0)]
		public short[] ShortView;

		[FieldOffset(0)]
		public ushort[] UShortView;

		[FieldOffset(0)]
		public int[] IntView;

		[FieldOffset(0)]
		public uint[] UIntView;
	}
