/*
 * Decodes an LZMA stream into an output stream. WriteBytes must come first, because it unpacks the
 * properties into the window size and the literal and position-bit settings, creating the literal
 * coders and the position mask that CopyStreams needs. CopyStreams resets every probability model,
 * then reads range-coded bits and chooses between literals, short repeats, repeats of one of four
 * remembered distances and new matches. It writes through the sliding window until outSize bytes
 * exist or an end marker appears.
 */
using System;
using System.IO;

/// <summary>
/// LZMA decoder. WriteBytes applies the 5-byte properties, ReadHeader can prime the window, and
/// CopyStreams decodes one stream of outSize bytes.
/// </summary>
internal sealed class CryptoHeader : IStreamCopier, IByteSink
{
	/// <summary>
	/// Decodes match lengths in three ranges: 0 to 7 from a 3-bit tree per position state, 8 to 15
	/// from a second tree per position state, and 16 and up from the shared 8-bit tree. Callers add
	/// 2.
	/// </summary>
	private sealed class LengthDecoder
	{
		private BitDecoder choice;

		private BitDecoder choice2;

		private uint numPosStates;

		private BitTreeDecoder[] lowCoders = new BitTreeDecoder[16];

		private BitTreeDecoder[] midCoders = new BitTreeDecoder[16];

		private BitTreeDecoder highCoder = new BitTreeDecoder(8);

		public LengthDecoder()
		{
		}

		/// <summary>
		/// Creates coders only for slots not yet allocated and keeps the existing ones.
		/// numPosStates must not exceed 16, the size of both arrays.
		/// </summary>
		public void SetNumPosStates(uint numPosStates)
		{
			for (uint i = this.numPosStates; i < numPosStates; i++)
			{
				lowCoders[i] = new BitTreeDecoder(3);
				midCoders[i] = new BitTreeDecoder(3);
			}
			this.numPosStates = numPosStates;
		}

		public void InitModels()
		{
			choice.Init();
			for (uint i = 0u; i < numPosStates; i++)
			{
				lowCoders[i].Init();
				midCoders[i].Init();
			}
			choice2.Init();
			highCoder.Init();
		}

		public uint DecodeLength(RangeDecoder rangeDecoder, uint posState)
		{
			if (choice.Decode(rangeDecoder) == 0)
			{
				return lowCoders[posState].Decode(rangeDecoder);
			}
			uint length = 8u;
			if (choice2.Decode(rangeDecoder) == 0)
			{
				length += midCoders[posState].Decode(rangeDecoder);
			}
			else
			{
				// Example: choice 1, choice2 1 and a high tree value of 5 give 8 + 8 + 5 = 21,
				// which the caller turns into a length of 23.
				length += 8u;
				length += highCoder.Decode(rangeDecoder);
			}
			return length;
		}
	}

	private sealed class LiteralDecoder
	{
		/// <summary>
		/// Each coder holds 768 probabilities: slots 1 to 255 for the plain bit tree, plus two
		/// 256-slot blocks used while the bits of a match byte are being followed.
		/// </summary>
		internal struct LiteralCoder
		{
			private BitDecoder[] decoders;

			public void Allocate()
			{
				decoders = new BitDecoder[768];
			}

			public void Reset()
			{
				for (int i = 0; i < 768; i++)
				{
					decoders[i].Init();
				}
			}

			public byte DecodeSymbol(RangeDecoder rangeDecoder)
			{
				// symbol starts at 1 and gains one bit per step, so after eight bits it lies in
				// 256..511 and the cast to byte drops the leading 1.
				uint symbol = 1u;
				do
				{
					symbol = (symbol << 1) | decoders[symbol].Decode(rangeDecoder);
				}
				while (symbol < 256);
				return (byte)symbol;
			}

			public byte DecodeMatchedSymbol(RangeDecoder rangeDecoder, byte matchByte)
			{
				uint symbol = 1u;
				do
				{
					uint matchBit = (uint)((matchByte >> 7) & 1);
					matchByte <<= 1;
					// Picks block 256 or 512 by the match byte's current bit. At the first decoded
					// bit that differs from it, the rest of the byte is decoded with the plain
					// tree.
					uint bit = decoders[((1 + matchBit) << 8) + symbol].Decode(rangeDecoder);
					symbol = (symbol << 1) | bit;
					if (matchBit != bit)
					{
						while (symbol < 256)
						{
							symbol = (symbol << 1) | decoders[symbol].Decode(rangeDecoder);
						}
						break;
					}
				}
				while (symbol < 256);
				return (byte)symbol;
			}
		}

