/*
 * Keeps two 1000x1000 grids indexed by cell X and Z: the earth type and the structure covering
 * each cell. A multi-cell structure is written into every cell of its footprint, so a lookup on
 * any of those cells returns the same object. Off-map cells read as no structure and None earth,
 * and writes to them are dropped. The grids are reached through the static _this, so every static
 * call needs a live Map.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Карта уровня: тип земли каждой клетки и строение, которое её занимает
/// </summary>
public class Map : MonoBehaviour {
    public const int SIZE = 1000;

    public static Map _this;

    private EarthTipFor[,] earth = new EarthTipFor[SIZE, SIZE];
    private BaseStructure[,] structures = new BaseStructure[SIZE, SIZE];

    private void Awake() {
        useGUILayout = false;
        _this = this;
    }

    private void OnDestroy() {
        _this = null;
    }

    public static bool InRank(VectorMap vm) {
        return vm.X >= 0 && vm.X < SIZE && vm.Z >= 0 && vm.Z < SIZE;
    }

    /// <summary>
    /// Ставит строение на все клетки, которые оно занимает
    /// </summary>
    public static void AddStructure(BaseStructure bs) {
        foreach (VectorMap p in ListPointsSize.GetListBoxPoints(bs.size)) {
            VectorMap vm = bs.GetVectorMap + p;
            if (InRank(vm))
                _this.structures[vm.X, vm.Z] = bs;
        }
    }

    /// <summary>
    /// Освобождает клетки строения
    /// </summary>
    public static void ClearStructure(BaseStructure bs) {
        foreach (VectorMap p in ListPointsSize.GetListBoxPoints(bs.size)) {
            VectorMap vm = bs.GetVectorMap + p;
            // The identity check stops a newer structure that already took a cell from being wiped
            // when the old one is cleared.
            if (InRank(vm) && _this.structures[vm.X, vm.Z] == bs)
                _this.structures[vm.X, vm.Z] = null;
        }
    }

    public static BaseStructure GetBaseStructure(VectorMap vm) {
        // Off-map cells return null instead of indexing out of range, so neighbour scans past the
        // map edge just see no structure.
        if (!InRank(vm) || _this.structures[vm.X, vm.Z] == null)
            return null;
        return _this.structures[vm.X, vm.Z];
    }

    public static BuildingClass GetBuildingClass(VectorMap vm) {
        BaseStructure bs = GetBaseStructure(vm);
        return bs == null ? BuildingClass.None : bs.buildingClass;
    }

    public static Structures GetStructureTip(VectorMap vm) {
        BaseStructure bs = GetBaseStructure(vm);
        return bs == null ? Structures.None : bs.tipStructure;
    }

    public static Transform GetTransform(VectorMap vm) {
        BaseStructure bs = GetBaseStructure(vm);
        return bs == null ? null : bs.GetTransform;
    }

    public static EarthTipFor GetEarthTip(VectorMap vm) {
        if (!InRank(vm))
            return EarthTipFor.None;
        return _this.earth[vm.X, vm.Z];
    }

    public static void SetEarth(int x, int z, EarthTipFor tip) {
        if (InRank(new VectorMap(x, z)))
            _this.earth[x, z] = tip;
    }

    /// <summary>
    /// Записывает в файл все клетки с землёй: "X Z Тип" в строке
    /// </summary>
    public void SaveEarth(string fileName) {
        StreamWriter sw = new StreamWriter(fileName);
        // Cells of None are skipped; Forest at (3,7) is written as "3 7 Forest", using the enum's
        // name.
        for (int x = 0; x < SIZE; x++)
            for (int z = 0; z < SIZE; z++)
                if (earth[x, z] != EarthTipFor.None)
                    sw.WriteLine(x + " " + z + " " + earth[x, z]);
        sw.Close();
    }
}
