/*
 * Destroys the objects named Player, questStarter, TimeManager and QuestManager, the last kept
 * alive by its own DontDestroyOnLoad, then loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resetGame : MonoBehaviour
{
    public void ResetGame(){
        Destroy(GameObject.Find("Player"));
        Destroy(GameObject.Find("questStarter"));
        Destroy(GameObject.Find("TimeManager"));
        Destroy(GameObject.Find("QuestManager"));
        SceneManager.LoadScene(0);
    }
}
