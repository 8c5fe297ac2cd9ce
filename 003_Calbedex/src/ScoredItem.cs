public sealed class ScoredItem
{
    public double score;
    public Vector3 source;
}
