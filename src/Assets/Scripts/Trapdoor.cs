/*
 * Each frame, turns this object to -90 degrees about z while any object tagged USB or Bird exists,
 * and back to 0 once both are gone.
 */
using UnityEngine;

public class Trapdoor : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        if(GameObject.FindWithTag("USB") == null)
        {
            transform.rotation = Quaternion.Euler(0,0,0);
            if(GameObject.FindWithTag("Bird") == null)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }

        }

        // These checks come after the reset, so either tag being present wins within the same
        // frame.
        if (GameObject.FindWithTag("USB") != null)
        {
            transform.rotation = Quaternion.Euler(0, 0, -90);
        }
        
        if (GameObject.FindWithTag("Bird") != null)
        {
            transform.rotation = Quaternion.Euler(0, 0, -90);
        }

    }
}
