/*
 * Declares a tab type that adds nothing to the AddFriendBase behaviour it inherits.
 */
using UnityEngine;

public class Add_ComeBack_FriendTab : AddFriendBase
{
	
}
