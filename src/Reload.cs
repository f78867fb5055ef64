using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Reload : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

   /// <summary>
   /// Loads the scene named "GG" by name. That scene must be in the build settings.
   /// </summary>
   public  void Restart()
    {
        SceneManager.LoadScene("GG");
    }
}
