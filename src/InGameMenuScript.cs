using UnityEngine.SceneManagement;

public class InGameMenuScript : UnityEngine.MonoBehaviour
{
    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    public void ResumeGame()
    {
        UnityEngine.Time.timeScale = 1f;
        gameObject.SetActive(false);
    }
}
