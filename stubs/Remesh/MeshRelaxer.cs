// Stand-in, written for this project, for the remeshing step the scene exporter runs on each mesh
// (PrimitiveMeshBuilder calls MeshRelaxer.Relax with the arguments of 007 MeshBuilder.Build, whose
// remeshing library - EditableMesh, Remesher, RemeshSettings, RemeshOptions - is not in the sources).
// It hands the mesh back as given: no remeshing.
internal static class MeshRelaxer
{
    public static TriangleMesh2 Relax(TriangleMesh2 mesh, int iterations, float firstEdgeLength, float secondEdgeLength, bool uniform, bool preserveFeatures) => mesh;
}
