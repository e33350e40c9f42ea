/*
 * On Awake, marks the slot view on the same object as bought, which also resets its colour to
 * white.
 */
using UnityEngine;

public class AutoBuy : MonoBehaviour {
    private Fireworks.Views.SlotView _slotView;

    private void Awake() {
        if(_slotView == null) {
            _slotView = GetComponent<Fireworks.Views.SlotView>();
        }

        if(_slotView != null) {
            _slotView.SetIsBought(true);
        }
    }
}
