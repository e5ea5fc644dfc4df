// Stand-in for the NGUI widgets, which no registry serves: only the members the game's scripts
// call. There is no sound device here, so a played sound is printed.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int depth;
	public float alpha = 1f;

	public GameObject cachedGameObject
	{
		get { return gameObject; }
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;
	public static GameObject hoveredObject;
}

public class UIPlaySound : MonoBehaviour
{
	public void Play()
	{
		Debug.Log("Sound played: " + gameObject.name);
	}
}
