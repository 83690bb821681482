/*
 * Ends a level when this object's trigger touches the object named Finish. For scene names "1" to
 * "7" it sets CameraChangeColor.toWhite, resets the static CheckPoint.point to (0,0), saves
 * "completed" under "<n>levelcompleted" and loads the Main scene. Any other scene name does
 * nothing. The level fields only hold the string being saved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LevelCompleted : MonoBehaviour {


	public string level1;

	public string level2;

	public string level3;

	public string level4;

	public string level5;

	public string level6;

	public string level7;

	public string level8;

	public string level9;

	public string level10;

	void OnTriggerEnter2D(Collider2D col){

				if (col.gameObject == GameObject.Find ("Finish")) {
			// At most one name can match. LoadScene takes effect after this call, so the later
			// checks still see the same scene.
			if(SceneManager.GetActiveScene().name == "1"){
				CameraChangeColor.toWhite = true;
				// CheckPoint.point is static and would otherwise survive the scene load.
				CheckPoint.point = new Vector2(0,0); 
				level1 = "completed";
				PlayerPrefs.SetString("1levelcompleted",level1);
		SceneManager.LoadScene("Main");
			}
			if(SceneManager.GetActiveScene().name == "2"){
				CameraChangeColor.toWhite = true;
				CheckPoint.point = new Vector2(0,0); 
				level2 = "completed";
				PlayerPrefs.SetString("2levelcompleted",level2);
		SceneManager.LoadScene("Main");
			}
			if(SceneManager.GetActiveScene().name == "3"){
				CameraChangeColor.toWhite = true;
				CheckPoint.point = new Vector2(0,0); 
				level3 = "completed";
				PlayerPrefs.SetString("3levelcompleted",level3);
		SceneManager.LoadScene("Main");
			}
			if(SceneManager.GetActiveScene().name == "4"){
				CameraChangeColor.toWhite = true;
				CheckPoint.point = new Vector2(0,0); 
				level4 = "completed";
				PlayerPrefs.SetString("4levelcompleted",level4);
		SceneManager.LoadScene("Main");
			}
			if(SceneManager.GetActiveScene().name == "5"){
				CameraChangeColor.toWhite = true;
				CheckPoint.point = new Vector2(0,0); 
				level5 = "completed";
				PlayerPrefs.SetString("5levelcompleted",level5);
		SceneManager.LoadScene("Main");
			}
			if(SceneManager.GetActiveScene().name == "6"){
				CameraChangeColor.toWhite = true;
				CheckPoint.point = new Vector2(0,0); 
				level6 = "completed";
				PlayerPrefs.SetString("6levelcompleted",level6);
				SceneManager.LoadScene("Main");
			}
			if(SceneManager.GetActiveScene().name == "7"){
				CameraChangeColor.toWhite = true;
				CheckPoint.point = new Vector2(0,0); 
				level7 = "completed";
				PlayerPrefs.SetString("7levelcompleted",level7);
				SceneManager.LoadScene("Main");
			}
		}
	}
}
