/*
 * Draws a GUI button that starts an asynchronous load of the scene named in SceneName.
 */
using UnityEngine;

public class Load_Scene : MonoBehaviour {
	public string SceneName = string.Empty;
	void OnGUI () 
	{
		if(Util.AutoButton_First("Go to Scene"))
		{
			Application.LoadLevelAsync(SceneName);
		}
	}
}
