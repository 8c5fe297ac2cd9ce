/*
 * A scene node with a scale and a transform, whose children sit in the inherited fkv list and
 * whose weights are summed recursively down that tree.
 */
using System;
using System.Runtime.CompilerServices;

#nullable enable
internal partial class SceneNode : NodeBase
{
    private double scale;
    private Transform transform;

    internal double GetScale() => this.scale;

    internal void SetScale(double value) => this.scale = value;

    public Transform GetTransform() => this.transform;

    private void SetTransform(Transform value) => this.transform = value;

    /// <summary>
    /// Creates a child with the same scale and a transform from MathHelper.uta using the reciprocal
    /// scale, so a scale of 0 passes infinity. The child is then appended to fkv.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal override NodeBase __n79fc0c96d906debe58ac0403(Context2 context)
    {
        SceneNode node = new SceneNode(this);
        node.SetScale(this.GetScale());
        node.SetTransform(MathHelper.uta(context, 1.0 / this.GetScale()));
        this.fkv.Add(node);
        return node;
    }

    public SceneNode this[int index]
    {
        get
        {
            if (index < 0 || index >= this.fkv.Count)
                throw new InvalidOperationException();
            return (SceneNode) this.fkv[index];
        }
    }

    /// <summary>
    /// Adds this node's MathHelper.usm value, or 0 when no transform is set, to the sums of all
    /// children.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double SumWeights()
    {
        double num = this.GetTransform() == null ? 0.0 : MathHelper.usm(this.GetTransform());
        foreach (SceneNode child in this.fkv)
            num += child.SumWeights();
        return num;
    }
}
