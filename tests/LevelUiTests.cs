/*
 * These tests drive a level's HUD through LevelTest's Do and Build commands and check camera zoom,
 * music and sound, the tutorial's button locks and attention messages. Most checks depend on timed
 * waits: each zoom click is followed by a one-second wait before the next one, and hover
 * descriptions need a little over one second to appear. The tutorial tests rely on Level1 and
 * Villa starting with their help running.
 */
using System.IO;
using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// Zoom and camera jumps, music and sound, the tutorial, attention messages.
	public class LevelUiTests : LevelTest {
		[Fact]
		public void ZoomStepsStopAtTheEnds() {
			Level("Level2");
			Build("BuildServices", "BuildWell", 49, 48);
			// The well's hover description is found before zooming, and its scale is read after
			// each zoom, so it has to follow the zoom step.
			Transform info = Host.Find("WellInfo").transform;
			// Two Minus clicks reach step 0, where Minus is blocked and the description's scale is
			// about 14 to 15.
			Do("click Minus", "wait 1", "click Minus", "wait 1", "hover 49 48", "wait 1.1");
			Assert.Equal(0, CameraOrthographicSize._this.GetID);
			Assert.True(Blocked("Minus"));
			Assert.InRange(info.localScale.x, 14f, 15f);
			// Three Plus clicks from step 0 stop at step 2, with camera size 20 and a description
			// scale of about 50, so there are only three steps.
			Do("click Plus", "wait 1", "click Plus", "wait 1", "click Plus", "wait 1", "hover 49 48", "wait 1.1");
			Assert.Equal(2, CameraOrthographicSize._this.GetID);
			Assert.True(Blocked("Plus") && !Blocked("Minus"));
			Assert.InRange(Camera.main.orthographicSize, 19.9f, 20f);
			Assert.InRange(info.localScale.x, 49.5f, 50f);
		}

		[Fact]
		public void NatureOnlyReplacesTheLevelsMusicAndSoundsPlayAtTheSoundVolume() {
			Level("Level2");
			Build("BuildBasic", "BuildHouse", 49, 52);
			Build("BuildServices", "BuildWell", 49, 48);
			Build("BuildServices", "BuildPrefect", 47, 47);
			// The long wait lets the camera rest, so a nearby building's own sound starts.
			Host.Wait(15f);
			string first = Host.Show();
			Assert.Contains("music: LevelMusic", first);
			// the camera rests: a nearby building's own sound plays (SoundListener)
			Assert.Contains("PrefectSound", first);
			// NatureOnly replaces the level's music with Nature, and dragging the sound slider by
			// -50 sets the sound volume to about 0.2.
			Do("click Menu", "click PauseOptions", "click NatureOnly", "drag SoundSlider -50", "click OptionsOk", "wait 6");
			string show = Host.Show();
			Assert.Contains("music: Nature\n", show);
			Assert.Matches("sounds: .*click", show);
			Assert.InRange(Host.Find("Sound").audio.volume, 0.18f, 0.23f);
		}

		[Fact]
		public void TheTutorialLocksOtherButtonsAdvancesByItsStepsAndSkips() {
			Level("Level1");
			Assert.True(Shown("HelpText(HelpWelcome)"));
			Do("map 45 45");
			Assert.True(Shown("HelpText(HelpOpenBuildings)"));
			Do("click Road");
			// During a tutorial step only that step's button answers, so Road does not start the
			// road builder.
			Assert.False(BuilderRoad.Activate);
			Do("click BuildBasic", "click BuildHouse", "map 49 52");
			Assert.True(Shown("HelpText(HelpBuildRoad)"));
			// After the skip, other buttons work again and the help text is gone.
			Do("click HelpSkip", "click Demolish");
			Assert.False(HelpController.Activate());
			Assert.True(StructuresDestroyer.Activate);
			Assert.Null(Host.Find("HelpText"));
			// the villa's: its points, then Upgrade0 alone; gone after it, and skipped once two parts are built
			Profile.VilaPoints = 2;
			Load("Villa");
			Assert.True(Shown("HelpText(HelpVillaPoints)"));
			Do("click HelpNext", "click Upgrade1", "click Upgrade0");
			Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 1 }, Profile.GetVilaUpdate());
			Assert.Null(Host.Find("HelpText"));
			Load("Villa");
			Assert.Null(Host.Find("HelpText"));
		}

		[Fact]
		public void Tutorial_NoSaveWhileItRunsAndALoadedSaveSkipsIt() {
			Level("Level1");
			string save = Path.Combine(SavePath, "0_lv1_FastSave.dat");
			// Saving while the tutorial runs writes no file; after the skip the same level saves,
			// and loading it again starts without help.
			ControllerSave.SaveLevel();
			Assert.False(File.Exists(save));
			Do("click HelpSkip", "click Save");
			Assert.True(File.Exists(save));
			Level("Level1");
			Assert.Null(Host.Find("HelpText"));
		}

		[Fact]
		public void AFullWarehouseSaysSoOnceAMinute() {
			Level("Level2");
			Build("BuildBasic", "BuildWarehouse", 49, 48);
			Build("BuildBasic", "BuildFarm", 53, 51);
			// 280 stone fills the warehouse; after OK the message stays away for 50 s and comes
			// back within 12 s more.
			ControllerTrading.IncreaseGoods(Goods.Stone, 280);
			Host.Wait(10f);
			Assert.True(Shown("FullWarehouse"));
			Do("click AttentionOk", "wait 50");
			Assert.False(Shown("FullWarehouse"));
			Do("wait 12");
			Assert.True(Shown("FullWarehouse"));
		}
	}
}
