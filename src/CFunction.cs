/*
 * Billboard keeps an object turned toward the main camera, and CheckWordMgr tests for and strips
 * characters that fail a word-character pattern.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class Billboard : MonoBehaviour
{
	GameObject m_Camera;

    void Start()
    {
        m_Camera = GameObject.FindGameObjectWithTag("MainCamera");

		transform.localEulerAngles = new Vector3( 90, 0, 0 );
    }

    void LateUpdate()
    {
		if (null == transform)
			return;
        // Sets the object's forward axis to the reverse of the camera's forward and its up to the
        // camera's up, so it stays parallel to the view plane.
        transform.LookAt( transform.position + m_Camera.transform.rotation * -Vector3.forward, m_Camera.transform.rotation * Vector3.up);
    }
}


public static class CheckWordMgr
{
	public static bool Is_Special(string _str)
	{
		// [^\w\\] matches any character that is neither a letter, digit or underscore nor a
		// backslash, so "ab c!" matches and becomes "abc".
		return Regex.IsMatch(_str, @"[^\w\\]");
	}

	public static string Delete_Special(string _str)
	{
		return Regex.Replace(_str, @"[^\w\\]", string.Empty);
	}
}
