/*
 * Stores player profiles and game settings in Unity PlayerPrefs. There are up to seven profile
 * slots, and ActiveProfile selects the current one. Per-profile values are stored under keys of
 * the form slot number, '#', Keys member name. Settings use bare key names shared by all slots.
 * Most getters write a default when their key is missing, so reading can also write. Boolean
 * properties are stored inverted as ints (0 for true, 1 for false). Level flags and villa data are
 * strings that are rebuilt whole on every change.
 */
using System;
using UnityEngine;

/// <summary>
/// Класс для сохранения профиля игрока
/// </summary>
public static class Profile
{

    /// <summary>
    /// Максимальное количество сохранений
    /// </summary>
    private const int MAX_PROFILE = 7;

    /// <summary>
    /// Максимальное количество уровней
    /// </summary>
    private const int MAX_LEVEL = 30;


    /// <summary>
    /// Тригерное слово для быстрого входа на любой уровень
    /// </summary>
    public const string CHEATCODE = "cheatcode";


    /// <summary>
    /// Создаёт стандартное
    /// </summary>
    static void Deffault()
    {

        // Fallback player name for the first profile, used when no Localization instance exists.
        // Otherwise the localized player name is used.
        string playerDeffault = "Player";

        if (Localization._this != null)
        {
            playerDeffault = Localization._this._playerName;
        }

        // Creates slot 0 and makes it active. This stores the ActiveProfile key, so later HasKey
        // checks on it succeed and Deffault does not run again.
        CreatePlayer(playerDeffault, 0);

    }



    /// <summary>
    /// Возвращает имя для PlayePref по локации и ключу
    /// </summary>
    /// <param name="key">Ключ</param>
    /// <param name="nomber">Номер игрового профиля</param>
    /// <returns>имя PlayerPref</returns>
    static string GetKeyName(Keys key, int nomber)
    {
        // Builds per-profile keys; for example, slot 3 with PlayerName gives "3#PlayerName". Other
        // accessors build the same form inline, and Delete depends on the forms matching.
        return nomber.ToString() + "#" + key.ToString();
    }


    /// <summary>
    /// Активный профиль сохранения/загрузки
    /// </summary>
    public static int ActiveProfile
    {
        set
        {

            string keyProfile = Keys.ActiveProfile.ToString();

            // Values outside 0..6 are silently ignored, leaving the previously stored slot active.
            if (value >= 0 && value < MAX_PROFILE)
            {
                PlayerPrefs.SetInt(keyProfile, value);
            }

        }

        get
        {


            string keyProfile = Keys.ActiveProfile.ToString();

            // On a first read with no stored slot, the default player is created in slot 0. GetInt
            // then reads a stored value instead of the PlayerPrefs fallback.
            if (!PlayerPrefs.HasKey(keyProfile))
            {
                Deffault();
            }


            return PlayerPrefs.GetInt(keyProfile);


        }
    }



    /// <summary>
    /// Возвращает список имён сохранивших уровней
    /// </summary>
    public static string[] GetNames()
    {
        // Ensures slot 0 holds a player before the scan if nothing has been saved yet.
        if (!PlayerPrefs.HasKey(Keys.ActiveProfile.ToString()))
        {
            Deffault();
        }

        // One entry per slot, indexed by slot number. A slot without a PlayerName key yields an
        // empty string; for example, only slot 0 saved gives [name0, "", "", "", "", "", ""].
        string[] names = new string[MAX_PROFILE];

        for (int i = 0; i < names.Length; i++)
        {

            if (!PlayerPrefs.HasKey(GetKeyName(Keys.PlayerName, i)))
            {
                names[i] = string.Empty;
                continue;
            }

            names[i] = PlayerPrefs.GetString(GetKeyName(Keys.PlayerName, i));
        }

        return names;
    }




	/// <summary>
	/// Возвращает имя игрока для выбранного номера сохранения
	/// </summary>
	/// <returns>Name</returns>
	/// <param name="nomberProfile">Nomber profile.</param>
	public static string GetName(int nomberProfile)
	{

		// There is no existence check here; for a slot without a player, PlayerPrefs.GetString
		// returns an empty string.
		return PlayerPrefs.GetString(GetKeyName(Keys.PlayerName,nomberProfile));

	}






