/*
 * Toggles a building's mesh animation between idle key 0 and playing key 1 on random 5 to 10
 * second timers, and plays the audio clip, if one is set, when playback starts. While IsPrevent is
 * set the countdown stops and every TimeCikl forces the idle key.
 */
using UnityEngine;

/// <summary>
/// Простой класс. Используется для прокрутки анимаций
/// </summary>
public class BuildingInfrastructureAnim  : BaseInfrastructure {

    public MeshScrolling meshScrolling;
    private float pause;

    protected override void Start() {
        base.Start();
        pause = GetPauseRND;        
    }

    protected override void TimeCikl() {
        base.TimeCikl();
        if (IsPrevent)
            meshScrolling.SetCurrentKey = 0;
    }

    protected override void Update() {
        base.Update();                
        if (!IsPrevent && pause > 0)
            pause -= Time.deltaTime;
        
        if (!IsPrevent) {
            if (pause <= 0) {
                // Key 0 means idle, so an expired pause starts playback; otherwise playback ends
                // and a new idle pause begins.
                if (meshScrolling.GetCurrentKey == 0) {
                    pause = GetPausePlayingRND;
                    meshScrolling.SetCurrentKey = 1;
                    if (audio.clip != null)                                            
                        audio.Play();
                } else {
                    pause = GetPauseRND;
                    meshScrolling.SetCurrentKey = 0;
                }
            }
        }
    }

    private float GetPauseRND {
        get { return Random.Range(5f, 10f); }
    }

    private float GetPausePlayingRND {
        get { return Random.Range(5f, 10f); }
    }
}
