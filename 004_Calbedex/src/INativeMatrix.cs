using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

internal interface INativeMatrix : IBinaryBuffer {
    void SetRegion(uint left, uint top, uint right, uint bottom);
    uint HashBlocks(uint[] blocks);
    void SetSeed(uint seed);
}
