/*
 * Reads the first touch each frame during gameplay and treats a finger that has moved at least 3
 * pixels from where it began as a swipe. On a swipe, the finger's screen position can flag the
 * ball as out at the left, right or top edge through BallManager. A ray from the camera through
 * the finger marks a hit PlayerBall or StoneBall rigidbody as touched and turns off its gravity,
 * and a trail object follows the finger.
 */
using UnityEngine;
public class SwipeInputManager : MonoBehaviour
{

    #region Variables declaration
    public Vector2 mv_startTouch;                           //Input variable
    public Vector2 mv_endTouch;                             //Input variable
    public TrailRenderer mtrailRend_fingerTrail;              //Trail renderer attached with finger
    public float _touchRaydistance;

    public bool mb_swipe;                                  //To identify whether the input is swipe
    bool isTouched;

    private Rigidbody rgb_ball;
    public float mf_ballVelocity;
    private float mf_leftExtreme;
    private float mf_rightExtreme;
    private float mf_upExtreme;
    #endregion


    #region Unity Fuctions
    void Start()
    {
        Input.multiTouchEnabled = true;
    }
    /// <summary>
    /// Touches are read in Update, once a frame, so no touch phase falls between physics steps.
    /// </summary>
    void Update()
    {
        if (StaticVariables.mGameState != e_GAME_STATE.GamePlay) 
        {
            isTouched = false;
            return;
        }
        if (Input.touchCount > 0)                           //To check whether there is atleast one touch
        {
            // Only touch 0 is examined; other fingers are ignored even though multitouch is
            // enabled.
            switch (Input.GetTouch(0).phase)                // switch case to identify the touch status
            {
                //1.For Touch Start..................................................
                case TouchPhase.Began:

                    // Began only records the start point; the swipe test runs on Moved and Ended
                    // against it.
                    mv_startTouch = Input.GetTouch(0).position;
                    break;

                    //2.For Touch Move...................................................
                case TouchPhase.Moved:

                    mv_endTouch = Input.GetTouch(0).position;
                    CheckTouchPosition(Input.GetTouch(0));
                    break;

                    //3.For Touch End....................................................
                case TouchPhase.Ended:

                    mv_endTouch = Input.GetTouch(0).position;
                    CheckTouchPosition(Input.GetTouch(0));
                    break;
                case TouchPhase.Stationary:
                    break;
                default:
                    Debug.Log("Input Default");
                    break;
            }
        }
    }

    #endregion

    #region Private Fuctions
    /// <summary>
    /// Works from mv_startTouch and mv_endTouch rather than _touch. A move from (100,100) to
    /// (102,102) is about 2.8 apart and clears mb_swipe, while (100,100) to (103,100) counts as a
    /// swipe.
    /// </summary>
    public void CheckTouchPosition(Touch _touch)
    {

        //Swipe Input
        if (Vector2.Distance(mv_startTouch, mv_endTouch) >= 3)
        {
            SwipeTouch();
        }
        else
        {
            mb_swipe = false;
        }

    }
    //Perform Swipe input
    public void SwipeTouch()
    {
        mb_swipe = true;
        isTouched = false;
        // Moved fires on every frame the finger travels, so the raycast and trail update repeat on
        // each of those frames.
        TouchRayCast(Input.GetTouch(0));
        TrailEffect(Input.GetTouch(0));

    }
    public void TapTouch()
    {

    }
    public void TapAndHold()
    {

    }
    //Display Trail Effect
    public void TrailEffect(Touch _touch)
    {
        // The trail sits under the finger, five units in front of the camera.
        mtrailRend_fingerTrail.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(_touch.position.x, _touch.position.y, 5f));
    }
    //Finding players
    public void TouchRayCast(Touch _touch)
    {
        Ray _ray = Camera.main.ScreenPointToRay(_touch.position);
        // The edge check runs before the raycast and whether or not the ray hits anything.
        CheckFingerPosition(_touch.position);
        RaycastHit _touchedGO;
        if (Physics.Raycast(_ray, out _touchedGO, _touchRaydistance))
        {

            // Both branches need a rigidbody and mb_swipe, and the tag picks the component. An
            // object tagged PlayerBall must carry BallInGame and BallCurve, and one tagged
            // StoneBall must carry StoneInGame.
            if ((_touchedGO.transform.gameObject.GetComponent<Rigidbody>() != null) && (mb_swipe) && (_touchedGO.transform.gameObject.tag == "PlayerBall"))
            {
                // A ball already marked touched is left alone, so later Moved frames over it do
                // not reset its curve or gravity again.
                if (_touchedGO.transform.gameObject.GetComponent<BallInGame>().mb_ballTouched)
                    return;
                
                _touchedGO.transform.gameObject.GetComponent<BallCurve>().mb_ballInCurve=false;
                _touchedGO.transform.gameObject.GetComponent<BallInGame>().mb_ballTouched = true;
                rgb_ball = _touchedGO.transform.gameObject.GetComponent<Rigidbody>();
                rgb_ball.useGravity = false;
                if(!BallManager.staticscript_ballManager.mb_ballOut)
                {
                }else
                {
                    BallGoOutControl();
                }
            }
            else if ((_touchedGO.transform.gameObject.GetComponent<Rigidbody>() != null) && (mb_swipe) && (_touchedGO.transform.gameObject.tag == "StoneBall"))
            {
                 _touchedGO.transform.gameObject.GetComponent<StoneInGame>().mb_ballTouched=true;
                rgb_ball = _touchedGO.transform.gameObject.GetComponent<Rigidbody>();
                rgb_ball.useGravity = false;
            }
        }
    }
    public void BallGoOutControl()
    {
       
        
    }
    public void CheckFingerPosition(Vector2 _input)
    {
        // The edges are recomputed from the current screen size on each call. On a 1080×1920
        // screen the left zone is x < 135, the right zone is x > 945 and the top zone is y > 1280,
        // since touch y grows upward.
        mf_leftExtreme = Screen.width / 8f;
        mf_rightExtreme = Screen.width - (Screen.width / 8f);
        mf_upExtreme = Screen.height/1.5f;

        // Left is tested first, then right, then up, so a corner touch counts as a side. Each
        // branch starts BallOutArea only while mb_ballOut is false, giving one out event per trip
        // to an edge.
        if (_input.x < mf_leftExtreme)
        {
            if(!BallManager.staticscript_ballManager.mb_ballOut)
            {
            BallManager.staticscript_ballManager.mb_ballOut=true;
            StartCoroutine(BallManager.staticscript_ballManager.BallOutArea(0,"Left"));
            }
        }
        else if (_input.x > mf_rightExtreme)
        {
             if(!BallManager.staticscript_ballManager.mb_ballOut)
            {
            BallManager.staticscript_ballManager.mb_ballOut=true;
            StartCoroutine(BallManager.staticscript_ballManager.BallOutArea(0,"Right"));
            }
        }else if(_input.y>mf_upExtreme)
        {
            if(!BallManager.staticscript_ballManager.mb_ballOut)
            {
            BallManager.staticscript_ballManager.mb_ballOut=true;
            StartCoroutine(BallManager.staticscript_ballManager.BallOutArea(0,"Up"));
            }
        }else{
            // A touch in the central area clears mb_ballOut, which re-arms the edge checks for the
            // next time the finger reaches an edge.
            BallManager.staticscript_ballManager.mb_ballOut=false;
        } 
    }
    #endregion
}
