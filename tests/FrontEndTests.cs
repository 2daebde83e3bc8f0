/*
 * These tests drive the front-end scenes through Host clicks, key presses and timed waits, then
 * check the loaded scene's name, the text from Host.Show and the Profile state. Each test starts
 * from GameTest's fresh engine and empty folders, so slot 0 named Player and the default settings
 * are the starting point. Enter is the shared helper for the player panel. Steps build on each
 * other within a test: later assertions rely on state that earlier clicks left, and Restart must
 * bring back what was stored before it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// Logo, loading, main menu, player profiles, options, exit, from the menu's buttons.
	public class FrontEndTests : GameTest {
		// player panel: choose the slot, type, OK
		static void Enter(int slot, string typed) {
			// The player panel has to be opened first because the slot, the typed text and
			// ProfileOk are clicked inside it; the typed text may hold backspaces, which erase
			// characters of the slot's current name.
			Host.Click("MenuPlayer");
			Host.Click("Slot" + slot);
			Host.Type(typed);
			Host.Click("ProfileOk");
		}

		[Fact]
		public void Logo_ShowsTheLogoFilesThenTheMenu() {
			// With no Logo folder under DataPath the first load goes straight to Menu; two
			// one-byte jpg files are then written so that the second load has two pictures to
			// show.
			Load("Logo");
			Assert.Equal("Menu", Application.loadedLevelName);
			Directory.CreateDirectory(Path.Combine(DataPath, "Logo"));
			File.WriteAllBytes(Path.Combine(DataPath, "Logo", "logo1.jpg"), new byte[1]);
			File.WriteAllBytes(Path.Combine(DataPath, "Logo", "logo2.jpg"), new byte[1]);
			Load("Logo");
			Assert.Contains("shown: Logo(logo1)", Host.Show());
			Host.Wait(1f);
			// Space during the first picture moves on to the second one.
			Host.Key(KeyCode.Space);
			Host.Wait(1f);
			Assert.Contains("shown: Logo(logo2)", Host.Show());
			// After 3.5 s more the last picture is still up and one more second reaches Menu, so
			// its display time ends between these two waits.
			Host.Wait(3.5f);
			Assert.Equal("Logo", Application.loadedLevelName);
			Host.Wait(1f);
			Assert.Equal("Menu", Application.loadedLevelName);
		}

		[Fact]
		public void Loading_BlinksItsDotsThenLoadsTheScene() {
			Load("Menu");
			ScreenFade.SwitchScene("SelectLevel", true);
			Host.Wait(1f);
			Assert.Equal("Loading", Application.loadedLevelName);
			HashSet<int> seen = new HashSet<int>();
			// Single requires exactly one Loading object; its dot renderers are read once and then
			// sampled each frame.
			Renderer[] dots = Object.FindObjectsOfType(typeof(Loading)).Cast<Loading>().Single().dots;
			// Frames run until the scene changes, and each frame records how many dots are
			// enabled, so the set collects every distinct count seen.
			while (Application.loadedLevelName == "Loading") {
				Engine.Frame();
				seen.Add(dots.Count(d => d.enabled));
			}
			// Zero is dropped because a frame may show no dots; the other counts must be exactly
			// 1, 2 and 3, so every state appears and none beyond three.
			Assert.Equal(new[] { 1, 2, 3 }, seen.Where(n => n > 0).OrderBy(n => n));
			Assert.Equal("SelectLevel", Application.loadedLevelName);
		}

		[Fact]
		public void Menu_WelcomesThePlayerAndPlaysTheStoryFirst() {
			Load("Menu");
			Assert.Contains("text Welcome: Welcome, Player!", Host.Show());
			Assert.Equal("Player", Profile.GetName(0));
			Host.Click("MenuPlay");
			Host.Wait(1f);
			// On a fresh profile Play opens the story; once FirstShowHistory is true, Play goes to
			// SelectLevel instead.
			Assert.Equal("History", Application.loadedLevelName);
			Profile.FirstShowHistory = true;
			Load("Menu");
			Host.Click("MenuPlay");
			Host.Wait(1f);
			Assert.Equal("SelectLevel", Application.loadedLevelName);
		}

		[Fact]
		public void Profiles_RenameRejectBlankNamesAndRemoveAllOfAPlayer() {
			Load("Menu");
			Enter(1, "Anna");
			Assert.Contains("text Welcome: Welcome, Anna!", Host.Show());
			// A name of spaces only is rejected: slot 2 is not created and slot 1 stays active.
			Enter(2, "   ");
			Assert.False(Profile.PlayerIs(2));
			Assert.Equal(1, Profile.ActiveProfile);
			// Four backspaces erase Anna, then the long name is cut to 14 characters: Annabella
			// (9) plus a space plus Maxi (4).
			Enter(1, "\b\b\b\bAnnabella Maximiliana");
			Assert.Equal("Annabella Maxi", Profile.GetName(1));
			// Progress, a level flag and a save file named with the 1_ prefix are given to slot 1,
			// so removal must clear the 1# preference keys and delete the file too.
			Profile.EndGame = true;
			Profile.SetLevelOpen(1, true);
			string save = Path.Combine(SavePath, "1_lv2_FastSave.dat");
			File.WriteAllText(save, "v1.0");
			Host.Click("MenuPlayer");
			Host.Click("Remove1");
			Host.Click("RemoveYes");
			Assert.Contains("panels: PanelProfile(Clone)", Host.Show());
			Assert.False(Profile.PlayerIs(1));
			Assert.False(PlayerPrefs.HasKey("1#EndGame") || PlayerPrefs.HasKey("1#LevelOpen") || File.Exists(save));
			// Removing the active player falls back to slot 0.
			Assert.Equal(0, Profile.ActiveProfile);
			Host.Click("ProfileClose");
			// Recreating slot 1 starts clean, with no EndGame and level 1 closed again.
			Enter(1, "Bob");
			Assert.False(Profile.EndGame);
			Assert.False(Profile.GetLevelOpen()[1]);
		}

		[Fact]
		public void Options_AreStoredAndShownOnTheNextStart() {
			Load("Menu");
			Host.Click("MenuOptions");
			Host.Click("FullScreen");
			Host.Click("SuperGraphics");
			Host.Click("ResolutionUp");
			Host.Drag("MusicSlider", -123f);
			// The slider changes the music volume live, before OK, to about 0.2.
			Assert.InRange(Music.GetMusic().audio.volume, 0.18f, 0.23f);
			Host.Click("OptionsOk");
			Assert.InRange(Profile.Settings.VolumeMusic, 0.18f, 0.23f);
			Assert.True(Profile.Settings.SuperGraphicsOn && Host.Find("Main Camera").GetComponent<ScreenOverlay>().enabled);
			Assert.Equal("1280x720 False", Screen.width + "x" + Screen.height + " " + Screen.fullScreen);
			// Restart runs Host.Start again on the same folders, so the values below must come
			// back from storage and not from memory.
			Restart();
			Load("Menu");
			Host.Click("MenuOptions");
			string show = Host.Show();
			Assert.Contains("text Resolution: 1280x720", show);
			Assert.Contains("FullScreenOff", show);
			// SuperGraphics is shown as on because its Off picture is absent.
			Assert.DoesNotContain("SuperGraphicsOff", show);
			Assert.InRange(Host.Find("MusicSlider").GetComponent<MGUIButtonScroll>().GetScrollLevel, 0.18f, 0.23f);
		}

		[Fact]
		public void Options_StopAtTheEndsAndBackRestoresTheVolume() {
			Load("Menu");
			Host.Click("MenuOptions");
			// There are more clicks than resolution steps in each direction, so the list has to
			// stop at both ends.
			for (int i = 0; i < 3; i++) {
				Host.Click("ResolutionDown");
			}
			Assert.Contains("text Resolution: 800x600", Host.Show());
			for (int i = 0; i < 5; i++) {
				Host.Click("ResolutionUp");
			}
			Assert.Contains("text Resolution: 1920x1080", Host.Show());
			// A drag this far brings the volume to zero, and the music is then reported as muted.
			Host.Drag("MusicSlider", -230f);
			Assert.Contains("music: MenuMusic (muted)", Host.Show());
			// Back throws the changes away: the music plays again at volume 1 and the width stays
			// at 1024.
			Host.Click("OptionsBack");
			Assert.Contains("music: MenuMusic\n", Host.Show());
			Assert.Equal(1f, Profile.Settings.VolumeMusic);
			Assert.Equal(1024, Screen.width);
		}

		[Fact]
		public void Exit_AsksAndYesQuits() {
			Load("Menu");
			Host.Click("MenuExit");
			// No closes the question and leaves no panel open.
			Host.Click("ExitNo");
			Assert.Contains("panels: \n", Host.Show());
			Host.Click("MenuExit");
			Host.Click("ExitYes");
			Assert.DoesNotContain("ExitQuestion", Host.Show());
			// Yes removes the question at once, and the quit follows within the two-second wait.
			Host.Wait(2f);
			Assert.True(Engine.HasQuit);
		}
	}
}
