using UnityEngine;

/// <summary>
/// 가구체나 히든체에서 맵에 꾸며져 있는 가구의 정보를 얻기 위해 가지고 있는 구조체
/// </summary>
public class BaseTileInfo
{
    //======================
    // var member
    public int m_Item_ID;
    public short m_sPosX;
    public short m_sPosY;
    public byte m_byDir;

    public BaseTileInfo()
    {
        m_Item_ID = 0;
        m_sPosX = 0;
        m_sPosY = 0;
        m_byDir = 0;
    }   // constructor

    /// <summary>
    /// Index and direction are cast down to short and byte, so values outside those ranges wrap
    /// rather than throw.
    /// </summary>
    public void SetBy( ref BuildingData _pBD )
    {
        m_Item_ID	= _pBD.GetItemCode();
        m_sPosX     = (short)_pBD.GetIndex().x;
        m_sPosY     = (short)_pBD.GetIndex().y;
        m_byDir     = (byte)_pBD.GetDirection();
    }   // SetBy( BuildingData _pBD )

    public void __Log( string _desc )
    {
        if (Util.IsLoging)
        {
            Util.Log( _desc + "\nBaseTileInfo\nitemID: " +  m_Item_ID + "\nX:" + m_sPosX + "\nY:" + m_sPosY + "\nDir:"  +m_byDir );
        }
    }   // __Log()
}
