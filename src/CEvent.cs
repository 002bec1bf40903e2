/*
 * Components that each do one thing once: cross-fade an animation, load a scene, spawn a prefab or
 * destroy their own object. AfterDelay owns the timer and the done flag. Its Update fires execute
 * when the left mouse button is held, if m_MouseClickToEvent is set, or else once the delay has
 * run out. Each subclass only supplies execute, which reads its target from m_ID. ReStart clears
 * the timer and the flag so the action can fire again.
 */
using UnityEngine;
using System;

public abstract class AfterDelay : MonoBehaviour
{
    protected float m_Current = 0;
    protected bool m_DidIt = false;
    /// <summary>
    /// -1 switches the timer off, leaving only the mouse trigger.
    /// </summary>
    public float m_Delay = -1;
    public string m_ID;
    /// <summary>
    /// Time multiplier: with m_Delay 2 and m_Speed 2 the action fires after about one second.
    /// </summary>
    public float m_Speed = 1;
    public bool m_MouseClickToEvent = false;

	// Use this for initialization
	protected virtual void Start()
	{
        // Only logs; the component keeps running with a null ID.
        if( m_ID == null )
        {
            string doClass = this.GetType().ToString();
            Util.LogError( doClass + " ID is Null" );

            return;
        }
	}

    public void ReStart()
    {
        m_Current = 0;
        m_DidIt = false;
    }

	void UpdateForDelay()
	{
		if (m_Delay == -1)
			return;

		// Tested before time is added, so execute runs on the Update after m_Current reaches
		// m_Delay, and m_Delay 0 fires on the first frame.
		if (m_Current >= m_Delay)
		{
			execute();
            m_DidIt = true;
		}
		else
		{
			m_Current += m_Speed * Time.deltaTime;
		}
	}

	// Update is called once per frame
    protected virtual void Update()
	{
        if (m_DidIt) return;

		if (m_MouseClickToEvent && Input.GetMouseButton(0))
		{
            execute();
            m_DidIt = true;
        }

		UpdateForDelay();
	}

    protected abstract void execute();
}

public class ChangeAnimation : AfterDelay
{
	// Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

	protected override void execute()
	{
        if (m_ID.Equals(string.Empty))
        {
            return;
        }

        ByName(m_ID);
	}

	public void ByClip(AnimationClip _Clip)
	{
		animation.CrossFade(_Clip.name);
	}

	public void ByName(string str)
	{
        animation.CrossFade(str);
	}

	public void ByIndex(int _index)
	{
		int loopIndex = 0;
		// Counts states in the order the Animation component enumerates them; an index past the
		// end changes nothing.
		foreach (AnimationState state in animation)
		{
			if (loopIndex == _index)
			{
				gameObject.animation.CrossFade (state.clip.name);
				break;
			}

			++loopIndex;
		}
	}
}

class ChangeScene : AfterDelay
{
    public bool m_LoadAsync = false;

    protected override void execute()
    {
        if (m_LoadAsync)
        {
            Application.LoadLevelAsync(m_ID);
        }
        else
        {
            Application.LoadLevel(m_ID);
        }
    }
}

class CreatePrefab : AfterDelay
{
    public GameObject m_Parent = null;
	protected override void execute()
	{
		UnityEngine.Object obj = ObjLoader.LoadResource(m_ID);

        GameObject rObj = (GameObject)Instantiate(obj, new Vector3(0, 0, 0), Quaternion.identity);

        // The object was spawned at the origin with no rotation, so this translation puts it at
        // this component's world position.
        rObj.transform.Translate(transform.position);

		rObj.name = "MadeBy_CreatePreFab_Script";

        if(null != m_Parent)
        {
            rObj.transform.parent = m_Parent.transform;
        }
	}
}

public class DestroyMySelf : AfterDelay
{
	protected override void execute()
	{
        ObjLoader.Destroy(gameObject);
	}
}
