using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

interface IStreamBuffer
{
  void Load(System.IO.Stream stream);

  void Flush();

  void Reset();

  byte ReadByte(int index);

  uint ReadBlock(int index, uint distance, uint limit);

  uint GetLength();
}
