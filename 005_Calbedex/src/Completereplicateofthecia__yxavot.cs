/*
 * Gathers small independent helpers. An extension turns a model's bounding volume into a data
 * object, and a view reads a memory stream's buffer as 16-bit values. A group of launchers runs an
 * external converter executable, and a probability model decodes bits for a range decoder. The
 * rest are plain data holders. Every launcher quotes the source path, makes a temporary output
 * path, builds an argument string from cached resource fragments, runs the process under a timeout
 * and memory limit, and deletes the temporary directory when the run fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Calbedex.Plugins.Core.Client.Shared.Models;


internal static class BoundingVolumeExtensions
{
    /// <summary>
    /// Null input returns null rather than throwing, so optional models pass straight through.
    /// Otherwise the building model id and the bounding volume are copied into a new data object
    /// through its setters.
    /// </summary>
    public static BoundingVolumeData CreateModelVolume(this BIMWrapper.Models.BoundingVolumeForModel model)
    {
        if (model == null)
        {
            return null;
        }
        BoundingVolumeData boundingVolumeData = new BoundingVolumeData();
        boundingVolumeData.SetBuildingModelId(model.BuildingModelId);
        boundingVolumeData.SetBoundingVolume(model.BoundingVolume);
        return boundingVolumeData;
    }
}

/// <summary>
/// Explicit layout puts the byte[] and short[] references at the same offset, so both fields hold
/// one array reference. Writing bytes therefore lets shorts read the stream buffer as 16-bit
/// elements without copying it.
/// </summary>
[StructLayout(LayoutKind.Explicit, Pack = 2)]
internal sealed class PackedShortView
{
    [FieldOffset(0)]
    private byte[] bytes;
    [FieldOffset(0)]
    private short[] shorts;
    [FieldOffset(8)]
    private readonly int offset;
    [FieldOffset(12)]
    public readonly int shortCount;

    /// <summary>
    /// Views the whole stream. shortCount is Length / 2 with any remainder dropped, so a 7-byte
    /// stream gives 3 elements. A null stream yields an empty array and a count of 0, so every
    /// index throws. GetBuffer can return a buffer longer than Length, but only the first
    /// shortCount elements are reachable.
    /// </summary>
    public PackedShortView([In] [AttributeTag] ref MemoryStream stream)
    {
        // The bytes assignment that follows overwrites this shared slot, so after construction
        // shorts refers to the stream buffer.
        shorts = null;
        bytes = stream?.GetBuffer() ?? new byte[0];
        shortCount = (int)((stream?.Length ?? 0L) / 2L);
    }

    /// <summary>
    /// Views a window by halving both byte values. byteOffset 6 and byteLength 8 give offset 3 and
    /// shortCount 4, so index 2 reads element 5, which covers buffer bytes 10 and 11. Odd byte
    /// values round down through integer division.
    /// </summary>
    public PackedShortView([In] [AttributeTag] ref MemoryStream stream, int byteOffset, int byteLength)
    {
        shorts = null;
        bytes = stream?.GetBuffer() ?? new byte[0];
        offset = byteOffset / 2;
        shortCount = byteLength / 2;
    }

    public short this[int index]
    {
        get
        {
            // The bound is shortCount, not the array length, so only the window is reachable. The
            // message reports the last valid index, shortCount - 1.
            if (index >= shortCount || index < 0)
            {
                throw new IndexOutOfRangeException(string.Format(ResourceStringCache.GetString(-1250889382), index, shortCount - 1));
            }
            return shorts[offset + index];
        }
    }

    public short this[uint index]
    {
        get
        {
            // The comparison is done as long so that every uint, including values above
            // int.MaxValue, is checked before the cast. In-range indices reuse the int indexer.
            if ((long)index < shortCount)
            {
                return this[(int)index];
            }
            throw new IndexOutOfRangeException(string.Format(ResourceStringCache.GetString(-1250889382), index, shortCount - 1));
        }
    }
}

internal sealed class ProcessConverter : ProcessHelper
{
    /// <summary>
    /// The executable name is shared by every launcher below and is also handed to
    /// ExecuteWithTimeout.
    /// </summary>
    private static string exeName = ResourceStringCache.GetString(-1250913920);

    /// <summary>
    /// Both shortcuts pass the same fixed timeout and memory limit. They differ only in the quiet
    /// choice, which selects a different leading argument fragment.
    /// </summary>
    public static byte[] RunQuietlyForBytes(string sourcePath)
    {
        return RunProcessForBytes(sourcePath, true, 1200, 20000000000.0);
    }

    public static byte[] RunForBytes(string sourcePath)
    {
        return RunProcessForBytes(sourcePath, false, 1200, 20000000000.0);
    }

    /// <summary>
    /// Runs the converter on the quoted source with a temporary output path and returns the output
    /// file's contents. The finally block deletes the whole directory holding that path whether the
    /// run succeeded or failed, so the returned bytes are all that remains.
    /// </summary>
    public static byte[] RunProcessForBytes(string sourcePath, bool quiet, int timeout, double memoryLimit)
    {
        ProcessStartInfo startInfo;
        sourcePath = QuoteArgument(sourcePath);
        string outputPath = CreateTempFilePath();
        try
        {
            if (quiet)
            {
                startInfo = CreateStartInfo(ResourceStringCache.GetString(-1250913900) + sourcePath + ResourceStringCache.GetString(-1250843888) + QuoteArgument(outputPath), exeName, ResourceStringCache.GetString(-1250913863));
            }
            else
            {
                startInfo = CreateStartInfo(ResourceStringCache.GetString(-1250913868) + sourcePath + ResourceStringCache.GetString(-1250843888) + QuoteArgument(outputPath), exeName, ResourceStringCache.GetString(-1250913863));
            }
            try
            {
                ExecuteWithTimeout(startInfo, timeout, memoryLimit, exeName);
            }
            catch (Exception ex)
            {
                // The process failure is wrapped in a new exception that keeps the original as its
                // inner exception.
                throw new Exception(ResourceStringCache.GetString(-1250913831), ex);
            }
            byte[] result = File.ReadAllBytes(outputPath);
            // A zero-length output counts as failure even when the process itself raised nothing.
            if (result.Length == 0)
            {
                throw new Exception(ResourceStringCache.GetString(-1250913797));
            }
            return result;
        }
        finally
        {
            // Cleanup errors are swallowed so they cannot replace the result or the exception
            // already propagating.
            try
            {
                Directory.Delete(Path.GetDirectoryName(outputPath), true);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Follows the same launch steps, but the output stays on disk and is returned as a
    /// ProcessOutput over the temporary path with UTF-8 decoding. After the target name come the
    /// two booleans as 1 or 0, and every field is joined by the shared separator fragment.
    /// </summary>
    public static ProcessHelper.ProcessOutput RunProcessToFile(string sourcePath, string targetName, bool firstFlag, bool secondFlag, int timeout, double memoryLimit)
    {
        sourcePath = QuoteArgument(sourcePath);
        targetName = QuoteArgument(targetName);
        string folderPath = CreateTempFilePath();
        ProcessStartInfo startInfo = CreateStartInfo(ResourceStringCache.GetString(-1250914274) + sourcePath + ResourceStringCache.GetString(-1250843888) + QuoteArgument(folderPath) + ResourceStringCache.GetString(-1250843888) + targetName + ResourceStringCache.GetString(-1250843888) + (firstFlag ? 1 : 0).ToString() + ResourceStringCache.GetString(-1250843888) + (secondFlag ? 1 : 0).ToString(), exeName, ResourceStringCache.GetString(-1250913863));
        try
        {
            ExecuteWithTimeout(startInfo, timeout, memoryLimit, exeName);
        }
        catch (Exception ex)
        {
            // On failure the temporary directory is removed before rethrowing, because no
            // ProcessOutput will be returned to refer to it.
            try
            {
                Directory.Delete(Path.GetDirectoryName(folderPath), true);
            }
            catch
            {
            }
            throw ex;
        }
        return new ProcessHelper.ProcessOutput(folderPath, Encoding.UTF8);
    }

    /// <summary>
    /// Passes a single 1 or 0 flag after the quoted output path. Otherwise it runs the process and
    /// wraps the output path like the launchers around it.
    /// </summary>
    public static ProcessHelper.ProcessOutput RunProcessToFileWithOptions(string sourcePath, bool flag, int timeout, double memoryLimit)
    {
        sourcePath = QuoteArgument(sourcePath);
        string filePath = CreateTempFilePath();
        string[] parts = new string[6]
        {
            ResourceStringCache.GetString(-1250914257),
            sourcePath,
            ResourceStringCache.GetString(-1250843888),
            QuoteArgument(filePath),
            ResourceStringCache.GetString(-1250843888),
            (flag ? 1 : 0).ToString()
        };
        ProcessStartInfo startInfo = CreateStartInfo(string.Concat(parts), exeName, ResourceStringCache.GetString(-1250913863));
        try
        {
            ExecuteWithTimeout(startInfo, timeout, memoryLimit, exeName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(filePath), true);
            }
            catch
            {
            }
            throw ex;
        }
        return new ProcessHelper.ProcessOutput(filePath, Encoding.UTF8);
    }

    /// <summary>
    /// Arguments are the source, the output path, three 1 or 0 flags, and then value formatted by
    /// double.ToString.
    /// </summary>
    public static ProcessHelper.ProcessOutput RunProcessWithDoubleFlags(string sourcePath, bool firstFlag, bool secondFlag, bool thirdFlag, double value, int timeout, double memoryLimit)
    {
        sourcePath = QuoteArgument(sourcePath);
        string folderPath = CreateTempFilePath();
        string[] parts = new string[12]
        {
            ResourceStringCache.GetString(-1250914245),
            sourcePath,
            ResourceStringCache.GetString(-1250843888),
            QuoteArgument(folderPath),
            ResourceStringCache.GetString(-1250843888),
            (firstFlag ? 1 : 0).ToString(),
            ResourceStringCache.GetString(-1250843888),
            (secondFlag ? 1 : 0).ToString(),
            ResourceStringCache.GetString(-1250843888),
            (thirdFlag ? 1 : 0).ToString(),
            ResourceStringCache.GetString(-1250843888),
            value.ToString()
        };
        ProcessStartInfo startInfo = CreateStartInfo(string.Concat(parts), exeName, ResourceStringCache.GetString(-1250913863));
        try
        {
            ExecuteWithTimeout(startInfo, timeout, memoryLimit, exeName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(folderPath), true);
            }
            catch
            {
            }
            throw ex;
        }
        return new ProcessHelper.ProcessOutput(folderPath, Encoding.UTF8);
    }

    /// <summary>
    /// Builds the same argument layout as RunProcessWithDoubleFlags, and only the leading resource
    /// fragment differs.
    /// </summary>
    public static ProcessHelper.ProcessOutput RunProcessWithNumberFlags(string sourcePath, bool firstFlag, bool secondFlag, bool thirdFlag, double value, int timeout, double memoryLimit)
    {
        sourcePath = QuoteArgument(sourcePath);
        string folderPath = CreateTempFilePath();
        string[] parts = new string[12]
        {
            ResourceStringCache.GetString(-1250914251),
            sourcePath,
            ResourceStringCache.GetString(-1250843888),
            QuoteArgument(folderPath),
            ResourceStringCache.GetString(-1250843888),
            (firstFlag ? 1 : 0).ToString(),
            ResourceStringCache.GetString(-1250843888),
            (secondFlag ? 1 : 0).ToString(),
            ResourceStringCache.GetString(-1250843888),
            (thirdFlag ? 1 : 0).ToString(),
            ResourceStringCache.GetString(-1250843888),
            value.ToString()
        };
        ProcessStartInfo startInfo = CreateStartInfo(string.Concat(parts), exeName, ResourceStringCache.GetString(-1250913863));
        try
        {
            ExecuteWithTimeout(startInfo, timeout, memoryLimit, exeName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(folderPath), true);
            }
            catch
            {
            }
            throw ex;
        }
        return new ProcessHelper.ProcessOutput(folderPath, Encoding.UTF8);
    }

    /// <summary>
    /// Writes four booleans as 1 or 0 fields after the output path.
    /// </summary>
    public static ProcessHelper.ProcessOutput RunProcessWithBoolFlag(string sourcePath, bool firstFlag, bool secondFlag, bool thirdFlag, bool fourthFlag, int timeout, double memoryLimit)
    {
        sourcePath = QuoteArgument(sourcePath);
        string folderPath = CreateTempFilePath();
        string[] parts = new string[12]
        {
            ResourceStringCache.GetString(-1250914233),
            sourcePath,
            ResourceStringCache.GetString(-1250843888),
            QuoteArgument(folderPath),
            ResourceStringCache.GetString(-1250843888),
            (firstFlag ? 1 : 0).ToString(),
            ResourceStringCache.GetString(-1250843888),
            (secondFlag ? 1 : 0).ToString(),
            ResourceStringCache.GetString(-1250843888),
            (thirdFlag ? 1 : 0).ToString(),
            ResourceStringCache.GetString(-1250843888),
            (fourthFlag ? 1 : 0).ToString()
        };
        ProcessStartInfo startInfo = CreateStartInfo(string.Concat(parts), exeName, ResourceStringCache.GetString(-1250913863));
        try
        {
            ExecuteWithTimeout(startInfo, timeout, memoryLimit, exeName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(folderPath), true);
            }
            catch
            {
            }
            throw ex;
        }
        return new ProcessHelper.ProcessOutput(folderPath, Encoding.UTF8);
    }

    /// <summary>
    /// Passes only the source and the output path after its leading fragment.
    /// </summary>
    public static ProcessHelper.ProcessOutput RunProcessWithScale(string sourcePath, int timeout, double memoryLimit)
    {
        sourcePath = QuoteArgument(sourcePath);
        string folderPath = CreateTempFilePath();
        ProcessStartInfo startInfo = CreateStartInfo(ResourceStringCache.GetString(-1250914221) + sourcePath + ResourceStringCache.GetString(-1250843888) + QuoteArgument(folderPath), exeName, ResourceStringCache.GetString(-1250913863));
        try
        {
            ExecuteWithTimeout(startInfo, timeout, memoryLimit, exeName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(folderPath), true);
            }
            catch
            {
            }
            throw ex;
        }
        return new ProcessHelper.ProcessOutput(folderPath, Encoding.UTF8);
    }
}

/// <summary>
/// The setters store the given list references directly. Changes made through the caller's list are
/// therefore visible through the getters.
/// </summary>
public sealed class ItemLists
{
    private List<CalbedexLevel> primaryList;
    private List<Annotation> secondaryList;

    public List<CalbedexLevel> GetPrimaryList()
    {
        return primaryList;
    }

    public void SetPrimaryList(List<CalbedexLevel> @value)
    {
        primaryList = @value;
    }

    public List<Annotation> GetSecondaryList()
    {
        return secondaryList;
    }

    public void SetSecondaryList(List<Annotation> @value)
    {
        secondaryList = @value;
    }
}

/// <summary>
/// Forwards calls to a wrapped stream, which derived types supply through the protected
/// constructor.
/// </summary>
internal class StreamWrapper
{
    protected Stream stream;

    protected StreamWrapper(Stream input)
    {
        stream = input;
    }

    /// <summary>
    /// origin is cast straight to SeekOrigin, so 0, 1 and 2 mean Begin, Current and End. The new
    /// position is written as a 64-bit value only when newPosition is non-zero; a zero pointer just
    /// performs the seek.
    /// </summary>
    public virtual void Seek(long offset, uint origin, IntPtr newPosition)
    {
        long position = (uint)stream.Seek(offset, (SeekOrigin)(int)origin);
        if (newPosition != IntPtr.Zero)
        {
            Marshal.WriteInt64(newPosition, position);
        }
    }
}

/// <summary>
/// Holds an adaptive probability for one binary decision on an 11-bit scale, where 2048 means
/// certainty of a 0 bit. Reset sets 1024, an even chance. A default struct starts at 0, so Reset
/// must be called before decoding.
/// </summary>
internal struct RangeBitModel
{
    private uint probability;

    /// <summary>
    /// Subtraction binds tighter than shift, so a 0 bit adds (2048 - probability) &gt;&gt; shift
    /// and a 1 bit removes probability &gt;&gt; shift. Each update moves the estimate 1/2^shift of
    /// the way toward the observed bit. With shift 5 and probability 1024, a 0 gives 1056 and a 1
    /// gives 992.
    /// </summary>
    public void UpdateModel(int shift, uint bit)
    {
        if (bit == 0)
        {
            probability += 2048 - probability >> shift;
            return;
        }
        probability -= probability >> shift;
    }

    public void Reset()
    {
        probability = 1024u;
    }

    /// <summary>
    /// Splits the current range in proportion to the probability, with bound = (Range &gt;&gt; 11)
    /// * probability. Code below bound decodes 0 and keeps the lower part. For Range 0xFFFFFFFF and
    /// probability 1024, bound is 2097151 * 1024 = 2147482624, about half. The model update here
    /// uses a fixed shift of 5.
    /// </summary>
    public uint DecodeBit(RangeDecoder decoder)
    {
        uint bound = (decoder.Range >> 11) * probability;
        if (decoder.Code < bound)
        {
            decoder.Range = bound;
            probability += 2048 - probability >> 5;
            // Once Range drops below 2^24, the next stream byte is shifted into Code and Range
            // widens by 8 bits, which restores precision for the next split. At end of stream,
            // ReadByte's -1 becomes 0xFF through the cast.
            if (decoder.Range < 16777216)
            {
                decoder.Code = (decoder.Code << 8) | (byte)decoder.Stream.ReadByte();
                decoder.Range <<= 8;
            }
            return 0u;
        }
        // A 1 bit takes the upper part, so Range and Code both drop by bound, which keeps Code
        // inside the new range.
        decoder.Range -= bound;
        decoder.Code -= bound;
        probability -= probability >> 5;
        if (decoder.Range < 16777216)
        {
            decoder.Code = (decoder.Code << 8) | (byte)decoder.Stream.ReadByte();
            decoder.Range <<= 8;
        }
        return 1u;
    }
}

/// <summary>
/// Adds an upload step only for a valid element and always adds a post-processing step after it. It
/// then disables the host, in that order.
/// </summary>
internal sealed class ElementRuleHandler : IMappingExporter
{
    public void Apply(ICustomColumnHost host, ElementHandle element, List<BoxPropertyInfo> properties)
    {
        if (ElementHandle.IsValid(element))
        {
            host.Add(new UploadPlugin());
        }
        host.Add(new PostProcessStep());
        host.SetEnabled(false);
    }
}

/// <summary>
/// Pairs a collector with the records gathered from it. Items starts as an empty list so callers
/// can add to it without a null check.
/// </summary>
internal sealed class SourceContext
{
    public PrimitiveCollector Source;
    public List<InstanceRecord> Items = new List<InstanceRecord>();

    public SourceContext(PrimitiveCollector source)
    {
        Source = source;
    }
}


/// <summary>
/// Plain holder with no validation. Name is a property, while the other fields use get and set
/// method pairs.
/// </summary>
public sealed class ConfigEntry
{
    private string label;
    private string name;
    private double scale;
    private bool enabled;
    private string notes;
    private Annotation2 annotation;

    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string @value)
    {
        label = @value;
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public double GetScale()
    {
        return scale;
    }

    public void SetScale(double @value)
    {
        scale = @value;
    }

    public bool IsEnabled()
    {
        return enabled;
    }

    public void SetEnabled(bool @value)
    {
        enabled = @value;
    }

    public string GetNotes()
    {
        return notes;
    }

    public void SetNotes(string @value)
    {
        notes = @value;
    }

    public Annotation2 GetAnnotation()
    {
        return annotation;
    }

    public void SetAnnotation(Annotation2 @value)
    {
        annotation = @value;
    }
}

/// <summary>
/// Equality uses only the two characters. code is kept and shown by ToString but ignored by Equals
/// and GetHashCode, so ('a','b',1) and ('a','b',2) are equal and hash alike.
/// </summary>
internal struct CharCodeKey : IEquatable<CharCodeKey>
{
    private char first;
    private char second;
    private int code;

    /// <summary>
    /// The fields are zeroed first because a struct constructor must assign every field before
    /// calling instance methods such as the setters.
    /// </summary>
    public CharCodeKey(char first, char second, int code)
    {
        this.first = default(char);
        this.second = default(char);
        this.code = 0;
        SetFirst(first);
        SetSecond(second);
        SetCode(code);
    }

    public char GetFirst()
    {
        return first;
    }

    public void SetFirst(char @value)
    {
        first = @value;
    }

    public char GetSecond()
    {
        return second;
    }

    public void SetSecond(char @value)
    {
        second = @value;
    }

    public int GetCode()
    {
        return code;
    }

    public void SetCode(int @value)
    {
        code = @value;
    }

    public override string ToString()
    {
        return string.Format(ResourceStringCache.GetString(-1250841588), GetFirst(), GetSecond(), GetCode());
    }

    public bool Equals(CharCodeKey other)
    {
        if (GetFirst() != other.GetFirst())
        {
            return false;
        }
        return GetSecond() == other.GetSecond();
    }

    public override int GetHashCode()
    {
        // XOR of the two character hashes ignores code, matching Equals. Swapped pairs such as
        // ('a','b') and ('b','a') share a hash but remain unequal.
        return GetFirst().GetHashCode() ^ GetSecond().GetHashCode();
    }
}
