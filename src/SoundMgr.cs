using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Effect sounds, on the scene object "SoundMgr" (Global.Initialize finds it). The sounds are art, so
/// each play is recorded and logged; nothing plays while the effect volume is muted.
/// </summary>
public class SoundMgr : MonoBehaviour
{
	public List<eSoundEffType> m_Played = new List<eSoundEffType>();
	public eSoundEffType m_Loop = eSoundEffType.Max;

	public void PlayEff(eSoundEffType _Type)
	{
		if (NGUITools.soundVolume <= 0f)
			return;

		m_Played.Add(_Type);
		Util.Log("SoundMgr.PlayEff : " + _Type);
	}

	/// <summary>
	/// One looping effect at a time; a new loop replaces the previous one.
	/// </summary>
	public void PlayEff_Loop(eSoundEffType _Type)
	{
		if (NGUITools.soundVolume <= 0f)
			return;

		m_Loop = _Type;
		m_Played.Add(_Type);
		Util.Log("SoundMgr.PlayEff_Loop : " + _Type);
	}
}
