/*
 * Replaces the current scene with the BossBattle scene when SceneSwitcher is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneSwitch : MonoBehaviour
{
    public void SceneSwitcher()
    {
        SceneManager.LoadScene("BossBattle");
    }
}