		private CryptoHeader.LiteralDecoder.LiteralCoder[] coders;

		private int numPrevBits;

		private int numPosBits;

		private uint posMask;

		public void Configure(int numPosBits, int numPrevBits)
		{
			// Rebuilds the coders only on first use or when lc or lp change. The count is 1 << (lc
			// + lp), because + binds tighter than <<; for example, lc 3 and lp 0 give 8 coders.
			if (coders == null || this.numPrevBits != numPrevBits || this.numPosBits != numPosBits)
			{
				this.numPosBits = numPosBits;
				posMask = (1u << numPosBits) - 1;
				this.numPrevBits = numPrevBits;
				uint numStates = (uint)(1 << this.numPrevBits + this.numPosBits);
				coders = new CryptoHeader.LiteralDecoder.LiteralCoder[numStates];
				for (uint i = 0u; i < numStates; i++)
				{
					coders[i].Allocate();
				}
			}
		}

		public void InitCoders()
		{
			uint numStates = (uint)(1 << numPrevBits + numPosBits);
			for (uint i = 0u; i < numStates; i++)
			{
				coders[i].Reset();
			}
		}

		private uint GetState(uint pos, byte prevByte)
		{
			// Combines the low lp bits of the position with the top lc bits of the previous byte.
			// Example: lc 3, lp 0 and a previous byte of 0xE1 give 0xE1 >> 5 = 7.
			return (uint)(((posMask & pos) << numPrevBits) + (prevByte >> 8 - numPrevBits));
		}

		public byte DecodeNormal(RangeDecoder rangeDecoder, uint pos, byte prevByte)
		{
			return coders[(int)GetState(pos, prevByte)].DecodeSymbol(rangeDecoder);
		}

		public byte DecodeMatched(RangeDecoder rangeDecoder, uint pos, byte prevByte, byte matchByte)
		{
			return coders[(int)GetState(pos, prevByte)].DecodeMatchedSymbol(rangeDecoder, matchByte);
		}
	}

	private uint dictionarySize;

	/// <summary>
	/// The dictionary size raised to at least 1. CopyStreams rejects any distance at or above this
	/// value.
	/// </summary>
	private uint dictionarySizeCheck;

	private uint posStateMask;

	private bool solid;

	private SlidingWindow2 outWindow = new SlidingWindow2();

	private RangeDecoder rangeDecoder = new RangeDecoder();

	/// <summary>
	/// 12 states times 16 position states, indexed as (state &lt;&lt; 4) + posState, as
	/// isRep0LongDecoders is.
	/// </summary>
	private BitDecoder[] isMatchDecoders = new BitDecoder[192];

	private BitDecoder[] isRepDecoders = new BitDecoder[12];

	private BitDecoder[] isRepG0Decoders = new BitDecoder[12];

	private BitDecoder[] isRepG1Decoders = new BitDecoder[12];

	private BitDecoder[] isRepG2Decoders = new BitDecoder[12];

	private BitDecoder[] isRep0LongDecoders = new BitDecoder[192];

	private BitTreeDecoder[] posSlotDecoders = new BitTreeDecoder[4];

	private BitDecoder[] posDecoders = new BitDecoder[114];

	private BitTreeDecoder posAlignDecoder = new BitTreeDecoder(4);

	private CryptoHeader.LengthDecoder lenDecoder = new CryptoHeader.LengthDecoder();

	private CryptoHeader.LengthDecoder repLenDecoder = new CryptoHeader.LengthDecoder();

	private CryptoHeader.LiteralDecoder literalDecoder = new CryptoHeader.LiteralDecoder();

	public CryptoHeader()
	{
		// Starts at uint.MaxValue, so the first SetDictionarySize call with any other value
		// allocates the window.
		dictionarySize = uint.MaxValue;
		for (int i = 0; i < 4; i++)
		{
			posSlotDecoders[i] = new BitTreeDecoder(6);
		}
	}

