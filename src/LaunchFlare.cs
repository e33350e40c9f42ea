/*
 * Launches the object upward with an impulse when the pointer is released, but only after it has
 * been dropped and while it is not being dragged. Drop and drag states arrive through the two
 * state-change callbacks. Launch switches the Rigidbody2D to dynamic, applies _speed as a vertical
 * impulse and raises OnLaunched.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class LaunchFlare : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	[SerializeField]
	private float _speed = 2000f;

	private bool _isEnabled;

	private DragState _dragState;
	private Rigidbody2D _rigidBody;

	public UnityEvent OnLaunched;

	/// <summary>
	/// Unity's event system sends pointer-up only to objects that also handle pointer-down, so this
	/// handler is needed even though it does nothing.
	/// </summary>
	public void OnPointerDown (PointerEventData eventData) {
		if (!_isEnabled) {
			return;
		}
	}

	public void OnPointerUp (PointerEventData eventData) {
		if (!_isEnabled || _dragState == DragState.Dragging) {
			return;
		}

		Launch ();
	}

	public void OnDropStateChanged (bool isDropped) {
		_isEnabled = isDropped;
	}

	public void OnDragStateChanged (DragState state) {
		_dragState = state;
	}

	private void Awake () {
		_rigidBody = GetComponent<Rigidbody2D> ();
	}

	private void Launch () {
		_rigidBody.isKinematic = false;
		_rigidBody.AddForce (new Vector2 (0f, _speed), ForceMode2D.Impulse);

		if (OnLaunched != null) {
			OnLaunched.Invoke ();
		}
	}
}
