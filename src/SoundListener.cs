/*
 * Plays ambient building sounds while the camera is roughly still. The object is kept at a fixed
 * (+32, 0, +32) offset from the main camera, and its movement is checked once per second. While
 * still, it picks a random structure within 15 units every few seconds and plays that structure's
 * audio.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundListener : MonoBehaviour
{
	private const float RANGE = 15f;
	private const float TIME_TO_PLAY = 5;
	
	private Transform camTransform;
	private Transform _transform;
	private float timer;
	private float timerStopingCamera;
	private Vector3 oldPosition;
	
	private List<BaseStructure> listStructuresForPlay = new List<BaseStructure>();
	private bool stopingCamera;
	
	void Start ()
	{
		_transform = transform;
		camTransform = Camera.main.transform;
		SetInCamera();
		oldPosition = _transform.position;
	}
	
	void Update ()
	{
		GetStopingCamera();
		SetInCamera();
		if (stopingCamera)
		{
			// While the camera is moving, the timer stays reset to 5, so a sound plays only after
			// 5 seconds of stillness.
			if ((timer -= Time.deltaTime) <= 0)
			{
				timer = TIME_TO_PLAY;
				listStructuresForPlay.Clear();
				foreach (BaseStructure bs in Statistic.Instance.listBaseStructure)
				{
					if (Vector3.Distance(_transform.position, bs.GetTransform.position) <= RANGE)
					{
						listStructuresForPlay.Add(bs);
					}
				}
				if (listStructuresForPlay.Count != 0)
				{
					int id = Random.Range(0, listStructuresForPlay.Count);
					// The next pick waits two to three times the clip's length, so a 2 s clip
					// gives a wait of 4 to 6 s.
					timer = listStructuresForPlay[id].audio.clip.length * Random.Range(2f, 3f);
					listStructuresForPlay[id].audio.Play();
				}
			}
		}else
		{			
			timer = TIME_TO_PLAY;
		}
	}
	
	private void GetStopingCamera ()
	{
		if ((timerStopingCamera -= Time.deltaTime) <= 0)
		{
			// Moving 3 units or less over the last second counts as stopped.
			if (Vector3.Distance(_transform.position, oldPosition) <= 3)
			{
				stopingCamera = true;
			}else
			{
				stopingCamera = false;
			}
			oldPosition = _transform.position;
			timerStopingCamera = 1f;
		}
	}
	
	private void SetInCamera ()
	{
		// Y is pinned to 0 whatever the camera height.
		_transform.position = new Vector3(camTransform.position.x + 32, 0, camTransform.position.z + 32);
	}
}
