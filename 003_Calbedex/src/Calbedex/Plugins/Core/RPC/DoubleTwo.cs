/*
 * Mutable two-component double vector with zero defaults.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleTwo
    {
        private Double _X;
        public Double X { get { return _X; } set { _X = value; } }

        private Double _Y;
        public Double Y { get { return _Y; } set { _Y = value; } }

    }
}
