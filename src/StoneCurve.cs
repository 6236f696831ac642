/*
 * Moves this object from its position toward a target as t rises from 0 to 1, adding offsets
 * sampled from animation curves. This runs in LateUpdate while the game is in play. InitializeBall
 * picks the mode: "BALLINGAME" curves on x and y, "MISS" and any other type offset x only. Once t
 * passes 1, the flags and t reset and the stone is deactivated.
 */
using UnityEngine;

public class StoneCurve : MonoBehaviour 
{
		[SerializeField] private AnimationCurve[] mAnimationCurves;
	
		[SerializeField] private Transform mt_ball;

		// the start pos of the bullet
		private Vector3 mvStartPos;

		// end position of bullet
		private Vector3 mvEndPos;

		// stores current position of bullet
		private Vector3 mvBulletCamPos;

		private Vector3 mvTempPos;

		// current time of bullet motion
		private float mfTime = 0.0f;

		private float mfCurvetime = 0.0f;
		private float mfCurvetime1 = 0.0f;
		private float mfCurvetime2 = 0.0f;
		private float mfCurvetime3 = 0.0f;

		private float mfSpeed = 1.0f;
		private float mfSlowMotionFactor = 0.05f;
		private float mfMaxSlowMotion = 0.7f;

		public float mf_speedValue;
		public float mf_curveValueSpeed;

		public bool	 mb_ballOutpath;
		public bool	 mb_ballInCurve;
		public bool	 mb_ballAtDog;



		/// <summary>
		/// Must run before motion; it records the current position as the start and resets t to 0.
		/// </summary>
		public void InitializeBall(Vector3 _toPosi, string _ballType)
		{
			mt_ball = transform;
			mvEndPos = _toPosi;

			mvStartPos = gameObject.transform.position;
			mfTime = 0;
			if(_ballType == "BALLINGAME")
			{
				mb_ballOutpath = false;
				mb_ballInCurve = true;
				Debug.Log("Ball In Curve");
			}
			else if(_ballType == "MISS")
			{
				mb_ballOutpath = true;
				mb_ballInCurve = false;

			}
			else
			{
				mb_ballInCurve = false;
				mb_ballOutpath = false;
				mb_ballAtDog = true;
			}
		}


		// makes the cube move in a straight line
		private Vector3 LinearMove(Vector3 pStart, Vector3 pEnd,float pTime)
		{
			// Plain lerp with no clamp. With start (0,0,0), end (0,0,10) and t 0.5 it gives
			// (0,0,5).
			return pStart + ((pEnd - pStart) * pTime);
		}

		void LateUpdate()
		{
			// Motion and the timer pause outside GamePlay, resuming where they stopped.
			if (StaticVariables.mGameState != e_GAME_STATE.GamePlay)
				return;
			// The out path is checked first, then the curve, then the dog flag.
			if(mb_ballOutpath)
			{
				StoneHitCurve();
			}
			else if(mb_ballInCurve)
			{
				StoneInGameCurve();
			}
			else if (mb_ballAtDog)
			{
				StoneHitCurve();
			}
		}
		
		void StoneHitCurve()
		{
			if(mfTime <= 1f)
			{
				transform.position = LinearMove(mvStartPos,mvEndPos,mfTime);
								
				mvTempPos = mt_ball.position;

				// The offset is added after the position is reset from the lerp, so it does not
				// accumulate. With curve[0](0.5) = 1, the example point becomes (1,0,5).
				mvTempPos.x = mvTempPos.x + mAnimationCurves[0].Evaluate(mfTime);
				mt_ball.position = mvTempPos;

				// t grows by deltaTime times speed, so a speed of 0.5 takes about two seconds of
				// play.
				mfTime += Time.deltaTime * mf_speedValue;
			}
			else
			{
				ResetValues();
				StoneManager.staticscript_stoneManager.DeactivateStone();
			}
		}

		void StoneInGameCurve()
		{
			if(mfTime <= 1f)
			{
				transform.position = LinearMove(mvStartPos,mvEndPos,mfTime);
								
				mvTempPos = mt_ball.position;

				// From level 25 upward, y uses curve index 3 instead of 2, so the array needs at
				// least four curves.
				if(StaticVariables._iCurrentLevel>=25)
				{
					mvTempPos.x = mvTempPos.x + mAnimationCurves[1].Evaluate(mfTime);
					mvTempPos.y = mvTempPos.y + mAnimationCurves[3].Evaluate(mfTime);
				}
				else
				{
					mvTempPos.x = mvTempPos.x + mAnimationCurves[1].Evaluate(mfTime);
					mvTempPos.y = mvTempPos.y + mAnimationCurves[2].Evaluate(mfTime);
				}
				mt_ball.position = mvTempPos;

				mfTime += Time.deltaTime * mf_curveValueSpeed;
			}
			else
			{
				ResetValues();
				StoneManager.staticscript_stoneManager.DeactivateStone();
			}
		}

		/// <summary>
		/// Clears every mode flag so LateUpdate stops moving the stone, and zeroes t for the next
		/// InitializeBall.
		/// </summary>
		public void ResetValues()
		{
			Debug.Log("ResetCurve");
			mb_ballOutpath = false;
			mb_ballInCurve = false;
			mb_ballAtDog = false;
			mfTime = 0;
		}
}
