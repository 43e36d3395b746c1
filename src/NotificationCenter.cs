using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Posting a notice calls the method of that name on every observer of it.
/// </summary>
public class NotificationCenter {
	static NotificationCenter defaultCenter;
	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();
	public static NotificationCenter DefaultCenter {
		get {
			if (defaultCenter == null) defaultCenter = new NotificationCenter();
			return defaultCenter;
		}
	}
	public void AddObserver(Component observer, string name){
		if (!observers.ContainsKey(name)) observers[name] = new List<Component>();
		if (!observers[name].Contains(observer)) observers[name].Add(observer);
	}
	public void PostNotification(Component sender, string name){
		if (!observers.ContainsKey(name)) return;
		// Observers destroyed since they were added are dropped.
		observers[name].RemoveAll(observer => !observer);
		foreach (Component observer in observers[name].ToArray()) {
			observer.gameObject.SendMessage(name, sender);
		}
	}
}
