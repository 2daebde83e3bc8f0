/*
 * Spawns a rose prefab every generatorPause seconds on the pause-aware clock, parented to this
 * object. Each rose gets a random uniform size between size and sizeTo and a random X within
 * ±radiosX at height startPosY. The object also publishes lifeDistance through a static field.
 */
using UnityEngine;

public class RoseCreator : MonoBehaviour
{
	public static float globalLifeDistance;
	public static float globalSpeed;
	public static float globalSpeedTo;
	
	public GameObject prefRose;
	public float startPosY;
	public float lifeDistance;
	public float radiosX;
	public float generatorPause;
	public float size;
	public float sizeTo;
	
	private float timer;
	private Transform _transform;
	
	void Start ()
	{
		globalLifeDistance = lifeDistance;
		_transform = transform;
	}
	
	void Update ()
	{
		// The timer starts at 0, so the first rose appears on the first Update.
		if ((timer -= TimePause.deltaTime) <= 0)
		{
			timer = generatorPause;
			GameObject roseClone = (GameObject)Instantiate(prefRose);
			Transform rct = roseClone.transform;
			rct.parent = _transform;
			float rndSize = Random.Range(size, sizeTo);
			rct.localScale = new Vector3(rndSize, rndSize, rndSize);
			rct.localRotation = prefRose.transform.localRotation;
			rct.localPosition = new Vector3(Random.Range(-radiosX, radiosX), startPosY, 0);
		}
	}
}
