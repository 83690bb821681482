/*
 * Enemy with health shown by a sprite bar. Start sets speed and full health, shows an intro canvas
 * and plays an appearing sound. Update hides that canvas after 3 seconds, picks the bar sprite
 * from the health band, and removes the enemy half a second after health reaches 10 or less.
 * OnMouseDown spends four units of Controller.BatteryLifes to fire the Blaster and deal 10 to 29
 * damage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Timers;

public class USBFlash : MonoBehaviour 
{
	public float Speed;
	/// <summary>
	/// Seconds the intro canvas has been shown; reset after the canvas is destroyed.
	/// </summary>
	public float timerCanvas;
	/// <summary>
	/// Seconds spent dying; once at least 0.5 the object is destroyed.
	/// </summary>
	public float timeDie;

	public double Health; 
	/// <summary>
	/// Child named "Health" whose SpriteRenderer shows the bar; Flip also mirrors it.
	/// </summary>
	private GameObject HealthLine;

	public Vector2 target;

	public Sprite Health100;
	public Sprite Health90;
	public Sprite Health80;
	public Sprite Health70;
	public Sprite Health60;
	public Sprite Health50;
	public Sprite Health40;
	public Sprite Health30;
	public Sprite Health20;
	public Sprite Health10;

	public GameObject Canvas;
	public Text USBtext;


	public AudioClip USBAppearing;
	public AudioClip BlasterClip;

 	void Start () 
	{
		Speed = 0.25f;

		Health = 100;
		HealthLine = transform.Find("Health").gameObject;

		Canvas.SetActive (true);

		// The canvas text is set once, so it stays in the language active at spawn.
		USBtext.text = Language.USBtext;

		this.GetComponent<AudioSource>().clip = USBAppearing;
		this.GetComponent<AudioSource>().Play();
	}
 
 	void Update ()
	{

		// The null check also covers the destroyed canvas on later frames.
		if((Canvas != null) && (Canvas.activeSelf))
		{
			timerCanvas += Time.deltaTime;
			if(timerCanvas >= 3f)
			{
				Destroy (Canvas);
				timerCanvas = 0;
			}
		}

		// Bands are 10 wide, e.g. health 75 falls in 70 to 80 and shows Health70. Exactly 100
		// shows Health100.
		if(Health == 100)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health100;
		}
		if(Health < 100 && Health >= 90)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health90;
		}
		if(Health < 90 && Health >= 80)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health80 ;
		}
		if(Health < 80 && Health >= 70)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health70;
		}
		if(Health < 70 && Health >= 60)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health60;
		}
		if(Health < 60 && Health >= 50)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health50;
		}
		if(Health < 50 && Health >= 40)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health40;
		}
		if(Health < 40 && Health >= 30)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health30;
		}
		if(Health < 30 && Health >= 20)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health20;
		}
 		if(Health < 20 && Health >= 10)
		{
			HealthLine.GetComponent<SpriteRenderer>().sprite = Health10;
		} 
		// At 10 or less the Die animator flag is set, and timeDie builds up each frame until the
		// object is destroyed.
		if(Health <= 10)
		{
			this.GetComponent<Animator>().SetBool("Die", true);
			timeDie += Time.deltaTime;

			if(timeDie >= 0.5)
			{
				Destroy (this.gameObject);
			}
		}
 	}

	/// <summary>
	/// Negating the parent's x scale mirrors the sprite. Negating the health child's x scale as
	/// well cancels the mirroring for the bar, so its fill direction does not reverse.
	/// </summary>
	void Flip ()
  	{
    	Vector3 theScale = transform.localScale;
    	theScale.x *= -1;
    	transform.localScale = theScale;

    	HealthLine.transform.localScale = new Vector2(-HealthLine.transform.localScale.x, HealthLine.transform.localScale.y);
  	}

	void OnMouseDown()
	{
		// A shot needs at least 4 battery units and Blaster.PlayerFollow set. Otherwise clicking
		// does nothing.
		if(Controller.BatteryLifes >= 4 && Blaster.PlayerFollow == true)
		{
			GameObject.Find("Blaster").GetComponent<Animator>().SetBool("Shot", true);
			
			GameObject.Find("Blaster").GetComponent<AudioSource>().clip = BlasterClip;
			GameObject.Find("Blaster").GetComponent<AudioSource>().Play();

			Controller.BatteryLifes -= 4;
			// The integer Random.Range excludes its upper bound, so each hit removes 10 to 29. For
			// example, 100 drops to 75 after a hit of 25.
			Health -= UnityEngine.Random.Range(10, 30);
			
		}
	}
}
