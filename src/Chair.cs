using UnityEngine;
/// <summary>
/// Pairs a chair model with the guest seated on it; null means empty.
/// </summary>
public class Chair
{
    public GameObject          m_GO;           // 의자 모델.
    public Guest               m_Guest;        // 손님이 앉을 의자인가.
	
    public Chair()
    {
        this.m_Guest = null;
        this.m_GO = null;
    }
}
