/*
 * Shows an effect through a child icon view, with a cost label priced from the effect's sprite.
 * SetInfo passes the icon down before the base stores the info, and RetrieveInfo reads the icon
 * back into the info.
 */
using UnityEngine;

namespace Fireworks.Views {
	public class EffectView : BaseView<Api.EffectInfo> {

		[SerializeField]
		private IconView _iconView;

		[SerializeField]
		private UnityEngine.UI.Text _costText;

		public override bool HasCost () {
			return true;
		}

		public override void SetInfo (Api.EffectInfo info) {
			// _iconView must be assigned; this method and UpdateView use it without a null check.
			_iconView.SetInfo (info.Icon);
			base.SetInfo (info);
		}

		public IconView GetIconView () {
			return _iconView;
		}

		public override void UpdateView () {
			_iconView.UpdateView ();

			if (HasCost () && _showCost && _costText != null) {
				// An unknown sprite ID resolves to SpriteFactory's empty sprite, so the cost is
				// computed for that sprite.
				Sprite sprite = SpriteFactory.GetSprite (_info.Icon.SpriteID);
				int cost = CostUtility.GetEffectCost (sprite);
				_costText.text = cost.ToString ();
			}

			base.UpdateView ();
		}

		public override void RetrieveInfo () {
			if (_iconView != null) {
				_iconView.RetrieveInfo ();
				Api.Icon iconInfo = _iconView.GetInfo ();
				_info = _info.SetIcon (iconInfo);
			}
		}
	}
}
