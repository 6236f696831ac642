/*
 * Component that only stores an e_INSTrigger value set in the Inspector.
 */
using UnityEngine;

public class InstructionTrigger : MonoBehaviour
{
	public e_INSTrigger mTrigger;
}
