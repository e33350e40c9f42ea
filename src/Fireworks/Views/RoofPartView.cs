/*
 * Shows one roof part as an Image. Its sprite comes from the part's icon ID and its tint from the
 * part's colour info. RetrieveInfo reads the colour back from the ColourView on the same object
 * and the sprite ID from the Image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Fireworks.Views {
	[RequireComponent (typeof (Image), typeof (ColourView))]
	public class RoofPartView : BaseView<Api.RoofPart> {
		private Image _image;
		private ColourView _colourView;

		public override bool HasCost () {
			return false;
		}

		public override void SetInfo (Api.RoofPart info) {
			base.SetInfo (info);
			Sprite sprite = SpriteFactory.GetSprite (info.Icon.SpriteID);
			// GetSprite substitutes the empty sprite for an unknown ID, so this check also passes
			// for unknown IDs.
			if (sprite != null) {
				_image.enabled = true;
			}
		}

		public override void UpdateView () {
			if (_image == null) {
				_image = GetComponent<Image> ();
			}

			Sprite sprite = SpriteFactory.GetSprite (_info.Icon.SpriteID);
			if (sprite != null) {
				_image.sprite = sprite;
			}

			_image.color = _info.ColourInfo.Colour;

			base.UpdateView ();
		}

		public override void RetrieveInfo () {
			// Both reads depend on the ColourView found in Awake. Without it, the info stays
			// unchanged.
			if (_colourView != null) {
				_colourView.RetrieveInfo ();
				_info = _info.SetColourInfo (_colourView.GetInfo ());

				int newSpriteID = SpriteFactory.GetSpriteID (_image.sprite);
				_info = _info.SetIcon (newSpriteID);
			}
		}

		protected override void Awake () {
			if (_image == null) {
				_image = GetComponent<Image> ();
			}
			_colourView = GetComponent<ColourView> ();
		}
	}
}