	private void SetDictionarySize(uint dictionarySize)
	{
		if (this.dictionarySize != dictionarySize)
		{
			this.dictionarySize = dictionarySize;
			dictionarySizeCheck = Math.Max(this.dictionarySize, 1u);
			// The window is at least 4096 bytes even when the dictionary is smaller.
			uint length = Math.Max(dictionarySizeCheck, 4096u);
			outWindow.Initialize(length);
		}
	}

	private void SetLiteralProperties(int posBits, int prevBits)
	{
		if (posBits > 8)
		{
			throw new ArgumentException();
		}
		if (prevBits > 8)
		{
			throw new ArgumentException();
		}
		literalDecoder.Configure(posBits, prevBits);
	}

	private void SetPosBitsProperties(int pb)
	{
		if (pb > 4)
		{
			throw new ArgumentException();
		}
		uint numPosStates = (uint)(1 << pb);
		lenDecoder.SetNumPosStates(numPosStates);
		repLenDecoder.SetNumPosStates(numPosStates);
		// Example: pb 2 gives 4 position states and mask 3, so nowPos & 3 selects the match and
		// length coders.
		posStateMask = numPosStates - 1;
	}

	private void InitDecoder(Stream inStream, Stream outStream)
	{
		// Every probability model is reset on each call, so no model statistics carry over from
		// one CopyStreams call to the next.
		rangeDecoder.Init(inStream);
		outWindow.Attach(outStream, solid);
		for (uint i = 0u; i < 12; i++)
		{
			for (uint j = 0u; j <= posStateMask; j++)
			{
				uint index = (i << 4) + j;
				isMatchDecoders[index].Init();
				isRep0LongDecoders[index].Init();
			}
			isRepDecoders[i].Init();
			isRepG0Decoders[i].Init();
			isRepG1Decoders[i].Init();
			isRepG2Decoders[i].Init();
		}
		literalDecoder.InitCoders();
		for (uint i = 0u; i < 4; i++)
		{
			posSlotDecoders[i].Init();
		}
		for (uint i = 0u; i < 114; i++)
		{
			posDecoders[i].Init();
		}
		lenDecoder.InitModels();
		repLenDecoder.InitModels();
		posAlignDecoder.Init();
	}

