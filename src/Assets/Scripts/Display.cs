using UnityEngine;

/// <summary>
/// Экран игры: разрешения и прямоугольники GUI над точками мира
/// </summary>
public static class Display {
	
	public static event EventHandler EventReplaceResolution;
	
	public static int Width { get { return Screen.width; } }
	
	public static int Height { get { return Screen.height; } }
	
	public static Resolution[] Resolutions() {
		if (Screen.resolutions.Length == 0) {
			return new Resolution[] { Screen.currentResolution };
		}
		return Screen.resolutions;
	}
	
	public static void SetResolution(int width, int height, bool fullScreen) {
		Screen.SetResolution(width, height, fullScreen);
		if (EventReplaceResolution != null) {
			EventReplaceResolution();
		}
	}
	
	/// <summary>
	/// Прямоугольник GUI, начинающийся у точки мира: высота и ширина в процентах высоты и ширины экрана
	/// </summary>
	public static Rect GetRectForResolutuion(Vector3 position, float height, float width) {
		Vector3 screen = Camera.main.WorldToScreenPoint(position);
		float h = Screen.height * height / 100f;
		float w = Screen.width * width / 100f;
		return new Rect(screen.x, Screen.height - screen.y - h / 2f, w, h);
	}
	
}
