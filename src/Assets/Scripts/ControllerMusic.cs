/*
 * Picks and cross-fades background music through a shared Music player. Menu scenes start one
 * random track if nothing is playing. Level scenes run a small state machine: each Update calls
 * every Cikl method, and the one matching the current stage advances a shared timer. When the
 * timer is due, that method calls ActivateStadia, which picks the next clip and resets the timer.
 * Static methods let other code trigger danger music, nature-only mode or stopping through the
 * last awakened instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControllerMusic : MonoBehaviour {
	public AudioClip[] listMusic;
	public AudioClip natureMusic;
	public AudioClip dangerMusic;
	public bool stopInEndScene;
	public bool levelScene;
	public bool startNature;
	public bool rndTimeStart;
	private Music music;
	private List<AudioClip> listRndMusic = new List<AudioClip>();
	private enum StadiaGameplay { NatureStart, Gameplay, NaturePause, Danger, NoMusicOnlyNature };
	private StadiaGameplay stadiaGameplay;
	private float timer;
	private float timeToNextClip;
	private int clipsToPause;
	private bool musicPlaying;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy. The static methods act on whichever instance awoke
	/// most recently.
	/// </summary>
	private static ControllerMusic _this;
	
	void Awake() {
		_this = this;
		useGUILayout = false;
		music = Music.GetMusic();
	}
	
	private void OnDestroy() {
		_this = null;
	}
	
	void Start () {
		if( !levelScene && !music.Playing ) {
			music.PlaySmooth( listMusic[ GetRndID ], rndTimeStart, 1f );
		}
		if( levelScene ) {
			if( startNature ) {
				ActivateStadia( StadiaGameplay.NatureStart );
			} else {
				ActivateStadia( StadiaGameplay.Gameplay );
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( levelScene ) {
			CiklNoMusicOnlyNature();
			CiklNatureStart();
			CiklGameplay();
			CiklNaturePause();
			CiklDanger();
		}
	}
	private void CiklNoMusicOnlyNature() {
		if( stadiaGameplay == StadiaGameplay.NoMusicOnlyNature ) {
			
		}
	}
	private void CiklNatureStart() {
		if( stadiaGameplay == StadiaGameplay.NatureStart ) {
			// Polls every 3 seconds rather than every frame. Music starts once any house has
			// reached level 1.
			if( ( timer += Time.deltaTime ) >= 3f ) {
				timer = 0f;
				if( Statistic.Instance.listHouse.Count > 0 ) {
					foreach( BuildingHouse h in Statistic.Instance.listHouse ) {
						if( h.level >= 1 ) {
							ActivateStadia( StadiaGameplay.Gameplay );
							break;
						}
					}
				}
			}
		}
	}
	
	private void CiklGameplay() {
		if( stadiaGameplay == StadiaGameplay.Gameplay ) {
			if( ( timer += Time.deltaTime ) >= timeToNextClip ) {
				ActivateStadia( StadiaGameplay.Gameplay );
			}
		}
	}
	
	private void CiklNaturePause() {
		if( stadiaGameplay == StadiaGameplay.NaturePause ) {
			if( ( timer += Time.deltaTime ) >= timeToNextClip ) {
				ActivateStadia( StadiaGameplay.Gameplay );
			}
		}
	}
	
	private void CiklDanger() {
		if( stadiaGameplay == StadiaGameplay.Danger ) {
			if( ( timer += Time.deltaTime ) >= timeToNextClip ) {
				ActivateStadia( StadiaGameplay.Gameplay );
			} else if( Statistic.Instance.countBandits == 0 ) {
				ActivateStadia( StadiaGameplay.Gameplay );
			}
		}
	}
	
	/// <summary>
	/// Resets the timer and plays the clip for the requested stage. The stage may change on the
	/// way: a Gameplay request becomes NaturePause when its countdown runs out, and NatureStart
	/// becomes NoMusicOnlyNature when the profile setting is on.
	/// </summary>
	private void ActivateStadia( StadiaGameplay s ) {
		timer = 0f;
		bool noMusicOnlyNatureOption = false;
		if( s == StadiaGameplay.NatureStart ) {
			if( Profile.Settings.NoMusicOnlyNature ) {
				s = StadiaGameplay.NoMusicOnlyNature;
				noMusicOnlyNatureOption = true;
			}
			music.PlaySmooth( natureMusic, true, 1f );
		}
		if( s == StadiaGameplay.Gameplay ) {
			if( clipsToPause == 0 ) {
				// Random.Range with ints excludes the maximum, so this yields 1 or 2. That is how
				// many gameplay clips play before a nature pause: with 1, the next Gameplay
				// request decrements to 0 and switches to NaturePause.
				clipsToPause = Random.Range( 1, 3 );
			} else {
				--clipsToPause;
				if( clipsToPause == 0 ) {
					s = StadiaGameplay.NaturePause;
				}
			}
			if( s == StadiaGameplay.Gameplay ) {
				
				// listRndMusic is a bag that is refilled only when empty. Each clip in listMusic
				// therefore plays once before any repeats.
				if( listRndMusic.Count == 0 ) {
					foreach( AudioClip a in listMusic ) {
						listRndMusic.Add( a );
					}
				}
				
				AudioClip ac = listRndMusic[ Random.Range( 0, listRndMusic.Count ) ];
				
				// Only the first clip fades in over 1 second. Later clips use the quicker 0.2
				// second replace.
				if( musicPlaying ) {
					music.PlayReplace( ac, false, 0.2f );
				} else {
					music.PlaySmooth( ac, false, 1f );
				}
				
				listRndMusic.Remove( ac );
				// The next change waits between one and two times the clip length. For example, a
				// 100 s clip waits 100 to 200 s.
				timeToNextClip = ac.length * Random.Range( 1f, 2f );
			}
		}
		
		if( s == StadiaGameplay.NaturePause ) {
			music.PlayReplace( natureMusic, true, 0.2f );
			timeToNextClip = Random.Range( 50f, 80f );
		}
		
		if( s == StadiaGameplay.Danger ) {
			music.PlayReplace( dangerMusic, false, 1f );
			timeToNextClip = dangerMusic.length * Random.Range( 1f, 1.5f );
		}
		
		// The flag stops a second nature play when NatureStart was just turned into this stage and
		// already started it.
		if( s == StadiaGameplay.NoMusicOnlyNature && !noMusicOnlyNatureOption ) {
			music.PlayReplace( natureMusic, true, 0.2f );
		}
		
		musicPlaying = true;
		stadiaGameplay = s;
	}
	
	private int GetRndID {
		get { return Random.Range( 0, listMusic.Length ); }
	}
	
	public static void EndingScene() {
		if( _this != null && _this.stopInEndScene ) {
			_this.music.StopSmooth( 1f );
		}
	}
	
	public static void ExitGame() {
		if( _this != null ) {
			_this.music.StopSmooth( 1f );
		}
	}
	
	public static void Danger() {
		// Ignored while danger is already running or nature-only mode is active.
		if( _this != null && _this.stadiaGameplay != StadiaGameplay.Danger && _this.stadiaGameplay != StadiaGameplay.NoMusicOnlyNature  ) {
			_this.ActivateStadia( StadiaGameplay.Danger );
		}
	}
	
	public static void OnlyNatureOn() {
		if( _this.levelScene ) {
			_this.ActivateStadia( StadiaGameplay.NoMusicOnlyNature );
		}
	}
	
	public static void OnlyNatureOff() {
		if( _this.levelScene ) {
			// Clearing the countdown makes the next activation draw a fresh 1–2 clip run instead
			// of possibly jumping straight to a pause.
			_this.clipsToPause = 0;
			_this.ActivateStadia( StadiaGameplay.Gameplay );
		}
	}
	
	public static bool SetStopInEndScene {
		set {
			if( _this != null ) {
				_this.stopInEndScene = value;
			}
		}
	}
}
