/*
 * Fills an inventory card's labels from item and, for unequipped items, makes a click call
 * Inventory.EquipItem on the object named Inventory. Awake first runs on instantiation, before
 * Inventory assigns item; Inventory then calls SetMeUp to run the same setup with the assigned
 * item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class inventoryItem : MonoBehaviour
{
    public Item item;

    void Awake()
    {
        if(item != null){
            transform.Find("Name").GetComponent<Text>().text = item._ItemName;
            transform.Find("Slot").GetComponent<Text>().text = item._IType.ToString();
            string bonusText;
            if (item._ItemName == "Potion"){
                bonusText = "Retry Minigame";
            }
            else{
                bonusText = "+" + item.boostAmount + " " + item._StatBoost;
            }
            transform.Find("Bonus").GetComponent<Text>().text = bonusText;
            if(!item.isEquipped){
                Inventory inventory = GameObject.Find("Inventory").GetComponent<Inventory>();

                Button btn = GetComponent<Button>();
                btn.onClick.AddListener(() => { inventory.EquipItem(item); });
            }


        }
    }

    public void SetMeUp(){
        Awake();
    }
}
