/*
 * Loads the week's quests, picks those for the current time of day and shows them as cards. The
 * object survives scene loads, so NewWeek finds TimeManager, Player and ColumnMaster by name again
 * and reloads three quest sets. UpdateQuests calls it, fills up to eight slots and calls
 * OpenQuests; CloseQuests destroys the cards. CompleteQuest uses the inventory found by NewWeek.
 */
using UnityEngine;
using UnityEngine.UI;


public class QuestManager : MonoBehaviour
{
    public CharacterInventory _Cin;
    public TimeScript _WorldTime;
 

    public GameObject baseCard;
    public GameObject Basecanvas;
    public Quest[] _AvailQuests;

    private GameObject[] _QuestCards;
    private Quest[] _ClassQuests;
    private Quest[] _GeneralQuests;
    private Quest[] _WeeklyQuests;
    private int week;

    void Awake()
    {
        // Keeps this manager across scene loads; the references it holds are looked up again in
        // NewWeek.
        DontDestroyOnLoad(this);
    }
    public void NewWeek()
    {
        _WorldTime = GameObject.Find("TimeManager").GetComponent<TimeScript>();
        _Cin = GameObject.Find("Player").GetComponent<CharacterInventory>();
        Basecanvas = GameObject.Find("ColumnMaster");
        week = _WorldTime.week;
        // Paths depend on week and class: week 2 reads PreFabs/Week2/General, PreFabs/Week2/Weekly
        // and the folder named after the class.
        _ClassQuests = Resources.LoadAll<Quest>("PreFabs/Week" + week + "/" + _Cin._pClass.ToString());
        _GeneralQuests = Resources.LoadAll<Quest>("PreFabs/Week" + week + "/General");
        _WeeklyQuests = Resources.LoadAll<Quest>("PreFabs/Week" + week + "/Weekly");
    }

     public void UpdateQuests(){
      
        NewWeek();
       if(week != _WorldTime.week){
            week = _WorldTime.week;
            NewWeek();
            
        }
        int i = 0;
        _AvailQuests = new Quest[8];
        // Slots fill in priority order: class quests, then general, then unlocked weekly quests,
        // each only if its time matches the current time of day; after eight the rest are skipped,
        // and slot records the position.
        foreach(Quest q in _ClassQuests){
            if(q._QuestTime == _WorldTime._ToD && i < 8){
                q.slot = i;
                _AvailQuests[i] = q;
                i++;
            }
        }
        foreach(Quest q in _GeneralQuests){
            if(q._QuestTime == _WorldTime._ToD && i < 8){
                q.slot = i;
                _AvailQuests[i] = q;
                i++;
            }
        }
        foreach(Quest q in _WeeklyQuests){
            if(q._QuestTime == _WorldTime._ToD && i< 8 && q.isUnlocked == true){
                q.slot = i;
                _AvailQuests[i] = q;
                i++;
            }
        }

        OpenQuests();
    }

    public void OpenQuests()
    {
        _QuestCards = new GameObject[_AvailQuests.Length];
        int i = 0;
        // Slots fill from 0 without gaps, so an empty first slot means no quest matched and a
        // single placeholder card is shown.
        if(_AvailQuests[0] != null){
             foreach (Quest q in _AvailQuests)
            {
                if(q != null){
                
                
                
                        GameObject card = Instantiate(baseCard, Basecanvas.transform);
                    cardScript questCard = card.GetComponent<cardScript>();
                    
                    questCard._q = q;

                    questCard._Title.text = q._QuestTitle;
                    questCard._Description.text = q._QuestDesc;
                    questCard._QuestStep.text = "CR " + q._CR;
                    // The _ToD label carries progress, so step 1 of 3 shows 1/3, while _QuestStep
                    // shows the CR value.
                    questCard._ToD.text = q._CurStep + "/" + q._QuestLength;
                    string stats = string.Empty;
                    foreach (StatType st in q._QuestHelp)
                    {
                        stats += st.ToString() + " ";
                    }
                    questCard._QuestHelp.text = stats;
                    stats = string.Empty;
                    foreach (Item item in q._QuestReward)
                    {
                        if (item != null)
                        {
                            stats += item._IType.ToString() + " ";
                        }
                    }
                    // Zero amounts are left out; GP 50 and essence 10 add 50 GP then 10 Essence
                    // after the item types.
                    if (q._QuestGP != 0)
                    {
                        stats += q._QuestGP.ToString() + " GP ";
                    }
                    if (q._QuestEssence != 0)
                    {
                        stats += " " + q._QuestEssence.ToString() + " Essence";
                    }
                    questCard._Reward.text = stats;
                    _QuestCards[i] = card;
                    i++;
                }
            }
        }
    else{
        GameObject card = Instantiate(baseCard, Basecanvas.transform);
        cardScript questCard = card.GetComponent<cardScript>();
        questCard._Title.text = "No Quests Available";
        questCard._Description.text = "X";
        questCard._QuestStep.text = "X";
        questCard._ToD.text = "X";
        questCard._QuestHelp.text = "X";
        questCard._Reward.text = "X";
        _QuestCards[0] = card;
    }
    }

    /// <summary>
    /// Relies on OpenQuests having filled _QuestCards.
    /// </summary>
    public void CloseQuests()
    {
        foreach(GameObject q in _QuestCards)
        {       
            Destroy(q);
        }
    }
    public void CompleteQuest(Quest q){
        // Rewards are paid only when the current step equals the quest length; otherwise the
        // weekly chain moves on instead.
        if(q._CurStep == q._QuestLength){
            _Cin.curGP += q._QuestGP;
            _Cin.curEssence += q._QuestEssence;
            foreach (Item item in q._QuestReward){
                _Cin.addItem(item);
            }
            
        }
        else{
            string name =  q.gameObject.name;
            // Replace changes every matching digit in the name, e.g. Hunt1 becomes Hunt2; a name
            // ending in neither 1 nor 2 stays as is.
            if(q.gameObject.name.EndsWith("1")){
                
                name = name.Replace('1','2');
                Debug.Log("Number 1->2");

            }
            else if(q.gameObject.name.EndsWith("2")){
                name = name.Replace('2','3');
                Debug.Log("Number 2->3");

            }
         
            // The weekly quest with this title is locked and the one whose object name equals the
            // new name is unlocked, so UpdateQuests offers that one next.
            foreach(Quest Wq in _WeeklyQuests){
                if(Wq._QuestTitle == q._QuestTitle){
                    Wq.isUnlocked = false;
                }
                else if(Wq.gameObject.name == name){
                    Wq.isUnlocked = true;
                }
            }
        }

        
    }
}
