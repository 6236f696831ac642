/*
 * Moves the fish back and forth between a random point from _playerMovePointArray and its starting
 * position. Update runs MovePlayerTowardsPoint each frame, which either waits out an idle pause or
 * turns and swims toward the current target; on arrival it reverses direction and rerolls the
 * movement ID through SelectMovementID, which also replays the Idle swim animation.
 */
using UnityEngine;

public class Behaviour_AiFish : MonoBehaviour 
{
	private Transform mt_player;
	private float _distFromPlayer;
	private float _anglePlayer;
	
	public float _lookSpeed;
	public float _followSpeed;
	
	public float _disToCheckForMovement = 40f;
	public GameObject[] _playerMovePointArray;
    
    public Animation mAnimation;
    public AnimationClip animClip_swim;
    public AnimationClip animClip_attack;
	
	private Transform _playerMovePoint;
	
	private Vector3 m_OriginalPos;
	
	private Vector3 m_walkMovePos;
	
	private float timerForIdleTime;
	private bool isWalkBackToStartPos;
	private bool isAlert;
	int mi_CharacterMovementID = -1;
	
	private bool mb_OriginalTurnAwayFromPlayer;
	
	/// <summary>
	/// The inspector follow speed, kept from Start because _followSpeed is zeroed there and later
	/// rebuilt from this value.
	/// </summary>
	private float mf_OriginalFollowSpeed;
	
	public bool mb_TurnAwayFromPlayer;
	
    private eCHARACTER_BEHAVIOUR enum_fishState;
    public enum eCHARACTER_BEHAVIOUR
    {
        Idle,
        FastSwim,
        Attack,
        Alert
    }
	
	// Use this for initialization
	void Start () 
	{
		mb_OriginalTurnAwayFromPlayer = mb_TurnAwayFromPlayer;
		
		mf_OriginalFollowSpeed = _followSpeed;
		m_OriginalPos = transform.position;
		_followSpeed = 0f;
        AnimationControl(eCHARACTER_BEHAVIOUR.Idle);
	}
	
	// Update is called once per frame
	void Update () 
	{
		MovePlayerTowardsPoint();
	}
	
	void MovePlayerTowardsPoint()
	{
		if(mi_CharacterMovementID == -1)
		{
			SelectMovementID();
		}
		
		if(mi_CharacterMovementID == 0)
		{
			timerForIdleTime -= Time.deltaTime;
			if(timerForIdleTime <= 0)
			{
				SelectMovementID();
			}
			return;
		}
		
		
		if(_playerMovePoint == null && isWalkBackToStartPos == false)
		{
			// A point is drawn only when there is none and the fish is heading outward, so the
			// target stays fixed until it is reached.
			int randomMove = Random.Range(0, _playerMovePointArray.Length);
		
			_playerMovePoint = _playerMovePointArray[randomMove].transform;
			m_walkMovePos = _playerMovePoint.position;
		}
		else if(isWalkBackToStartPos == true)
		{
			m_walkMovePos = m_OriginalPos;
		}
		
		// Swimming runs at one eighth of the stored speed; for example, 16 becomes 2 units per
		// second.
		_followSpeed = mf_OriginalFollowSpeed / 8;
		
		Vector3 posToLookAt = m_walkMovePos - transform.position;
		Quaternion targetRot = Quaternion.LookRotation(posToLookAt);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime * _lookSpeed);
		
		// Movement is along the fish's own forward axis, so it curves toward the target as the
		// rotation catches up.
		transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
		
		_distFromPlayer = (m_walkMovePos - transform.position).magnitude;
		// Within 3 units the leg ends: the next leg heads the other way, and a fresh movement ID
		// may start a pause first.
		if(_distFromPlayer <= 3f)
		{
			
			_playerMovePoint = null;
			isWalkBackToStartPos = !isWalkBackToStartPos;
			SelectMovementID();
		}
    }
	
	void SelectMovementID()
	{
		// Integer Random.Range excludes the upper bound, so 0, 1 and 2 are equally likely, giving
		// a one-in-three chance of pausing.
		mi_CharacterMovementID = Random.Range(0,3);
		// A pause holds the fish still for two seconds.
		timerForIdleTime = 2f;
		AnimationControl(eCHARACTER_BEHAVIOUR.Idle);
	}
	
	public void AnimationControl(eCHARACTER_BEHAVIOUR changeState)
    {
        if (mAnimation == null)
        {
            return;
        }
	
        string animState = string.Empty;
        float animSpeed = 1f;
		
		enum_fishState = changeState;

        switch (changeState)
        {
            case eCHARACTER_BEHAVIOUR.Idle:
                animSpeed = Random.Range(0.75f, 1.15f);
			
                    animState = animClip_swim.name;
                break;
            case eCHARACTER_BEHAVIOUR.FastSwim:
                    animState = animClip_swim.name;
			
                animSpeed = 2f;
                break;
			case eCHARACTER_BEHAVIOUR.Attack:
				animState = animClip_attack.name;
				break;
        }
        if(mAnimation) // Cross fade into the new animation of the selected state
		{
	        mAnimation.CrossFade(animState);
	        mAnimation[animState].speed = animSpeed;
		}// End of if()
    }
}
