using UnityEngine;

namespace Example {
	// The main menu and its panel prefabs: options, exit question, player profiles, profile removal.
	public static partial class Scenes {
		static void Menu() {
			Camera cam = ScreenCamera(true);
			GameObject go = Kit.Obj("MenuControllers", null, Vector3.zero);
			go.AddComponent<TimePause>();
			Localization words = go.AddComponent<Localization>();
			words._welcome = "Welcome, ";
			words._welcomeEnd = "!";
			words._playerName = "Player";
			ControllerSuperGrap grap = go.AddComponent<ControllerSuperGrap>();
			grap.screenOverlay = cam.gameObject.AddComponent<ScreenOverlay>();
			grap.bloomAndLensFlares = cam.gameObject.AddComponent<BloomAndLensFlares>();
			grap.screenOverlay.enabled = grap.bloomAndLensFlares.enabled = false;

			SceneMenu menu = go.AddComponent<SceneMenu>();
			MGUIButton[] b = Kit.Buttons(cam.transform, Kit.At(0f, 1f), new Vector3(0f, -1.5f, 0f), "MenuPlay", "MenuOptions", "MenuExit");
			menu.buttonNext = b[0];
			menu.buttonOptions = b[1];
			menu.buttonExit = b[2];
			menu.buttonPlayer = Kit.Button("MenuPlayer", cam.transform, Kit.At(-4.5f, 3.5f), 0);
			menu.buttonWelcome = Kit.Button("MenuWelcome", cam.transform, Kit.At(0f, 3.5f), 0);
			menu.textWelcome = Kit.Text("Welcome", cam.transform, Kit.At(0f, 3.5f));
			menu.textBackWelcome = Kit.Text("WelcomeShadow", cam.transform, Kit.At(0.05f, 3.45f));
			menu.prefPanelOptions = OptionsPanel();
			menu.prefPanelExit = Kit.Prefab("PanelQuestionExitGame", p => p.AddComponent<PanelQuestionExitGame>().buttons = Question(p.transform, "Exit"));
			menu.prefPanelProfile = ProfilePanels();
			if (global::Scenes.DEMO_MODE) {
				go.AddComponent<DemoMenu>().buttonBuy = Kit.Button("MenuBuy", cam.transform, Kit.At(4.5f, -3.5f), 0);
				DemoVersion demo = Kit.Add<DemoVersion>("DemoVersion", null, Vector3.zero);
				demo.style = new GUIStyle();
				demo.style2 = new GUIStyle();
			}
		}

		// a question: its picture and buttons 0 close (<prefix>Close), 1 yes (<prefix>Yes), 2 no (<prefix>No)
		static MGUIButton[] Question(Transform p, string prefix) {
			Kit.Visual(prefix + "Question", p, new Vector3(0f, 1f, 0.1f), true);
			return new MGUIButton[] {
				Kit.Button(prefix + "Close", p, new Vector3(4f, 2.5f, 0f), 0),
				Kit.Button(prefix + "Yes", p, new Vector3(-1.5f, -1f, 0f), 1),
				Kit.Button(prefix + "No", p, new Vector3(1.5f, -1f, 0f), 2)
			};
		}

		// Options: buttons 0 close, 1 OK, 2 back, 3/4 resolution down/up (ButtonID 0/1), 5 nature-only music,
		// 6 full screen, 7 better graphics; each toggle's check mark (ChickPoint) is shown while its option is off.
		// The volume knobs move along a track turned to face the camera (local -x is the screen's right), so a
		// knob follows the mouse from 0 (left end) to 1 (SizeScroll to the right).
		internal static GameObject OptionsPanel() {
			return Kit.Prefab("PanelOptions", p => {
				PanelOptions options = p.AddComponent<PanelOptions>();
				Transform t = p.transform;
				options.buttons = new MGUIButton[] {
					Kit.Button("OptionsClose", t, new Vector3(4.5f, 4f, 0f), 0),
					Kit.Button("OptionsOk", t, new Vector3(-1.5f, -4f, 0f), 1),
					Kit.Button("OptionsBack", t, new Vector3(1.5f, -4f, 0f), 2),
					Kit.Button("ResolutionDown", t, new Vector3(-2.5f, 2.5f, 0f), 0),
					Kit.Button("ResolutionUp", t, new Vector3(2.5f, 2.5f, 0f), 1),
					Kit.Button("NatureOnly", t, new Vector3(-2.5f, 1f, 0f), 5),
					Kit.Button("FullScreen", t, new Vector3(-2.5f, -0.2f, 0f), 6),
					Kit.Button("SuperGraphics", t, new Vector3(-2.5f, -1.4f, 0f), 7)
				};
				for (int i = 5; i < 8; i++) {
					options.buttons[i].chickPoint = Kit.Visual(options.buttons[i].name + "Off", options.buttons[i].transform, new Vector3(0f, 0f, -0.1f), false);
				}
				options.textResolution = Kit.Text("Resolution", t, new Vector3(0f, 2.5f, 0f));
				options.buttonVollumeMusic = Slider("Music", t, new Vector3(1f, 1f, 0f));
				options.buttonVollumeSound = Slider("Sound", t, new Vector3(1f, -0.2f, 0f));
			});
		}

		static MGUIButtonScroll Slider(string name, Transform panel, Vector3 leftEnd) {
			GameObject track = Kit.Obj(name + "Track", panel, leftEnd);
			track.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			GameObject knob = Kit.Obj(name + "Slider", track.transform, Vector3.zero);
			Kit.Visual(knob, true);
			knob.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1f, 1f);
			MGUIButtonScroll scroll = knob.AddComponent<MGUIButtonScroll>();
			scroll.SizeScroll = 2f;
			return scroll;
		}

		// Profiles: buttons 0 close, 1 OK; 7 slots (Slot0..6, check mark SlotNEmpty on an empty slot) with their
		// remove buttons (Remove0..6); the removal question points back at the profile panel.
		static GameObject ProfilePanels() {
			GameObject profile = Kit.Prefab("PanelProfile", p => {
				PanelProfile panel = p.AddComponent<PanelProfile>();
				panel.guiStyle = new GUIStyle();
				panel.buttons = new MGUIButton[] { Kit.Button("ProfileClose", p.transform, new Vector3(4.5f, 4f, 0f), 0), Kit.Button("ProfileOk", p.transform, new Vector3(0f, -4.5f, 0f), 1) };
				panel.buttonsPlayer = new MGUIButton[7];
				panel.buttonsRemove = new MGUIButton[7];
				for (int i = 0; i < 7; i++) {
					panel.buttonsPlayer[i] = Kit.Button("Slot" + i, p.transform, new Vector3(-2f, 3.3f - 1.1f * i, 0f), i);
					panel.buttonsPlayer[i].chickPoint = Kit.Visual("Slot" + i + "Empty", panel.buttonsPlayer[i].transform, new Vector3(0f, 0f, -0.1f), false);
					panel.buttonsRemove[i] = Kit.Button("Remove" + i, p.transform, new Vector3(3f, 3.3f - 1.1f * i, 0f), i);
				}
				panel.punctirSelect = Kit.Visual("Punctir", p.transform, Vector3.zero, true).transform;
			});
			GameObject remove = Kit.Prefab("PanelProfileRemove", p => {
				PanelProfileRemove panel = p.AddComponent<PanelProfileRemove>();
				panel.buttons = Question(p.transform, "Remove");
				panel.prefPanelProfile = profile;
			});
			profile.GetComponent<PanelProfile>().prefPanelProfileRemove = remove;
			return profile;
		}
	}
}
