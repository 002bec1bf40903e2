using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on a photo frame (a friend's picture in a balloon, a board row). SetImagePath asks
/// CFriendPictureURL for the user's picture address and downloads it; a user without a shown picture
/// (or an offline game) gets no address and the frame stays empty. There is no texture behind the
/// frame here: the downloaded bytes are kept as the frame's image.
/// </summary>
public class WebImageLoader : MonoBehaviour
{
	public int		m_UKey = 0;
	public string	m_URL = string.Empty;
	public byte[]	m_Image = null;

	public void SetImagePath(int _UKey)
	{
		string url = string.Empty;
		if( null != Global.m_FriendPictureURLMgr )
			url = Global.m_FriendPictureURLMgr.GetPictureURL( _UKey );

		// A picture already shown is not fetched again.
		if( m_UKey == _UKey && m_URL == url && null != m_Image )
			return;

		StopCoroutine( "Load" );

		m_UKey	= _UKey;
		m_URL	= url;
		m_Image	= null;

		if( string.IsNullOrEmpty( url ) )
			return;

		StartCoroutine( Load( url ) );
	}

	IEnumerator Load(string _url)
	{
		WWW www = new WWW( _url );
		yield return www;

		// A newer SetImagePath wins over an older download.
		if( _url != m_URL )
			yield break;

		if( string.IsNullOrEmpty( www.error ) )
			m_Image = www.bytes;
		else if( Util.IsLoging )
			Util.Log( "WebImageLoader : " + _url + " -> " + www.error );
	}
}
