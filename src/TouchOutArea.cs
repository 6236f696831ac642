/*
 * Starts BallManager's out-of-area routine for the given side after a 0.15-second delay.
 */
using UnityEngine;

public class TouchOutArea : MonoBehaviour
{

    void Start()
    {
   
    }

    public void BallOut(string _side)
    {
        StartCoroutine(BallManager.staticscript_ballManager.BallOutArea(0.15f,_side));
        Debug.Log("TouchOut");
    }
}