	public static bool NameCorrect(string name)
	{

		// Returns true only for a non-empty string.
		if(name != string.Empty && name.Length>0)
		{
			return true;
		}

		return false;
	}




    /// <summary>
    /// Имя для выбранного профиля сохранения
    /// </summary>
    public static string Name
    {
        set
        {
            // Writes to whichever slot ActiveProfile returns. If no slot is stored yet, that
            // getter creates the default profile first.
            PlayerPrefs.SetString(GetKeyName(Keys.PlayerName, ActiveProfile), value);
        }

        get
        {
            return PlayerPrefs.GetString(GetKeyName(Keys.PlayerName, ActiveProfile));
        }
        
    }



    /// <summary>
    /// Переименовать игрока
    /// </summary>
    /// <param name="nomberProfile">сохранение</param>
    /// <param name="newName">новое имя игрока</param>
    public static void NameRename(int nomberProfile,string newName)
    {
        // Only renames a slot that already has a player. For an empty slot the call does nothing,
        // so it cannot create a player.
        if (PlayerIs(nomberProfile))
        {
            PlayerPrefs.SetString(GetKeyName(Keys.PlayerName, nomberProfile), newName);
        }
    }






    /// <summary>
    /// Есть ли в выбранном сохранении игрок
    /// </summary>
    /// <param name="nomber">выбранный номер сохранения</param>
    /// <returns>true/false</returns>
    public static bool PlayerIs(int nomber)
    {
            // A slot counts as occupied exactly when its PlayerName key exists, even if the stored
            // name is an empty string.
            return PlayerPrefs.HasKey(GetKeyName(Keys.PlayerName, nomber)) ;

    }




    /// <summary>
    /// Создать и перейти к выбранному сохранению
    /// </summary>
    /// <param name="name">Имя игрока</param>
    /// <param name="nomberProfile">Сохранение</param>
   public static void CreatePlayer(string name, int nomberProfile)
    {
        // Order matters here. The slot must be made active before Name is set, because the Name
        // setter resolves the slot through ActiveProfile. If no slot were stored yet, that getter
        // would call Deffault, which calls CreatePlayer again. The setter ignores an out-of-range
        // number, so in that case the name goes to the current active slot.
        ActiveProfile = nomberProfile;
        Name = name;
    }








    /// <summary>
    /// Первый раз показываем истрию
    /// </summary>
    public static bool FirstShowHistory
    {
        set
        {
            // The key is the active slot, '#', FirstShowHistory. True is stored as 0 and false as
            // 1.
            string key = ActiveProfile.ToString() + "#" + Keys.FirstShowHistory.ToString();

            if (value)
                PlayerPrefs.SetInt(key, 0);
            else
                PlayerPrefs.SetInt(key, 1);
        }
        get
        {
            string key = ActiveProfile.ToString() + "#" + Keys.FirstShowHistory.ToString();


            // A missing key is initialized to false (stored as 1), so the first read for a new
            // profile returns false.
            if (!PlayerPrefs.HasKey(key))
            {
                FirstShowHistory = false;
            }

            int a = PlayerPrefs.GetInt(key);

            if (a == 0)
                return true;
            return false;
        }
    }




    /// <summary>
    /// True - Показать выход к меню в конце игры
    /// </summary>
    public static bool EndGame
    {
        set
        {
            // Uses the same inverted encoding as FirstShowHistory: 0 means true.
            string key = ActiveProfile.ToString() + "#" + Keys.EndGame.ToString();

            if (value)
                PlayerPrefs.SetInt(key, 0);
            else
                PlayerPrefs.SetInt(key, 1);
        }
        get
        {
            string key = ActiveProfile.ToString() + "#" + Keys.EndGame.ToString();


            // A new profile starts with EndGame set to false.
            if (!PlayerPrefs.HasKey(key))
            {
                EndGame = false;
            }

            int a = PlayerPrefs.GetInt(key);

            if (a == 0)
                return true;
            return false;
        }
    }




