/*
 * Displays a roof as an array of part views. It pushes each part of the roof info to the matching
 * view, and RetrieveInfo rebuilds the roof's part list from those views. On Awake it seeds the
 * first part view with a base part: the first roof data's base sprite, white, level one and income
 * ten.
 */
using UnityEngine;

namespace Fireworks.Views {
	public class RoofView : BaseView<Api.RoofInfo> {
		[SerializeField]
		private RoofPartView[] _roofPartViews;

		public override bool HasCost () {
			return false;
		}

		protected override void Awake () {
			base.Awake ();

			Database database = Database.GetDatabase ();
			if (database != null) {
				Api.RoofData[] datas = database.RoofDatas;
				if (datas != null) {
					// Index 0 is used without a length check, so the roof data list and
					// _roofPartViews each need at least one entry.
					int spriteID = SpriteFactory.GetSpriteID (datas[0].Base);
					Api.RoofPart baseRoofPart = new Api.RoofPart (
						spriteID,
						new Api.ColourInfo (Color.white, 0, Api.Income.Ten),
						Api.Level.One,
						Api.Income.Ten);
					_roofPartViews[0].SetInfo (baseRoofPart);
				}
			}
		}

		public override void UpdateView () {
			// Returning early also skips OnViewUpdated.
			if (_roofPartViews == null || _roofPartViews.Length == 0) {
				return;
			}

			// Views past the info's parts keep their current content, and parts past the views are
			// ignored.
			int partsLength = _info.Parts.Length;
			for (int i = 0; i < _roofPartViews.Length; i++) {
				RoofPartView view = _roofPartViews[i];
				if (i < partsLength) {
					if (view != null) {
						view.SetInfo (_info.Parts[i]);
					}
				}
			}
			base.UpdateView ();
		}

		public override void RetrieveInfo () {
			if (_roofPartViews == null) {
				return;
			}

			int length = _roofPartViews.Length;
			Api.RoofPart[] parts = new Api.RoofPart[length];
			for (int i = 0; i < length; i++) {
				RoofPartView partView = _roofPartViews[i];
				// An unassigned part view leaves a default part in its place.
				if (partView != null) {
					partView.RetrieveInfo ();
					parts[i] = partView.GetInfo ();
				}
			}

			// Only the parts are replaced; the other roof fields in _info keep their values.
			_info = _info.SetRoofParts (parts);
		}
	}
}
