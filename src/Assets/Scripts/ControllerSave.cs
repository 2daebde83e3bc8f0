/*
 * Saves and restores a level as text files, one manual and one automatic file per profile and
 * level. On the first Update it loads the manual save and falls back to the autosave. Save writes,
 * in order: version, level number, structure records, goods amounts, army count, camera position
 * and scale id, completed mission ids, then an END marker. Load reads the file back in that same
 * order, so any change to one must be mirrored in the other.
 */
using UnityEngine;
using System.IO;

public class ControllerSave : MonoBehaviour {
	private const string END_LINE = "END";
	private const float TIME_TO_AVTO_SAVE = 300f; 
	
	private const string FILE_NAME = "FastSave.dat";
	private const string FILE_NAME_SANDBOX = "SandboxSave.dat";
	private const string FILE_VERSIOV = "v1.0";
	private const string FILE_NAME_AUTO = "auto_"; // LevelNamber + FIlE
	public GameObject[] prefabs;
	
	public GameObject prefCentralRoad2;
	public GameObject prefCentralRoad3;
	public bool helpLevel;
	
	private bool startLoad;
	private int levelNumber;
	private string fullPath;
	private string fullPathAuto;
	private static ControllerSave _this;
	private static bool flagOnQuitSave;
	/// <summary>
	/// Seconds until the next autosave; only counts down while SAVE_PANEL is false.
	/// </summary>
	private float timeToAutoSave = TIME_TO_AVTO_SAVE;
	private static bool SAVE_PANEL = true;
	
	// Use this for initialization
	void Awake() {
		_this = this;
	}
	
	private void OnDestroy() {
		_this = null;
	}
	
	void Start () {
		RenameOldFileName();
		levelNumber = Scenes.GetNomberLevel();
		string profileName = string.Empty + Profile.ActiveProfile + "_";
		if( levelNumber == 0 ) {
			fullPath = Application.persistentDataPath + "/" + profileName + FILE_NAME_SANDBOX;
			// With profile 2 the paths are 2_SandboxSave.dat and 2_auto_SandboxSave.dat; on level
			// 5 they are 2_lv5_FastSave.dat and 2_lv5_auto_FastSave.dat.
			fullPathAuto = Application.persistentDataPath + "/" + profileName + "auto_SandboxSave.dat";
		} else {
			fullPath = Application.persistentDataPath + "/" + profileName + "lv" + levelNumber + "_FastSave.dat";
			fullPathAuto = Application.persistentDataPath + "/" + profileName + "lv" + levelNumber + "_auto_FastSave.dat";
		}
	}
	
