/*
 * At start, passes the serialized volume and then the clip to the shared MusicManager instance,
 * and does nothing if no instance exists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayMusic : MonoBehaviour
{
    #region Private fields
    [SerializeField] AudioClip _clip;
    [SerializeField, Range(0.0f, 1.0f)] float _volume = 1.0f;
    #endregion

    #region Lifecycles
    private void Start ()
    {
        if (MusicManager.Instance != null)
        {
            MusicManager.Instance.SetVolume(_volume);
            MusicManager.Instance.Play(_clip);
        }
    }
    #endregion
}
