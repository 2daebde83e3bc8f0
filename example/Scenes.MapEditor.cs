using System;
using UnityEngine;

namespace Example {
	// The map editor (Assets/Editor/MapEditor.cs) in a scene of its own: a Map, the camera over it, the editor
	// with its earth point and central road prefabs and a material per earth type.
	public static partial class Scenes {
		// the cell the editor's camera looks at (the middle of the screen)
		public static readonly Vector3 EditorTarget = new Vector3(20f, 0f, 20f);

		static void MapEditorScene() {
			// Kit's camera looks down along (0.5, -0.707, 0.5): 20 up, it sees the target 14.14 back in x and z
			Kit.MainCamera(EditorTarget + new Vector3(-14.142f, 20f, -14.142f), 10f);
			Kit.Add<Map>("Map", null, Vector3.zero);
			MapEditor editor = Kit.Add<MapEditor>("MapEditor", null, Vector3.zero);
			editor.prefPoint = Kit.Prefab("Point", p => {
				Kit.Visual(p, true);
				p.AddComponent<EarthForBuilding>();
			});
			editor.prefRoad = Kit.Prefab("RoadCentral1", p => CentralRoad(p));
			editor.colorForTip = Array.ConvertAll(Enum.GetNames(typeof(EarthTipFor)), n => new Material { name = n });
			editor.folderForPoints = Kit.Obj("Points", null, Vector3.zero).transform;
			editor.folderForRoads = Kit.Obj("Roads", null, Vector3.zero).transform;
			editor.nomberLevel = "1";
		}

		// a cell of the central road (Road1, not removable), as the editor lays it and the levels hold it
		internal static RoadStructure CentralRoad(GameObject go) {
			Kit.Visual(go, true);
			RoadStructure road = go.AddComponent<RoadStructure>();
			road.tipStructure = Structures.Road1;
			road.buildingClass = BuildingClass.Roads;
			road.notRemove = true;
			return road;
		}
	}
}
