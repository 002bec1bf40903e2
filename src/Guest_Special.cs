/*
 * Controls special NPC guests, including the player's manager (ID 10000000), and drives their
 * balloon icon. Create loads a character prefab, sets up movement, animation and effects, and
 * marks the guest as the manager owner. SetMyManagerNpc(true) initializes the icon; until then,
 * SetComplete and SetQuestState do not reach it. Update makes a walking guest pick a new random
 * empty tile each time it arrives and keeps the UI position current. Upgrade rebuilds the
 * manager's model in place, and Click sends the manager to harvest or manager screens, handles two
 * tutorial steps, or opens quests by guest ID.
 */
using UnityEngine;


public class Guest_Special : Guest
{
    private int m_Level = 0;
    private bool m_IsUpgrade = false;

	public Guest_Icon m_Guest_Icon;

    private bool m_IsLog = false;

    public override void Create(int _id, bool IsUpgrade)
    {
	    m_IsLog = Global.m_GameInfo._Log_Quest;
	    
	    // A new icon is built on every Create, and its scene object appears only once
	    // SetMyManagerNpc(true) calls Init.
	    m_Guest_Icon = new Guest_Icon();

        m_ID = _id;
        m_IsUpgrade = IsUpgrade;

        if (m_ID == 10000000) // Manager
        {
	        // The prefab name comes from the manager attribute Type. Type 0 uses the manager ID as
	        // it is, and any other Type uses the ID minus 5. For example, a hypothetical manager
	        // ID 105 with Type 1 loads prefab "105 - 5", that is "100".
	        if (csvLoader.m_manager_attribute.GetData(Global.m_MyManagerInfo.GetManager_ID()).Type == 0)
	        {
                m_GO = (GameObject)ObjLoader.Create("3D_data/Prefab/_Cha/", string.Format("{0}", Global.m_MyManagerInfo.GetManager_ID()), GuestMgr.m_ParentTransform);
            }
	        else
	        {
	            m_GO = (GameObject)ObjLoader.Create("3D_data/Prefab/_Cha/", string.Format("{0}", Global.m_MyManagerInfo.GetManager_ID() - 5), GuestMgr.m_ParentTransform);
	        }
        }
        else
        {
            m_GO = (GameObject)ObjLoader.Create("3D_data/Prefab/_Cha/", string.Format("{0}", _id), GuestMgr.m_ParentTransform);
        }
        
        // The prefab must have a child holding the animation and a GuestMove component on its
        // root, or these lines fail.
        m_pAni = (Animation)m_GO.transform.GetChild(0).animation;
        m_Movement = (GuestMove)m_GO.GetComponent<GuestMove>();
        m_Movement.Initialize(this);

        // The cash effect is attached only for Type 1 and only for ID 10000000, as a child of the
        // model.
        if (csvLoader.m_manager_attribute.GetData(Global.m_MyManagerInfo.GetManager_ID()).Type == 1 && m_ID == 10000000)
        {
            m_GO_CeylonCash = (GameObject)ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_ceylon_cash", m_GO.transform);
        }

        SetIsManager(true);

        Refresh_Effect();
        
        if (m_ID == 10000000)
        {
	        // Only ID 10000000 enables the guide arrow on the icon.
	        m_Guest_Icon.SetIsCeylon();
        }
    }
    public override void Show(bool _IsShow)
    {
	    // A guest flagged m_NotShow ignores show and hide requests completely, including its icon.
	    if (m_NotShow == true)
	        return;
	    
	    m_Movement.Show(_IsShow);

	    if (true == _IsShow)
	    {
		    if (m_GO != null)
			    ObjLoader.SetLayer(m_GO, 12);
	    }
	    else
	    {
		    if (m_GO != null)
			    ObjLoader.SetLayer(m_GO, LayerMask.NameToLayer("Ignore Raycast"));
	    }

	    m_Guest_Icon.Show(_IsShow);
    }

    public override void BuyCash()
    {
        if (csvLoader.m_manager_attribute.GetData(Global.m_MyManagerInfo.GetManager_ID()).Type == 1 && m_ID == 10000000)
        {
            // The effect is created only if missing, so repeated purchases do not stack copies.
            if (m_GO_CeylonCash == null)
            {
                m_GO_CeylonCash = (GameObject)ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_ceylon_cash", m_GO.transform);
            }
        }
    }

    public override void Upgrade(int ID)
    {
	    if (m_ID == 10000000)
	    {
		    ReCreate(ID);
	    }
    }

