using UnityEngine;

public class ShowOnHangarContinue : MonoBehaviour
{
	public void Init()
	{
		gameObject.SetActive(true);
	}
}
