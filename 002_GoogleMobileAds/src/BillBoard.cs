using UnityEngine;

/// <summary>
/// Needs a camera tagged MainCamera, or Camera.main is null.
/// </summary>
public class BillBoard : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt (Camera.main.transform);//hace que el objeto siempre mire a camara
	}
}
