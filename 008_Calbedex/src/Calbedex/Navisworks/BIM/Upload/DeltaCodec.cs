/*
 * Undoes delta encoding of 8-, 16- or 32-bit values by replacing each value with the running sum
 * up to it. It also reorders 16-bit data stored as three consecutive blocks into interleaved
 * triples. Each task has an in-memory form and a form that works on streams or files. The code
 * uses grh and grj as 16- and 32-bit views of the bytes in grg.
 */
using System;
using System.IO;
using BimServer.Rendering.DCCommon;

namespace Calbedex.Navisworks.BIM.Upload
{
    internal static class DeltaCodec
    {
        /// <summary>
        /// Decodes in place, so for Delta8 the bytes 5, 1, 2 become 5, 6, 8, wrapping at 256. Only
        /// the first Length bytes are touched, because GetBuffer can return a larger array. Enum
        /// values other than the three widths leave the data as it is.
        /// </summary>
        public static void ApplyDeltaDecode(MemoryStream memoryStream, DeltaEncodingType ddt) 
        {
            MultiWidthBuffer binaryFile = new MultiWidthBuffer {grg = memoryStream.GetBuffer()};

            switch (ddt) 
            {
                case BimServer.Rendering.DCCommon.DeltaEncodingType.Delta8:
                    for (int i = 1; i < memoryStream.Length; i++)
                        binaryFile.grg[i] += binaryFile.grg[i - 1];
                    break;
                case BimServer.Rendering.DCCommon.DeltaEncodingType.Delta16:
                    // Integer division skips a trailing partial value, so an odd last byte stays
                    // unchanged.
                    for (int i = 1; i < memoryStream.Length / sizeof(Int16); i++)
                        binaryFile.grh[i] += binaryFile.grh[i - 1];
                    break;
                case BimServer.Rendering.DCCommon.DeltaEncodingType.Delta32:
                    for (int i = 1; i < memoryStream.Length / sizeof(Int32); i++)
                        binaryFile.grj[i] += binaryFile.grj[i - 1];
                    break;
            }
        }

        /// <summary>
        /// Reads stream in 4096-byte chunks, decodes each chunk in the same array and writes it to
        /// stream2 until Read returns 0.
        /// </summary>
        public static void DecodeDeltaStream(Stream stream, Stream stream2, DeltaEncodingType deltaCode) 
        {
            MultiWidthBuffer binaryFile = new MultiWidthBuffer();
            binaryFile.grg = new byte[4096];

            // sum carries the running total across chunks, so each chunk continues from the last
            // value of the previous one; count starts at 1 only so the loop is entered.
            int count = 1, sum = 0;
            
            var buffer1 = binaryFile.grg;
            var buffer2 = binaryFile.grh;
            var bufferI = binaryFile.grj;

            while (count > 0)
            {
                count = stream.Read(binaryFile.grg, 0, binaryFile.grg.Length);
                switch (deltaCode)
                {
                    case DeltaEncodingType.Delta8:
                        {
                            int readLength = count;
                            for (int i = 0; i < readLength; i++)
                            {
                                // The cast keeps only the low byte, which matches wrapping
                                // addition: deltas 10, 250, 3 give 10, 4, 7.
                                sum += buffer1[i];
                                buffer1[i] = (byte)sum;
                            }
                            break;
                        }
                    case DeltaEncodingType.Delta16:
                        {
                            int maxPtr = count / sizeof(Int16);
                            for (int i = 0; i < maxPtr; i++)
                            {
                                sum += buffer2[i];
                                buffer2[i] = (Int16)sum;
                            }
                            break;
                        }
                    case DeltaEncodingType.Delta32:
                        {
                            int maxPtr = count / sizeof(Int32);

                            for (int i = 0; i < maxPtr; i++)
                            {
                                sum += bufferI[i];
                                bufferI[i] = sum;
                            }
                        }
                        break;
                }

                stream2.Write(binaryFile.grg, 0, count);
            }           
        }

        /// <summary>
        /// Turns three equal consecutive blocks into triples, so a0 a1 b0 b1 c0 c1 becomes a0 b0 c0
        /// a1 b1 c1. Results go to a separate array first, because writing in place would overwrite
        /// values not yet read.
        /// </summary>
        public static void DeinterleaveChannels(MemoryStream memoryStream)
        {
            MultiWidthBuffer binaryFile = new MultiWidthBuffer {grg = memoryStream.GetBuffer()};
            MultiWidthBuffer binaryFile2 = new MultiWidthBuffer {grg = new byte[memoryStream.Length]};

            Int16[] buffer16Original = binaryFile.grh;
            Int16[] bufferInt16New = binaryFile2.grh;

            int num = (int)memoryStream.Length / 2;
            for (int i = 0; i < num; i += 3)
            {
                bufferInt16New[i] = buffer16Original[(i / 3) + (0)];
                bufferInt16New[i + 1] = buffer16Original[(i / 3) + (num / 3) * 1];
                bufferInt16New[i + 2] = buffer16Original[(i / 3) + (num / 3) * 2];
            }
            System.Buffer.BlockCopy(bufferInt16New, 0, buffer16Original, 0, (int)memoryStream.Length);
        }

        /// <summary>
        /// Does the same reordering on a file. The source is renamed with an _orig suffix, read
        /// through three streams that start at its thirds, and written back under path. If anything
        /// throws before the final delete, the renamed file stays on disk.
        /// </summary>
        public static void MergeInterleavedFiles(string path) 
        {
            var file1 = path + "_orig";
            File.Move(path, file1);
            using (Stream stream1 = File.Create(path)) 
            {
                Stream[] readStreams = new Stream[3];
                MultiWidthBuffer[] readbinaryFiles = new MultiWidthBuffer[3];

                for (int i = 0; i < 3; i++)
                {
                    readStreams[i] = File.OpenRead(file1);
                    readStreams[i].Seek(readStreams[i].Length * i / 3, SeekOrigin.Begin);
                    readbinaryFiles[i] = new MultiWidthBuffer()
                    {
                        grg = new byte[4096]
                    };
                }

                var binaryFile = new MultiWidthBuffer()
                {
                    grg = new byte[4096 * 3]
                };

                int count = 1;
                while (count > 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // Only the last stream's count is kept, and it sets both how many values
                        // are merged and when the loop ends.
                        count = readStreams[i].Read(readbinaryFiles[i].grg, 0, readbinaryFiles[i].grg.Length);
                    }

                    int u = 0;

                    for (int i = 0; i < count / 2; i++) 
                    {
                        for (int j = 0; j < 3; j++) 
                        {
                            binaryFile.grh[u++] = readbinaryFiles[j].grh[i];
                        }
                    }
                    stream1.Write(binaryFile.grg, 0, count * 3); 
                }
                foreach (var r in readStreams) 
                {
                    r.Dispose();
                }
            }
            File.Delete(file1);
        }
    }
}
