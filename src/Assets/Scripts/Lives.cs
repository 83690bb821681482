/*
 * Tints the attached Image red, using RedLives as its alpha. Each frame a USB- or Bird-tagged
 * object exists it adds 0.2 (0.4 with both) and calls Controller.Die at 255, which takes 1275
 * frames from one source. With neither present it falls by 0.2, down to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Lives : MonoBehaviour {

	public float RedLives;

	// Use this for initialization
	void Start () {
		RedLives = 0;
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Image>().color = new Color32(255,0,0,(byte)RedLives);
		if(GameObject.FindWithTag("USB")!=null){
						RedLives+=0.2f;
			if(RedLives>=255){
			Controller.Die();
				}
				}
				if(GameObject.FindWithTag("Bird")!=null){
										RedLives+=0.2f;
					if(RedLives>=255){
											Controller.Die();
					}
					}
		if(GameObject.FindWithTag("USB")==null&&GameObject.FindWithTag("Bird")==null){
			if(RedLives!=0){
			RedLives-=0.2f;
					}
			if(RedLives<=0){
				RedLives=0;
					}
				}
	}
}
