using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchScene : MonoBehaviour
{
    [SerializeField]
    private GameObject _loadingScreen;

    /// <summary>
    /// Shows the loading screen, when there is one, while the scene loads.
    /// </summary>
    public void LoadLevelWithLoadingScreen(string levelName)
    {
        if (_loadingScreen != null)
        {
            _loadingScreen.SetActive(true);
        }

        SceneManager.LoadScene(levelName);
    }
}
