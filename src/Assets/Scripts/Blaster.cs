/*
 * Attaches a blaster to the player after the player first touches its trigger, then each frame
 * places it 0.0351 units to the facing side and 0.0527 below the player and mirrors its scale to
 * match. PlayerFollow is static, so one touch makes every Blaster follow, and Start resets it.
 * Update also clears the animator's Shot flag 0.1 seconds after it becomes true.
 */
using UnityEngine;

public class Blaster : MonoBehaviour
{
    
    public double BatteryNeeding;
    public static bool PlayerFollow;
    public GameObject LowMessage;
    public float timeFalseShot, LowMessageActive;
    
    public Sprite BlasterButtonPressed;
    public Sprite BlasterButtonReleased;

    // Start is called before the first frame update
    void Start()
    {

        PlayerFollow = false;

    }

    // Update is called once per frame
    void Update()
    {

        if (GetComponent<Animator>().GetBool("Shot")){
            timeFalseShot += Time.deltaTime;
            if (timeFalseShot >= 0.1){
                GetComponent<Animator>().SetBool("Shot", false);
                timeFalseShot = 0;
            }
        }

        if (PlayerFollow){
    
            // Only the exact scales (-1,1,1) and (1,1,1) are handled; any other player scale
            // leaves the blaster where it was for that frame.
            if (GameObject.FindWithTag("Player").transform.localScale == new Vector3(-1, 1, 1)){
                gameObject.GetComponent<SpriteRenderer>().transform.localScale = new Vector3(-1, 1, 1);
                transform.position = new Vector2(GameObject.FindWithTag("Player").transform.position.x - 0.0351f, GameObject.FindWithTag("Player").transform.position.y - 0.0527f);
            }

            if (GameObject.FindWithTag("Player").transform.localScale == new Vector3(1, 1, 1)){
                transform.position = new Vector2(GameObject.FindWithTag("Player").transform.position.x + 0.0351f, GameObject.FindWithTag("Player").transform.position.y - 0.0527f);
                gameObject.GetComponent<SpriteRenderer>().transform.localScale = new Vector3(1, 1, 1);
            }

        }

    }

    public void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject == GameObject.FindWithTag("Player")){
            PlayerFollow = true;
        }

    }

}
