/*
 * Resolves a host name through DNS and returns the first resolved address as text, optionally
 * logging the host name, every address and every alias.
 */
using UnityEngine;
using System.Net;
public static class GetIp 
{
	static bool _IsLog = true;
    public static string ByDomain(string _Input)
	{
		//< : 도메인
		IPHostEntry pEntry = Dns.GetHostEntry(_Input);
        if (pEntry == null)
		{
			return string.Empty;
		}

		if(_IsLog == true)
		{	
			string str = " --- --- --- --- ByDomain --- --- --- --- ---";
			str += "\n pEntry.HostName (=INPUT) = " + pEntry.HostName;
			for (int i = 0; i < pEntry.AddressList.Length; i++) 
			{
				str += "\n pEntry.IP = " + pEntry.AddressList[i];
			}
		
			for (int i = 0; i < pEntry.Aliases.Length; i++) 
			{
				str += "\n pEntry.Aliases = " + pEntry.Aliases[i];
			}
			str += "\n --- --- --- --- --- --- --- --- ---";
			Util.Log(str);
		}	
		// The first entry of AddressList is returned, in the order the resolver reported.
		return pEntry.AddressList[0].ToString();
	}
}
