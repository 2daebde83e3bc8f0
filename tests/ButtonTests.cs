using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// Issue 4: the GUI rules the panels rest on (MGUIButton's locks).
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
	}
}
