/*
 * Opens and closes the inventory panel and lets the player equip items. SetUpInventoryUI shows the
 * panel and disables the open button and three other buttons. Equipped items fill fixed child
 * cards named after their item type, while unequipped non-concoction items get new cards under
 * UnEquipped/Items. CloseInventoryUI destroys only the spawned cards and restores the buttons;
 * EquipItem changes flags and rebuilds by closing and reopening.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{

    [SerializeField] private GameObject _ItemCardBase;
    [SerializeField] private GameObject _openBut;
    private CharacterInventory _CI;
    /// <summary>
    /// Spawned cards for unequipped items, up to 30, kept so CloseInventoryUI can destroy them;
    /// iter is the next free slot.
    /// </summary>
    private GameObject[] _UnequippedCards = new GameObject[30];
    private int iter;
    public Button otherBut1;
    public Button otherBut2;
    public Button otherbut3;
    void Awake()
    {
        _CI = FindObjectOfType<CharacterInventory>();
        
    }
    public void SetUpInventoryUI(){
        _openBut.SetActive(false);
        otherBut1.interactable = false;
        otherBut2.interactable = false;
        otherbut3.interactable = false;

        this.gameObject.SetActive(true);
        Transform elixir = transform.Find("Use Elixir");
        // The elixir button is clickable only with at least one elixir, and its label shows the
        // count, e.g. Use Elixir (2).
        if(_CI.numElixirs <=0){
            elixir.GetComponent<Button>().interactable = false;
        }
        else{
            elixir.GetComponent<Button>().interactable = true;
        }
        elixir.Find("Text").GetComponent<Text>().text = "Use Elixir (" + _CI.numElixirs + ")";

        
        // Reset on every opening so the card array is refilled from slot 0.
        iter = 0; // for New cards for unequipped. 
        foreach(Item item in _CI._pInv){
            if(item != null){
                if(item.isEquipped){
                    MakeACard(item);
                }
                else if(item._IType != ItemType.Concoction){
                    MakeAnotherCard(item);
                }
            }
        }
        
    }
    public void CloseInventoryUI(){
        foreach(GameObject go in _UnequippedCards){
            Destroy(go);
        }
        this.gameObject.SetActive(false);
        _openBut.SetActive(true);
        otherBut1.interactable = true;
        otherBut2.interactable = true;
        otherbut3.interactable = true;
    }

    public void EquipItem(Item item){
        // Matching is by name: items sharing the chosen name are all marked equipped, other items
        // of the same type are unequipped, and items of other types keep their state.
        foreach(Item im in _CI._pInv){
            if(im != null){
                if(im._ItemName == item._ItemName){
                    im.isEquipped = true;
                }
                else if(im._IType == item._IType){
                    im.isEquipped = false;
                    //Unequip 
                }
            }
        }
        CloseInventoryUI();
        SetUpInventoryUI();
    }

    private void MakeACard(Item i){
        Transform card = transform.Find(i._IType.ToString());
        card.GetComponent<inventoryItem>().item = i;
        card.GetComponent<inventoryItem>().SetMeUp();
    }

    private void MakeAnotherCard(Item i){
        Transform row = this.transform.Find("UnEquipped").Find("Items");
        GameObject card = Instantiate(_ItemCardBase, row);
        card.GetComponent<inventoryItem>().item = i;
        card.GetComponent<inventoryItem>().SetMeUp();
        _UnequippedCards[iter] = card;
        iter++;
    }
}
