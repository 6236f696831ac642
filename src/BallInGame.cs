/*
 * Drives one ball's physics and hands off to BallManager and DogCatchManager. Awake caches the
 * Rigidbody and copies four preset velocities and curve endpoints into lists, which
 * ThrowBallIntoGame and ThrowBallInGameCurve index. Each frame Update makes the body kinematic
 * outside GamePlay. Once the ball is touched, Update casts one forward ray and sends the hit
 * either to a curve move or to a throw back to the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallInGame : MonoBehaviour
{
    /// <summary>
    /// Maximum distance of the ray cast in Update; objects farther away are not detected.
    /// </summary>
    public float mf_rayLength;
    public Vector3[] mv_velocity;
    public Transform[] mt_curveEnd;

    [HideInInspector]
    public Rigidbody mrgb_ball;

    [HideInInspector]
    public bool mb_ballTouched, mb_CallDogPosi;

    Vector3 mv_ballOutPosi;

    List<Vector3> BallVelocity = new List<Vector3>();
    List<Transform> BallEndCurve = new List<Transform>();

    void OnEnable() { }

    void Awake()
    {
        mrgb_ball = gameObject.GetComponent<Rigidbody>();
        SetUpList();
    }

    /// <summary>
    /// Reads only indexes 0 to 3, so both inspector arrays need at least four entries or this
    /// throws during Awake.
    /// </summary>
    public void SetUpList()
    {
        BallVelocity.Add(mv_velocity[0]);
        BallVelocity.Add(mv_velocity[1]);
        BallVelocity.Add(mv_velocity[2]);
        BallVelocity.Add(mv_velocity[3]);

        BallEndCurve.Add(mt_curveEnd[0]);
        BallEndCurve.Add(mt_curveEnd[1]);
        BallEndCurve.Add(mt_curveEnd[2]);
        BallEndCurve.Add(mt_curveEnd[3]);
    }

    void Update()
    {
        // Each branch also checks the current flag, so isKinematic is written only when the game
        // state and the flag disagree.
        if (StaticVariables.mGameState != e_GAME_STATE.GamePlay && mrgb_ball && !mrgb_ball.isKinematic)
        {
            mrgb_ball.isKinematic = true;
        }
        else if (StaticVariables.mGameState == e_GAME_STATE.GamePlay && mrgb_ball && mrgb_ball.isKinematic)
        {
            mrgb_ball.isKinematic = false;
        }

        // we need to hit ball first then dog will come. it is comming when ball get to certain point.
        if (Input.GetKey(KeyCode.S))
        {
            mb_ballTouched = true;
        }

        RaycastHit hit;

        // The ray starts at the ball and points along world +Z whatever the ball's rotation.
        if (mb_ballTouched &&
            Physics.Raycast(transform.position, Vector3.forward, out hit, mf_rayLength) && //forward
            !mb_CallDogPosi
        )
        {
            mb_CallDogPosi = true;
            Debug.Log("RayCast Hit in: " + hit.transform.name);

            // If the ball is out, it curves towards the hit object; otherwise the dog catcher gets
            // the hit object's name, the ball is stopped and thrown to the player at that point.
            if (BallManager.staticscript_ballManager.mb_ballOut)
            {
                mv_ballOutPosi = hit.transform.position;
                BallManager.staticscript_ballManager.BallCurveMovement(mv_ballOutPosi);
            }
            else
            {
                DogCatchManager.staticscript_dogCatch.BallPosition(hit.transform.name);
                mrgb_ball.velocity = Vector3.zero;
                BallManager.staticscript_ballManager.BallThrowToPlayer(hit.transform.position);
            }
        }
    }

    /// <summary>
    /// Run through StartCoroutine: it activates the ball at once, waits _delay seconds, then curves
    /// towards endpoint _index.
    /// </summary>
    public IEnumerator BallCallDelay(float _delay, int _index)
    {
        BallManager.staticscript_ballManager.ActivateBall();
        yield return new WaitForSeconds(_delay);
        ThrowBallInGameCurve(_index);
    }

    public void ZeroVelocity()
    {
        mrgb_ball.velocity = Vector3.zero;
    }

    /// <summary>
    /// index must be 0 to 3; gravity is turned on and the preset velocity replaces any current
    /// motion.
    /// </summary>
    public void ThrowBallIntoGame(int index)
    {
        mrgb_ball.useGravity = true;
        mrgb_ball.velocity = Vector3.zero;
        mrgb_ball.velocity = BallVelocity[index];
    }

    public void ThrowBallInGameCurve(int index)
    {
        BallManager.staticscript_ballManager.BallCurveToPlayer(BallEndCurve[index].position);
    }
}
