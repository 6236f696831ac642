/*
 * Two static enum fields that scripts read and write without needing an instance.
 */
using UnityEngine;

public class StaticVariablesZenraro : MonoBehaviour 
{
	public static e_dogCatch_State enum_dogCatchState;
	public static e_dogCatch_Posi enum_dogCatchPosi;
}
