/*
 * Base for lists that fill a parent transform with prefab instances. Awake falls back to the
 * shared database if none is assigned, then calls the subclass's Instantiate to build the items
 * into _list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class BuyableItemsList<T> : MonoBehaviour {
	[SerializeField]
	protected Database _database;

	[SerializeField]
	protected Transform _parent;

	[SerializeField]
	protected T _prefab;

	[SerializeField]
	protected ContentSizeFitter _contentSizeFitter;

	[SerializeField]
	protected List<T> _list = new List<T>();

	[Space]
	public UnityEvent OnInstantiated;

	protected virtual void Awake () {
		if (_database == null) {
			_database = Database.GetDatabase ();
		}
		// Runs after the database fallback, so subclasses can read _database here.
		Instantiate ();
	}

	protected abstract void Instantiate ();
}
