/*
 * Turns integer ids into strings kept in an embedded manifest resource. ResolveString answers from
 * a concurrent cache, and on a miss Decode reads the record. Decode works under a lock on the
 * cache object, because every call shares one reader and its stream position. On its first run it
 * opens the resource, reads the header and builds a key from the seed that the static constructor
 * derived from the call stack. Each record is unmasked with a keystream and possibly with the
 * assembly's public key token, then optionally decompressed. Its bytes become single-byte or
 * UTF-16 characters, and the result is interned and cached unless the record says otherwise.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static partial class StringResolver
{
	/// <summary>
	/// Set by the static constructor from the caller's declaring type. Decode reads only the
	/// Trusted bit.
	/// </summary>
	private static CallerFlags callerFlags;
	/// <summary>
	/// Also serves as the lock object that guards all reader and key state.
	/// </summary>
	private static ConcurrentDictionary<int, string> cache;
	/// <summary>
	/// The constructor adds its stack-derived hash here. The first Decode folds it into the key and
	/// then resets it to zero.
	/// </summary>
	private static int seed;
	/// <summary>
	/// Used only when there is no shared key. A value of -1 means each record carries its own
	/// length prefix.
	/// </summary>
	private static short fixedKeyLength;
	private static int state;
	/// <summary>
	/// When present, every record uses this one key instead of a per-record key.
	/// </summary>
	private static byte[] sharedKey;
	/// <summary>
	/// Saved on the first Decode so that later calls reuse it while the reader exists.
	/// </summary>
	private static int key;
	/// <summary>
	/// Null for an unsigned assembly, because an empty token is turned into null.
	/// </summary>
	private static byte[] publicKeyToken;
	/// <summary>
	/// Null until the first Decode, and null again once the cache is released.
	/// </summary>
	private static PayloadReader reader;

	/// <summary>
	/// Finds the method that triggered type initialization by taking the stack two frames up. A
	/// declaring type of RuntimeMethodHandle sets the Reflection flag. A null type is judged by
	/// IsTrustedCaller, and any other type counts as Trusted. Each branch folds a different
	/// constant into a hash that is added to seed.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static StringResolver()
	{
		int baseValue = -425785203;
		int offset = baseValue ^ -2010255651;
		cache = new ConcurrentDictionary<int, string>();
		int skip = 2;
		var trace = new StackTrace(skip, false);
		skip -= 2;
		StackFrame frame = trace.GetFrame(skip);
		int frameIndex = skip;
		// If skipping two frames leaves no frame, the full stack is taken again and frame 1 is
		// used.
		if (frame == null)
		{
			trace = new StackTrace();
			frameIndex = 1;
			frame = trace.GetFrame(frameIndex);
		}
		int hash = ~-~-(-~~-~-~(-1426555139 - baseValue - offset)) ^ ~-~-(-~~-~-~((-1743932603 ^ baseValue) + offset));
		MethodBase method = frame != null ? frame.GetMethod() : null;
		if (frame != null)
		{
			hash ^= ~-(-~~-~-~(-1655172832 + baseValue ^ offset));
		}
		Type callerType = method != null ? method.DeclaringType : null;
		if (callerType == typeof(RuntimeMethodHandle))
		{
			hash ^= (2010256474 ^ baseValue) + offset + skip;
			callerFlags |= CallerFlags.Reflection;
		}
		else if (callerType == null)
		{
			if (IsTrustedCaller(trace, frameIndex))
			{
				callerFlags = CallerFlags.Trusted | callerFlags;
				hash ^= -~~-(-~-~-~~(1431408891 - baseValue - offset)) - skip;
			}
			else
			{
				hash ^= ~-~-(-~~-~-~(baseValue + -1431404407 ^ offset));
				callerFlags |= CallerFlags.External;
			}
		}
		else
		{
			hash ^= ~-(-~~-~-~(2011939926 - baseValue + offset)) - skip;
			callerFlags = CallerFlags.Trusted | callerFlags;
		}
		seed = hash + seed;
	}

	/// <summary>
	/// The fast path reads the cache without a lock. A miss decodes the string with interning on.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string ResolveString(int id)
	{
		string value;
		if (cache.TryGetValue(id, out value))
		{
			return value;
		}
		return Decode(id, true);
	}

	/// <summary>
	/// The loop lets a redirect record restart the lookup with a new id.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static string Decode(int id, bool intern)
	{
		int keyA = 1932240245;
		int keyB = 2112927642 - keyA;
		string result = null;
		bool checkCache = false;
		while (true)
		{
			// Set only after a redirect, because the target id may already be in the cache.
			if (checkCache && cache.TryGetValue(id, out result))
			{
				return result;
			}
			bool lockTaken = false;
			int mixedKey;
			int flagsWord;
			int dataLength;
			int markerBase;
			int marker;
			int expectedState;
			byte[] entryKey;
			byte[] payload;
			byte[] token;
			ConcurrentDictionary<int, string> gate = cache;
			try
			{
				Monitor.Enter(gate, ref lockTaken);
				// A live reader means setup is done, so only the stored key is needed.
				if (reader != null)
				{
					mixedKey = key;
				}
				else
				{
					Assembly executingAssembly = Assembly.GetExecutingAssembly();
					state = state | (keyA ^ -2038946520) + keyB;
					var nameBuilder = new StringBuilder();
					int chunk = -266155815 - keyA ^ keyB;
					// The resource name is built one character at a time from bytes of integer
					// constants.
					nameBuilder.Append((char)(byte)(chunk >> 24)).Append((char)(byte)(chunk >> 8)).Append((char)(byte)chunk).Append((char)(byte)(chunk >> 16));
					chunk = 31515927 + keyA - keyB;
					nameBuilder.Append((char)(byte)(chunk >> 24)).Append((char)(byte)(chunk >> 8)).Append((char)(byte)chunk).Append((char)(byte)(chunk >> 16));
					chunk = -1600260153 - keyA + keyB;
					nameBuilder.Append((char)(byte)(chunk >> 16)).Append((char)(byte)(chunk >> 24)).Append((char)(byte)chunk).Append((char)(byte)(chunk >> 8));
					Stream resource = executingAssembly.GetManifestResourceStream(nameBuilder.ToString());
					int skip = 2;
					// Repeats the constructor's caller check, but here the outcomes change state
					// instead of seed.
					var trace = new StackTrace(skip, false);
					state ^= keyA + -1751546378 - keyB | skip;
					skip -= 2;
					StackFrame frame = trace.GetFrame(skip);
					int frameIndex = skip;
					if (frame == null)
					{
						trace = new StackTrace();
						frameIndex = 1;
						frame = trace.GetFrame(frameIndex);
					}
					MethodBase method = frame != null ? frame.GetMethod() : null;
					state ^= skip + ((keyA ^ -2045686994) + keyB);
					Type callerType = method != null ? method.DeclaringType : null;
					if (frame == null)
					{
						state ^= 2113007627 - keyA ^ keyB;
					}
					bool untrusted = callerType == typeof(RuntimeMethodHandle);
					state ^= (keyA ^ -2045687026) + keyB;
					if (!untrusted)
					{
						untrusted = callerType == null;
						if (untrusted)
						{
							if (IsTrustedCaller(trace, frameIndex))
							{
								untrusted = false;
							}
							else
							{
								state ^= keyA + -1751472831 ^ keyB;
							}
						}
					}
					if (untrusted == (trace != null))
					{
						state ^= 32;
					}
					state ^= (2045677310 ^ keyA) - keyB | 1 + skip;
					reader = new PayloadReader(resource);
					// A zero first header field means there is no shared key, and a second field
					// then gives the per-record key length.
					short keyLength = (short)(reader.ReadInt16() ^ (short)(-~-~~-(-~~(keyA + -1751539448 ^ keyB))));
					if (keyLength == 0)
					{
						fixedKeyLength = (short)(reader.ReadInt16() ^ (short)(-~~-(-~-~~(2112948195 - keyA - keyB))));
					}
					else
					{
						sharedKey = reader.ReadBytes(keyLength);
					}
					publicKeyToken = GetPublicKeyToken(GetAssemblyName(executingAssembly));
					mixedKey = seed;
					mixedKey ^= -1509320421 + keyA ^ keyB;
					seed = 0;
					long ticks = Clock.qtj();
					// Only the low 32 bits of the clock value are mixed in.
					mixedKey ^= (int)(uint)ticks;
					mixedKey ^= -1887483234 - keyA + keyB;
					int start = -1510003623 ^ keyA ^ keyB ^ mixedKey;
					int accumulator = start * (2112932935 - keyA - keyB) % (keyA ^ 2018114237 ^ keyB);
					int step = keyA + -2112927525 + keyB;
					var numbers = new baj.NumberSource(2112927640 - keyA - keyB);
					numbers.onr = accumulator;
					ITypedSource<int> source = numbers;
					IDeferredGetter<int> enumerator = source.GetEnumerator();
					// The finally block makes Refresh run even if draining the sequence throws.
					try
					{
						while (enumerator.IsReady())
						{
							int current = enumerator.GetValue();
							accumulator ^= current - step;
							step -= 3 + accumulator >> 8;
						}
					}
					finally
					{
						if (enumerator != null)
						{
							enumerator.Refresh();
						}
					}
					mixedKey ^= -2112212584 + keyA + keyB + -~-~-~~-~(2112927337 - keyA - keyB);
					mixedKey ^= -~-~-~~-~(keyA ^ -238910977 ^ keyB);
					mixedKey = accumulator + mixedKey;
					key = mixedKey;
					state = state & keyA + -1844492328 + keyB ^ 2112934430 - keyA - keyB;
					// Without the Trusted flag, state is forced to a fixed value that the checks
					// below compare against.
					if ((callerFlags & CallerFlags.Trusted) == 0)
					{
						state = 2112970516 - keyA ^ keyB;
					}
				}
				// In this state a fixed three-character string is returned and the resource is not
				// read.
				if (state == -2112883680 + keyA + keyB)
				{
					var fallbackChars = new char[3];
					fallbackChars[0] = (char)(2112927730 - keyA - keyB);
					fallbackChars[1] = '0';
					fallbackChars[2] = (char)(keyA + -2112927554 + keyB);
					return new string(fallbackChars);
				}
				// The record's offset comes from the id XORed with constants and the mixed key, so
				// the key must match the one used to lay out the resource.
				int position = id ^ 543177281 - keyA - keyB ^ mixedKey;
				position ^= 1615806033 ^ keyA ^ keyB;
				reader.GetStream().Position = position;
				if (sharedKey != null)
				{
					entryKey = sharedKey;
				}
				else
				{
					short length;
					if (fixedKeyLength == -1)
					{
						length = (short)(reader.ReadInt16() ^ keyA + -2112943267 + keyB ^ position);
					}
					else
					{
						length = fixedKeyLength;
					}
					if (length == 0)
					{
						entryKey = null;
					}
					else
					{
						entryKey = reader.ReadBytes(length);
						// Each key byte is XORed with one byte of key, cycling through its four
						// bytes from lowest to highest: byte i uses the bits starting at (i & 3) *
						// 8.
						for (int i = 0; i != entryKey.Length; i++)
						{
							entryKey[i] ^= (byte)(key >> ((i & 3) << 3));
						}
					}
				}
				int header = reader.ReadInt32() ^ position ^ -~~-(-~~-(-~~(1896441625 - keyA - keyB))) ^ mixedKey;
				// A redirect record holds four bytes that, reassembled in a mixed order and XORed
				// with a derived value, give the id to look up instead.
				if (header == (keyA ^ -2045687634 ^ keyB))
				{
					byte[] redirect = reader.ReadBytes(4);
					id = 1968038865 - keyA + keyB ^ mixedKey;
					id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -id;
					checkCache = true;
					continue;
				}
				expectedState = keyA + -1749945034 - keyB;
				markerBase = state;
				marker = markerBase - 12;
				flagsWord = header;
				// The low bits of the header give the payload length, and other bits act as flags.
				dataLength = header & (1980844207 ^ keyA | keyB);
				payload = reader.ReadBytes(dataLength);
				token = publicKeyToken;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(gate);
				}
			}
			// The three flags mark single-byte characters, a compressed payload, and a result that
			// must not be cached.
			bool singleByteChars = (flagsWord & (-1108297830 - keyA ^ keyB)) != 0;
			bool compressed = (flagsWord & (keyA + -1576056730 + keyB)) != 0;
			bool skipCache = (flagsWord & (-34556006 - keyA - keyB)) != 0;
			// Needs a record key of at least three bytes, since indexes 0, 1 and 2 are read.
			byte keyByte = entryKey[1];
			int count = payload.Length;
			byte previous = (byte)(11 + count ^ 7 + keyByte);
			uint generator = (entryKey[0] | (uint)entryKey[2] << 8) + ((uint)previous << 3);
			ushort keystream = 0;
			// Each even index advances a 32-bit linear generator and keeps its top 16 bits. The
			// low byte masks this byte and the high byte masks the next one. Each output byte is
			// the input XORed with keyByte, 3 + previous and the mask, and previous then becomes
			// the encrypted byte, so the chain follows the ciphertext.
			for (int i = 0; i < count; i++)
			{
				if ((i & 1) == 0)
				{
					generator = generator * (uint)(keyA ^ 2045637805 ^ keyB) + (uint)(-1749021837 + keyA - keyB);
					keystream = (ushort)(generator >> 16);
				}
				byte mask = (byte)keystream;
				keystream >>= 8;
				byte current = payload[i];
				payload[i] = (byte)(current ^ keyByte ^ 3 + previous ^ mask);
				previous = current;
			}
			// A second mask runs when token presence differs from the state mismatch. Each token
			// byte, cycling through eight, is rotated left by 3 bits: 0x81 becomes 0x0C.
			if ((token != null) != (markerBase != expectedState))
			{
				for (int i = 0; i < dataLength; i++)
				{
					byte tokenByte = token[7 & i];
					tokenByte = (byte)(tokenByte << 3 | tokenByte >> 5);
					payload[i] = (byte)(payload[i] ^ tokenByte);
				}
			}
			int byteCount;
			byte[] plain;
			if (!compressed)
			{
				byteCount = dataLength;
				plain = payload;
			}
			else
			{
				// The first four payload bytes hold the unpacked size, with byte 1 highest, then
				// byte 0, then byte 3, and byte 2 lowest. Compressed data starts at offset 4.
				byteCount = payload[2] | payload[0] << 16 | payload[3] << 8 | payload[1] << 24;
				plain = new byte[byteCount];
				Decompress(payload, 4, plain);
			}
			// Single-byte mode maps each byte directly to a char. Otherwise each pair of bytes
			// forms a little-endian UTF-16 unit.
			if (singleByteChars && marker == expectedState - 12)
			{
				var chars = new char[byteCount];
				for (int i = 0; i < byteCount; i++)
				{
					chars[i] = (char)plain[i];
				}
				result = new string(chars);
			}
			else
			{
				var chars = new char[byteCount / 2];
				int charIndex = 0;
				for (int i = 0; i < byteCount; i += 2)
				{
					chars[charIndex++] = (char)(plain[i] | plain[i + 1] << 8);
				}
				result = new string(chars);
			}
			marker += (2112927695 - keyA ^ keyB) + (marker & 3) << 5;
			// If state was not the expected value, the text is replaced with a number formatted
			// using a one-character format string.
			if (marker != expectedState - 12 + ((keyA ^ 2045687761) - keyB + (expectedState - 12 & 3) << 5))
			{
				int fallback = id + dataLength ^ (2113338834 - keyA ^ keyB) ^ marker & -1751551555 + keyA - keyB;
				var formatBuilder = new StringBuilder();
				int formatChar = 2112927730 - keyA ^ keyB;
				formatBuilder.Append((char)(byte)formatChar);
				result = fallback.ToString(formatBuilder.ToString());
			}
			if (!skipCache & intern)
			{
				result = string.Intern(result);
				cache[id] = result;
				// When the cache reaches a set size, the stream is closed and the key material is
				// cleared. A later miss then runs the setup branch again.
				if (cache.Count == -1751549373 + keyA - keyB)
				{
					bool released = false;
					ConcurrentDictionary<int, string> releaseGate = cache;
					try
					{
						Monitor.Enter(releaseGate, ref released);
						if (reader != null)
						{
							reader.Release();
							reader = null;
							sharedKey = null;
							publicKeyToken = null;
						}
					}
					finally
					{
						if (released)
						{
							Monitor.Exit(releaseGate);
						}
					}
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Falls back to parsing FullName if GetName throws.
	/// </summary>
	private static AssemblyName GetAssemblyName(Assembly assembly)
	{
		try
		{
			return assembly.GetName();
		}
		catch
		{
			return new AssemblyName(assembly.FullName);
		}
	}

	/// <summary>
	/// An empty token is turned into null, so callers only need to test for null.
	/// </summary>
	private static byte[] GetPublicKeyToken(AssemblyName assemblyName)
	{
		byte[] token = assemblyName.GetPublicKeyToken();
		if (token != null && token.Length == 0)
		{
			token = null;
		}
		return token;
	}

	/// <summary>
	/// Looks first at the frame above index. A signed assembly whose 8-byte token has fixed first
	/// and last bytes is trusted. Otherwise it walks further up the stack and trusts the call if
	/// any frame belongs to this assembly.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsTrustedCaller(StackTrace trace, int index)
	{
		index = index + 1;
		StackFrame frame = trace.GetFrame(index);
		Assembly assembly = frame != null ? frame.GetMethod()?.DeclaringType?.Assembly : null;
		if (assembly != null)
		{
			byte[] token = GetPublicKeyToken(GetAssemblyName(assembly));
			if (token != null && token.Length == 8 && token[0] == 183 && token[7] == 137)
			{
				return true;
			}
		}
		while (true)
		{
			frame = trace.GetFrame(index = index + 1);
			if (frame == null)
			{
				break;
			}
			assembly = frame.GetMethod()?.DeclaringType?.Assembly;
			if (assembly != null && assembly == typeof(StringResolver).Assembly)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Expands an LZ-style stream. Each control byte supplies flags for the next eight items,
	/// lowest bit first, and bit starts at 128 so the first shift loads a control byte. A clear bit
	/// copies one literal byte. A set bit reads two bytes: the length is the top six bits of the
	/// first plus 3, and the distance is the low ten bits of the pair. For example, 0x0C 0x05 gives
	/// length 6 and distance 5.
	/// </summary>
	private static void Decompress(byte[] input, int offset, byte[] output)
	{
		int written = 0;
		int control = 0;
		int bit = 128;
		int total = output.Length;
		while (written < total)
		{
			if ((bit = bit << 1) == 256)
			{
				bit = 1;
				control = input[offset++];
			}
			if ((control & bit) != 0)
			{
				int length = (input[offset] >> 2) + 3;
				int distance = ((input[offset] << 8) | input[offset + 1]) & 1023;
				offset += 2;
				int source = written - distance;
				// A distance that reaches before the start stops decoding and leaves the rest of
				// the output zero.
				if (source < 0)
				{
					return;
				}
				// Bytes are copied one at a time, so a distance shorter than the length repeats
				// recent output.
				while ((length = length - 1) >= 0 && written < total)
				{
					output[written++] = output[source++];
				}
			}
			else
			{
				output[written++] = input[offset++];
			}
		}
	}

	/// <summary>
	/// Minimal little-endian reader over the resource stream, using a four-byte scratch buffer.
	/// </summary>
	private sealed class PayloadReader
	{
		private Stream stream;
		private byte[] buffer;

		public PayloadReader(Stream stream)
		{
			this.stream = stream;
			buffer = new byte[4];
		}

		public Stream GetStream()
		{
			return stream;
		}

		public short ReadInt16()
		{
			FillBuffer(2);
			// For example, bytes 0x34 0x12 give 0x1234.
			return (short)(buffer[0] | buffer[1] << 8);
		}

		public int ReadInt32()
		{
			FillBuffer(4);
			return buffer[0] | buffer[1] << 8 | buffer[2] << 16 | buffer[3] << 24;
		}

		private static void ThrowEndOfStream()
		{
			throw new EndOfStreamException();
		}

		/// <summary>
		/// Loops because Read may return fewer bytes than asked for, and throws
		/// EndOfStreamException when the stream ends early.
		/// </summary>
		private void FillBuffer(int count)
		{
			int read = 0;
			int chunk;
			if (count == 1)
			{
				chunk = stream.ReadByte();
				if (chunk == -1)
				{
					ThrowEndOfStream();
				}
				buffer[0] = (byte)chunk;
				return;
			}
			do
			{
				chunk = stream.Read(buffer, read, count - read);
				if (chunk == 0)
				{
					ThrowEndOfStream();
				}
				read += chunk;
			}
			while (read < count);
		}

		public void Release()
		{
			Stream current = stream;
			stream = null;
			if (current != null)
			{
				current.Close();
			}
			buffer = null;
		}

		/// <summary>
		/// Unlike FillBuffer, this stops at the end of the stream and returns a shorter array
		/// instead of throwing. A negative count throws ArgumentOutOfRangeException.
		/// </summary>
		public byte[] ReadBytes(int count)
		{
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] result = new byte[count];
			int read = 0;
			do
			{
				int chunk = stream.Read(result, read, count);
				if (chunk == 0)
				{
					break;
				}
				read += chunk;
				count -= chunk;
			}
			while (count > 0);
			if (read != result.Length)
			{
				byte[] trimmed = new byte[read];
				Buffer.BlockCopy(result, 0, trimmed, 0, read);
				result = trimmed;
			}
			return result;
		}
	}
}
