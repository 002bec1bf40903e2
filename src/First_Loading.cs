/*
 * Lets a tester pick which user key to play as before the main scene loads. The first button,
 * labeled "1", gives key 1, and each name button gives its index plus 2, so "tester01" gives 2 and
 * "tester21" gives 22.
 */
using UnityEngine;

[System.Serializable]
public class First_Loading : MonoBehaviour 
{
    // Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    string[] User_Info = new string[]
    {
        "tester01",
        "tester02",
        "tester03",
        "tester04",
        "tester05",
        "tester06",
        "tester07",
        "tester08",
        "tester09",
        "tester10",
        "tester11",
        "tester12",
        "tester13",
        "tester14",
        "tester15",
        "tester16",
        "tester17",
        "tester18",
        "tester19",
        "tester20",
        "tester21",
    };

    /// <summary>
    /// Unity may call OnGUI several times per frame. A button's action runs only on the call where
    /// Util reports it clicked.
    /// </summary>
    void OnGUI()
    {
        int uKey = 1;
        if( Util.AutoButton_First(uKey.ToString()) )
        {
            Click( uKey );
        }

        for( int i=0; i<User_Info.Length; i++ )
        {
            if( Util.AutoButton( User_Info[i] ) )
            {
                Click( uKey + i + 1 );
            }
        }
    }

    /// <summary>
    /// Sets the visited user key to the player's own key, so the game starts in the player's own
    /// house. It then starts loading the "GameMain" scene asynchronously.
    /// </summary>
    void Click( int _uKey )
    {
        Util.Log( "Click ::: " + _uKey );
        Global.m_MyUserIndex.m_UKey = _uKey;
        Global.Set_VisitedUserKey( Global.m_MyUserIndex.m_UKey );
        Application.LoadLevelAsync( "GameMain" );
    }
}
