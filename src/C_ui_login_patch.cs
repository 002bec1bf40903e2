/*
 * Runs the patch step of the login scene. The constructor creates a hidden progress bar under the
 * UI camera. CheckPatch shows it and asks PatchLoader to check for patches, using the path and
 * file name held by the LoginInfo object. The callbacks then start the download, update the slider
 * and label for each file, and on success hide the bar and move the parent to LoginProcess. A
 * failure at the check or at the end clears Unity's cache and shows the parent's patch-failed
 * popup.
 */
using UnityEngine;

public class C_ui_login_patch
{
	//-------------------------------------------------

	C_ui_login m_ui_login;
	GameObject mMainObj;
	UISlider mProgressBar;
	UILabel m_LoadingText;
	int mPatchIndex;
	
	//-------------------------------------------------
	
	public C_ui_login_patch(C_ui_login pParent)
	{
		m_ui_login = pParent;
		mMainObj = ObjLoader.Create("LoginScene/", "ui_patch_prog", Global.GetUICamera().transform);
		mProgressBar = mMainObj.GetComponent<UISlider>();
		// GameObject.Find only returns active objects, so the label is looked up before the bar is
		// deactivated below.
		m_LoadingText = GameObject.Find("ui_patch_text").GetComponent<UILabel>();
		mMainObj.SetActive(false);
	}
	
	public void CheckPatch()
	{
		mMainObj.SetActive(true);
		m_LoadingText.text = "Loading... ";
		LoginInfo tLoginInfo = GameObject.Find("LoginInfo").GetComponent<LoginInfo>();
		PatchLoader.ins.CheckPatch(tLoginInfo.Patch_Path() ,tLoginInfo.Patch_Text_FileName(), new PatchLoader.OnCheckPatch(_OnCheckPatch));
	}
	
	private void _OnCheckPatch(bool bRet)
	{
		// Starts at -1 so the first _OnPatchStart raises it to 0 and the label reads "(1/4)".
		mPatchIndex = -1;
		if (bRet)
		{
			m_LoadingText.text = "Download..";
			PatchLoader.ins.StartPatch(new PatchLoader.OnPatchStart(_OnPatchStart), new PatchLoader.OnPatching(_OnPatching), new PatchLoader.OnPatchEnd(_OnPatchEnd));
		}
		else
		{
			_PatchError();
		}
	}

	private void _OnPatchStart(string strFile)
	{
		mPatchIndex++;
		mProgressBar.sliderValue = 1.0f;
		m_LoadingText.text = "100% (" + (mPatchIndex + 1)+ "/" + 4 + ")";
	}
	
	private void _OnPatching(float fRate)
	{
		mProgressBar.sliderValue = fRate;
		// Example: fRate 0.456 with mPatchIndex 1 gives (int)45.6 = 45 and the label "45% (2/4)".
		m_LoadingText.text = (int)(100 * fRate) + "% (" + (mPatchIndex + 1)+ "/" + 4 + ")";
	}
	
	private void _OnPatchEnd(bool bRet)
	{
		if (bRet)
		{
			mMainObj.SetActive(false);
			m_ui_login.SetState(C_ui_login.eState.LoginProcess);
		}
		else
		{
			_PatchError();
		}
	}
	
	private void _PatchError()
	{
		// Unity's cache is cleared on every failure before the parent shows its popup.
		Caching.CleanCache();
		m_ui_login.Show_Popup_PatchFailed();
	}
	
	//-------------------------------------------------
	
	public void ___SetLoadingProgressBar(float _Rate)
	{
		// Only the upper bound is clamped, so a rate of 1.3 is drawn as 1.0.
		if(_Rate > 1.0f)
			_Rate = 1.0f;

		mProgressBar.gameObject.SetActive(true);
		mProgressBar.sliderValue = _Rate;		
	}
	
	//-------------------------------------------------

	public void Show_Loading(bool _Is)
	{
		if(_Is)
		{
			m_LoadingText.text = "Loading...";
			// Visibility is switched by moving the label between a UI layer and a non-rendered
			// layer, not by SetActive.
			ObjLoader.SetLayer_UI(m_LoadingText.gameObject);
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_LoadingText.gameObject);
			m_LoadingText.text = "Loading...";
		}
	}

}
