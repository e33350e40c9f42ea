/*
 * Waits a set time after the object starts, then asks the assigned SwitchScene to load the named
 * level.
 */
using System.Collections;
using UnityEngine;

public class AutomaticSceneSwitch : MonoBehaviour
{
    [SerializeField]
    private SwitchScene _switchScene;

    [SerializeField]
    private float _waitTime = 1f;

    [SerializeField]
    private string _levelToLoad = "Home";

    private IEnumerator Start()
    {
        // WaitForSeconds counts scaled time, so a time scale of zero stalls the switch.
        yield return new WaitForSeconds(_waitTime);
        
        if(_switchScene != null)
            _switchScene.LoadLevelWithLoadingScreen(_levelToLoad);
    }
}
