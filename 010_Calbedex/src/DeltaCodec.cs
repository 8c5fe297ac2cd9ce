/*
 * Undoes delta encoding and reorders 16-bit values that were stored as three consecutive planes.
 * DecodeDeltaInPlace works on a MemoryStream's own buffer. DecodeDeltaStream decodes 4096-byte
 * chunks from one stream into another and keeps a running sum across chunks. InterleaveThirds and
 * RebuildFileFromThirds turn three planes of shorts into interleaved triples, one in memory and
 * one by rewriting a file through a temporary backup. Each reads the bytes as shorts or ints
 * through ModelPart.BufferView.
 */
using System;
using System.IO;
using BimServer.Rendering.DCCommon;

static class DeltaCodec
{
    /// <summary>
    /// Replaces each element with the sum of itself and all elements before it, so Delta8 bytes
    /// 3,2,5 become 3,5,10. Sums wrap at the element width, and encodings not listed leave the data
    /// unchanged.
    /// </summary>
    public static void DecodeDeltaInPlace(MemoryStream ms, DeltaEncodingType encoding)
    {
        byte[] rt = ms.GetBuffer();
        ModelPart.BufferView view = new ModelPart.BufferView { Bytes = rt };
        switch (encoding)
        {
            case DeltaEncodingType.Delta8:
                // Starts at 1 because the first element is already absolute. The loop is bounded
                // by ms.Length, not by the buffer size, so spare capacity is not touched.
                for (int i = 1; i < ms.Length; i++)
                    view.Bytes[i] += view.Bytes[i - 1];
                break;
            case DeltaEncodingType.Delta16:
                short[] sb = view.Shorts;
                for (int i = 1; i < ms.Length / 2; i++)
                    sb[i] += sb[i - 1];
                break;
            case DeltaEncodingType.Delta32:
                int[] ib = view.Ints;
                for (int i = 1; i < ms.Length / 4; i++)
                    ib[i] += ib[i - 1];
                break;
        }

        return;
    }

    /// <summary>
    /// Works like DecodeDeltaInPlace, but the sum lives in accumulator rather than the previous
    /// element, so the prefix sum carries on across reads. The cast back to byte or short keeps
    /// only the low bits, which matches wrapping at the element width.
    /// </summary>
    public static void DecodeDeltaStream(Stream from, Stream dest, DeltaEncodingType encoding)
    {
        byte[] rt = new byte[4096];
        ModelPart.BufferView view = new ModelPart.BufferView { Bytes = rt };
        int bytesRead = 1;
        int accumulator = 0;
        while (bytesRead > 0)
        {
            byte[] buffer = view.Bytes;
            short[] buffer2 = view.Shorts;
            int[] buffer3 = view.Ints;
            // A read of 0 ends the loop after an empty write.
            bytesRead = from.Read(rt, 0, rt.Length);
            switch (encoding)
            {
                case DeltaEncodingType.Delta8:
                    {
                        int count = bytesRead;
                        for (int j = 0; j < count; j++)
                        {
                            accumulator += buffer[j];
                            buffer[j] = (byte)accumulator;
                        }

                        break;
                    }

                case DeltaEncodingType.Delta16:
                    {
                        int count = bytesRead / 2;
                        for (int j = 0; j < count; j++)
                        {
                            accumulator += buffer2[j];
                            buffer2[j] = (short)accumulator;
                        }

                        break;
                    }

                case DeltaEncodingType.Delta32:
                    {
                        int count = bytesRead / 4;
                        for (int j = 0; j < count; j++)
                        {
                            accumulator += buffer3[j];
                            buffer3[j] = accumulator;
                        }

                        break;
                    }
            }

            dest.Write(rt, 0, bytesRead);
        }

        return;
    }

    /// <summary>
    /// Expects shorts laid out as plane a, then b, then c, and writes a0,b0,c0,a1,b1,c1 and so on.
    /// For example, six shorts a0 a1 b0 b1 c0 c1 become a0 b0 c0 a1 b1 c1.
    /// </summary>
    public static void InterleaveThirds(MemoryStream ms)
    {
        byte[] rt = ms.GetBuffer();
        short[] sb = new ModelPart.BufferView { Bytes = rt }.Shorts;
        byte[] rt2 = new byte[ms.Length];
        short[] sb2 = new ModelPart.BufferView { Bytes = rt2 }.Shorts;
        int count = (int)ms.Length / 2;
        for (int j = 0; j < count; j += 3)
        {
            sb2[j] = sb[j / 3];
            sb2[j + 1] = sb[j / 3 + count / 3];
            sb2[j + 2] = sb[j / 3 + count / 3 * 2];
        }

        // Copies the interleaved result back over the source shorts, so the caller sees the change
        // in place.
        Buffer.BlockCopy(sb2, 0, sb, 0, (int)ms.Length);
        return;
    }

    /// <summary>
    /// Rebuilds the file on disk with the same interleaving as InterleaveThirds. The file is first
    /// renamed to a backup, so its original name can be recreated while the old contents are read.
    /// </summary>
    public static void RebuildFileFromThirds(string path)
    {
        string backupPath = path + StringResolver.ResolveString(194125747);
        File.Move(path, backupPath);
        using (Stream dest = File.Create(path))
        {
            Stream[] parts = new Stream[3];
            ModelPart.BufferView[] chunks = new ModelPart.BufferView[3];
            for (int i = 0; i < 3; i++)
            {
                parts[i] = File.OpenRead(backupPath);
                // Sets each reader at the start of its plane; for a 12-byte file the offsets are
                // 0, 4 and 8.
                parts[i].Seek(parts[i].Length * i / 3L, SeekOrigin.Begin);
                chunks[i] = new ModelPart.BufferView { Bytes = new byte[4096] };
            }

            // Holds three 4096-byte chunks: 3 × 4096 = 12288.
            ModelPart.BufferView output = new ModelPart.BufferView { Bytes = new byte[12288] };
            int bytesRead = 1;
            while (bytesRead > 0)
            {
                for (int j = 0; j < 3; j++)
                {
                    bytesRead = parts[j].Read(chunks[j].Bytes, 0, chunks[j].Bytes.Length);
                }

                int position = 0;
                // Takes bytesRead from the last of the three reads and applies it to all three
                // chunks.
                int count = bytesRead / 2;
                for (int k = 0; k < count; k++)
                {
                    for (int l = 0; l < 3; l++)
                    {
                        output.Shorts[position++] = chunks[l].Shorts[k];
                    }
                }

                dest.Write(output.Bytes, 0, bytesRead * 3);
            }

            foreach (Stream stream in parts)
            {
                stream.Dispose();
            }
        }

        File.Delete(backupPath);
    }
}
