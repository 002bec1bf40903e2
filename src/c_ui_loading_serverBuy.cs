/*
 * A loading overlay whose message label is set once in Initialize; Show_Guide shows or hides that
 * label and its black background together.
 */
using UnityEngine;

public class C_ui_loading_serverBuy :UiBase {

    UILabel m_LB;
    GameObject m_GO_BG;

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        m_LB = GameObject.Find("ui_serverBuy_txt_txt").GetComponent<UILabel>();
        m_LB.text = csvLoader.m_string_common.GetName(70000457);

        m_GO_BG = Util.FindChild(m_pGO, "Black_BG");
    }
    public void Show_Guide(bool _Is)
    {
        ObjLoader.Show_UI(m_LB.gameObject, _Is);
        ObjLoader.Show_UI(m_GO_BG, _Is);
    }
}
