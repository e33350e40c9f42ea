/*
 * Displays one slot of a flare: a colour view, an effect view and a cost label. It is kept in step
 * with a slot info that also carries level, income and a bought flag. SetInfo pushes colour and
 * effect down to the children and, when the info is bought, quietly marks the Buyable on the same
 * object. It then stores the info. RetrieveInfo pulls colour and effect back from the children. On
 * Awake, the effect view starts with the first database effect.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Fireworks.Views {
	public class SlotView : BaseView<Api.SlotInfo> {

		[SerializeField]
		private ColourView _colourView;

		[SerializeField]
		private EffectView _effectView;

		[SerializeField]
		private Text _costText;

		public override bool HasCost () {
			return true;
		}

		protected override void Awake () {
			base.Awake ();

			Database database = Database.GetDatabase ();
			if (database != null) {
				// The first database effect is the starting effect, so the effect list must not be
				// empty.
				Api.EffectData emptyEffect = database.Effects[0];
				if (emptyEffect != null) {
					_effectView.SetInfo (emptyEffect.Data);
				}
			}
		}

		public override void SetInfo (Api.SlotInfo info) {
			bool isBought = info.IsBought;
			Buyable buyable = GetComponent<Buyable> ();

			if (isBought) {
				if (buyable != null) {
					buyable.BuyWithoutTriggerEvent ();
				}
				// A bought slot is activated even if it started inactive; an unbought slot keeps
				// its current active state.
				gameObject.SetActive (true);
			}

			// SetColourInfo already redraws once, and base.SetInfo redraws again after storing the
			// info.
			SetColourInfo (info.ColourInfo);
			SetEffectInfo (info.Effect);

			base.SetInfo (info);
		}

		public void SetEffectInfo (Api.EffectInfo effectInfo) {
			if (_effectView != null) {
				_effectView.SetInfo (effectInfo);
			}
		}

		/// <summary>
		/// Only the colour child changes here; _info keeps its old colour until RetrieveInfo copies
		/// it back. SetColour and SetColor behave the same way.
		/// </summary>
		public void SetColourInfo (Api.ColourInfo colourInfo) {
			if (_colourView != null) {
				_colourView.SetColourInfo (colourInfo);
			}
			UpdateView ();
		}

		public void SetColour (Api.Colour colour) {
			if (_colourView != null) {
				_colourView.SetColour (colour);
			}
			UpdateView ();
		}

		public void SetColor (Color color) {
			if (_colourView != null) {
				_colourView.SetColor (color);
			}
			UpdateView ();
		}

		public void SetLevel (Api.Level level) {
			_info = _info.SetLevel (level);
			UpdateView ();
		}

		public void SetIncome (Api.Income income) {
			_info = _info.SetIncome (income);
			UpdateView ();
		}

		/// <summary>
		/// Changing the bought flag in either direction also resets the colour to white.
		/// </summary>
		public void SetIsBought (bool isBought) {
			_info = _info.SetIsBought (isBought);
			SetColor (Color.white);
			UpdateView ();
		}

		public override void UpdateView () {
			if (_colourView != null) {
				_colourView.UpdateView ();
			}
			if (HasCost () && _showCost && _costText != null) {
				// The label shows the price for argument 0 for every slot, whatever the slot info
				// holds.
				int cost = CostUtility.GetSlotCost (0);
				_costText.text = cost.ToString ();
			}

			base.UpdateView ();
		}

		public override void RetrieveInfo () {
			if (_colourView != null) {
				_colourView.RetrieveInfo ();
				Api.ColourInfo colourInfo = _colourView.GetInfo ();
				_info = _info.SetColourInfo (colourInfo);
			}

			if (_effectView != null) {
				_effectView.RetrieveInfo ();
				Api.EffectInfo effectInfo = _effectView.GetInfo ();
				_info = _info.SetEffect (effectInfo);
			}
		}

		[ContextMenu ("Test")]
		public void Test () {
			SetInfo (TestUtility.CreateRandomSlotInfo ());
		}
	}
}
