/*
 * Runs a tutorial as a chain of steps. A step shows its objects when enabled; on completion it
 * hides them, raises OnComplete and enables the step after it. Awake enables the first step and
 * links each step to its successor. CompleteStepWithID completes every unfinished step with the
 * matching ID and raises OnTutorialCompleted when all steps are done.
 */
using UnityEngine;
using UnityEngine.Events;

public class MakeFlareTutorial : MonoBehaviour {

	[SerializeField]
	private TutorialStep[] _steps;

	private int _index;
	private int _max;

	private TutorialStep _currentStep;

	public UnityEvent OnTutorialCompleted;

	public void CompleteStepWithID (int id) {
		if (_steps == null || _steps.Length == 0) {
			return;
		}

		for (int i = 0; i < _steps.Length; i++) {
			TutorialStep step = _steps[i];
			// Several steps may share an ID; all unfinished steps with it complete, in array
			// order.
			if (step != null && !step.IsCompleted && step.ID.Equals (id)) {
				step.Complete ();
			}
		}

		// Once every step is complete, each further call raises OnTutorialCompleted again.
		if (IsDone () && OnTutorialCompleted != null) {
			OnTutorialCompleted.Invoke ();
		}
	}

	private void Awake () {
		if (_steps == null || _steps.Length == 0) {
			return;
		}

		// Only the first step is enabled here, since _index starts at 0.
		SetCurrentStep ();

		for (int i = 0; i < _steps.Length; i++) {
			TutorialStep step = _steps[i];
			// nextIndex 0 means no successor. With 3 steps, step 0 links to 1 and step 1 to 2,
			// while step 2 stays unlinked.
			int nextIndex = 0;
			if (i < _steps.Length - 1) {
				nextIndex = i + 1;
			}

			if (nextIndex != 0) {
				TutorialStep nextStep = _steps[nextIndex];
				step.Init (nextStep);
			}
		}
	}

	private void SetCurrentStep () {
		_currentStep = _steps[_index];
		if (_currentStep != null) {
			_currentStep.Enable ();
		}
	}

	private bool IsDone () {
		bool result = true;

		if (_steps == null || _steps.Length == 0) {
			return false;
		}

		if (_steps != null || _steps.Length > 0) {
			for (int i = 0; i < _steps.Length; i++) {
				TutorialStep step = _steps[i];
				if (!step.IsCompleted) {
					result = false;
				}
			}
		}

		return result;
	}

	private void KeepInBounds () {
		if (_index > _max - 1) {
			_index = _max - 1;
		}

		if (_index < 0) {
			_index = 0;
		}
	}

	[System.Serializable]
	public class TutorialStep {
		public int ID;

		public UnityEvent OnComplete;
		public GameObject[] EnableList;

		private TutorialStep _nextStep;
		public bool IsCompleted { get; private set; }

		public void Init (TutorialStep nextStep) {
			_nextStep = nextStep;
		}

		/// <summary>
		/// A completed step is never shown again.
		/// </summary>
		public void Enable () {
			if (IsCompleted) {
				return;
			}

			if (EnableList != null && EnableList.Length > 0) {
				for (int i = 0; i < EnableList.Length; i++) {
					if (EnableList[i] != null) {
						EnableList[i].SetActive (true);
					}
				}
			}
		}

		/// <summary>
		/// Nothing here stops a second completion; CompleteStepWithID filters out steps that are
		/// already complete.
		/// </summary>
		public void Complete () {
			if (EnableList != null && EnableList.Length > 0) {
				for (int i = 0; i < EnableList.Length; i++) {
					if (EnableList[i] != null) {
						EnableList[i].SetActive (false);
					}
				}
			}

			if (OnComplete != null) {
				OnComplete.Invoke ();
			}

			if (_nextStep != null) {
				// The next step is enabled before this one is flagged complete, so OnComplete
				// listeners still see IsCompleted as false.
				_nextStep.Enable ();
			}

			IsCompleted = true;
		}

	}
}