    public override void SetMyManagerNpc(bool _MyManagerNpc)
    {
        m_MyManagerNpc = _MyManagerNpc;

        if (m_MyManagerNpc == true)
        {
            // Init's own guard keeps repeated true calls from building a second icon object.
            m_Guest_Icon.Init(this);
        }
    }
    public void SetComplete(bool IsComplete)
    {
        // Before SetMyManagerNpc(true) these forwards do nothing, which keeps calls away from the
        // icon before Init.
        if (m_MyManagerNpc == true)
        {
            m_Guest_Icon.SetComplete(IsComplete);
        }
    }
    public void SetQuestState(Guest_Icon.QuestState _State)
    {
        if (m_MyManagerNpc == true)
        {
            m_Guest_Icon.SetQuestState(_State);
        }
    }
    public override void Refresh_UIPos_Force()
    {
        base.Refresh_UIPos_Force();
        
        // Passes m_vUIPos to the icon after the base call; SetPos ignores it until the icon is
        // initialized.
        m_Guest_Icon.SetPos(m_vUIPos);
    }
	public override void CheckGuideUpdate()
	{
        if (m_Guest_Icon != null)
        {
            m_Guest_Icon.CheckGuideUpdate();
        }
    }
    public override void Update()
    {
        if (m_GO == null)
            return;

        if (m_State == eState.Walk)
        {
            // Only a completed walk triggers a new target, so the guest wanders from tile to tile.
            if (m_Movement.Update() == (int)GuestMove.eResult.Complete) //다 걸어서 목적지에 도달했다.
            {
                //주사위 굴려서 다음 목적지 결정
                Point _TargetIndex = new Point(0, 0);
                // m_IsManager is passed along with the request for an empty tile. SetState(Walk)
                // then restarts movement toward that tile.
                GuestMgr.GetRandomEmptyTileIndex(m_IsManager, out _TargetIndex);

                _TargetIndex.x = _TargetIndex.x;
                _TargetIndex.y = _TargetIndex.y;

                SetIndex(_TargetIndex);
                SetState(Guest.eState.Walk);

                Refresh_Effect();
            }
        }

        // Runs every frame, whether or not the guest is walking.
        Refresh_UIPos();
    }

    /// <summary>
    /// Replaces the model with prefab ID as it is (no Type offset), keeping the old local position.
    /// m_ID is not changed, so the cash-effect check still uses the original ID.
    /// </summary>
    public void ReCreate(int ID)
    {
	    Vector3 pos = new Vector3();
	    // Captured before the old object is destroyed so the new model can be placed at the same
	    // spot.
	    pos = m_GO.gameObject.transform.localPosition;

        if (m_GO_CeylonCash != null)
        {
            ObjLoader.Destroy(m_GO_CeylonCash);
        }

        ObjLoader.Destroy(m_GO);
        m_GO = (GameObject)ObjLoader.Create("3D_data/Prefab/_Cha/", ID.ToString(), GuestMgr.m_ParentTransform);
        
        m_pAni = (Animation)m_GO.transform.GetChild(0).animation;
        m_Movement = (GuestMove)m_GO.GetComponent<GuestMove>();
        m_Movement.Initialize(this);

        m_GO.gameObject.transform.localPosition = pos;

        Point index = new Point();

        Vector3 cpos = new Vector3();
        cpos = m_GO.gameObject.transform.localPosition;

        // Derives the tile index from the restored position so the guest's logical tile matches
        // where the new model stands before walking resumes.
        TileMgr.CenterPosToIndex_Quality(ref cpos, out index);
        SetIndex(index);

        if (csvLoader.m_manager_attribute.GetData(Global.m_MyManagerInfo.GetManager_ID()).Type == 1 && m_ID == 10000000)
        {
            if (m_GO_CeylonCash == null)
            {
                m_GO_CeylonCash = (GameObject)ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_ceylon_cash", m_GO.transform);
            }
        }

        SetIsManager(true);

        Refresh_Effect();

	    SetState(eState.Walk);
    }

    public override bool IsInviteAble()
    {
        return false;
    }

    public override void Release()
    {
        if (m_GO != null)
            ObjLoader.Destroy(m_GO);

        if (m_GO_Effect != null)
            ObjLoader.Destroy(m_GO_Effect);

        if (m_Guest_Icon != null)
            m_Guest_Icon.Release();
    }


    public override void Click()
    {
	    // Outside the tutorial, tapping the manager collects its finished harvest, or else opens the manager
	    // screen. During step 9_1 taps are ignored. Step 9_2 ends the tutorial and then falls through to the
	    // quest handling.
	    if (m_ID == 10000000 && Global.m_MyInfo.IsTutorial() == false)
	    {
		    if (ManagerEventMgr.GetIsComplete())
		    {
			    new PK_CM_MANAGER_HARVEST().Send();
			    return;
		    }
		    UiMain.Show(eUI.UnderBt, false);
		    UiMain.Show_Manager(true);
		    return;
        }
	    else if(TutorialMgr.IsSameStep(eTutorialStep.eStep_9_1))
	    {
		    return;
	    }
	    else if(TutorialMgr.IsSameStep(eTutorialStep.eStep_9_2))
	    {
		    UiMain.HideTutorial();
		    Global.m_MyInfo.Tutorial_Step = eTutorialStep.eStep_End;
	    }
	 
        // Each listed ID maps to a quest slot from 0 to 4, and 20000010 opens the limit-quest
        // screen. Any other ID does nothing.
        switch (m_ID)
        {
	        case 20000006:		QuestMgr.Click(0);			break;
	        case 20000008:		QuestMgr.Click(1);			break;
	        case 20000009:		QuestMgr.Click(2);			break;
	        case 20000005:		QuestMgr.Click(3);			break;
		    case 20000004:		QuestMgr.Click(4);			break;
	        case 20000010:		UiMain.OpenAlway_Limit_Quest();	break;
        }
    }
}
