/*
 * Wraps the scene's tutorial talk window: Init looks up its parts by name, SetPos moves the text
 * block to one of two marker positions, and the Show methods toggle rendering of the window and
 * the next button.
 */
using UnityEngine;
/// <summary>
/// UI 튜토리얼 말하기 창
/// 
/// 설명 : 직원 입장에서 발언하는 내용을 띄워주는 창
/// </summary>
public class UI_TutorialTalkWindow
{
    public enum ePos
    {
        eTop,
        eBottom
    }

    public Transform m_Root;
    private Transform m_TextObj;
    private UILabel m_LabelDesc;

    private GameObject m_NextBtn;

    private Vector3 m_vTopPos;
    private Vector3 m_vBottomPos;

    public void Init()
    {
        m_Root = GameObject.Find("ui_tutorialText").transform;

        m_TextObj = Util.FindChild(m_Root, "ui_tutorialText_obj");
        // The first UILabel under the root is taken as the message label, so label order in the
        // hierarchy matters.
        m_LabelDesc = m_Root.GetComponentInChildren<UILabel>();

        // Top and bottom positions are read from marker children once; SetPos uses these cached
        // local positions.
        m_vTopPos = Util.FindChild(m_Root, "ui_tutorialText_top").transform.localPosition;
        m_vBottomPos = Util.FindChild(m_Root, "ui_tutorialText_under").transform.localPosition;

        m_NextBtn = Util.FindChild(m_Root.gameObject, "ui_tutorialText_bt_next");
    }

    /// <summary>
    /// Drops the references only; nothing is hidden or destroyed.
    /// </summary>
    public void Clear()
    {
        m_Root = null;
        m_TextObj = null;
        m_LabelDesc = null;

        m_NextBtn = null;
    }

    public void SetPos(ePos _pos)
    {
        switch (_pos)
        {
            case ePos.eTop:
                m_TextObj.localPosition = m_vTopPos;
                break;

            case ePos.eBottom:
                m_TextObj.localPosition = m_vBottomPos;
                break;
        }
    }

    public void SetTalkMessage(string _message)
    {
        m_LabelDesc.text = _message;
    }

    public void ShowTalkLabel(bool _IsShow)
    {
        if (_IsShow)
        {
            ObjLoader.SetLayer_UI(m_Root.gameObject);
            // Showing also replays the window's appear animation.
            m_Root.animation.Play("ui_tutorialText");
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_Root.gameObject);
        }
    }

    public void ShowNextBtn(bool _IsShow)
    {
        if (_IsShow)
        {
            ObjLoader.SetLayer_UI(m_NextBtn);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_NextBtn);
        }
    }
}
