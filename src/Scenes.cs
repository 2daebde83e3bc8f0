/*
 * Holds scene names and ends a finished level. NextLevelScene awards villa points once per level,
 * opens the next level and switches scene, and GetNomberLevel reads the level number from the
 * loaded scene name.
 */
using UnityEngine;

public class Scenes
{
	public static bool DEMO_MODE = false;
	public static int DEMO_COUNT_LEVEL = 7;
	
	public static string NameMenu = "Menu";
	public static string NameVilla = "Villa";
	public static string NameFinal = "Final";
	public static string NameEndLevel = "EndLevel";
	public static string NameSelectLevel = "SelectLevel";
	public static string NameDemoSpecialScreen = "DemoSpecialScreen";
	public static string NameSandbox = "Sandbox";
	
	public static void NextLevelScene ()
	{
		// Because the flag is set first, later calls skip everything while it stays true.
		if (!Statistic.Instance.nextScenePlaying)
		{
			Statistic.Instance.nextScenePlaying = true;
			int levelNumber = Scenes.GetNomberLevel();
			if (!Profile.VillaGetPointInLevele()[levelNumber - 1])
			{
				Profile.SetVillaPointInLevele(levelNumber - 1, true);
				int countPoins = 0;
				if (levelNumber <= 14)
				{
					countPoins = 2;
				}else
				{
					countPoins = 3;
				}
				Profile.VilaPoints += countPoins;
			}
			if (levelNumber != 30)
			{
				// The current level is index levelNumber - 1, so index levelNumber is the next
				// one. playFx is set only if that level was still closed.
				if (!Profile.GetLevelOpen()[levelNumber])
				{
					SceneSelectLevel.playFx = true;
				}
				Profile.SetLevelOpen(levelNumber, true);
			}
			if (levelNumber == 30) // конец игры
			{
				ScreenFade.SwitchScene(NameFinal, false, 0.5f);
				if (!Profile.EndGame)
				{
					SceneSelectLevel.playFx = true;
				}
				Profile.EndGame = true;
			}else
			{
				ScreenFade.SwitchScene(NameEndLevel, false, 0.5f);
			}
			ControllerSave.Reset();
		}
	}
	
	public static int GetNomberLevel ()
	{
		string name = Application.loadedLevelName;
		if (name != NameSandbox)
		{
			string nbLevel = string.Empty;
			// The first five characters are skipped and the rest must parse as an int, so
			// "Level12" gives 12. Sandbox gives 0.
			for (int i = 5; i < name.Length; i ++)
			{
				nbLevel += name[i];
			}
			return int.Parse(nbLevel);
		}
		return 0;
	}
}
