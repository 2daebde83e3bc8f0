/*
 * These tests walk through the story, level selection, villa, end-of-level and demo scenes using
 * Host clicks and waits, setting Profile state directly beforehand. Scene changes take time, so
 * each click is followed by a wait before the scene name is checked. While the Loading scene runs,
 * Loading.Level holds the target scene. DEMO_MODE is a static flag, so it is set inside try and
 * cleared in finally to keep it from reaching other tests.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// Story, level selection, villa, end of level, final, demo screens.
	public class ProgressTests : GameTest {
		[Fact]
		public void Story_NextOpensBetweenStagesAndTheLastGoesToLevelSelection() {
			Load("History");
			Host.Click("HistoryNext");
			Host.Wait(2.5f);
			Assert.Contains("shown: Story1, Man\n", Host.Show());
			Host.Click("HistoryNext");
			Host.Wait(3f);
			// The second stage shows two figures, and the Next click is heard as a click sound
			// over the menu music.
			Assert.Contains("shown: Story2, Man, Woman\nmusic: MenuMusic\nsounds: click\n", Host.Show());
			Host.Click("HistoryNext");
			Host.Wait(3f);
			Assert.Contains("shown: Story3, Man\n", Host.Show());
			// FirstShowHistory becomes true only when the last stage is left.
			Assert.False(Profile.FirstShowHistory);
			Host.Click("HistoryNext");
			Host.Wait(1f);
			Assert.True(Profile.FirstShowHistory);
			Assert.Equal("SelectLevel", Application.loadedLevelName);
		}

		[Fact]
		public void SelectLevel_OpenLevelsLoadThroughLoadingLockedOnesDoNothing() {
			Load("SelectLevel");
			// A fresh profile has only Level1 open, and clicking the locked Level2 leaves the
			// scene unchanged.
			Assert.True(Blocked("Level2") && Blocked("SelectVilla") && Blocked("SelectSandbox"));
			Host.Click("Level2");
			Host.Wait(1f);
			Assert.Equal("SelectLevel", Application.loadedLevelName);
			Host.Click("Level1");
			Host.Wait(1f);
			Assert.Equal("Loading", Application.loadedLevelName);
			Assert.Equal("Level1", Loading.Level);
		}

		[Fact]
		public void SelectLevel_VillaOpensWithLevel2SandboxWithLevel7() {
			// Opening index 1 unlocks Level2 and the villa; the sandbox needs indices up to 6
			// open, and then Continue starts Level7.
			Profile.SetLevelOpen(1, true);
			Load("SelectLevel");
			Assert.False(Blocked("Level2") || Blocked("SelectVilla"));
			Assert.True(Blocked("SelectSandbox"));
			Host.Click("SelectBack");
			Host.Wait(1f);
			Assert.Equal("Menu", Application.loadedLevelName);
			for (int i = 2; i < 7; i++) {
				Profile.SetLevelOpen(i, true);
			}
			Load("SelectLevel");
			Assert.Contains("shown: Rank7, Mark\n", Host.Show());
			Assert.False(Blocked("SelectSandbox"));
			Host.Click("SelectContinue");
			Host.Wait(1f);
			Assert.Equal("Level7", Loading.Level);
		}

		[Fact]
		public void Villa_APointRaisesAPartAndIsKept() {
			Profile.VilaPoints = 1;
			Load("Villa");
			Assert.Contains("number VillaPoints: 1", Host.Show());
			// Spending the one point raises part 0; with no points left Upgrade1 does nothing, and
			// a reload keeps the stages.
			Host.Click("Upgrade0");
			Assert.Contains("sounds: click, VillaUpdate, buildGrand", Host.Show());
			Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 1 }, Profile.GetVilaUpdate());
			Assert.Equal(0, Profile.VilaPoints);
			Host.Click("Upgrade1");
			Assert.Equal(0, Profile.GetVilaUpdate()[1]);
			Load("Villa");
			Assert.Contains("shown: Part0(Part0Stage1), Part6(Part6Stage1)", Host.Show());
			Host.Click("VillaExit");
			Host.Wait(1f);
			Assert.Equal("SelectLevel", Application.loadedLevelName);
		}

		[Fact]
		public void Villa_HoverPreviewsTheNextStageAndFullPartsAreBlocked() {
			Profile.VilaPoints = 3;
			// The value set for part 3 blocks its button, while part 2 still takes a point and
			// previews its next stage on hover; moving the mouse to zero clears the preview.
			Profile.SetVilaUpdate(3, 11);
			Load("Villa");
			Assert.True(Blocked("Upgrade3"));
			Assert.False(Blocked("Upgrade2"));
			Do("hover Upgrade2", "wait 0.1");
			Assert.Contains("Part2(Part2Stage1)", Host.Show());
			Engine.SetMousePosition(Vector3.zero);
			Host.Wait(0.1f);
			Assert.DoesNotContain("Part2(", Host.Show());
		}

		[Fact]
		public void EndLevelAndFinal_NextGoesToTheVillaThroughLoading() {
			// Both scenes send Next through Loading to the Villa within about three seconds, and
			// both leave FirstShowHistory true.
			foreach (string scene in new[] { "EndLevel", "Final" }) {
				Load(scene);
				Assert.Contains(scene == "EndLevel" ? "EndPicture" : "FinalPicture", Host.Show());
				Host.Click(scene == "EndLevel" ? "EndNext" : "FinalNext");
				Host.Wait(1f);
				Assert.Equal("Villa", Loading.Level);
				Host.Wait(2f);
				Assert.Equal("Villa", Application.loadedLevelName);
			}
			Assert.True(Profile.FirstShowHistory);
		}

		[Fact]
		public void Demo_LevelsPastTheDemoGoToItsScreenWhoseButtonsLeave() {
			global::Scenes.DEMO_MODE = true;
			try {
				// In demo mode a level past the demo leads to DemoSpecialScreen even when it is
				// open, and the sandbox stays blocked.
				for (int i = 0; i < 8; i++) {
					Profile.SetLevelOpen(i, true);
				}
				Load("SelectLevel");
				Assert.True(Blocked("SelectSandbox"));
				Host.Click("Level8");
				Host.Wait(2.5f);
				Assert.Equal("DemoSpecialScreen", Application.loadedLevelName);
				Host.Click("DemoBack");
				Host.Wait(1f);
				Assert.Equal("Menu", Application.loadedLevelName);
				Load("DemoSpecialScreen");
				// Buy logs an OpenURL call and quits, setting firstQuit.
				Host.Click("DemoBuy");
				Assert.Contains("console: OpenURL http://shop.example/buy", Host.Show());
				Assert.True(Engine.HasQuit && GameInitializing.firstQuit);
			} finally {
				global::Scenes.DEMO_MODE = false;
			}
		}
	}
}
