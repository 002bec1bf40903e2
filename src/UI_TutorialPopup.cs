/*
 * Completion popup of the tutorial: Open instantiates the prefab under parent, sets its title and
 * OK texts and wires the OK button to invokeTarget's ui_tutorialPopup_bt_ok; Clear hides it and
 * drops the references.
 */
using UnityEngine;

public class UI_TutorialPopup
{
    private GameObject m_Root;

    private UILabel m_LB;

	public void Open(Transform parent, Transform invokeTarget)
	{
        m_Root = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_tutorialPopup", parent);

        m_LB = Util.FindChild(m_Root, "ui_tutorialPopup_txt_data").GetComponent<UILabel>();

        Util.Initialize_text(m_Root, "ui_tutorialPopup_txt_ok", 70000463);
        Util.Initialize_text(m_Root, "ui_tutorialPopup_txt_title", 70000682);

        ObjLoader.SetInvoke(m_Root.transform, invokeTarget, "ui_tutorialPopup_bt_ok");
	}

    public void SetLabel(string _desc)
    {
        // Ignored before Open and after Clear.
        if (m_LB != null)
        {
            m_LB.text = _desc;
        }
    }

    public void Clear()
    {
        ObjLoader.SetLayer_Not_Render(m_Root);
        m_Root = null;

        m_LB = null;
    }
}
