using UnityEngine;

public static class WriteBox
{
	static WriteBoxMono	mMono = null;

	/// <summary>
	/// The prefab is created once on first Show and reused; requires an object named "uiCamera".
	/// </summary>
	public static void Show (string strId, WriteBoxMono.OnClose pFunc, int nMaxCharLen)
	{
		if(mMono == null)
		{
			GameObject pUICam = GameObject.Find("uiCamera");
			GameObject pMono = ObjLoader.Create("UI_data/0_prefab/4_social/", "ui_socialMessage", pUICam.transform);
			
			Util.Initialize_text (pMono, "ui_socialMessage_txt_end",	eTEXT.eText_70000236);
			Util.Initialize_text (pMono, "ui_socialMessage_txt_send",	eTEXT.eText_70000235);
			
			mMono = pMono.AddComponent<WriteBoxMono>();
			
			ObjLoader.SetInvoke(pMono.transform, mMono.transform);
		}
		
		mMono.Show( strId, pFunc, nMaxCharLen);
	}
	
	public static void Hide()
	{
		if(mMono != null)
		{
			mMono.Hide();
		}
	}
	
	/// <summary>
	/// Hide only changes the render layer, so the box shows while it is not on the non-rendering layer.
	/// </summary>
	public static bool IsShowing()
	{
		if(mMono == null)
		{
			return false;
		}
		
		return mMono.gameObject.layer != ObjLoader.LAYER_NOT_RENDER;
	}
}
