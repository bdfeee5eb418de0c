using UnityEngine;
using UnityEngine.SceneManagement;

namespace Com.LudumDare.Sacrifice{
// Script which manage menu scene buttons
public class MenuManager : MonoBehaviour
{
    // Launches the game scene
    public void LaunchGame()
    {
        // The scene name has to match a scene added to the build settings.
        SceneManager.LoadScene("Game");
    }

    // Quit 
    public void Quit()
    {
        // Has no effect in the editor.
        Application.Quit();
    }

    // Back to menu from credits scene
    public void BackToMenu()
    {
        // The scene name has to match a scene added to the build settings.
        SceneManager.LoadScene("Menu");
    }
}

}
