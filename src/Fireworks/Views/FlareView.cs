/*
 * Displays a whole flare as a roof view plus a fixed set of slot views. UpdateView pushes each
 * part of the info down to its child view. RetrieveInfo goes the other way and assembles a new
 * flare info from what the children currently show. GetInfo rebuilds from the children until
 * SetInfo has been called once, so a flare laid out in the scene can be read before any data is
 * applied. SetInfo also raises OnFlareInstantiated after the base OnInstantiated.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Fireworks.Views {
	public class FlareView : BaseView<Api.FlareInfo> {

		[SerializeField]
		private SlotView[] _slotViews;

		[SerializeField]
		private RoofView _roofView;

		public UnityEvent OnFlareInstantiated;

		[Space]
		[SerializeField]
		private float _sendEventWithDelay = 1f;

		public override bool HasCost () {
			return false;
		}

		public override void SetInfo (Api.FlareInfo info) {
			base.SetInfo (info);

			SendOnFlareInstantiated ();
		}

		private void SendOnFlareInstantiated () {
			if (OnFlareInstantiated != null) {
				OnFlareInstantiated.Invoke ();
			}
		}

		public override void UpdateView () {
			if (_roofView != null) {
				_roofView.SetInfo (_info.RoofInfo);
			}

			// With no slot views the method returns before the base call, so OnViewUpdated is not
			// raised.
			if (_slotViews == null || _slotViews.Length == 0) {
				return;
			}

			// Views past the info's slots keep their old content, and slots past the views are
			// ignored. For example, with 3 views and 2 slots, only views 0 and 1 are updated.
			int slotsLength = _info.SlotInfos.Length;

			for (int i = 0; i < _slotViews.Length; i++) {
				SlotView view = _slotViews[i];

				if (i < slotsLength) {
					if (view != null) {
						Api.SlotInfo slotInfo = _info.SlotInfos[i];
						view.SetInfo (slotInfo);
					}
				}
			}
			base.UpdateView ();

		}

		public override Api.FlareInfo GetInfo () {
			if (!_isInstantiated) {
				RetrieveInfo ();
			}
			return base.GetInfo ();
		}

		public override void RetrieveInfo () {
			Api.SlotInfo[] slotInfos = null;
			if (_slotViews != null) {
				int length = _slotViews.Length;
				slotInfos = new Api.SlotInfo[length];

				for (int i = 0; i < length; i++) {
					// An unassigned slot view leaves a default slot in its place.
					if (_slotViews[i] != null) {
						_slotViews[i].RetrieveInfo ();
						slotInfos[i] = _slotViews[i].GetInfo ();
					}
				}
			} else {
				// Without a slot view array, the flare gets a single default slot.
				slotInfos = new Api.SlotInfo[1] { new Api.SlotInfo () };

			}

			// With no roof view wired, a default roof stands in.
			Api.RoofInfo roofInfo = new Api.RoofInfo ();
			if (_roofView != null) {
				_roofView.RetrieveInfo ();
				roofInfo = _roofView.GetInfo ();
			}

			// The rebuilt flare always gets 0 as its first argument and zero income, whatever the
			// previous info held.
			_info = new Api.FlareInfo (0, roofInfo, slotInfos, Api.Income.Zero);
		}
	}
}
