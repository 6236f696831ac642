/*
 * Runs one timed bonus pickup. On every enable it picks a value, sets the matching colour, label
 * and lifetime, and Update counts that lifetime down. When the time runs out, or when a PlayerBall
 * enters its trigger, it asks DogCatchBonusManager to remove the bonus; only the trigger path also
 * credits the score.
 */
using UnityEngine;

public class BonusHandler : MonoBehaviour 
{
    public int[] mi_bonusValueArray;
    public float mf_bonusTime;

    public bool mb_bonusAvailable;

    int mi_scoreValue;

    public SpriteRenderer msprite_alpha;
    public TextMesh mTextMesh_bonus;
    public ParticleSystem mpartSys_bonus;

    void OnEnable()
    {
        // Integer Random.Range excludes its upper bound, so only indexes 0 to 2 are drawn; the
        // array needs at least three entries.
        BonusCountDown(mi_bonusValueArray[Random.Range(0, 3)]);
    }

    void OnDisable()
    {
    }

    // Use this for initialization
    void Start() 
    {
	}
	
	// Update is called once per frame
	void Update() 
    {
        if (mb_bonusAvailable)
        {
            if (mf_bonusTime > 0)
            {
                mf_bonusTime -= Time.deltaTime;
            }
            else
            {
                mb_bonusAvailable = false;
                // RemoveBonus hides the manager's bonus object and restarts its random delay.
                DogCatchBonusManager.staticscript_bonusManager.RemoveBonus();
            }
        }
	}

    void BonusCountDown(int _value)
    {
        mi_scoreValue = _value;

        // Higher values last less time, for example 100 gives 15 seconds; a value outside these
        // four keeps the previous colour, label and time but still marks the bonus available.
        switch(_value)
        {
            case 25:
                msprite_alpha.color = Color.blue;
                mTextMesh_bonus.text = "25";
                mf_bonusTime = 40;
                break;

            case 50:
                msprite_alpha.color = Color.red;
                mTextMesh_bonus.text = "50";
                mf_bonusTime = 30;
                break;

            case 100:
                msprite_alpha.color = Color.green;
                mTextMesh_bonus.text = "100";
                mf_bonusTime = 15;
                break;

            case 500:
                msprite_alpha.color = Color.yellow;
                mTextMesh_bonus.text = "500";
                mf_bonusTime = 10;
                break;
        }
        mb_bonusAvailable = true;

    }

    void OnTriggerEnter(Collider _enterTrig)
    {
        if (_enterTrig.gameObject.tag == "PlayerBall")
        {
            mpartSys_bonus.transform.position = transform.position;
            mpartSys_bonus.Play();

            // Cleared first so Update does not call RemoveBonus a second time.
            mb_bonusAvailable = false;

            GameManagerDogCatch.staticscript_gameManagerDC.ScoreGot(mi_scoreValue);
            DogCatchBonusManager.staticscript_bonusManager.RemoveBonus();
        }
    }
}
