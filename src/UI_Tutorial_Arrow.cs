/*
 * Holds the tutorial pointer images: Init instantiates the arrow prefab once and fills one slot
 * per eTuto_Arrow_Type with its named child. OnArrow renders one slot, while AllOffArrow hides
 * them all. Several arrows can be visible at once until AllOffArrow runs.
 */
using UnityEngine;
using AccessCSV;

/// <summary>
/// 내가 가르쳐준다! 튜토리얼 돕기 UI
/// 
/// 설명 : 어떤 버튼을 누르던지 말풍선을 표시해서 가르쳐준다.
/// </summary>
public class UI_Tutorial_Arrow
{
    GameObject m_Root;
    GameObject[] m_Childs;
    int m_childsCnt;

    /// <summary>
    /// 초기화
    /// </summary>
    public void Init(Transform parent)
    {
        // A second Init on the same instance is ignored until Clear resets m_Root.
        if (m_Root != null)
        {
            return;
        }

        m_Root = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_tutorialArrow", parent);

        // Slots are indexed by the enum value cast to int, so each eTuto_Arrow_Type passed in must
        // be below 13.
        m_childsCnt = 13;
        m_Childs = new GameObject[m_childsCnt];

        // table
        m_Childs[(int)eTuto_Arrow_Type.table] = Util.FindChild(m_Root, "ui_tutorialText_img_table");

        // food
        m_Childs[(int)eTuto_Arrow_Type.food] = Util.FindChild(m_Root, "ui_tutorialText_img_food");

        // foodEnd
        m_Childs[(int)eTuto_Arrow_Type.foodEnd] = Util.FindChild(m_Root, "ui_tutorialText_img_foodEnd");

        // magicGuide
        m_Childs[(int)eTuto_Arrow_Type.magicGuide] = Util.FindChild(m_Root, "ui_tutorialText_img_magicGuide");

        // coinGuide
        m_Childs[(int)eTuto_Arrow_Type.coinGuide] = Util.FindChild(m_Root, "ui_tutorialText_img_coinGuide");

        // cashGuide
        m_Childs[(int)eTuto_Arrow_Type.cashGuide] = Util.FindChild(m_Root, "ui_tutorialText_img_cashGuide");

        // HeartGuide
        m_Childs[(int)eTuto_Arrow_Type.heartGuide] = Util.FindChild(m_Root, "ui_tutorialText_img_heartGuide");

        // shop
        m_Childs[(int)eTuto_Arrow_Type.shop] = Util.FindChild(m_Root, "ui_tutorialText_img_shop");

        // shopBuy
        m_Childs[(int)eTuto_Arrow_Type.shopBuy] = Util.FindChild(m_Root, "ui_tutorialText_img_shopBuy");

        // shopBuyOk
        m_Childs[(int)eTuto_Arrow_Type.ok] = Util.FindChild(m_Root, "ui_tutorialText_img_ok");

        // candy
        m_Childs[(int)eTuto_Arrow_Type.candy] = Util.FindChild(m_Root, "ui_tutorialText_img_candy");

        //candyOk
        m_Childs[(int)eTuto_Arrow_Type.candyOk] = Util.FindChild(m_Root, "ui_tutorialText_img_candyOk");

        //인테리어
        m_Childs[(int)eTuto_Arrow_Type.interior] = Util.FindChild(m_Root, "ui_tutorialText_img_inter");
    }

    /// <summary>
    /// After Clear the array is null, so Init must run again before OnArrow or AllOffArrow.
    /// </summary>
    public void Clear()
    {
        m_Root = null;

        for (int i = 0; i < m_childsCnt; ++i)
        {
            m_Childs[i] = null;
        }

        m_Childs = null;
    }

    /// <summary>
    /// 가리킬 부분으로 이동 및 보이기
    /// </summary>
    public void OnArrow(eTuto_Arrow_Type arrowType)
    {
        ObjLoader.SetLayer_UI(m_Childs[(int)arrowType]);
    }

    /// <summary>
    /// Sets the world position after showing, overriding the prefab's placement; the tutorial text
    /// UI uses this for the interior arrow.
    /// </summary>
    public void OnArrow(eTuto_Arrow_Type arrowType, Vector3 _Pos)
    {
        Util.Log("_Pos " + _Pos);
        ObjLoader.SetLayer_UI(m_Childs[(int)arrowType]);
        m_Childs[(int)arrowType].transform.position = _Pos;
    }

    /// <summary>
    /// 전부 비활성화
    /// </summary>
    public void AllOffArrow()
    {
        // Hides every slot, including ones not pointed at in the current step.
        foreach (GameObject obj in m_Childs)
        {
            ObjLoader.SetLayer_Not_Render(obj);
        }
    }
}
