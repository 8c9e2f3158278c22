/*
 * Declares a generic prev/next link interface and a four-value direction enum.
 */
using UnityEngine;
using System.Collections.Generic;

#region EZ Linked List
public interface IEZLinkedListItem<T>
{
	T prev{get;set;}
	T next{get;set;}
}
#endregion

public enum Dir
{
	Up,
	Down,
	Left,
	Right
}
