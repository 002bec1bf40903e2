/*
 * Receives the popup's button events by method name and forwards them to MsgBox.Close. OK passes
 * true, while cancel and close pass false. Close acts only for Close-style popups, and nothing
 * happens when the queue is empty.
 */
using UnityEngine;

public class MsgBox_Listener : MonoBehaviour 
{
	public void ui_systemPopup_bt_ok()
	{
		OnClose(true);
	}

	public void ui_systemPopup_bt_cancel()
	{
		OnClose(false);
	}

	public void ui_systemPopup_bt_close()
	{
		if(MsgBox.IsPopupStyleClose() == true)
			OnClose(false);
	}

	void OnClose(bool _IsOk)
	{
		// Queue.Dequeue inside Close throws on an empty queue, so an empty queue returns early.
		if(MsgBox.GetCount() <= 0)
		{
			return ;
		}
		
		MsgBox.Close(_IsOk);
			
	}
}
