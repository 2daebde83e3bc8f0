/*
 * Builds the front-end scenes: each one registers its name with Engine, and its builder assembles
 * the screen when the scene loads. A builder makes a camera, adds the scene's controller script
 * and fills the script's fields with visuals, buttons and numbers parented to the camera and
 * placed with `Kit.At`. `ScreenCamera` supplies the camera, the fade and, on request, the sound
 * and menu music; Logo skips the audio, and Loading uses a bare camera. `Help` builds a tutorial
 * controller with its steps; Villa uses it, and it is internal so other builders can too.
 */
using System;
using UnityEngine;

namespace Example {
	// The front end's scenes: logo, loading, story, level selection, villa, end of level, final, demo screen.
	// (Menu: Scenes.Menu.cs; map editor: Scenes.MapEditor.cs.)
	public static partial class Scenes {
		/// <summary>
		/// These names are the ones passed to `Engine.LoadScene` and to scene fields such as Logo's
		/// `nexSceneName`.
		/// </summary>
		static partial void RegisterFrontEnd() {
			Engine.RegisterScene("Logo", Logo);
			Engine.RegisterScene("Loading", Loading);
			Engine.RegisterScene("Menu", Menu);
			Engine.RegisterScene("History", History);
			Engine.RegisterScene("SelectLevel", SelectLevel);
			Engine.RegisterScene("Villa", Villa);
			Engine.RegisterScene("EndLevel", EndLevel);
			Engine.RegisterScene("Final", Final);
			Engine.RegisterScene("DemoSpecialScreen", DemoSpecialScreen);
			Engine.RegisterScene("MapEditor", MapEditorScene);
		}

		// The front end's camera looks straight ahead (+z): world x and y are the screen's right and up, as the
		// scene scripts assume (SceneSelectLevel and SelectLevelButton move things by world x/y, spin the mark
		// about z). It fades in, and holds ControllerSound (the 13 clips named after SoundBase) and the menu music.
		static Camera ScreenCamera(bool audio) {
			Camera cam = Kit.MainCamera(Vector3.zero, 5f);
			// Resetting the rotation makes the view look along +z whatever rotation `MainCamera`
			// gave it.
			cam.transform.eulerAngles = Vector3.zero;
			Kit.Fade(cam, true);
			// Audio is optional; the Logo scene passes false.
			if (audio) {
				GameObject go = Kit.Obj("Audio", null, Vector3.zero);
				Kit.Sounds(go);
				go.AddComponent<ControllerMusic>().listMusic = new AudioClip[] { Kit.Clip("MenuMusic") };
			}
			return cam;
		}

		static void Logo() {
			Camera cam = ScreenCamera(false);
			SceneLogo logo = Kit.Add<SceneLogo>("SceneLogo", null, Vector3.zero);
			logo.rendererMat = Kit.Visual("Logo", cam.transform, Kit.At(0f, 0f), true);
			// After the 3-second pause the logo goes on to "Menu".
			logo.scanFile = true;
			logo.pause = 3f;
			logo.nexSceneName = "Menu";
		}

		static void Loading() {
			// Loading has neither fade nor audio, only three dots below the centre.
			Camera cam = Kit.MainCamera(Vector3.zero, 5f);
			Kit.Add<Loading>("Loading", null, Vector3.zero).dots = Kit.Visuals("Dot", cam.transform, Kit.At(-0.1f, -3f), 3, false);
		}

		static void History() {
			Camera cam = ScreenCamera(true);
			SceneHistory history = Kit.Add<SceneHistory>("SceneHistory", null, Vector3.zero);
			history.texts = new AlphaAnimation[3];
			for (int i = 0; i < 3; i++) {
				// All three story texts share one spot at (0, 2).
				history.texts[i] = Kit.Visual<AlphaAnimation>("Story" + (i + 1), cam.transform, Kit.At(0f, 2f), false);
			}
			history.man = Kit.Visual<AlphaAnimation>("Man", cam.transform, Kit.At(-4f, 0f), false);
			history.woman = Kit.Visual<AlphaAnimation>("Woman", cam.transform, Kit.At(4f, 0f), false);
			history.buttonNext = Kit.Button("HistoryNext", cam.transform, Kit.At(5f, -4f), 0);
			history.buttonNext.blockButton = true;
		}

