using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// Issue 6: the example plays the engine's and the scenes' part, from its commands.
	public class ExampleTests : GameTest {
		[Fact]
		public void Example_BuildsEveryLoadedSceneAndPlaysFromCommands() {
			string[] names = { "Logo", "Loading", "Menu", "History", "SelectLevel", "Villa", "EndLevel", "Final", "DemoSpecialScreen", "Sandbox" };
			foreach (string name in names.Concat(Enumerable.Range(1, 30).Select(i => "Level" + i))) {
				Engine.LoadScene(name);
				Assert.Equal(name, Application.loadedLevelName);
			}
			Application.LoadLevel("Nowhere");
			Engine.Frame();
			Assert.Equal("Level30", Application.loadedLevelName);
			Assert.Contains("console: Scene 'Nowhere' is not in the build", Host.Show());

			Load("Menu");
			Assert.Contains("text Welcome: Welcome, Player!", Host.Command("show"));
			Host.Command("click MenuPlay");
			Host.Command("wait 5");
			Assert.Contains("scene: History", Host.Command("show"));
			Load("Level3");
			string level = Host.Command("show");
			Assert.Contains("number Gold: 3000", level);
			Assert.Contains("number Amount(Wheat): 40", level);
		}
	}
}
