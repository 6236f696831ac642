/*
 * Drives a thrown stone. It freezes the rigidbody outside gameplay, and once a swipe has marked it
 * touched it casts a forward ray each frame. On the first hit it either tells DogCatchManager
 * which object was hit and has StoneManager throw the stone to that position, or, when
 * StoneManager reports the ball is out, hands the hit position to StoneManager's curve movement.
 * The remaining methods set velocities to throw the stone in, stop it or rebound it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class StoneInGame : MonoBehaviour
{
    #region Public Variables
    public float mf_rayLength;
    public Vector3[] mv_velocity;
    public Transform[] mt_curveEnd;
    [HideInInspector]
    public Rigidbody mrgb_stone;
    [HideInInspector]
    public bool mb_ballTouched; //to know the ball is touched

    [HideInInspector]
    public bool mb_CallDogPosi;

    #endregion

    #region Private Variables
    private Vector3 mv_ballOutPosi;

    private List<Vector3> BallVelocity = new List<Vector3>();
    private List<Transform> BallEndCurve = new List<Transform>();
    #endregion

    #region Unity Functions
    void OnEnable()
    {

    }

    void Start()
    {
        mrgb_stone = gameObject.GetComponent<Rigidbody>();
        SetUpList();
    }

    /// <summary>
    /// Copies the first four entries of mv_velocity and mt_curveEnd, so both arrays need at least
    /// four elements; calling it again appends a second set after the first.
    /// </summary>
    public void SetUpList()
    {
        for (int i = 0; i < 4; i++)
        {
            BallVelocity.Add(mv_velocity[i]);
        }
        for (int i = 0; i < 4; i++)
        {
            BallEndCurve.Add(mt_curveEnd[i]);
        }
    }
    void Update()
    {

        if (StaticVariables.mGameState != e_GAME_STATE.GamePlay)                        //check the GAME STATE
        {
            // Toggling isKinematic pauses the stone's physics outside GamePlay and restores it on
            // return, writing only when the flag has to change.
            if (mrgb_stone) { if (!mrgb_stone.isKinematic) { mrgb_stone.isKinematic = true; } }
        }
        else if ((StaticVariables.mGameState == e_GAME_STATE.GamePlay) && mrgb_stone)
        { if (mrgb_stone.isKinematic) { mrgb_stone.isKinematic = false; }}

        //-------------------------------------------Collision Detection---------------------------------------------------//
        RaycastHit _hitInfo;

        if (mb_ballTouched == true) 
        {
            if (Physics.Raycast(transform.position, transform.forward, out _hitInfo, mf_rayLength))
            {
                // mb_CallDogPosi latches after the first hit, so later frames that keep hitting do
                // nothing; nothing in this class clears it.
                if (!mb_CallDogPosi)
                {
                    mb_CallDogPosi = true;
                    Debug.Log("Stone RayCast: " + _hitInfo.transform.name);
                    if (!StoneManager.staticscript_stoneManager.mb_ballOut)
                    {
                        DogCatchManager.staticscript_dogCatch.BallPosition(_hitInfo.transform.name);         //finding character
                        mrgb_stone.velocity = Vector3.zero;
                        StoneManager.staticscript_stoneManager.BallThrowToPlayer(_hitInfo.transform.position);
                    }
                    else
                    {
                        mv_ballOutPosi = _hitInfo.transform.position;
                        StoneManager.staticscript_stoneManager.BallCurveMovement(mv_ballOutPosi);
                    }
                }


            }
        }

    }
    #endregion
    #region Private Functions
    public IEnumerator BallCallDelay(float _delay, int _index)
    {
        StoneManager.staticscript_stoneManager.ActivateBall();
        // ActivateBall runs at once, and the curve throw waits for the delay.
        yield return new WaitForSeconds(_delay);
        ThrowStoneInGameCurve(_index);


    }
    public void ZeroVelocity()
    {
        mrgb_stone.velocity = Vector3.zero;
    }
    public void ThrowBallIntoGame(int index)
    {
        mrgb_stone.useGravity = true;
        mrgb_stone.velocity = Vector3.zero;
        mrgb_stone.velocity = BallVelocity[index];
    }
    void ThrowStoneInGameCurve(int index)
    {
            StoneManager.staticscript_stoneManager.BallCurveToPlayer(BallEndCurve[index].position);
    }
    public void StoneRebound()
    {
        mrgb_stone.velocity = Vector3.zero;
        // Sends the stone backwards along its own facing at speed 10, replacing any earlier
        // velocity.
        mrgb_stone.velocity = -transform.forward * 10;
    }
    #endregion
}
