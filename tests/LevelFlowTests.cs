using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// Level start, missions, the in-game menu, save and load, the cheat code.
	public class LevelFlowTests : LevelTest {
		/// <summary>
		/// The save of profile 0 for Level2.
		/// </summary>
		string SaveFile { get { return Path.Combine(SavePath, "0_lv2_FastSave.dat"); } }

		// a road west of the central road, three houses along it and a well (2600 gold left)
		static void Town() {
			Do("click Road", "map 49 55", "map 48 55", "map 47 55", "map 46 55", "map 45 55", "click BuildCancel");
			// Houses at x 45, 47 and 49.
			for (int x = 45; x <= 49; x += 2) {
				Build("BuildBasic", "BuildHouse", x, 54);
			}
			Build("BuildServices", "BuildWell", 49, 56);
		}

		static int HouseLevel(int x) {
			return ((BuildingHouse)At(x, 54)).level;
		}

		[Fact]
		public void TheLevelStartsWithItsStockAndIntroThenResumesItsSave() {
			Load("Level2");
			// Load, not Level, is used here, so the intro panel is still open for the Space below.
			Assert.Contains("panels: Hello\nnumber Gold: 3000\nnumber Amount(Wheat): 40\n", Host.Show());
			Assert.True(Shown("Hello2"));
			Host.Key(KeyCode.Space);
			Assert.False(Shown("Hello2"));
			Town();
			// Minus takes the zoom from step 1 to step 0. The wait lets it finish before the save
			// records it.
			Do("wait 12", "click Minus", "wait 1", "click Save");
			int[] levels = { HouseLevel(45), HouseLevel(47), HouseLevel(49) };
			// Every house has risen, so matching levels after reload cannot be the zeros of an
			// empty map.
			Assert.DoesNotContain(0, levels);
			// the example quits and runs again on the same save folder
			Restart();
			Level("Level2");
			Assert.Equal(levels, new[] { HouseLevel(45), HouseLevel(47), HouseLevel(49) });
			Assert.Equal(Structures.Well, At(49, 56).tipStructure);
			Assert.Equal(Structures.Road1, At(45, 55).tipStructure);
			Assert.Equal(2600, Gold);
			Assert.Equal(0, CameraOrthographicSize._this.GetID);
			// the saved zoom step is taken at once, with its buttons' locks
			Assert.Equal(12f, Camera.main.orthographicSize);
			Assert.True(Blocked("Minus") && !Blocked("Plus"));
			// the last level starts with its own intro and house mission
			Load("Level30");
			Assert.True(Shown("Hello30") && Shown("MissionHouseText(HouseMissionLevel30)"));
		}

		[Fact]
		public void MetMissionsWinTheLevelAndOpenTheNext() {
			Level("Level1");
			Do("click HelpSkip");
			// the Good mission: 60 wheat (40 in stock), from a farm by way of a warehouse
			Build("BuildBasic", "BuildWarehouse", 49, 48);
			Build("BuildBasic", "BuildFarm", 53, 53);
			// This save exists while the level runs and must be gone once the level is won.
			Do("click Save", "wait 10");
			Assert.True(File.Exists(Path.Combine(SavePath, "0_lv1_FastSave.dat")));
			// 40 of the 60 wheat keeps Send locked.
			Assert.True(Blocked("MissionSend"));
			// enough wheat: the Send button opens and the game offers to send at once
			Do("wait 9");
			Assert.False(Blocked("MissionSend"));
			Do("click MissionYes", "wait 1");
			// Sending takes all the wheat in stock.
			Assert.Equal(0, Stock(Goods.Wheat));
			// the House mission: three houses of level 2, fed by the farm
			Town();
			Do("wait 30");
			Assert.Contains("panels: PanelFinal", Host.Show());
			Do("click FinalNext", "wait 4");
			Assert.Equal("EndLevel", Application.loadedLevelName);
			// Winning Level1 gives a new profile 2 villa points.
			Assert.Equal(2, Profile.VilaPoints);
			Assert.False(File.Exists(Path.Combine(SavePath, "0_lv1_FastSave.dat")));
			Load("SelectLevel");
			Assert.False(Blocked("Level2"));
		}

		[Fact]
		public void EscapePausesContinueResumesResetStartsEmpty() {
			Level("Level2");
			Town();
			Do("key Escape");
			Assert.Contains("panels: PanelMenu", Host.Show());
			// While the menu is open, time does not raise the houses.
			Host.Wait(8f);
			Assert.Equal(0, HouseLevel(49));
			Do("click PauseContinue", "wait 8");
			Assert.Equal(1, HouseLevel(49));
			// Reset deletes the save just written, and the level starts again with its starting
			// stock.
			Do("click Save", "click Menu", "click PauseReset", "click ResetYes", "wait 3", "key Space");
			Assert.Equal("Level2", Application.loadedLevelName);
			Assert.Null(At(49, 54));
			Assert.Equal(3000, Gold);
			Assert.False(File.Exists(SaveFile));
			// in the tutorial's step that waits for one button, the menu, its questions and options still answer
			Level("Level1");
			Do("map 45 45", "click Menu", "click PauseQuit", "click QuitNo", "click PauseOptions", "click OptionsClose", "click PauseContinue");
			Assert.False(TimePause.Pause);
		}

		[Fact]
		public void MenuQuestionsReopenTheMenuOnNoAndExitToMenuSaves() {
			Level("Sandbox");
			Build("BuildBasic", "BuildHouse", 49, 52);
			Do("click Menu", "click PauseReset", "click ResetNo", "click PauseQuit", "click QuitNo", "click PauseOptions");
			Assert.Contains("panels: PanelOptions(Clone)\n", Host.Show());
			Do("click OptionsClose", "click PauseToMenu", "click ToMenuYes", "wait 3");
			Assert.Equal("Menu", Application.loadedLevelName);
			// The sandbox save holds the house's coordinates, each on a line of its own.
			Assert.Contains("\n49\n52\n", File.ReadAllText(Path.Combine(SavePath, "0_SandboxSave.dat")));
		}

		[Fact]
		public void SaveBlocksItsButtonsForASecondLoadAsksThenRestartsFromTheFile() {
			Level("Level2");
			Build("BuildBasic", "BuildHouse", 49, 52);
			Do("click Save");
			Assert.True(File.Exists(SaveFile));
			// Both are locked right after saving. The 1 s wait frees Load again.
			Assert.True(Blocked("Save") && Blocked("Load"));
			Host.Wait(1f);
			Build("BuildServices", "BuildWell", 49, 54);
			Do("click Load");
			// The Load question pauses the game.
			Assert.Equal(0f, Time.timeScale);
			Do("click LoadYes", "wait 3", "key Space");
			// The house placed at 49 52 is found on the map at 48 51.
			Assert.Equal(Structures.Home, At(48, 51).tipStructure);
			Assert.Null(At(49, 54));
			// 2900 is the starting 3000 less the house alone, because the well was built after the
			// save.
			Assert.Equal(2900, Gold);
		}

		[Fact]
		public void ACheatcodePlayerGetsGoodsWithAAndWinsWithNOutsideTheSandbox() {
			Profile.CreatePlayer("cheatcode", 0);
			Level("Sandbox");
			// N wins nothing in the sandbox.
			Host.Key(KeyCode.N);
			Assert.DoesNotContain("PanelFinal", Host.Show());
			Level("Level2");
			int[] before = (int[])ControllerTrading._this.GetAllAmount.Clone();
			Host.Key(KeyCode.A);
			int[] after = ControllerTrading._this.GetAllAmount;
			// A adds 10 goods in all.
			Assert.Equal(10, after.Sum() - before.Sum());
			Host.Key(KeyCode.N);
			Assert.Contains("panels: PanelFinal", Host.Show());
		}

		[Fact]
		public void BrokenForeignOrDemoSavesAreLeftAlone() {
			Level("Level2");
			Build("BuildBasic", "BuildHouse", 49, 52);
			Do("click Save");
			string good = File.ReadAllText(SaveFile);
			// Three broken files (no END, another version tag, a changed second line) and the good
			// file, which is tried in demo mode. The Distinct check proves that each Replace
			// changed something.
			string[] files = { good.Replace("END", ""), good.Replace("v1.0", "v0.9"), good.Replace("v1.0\n2\n", "v1.0\n3\n"), good };
			Assert.Equal(4, files.Distinct().Count());
			foreach (string bad in files) {
				File.WriteAllText(SaveFile, bad);
				global::Scenes.DEMO_MODE = bad == good;
				try {
					Level("Level2");
					Assert.Null(At(48, 51));
					Assert.Equal(3000, Gold);
					// Only the demo run locks Save and Load. Every run starts empty with 3000
					// gold.
					Assert.Equal(bad == good, Blocked("Save") && Blocked("Load"));
				} finally {
					global::Scenes.DEMO_MODE = false;
				}
			}
			Assert.Contains("console: BAD_FILE_PAST_SAVE", Host.Show());
		}
	}
}
