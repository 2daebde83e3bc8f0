using Example;
using UnityEngine;

namespace Tests {
	// A test in a level of the example (see example/Level/LevelScene.cs for the map): the level is loaded and its
	// intro panel closed; commands go through Example.Host as a player's would.
	public abstract class LevelTest : GameTest {
		protected static void Level(string scene) {
			Load(scene);
			// Space closes the level's intro panel.
			Host.Key(KeyCode.Space);
		}

		// a structure from a builder panel (HUD button, panel button) placed on the map, then placing stopped
		protected static void Build(string hud, string button, int x, int z) {
			// The right click ends placing, so the next command places nothing more.
			Do("click " + hud, "click " + button, "map " + x + " " + z, "rclick 40 60");
		}

		// a picture the screen shows (Host.Show's "shown:" line), e.g. an attention message
		protected static bool Shown(string name) {
			foreach (string line in Host.Show().Split('\n')) {
				// Substring(7) drops "shown: ". Names are matched whole, so "Capacity1" never
				// matches "Capacity10".
				if (line.StartsWith("shown: ") && System.Array.IndexOf(line.Substring(7).Split(", "), name) >= 0) {
					return true;
				}
			}
			return false;
		}

		protected static int Stock(Goods g) {
			return ControllerTrading.GetAmountGoods(g);
		}

		protected static int Gold { get { return Stock(Goods.Gold); } }

		protected static BaseStructure At(int x, int z) {
			// A cell with no structure gives null.
			return Map.GetBaseStructure(new VectorMap(x, z));
		}
	}
}
