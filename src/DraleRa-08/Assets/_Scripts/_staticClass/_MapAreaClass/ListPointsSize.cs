using System.Collections.Generic;

/// <summary>
/// Точки строений по размерам. Клетка строения - его угол с наибольшими X и Z,
/// строение занимает клетки от (X - ширина + 1, Z - глубина + 1) до (X, Z).
/// </summary>
public static class ListPointsSize {
    private static Dictionary<Sizes, VectorMap[]> boxPoints = new Dictionary<Sizes, VectorMap[]>();
    private static Dictionary<Sizes, VectorMap[]> outBoxPoints = new Dictionary<Sizes, VectorMap[]>();

    /// <summary>
    /// Клетки, которые занимает строение, относительно его клетки
    /// </summary>
    public static VectorMap[] GetListBoxPoints(Sizes s) {
        if (!boxPoints.ContainsKey(s)) {
            int sizeX, sizeZ;
            GetSize(s, out sizeX, out sizeZ);
            List<VectorMap> list = new List<VectorMap>();
            for (int x = 1 - sizeX; x <= 0; x++)
                for (int z = 1 - sizeZ; z <= 0; z++)
                    list.Add(new VectorMap(x, z));
            boxPoints[s] = list.ToArray();
        }
        return boxPoints[s];
    }

    /// <summary>
    /// Клетки вокруг строения (соседние по сторонам, без углов), относительно его клетки
    /// </summary>
    public static VectorMap[] GetListOutBoxPoints(Sizes s) {
        if (!outBoxPoints.ContainsKey(s)) {
            int sizeX, sizeZ;
            GetSize(s, out sizeX, out sizeZ);
            List<VectorMap> list = new List<VectorMap>();
            for (int x = 1 - sizeX; x <= 0; x++) {
                list.Add(new VectorMap(x, 1));
                list.Add(new VectorMap(x, -sizeZ));
            }
            for (int z = 1 - sizeZ; z <= 0; z++) {
                list.Add(new VectorMap(1, z));
                list.Add(new VectorMap(-sizeX, z));
            }
            outBoxPoints[s] = list.ToArray();
        }
        return outBoxPoints[s];
    }

    private static void GetSize(Sizes s, out int sizeX, out int sizeZ) {
        sizeX = sizeZ = 1;
        if (s == Sizes.x2_z2) {
            sizeX = 2; sizeZ = 2;
        }
        if (s == Sizes.x3_z2) {
            sizeX = 3; sizeZ = 2;
        }
        if (s == Sizes.x4_z2) {
            sizeX = 4; sizeZ = 2;
        }
        if (s == Sizes.x4_z4) {
            sizeX = 4; sizeZ = 4;
        }
        if (s == Sizes.x8_z8) {
            sizeX = 8; sizeZ = 8;
        }
    }
}
