using UnityEngine;

public class AiCAr_Behaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Car movement is stopped outside GamePlay and resumed inside, so it pauses with the game.
		if(StaticVariables.mGameState!=e_GAME_STATE.GamePlay)
		{
			gameObject.GetComponent<hoMove>().Stop();
		}else
		{
			gameObject.GetComponent<hoMove>().Resume();
		}
	
	}
}
