/*
 * Places a roof object above the highest bought segment of a flare, at that segment's local
 * position plus an offset.
 */
using UnityEngine;

public class FlareResizer : MonoBehaviour
{
	[SerializeField]
	private GameObject _roof;

	[SerializeField]
	private GameObject[] _segments;

	[SerializeField]
	private bool _automatic;

	[SerializeField]
	private Vector3 _offset = new Vector3(0, 20, 0);

	private void Awake()
	{
		if(_automatic)
		{
			Resize();
		}
	}

	private void Check(bool isMaking)
	{
		if (_segments == null || _segments.Length == 0)
		{
			return;
		}

		GameObject activeSegment = _segments[0];

		// With more than one segment, the roof starts on the second segment when making and on the
		// first otherwise; bought segments below then move it up.
		if (_segments.Length > 1)
		{
			var firstIndex = 0;

			if (isMaking)
			{
				firstIndex = 1;
			}

			AdjustRoof(firstIndex);
		}

		for (int i = 0; i < _segments.Length; i++)
		{
			GameObject segment = _segments[i];
			Buyable b = segment.GetComponent<Buyable>();

			if (b != null)
			{
				bool isBought = b.IsBought;
				if (isBought)
				{
					activeSegment = segment;

					if (i < _segments.Length - 1)
					{
						// When making, the segment after a bought one is activated and gets the
						// roof; with segments 0 and 1 of three bought, the roof ends on segment 2.
						// A bought last segment moves nothing.
						if (isMaking)
						{
							AdjustRoof(i + 1, true);
						}
						else
						{
							AdjustRoof(i);
						}
					}
				}
			}
		}
	}

	private void AdjustRoof(int index, bool enableNextObject = false)
	{
		GameObject target = _segments[index];

		if (enableNextObject)
		{
			target.SetActive(true);
		}

		RectTransform roofTransform = _roof.GetComponent<RectTransform>();
		Vector3 pos = target.GetComponent<RectTransform>().localPosition;
		roofTransform.localPosition = pos + _offset;
	}

	public void Resize(bool isMaking = true)
	{
		Check(isMaking);
	}
}
