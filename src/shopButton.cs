/*
 * Shows or hides the shop screen: opening hides the open button and makes three other buttons
 * unclickable while the screen is shown, and closing restores both.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopButton : MonoBehaviour
{

    public GameObject openBut;
    public GameObject shopScrn;

    public Button otherBut1;
    public Button otherBut2;
    public Button otherbut3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void openShop(){
        openBut.SetActive(false);
        shopScrn.SetActive(true);

        otherBut1.interactable = false;
        otherBut2.interactable = false;
        otherbut3.interactable = false;
    }
    public void closeShop(){
        openBut.SetActive(true);
        shopScrn.SetActive(false);

        otherBut1.interactable = true;
        otherBut2.interactable = true;
        otherbut3.interactable = true;
        
    }
}
