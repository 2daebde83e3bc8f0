using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// Issue 4: the GUI rules the panels rest on (MGUIButton's locks, ControllerInput on the map).
	public class ButtonTests : GameTest {
		[Fact]
		public void Buttons_BlockedOrOutsideTheTutorialDoNothingOthersRunTheirPanel() {
			Load("Menu");
			Host.Click("MenuPlayer");
			Host.Click("Remove0");
			Assert.Null(Host.Find("PanelProfileRemove(Clone)"));
			Host.Click("ProfileClose");
			Host.Click("MenuOptions");
			MGUIButton full = Find<MGUIButton>("FullScreen");
			HelpController help = new GameObject("Help").AddComponent<HelpController>();
			help.enabled = false;
			help.SetClickOnlyInButton(Find<MGUIButton>("OptionsOk"));
			Host.Click("FullScreen");
			Assert.False(full.ChickPoint);
			help.SetClickOnlyInButton(full);
			Host.Click("FullScreen");
			Assert.True(full.ChickPoint);
			Assert.Contains("FullScreenOff", Host.Show());
		}

		[Fact]
		public void ControllerInput_GetVector3IsTheCellTheCameraShowsUnderTheMouse() {
			Load("MapEditor");
			Engine.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
			Assert.Equal(new VectorMap(20, 20), new VectorMap(ControllerInput.GetVector3));
			// one cell diagonal (1.414 units) to the screen's right: 20 units on 768 pixels
			Engine.SetMousePosition(new Vector3(Screen.width / 2f + 1.4142f * Screen.height / 20f, Screen.height / 2f, 0f));
			Assert.Equal(new VectorMap(21, 19), new VectorMap(ControllerInput.GetVector3));
		}
	}
}
