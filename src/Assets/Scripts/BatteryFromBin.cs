using UnityEngine;

public class BatteryFromBin : MonoBehaviour
{
    
    public bool timecount;
    public float time;
    public GameObject battery;

    // Start is called before the first frame update
    void Start()
    {

        // A child named "BatteryBlock" must exist; otherwise Find returns null and reading
        // gameObject throws.
        battery = transform.Find("BatteryBlock").gameObject;

    }

    // Update is called once per frame
    void Update()
    {

        if (timecount){
            time += Time.deltaTime;
            // The battery is destroyed half a second after the player enters the trigger.
            if (time >= 0.5f){
                Destroy(battery);
            }
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Player"){
            timecount = true;
        GetComponent<Animator>().SetBool("batteryfloat", true);
        }

    }

}
