/*
 * Scores and carries out the merging of an edge's two end vertices using per-vertex quadric error
 * sums. ProcessStart seeds each vertex with the plane quadrics of its faces. ProcessNode adds
 * constraint quadrics for SpacingValidator edges, weighted by stiffness when the range is Start or
 * End and by tension when it is Interior. EvaluateEdge adds both endpoint quadrics to pick a
 * target point and a weight. CreateTag merges into the start vertex and moves it, and BindTag
 * rebuilds a vertex's quadric through ProcessTag when pending. Per-vertex quadrics live in each
 * node's style slot as AccumulatorHolder, so ProcessStart must run before any method that casts
 * that slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class Relaxer : Visitor
{
    /// <summary>
    /// Reported by HasPending and set by SetEnabled; BindTag rebuilds a node's quadric only while
    /// it is true.
    /// </summary>
    private bool pending;
    /// <summary>
    /// Power applied to normal lengths. With 1 the normals become unit length, with 0 they keep
    /// their raw length, and other values give length |n|^(1-strength).
    /// </summary>
    private float strength;
    /// <summary>
    /// Chooses EvaluateEdge's weight formula: error per sample when true, error plus a degree
    /// penalty when false.
    /// </summary>
    private bool useAreaWeighting;
    /// <summary>
    /// Passed as the flag that makes per-face edge quadrics use a vertical vector instead of the
    /// face normal.
    /// </summary>
    private bool useLocalFrame;
    /// <summary>
    /// Total weight of Interior-range edge constraints, split evenly over the edge's candidate
    /// faces.
    /// </summary>
    private float tension;
    /// <summary>
    /// Weight of Start and End range edge constraints. It is also multiplied by the value that
    /// ValidateSpacing returns.
    /// </summary>
    private float stiffness;
    /// <summary>
    /// Power of the shape-energy ratio in EvaluateEdge. A value of 0 or less turns that penalty
    /// off.
    /// </summary>
    private float exponent;
    /// <summary>
    /// Scratch quadric shared by ProcessNode, ProcessTag and EvaluateEdge. Each of them resets it
    /// or copies into it before use, so no result is carried between calls.
    /// </summary>
    private readonly QuadricAccumulator accumulator = new QuadricAccumulator();

    /// <summary>
    /// Defaults give unit normals, tension 0.5, stiffness 2, no shape penalty, degree-based
    /// weights, nothing pending, and no local frame.
    /// </summary>
    public Relaxer()
    {
        SetTension(0.5f);
        this.SetStiffness(2f);
        this.SetStrength(1f);
        this.SetExponent(0.0f);
        this.pending = false;
        this.SetUseAreaWeighting(false);
    }

    public float GetStrength() => this.strength;

    public void SetStrength(float value) => this.strength = value;

    public override bool HasPending() => this.pending;

    public void SetEnabled(bool value) => this.pending = value;

    public bool GetUseAreaWeighting() => this.useAreaWeighting;

    public void SetUseAreaWeighting(bool value) => this.useAreaWeighting = value;

    public bool GetUseLocalFrame() => this.useLocalFrame;

    public void SetUseLocalFrame(bool value) => this.useLocalFrame = value;

    public float GetTension() => this.tension;

    public void SetTension(float value) => this.tension = value;

    public float GetStiffness() => this.stiffness;

    public void SetStiffness(float value) => this.stiffness = value;

    public float GetExponent() => this.exponent;

    public void SetExponent(float value) => this.exponent = value;

    /// <summary>
    /// Gives every vertex the sum of the plane quadrics of all faces it belongs to, one
    /// contribution per face per corner.
    /// </summary>
    public override void ProcessStart(EditBuffer rcc)
    {
        List<Triangle> faces = rcc.GetSubscriptions();
        for (int index = 0; index < faces.Count; ++index)
        {
            Triangle face = faces[index];
            QuadricAccumulator area = this.ComputeFaceQuadric(face);
            ModelItem2[] nodeArray = new ModelItem2[3]
            {
                face.GetFirst(),
                face.GetSecond(),
                face.GetThird()
            };
            foreach (ModelItem2 node in nodeArray)
            {
                // The first face to touch a vertex gives it its own copy, so one face's quadric
                // object is never shared by three vertices and later accumulation stays per
                // vertex.
                if (node.GetStyle() == null)
                    node.SetStyle(new Relaxer.AccumulatorHolder(new QuadricAccumulator(area)));
                else
                    ((Relaxer.AccumulatorHolder)node.GetStyle()).GetData().Accumulate(area);
            }
        }
    }

    /// <summary>
    /// Only SpacingValidator edges get constraints. Both endpoints receive the same quadric and are
    /// marked enabled so ProcessTag keeps rebuilding their edge terms.
    /// </summary>
    public override void ProcessNode(GraphEdge ec)
    {
        if (ec is SpacingValidator)
        {
            SpacingValidator validator = (SpacingValidator)ec;
            double num;
            SpacingValidator.Range range = validator.ValidateSpacing(out num);
            // Example: stiffness 2 and ValidateSpacing output 0.5 scale the averaged edge quadric
            // by 1.
            if ((double)this.GetStiffness() > 0.0 && (range == SpacingValidator.Range.Start || range == SpacingValidator.Range.End))
            {
                QuadricAccumulator quadric = this.ComputeEdgeQuadric(validator, this.GetUseLocalFrame());
                quadric.Scale((double)this.GetStiffness() * num);
                ((Relaxer.AccumulatorHolder)ec.GetStartNode().GetStyle()).GetData().Accumulate(quadric);
                ec.GetStartNode().SetEnabled(true);
                ((Relaxer.AccumulatorHolder)ec.GetEndNode().GetStyle()).GetData().Accumulate(quadric);
                ec.GetEndNode().SetEnabled(true);
                return;
            }
            // A Start or End edge with zero stiffness falls through to here but still fails the
            // Interior test and adds nothing.
            if ((double)this.GetTension() <= 0.0 || range != SpacingValidator.Range.Interior)
                return;
            this.accumulator.Reset();
            // Example: tension 0.5 over two candidate faces gives each face quadric a weight of
            // 0.25, so the total stays 0.5.
            float num2 = this.GetTension() / validator.GetCandidates().Count;
            foreach (Triangle fc in validator.GetCandidates())
            {
                QuadricAccumulator area = this.ComputeEdgeQuadric(validator, fc, this.GetUseLocalFrame());
                area.Scale((double)num2);
                this.accumulator.Accumulate(area);
            }
            ((Relaxer.AccumulatorHolder)ec.GetStartNode().GetStyle()).GetData().Accumulate(this.accumulator);
            ec.GetStartNode().SetEnabled(true);
            ((Relaxer.AccumulatorHolder)ec.GetEndNode().GetStyle()).GetData().Accumulate(this.accumulator);
            ec.GetEndNode().SetEnabled(true);
        }
    }

    /// <summary>
    /// Rebuilds one vertex's quadric from scratch: face planes first, then edge constraints only if
    /// the node is still enabled, using the same range rules and weights as ProcessNode.
    /// </summary>
    public override void ProcessTag(ModelItem2 sn)
    {
        this.accumulator.Reset();
        foreach (Triangle face in sn.GetLinks())
            this.accumulator.Accumulate(this.ComputeFaceQuadric(face));
        if (sn.GetEnabled())
        {
            bool flag = true;
            foreach (GraphEdge edge in sn.GetNodes())
            {
                if (edge is SpacingValidator)
                {
                    SpacingValidator validator = (SpacingValidator)edge;
                    double num;
                    SpacingValidator.Range range = validator.ValidateSpacing(out num);
                    if ((double)this.GetStiffness() > 0.0 && (range == SpacingValidator.Range.Start || range == SpacingValidator.Range.End))
                    {
                        flag = false;
                        QuadricAccumulator quadric = this.ComputeEdgeQuadric(validator, this.GetUseLocalFrame());
                        quadric.Scale((double)this.GetStiffness() * num);
                        this.accumulator.Accumulate(quadric);
                    }
                    else if ((double)this.GetTension() > 0.0 && range == SpacingValidator.Range.Interior)
                    {
                        flag = false;
                        float num1 = this.GetTension() / validator.GetCandidates().Count;
                        foreach (Triangle fc in validator.GetCandidates())
                        {
                            QuadricAccumulator area = this.ComputeEdgeQuadric(validator, fc, this.GetUseLocalFrame());
                            area.Scale((double)num1);
                            this.accumulator.Accumulate(area);
                        }
                    }
                }
            }
            // If none of the incident edges qualified, the node is disabled, and later rebuilds
            // skip the edge loop for it.
            if (flag)
                sn.SetEnabled(false);
        }
        // The holder gets a copy of the shared scratch accumulator, so later resets of that field
        // leave this node's data as it is.
        sn.SetStyle(new Relaxer.AccumulatorHolder(new QuadricAccumulator(this.accumulator)));
    }

    /// <summary>
    /// Plane quadric through the face. The cross product's length is twice the triangle's area, and
    /// a degenerate face keeps a zero normal with no scaling.
    /// </summary>
    private QuadricAccumulator ComputeFaceQuadric(Triangle face)
    {
        Vector33 first = face.GetFirst().GetRoot();
        Vector33 diff1 = face.GetSecond().GetRoot() - first;
        Vector33 target = face.GetThird().GetRoot() - first;
        Vector33 vector = Vector33.Cross(diff1, target);
        if (vector.Length() != 0.0)
        {
            if ((double)this.GetStrength() == 1.0)
                vector.Normalize();
            else if ((double)this.GetStrength() != 0.0)
            {
                // Example: |n| = 4 and strength 0.5 give a factor of 4^-0.5 = 0.5, so the length
                // becomes 2.
                double num = Math.Pow(vector.X * vector.X + vector.Y * vector.Y + vector.Z * vector.Z, -0.5 * (double)this.GetStrength());
                vector *= num;
            }
        }
        double x = vector.X;
        double y = vector.Y;
        double z = vector.Z;
        // The offset makes the plane pass through the first vertex.
        double w = -Vector33.Dot(vector, first);
        return new QuadricAccumulator(x, y, z, w);
    }

    /// <summary>
    /// Averages the per-face edge quadrics over the candidate faces. Faces with a duplicate vertex,
    /// and results that are zero, are left out of both the sum and the count.
    /// </summary>
    private QuadricAccumulator ComputeEdgeQuadric(SpacingValidator compound, bool isVolumeMeasurement)
    {
        QuadricAccumulator result = (QuadricAccumulator)null;
        int num = 0;
        foreach (Triangle fc in compound.GetCandidates())
        {
            if (!fc.HasDuplicateVertex())
            {
                QuadricAccumulator area = this.ComputeEdgeQuadric(compound, fc, this.GetUseLocalFrame());
                if (!area.IsZero())
                {
                    ++num;
                    if (result == null)
                        result = area;
                    else
                        result.Accumulate(area);
                }
            }
        }
        // With no usable face it returns an empty accumulator, so callers can always scale and
        // accumulate the result.
        if (num == 0)
            return new QuadricAccumulator();
        // Example: three usable faces are summed and then scaled by 1/3. The first face's fresh
        // object is reused as the sum.
        if (num > 1)
            result.Scale(1f / (float)num);
        return result;
    }

    /// <summary>
    /// Builds a plane that contains the edge and is perpendicular to the face, stored as the outer
    /// product of its normal, the normal times the offset, and the offset squared. These are the
    /// parts of (n·p + w)².
    /// </summary>
    private QuadricAccumulator ComputeEdgeQuadric(SpacingValidator compound, Triangle face, bool isVolumeMeasurement)
    {
        Vector33 first = face.GetFirst().GetRoot();
        Vector33 diff1 = face.GetSecond().GetRoot() - first;
        Vector33 target = face.GetThird().GetRoot() - first;
        Vector33 vector1 = Vector33.Cross(diff1, target);
        // The normal is replaced by a Y-axis vector of the same length. A normal with Y equal to 0
        // therefore becomes zero, which makes every coefficient zero.
        if (isVolumeMeasurement)
            vector1 = new Vector33(0.0, (double)Math.Sign(vector1.Y) * vector1.Length(), 0.0);
        // Crossing the face normal with the edge direction gives the normal of the side plane
        // through the edge.
        Vector33 vector2 = Vector33.Cross(vector1, compound.GetEndNode().GetRoot() - compound.GetStartNode().GetRoot());
        if (vector2.Length() != 0.0)
        {
            if ((double)this.GetStrength() == 1.0)
                vector2.Normalize();
            else if ((double)this.GetStrength() != 0.0)
            {
                double num = Math.Pow(vector2.X * vector2.X + vector2.Y * vector2.Y + vector2.Z * vector2.Z, -0.5 * (double)this.GetStrength());
                vector2 *= num;
            }
        }
        double x = vector2.X;
        double y = vector2.Y;
        double z = vector2.Z;
        // The offset puts the plane through the edge's start node.
        double w = -Vector33.Dot(vector2, compound.GetStartNode().GetRoot());
        QuadricAccumulator.Matrix3 sm = new QuadricAccumulator.Matrix3(new double[9]
        {
            x * x,
            x * y,
            x * z,
            y * x,
            y * y,
            y * z,
            z * x,
            z * y,
            z * z
        });
        Vector33 n = new Vector33(x * w, y * w, z * w);
        return new QuadricAccumulator(sm, n, w * w);
    }

    /// <summary>
    /// Shape measure of the vertex's faces if it sat at the given point. For each face it takes the
    /// sum of squared edge lengths over the squared cross-product length, floored at 1e-5, and
    /// averages the results. Example: an equilateral face with side 1 gives 3 / 0.75 = 4. Thinner
    /// faces give larger values.
    /// </summary>
    protected double ComputeEnergy(ModelItem2 sn, Vector33 point)
    {
        Vector33 root = sn.GetRoot();
        sn.SetRoot(point);
        double num = 0.0;
        foreach (Triangle face in sn.GetLinks())
        {
            Vector33 root1 = face.GetFirst().GetRoot();
            Vector33 root2 = face.GetSecond().GetRoot();
            Vector33 root3 = face.GetThird().GetRoot();
            Vector33 diff1 = root2 - root1;
            Vector33 target = root3 - root1;
            Vector33 diff2 = root3 - root2;
            Vector33 vector = Vector33.Cross(diff1, target);
            double val1 = Math.Max(1E-05f, Vector33.Dot(vector, vector));
            num += (Vector33.Dot(diff1, diff1) + Vector33.Dot(target, target) + Vector33.Dot(diff2, diff2)) / val1;
        }
        // The original position is restored, so evaluating a candidate point does not move the
        // mesh.
        sn.SetRoot(root);
        return num / (double)sn.GetLinks().Count;
    }

    public override void EvaluateEdge(GraphEdge ec)
    {
        ModelItem2 startNode = ec.GetStartNode();
        ModelItem2 endNode = ec.GetEndNode();
        QuadricAccumulator startData = ((Relaxer.AccumulatorHolder)startNode.GetStyle()).GetData();
        QuadricAccumulator endData = ((Relaxer.AccumulatorHolder)endNode.GetStyle()).GetData();
        // The scratch copy keeps both endpoints' stored quadrics unchanged while the edge is only
        // being scored.
        this.accumulator.CopyFrom(startData);
        this.accumulator.Accumulate(endData);
        double num1;
        Vector33 point;
        if (this.GetStatus() == SolverMode.Optimal)
        {
            point = this.FindBestPoint(this.accumulator, ec, out num1);
        }
        else
        {
            double num2 = this.accumulator.EvaluateError(startNode.GetRoot());
            double num3 = this.accumulator.EvaluateError(endNode.GetRoot());
            // Without the optimal solver, the endpoint with the lower error wins, and a tie goes
            // to the end node.
            if (num2 < num3)
            {
                num1 = num2;
                point = startNode.GetRoot();
            }
            else
            {
                num1 = num3;
                point = endNode.GetRoot();
            }
        }
        // Example: energy doubling after the move with exponent 1 doubles the error. An
        // improvement in shape lowers it.
        if ((double)this.GetExponent() > 0.0)
        {
            double num2 = this.ComputeEnergy(startNode, point) + this.ComputeEnergy(endNode, point);
            double num3 = this.ComputeEnergy(startNode, startNode.GetRoot()) + this.ComputeEnergy(endNode, endNode.GetRoot());
            num1 *= Math.Pow(num2 / num3, (double)this.GetExponent());
        }
        double num4 = num1 / this.accumulator.sampleCount;
        // Example: error 10 with endpoint degrees 6 and 5 gives 10 + 11 × 0.2 = 12.2. With zero
        // error, the 1e-6 floor still orders edges by degree.
        double num5 = num1 + (double)(startNode.GetNodes().Count + endNode.GetNodes().Count) * Math.Max(1E-06, num1 * 0.02);
        ec.SetWeight(this.GetUseAreaWeighting() ? (float)num4 : (float)num5);
        ec.SetEdgeStyle(point);
    }

    /// <summary>
    /// Keeps the start vertex as the survivor. It takes the end vertex's quadric into its own data
    /// and moves to the point stored by EvaluateEdge, so EvaluateEdge must run first.
    /// </summary>
    public override ModelItem2 CreateTag(GraphEdge ec)
    {
        ModelItem2 startNode = ec.GetStartNode();
        ModelItem2 endNode = ec.GetEndNode();
        QuadricAccumulator startData = ((Relaxer.AccumulatorHolder)startNode.GetStyle()).GetData();
        QuadricAccumulator endData = ((Relaxer.AccumulatorHolder)endNode.GetStyle()).GetData();
        startData.Accumulate(endData);
        startNode.SetRoot(ec.GetEdgeStyle());
        return startNode;
    }

    public override void BindTag(GraphEdge ec, ModelItem2 node)
    {
        if (!this.HasPending())
            return;
        this.ProcessTag(node);
    }

    /// <summary>
    /// Uses the quadric's exact minimizer when one exists. Otherwise it tries the midpoint, start
    /// and end in that order, and a later point replaces the current choice only when its error is
    /// strictly lower.
    /// </summary>
    protected Vector33 FindBestPoint(QuadricAccumulator area, GraphEdge ec, out double distanceSq)
    {
        Vector33 result;
        Vector33? minimizer = area.SolveMinimizer();
        if (minimizer.HasValue)
        {
            result = minimizer.Value;
            distanceSq = area.EvaluateError(result);
        }
        else
        {
            Vector33 root1 = ec.GetStartNode().GetRoot();
            Vector33 root2 = ec.GetEndNode().GetRoot();
            result = (root2 + root1) * 0.5;
            distanceSq = area.EvaluateError(result);
            double num1 = area.EvaluateError(root1);
            if (num1 < distanceSq)
            {
                result = root1;
                distanceSq = num1;
            }
            double num2 = area.EvaluateError(root2);
            if (num2 < distanceSq)
            {
                result = root2;
                distanceSq = num2;
            }
        }
        return result;
    }

    /// <summary>
    /// The per-vertex quadric stored in a node's style slot. GetData returns the live object, so
    /// accumulating into it changes the vertex's state directly.
    /// </summary>
    protected sealed class AccumulatorHolder : RenderStyle
    {
        private QuadricAccumulator data;

        public AccumulatorHolder(QuadricAccumulator area) => this.data = area;

        /// <summary>
        /// Copies values into the existing object rather than replacing the reference.
        /// </summary>
        public void SetData(QuadricAccumulator area) => this.data.CopyFrom(area);

        public QuadricAccumulator GetData() => this.data;
    }
}
