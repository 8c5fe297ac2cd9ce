/*
 * Mutable four-component vector of doubles; every component defaults to 0.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// A reference type, so assigning an instance to another variable shares it rather than copying
    /// it.
    /// </summary>
    public class DoubleFour
    {
        private Double _X;
        public Double X { get { return _X; } set { _X = value; } }

        private Double _Y;
        public Double Y { get { return _Y; } set { _Y = value; } }

        private Double _Z;
        public Double Z { get { return _Z; } set { _Z = value; } }

        private Double _W;
        public Double W { get { return _W; } set { _W = value; } }

    }

}
