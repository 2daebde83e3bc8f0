/*
 * The MapEditor scene is run with SavePath as the working directory, because the editor writes
 * Level1.txt relative to it; the finally block restores the directory so that later tests are not
 * affected.
 */
using System.IO;
using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// The map editor paints earth, lays and removes central roads, and saves the earth.
	public class MapEditorTests : GameTest {
		[Fact]
		public void MapEditor_PaintsEarthLaysRoadsAndSavesTheEarth() {
			string cwd = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(SavePath);
			try {
				Load("MapEditor");
				Host.Gui(65f, 52f);
				Host.Gui(255f, 52f);
				Assert.Equal(EarthTipFor.None, Map.GetEarthTip(new VectorMap(ControllerInput.GetVector3)));
				Host.Map(20, 20, 0);
				Host.Gui(65f, 27f);
				Host.Gui(255f, 27f);
				Host.Map(21, 21, 0);
				Host.Key(KeyCode.S);
				// S saves the painted cells as one line each, holding x, z and the earth type.
				Assert.Equal(new[] { "20 20 Forest", "20 21 Forest", "21 20 Forest" }, File.ReadAllLines("Level1.txt"));
				Host.Key(KeyCode.R);
				Host.Map(10, 10, 0);
				Host.Map(11, 10, 0);
				// After R, map clicks lay central roads and the click with 1 as its third argument
				// removes the one at 11,10, leaving a single road at 10,10.
				Host.Map(11, 10, 1);
				Assert.Equal(1, Host.Find("Roads").transform.childCount);
				Assert.Equal("RoadCentral1", Host.Find("Roads").transform.GetChild(0).name);
				Assert.Equal(Structures.Road1, Map.GetStructureTip(new VectorMap(10, 10)));
			} finally {
				Directory.SetCurrentDirectory(cwd);
			}
		}
	}
}
