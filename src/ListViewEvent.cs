/*
 * A UnityEvent whose listeners receive an int and a string.
 */
using UnityEngine.Events;

public class ListViewEvent : UnityEvent<int, string> { }