		static void SelectLevel() {
			Camera cam = ScreenCamera(true);
			SceneSelectLevel select = Kit.Add<SceneSelectLevel>("SceneSelectLevel", null, Vector3.zero);
			// `Buttons` lays the four buttons out 3 apart from x −4.5: −4.5, −1.5, 1.5 and 4.5.
			// The order of the names matches `b[0..3]`.
			MGUIButton[] b = Kit.Buttons(cam.transform, Kit.At(-4.5f, -4.3f), new Vector3(3f, 0f, 0f), "SelectBack", "SelectVilla", "SelectSandbox", "SelectContinue");
			select.buttonBack = b[0];
			select.buttonVilla = b[1];
			select.buttonSandbox = b[2];
			select.buttonNext = b[3];
			select.levels = new SelectLevelButton[30];
			select.listRangRome = new Renderer[30];
			for (int i = 0; i < 30; i++) {
				int n = i + 1;
				// The level buttons form 6 columns by 5 rows spaced 1.5 apart. For example, i = 7
				// (level 8) is column 1, row 1, at (−2.25, 1.7), and level 30 sits at (3.75,
				// −2.8). Each button's id is its level number.
				Vector3 at = Kit.At(-3.75f + 1.5f * (i % 6), 3.2f - 1.5f * (i / 6));
				MGUIButton button = Kit.Button("Level" + n, cam.transform, at, n);
				SelectLevelButton level = button.gameObject.AddComponent<SelectLevelButton>();
				level.button = button;
				// The number sits 0.1 in front of its button.
				level.number = Kit.Number("Level" + n + "Number", button.transform, new Vector3(0f, 0f, -0.1f), 1);
				level.notCreateCity = Kit.Mesh("NotCreateCity");
				select.levels[i] = level;
				// All 30 rank pictures share one spot and start hidden.
				select.listRangRome[i] = Kit.Visual("Rank" + n, cam.transform, Kit.At(5.5f, 3f), false);
			}
			select.markR = Kit.Visual("Mark", cam.transform, Kit.At(0f, 0f), true);
			select.mark = select.markR.transform;
			// The arrow starts hidden, one row above level 1's column.
			select.arrow = Kit.Visual("Arrow", cam.transform, Kit.At(-3.75f, 4.2f), false);
			select.roseFx = Kit.Add<ParticleSystem>("Rose", cam.transform, Kit.At(0f, 0f));
		}

		// the villa: 7 parts of 11 stages each (77 in all)
		static void Villa() {
			Camera cam = ScreenCamera(true);
			SceneVilla villa = Kit.Add<SceneVilla>("SceneVilla", null, Vector3.zero);
			villa.elements = new VillaElement[7];
			villa.roseFx = new ParticleSystem[7];
			villa.buttons = Kit.Buttons("Upgrade", cam.transform, Kit.At(-4.5f, -3f), 7);
			for (int i = 0; i < 7; i++) {
				// The seven parts are spaced 1.5 apart, from x −4.5 to 4.5 at y 1.
				Vector3 at = Kit.At(-4.5f + 1.5f * i, 1f);
				VillaElementMaterial part = Kit.Add<VillaElementMaterial>("Part" + i, cam.transform, at);
				part.rendererElement = Kit.Visual(part.gameObject, false);
				// Texture names count stages from 1, for example "Part0Stage1" to "Part0Stage11".
				part.list = new Texture[11];
				for (int s = 0; s < 11; s++) {
					part.list[s] = Kit.Texture("Part" + i + "Stage" + (s + 1));
				}
				// The built count and the maximum are shown side by side, 1 unit below the part.
				part.levelTic = Kit.Number("Part" + i + "Built", cam.transform, at + new Vector3(-0.4f, -1f, 0f), 1);
				part.levelDo = Kit.Number("Part" + i + "Max", cam.transform, at + new Vector3(0.2f, -1f, 0f), 1);
				villa.elements[i] = part;
				villa.roseFx[i] = Kit.Add<ParticleSystem>("Rose" + i, cam.transform, at);
			}
			villa.exit = Kit.Button("VillaExit", cam.transform, Kit.At(5f, -4.3f), 0);
			villa.exit.myTag = "Menu"; // it leaves also while a tutorial step waits for one button
			villa.points = Kit.Number("VillaPoints", cam.transform, Kit.At(4f, 4f), 1);
			villa.panelPoints = Kit.Visual("PointsPanel", cam.transform, Kit.At(4.5f, 4f), true);
			// the villa's tutorial (SceneVilla skips it once two parts are built): its points, then an upgrade
			Help(cam, ("HelpVillaPoints", s => {
				s.showButtonNext = true;
				s.arrowIn = villa.points.transform;
			}), ("HelpVillaUpgrade", s => {
				s.clickInButton = villa.buttons[0];
				s.arrowIn = villa.buttons[0].transform;
			}));
		}

