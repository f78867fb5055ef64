// The engine's part that a Unity project's scene files and prefabs would hold, built in code for
// the Unity stand-in: the objects, their serialized field values and the button wiring.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Forgets all, registers the prefabs and scenes, loads scene 0 and runs its first frame.</summary>
    public static void Start()
    {
        // Clear destroys every object and forgets prefabs, scenes and timers, so Start builds from
        // nothing even when it runs a second time.
        Engine.Clear();
        foreach (PlayerClass c in new[] { PlayerClass.Knight, PlayerClass.Rogue })
        {
            // Knight gear and quests boost Strength and Rogue gear and quests boost Agility. Items
            // are listed under a path named by the class, such as PreFabs/Items/Knight.
            StatType stat = c == PlayerClass.Knight ? StatType.Strength : StatType.Agility;
            string path = "PreFabs/Items/" + c;
            // Each class gets tier 1 and tier 2 of a weapon and an armour. Tier 2 costs twice the
            // gold and essence and takes two craft slots instead of one.
            MakeItem(path, c + " Blade", ItemType.Weapon, stat, 1, 30, 10, 1);
            MakeItem(path, c + " Great Blade", ItemType.Weapon, stat, 2, 60, 20, 2);
            MakeItem(path, c + " Mail", ItemType.Armor, stat, 1, 30, 10, 1);
            MakeItem(path, c + " Plate", ItemType.Armor, stat, 2, 60, 20, 2);
            // The quest prefab is named KnightQuest or RogueQuest, and Helps is chained on to set
            // the stat that helps it.
            MakeQuest("PreFabs/Week1/" + c, c + "Quest", c + " Training", TimeOfDay.Morning, 1, 1, 20, 0).Helps(stat);
        }
        MakeItem("PreFabs/Items/Accessories", "Copper Ring", ItemType.Accessory, StatType.Intellect, 1, 25, 10, 1);
        MakeItem("PreFabs/Items/Accessories", "Silver Ring", ItemType.Accessory, StatType.Intellect, 2, 50, 20, 1);
        // Concoctions have boostAmount 0, so as a tier they count the same as an empty slot in
        // SlotCheck.
        MakeItem("PreFabs/Items/Concoctions", "Potion", ItemType.Concoction, StatType.Strength, 0, 10, 5, 1);
        MakeItem("PreFabs/Items/Concoctions", "Elixir", ItemType.Concoction, StatType.Intellect, 0, 20, 10, 1);
        MakeItem("PreFabs/Items/Concoctions", "Draught", ItemType.Concoction, StatType.Agility, 0, 15, 8, 1);
        MakeQuest("PreFabs/Week1/General", "Errand", "Fetch Water", TimeOfDay.Morning, 1, 1, 0, 5);
        MakeQuest("PreFabs/Week1/General", "Watch", "Night Watch", TimeOfDay.Night, 1, 1, 15, 0);
        // Hunt1 and Hunt2 share the trailing-digit naming of a weekly chain, and only the first
        // step starts unlocked.
        MakeQuest("PreFabs/Week1/Weekly", "Hunt1", "Wolf Tracks", TimeOfDay.Morning, 1, 2, 0, 0).isUnlocked = true;
        Quest den = MakeQuest("PreFabs/Week1/Weekly", "Hunt2", "Wolf Den", TimeOfDay.Afternoon, 2, 2, 40, 10);
        // LoadAll returns prefabs in the order they were registered, so the slice keeps Copper
        // Ring alone. The accessories must be made before this line, or the slice of an empty
        // array throws.
        den._QuestReward = Resources.LoadAll<Item>("PreFabs/Items/Accessories")[..1];

        // Build numbers follow the order of AddScene: Start is 0, GG is 1 and BossBattle is 2.
        Engine.AddScene("Start", Begin);
        Engine.AddScene("GG", Town);
        Engine.AddScene("BossBattle", Boss);
        // Loading runs Begin with Awake held back until the scene is complete, then wakes the
        // roots. Step then runs their Start.
        SceneManager.LoadScene(0);
        Engine.Step();
    }

    static void Begin()
    {
        // CharacterInventory's Awake marks Player to outlive scene loads, so the purse set here
        // carries into the town.
        CharacterInventory player = Obj("Player").AddComponent<CharacterInventory>();
        player._pClass = PlayerClass.Knight;
        player._pProf = PlayerProfession.Blacksmith;
        player._pPColor = Color.red;
        player.curGP = 100;
        player.curEssence = 40;
        // TimeScript's Awake keeps TimeManager across loads in the same way.
        Obj("TimeManager").AddComponent<TimeScript>();
        // The card is a prefab outside the scene, so its cardScript never wakes. Each Text lookup
        // below needs the child of that name that Card made, or it throws.
        GameObject card = Card(Engine.Prefab(new GameObject("QuestCard")), "Title", "Description", "Step", "Progress", "Help", "Reward");
        cardScript quest = card.AddComponent<cardScript>();
        Transform t = card.transform;
        (quest._Title, quest._Description, quest._QuestStep) = (Text(t, "Title"), Text(t, "Description"), Text(t, "Step"));
        (quest._ToD, quest._QuestHelp, quest._Reward) = (Text(t, "Progress"), Text(t, "Help"), Text(t, "Reward"));
        // Town finds QuestManager by name after the load, so this object has to survive into GG.
        Obj("QuestManager").AddComponent<QuestManager>().baseCard = card;
        Obj("questStarter").AddComponent<SaveLoad>();
        Button play = Btn("Play");
        play.onClick.AddListener(play.gameObject.AddComponent<Reload>().Restart);
    }

    static void Town()
    {
        GPEssence hud = Obj("HUD").AddComponent<GPEssence>();
        // The four HUD texts must exist before the lookups on the next line find them by name.
        Texts(hud.gameObject, "GP", "Essence", "Time", "Strikes");
        (hud._GP, hud._Essence, hud._time, hud._Strikes) = (Text(hud.transform, "GP"), Text(hud.transform, "Essence"), Text(hud.transform, "Time"), Text(hud.transform, "Strikes"));
        Button shopBut = Btn("ShopButton"), invBut = Btn("InventoryButton"), profBut = Btn("ProfessionButton"), questBut = Btn("QuestsButton");

        // The screens start inactive, so their behaviours do not wake and GameObject.Find does not
        // see them until they are shown.
        GameObject shopScrn = Obj("ShopScreen", null, false);
        ShopScriptTim shop = Obj("Shop").AddComponent<ShopScriptTim>();
        shop.shopItem = Card(Engine.Prefab(new GameObject("ShopCard")), "Name", "Cost", "Slot", "Bonus");
        shop.shopItem.AddComponent<itemButton>();
        shopButton sb = shopBut.gameObject.AddComponent<shopButton>();
        (sb.openBut, sb.shopScrn) = (shopBut.gameObject, shopScrn);
        Others(sb, invBut, profBut, questBut);
        // One click both opens the screen and fills the shop.
        shopBut.onClick.AddListener(sb.openShop);
        shopBut.onClick.AddListener(shop.SetUpShop);
        Rows("Row", shopScrn.transform);
        Button closeShop = Btn("CloseShop", shopScrn.transform);
        closeShop.onClick.AddListener(shop.CloseShop);
        closeShop.onClick.AddListener(sb.closeShop);

        GameObject profScrn = Obj("ProfessionScreen", null, false);
        profScrn.AddComponent<Image>();
        professionWork pw = profBut.gameObject.AddComponent<professionWork>();
        (pw.openBut, pw.profScrn) = (profBut.gameObject, profScrn);
        Others(pw, shopBut, invBut, questBut);
        profBut.onClick.AddListener(pw.openProf);
        CraftingScript craft = Obj("Craft").AddComponent<CraftingScript>();
        craft.craftItem = Card(Engine.Prefab(new GameObject("CraftCard")), "Title", "Price", "Slot", "Bonus", "Time");
        craft.craftItem.AddComponent<craftButton>();
        Button work = Btn("Work", profScrn.transform), list = Btn("ListCraftables", profScrn.transform), closeProf = Btn("CloseProfession", profScrn.transform);
        // Every profession-screen button also closes the craft listing.
        foreach (Button b in new[] { work, list, closeProf }) b.onClick.AddListener(craft.CloseShop);
        work.onClick.AddListener(pw.workProf);
        list.onClick.AddListener(craft.SortItems);
        closeProf.onClick.AddListener(pw.closeProf);
        Rows("CRow", profScrn.transform);

        GameObject invScrn = Obj("Inventory", null, false);
        Inventory inv = invScrn.AddComponent<Inventory>();
        // Set reaches these Inventory fields by reflection and also finds non-public ones.
        Set(inv, "_openBut", invBut.gameObject);
        GameObject unequipped = Card(Engine.Prefab(new GameObject("UnequippedCard")), "Name", "Slot", "Bonus");
        unequipped.AddComponent<inventoryItem>();
        Set(inv, "_ItemCardBase", unequipped);
        Others(inv, shopBut, profBut, questBut);
        invBut.onClick.AddListener(inv.SetUpInventoryUI);
        foreach (string slot in new[] { "Weapon", "Armor", "Accessory" })
            Card(Obj(slot, invScrn.transform), "Name", "Slot", "Bonus").AddComponent<inventoryItem>();
        // The Use Elixir button gets a child object named Text.
        Obj("Text", Btn("Use Elixir", invScrn.transform).transform).AddComponent<Text>();
        Obj("Items", Obj("UnEquipped", invScrn.transform).transform);
        Btn("CloseInventory", invScrn.transform).onClick.AddListener(inv.CloseInventoryUI);

        // QuestManager comes from Begin, so this lookup only succeeds if that object was kept
        // through the load and is active.
        QuestManager quests = GameObject.Find("QuestManager").GetComponent<QuestManager>();
        questBut.onClick.AddListener(quests.UpdateQuests);
        Obj("ColumnMaster");
        Btn("CloseQuests").onClick.AddListener(quests.CloseQuests);

        Obj("sceneLoad").AddComponent<sceneLoad>();
        // Save is static, so no instance is wired to the button.
        Btn("Save").onClick.AddListener(SaveLoad.Save);
        Button boss = Btn("ToBossBattle");
        boss.onClick.AddListener(boss.gameObject.AddComponent<SceneSwitch>().SceneSwitcher);
        Button reset = Btn("Reset");
        reset.onClick.AddListener(reset.gameObject.AddComponent<resetGame>().ResetGame);
    }

    static void Boss()
    {
        Obj("Main Camera").AddComponent<Camera>();
        // At places root objects at fixed points. The hero's Rigidbody2D is what Show reports as
        // velocity.
        GameObject hero = At("Hero", 2, 1);
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Movement>().character = hero;
        hero.AddComponent<PlayerManager>().player = hero;
        GameObject patroller = At("Patroller", 0, -4);
        patroller.AddComponent<UnityEngine.AI.NavMeshAgent>();
        // The patroller's two points are made here and serve only as positions.
        patroller.AddComponent<Patrol>().points = new[] { At("Point1", 4, 0).transform, At("Point2", 4, 4).transform };
        GameObject runner = At("Runner", 3, 0);
        runner.AddComponent<UnityEngine.AI.NavMeshAgent>();
        runner.AddComponent<Run>();
        RandomPatrol wander = At("Wanderer", 0, 6).AddComponent<RandomPatrol>();
        (wander.speed, wander.startWaitTime) = (2, 0.5f);
        wander.moveSpots = new[] { At("Spot1", -5, 5).transform, At("Spot2", 5, 5).transform, At("Spot3", 0, 8).transform };
        PlayerTriggers spawner = At("Spawner", 6, -3).AddComponent<PlayerTriggers>();
        (spawner.Enemy, spawner.SpawnRate) = (Engine.Prefab(new GameObject("Enemy")), 1);
        Obj("Dragger").AddComponent<RogueTouch>();
        At("Crate", 10, 10, 5).AddComponent<BoxCollider>();
        // The Knight object is marked only by the tag Bucket1, for lookups by tag.
        At("Knight", -6, -3).tag = "Bucket1";
        Spwash splash = Obj("Splash").AddComponent<Spwash>();
        (splash.splash1, splash.splash2, splash.splash3) = (Splash(splash, 1), Splash(splash, 2), Splash(splash, 3));
        Button back = Btn("Back");
        back.onClick.AddListener(back.gameObject.AddComponent<Reload>().Restart);
    }

    static Item MakeItem(string path, string name, ItemType type, StatType stat, int tier, int gp, int essence, int slots)
    {
        // Prefab takes the new object out of the scene and lists it under path for
        // Resources.LoadAll. The tier becomes boostAmount.
        Item item = Engine.Prefab(new GameObject(name), path).AddComponent<Item>();
        (item._ItemName, item._IType, item._StatBoost, item.boostAmount) = (name, type, stat, tier);
        (item.GPPrice, item.EssenceCraftPrice, item.TimeSlotsToCraft) = (gp, essence, slots);
        return item;
    }

    /// <summary>A quest prefab listed for Resources under path.</summary>
    public static Quest MakeQuest(string path, string name, string title, TimeOfDay time, int step, int length, int gp, int essence)
    {
        Quest q = Engine.Prefab(new GameObject(name), path).AddComponent<Quest>();
        (q._QuestTitle, q._QuestDesc, q._QuestTime, q._CR) = (title, title + ", step " + step, time, step);
        (q._CurStep, q._QuestLength, q._QuestGP, q._QuestEssence) = (step, length, gp, essence);
        return q;
    }

    static Quest Helps(this Quest q, StatType stat)
    {
        // This replaces any help list with the single stat, and returning q lets it chain on
        // MakeQuest.
        q._QuestHelp = new[] { stat };
        return q;
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        // The parent is set before SetActive because Wake checks the root and its activity.
        // SetParent(null) on a new root removes it from the roots list and adds it back at the
        // end.
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    static GameObject At(string name, float x, float y, float z = 0)
    {
        GameObject g = Obj(name);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static Button Btn(string name, Transform parent = null) => Obj(name, parent).AddComponent<Button>();

    /// <summary>
    /// Only direct children are searched, and a missing name throws a NullReferenceException.
    /// </summary>
    static Text Text(Transform parent, string name) => parent.Find(name).GetComponent<Text>();

    static GameObject Texts(GameObject g, params string[] names)
    {
        foreach (string t in names) Obj(t, g.transform).AddComponent<Text>();
        return g;
    }

    /// <summary>A Button with a child Text for each name.</summary>
    static GameObject Card(GameObject g, params string[] texts)
    {
        // The Button goes on the card object itself, with the texts as its children.
        g.AddComponent<Button>();
        return Texts(g, texts);
    }

    static void Rows(string name, Transform parent)
    {
        // This makes name1, name2 and name3.
        for (int i = 1; i <= 3; i++) Obj(name + i, parent);
    }

    static Transform Splash(Spwash s, int n)
    {
        GameObject g = Obj("Splash" + n, s.transform);
        g.AddComponent<ParticleSystem>();
        return g.transform;
    }

    /// <summary>A screen's otherBut1..3: the other three menu buttons.</summary>
    static void Others(object screen, params Button[] buttons)
    {
        // These names must match the target's fields exactly, case included, or Set fails.
        string[] fields = { "otherBut1", "otherBut2", "otherbut3" };
        // buttons needs at least three entries, and any beyond the third are ignored.
        for (int i = 0; i < 3; i++) Set(screen, fields[i], buttons[i]);
    }

    static void Set(object o, string field, object value) =>
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);
}
