/*
 * Generic base for views that show an info value of type T. SetInfo stores the value, redraws
 * through UpdateView, flags the view as instantiated and raises OnInstantiated. Subclasses
 * override UpdateView to draw and then call the base to raise OnViewUpdated. They override
 * RetrieveInfo to rebuild the info from their child views.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Fireworks.Views {
	public abstract class BaseView<T> : MonoBehaviour {
		[Header ("Is there is no cost, it won't show it either!")]
		[SerializeField]
		protected bool _showCost;

		protected T _info;
		/// <summary>
		/// Set only by SetInfo; FlareView reads it to decide whether to rebuild its info from its
		/// children.
		/// </summary>
		protected bool _isInstantiated;

		[Space]
		public UnityEvent OnInstantiated;
		public UnityEvent OnViewUpdated;

		public abstract void RetrieveInfo ();
		public abstract bool HasCost ();

		protected virtual void Awake () {

		}

		public virtual void SetInfo (T info) {
			_info = info;

			UpdateView ();

			_isInstantiated = true;

			if (OnInstantiated != null) {
				OnInstantiated.Invoke ();
			}
		}

		public virtual T GetInfo () {
			return _info;
		}

		public virtual void UpdateView () {
			if (OnViewUpdated != null) {
				OnViewUpdated.Invoke ();
			}
		}

	}
}
