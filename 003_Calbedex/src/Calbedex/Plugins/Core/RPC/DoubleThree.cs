/*
 * Mutable three-component double vector; components default to 0, and assignment shares the
 * instance.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleThree
    {
        private Double _X;
        public Double X { get { return _X; } set { _X = value; } }

        private Double _Y;
        public Double Y { get { return _Y; } set { _Y = value; } }

        private Double _Z;
        public Double Z { get { return _Z; } set { _Z = value; } }
    }
}
