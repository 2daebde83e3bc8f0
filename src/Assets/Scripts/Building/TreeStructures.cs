using UnityEngine;

/// <summary>
/// Родитель построенных и загруженных зданий сцены
/// </summary>
public class TreeStructures {
	
	private static Transform buildings;
	
	public static Transform Buildings {
		get {
			if (buildings == null) {
				buildings = new GameObject("Buildings").transform;
			}
			return buildings;
		}
	}
	
}
