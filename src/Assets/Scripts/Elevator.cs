/*
 * Moves the elevator's local position toward a floor height picked by Dep, and shows the floor
 * buttons only while the player is inside its trigger. Dep sets Y and go; Update copies Y into
 * target and steps at speed until the height matches exactly, which MoveTowards reaches on
 * arrival. Enter and Exit swap the sprite of the button child named after the floor number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Elevator : MonoBehaviour
{
    
    public bool go;
    public Vector2 target;
    public float speed;
    public float Y;
    public GameObject elementsUI;

    public Sprite pressed, released;

    // Update is called once per frame
    void Update()
    {
        
    if (go){
      transform.localPosition = Vector2.MoveTowards(transform.localPosition, target, Time.deltaTime * speed);

      if (transform.localPosition.y != Y){
        target.y = Y;
      }
      
      if (transform.localPosition.y == Y){
        go = false;
      }
    }

    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Player"){
          elementsUI.SetActive(true);
        }

    }
    
    void OnTriggerExit2D(Collider2D col)
    {

        if (col.gameObject.tag == "Player"){
          elementsUI.SetActive(false);
        }

    }

    /// <summary>
    /// Floors 1, 2 and 3 map to local heights 0, 0.4 and 0.8; any other number is ignored.
    /// </summary>
    public void Dep(int floor)
    {

        if (floor == 1){
          Y = 0;
          go = true;
        }
        if (floor == 2){
          Y = 0.4f;
          go = true;
        }
        if (floor == 3){
          Y = 0.8f;
          go = true;
        }

    }

    public void Enter(int floor)
    {

      GameObject.Find("Elevator").transform.Find(floor.ToString()).GetComponent<Image>().sprite = pressed;

    }

    public void Exit(int floor)
    {

      GameObject.Find("Elevator").transform.Find(floor.ToString()).GetComponent<Image>().sprite = released;
    }

}
