/*
 * Whenever this menu is enabled, the MainMenu object refreshes its level buttons.
 */
using UnityEngine;

public class LevelsMenu : MonoBehaviour
{
    void OnEnable()
    {
        FindObjectOfType<MainMenu>().UpdateLevelButtons();
    }
}
