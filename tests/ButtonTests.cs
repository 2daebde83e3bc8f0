/*
 * Drives the Menu scene by button name through GameTest's Host. The first test checks that a
 * blocked button does nothing, and that the help controller lets clicks through only on its one
 * allowed button. The second checks how a centred number line places its digits.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// The GUI rules the panels rest on (MGUIButton's locks, the number lines).
	public class ButtonTests : GameTest {
		[Fact]
		public void Buttons_BlockedOrOutsideTheTutorialDoNothingOthersRunTheirPanel() {
			Load("Menu");
			Host.Click("MenuPlayer");
			// Remove0 is blocked here, so no PanelProfileRemove appears.
			Host.Click("Remove0");
			Assert.Null(Host.Find("PanelProfileRemove(Clone)"));
			Host.Click("ProfileClose");
			Host.Click("MenuOptions");
			MGUIButton full = Find<MGUIButton>("FullScreen");
			HelpController help = new GameObject("Help").AddComponent<HelpController>();
			help.enabled = false;
			// While OptionsOk is the only button the help controller lets through, a click on
			// FullScreen does nothing and ChickPoint stays false.
			help.SetClickOnlyInButton(Find<MGUIButton>("OptionsOk"));
			Host.Click("FullScreen");
			Assert.False(full.ChickPoint);
			help.SetClickOnlyInButton(full);
			Host.Click("FullScreen");
			Assert.True(full.ChickPoint);
			Assert.Contains("FullScreenOff", Host.Show());
		}

		[Fact]
		public void NumberLines_TakeAColourBeforeAnyNumberAndCentreTheirDigitsOnThemselves() {
			Load("Menu");
			MGUINumberCollectionLine line = Kit.Number("Centred", null, new Vector3(-3f, -0.5f, 0f), 2);
			line.textCenter = true;
			line.SetMeshNumbersFrame(1);
			line.SetNumber(12);
			// With textCenter, the two digits of 12 sit 0.35 apart and centred on the line's own
			// origin, at -0.175 and +0.175.
			Assert.Equal(-0.175f, line.transform.GetChild(1).localPosition.x, 3);
			Assert.Equal(0.175f, line.transform.GetChild(2).localPosition.x, 3);
		}
	}
}
