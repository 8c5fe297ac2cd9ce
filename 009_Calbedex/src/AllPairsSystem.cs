/*
 * Passes each unordered pair of bodies from the world's list to the inherited pch once per pair:
 * four bodies give six calls, and fewer than two give none.
 */
using System.Collections.Generic;

internal sealed class AllPairsSystem : PairwiseSystemBase
{
    public override void ProcessPairs(WorldData world)
    {
        List<Body> bodies = world.ree();
        for (int first = 0; first < bodies.Count - 1; first++)
        {
            Body body = bodies[first];
            for (int second = first + 1; second < bodies.Count; second++)
            {
                Body other = bodies[second];
                this.pch(body, other);
            }
        }
    }
}
