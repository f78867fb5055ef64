using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// HUD that reads gold, essence, time and strikes from the player and time manager every frame.
/// </summary>
public class GPEssence : MonoBehaviour
{
    public Text _GP;
    public Text _Essence;
    public Text _time;
    public Text _Strikes;
    private CharacterInventory _CI;
    private TimeScript _tod;

    void Start(){
        _CI = GameObject.Find("Player").GetComponent<CharacterInventory>();
        _tod = GameObject.Find("TimeManager").GetComponent<TimeScript>();
    }
    // Update is called once per frame
    void Update()
    {
        _GP.text = "GP: " + _CI.curGP.ToString();
        _Essence.text = "Essence: " + _CI.curEssence.ToString();
        _time.text = "Time: " + _tod._ToD + " Day: " + _tod.day;
        string strikes = string.Empty;
        // Each strike shows as one "I". Zero or fewer strikes leave the text empty.
        for(int i = 0; i < _CI.numStrikes;i++){
            strikes += "I";
        }
        _Strikes.text = strikes;
    }
}
