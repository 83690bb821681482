/*
 * Spawns the Bird prefab when the player or a Bird-tagged object enters this trigger, 0.1 units
 * right of the trigger and 0.1 above the player, then removes this component, not its GameObject,
 * so it stops spawning.
 */
using UnityEngine;

public class BirdAppear : MonoBehaviour
{
    
    public Object Bird;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	public void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Player"){
             Instantiate(Bird, new Vector3(transform.position.x + 0.1f, Controller.player.transform.position.y + 0.1f, 0), Quaternion.identity);
             Destroy(this);
        }

        if (col.gameObject.tag == "Bird"){
             Instantiate(Bird, new Vector3(transform.position.x + 0.1f, Controller.player.transform.position.y + 0.1f, 0), Quaternion.identity);
             Destroy(this);
        }

    }

}
