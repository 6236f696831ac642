/*
 * Drifts the camera slowly around its starting spot during gameplay. Start builds six nearby
 * target points and has MakeDelay pick one at random every two seconds, and Update eases toward
 * the current target each frame.
 */
using UnityEngine;

public class FlaotingCamara : MonoBehaviour {

	private float StartPOSZ;
	private float StartposY;
	private int targetIndex;
	private float mftimer;
	 public Vector3[] RandomPOs= new Vector3[6];
	
	// Use this for initialization
	void Start ()
	{
		StartPOSZ=transform.position.z;
		StartposY=transform.position.y;
		RandomPOs[0]= new Vector3(transform.position.x,StartposY+0.5f,transform.position.z);
		RandomPOs[1] = new Vector3(transform.position.x,StartposY - 0.5f,transform.position.z);
		RandomPOs[2] = new Vector3(transform.position.x, transform.position.y, StartPOSZ + 0.5f);
		RandomPOs[3] = new Vector3(transform.position.x, transform.position.y, StartPOSZ - 0.5f);
		RandomPOs[4] = new Vector3(transform.position.x, StartposY -0.5f, StartPOSZ - 0.5f);
		RandomPOs[5] = new Vector3(transform.position.x,StartposY-0.5f,StartPOSZ+0.5f);
		InvokeRepeating("MakeDelay", 1f, 2f);
	}
	
	// Update is called once per frame
	void Update () {
		if (StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			return;
		}
		// At 60 fps each frame closes about 1/600 of the remaining gap, so the camera drifts
		// gently and never overshoots.
		transform.position=Vector3.Lerp(transform.position,RandomPOs[targetIndex],Time.deltaTime/10);
	}

	void MakeDelay(){
		if (StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			return;
		}
		targetIndex = Random.Range (0, RandomPOs.Length);
	}
}