		// The tutorial's controller with its pieces (text, Next, Skip, arrow) and its steps (HelpElements): each
		// shows its text and sets what it waits for.
		internal static void Help(Camera cam, params (string text, Action<HelpElement> set)[] steps) {
			// The tutorial hangs under the camera at the panel depth.
			HelpController help = Kit.Add<HelpController>("Help", cam.transform, new Vector3(0f, 0f, Kit.PANEL_Z));
			help.text = Kit.Visual("HelpText", help.transform, new Vector3(0f, 3f, 0f), false).GetComponent<MeshFilter>();
			help.textBlock = help.text.transform;
			help.waitingFx = Kit.Visual("HelpWaiting", help.transform, new Vector3(4f, 3f, 0f), false);
			// The panel sits 0.1 behind the text.
			help.guiElements = new Renderer[] { Kit.Visual("HelpPanel", help.transform, new Vector3(0f, 3f, 0.1f), false), help.text.renderer };
			help.butNext = Kit.Button("HelpNext", help.transform, new Vector3(3f, 2f, 0f), 0);
			help.skipHelp = Kit.Button("HelpSkip", help.transform, new Vector3(4.5f, 2f, 0f), 1);
			// Both buttons are tagged "Menu", as the villa's exit is.
			help.butNext.myTag = help.skipHelp.myTag = "Menu";
			help.arrow = Kit.Add<HelpArrow>("HelpArrow", help.transform, Vector3.zero);
			help.arrow.arrowTransform = Kit.Visual("HelpArrowPicture", help.arrow.transform, Vector3.zero, false).transform;
			help.arrow.distentionZ = Kit.PANEL_Z;
			HelpElements list = Kit.Add<HelpElements>("HelpElements", null, Vector3.zero);
			// One HelpElement is made per step, in the given order. The step's text names both the
			// object and its mesh. `set` runs after the defaults, so a step can change them.
			list.elements = Array.ConvertAll(steps, s => {
				HelpElement step = Kit.Add<HelpElement>(s.text, list.transform, Vector3.zero);
				step.showGUI = true;
				step.textGUI = Kit.Mesh(s.text);
				step.textMat = new Material();
				s.set(step);
				return step;
			});
		}

		static void EndLevel() {
			Camera cam = ScreenCamera(true);
			SceneEndLevel end = Kit.Add<SceneEndLevel>("SceneEndLevel", null, Vector3.zero);
			// The three end pictures share the centre spot and start hidden.
			end.fone = Kit.Visuals("EndPicture", cam.transform, Kit.At(0f, 0f), 3, false);
			end.buttonNext = Kit.Button("EndNext", cam.transform, Kit.At(5f, -4f), 0);
		}

		static void Final() {
			Camera cam = ScreenCamera(true);
			Kit.Visual("FinalPicture", cam.transform, Kit.At(0f, 0f), true);
			Kit.Add<SceneFinal>("SceneFinal", null, Vector3.zero).buttonNext = Kit.Button("FinalNext", cam.transform, Kit.At(5f, -4f), 0);
		}

		static void DemoSpecialScreen() {
			Camera cam = ScreenCamera(true);
			Kit.Visual("DemoPicture", cam.transform, Kit.At(0f, 1f), true);
			SceneDemoSpecialScreen demo = Kit.Add<SceneDemoSpecialScreen>("SceneDemoSpecialScreen", null, Vector3.zero);
			// The three buttons sit at x −3, 0 and 3, in name order.
			MGUIButton[] b = Kit.Buttons(cam.transform, Kit.At(-3f, -3f), new Vector3(3f, 0f, 0f), "DemoBack", "DemoBuy", "DemoExit");
			demo.buttonBack = b[0];
			demo.buttonBuy = b[1];
			demo.buttonExit = b[2];
		}
	}
}
