/*
 * Turns a checkpoint green on the player's first touch and stores the player's position in the
 * static point that Controller.Die respawns at; the sound plays only when no checkpoint was stored
 * before.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    
    public Sprite red, green;
    public static Vector2 point;

    public AudioClip CheckPointEnter;

    void OnTriggerEnter2D(Collider2D col)
    {

       if (GetComponent<SpriteRenderer>().sprite != green){
        if (col.gameObject.tag == "Player"){
          if (point == new Vector2(0f, 0f)){
              GetComponent<AudioSource>().clip = CheckPointEnter;
              GetComponent<AudioSource>().Play();
          }
            GetComponent<SpriteRenderer>().sprite = green;
            tag = "Untagged";
          point = GameObject.FindWithTag("Player").transform.position;
        }
       }
    }

}
