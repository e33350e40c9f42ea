/*
 * Shows a sprite chosen by ID on an Image on the same object, and hides the image when the ID
 * resolves to the factory's empty sprite. SetSprite and RetrieveInfo turn sprites into IDs through
 * SpriteFactory, so a sprite not in the database becomes ID 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Fireworks.Views {
	[RequireComponent (typeof (Image))]
	public class IconView : BaseView<Api.Icon> {
		private Image _image;

		public override bool HasCost () {
			return false;
		}

		public void SetSprite (Sprite sprite) {
			int id = SpriteFactory.GetSpriteID (sprite);
			SetInfo (id);
		}

		public void ResetView () {
			if (_image != null) {
				_image.enabled = false;
			}
		}

		public override void UpdateView () {
			// Looks up the Image here as well, in case UpdateView is reached through SetInfo
			// before Awake.
			Setup ();

			Sprite sprite = SpriteFactory.GetSprite (_info.SpriteID);
			Debug.Log ("IconView - UpdateView - Show sprite : " + sprite);

			// Unknown IDs resolve to EmptySprite, so they hide the image instead of showing the
			// white placeholder.
			if (sprite == SpriteFactory.EmptySprite) {
				_image.enabled = false;
			} else {
				_image.enabled = true;
			}

			_image.sprite = sprite;

			base.UpdateView ();
		}

		protected override void Awake () {
			Setup ();
		}

		public override void RetrieveInfo () {
			if (_image != null) {
				int newSpriteID = SpriteFactory.GetSpriteID (_image.sprite);
				_info = new Api.Icon (newSpriteID);
			}
		}

		private void Setup () {
			if (_image == null) {
				_image = GetComponent<Image> ();
			}
		}
	}
}
