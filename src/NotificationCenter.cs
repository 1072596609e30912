using UnityEngine;
using System.Collections.Generic;

public delegate void Callback(Object sender);

/// <summary>
/// Named notifications: the callbacks added under a name are called, in the order they were added,
/// with the sender of each post.
/// </summary>
public class NotificationCenter
{
	private static NotificationCenter I = null;

	private Dictionary<string, List<Callback>> callbacks = new Dictionary<string, List<Callback>>();

	public static NotificationCenter getI
	{
		get
		{
			if (I == null)
			{
				I = new NotificationCenter();
			}
			return I;
		}
	}

	public void addCallback(string name, Callback callback)
	{
		List<Callback> list;
		if (!callbacks.TryGetValue(name, out list))
		{
			list = new List<Callback>();
			callbacks[name] = list;
		}
		if (!list.Contains(callback))
		{
			list.Add(callback);
		}
	}

	/// <summary>
	/// Removing a callback that is not there does nothing.
	/// </summary>
	public void removeCallback(string name, Callback callback)
	{
		List<Callback> list;
		if (callbacks.TryGetValue(name, out list))
		{
			list.Remove(callback);
		}
	}

	/// <summary>
	/// Goes through a copy of the list, so a callback may remove itself; one removed meanwhile, or whose
	/// object is already destroyed, is skipped.
	/// </summary>
	public void postNotification(string name, Object sender)
	{
		List<Callback> list;
		if (!callbacks.TryGetValue(name, out list))
		{
			return;
		}
		foreach (Callback callback in list.ToArray())
		{
			if (!list.Contains(callback))
			{
				continue;
			}
			Object target = callback.Target as Object;
			if (!ReferenceEquals(target, null) && target == null)
			{
				list.Remove(callback);
				continue;
			}
			callback(sender);
		}
	}
}
