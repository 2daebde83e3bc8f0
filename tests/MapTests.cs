using System.IO;
using UnityEngine;
using Xunit;

namespace Tests {
	// The level's grid (issue 3): footprints on the Map, the road spider, walkers' moves, the earth file.
	public class MapTests : LevelTest {
		static BaseStructure Place(Structures tip, int x, int z) {
			GameObject prefab = Find<ControllerSave>("Game").prefabs[(int)tip];
			return ((GameObject)Object.Instantiate(prefab, new Vector3(x, 0f, z), Quaternion.identity)).GetComponent<BaseStructure>();
		}

		[Fact]
		public void StructuresCoverTheirFootprintAndRemoveFreesIt() {
			Level("Level2");
			BaseStructure house = Place(Structures.Home, 45, 45), arch = Place(Structures.GrandArch, 45, 55);
			Engine.Frame();
			foreach (var (s, size) in new[] { (house, 2), (arch, 4) }) {
				for (int x = 39; x <= 46; x++) {
					for (int z = s.GetVectorMap.Z - 5; z <= s.GetVectorMap.Z + 1; z++) {
						bool inside = x > 45 - size && x <= 45 && z > s.GetVectorMap.Z - size && z <= s.GetVectorMap.Z;
						Assert.Equal(inside ? s : null, At(x, z));
					}
				}
				s.Remove();
			}
			Engine.Frame();
			Assert.Null(At(45, 45));
			Assert.Null(At(42, 52));
		}

		[Fact]
		public void SpiderFindsATargetAlongRoadsOnly() {
			Level("Level2");
			Place(Structures.Warehouse, 49, 46);
			BaseBuilding byRoad = (BaseBuilding)Place(Structures.mill, 49, 56), apart = (BaseBuilding)Place(Structures.mill, 44, 56);
			Place(Structures.Road1, 45, 56);
			Place(Structures.Road1, 46, 56);
			Engine.Frame();
			Assert.True(new SpiderFinderCreator(byRoad, Structures.Warehouse).IsPath());
			Assert.False(new SpiderFinderCreator(apart, Structures.Warehouse).IsPath());
			Assert.False(new SpiderFinderCreator(byRoad, Structures.Harbor).IsPath());
		}

		[Fact]
		public void WalkersKeepTheirMoves() {
			Level("Level2");
			Place(Structures.Well, 49, 45);
			Engine.Frame();
			PathHistory history = new PathHistory();
			VectorMap cross = new VectorMap(50, 45);
			history.Add(cross, MoveTo.Up);
			history.Add(cross, MoveTo.Left);
			Assert.Equal(new[] { MoveTo.Up, MoveTo.Left }, history.GenerateListMoveTo(new VectorMap(50, 45)));
			// a resident's path up the central road ends beside the well; one that leaves the road does not count
			PathOnDirectionRecord up = new PathOnDirectionRecord(), off = new PathOnDirectionRecord();
			up.Add(new VectorMap(50, 40), MoveTo.Up);
			up.Add(new VectorMap(50, 45), MoveTo.Up);
			off.Add(new VectorMap(50, 40), MoveTo.Left);
			off.Add(new VectorMap(48, 40), MoveTo.Left);
			Assert.True(new PathOnDirection(up).IsStructuresInEndPath(Structures.Well));
			Assert.False(new PathOnDirection(off).ExistsRoadForPath());
		}

		[Fact]
		public void SaveEarthWritesThePaintedCells() {
			Level("Level2");
			string file = Path.Combine(SavePath, "Level2.txt");
			Map._this.SaveEarth(file);
			string[] lines = File.ReadAllLines(file);
			Assert.Equal(16 + 24 + 16 + 16 + 3 * 41, lines.Length);
			Assert.Contains("51 44 Ore", lines);
			Assert.Contains("59 43 Harbor", lines);
			Assert.Contains("62 70 Sea", lines);
			Assert.DoesNotContain(lines, l => l.StartsWith("50 50") || l.EndsWith("None"));
		}
	}
}
