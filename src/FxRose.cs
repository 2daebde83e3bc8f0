/*
 * Drops an object at a random 5 to 8 units per second and destroys it once it has fallen
 * RoseCreator.globalLifeDistance.
 */
using UnityEngine;

public class FxRose : MonoBehaviour
{
	public MeshScrolling scroll;
	
	private float speed;
	private float life;
	
	private Transform _transform;
	
	void Start ()
	{
		_transform = transform;
		Actiate();
	}
	
	void Update ()
	{
		float fall = speed * TimePause.deltaTime;
		_transform.localPosition -= new Vector3(0, fall, 0);
		if ((life -= fall) <= 0)
		{
			Destroy(gameObject);
		}
	}
	
	public void Actiate ()
	{
		life = RoseCreator.globalLifeDistance;
		scroll.SetCurrentKey = Random.Range(0, 2);
		speed = Random.Range(5f, 8f);
	}
}
