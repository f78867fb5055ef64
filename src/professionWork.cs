/*
 * Opens and closes the profession screen and runs a work action. Opening tints the screen with the
 * player's colour, hides the open button and makes three other buttons unclickable; closing
 * reverses that. workProf calls the inventory's workProf, closes the screen, then advances the
 * TimeManager's clock by one slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class professionWork : MonoBehaviour
{

    public GameObject openBut;
    public GameObject profScrn;
    private CharacterInventory _cInv;

    public Button otherBut1;
    public Button otherBut2;
    public Button otherbut3;
    void Start(){
        _cInv = GameObject.Find("Player").GetComponent<CharacterInventory>();
    }

    public void openProf(){
        profScrn.GetComponent<Image>().color = _cInv._pPColor;
        openBut.SetActive(false);
        profScrn.SetActive(true);

        otherBut1.interactable = false;
        otherBut2.interactable = false;
        otherbut3.interactable = false;
    }
    public void closeProf(){
        openBut.SetActive(true);
        profScrn.SetActive(false);

        otherBut1.interactable = true;
        otherBut2.interactable = true;
        otherbut3.interactable = true;
        
    }

    public void workProf(){
        Debug.Log(_cInv);
        _cInv.workProf();
        closeProf();
        GameObject.Find("TimeManager").GetComponent<TimeScript>().AdvanceTime();
    }
}
