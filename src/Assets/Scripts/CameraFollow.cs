/*
 * Keeps the camera 0.15 units above the player, or after death lets it sink 0.01 units per frame;
 * both flags are static and set by Controller and Buttons. A jump grows the orthographic size by
 * 0.01 per frame from 0.3 to about 0.35, after which it shrinks back by the same step.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    
    public GameObject player;
    public static bool jumped, die;

    // Start is called before the first frame update
    void Start()
    {
        
        jumped = false;
        die = false;

    }

    // Update is called once per frame
    void Update()
    {

        if (!die){
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 0.15f, -10f);
        }

        if (die){
        transform.position = new Vector3(transform.position.x, transform.position.y - 0.01f, -10f);
        }

        if (jumped){

                if (GetComponent<Camera>().orthographicSize >= 0.3f){

                    GetComponent<Camera>().orthographicSize += 0.01f;
                }

                if (GetComponent<Camera>().orthographicSize >= 0.35f){

                    jumped = false;

                }

        }

         if (!jumped){
                if (GetComponent<Camera>().orthographicSize != 0.3f){
                    GetComponent<Camera>().orthographicSize -= 0.01f;
                }
            }

    }

}