    /// <summary>
    /// Возращает стостояние открытости уровней
    /// </summary>
    /// <returns></returns>
    public static bool[] GetLevelOpen()
    {
        // Open flags are stored one character per level: '1' means open, and any other character
        // means closed.
        string key = ActiveProfile.ToString() +"#"+ Keys.LevelOpen.ToString();

        if (!PlayerPrefs.HasKey(key))
        {
            // The default for a new profile is "1" followed by 29 "0" characters, so only level 0
            // starts open.
            PlayerPrefs.SetString(key, DeffaultLevelOpen());
        }

        string level = PlayerPrefs.GetString(key);

        // The array length follows the stored string. For example, "11" followed by 28 zeros gives
        // levels 0 and 1 open out of 30.
        bool[] flagsOpen = new bool[level.Length];

        for (int i = 0; i < flagsOpen.Length; i++)
        {
            if (level[i].ToString() == "1")
            {
                flagsOpen[i] = true;
            }
            else
            {
                flagsOpen[i] = false;
            }

        }

        return flagsOpen;

    }

    /// <summary>
    /// Установить стостояние открытости уровня
    /// </summary>
    /// <returns></returns>
    public static void SetLevelOpen(int level, bool flag)
    {

        string key = ActiveProfile.ToString() + "#" + Keys.LevelOpen.ToString();

        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetString(key, DeffaultLevelOpen());
        }


        string oldLevel = PlayerPrefs.GetString(key);

        string newLevel = string.Empty;


        // Rebuilds the string, keeping every character except the one at index level. For example,
        // level 2 with flag true turns "1000..." into "1010...". A level outside the string
        // matches no index, so the same string is written back.
        for (int i = 0; i < oldLevel.Length; i++)
        {
            if (level != i)
            {
                newLevel += oldLevel[i];
                continue;
            }

            if (flag)
            {
                newLevel += "1";
            }
            else
            {
                newLevel += "0";
            }
        }


