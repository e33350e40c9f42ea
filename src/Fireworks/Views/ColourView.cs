/*
 * Shows a colour entry as the tint of an Image on the same object, with an optional cost label
 * priced from that colour. Each setter replaces _info with the value returned by the info's own
 * setter, then redraws.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Fireworks.Views {
	[RequireComponent (typeof (Image))]
	public class ColourView : BaseView<Api.ColourInfo> {
		private Image _image;

		[SerializeField]
		private Text _costText;

		public override bool HasCost () {
			return true;
		}

		/// <summary>
		/// Unlike SetInfo, this neither sets the instantiated flag nor raises OnInstantiated.
		/// </summary>
		public void SetColourInfo (Api.ColourInfo colourInfo) {
			_info = colourInfo;
			UpdateView ();
		}

		public void SetColour (Api.Colour colour) {
			_info = _info.SetColour (colour);
			UpdateView ();
		}

		public void SetColor (Color color) {
			_info = _info.SetColour (color);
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

		public override void UpdateView () {
			// _image is looked up in Awake. A call made before Awake skips the tint but still
			// updates the cost label and raises OnViewUpdated.
			if (_image != null) {
				_image.color = _info.Colour.Color;
			}

			if (HasCost () && _showCost && _costText != null) {
				int cost = CostUtility.GetColorCost (_info.Colour.Color);
				_costText.text = cost.ToString ();
			}

			base.UpdateView ();
		}

		protected override void Awake () {
			_image = GetComponent<Image> ();
		}

		public override void RetrieveInfo () {

		}

		/// <summary>
		/// Editor context-menu entry that displays a random colour info.
		/// </summary>
		[ContextMenu ("Test")]
		public void Test () {
			SetColourInfo (TestUtility.CreateRandomColourInfo ());
		}

		[ContextMenu ("Test - Set Colour")]
		public void TestSetColour () {
			SetColour (TestUtility.CreateRandomColor ());
		}
	}
}
