using UnityEngine;

public class CheckChildrenEaten : MonoBehaviour
{
	
	public GameObject[] mg_childrenArray;

	void Start ()
	{
		mg_childrenArray = new GameObject[transform.childCount];
		
		int i = 0;
		foreach(Transform child in transform)
		{
			mg_childrenArray[i] = child.gameObject;
			i++;
		}// End of foreach()
	}// End of Start()
	
	public void CheckIfEmpty()
	{
		
		int n=0;
		for(int i = 0; i < mg_childrenArray.Length; i++)
		{
			// Destroyed Unity objects compare equal to null, so eaten children count as gone.
			if(mg_childrenArray[i] != null)
			{
				n++;
			}// End of if()
		}// End of for()
		
		if(n == 0)
		{
			// The map is told before Destroy, which only takes effect after this frame.
			if(MapHandler.Instance)
			{
				MapHandler.Instance.CheckForDestroyedObjects(gameObject);
			}// End of if()
			Destroy(gameObject);
		}
	}// End of CheckIfEmpty()
}