        PlayerPrefs.SetString(key, newLevel);

    }



    /// <summary>
    /// Стандартное сохранение
    /// </summary>
    /// <returns></returns>
    static string DeffaultLevelOpen()
    {
        // Produces MAX_LEVEL characters: "1" followed by 29 "0" characters, giving 30 levels.
        string flagsOpen = "1";

        for (int i = 1; i < MAX_LEVEL; i++)
        {
            flagsOpen += "0";
        }

        return flagsOpen;
    }


    /// <summary>
    /// Возращает обновление дома
    /// </summary>
    /// <returns></returns>
    public static int[] GetVilaUpdate()
    {
        // Villa data is a sequence of numbers, each closed by 's'. For example, the default
        // "s0s0s0s0s0s0s1s" decodes to [0, 0, 0, 0, 0, 0, 1].
        string key = ActiveProfile.ToString() + "#" + Keys.Villa.ToString();

        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetString(key, DeffaultVilaUpdate());
        }

        string update = PlayerPrefs.GetString(key);

        // Holds the seven villa parts, indexed by the same detalID that SetVilaUpdate uses.
        int[] dateVilla = new int[7];
        string numerid = string.Empty;
        int count = 0;

        // Every 's' except the final character starts a number. The inner loop collects characters
        // up to the next 's', so a multi-digit value such as "s12s" reads as 12.
        for (int i = 0; i + 1 < update.Length; i++)
        {
            if (update.Substring(i, 1) == "s")
            {
                int j = 1;

                numerid = string.Empty;

                while (update.Substring(i + j, 1) != "s")
                {
                    numerid += update.Substring(i + j, 1);
                    j++;
                }

                // count advances once per number, so values fill the array in the order they
                // appear.
                dateVilla[count++] = Convert.ToInt32(numerid);
            }
        }




        return dateVilla;
    }


    /// <summary>
    /// Установить обновление дома
    /// </summary>
    /// <returns></returns>
    public static void SetVilaUpdate(int detalID, int level)
    {
        string key = ActiveProfile.ToString() + "#" + Keys.Villa.ToString();

        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetString(key, DeffaultVilaUpdate());
        }


        // Decodes the current values, then re-encodes all seven with the chosen part replaced. For
        // example, detalID 2 with level 3 turns the default into "s0s0s3s0s0s0s1s". A detalID
        // outside 0..6 rewrites the same values.
        int[] oldDateVilla = GetVilaUpdate();
        // The leading 's' plus the 's' appended after each value reproduces the format that
        // GetVilaUpdate parses.
        string newDateVilla = "s";

        for (int i = 0; i < 7; i++)
        {
            if (i != detalID)
            {
                newDateVilla += oldDateVilla[i].ToString();
            }
            else
            {
                newDateVilla += level;
            }

            newDateVilla += "s";
        }


        PlayerPrefs.SetString(key, newDateVilla);
    }


    /// <summary>
    /// Стандартное обновление дома
    /// </summary>
    /// <returns></returns>
    static string DeffaultVilaUpdate()
    {
        // Seven parts, all 0 except the last one, which starts at 1.
        return "s0s0s0s0s0s0s1s";
    }

    /// <summary>
    /// Возращает вилу очек
    /// </summary>
    /// <returns></returns>
    public static int VilaPoints
    {

        set
        {
            string key = ActiveProfile.ToString() + "#" + Keys.VillaPoints.ToString();

            PlayerPrefs.SetInt(key, value);
        }


        get
        {
            string key = ActiveProfile.ToString() + "#" + Keys.VillaPoints.ToString();

            // Missing points are initialized to 0, so a new profile starts with none.
            if (!PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.SetInt(key, 0);
            }



            return PlayerPrefs.GetInt(key);
        }
    }


    /// <summary>
    /// Получал ли игрок бонус за уровень дома
    /// </summary>
    /// <returns></returns>
    public static bool[] VillaGetPointInLevele()
    {
        // Per-level bonus flags use the same '1'/'0' string format as LevelOpen, one character per
        // level.
        string key = ActiveProfile.ToString() + "#" + Keys.VillaGetPointInLevele.ToString();

        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetString(key, DeffaultVillaGetPointInLevele());
        }

        string level = PlayerPrefs.GetString(key);

        bool[] flagsOpen = new bool[level.Length];

        for (int i = 0; i < flagsOpen.Length; i++)
        {
            if (level[i].ToString() == "1")
            {
                flagsOpen[i] = true;
            }
            else
            {
                flagsOpen[i] = false;
            }

        }

        return flagsOpen;

    }

    /// <summary>
    /// Получал ли игрок бонус за уровень дома
    /// </summary>
    /// <returns></returns>
    public static void SetVillaPointInLevele(int level, bool flag)
    {

        string key = ActiveProfile.ToString() + "#" + Keys.VillaGetPointInLevele.ToString();

        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetString(key, DeffaultVillaGetPointInLevele());
        }


        string oldLevel = PlayerPrefs.GetString(key);

        string newLevel = string.Empty;


        // Same rebuild as SetLevelOpen: only the character at index level changes, and an index
        // outside the string leaves it unchanged.
        for (int i = 0; i < oldLevel.Length; i++)
        {
            if (level != i)
            {
                newLevel += oldLevel[i];
                continue;
            }

            if (flag)
            {
                newLevel += "1";
            }
            else
            {
                newLevel += "0";
            }
        }


        PlayerPrefs.SetString(key, newLevel);


    }

    /// <summary>
    /// Возращает стандартное состояние  Получал ли игрок бонус за уровень дома
    /// </summary>
    /// <returns></returns>
    static string DeffaultVillaGetPointInLevele()
    {
        // MAX_LEVEL zeros (30 '0' characters), so no level's bonus has been received yet.
        string flags = "0";

        for (int i = 1; i < MAX_LEVEL; i++)
        {
            flags += "0";
        }

        return flags;
    }





    /// <summary>
    /// Удалить профиль игрока по указаному сохранению
    /// </summary>
    /// <param name="nomberProfile">сохранение игрока</param>
    public static void Delete(int nomberProfile)
    {
        //если существует игрок
        if (PlayerIs(nomberProfile))
        {

            // Saved files for the slot are removed first through ControllerSave.DeleteFiles,
            // followed by each PlayerPrefs key of the slot.
            ControllerSave.DeleteFiles(nomberProfile);

            //удаляем имя игрока
            PlayerPrefs.DeleteKey(GetKeyName(Keys.PlayerName, nomberProfile));


            // Each per-profile key is rebuilt in the same slot, '#', key name form the accessors
            // use, then removed. A new player later created in this slot gets fresh defaults from
            // the getters.
            string key = string.Empty;



            //Удаляем открытые уровни
            key = nomberProfile + "#" + Keys.LevelOpen.ToString();

            if (PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.DeleteKey(key);
            }




            //Удаляем дом
            key = nomberProfile + "#" + Keys.Villa.ToString();

            if (PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.DeleteKey(key);
            }




            //Удаляем флаг показа истории
            key = nomberProfile + "#" + Keys.FirstShowHistory.ToString();

            if (PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.DeleteKey(key);
            }




            //Удаляем очки виллы
            key = nomberProfile + "#" + Keys.VillaPoints.ToString();

            if (PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.DeleteKey(key);
            }

            //Очки за уровень
            key = nomberProfile + "#" + Keys.VillaGetPointInLevele.ToString();

            if (PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.DeleteKey(key);
            }

            //Флаг конца игры
            key = nomberProfile + "#" + Keys.EndGame.ToString();

            if (PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.DeleteKey(key);
            }


            // If the deleted slot was active, the first slot that still has a name becomes active.
            // PlayerName was already removed above, so the deleted slot itself reads as empty. If
            // no slot has a name, the active slot is left unchanged.
            if (ActiveProfile == nomberProfile)
            {


                //ищем свободный номер для сохранений
                string[] names = GetNames();


                for (int i = 0; i < MAX_PROFILE; i++)
                {

                    //если оно не пусто то это номер сохранения
                    if (names[i] != string.Empty)
                    {
                        ActiveProfile = i;
                        break;
                    }

                }


            }

        }
    }













    public static bool IsCheatcode()
    {


        // Compares the active profile's name with CHEATCODE using an exact, case-sensitive match.
        if (Name == CHEATCODE)
        {
            return true;
        }


        return false;

    }









    /// <summary>
    /// Настройки игры
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Создаёт настройки
        /// </summary>
        static void Deffault()
        {
            // Writes all seven settings at once. Each getter calls this when its own key is
            // missing, so a single missing key resets every setting to these defaults.
            FullScreen = true;
            NoMusicOnlyNature = false;
            SuperGraphicsOn = false;
            // The resolution defaults to the screen resolution current at the moment the defaults
            // are written.
            ResolutionWidth = Screen.currentResolution.width;
            ResolutionHeight = Screen.currentResolution.height;
            VolumeMusic = 1f;
            VolumeSound = 1f;
        }






        /// <summary>
        /// Только звуки природы?
        /// </summary>
        public static bool NoMusicOnlyNature
        {
            set
            {
                string key = Keys.NoMusicOnlyNature.ToString();

                // Stored inverted, like the profile flags: 0 means true and 1 means false.
                if (value)
                    PlayerPrefs.SetInt(key, 0);
                else
                    PlayerPrefs.SetInt(key, 1);
            }
            get
            {
                string key = Keys.NoMusicOnlyNature.ToString();

                // A missing key triggers Deffault, which stores false (1) for this setting.
                if (!PlayerPrefs.HasKey(key))
                {
                    Deffault();
                }

                int a = PlayerPrefs.GetInt(key);

                if (a == 0)
                    return true;
                return false;
            }
        }




        /// <summary>
        /// Включить качественную графику?
        /// </summary>
        public static bool SuperGraphicsOn
        {
            set
            {
                string key = Keys.SuperGraphicsOn.ToString();

				// 0 means true; the default is false, meaning off.
				if (value)
                    PlayerPrefs.SetInt(key, 0);
                else
                    PlayerPrefs.SetInt(key, 1);
            }
            get
            {
                string key = Keys.SuperGraphicsOn.ToString();

                if (!PlayerPrefs.HasKey(key))
                {
                    Deffault();
                }

                int a = PlayerPrefs.GetInt(key);

                if (a == 0)
                    return true;
                return false;
            }
        }




        /// <summary>
        /// Полноэкранный режим?
        /// </summary>
        public static bool FullScreen
        {
            set
            {
                string key = Keys.FullScreen.ToString();

                if (value)
                    PlayerPrefs.SetInt(key, 0);
                else
                    PlayerPrefs.SetInt(key, 1);
            }
            get
            {
                string key = Keys.FullScreen.ToString();

                // When missing, this defaults to true (stored as 0).
                if (!PlayerPrefs.HasKey(key))
                {
                    Deffault();
                }

                int a = PlayerPrefs.GetInt(key);

                if (a == 0)
                    return true;
                return false;
            }
        }




        /// <summary>
        /// Ширина экрана
        /// </summary>
        public static int ResolutionWidth
        {
            set
            {
                string key = Keys.ResolutionWidth.ToString();

                PlayerPrefs.SetInt(key, value);
            }
            get
            {
                string key = Keys.ResolutionWidth.ToString();

                // Read after Deffault, so a fresh install returns the current screen width.
                if (!PlayerPrefs.HasKey(key))
                {
                    Deffault();
                }

                return PlayerPrefs.GetInt(key);
            }
        }






        /// <summary>
        /// Высота экрана
        /// </summary>
        public static int ResolutionHeight
        {
            set
            {
                string key = Keys.ResolutionHeight.ToString();

                PlayerPrefs.SetInt(key, value);
            }
            get
            {
                string key = Keys.ResolutionHeight.ToString();

                if (!PlayerPrefs.HasKey(key))
                {
                    Deffault();
                }

                return PlayerPrefs.GetInt(key);
            }
        }






        /// <summary>
        /// Громкость музыки
        /// </summary>
        public static float VolumeMusic
        {
            set
            {
                string key = Keys.VolumeMusic.ToString();

                PlayerPrefs.SetFloat(key, value);
            }
            get
            {
                string key = Keys.VolumeMusic.ToString();

                // Volumes default to 1f; the setters store any float exactly as given.
                if (!PlayerPrefs.HasKey(key))
                {
                    Deffault();
                }

                return PlayerPrefs.GetFloat(key);
            }
        }






        /// <summary>
        /// Громкость звука
        /// </summary>
        public static float VolumeSound
        {
            set
            {
                string key = Keys.VolumeSound.ToString();

                PlayerPrefs.SetFloat(key, value);
            }
            get
            {
                string key = Keys.VolumeSound.ToString();

                if (!PlayerPrefs.HasKey(key))
                {
                    Deffault();
                }

                return PlayerPrefs.GetFloat(key);
            }
        }






    }






    /// <summary>
    /// Ключи для PlayerPrefs
    /// </summary>
    private enum Keys
    {
        //Settings
        FullScreen ,
        /// <summary>
        /// Each member's ToString text is used as the PlayerPrefs key, so renaming a member orphans
        /// values already saved under the old name. Settings keys are used without a prefix.
        /// </summary>
        NoMusicOnlyNature,
        SuperGraphicsOn,
        ResolutionWidth,
        ResolutionHeight,
        VolumeMusic ,
        VolumeSound ,
        



        //Profile
        ActiveProfile,
        /// <summary>
        /// ActiveProfile is a bare key shared by all slots. PlayerName and the members after it are
        /// prefixed with the slot number and '#'.
        /// </summary>
        PlayerName,

        LevelOpen,
        Villa,
		FirstShowHistory,
        VillaPoints,
        VillaGetPointInLevele,
        EndGame,
    }
}
