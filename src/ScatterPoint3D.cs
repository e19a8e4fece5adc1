/*
 * Builds box-shaped markers into a WPF MeshGeometry3D. The constructor fixes a shape type,
 * CreateScatterPoint dispatches on it, AddCube computes the eight corners, and AddPlane emits each
 * face as two triangles. Calls only append to the mesh's collections, so many points can share one
 * mesh.
 */
using System.Windows;
using System.Windows.Media.Media3D;

namespace StarSystemSimulator
{
    public class ScatterPoint3D
    {
        private readonly ScatterPointType _type;

        public ScatterPoint3D(ScatterPointType type)
        {
            _type = type;
        }

        public void CreateScatterPoint(MeshGeometry3D mesh, Point3D point, Size3D size, double texture)
        {
            switch (_type)
            {
                case ScatterPointType.Cube:
                    AddCube(mesh, point, size, texture);
                    break;
                case ScatterPointType.Sphere:
                    // The Sphere case adds nothing to the mesh.
                    break;
                default:
                    AddCube(mesh, point, size, texture);
                    break;
            }
        }

        #region Scatter Point

        private static void AddCube(MeshGeometry3D mesh, Point3D p, Size3D size, double t)
        {
            double x = p.X;
            double y = p.Y;
            double z = p.Z;

            // Half sizes centre the box on p; for example, size.X 2 at x 5 spans 4 to 6.
            double xSize = size.X/2;
            double ySize = size.Y/2;
            double zSize = size.Z/2;

            Point3D p0 = new Point3D(x - xSize, y - ySize, z - zSize);
            Point3D p1 = new Point3D(x - xSize, y - ySize, z + zSize);
            Point3D p2 = new Point3D(x - xSize, y + ySize, z + zSize);
            Point3D p3 = new Point3D(x - xSize, y + ySize, z - zSize);

            Point3D p4 = new Point3D(x + xSize, y - ySize, z - zSize);
            Point3D p5 = new Point3D(x + xSize, y - ySize, z + zSize);
            Point3D p6 = new Point3D(x + xSize, y + ySize, z + zSize);
            Point3D p7 = new Point3D(x + xSize, y + ySize, z - zSize);

            // Each face lists its corners so that its triangles face outward under WPF's
            // counterclockwise rule; this face, for example, yields normal +x.
            AddPlane(mesh, p6, p5, p4, p7, t);
            AddPlane(mesh, p7, p4, p0, p3, t);
            AddPlane(mesh, p3, p0, p1, p2, t);
            AddPlane(mesh, p2, p1, p5, p6, t);
            AddPlane(mesh, p2, p6, p7, p3, t);
            AddPlane(mesh, p5, p1, p0, p4, t);
        }

        private static void AddPlane(MeshGeometry3D mesh, Point3D p0, Point3D p1, Point3D p2, Point3D p3, double t)
        {
            // Create 4 new corners (for shading).
            mesh.Positions.Add(p0); mesh.TextureCoordinates.Add(new Point(t, 0));
            // Every vertex gets the same (t, 0) coordinate, so the whole face samples one texture
            // point chosen by t.
            mesh.Positions.Add(p1); mesh.TextureCoordinates.Add(new Point(t, 0));
            mesh.Positions.Add(p2); mesh.TextureCoordinates.Add(new Point(t, 0));
            mesh.Positions.Add(p3); mesh.TextureCoordinates.Add(new Point(t, 0));

            // Define the first triangle.
            mesh.TriangleIndices.Add(mesh.Positions.Count - 4);
            // Indices count back from the end of Positions, so they hit the four vertices just
            // added however full the mesh already is.
            mesh.TriangleIndices.Add(mesh.Positions.Count - 3);
            mesh.TriangleIndices.Add(mesh.Positions.Count - 2);

            // Define the second triangle.
            mesh.TriangleIndices.Add(mesh.Positions.Count - 2);
            // The two triangles share the diagonal from the first to the third corner.
            mesh.TriangleIndices.Add(mesh.Positions.Count - 1);
            mesh.TriangleIndices.Add(mesh.Positions.Count - 4);
        }

        #endregion
    }
}
