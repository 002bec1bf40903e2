/*
 * Loading-screen test driving the slider on the "Bar" object. Update steps sliderValue up by 0.05
 * each frame and wraps it to 0. StartLoad, run as a coroutine, loads a scene asynchronously and
 * copies the load progress into the slider each frame. IsLoadGame lets StartLoad begin a load only
 * once.
 */
using UnityEngine;
using System.Collections;

public class LOADING_TEST : MonoBehaviour {
	UISlider m_Progress;
	
	
	// Use this for initialization
	void Start () {
		m_Progress = GameObject.Find("Bar").GetComponent<UISlider>();
	}

	AsyncOperation async = null;
	bool IsLoadGame = false;
   	public IEnumerator StartLoad(string strSceneName)
    {		
		Util.Log("Start");
		// Later calls after the first return at once without loading.
		if(IsLoadGame == false)
		{
			IsLoadGame = true;
         	AsyncOperation async = Application.LoadLevelAsync(strSceneName);
			while (!async.isDone)
			{
				float p = async.progress * 100;
				int pRounded = Mathf.RoundToInt(p);

				m_Progress.sliderValue = async.progress;

				Util.Log("Percent=" + async.progress);
            	yield return true;
        	}
		}
    }
	
	float _fV=0;
	// Update is called once per frame
	void Update () 
	{
		_fV+= 0.05f;
		// After 21 frames _fV is about 1.05, so it resets to 0 and the bar restarts.
		if(_fV > 1f)
		{
			_fV = 0f;
		}
		
		m_Progress.sliderValue = _fV;

	}
}