	private void RenameOldFileName() {
		for( int i = 0; i < 7; ++i ) {
			// Moves each i_FastSave.dat (i from 0 to 6) to i_lvN_FastSave.dat, N being read from
			// its second line, which matches the path Start builds for profile i.
			string fp = Application.persistentDataPath + "/" + i + "_FastSave.dat";
			if( File.Exists( fp ) ) {
				StreamReader sr = new StreamReader( fp );
				
				string versiov = sr.ReadLine();
				int level = int.Parse( sr.ReadLine() );
				sr.Close();
				string newFile = Application.persistentDataPath + "/" + i + "_lv" + level + "_FastSave.dat";
				File.Move( fp, newFile );
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( !startLoad ) {
			startLoad = true;
			// Load(false) already falls back to the autosave when the manual file is absent. The
			// second call covers a manual file that exists but fails the END, version or level
			// check.
			bool loadStandart = Load( false );
			if( !loadStandart ) {
				Load( true ); // Load Auto Save
			}
		}
		if( !SAVE_PANEL ) {
			if( ( timeToAutoSave -= Time.deltaTime ) <= 0f ) {
				timeToAutoSave = TIME_TO_AVTO_SAVE;
				Save( true );
			}
		}
		if( helpLevel && !HelpController.Activate() ) { // if GAME_OVER
			helpLevel = false;
		}
	}
	
	private void OnApplicationQuit() {
		if( !SAVE_PANEL && !flagOnQuitSave ) {
			// Quitting is cancelled so the save can finish. The flag makes the second quit pass
			// straight through instead of saving again.
			Application.CancelQuit();
			Save( false );
			flagOnQuitSave = true;
			Application.Quit();
		}
	}
	
	private void Save( bool autoSave ) {
		if( Scenes.DEMO_MODE ) {
			return;
		}
			
		if( !autoSave ) {
			// Only manual saves run these completion calls, and they run even on a help level,
			// before its early return.
			Caravan.AllComlited();
			Ship.AllComlited();
		}
		
		if( helpLevel ) {
			return;
		}
		BaseStructure[] structures = FindObjectsOfType( typeof( BaseStructure ) ) as BaseStructure[];

		string fp = string.Empty;
		if( autoSave ) {
			fp = fullPathAuto;
		} else {
			fp = fullPath;
		}
		
		StreamWriter sw = new StreamWriter( fp );
		sw.WriteLine( FILE_VERSIOV );
		sw.WriteLine( levelNumber );
		
		for( int i = 0; i < structures.Length; ++i ) {
			// Non-removable structures are skipped except Road2 and Road3, which are tagged "cr"
			// and rebuilt from their own central-road prefabs.
			if( !structures[i].notRemove ) {
				sw.WriteLine( "s" );
				sw.WriteLine( (int)structures[i].tipStructure );
				
				if( structures[i].tipStructure == Structures.GrandioseBuildings ) {
					BuildingGrand grand = structures[i] as BuildingGrand;
					if( grand != null ) {
						// Grand buildings get an extra line with their subtype, which Load uses as
						// the prefab index instead of the base type.
						sw.WriteLine( (int)grand.tipBuildingGrand );
					}
				}
				
				structures[i].SaveData( sw );
			} else if( structures[i].tipStructure == Structures.Road2 || structures[i].tipStructure == Structures.Road3 ) {
				sw.WriteLine( "cr" );
				sw.WriteLine( (int)structures[i].tipStructure );
				
				structures[i].SaveData( sw );
			}
		}
		
		// Marks the end of structure records: Load's loop stops on any line that is neither "s"
		// nor "cr".
		sw.WriteLine( "g" );
		for( int i = 0; i < ControllerTrading._this.GetAllAmount.Length; ++i ) {
			sw.WriteLine( ControllerTrading._this.GetAllAmount[i] );
		}
		sw.WriteLine( PanelScreenArmy.CountArmy );
		
		sw.WriteLine( Camera.main.transform.position.x );
		sw.WriteLine( Camera.main.transform.position.z );
		sw.WriteLine( CameraOrthographicSize._this.GetID );
		
		sw.WriteLine( PanelScreenListMission._this.GetComlitedMissionID.Count );
		for( int i = 0; i < PanelScreenListMission._this.GetComlitedMissionID.Count; ++i ) {
			sw.WriteLine( PanelScreenListMission._this.GetComlitedMissionID[i] );
		}
		
		
		sw.WriteLine( END_LINE );						// чтоб знать, что полностью прочитал
		sw.Close();
	}
	
	private bool Load( bool autoSave ) {
		string fp = string.Empty;
		if( autoSave ) {
			fp = fullPathAuto;
		} else {
			fp = fullPath;
			if( !File.Exists( fp ) ) {
				fp = fullPathAuto;
			}
		}
		
		if( Scenes.DEMO_MODE ) {
			return false;
		}
		
		if( !File.Exists( fp ) ) {
			return false;
		}
		
		StreamReader sr = new StreamReader( fp );
		string fileEnd = string.Empty;
		// Only the last line is kept, so a file cut off before END is rejected before any object
		// is created.
		while( !sr.EndOfStream ) {
			fileEnd = sr.ReadLine();
		}
		sr.Close();
		
		if( fileEnd != END_LINE ) {
			Debug.Log( "BAD_FILE_PAST_SAVE" );
			return false;
		}
		
		StreamReader sr2 = new StreamReader( fp );
		
		
		string versiov = sr2.ReadLine();
		if( versiov != FILE_VERSIOV ) {
			sr2.Close();
			return false;
		}
		int levelNumberFile = int.Parse( sr2.ReadLine() );
		if( levelNumberFile != levelNumber ) {
			sr2.Close();
			return false;
		}
		
		if( helpLevel ) {
			HelpController.Skip();
			helpLevel = false;
			// A successful load skips the tutorial and switches the bandit controller back to
			// normal timing.
			if( ControllerBandit._this != null && ControllerBandit._this.helpLevel ) {
				ControllerBandit._this.CanselHelpLevel();
			}
		}
		
		int cikl = 0;
		bool army = false;
		do {
			string infoStruct = sr2.ReadLine();
			
			if( infoStruct == "s" || infoStruct == "cr" ) {
				Structures tip = (Structures)( int.Parse( sr2.ReadLine() ) );
				if( tip == Structures.Barracks ) {
					army = true;
				}
				
				GameObject go = null;
				if( infoStruct == "cr" ) {
					if( tip == Structures.Road2 ) {
						go = Instantiate( prefCentralRoad2 ) as GameObject;
					}
					if( tip == Structures.Road3 ) {
						go = Instantiate( prefCentralRoad3 ) as GameObject;
					}
				} else {
					if( tip != Structures.GrandioseBuildings ) {
						go = Instantiate( prefabs[ (int)tip ] ) as GameObject;
					} else {
						tip = (Structures)( int.Parse( sr2.ReadLine() ) );
						go = Instantiate( prefabs[ (int)tip ] ) as GameObject;
					}
				}
				
				
				BaseStructure bs = go.GetComponent<BaseStructure>();
				bs.LoadData( sr2 );
				// Guard against runaway loops: after about 100000 structures the loop stops and
				// goods reading starts from the current line.
				if( cikl++ > 100000 ) {
					Debug.Log( "error_cikl_load_save" );
					break;
				}
			} else {
				break;
			}
		} while( !sr2.EndOfStream );
		
		ControllerTrading._this.AmountZeroForLoad();
		// Reads one line per goods slot, so the goods count must equal the count when the file was
		// saved. Only positive amounts are added, after the zeroing call.
		for( int i = 0; i < ControllerTrading._this.GetAllAmount.Length; ++i ) {
			int amount = int.Parse( sr2.ReadLine() );
			if( amount > 0 ) {
				ControllerTrading.IncreaseGoods( (Goods)i, amount );
			}
		}
		
		int armyCount = int.Parse( sr2.ReadLine() );
		// The army count is restored only if a Barracks record was loaded.
		if( armyCount != 0 && army ) {
			PanelScreenArmy.CountArmy = armyCount;
		}
		
		float x = float.Parse( sr2.ReadLine() );
		float z = float.Parse( sr2.ReadLine() );
		int id = int.Parse( sr2.ReadLine() );
		CameraOrthographicSize._this.FastUpdateScale( id );
		Camera.main.transform.position = new Vector3( x, Camera.main.transform.position.y, z );
		
		int listIDmissionsCount = int.Parse( sr2.ReadLine() );
		for( int i = 0; i < listIDmissionsCount; ++i ) {
			// Each completed mission id is removed from the mission list panel.
			PanelScreenListMission._this.RemoveElement( int.Parse( sr2.ReadLine() ) );
		}
		
		sr2.Close();
		return true;
	}
	
	/// <summary>
	/// Deletes the sandbox files and the level 1 to 30 files, manual and auto, for the given
	/// profile number.
	/// </summary>
	public static void DeleteFiles( int numberProfile ) { // при удалении профиля
		string fp = string.Empty;
		
		string profileName = string.Empty + numberProfile + "_";
		fp = Application.persistentDataPath + "/" + profileName + FILE_NAME_SANDBOX; // SANDBOXФайл
		if( File.Exists( fp ) ) {
			File.Delete( fp );	
		}
		fp = Application.persistentDataPath + "/" + profileName + "auto_SandboxSave.dat"; // SANDBOXФайл_auto
		if( File.Exists( fp ) ) {
			File.Delete( fp );	
		}
		
		for( int i = 1; i < 31; ++i ) { // Файлы с уровнями
			fp = Application.persistentDataPath + "/" + profileName + "lv" + i + "_FastSave.dat";
			if( File.Exists( fp ) ) {
				File.Delete( fp );	
			}
			fp = Application.persistentDataPath + "/" + profileName + "lv" + i + "_auto_FastSave.dat";			// Файлы с уровнями_auto
			if( File.Exists( fp ) ) {
				File.Delete( fp );	
			}
		}
	}
	
	/// <summary>
	/// for Exit
	/// </summary>
	public static void SaveLevel() {
		_this.Save( false );
	}
	
	/// <summary>
	/// for Load
	/// </summary>
	public static void LoadLevel() {
		// Same lookup as on start: the manual file first, then the autosave if the manual one is
		// missing.
		_this.Load( false );
	}
	
	public static bool IsPanelSaveLoad { get { return SAVE_PANEL; } }
	
	public static void Reset() {
		// Deletes both save files of the current profile and level.
		if( File.Exists( _this.fullPath ) ) {
			File.Delete( _this.fullPath );	
		}
		if( File.Exists( _this.fullPathAuto ) ) {
			File.Delete( _this.fullPathAuto );	
		}
	}
}
