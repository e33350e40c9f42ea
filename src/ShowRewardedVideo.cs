/*
 * Plays a Unity Ads rewarded video and reports its result twice: first to the delegates passed to
 * the latest Show call, then to the matching UnityEvent set in the Inspector. The ShowOptions
 * built in Awake routes the ad's result into ResultCallback, which picks the report by outcome.
 * Awake must run before any Show call, since the options are null until then.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class ShowRewardedVideo : MonoBehaviour
{
    public const string RewardVideoZone = "rewardedVideo";
    private ShowOptions _showOptions;

    #region - Runtime Callbacks -
    private Action _onSucces;
    private Action _onFailed;
    private Action _onSkipped;
    #endregion

    #region - Assignable Callbacks -
    [Space]
    public UnityEvent OnSucces;
    public UnityEvent OnFailed;
    public UnityEvent OnSkipped;
    #endregion

    void Awake()
    {
        _showOptions = new ShowOptions();
        _showOptions.resultCallback = ResultCallback;
    }

    public void Show()
    {
        Show(null, null, null);
    }

    public void Show(Action onSucces)
    {
        Show(onSucces, null, null);
    }

    public void Show(Action onSucces, Action onFailed)
    {
        Show(onSucces, onFailed, null);
    }

    /// <summary>
    /// Each call replaces all three stored delegates, nulls included, so if a second Show starts
    /// before the first ad reports, only the second caller's callbacks fire.
    /// </summary>
    public void Show(Action onSucces, Action onFailed, Action onSkipped)
    {
        _onSucces = onSucces;
        _onFailed = onFailed;
        _onSkipped = onSkipped;

        Advertisement.Show(RewardVideoZone, _showOptions);
    }

    private void ResultCallback(ShowResult showResult)
    {
        switch (showResult)
        {
            case ShowResult.Failed:
                {
                    ReportFail();
                    break;
                }
            // Only a finished video counts as success; a skipped video goes to the skip report,
            // not the reward.
            case ShowResult.Finished:
                {
                    ReportSucces();
                    break;
                }
            case ShowResult.Skipped:
                {
                    ReportSkipped();
                    break;
                }
        }
    }

    private void ReportFail()
    {
        if (_onFailed != null)
            _onFailed();

        if (OnFailed != null)
            OnFailed.Invoke();
    }

    private void ReportSucces()
    {
        if (_onSucces != null)
            _onSucces();


        if (OnSucces != null)
            OnSucces.Invoke();
    }

    private void ReportSkipped()
    {
        if (_onSkipped != null)
            _onSkipped();

        if (OnSkipped != null)
            OnSkipped.Invoke();
    }
}
