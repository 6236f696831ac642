/*
 * Schedules a single bonus object on a random timer. Update counts mf_timerBonus down while no
 * bonus is out, then PlaceBonus moves the object to a preset position and shows it. RemoveBonus
 * hides it, moves it back and draws a new delay.
 */
using UnityEngine;

public class DogCatchBonusManager : MonoBehaviour 
{
    public static DogCatchBonusManager staticscript_bonusManager;

    public Transform[] mt_posiArray;
    public GameObject mg_bonus;

    public bool mb_bonus;
    /// <summary>
    /// Delay before the first bonus; later delays come from BonusTime.
    /// </summary>
    public float mf_timerBonus = 5;

    Vector3 mv_InitialPosition;

    void OnEnable()
    {
        // The first enabled instance becomes the shared handle, but OnDisable clears it whichever
        // instance is disabled.
        if (!staticscript_bonusManager)
        {
            staticscript_bonusManager = this;
        } 
    }

    void OnDisable()
    {
        if (staticscript_bonusManager)
        {
            staticscript_bonusManager = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Kept so RemoveBonus can return the object to where it started.
        mv_InitialPosition = mg_bonus.transform.position;
    }
	
	// Update is called once per frame
	void Update() 
    {
        if (!mb_bonus)
        {
            if (mf_timerBonus > 0)
            {
                mf_timerBonus -= Time.deltaTime;
            }
            else
            {
                mb_bonus = true;
                PlaceBonus();
            }
        }
	}

    public void BonusTime()
    {
        // Integer Random.Range gives whole seconds from 5 to 29.
        mf_timerBonus = Random.Range(5, 30);
        mb_bonus = false;
    }

    public void PlaceBonus()
    {
        // Index runs from 0 to 10, so mt_posiArray needs at least eleven entries.
        mg_bonus.transform.position = mt_posiArray[Random.Range(0, 11)].position;
        mg_bonus.SetActive(true);
    }

    public void RemoveBonus()
    {
        mg_bonus.SetActive(false);
        mg_bonus.transform.position = mv_InitialPosition;
        BonusTime();
    }
}
