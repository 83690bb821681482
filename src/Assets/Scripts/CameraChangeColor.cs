/*
 * Fades the main camera background one gray level per frame, up to 202 while toWhite is set and
 * down to 36 while toBlack is set. Both flags are static: Start and Controller.Die begin a fade to
 * white, entering a tagged zone starts a fade, and leaving that zone stops the fade wherever it
 * is.
 */
using UnityEngine;

public class CameraChangeColor : MonoBehaviour
{
    
    public static bool toWhite, toBlack;
    public float color;

    // Start is called before the first frame update
    void Start()
    {

        toWhite = true;
        toBlack = false;

    }

    // Update is called once per frame
    void Update()
    {

        // Controller looks for exactly (202,202,202,0) or (36,36,36,0) here to recolor its battery
        // text, so the fade endpoints matter.
        GameObject.FindWithTag("MainCamera").GetComponent<Camera>().backgroundColor = new Color32((byte)color, (byte)color, (byte)color, 0);
 
        if (toWhite){
            if (color <= 202){
                color++;
                if (color >= 202){
                    toWhite = false;
                }
            }
        }

        if (toBlack){
            if (color >= 36){
                color--;
                if (color <= 36){
                    toBlack = false;
                }
            }

        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "CameraColorChangeToBlack"){

            toBlack = true;

        }

        if (col.gameObject.tag == "CameraColorChangeToWhite"){

            toWhite = true;

        }

    }
    
    void OnTriggerExit2D(Collider2D col)
    {

        if (col.gameObject.tag == "CameraColorChangeToBlack"){

            toBlack = false;

        }

        if (col.gameObject.tag == "CameraColorChangeToWhite"){

            toWhite = false;

        }

    }

}
