/*
 * These tests place prefabs straight from ControllerSave's list, skipping the builder panels and
 * gold, then run one frame so that the map registers them before the path queries. They check the
 * spider's road search and how walkers' path records keep their moves.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	// The level's grid: the road spider, walkers' moves.
	public class MapTests : LevelTest {
		/// <summary>
		/// The prefab is picked by the Structures value's number, so the enum's order must match
		/// the order of the prefabs list.
		/// </summary>
		static BaseStructure Place(Structures tip, int x, int z) {
			GameObject prefab = Find<ControllerSave>("Game").prefabs[(int)tip];
			return ((GameObject)Object.Instantiate(prefab, new Vector3(x, 0f, z), Quaternion.identity)).GetComponent<BaseStructure>();
		}

		[Fact]
		public void SpiderFindsATargetAlongRoadsOnly() {
			Level("Level2");
			Place(Structures.Warehouse, 49, 46);
			// The mill at 49,56 is expected to reach the warehouse by road, while the one at
			// 44,56, with its two road cells, is not; the Harbor query fails because no harbor is
			// placed.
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
			// Two moves added at the same cell are both kept, in the order they were added.
			history.Add(cross, MoveTo.Up);
			history.Add(cross, MoveTo.Left);
			Assert.Equal(new[] { MoveTo.Up, MoveTo.Left }, history.GenerateListMoveTo(new VectorMap(50, 45)));
			// a resident's path up the central road ends beside the well; one that leaves the road does not count
			PathOnDirectionRecord up = new PathOnDirectionRecord(), off = new PathOnDirectionRecord();
			// The up path ends at 50,45, beside the well at 49,45; the off path steps left from
			// the road, and the road check fails for it.
			up.Add(new VectorMap(50, 40), MoveTo.Up);
			up.Add(new VectorMap(50, 45), MoveTo.Up);
			off.Add(new VectorMap(50, 40), MoveTo.Left);
			off.Add(new VectorMap(48, 40), MoveTo.Left);
			Assert.True(new PathOnDirection(up).IsStructuresInEndPath(Structures.Well));
			Assert.False(new PathOnDirection(off).ExistsRoadForPath());
		}
	}
}
