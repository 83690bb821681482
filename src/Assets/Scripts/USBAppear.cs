/*
 * One-shot spawner: when a Player or USB object enters this trigger, it instantiates the USB
 * prefab just right of this object. It then removes this component (not its game object), so later
 * contacts spawn nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Timers;

public class USBAppear : MonoBehaviour 
{

 	public UnityEngine.Object USB;

 	void Start () 
	{
	}
 
 	void Update ()
	{

	}

  	public void OnTriggerEnter2D(Collider2D col) 
	{
		if(col.gameObject.tag == "Player")
		{
			// Offset of 0.1 on x from this object, with z set to 0.
			Instantiate(USB, new Vector3(this.transform.position.x+0.1f, this.transform.position.y, 0), Quaternion.identity);

			// Destroy(this) removes only the script, so the object and its collider stay in the
			// scene.
			Destroy (this);
		}
		if(col.gameObject.tag == "USB")
		{
			Instantiate(USB, new Vector3(this.transform.position.x+0.1f, this.transform.position.y, 0), Quaternion.identity);

			Destroy (this);
		}
  	}

}
