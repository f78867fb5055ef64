using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quest card. A click completes its quest; the "No Quests Available" card has none.
/// </summary>
public class cardScript : MonoBehaviour
{
    public Quest _q;
    public Text _Title;
    public Text _Description;
    public Text _QuestStep;
    public Text _ToD;
    public Text _QuestHelp;
    public Text _Reward;

    void Start()
    {
        if(_q != null){
            QuestManager manager = GameObject.Find("QuestManager").GetComponent<QuestManager>();

            Button btn = GetComponent<Button>();
            btn.onClick.AddListener(() => { manager.CompleteQuest(_q); });
        }
    }
}