	public void CopyStreams(Stream inStream, Stream outStream, long inSize, long outSize, IRangeCallback progress)
	{
		InitDecoder(inStream, outStream);
		StateTables.LzmaState state = default(StateTables.LzmaState);
		state.Reset();
		uint rep0 = 0u;
		uint rep1 = 0u;
		uint rep2 = 0u;
		uint rep3 = 0u;
		ulong nowPos = 0uL;
		ulong outSize64 = (ulong)outSize;
		// The first byte must be a literal, decoded with position 0 and previous byte 0. A match
		// bit at this point throws DataErrorException.
		if (nowPos < outSize64)
		{
			if (isMatchDecoders[state.Value << 4].Decode(rangeDecoder) != 0)
			{
				throw new DataErrorException();
			}
			state.UpdateLiteral();
			byte firstByte = literalDecoder.DecodeNormal(rangeDecoder, 0u, 0);
			outWindow.PutByte(firstByte);
			nowPos++;
		}
		while (nowPos < outSize64)
		{
			uint posState = (uint)nowPos & posStateMask;
			if (isMatchDecoders[(state.Value << 4) + posState].Decode(rangeDecoder) == 0)
			{
				byte prevByte = outWindow.GetByteAt(0u);
				// After a match or a repeat, the literal is decoded against the byte at distance
				// rep0. Otherwise it is decoded from the previous byte alone.
				byte b = ((!state.IsLiteralState()) ? literalDecoder.DecodeMatched(rangeDecoder, (uint)nowPos, prevByte, outWindow.GetByteAt(rep0)) : literalDecoder.DecodeNormal(rangeDecoder, (uint)nowPos, prevByte));
				outWindow.PutByte(b);
				state.UpdateLiteral();
				nowPos++;
				continue;
			}
			uint len;
			if (isRepDecoders[state.Value].Decode(rangeDecoder) == 1)
			{
				if (isRepG0Decoders[state.Value].Decode(rangeDecoder) == 0)
				{
					// A 0 here means a short repeat: one byte is copied from distance rep0, and no
					// length is decoded.
					if (isRep0LongDecoders[(state.Value << 4) + posState].Decode(rangeDecoder) == 0)
					{
						state.UpdateShortRep();
						outWindow.PutByte(outWindow.GetByteAt(rep0));
						nowPos++;
						continue;
					}
				}
				else
				{
					// Moves the chosen older distance to the front. Example: reps 10, 20, 30, 40
					// with rep2 chosen become 30, 10, 20, 40.
					uint distance;
					if (isRepG1Decoders[state.Value].Decode(rangeDecoder) == 0)
					{
						distance = rep1;
					}
					else
					{
						if (isRepG2Decoders[state.Value].Decode(rangeDecoder) == 0)
						{
							distance = rep2;
						}
						else
						{
							distance = rep3;
							rep3 = rep2;
						}
						rep2 = rep1;
					}
					rep1 = rep0;
					rep0 = distance;
				}
				len = repLenDecoder.DecodeLength(rangeDecoder, posState) + 2;
				state.UpdateRep();
			}
			else
			{
				// A new match pushes the remembered distances down one place and drops the old
				// rep3.
				rep3 = rep2;
				rep2 = rep1;
				rep1 = rep0;
				len = 2 + lenDecoder.DecodeLength(rangeDecoder, posState);
				state.UpdateMatch();
				uint posSlot = posSlotDecoders[StateTables.GetLenState(len)].Decode(rangeDecoder);
				// Slots 0 to 3 are the distance itself. Higher slots give a base from the slot's
				// low bit plus extra bits: slot 9 has 3 extra bits and base (2|1) << 3 = 24, so
				// the reverse tree yields 24 to 31. From slot 14 on, all but the low 4 extra bits
				// are read directly, and the low 4 come from posAlignDecoder.
				if (posSlot >= 4)
				{
					int numDirectBits = (int)((posSlot >> 1) - 1);
					rep0 = (2 | (posSlot & 1)) << numDirectBits;
					if (posSlot < 14)
					{
						rep0 += BitTreeDecoder.ReverseDecode(posDecoders, rep0 - posSlot - 1, rangeDecoder, numDirectBits);
					}
					else
					{
						rep0 += rangeDecoder.DecodeDirectBits(numDirectBits - 4) << 4;
						rep0 += posAlignDecoder.ReverseDecode(rangeDecoder);
					}
				}
				else
				{
					rep0 = posSlot;
				}
			}
			// The distance must point inside bytes already produced and inside the dictionary.
			// uint.MaxValue is the end marker and ends decoding early, and any other out-of-range
			// value throws DataErrorException.
			if (rep0 >= outWindow.FilledLength + nowPos || rep0 >= dictionarySizeCheck)
			{
				if (rep0 == uint.MaxValue)
				{
					break;
				}
				throw new DataErrorException();
			}
			outWindow.CopyMatch(rep0, len);
			nowPos += len;
		}
		// Reached after outSize bytes or the end marker. Flushes the window, then detaches the
		// output and releases the input stream.
		outWindow.Flush();
		outWindow.Detach();
		rangeDecoder.ReleaseStream();
	}

	public void WriteBytes(byte[] properties)
	{
		if (properties.Length < 5)
		{
			throw new ArgumentException();
		}
		// The first byte packs (pb * 5 + lp) * 9 + lc. Example: 93 gives lc 3, a remainder of 10,
		// lp 0 and pb 2.
		int lc = properties[0] % 9;
		int remainder = properties[0] / 9;
		int lp = remainder % 5;
		int pb = remainder / 5;
		if (pb > 4)
		{
			throw new ArgumentException();
		}
		uint dictionarySize = 0u;
		for (int i = 0; i < 4; i++)
		{
			// Bytes 1 to 4 hold the dictionary size in little-endian order, so bytes 00 00 10 00
			// yield 0x100000.
			dictionarySize += (uint)(properties[1 + i] << i * 8);
		}
		SetDictionarySize(dictionarySize);
		// lp is passed as posBits and lc as prevBits. The modulo steps keep lc at most 8 and lp at
		// most 4, both within the checks.
		SetLiteralProperties(lp, lc);
		SetPosBitsProperties(pb);
	}

	public bool ReadHeader(Stream stream)
	{
		// solid stays true for every later CopyStreams, and InitDecoder passes it to outWindow.Attach.
		solid = true;
		return outWindow.Prime(stream);
	}
}
