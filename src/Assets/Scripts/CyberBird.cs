/*
 * Flying enemy that drifts toward a point 0.12 above the player at 0.1 units per second and
 * destroys itself once its health, starting at 50, reaches zero; each player collision removes 10
 * to 19.
 */
using UnityEngine;

public class CyberBird : MonoBehaviour
{
    
    public Vector2 target;
    public float Speed;
    public double Health;

    // Start is called before the first frame update
    void Start()
    {
        
        Health = 50;
        Speed = 0.1f;

    }

    // Update is called once per frame
    void Update()
    {
        
    transform.position = Vector2.MoveTowards(transform.position, target, Time.deltaTime * Speed);

    target.x = Controller.player.transform.position.x;
    target.y = Controller.player.transform.position.y + 0.12f;

    if (Health <= 0){
      Destroy(gameObject);
    }

    }

    void OnCollisionEnter2D(Collision2D col)
    {

      if (col.gameObject.tag == "Player"){
        Health -= Random.Range(10, 20);
      }

    }

}
